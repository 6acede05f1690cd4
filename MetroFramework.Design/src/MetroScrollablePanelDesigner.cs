using System.ComponentModel;
using System.Windows.Forms.Design;
using MetroFramework.Controls;

namespace MetroFramework.Design.Controls
{
    /// <summary>
    /// Lets the editor drop child controls into MetroPanelScroll.ScrollablePanel, the inner panel
    /// that scrolls, rather than onto the bars around it.
    /// </summary>
    internal class MetroScrollablePanelDesigner : ParentControlDesigner
    {
        public override void Initialize(IComponent component)
        {
            base.Initialize(component);

            EnableDesignMode(((MetroPanelScroll)component).ScrollablePanel, "ScrollablePanel");
        }
    }
}
