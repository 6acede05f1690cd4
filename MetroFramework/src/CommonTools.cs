/*
 * Scales sizes to a form's size relative to a 1024×768 reference. GetScreenRatio gives the ratio
 * along each axis and their product, and the font helper uses that product to grow or shrink a
 * font.
 */
using System.Drawing;
using System.Windows.Forms;

namespace MetroFramework
{
    public static class CommonTools
    {
        public struct ScreenRatio
        {
            public float Vertical;
            public float Horizontal;

            public float Cross;
        }

        public static ScreenRatio GetScreenRatio(Form CurrentForm )
        {
            ScreenRatio qRatio;

            qRatio.Horizontal = 1f;
            qRatio.Vertical = 1f;

            if (CurrentForm != null)
            {
                qRatio.Horizontal = (CurrentForm.Width) / 1024f;
                qRatio.Vertical = (CurrentForm.Height) / 768f;
            }

            qRatio.Cross = qRatio.Horizontal * qRatio.Vertical;

            return qRatio;
        }

        public static Font GetFontDueToScreenResolution(int ScaleRatio, Form CurrentForm, Font CurrentFont)
        {
            // The size changes by ScaleRatio × (Cross − 1). A 14 px font with ratio 5 on a
            // 1280×960 form (Cross 1.5625) becomes 14 + 2.8125 = 16.8125; a null form keeps 14.
            return new Font(CurrentFont.FontFamily.Name, CurrentFont.Size - ScaleRatio * (1f - GetScreenRatio(CurrentForm).Cross), CurrentFont.Style, CurrentFont.Unit);
        }

    }
}
