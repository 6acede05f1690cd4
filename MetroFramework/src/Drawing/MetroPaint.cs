/*
 * Maps theme and colour style to fixed RGB colours for borders, text and style fills, and maps
 * ContentAlignment to TextRenderer flags. Every method is a pure lookup that branches only on Dark
 * versus any other theme, so Light and Default get the same colours. GetStyleColor underlies the
 * brush, pen and on-style text helpers, so changing a style's colour there changes all three.
 */
using System.Drawing;
using System.Windows.Forms;

namespace MetroFramework.Drawing
{
    /// <summary>
    /// The colours of the styles and themes, and the brushes, pens and text flags made from them.
    /// </summary>
    public static class MetroPaint
    {
        /// <summary>
        /// Dark-theme border greys rise from 68 to 238 between normal and press, light-theme ones
        /// fall from 208 to 51, and disabled is a mid grey in both.
        /// </summary>
        public static class BorderColor
        {
            public static class Button
            {
                public static Color Normal(MetroThemeStyle theme)
                {
                    return theme == MetroThemeStyle.Dark ? Color.FromArgb(68, 68, 68) : Color.FromArgb(208, 208, 208);
                }

                public static Color Hover(MetroThemeStyle theme)
                {
                    return theme == MetroThemeStyle.Dark ? Color.FromArgb(170, 170, 170) : Color.FromArgb(102, 102, 102);
                }

                public static Color Press(MetroThemeStyle theme)
                {
                    return theme == MetroThemeStyle.Dark ? Color.FromArgb(238, 238, 238) : Color.FromArgb(51, 51, 51);
                }

                public static Color Disabled(MetroThemeStyle theme)
                {
                    return theme == MetroThemeStyle.Dark ? Color.FromArgb(109, 109, 109) : Color.FromArgb(155, 155, 155);
                }
            }
        }

        public static class ForeColor
        {
            public static class Button
            {
                public static Color Normal(MetroThemeStyle theme)
                {
                    return theme == MetroThemeStyle.Dark ? Color.FromArgb(204, 204, 204) : Color.FromArgb(0, 0, 0);
                }

                public static Color Hover(MetroThemeStyle theme)
                {
                    return theme == MetroThemeStyle.Dark ? Color.FromArgb(255, 255, 255) : Color.FromArgb(17, 17, 17);
                }

                /// <summary>
                /// Press reverses the usual text colour: near-black in the dark theme, white in the
                /// light one.
                /// </summary>
                public static Color Press(MetroThemeStyle theme)
                {
                    return theme == MetroThemeStyle.Dark ? Color.FromArgb(17, 17, 17) : Color.FromArgb(255, 255, 255);
                }

                public static Color Disabled(MetroThemeStyle theme)
                {
                    // Disabled text in the dark theme matches the dark disabled border, grey 109.
                    return theme == MetroThemeStyle.Dark ? Color.FromArgb(109, 109, 109) : Color.FromArgb(136, 136, 136);
                }
            }

            public static class Control
            {
                /// <summary>
                /// Text drawn on the style colour: black on a light colour, white on a dark one,
                /// whatever the theme.
                /// </summary>
                public static Color Normal(MetroThemeStyle theme, MetroColorStyle style)
                {
                    Color back = GetStyleColor(style);
                    // Integer luma with the ITU-R BT.601 weights 299/587/114 out of 1000.
                    // Examples: Blue (0,174,219) gives 127 and white text, Lime (142,188,0) gives
                    // 152 and black, Yellow (255,196,37) gives 195 and black, Green (0,177,89)
                    // gives 114 and white.
                    int luma = (back.R * 299 + back.G * 587 + back.B * 114) / 1000;
                    // The comparison is strict: a luma of exactly 150 still gives white.
                    return luma > 150 ? Color.Black : Color.White;
                }
            }
        }

        /// <summary>
        /// The colour of each style; Default gives Blue's.
        /// </summary>
        public static Color GetStyleColor(MetroColorStyle style)
        {
            // Any value without a case, including integers cast outside the defined members, falls
            // to the blue default, so every input yields some colour.
            switch (style)
            {
                case MetroColorStyle.Black: return Color.FromArgb(0, 0, 0);
                case MetroColorStyle.White: return Color.FromArgb(255, 255, 255);
                case MetroColorStyle.Silver: return Color.FromArgb(85, 85, 85);
                case MetroColorStyle.Green: return Color.FromArgb(0, 177, 89);
                case MetroColorStyle.Lime: return Color.FromArgb(142, 188, 0);
                case MetroColorStyle.Teal: return Color.FromArgb(0, 170, 173);
                case MetroColorStyle.Orange: return Color.FromArgb(243, 119, 53);
                case MetroColorStyle.Brown: return Color.FromArgb(165, 81, 0);
                case MetroColorStyle.Pink: return Color.FromArgb(231, 113, 189);
                case MetroColorStyle.Magenta: return Color.FromArgb(255, 0, 148);
                case MetroColorStyle.Purple: return Color.FromArgb(124, 65, 153);
                case MetroColorStyle.Red: return Color.FromArgb(209, 17, 65);
                case MetroColorStyle.Yellow: return Color.FromArgb(255, 196, 37);
                default: return Color.FromArgb(0, 174, 219);
            }
        }

        /// <summary>
        /// A new brush of the style colour; the caller disposes it.
        /// </summary>
        public static SolidBrush GetStyleBrush(MetroColorStyle style)
        {
            return new SolidBrush(GetStyleColor(style));
        }

        /// <summary>
        /// A new 1 px pen of the style colour; the caller disposes it.
        /// </summary>
        public static Pen GetStylePen(MetroColorStyle style)
        {
            return new Pen(GetStyleColor(style));
        }

        public static TextFormatFlags GetTextFormatFlags(ContentAlignment textAlign)
        {
            // MiddleCenter has no case and reaches the default, which centres both ways, as does
            // any undefined value; every other case pairs one vertical flag with one horizontal
            // flag.
            switch (textAlign)
            {
                case ContentAlignment.TopLeft: return TextFormatFlags.Top | TextFormatFlags.Left;
                case ContentAlignment.TopCenter: return TextFormatFlags.Top | TextFormatFlags.HorizontalCenter;
                case ContentAlignment.TopRight: return TextFormatFlags.Top | TextFormatFlags.Right;
                case ContentAlignment.MiddleLeft: return TextFormatFlags.VerticalCenter | TextFormatFlags.Left;
                case ContentAlignment.MiddleRight: return TextFormatFlags.VerticalCenter | TextFormatFlags.Right;
                case ContentAlignment.BottomLeft: return TextFormatFlags.Bottom | TextFormatFlags.Left;
                case ContentAlignment.BottomCenter: return TextFormatFlags.Bottom | TextFormatFlags.HorizontalCenter;
                case ContentAlignment.BottomRight: return TextFormatFlags.Bottom | TextFormatFlags.Right;
                default: return TextFormatFlags.VerticalCenter | TextFormatFlags.HorizontalCenter;
            }
        }
    }
}
