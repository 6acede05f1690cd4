/*
 * Hosts a Form in a DesignSurface and checks the designers the library attaches: the flow panel's
 * parents dropped controls, the scroll panel's sites its inner ScrollablePanel in design mode, and
 * the toolbox designer removes Font from a control's properties while leaving Text.
 */
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using MetroFramework.Controls;
using MetroFramework.Design.Controls;
using Xunit;

namespace MetroFramework.Tests
{
    public class DesignTimeTests
    {
        /// <summary>
        /// A caller's toolbox control that names the library's toolbox designer.
        /// </summary>
        [Designer(typeof(MetroToolBoxDesigner))]
        public class ToolBoxControl : Control
        {
        }

        [Fact]
        public void DesignersParentDroppedControlsAndHideFont()
        {
            using (DesignSurface surface = new DesignSurface(typeof(Form)))
            {
                IDesignerHost host = (IDesignerHost)surface.GetService(typeof(IDesignerHost));

                IComponent flow = host.CreateComponent(typeof(MetroFlowLayoutPanel));
                // The designer is matched by type name, so the test needs no reference to that
                // type.
                ParentControlDesigner flowDesigner = Assert.IsAssignableFrom<ParentControlDesigner>(host.GetDesigner(flow));
                Assert.Equal("MetroFlowLayoutPanelDesigner", flowDesigner.GetType().Name);
                // CanParent with a fresh Button confirms that dropped controls can be placed
                // inside.
                Assert.True(flowDesigner.CanParent(new Button()));

                MetroPanelScroll scroll = (MetroPanelScroll)host.CreateComponent(typeof(MetroPanelScroll));
                IDesigner scrollDesigner = host.GetDesigner(scroll);
                Assert.Equal("MetroScrollablePanelDesigner", scrollDesigner.GetType().Name);
                Assert.NotNull(scroll.ScrollablePanel.Site);
                Assert.True(scroll.ScrollablePanel.Site.DesignMode);
                Assert.EndsWith("ScrollablePanel", scroll.ScrollablePanel.Site.Name);

                IComponent toolBox = host.CreateComponent(typeof(ToolBoxControl));
                Assert.IsType<MetroToolBoxDesigner>(host.GetDesigner(toolBox));
                // TypeDescriptor.GetProperties on a sited component lets its designer filter the
                // property list, which is how Font disappears here.
                PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(toolBox);
                Assert.Null(properties["Font"]);
                Assert.NotNull(properties["Text"]);
            }
        }
    }
}
