/*
 * A flow layout panel with the shared Style, Theme and StyleManager properties, whose designer is
 * named by an assembly-qualified string in MetroFramework.Design rather than by a type.
 */
using System.ComponentModel;
using System.Windows.Forms;
using MetroFramework.Components;

namespace MetroFramework.Controls
{
    /// <summary>
    /// The named designer is a ParentControlDesigner that accepts dropped controls, as
    /// DesignTimeTests checks with a Button.
    /// </summary>
    [Designer("MetroFramework.Design.Controls.MetroFlowLayoutPanelDesigner, MetroFramework.Design")]
    public class MetroFlowLayoutPanel : FlowLayoutPanel
    {
        [Category("Metro Appearance")]
        [DefaultValue(MetroColorStyle.Default)]
        public MetroColorStyle Style
        {
            // As in the other styled controls, reads go through MetroStyleManager.Resolve with
            // StyleManager and DesignMode instead of returning metroStyle as stored.
            get { return MetroStyleManager.Resolve(metroStyle, StyleManager, DesignMode); }
            set { metroStyle = value; }
        }
        private MetroColorStyle metroStyle;

        [Category("Metro Appearance")]
        [DefaultValue(MetroThemeStyle.Default)]
        public MetroThemeStyle Theme
        {
            get { return MetroStyleManager.Resolve(metroTheme, StyleManager, DesignMode); }
            set { metroTheme = value; }
        }
        private MetroThemeStyle metroTheme;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public MetroStyleManager StyleManager
        {
            get { return metroStyleManager; }
            set { metroStyleManager = value; }
        }
        private MetroStyleManager metroStyleManager;
    }
}
