using System.ComponentModel;
using System.Windows.Forms;
using MetroFramework.Components;

namespace MetroFramework.Controls
{
    public class MetroPanel : Panel
    {
        [Category("Metro Appearance")]
        [DefaultValue(MetroColorStyle.Default)]
        public MetroColorStyle Style
        {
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

        /// <summary>
        /// Asks that the native scroll bars not be drawn (MetroPanelScroll shows its own), while
        /// HorizontalScroll/VerticalScroll still report the overflow and AutoScrollPosition still
        /// scrolls. Only stored: Mono draws its scroll bars as child controls that it places
        /// itself, with no public way to hide them and keep those two working.
        /// </summary>
        [DefaultValue(false)]
        [Category("Metro Appearance")]
        public bool HideScrollBar
        {
            get { return hideScrollBar; }
            set { hideScrollBar = value; }
        }
        private bool hideScrollBar;
    }
}
