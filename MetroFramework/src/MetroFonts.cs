using System.Drawing;

namespace MetroFramework
{
    public static class MetroFonts
    {
        /// <summary>
        /// Button text font: Small 11, Medium 13 and Tall 16 pixels; Bold is bold, Light and
        /// Regular are regular.
        /// </summary>
        public static Font Button(MetroButtonSize size, MetroButtonWeight weight)
        {
            float pixels = size == MetroButtonSize.Small ? 11f : size == MetroButtonSize.Medium ? 13f : 16f;
            FontStyle style = weight == MetroButtonWeight.Bold ? FontStyle.Bold : FontStyle.Regular;
            return new Font("Segoe UI", pixels, style, GraphicsUnit.Pixel);
        }
    }
}
