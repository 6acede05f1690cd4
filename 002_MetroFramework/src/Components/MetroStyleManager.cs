using System.ComponentModel;

namespace MetroFramework.Components
{
    /// <summary>
    /// Holds the theme and colour that the controls pointing at it read when they paint.
    /// MetroStyleManagerGlobal sets both on every attached manager.
    /// </summary>
    public class MetroStyleManager : Component
    {
        [DefaultValue(MetroThemeStyle.Light)]
        [Category("Metro Appearance")]
        public MetroThemeStyle Theme
        {
            get { return metroTheme; }
            set { metroTheme = value; }
        }
        private MetroThemeStyle metroTheme = MetroThemeStyle.Light;

        [DefaultValue(MetroColorStyle.Blue)]
        [Category("Metro Appearance")]
        public MetroColorStyle Style
        {
            get { return metroStyle; }
            set { metroStyle = value; }
        }
        private MetroColorStyle metroStyle = MetroColorStyle.Blue;
    }
}
