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
            // An explicit style, or design mode, returns the stored value. Otherwise the style
            // manager's style is used, or Blue when there is no manager.
            get
            {
                if (DesignMode || metroStyle != MetroColorStyle.Default)
                    return metroStyle;
                return StyleManager != null ? StyleManager.Style : MetroColorStyle.Blue;
            }
            set { metroStyle = value; }
        }
        private MetroColorStyle metroStyle;

        [Category("Metro Appearance")]
        [DefaultValue(MetroThemeStyle.Default)]
        public MetroThemeStyle Theme
        {
            // Same fallback as Style: stored value, then the manager's theme, then Light.
            get
            {
                if (DesignMode || metroTheme != MetroThemeStyle.Default)
                    return metroTheme;
                return StyleManager != null ? StyleManager.Theme : MetroThemeStyle.Light;
            }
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
