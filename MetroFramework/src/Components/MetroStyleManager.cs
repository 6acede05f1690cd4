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

        /// <summary>
        /// The style a control shows: its own when set, or in design mode; otherwise its
        /// manager's, or Blue when it has none.
        /// </summary>
        internal static MetroColorStyle Resolve(MetroColorStyle own, MetroStyleManager manager, bool designMode)
        {
            if (designMode || own != MetroColorStyle.Default)
                return own;
            return manager != null ? manager.Style : MetroColorStyle.Blue;
        }

        /// <summary>
        /// The theme a control shows, resolved as its style is, with Light as the last fallback.
        /// </summary>
        internal static MetroThemeStyle Resolve(MetroThemeStyle own, MetroStyleManager manager, bool designMode)
        {
            if (designMode || own != MetroThemeStyle.Default)
                return own;
            return manager != null ? manager.Theme : MetroThemeStyle.Light;
        }
    }
}
