/*
 * Holds shared display-scaling state: GetDpi reads it once from a control's graphics and SetDpi
 * overrides it, and both set the called flag so later GetDpi calls do nothing.
 */
using System.Windows.Forms;
using System.Drawing;

namespace MetroFramework
{
    public static class DpiHelper
    {
        #region Public members
        public static bool called = false;
        public static bool UseDpi = false;
        public static double Dpi = 1;
        public static float DpiX = 0;
        public static float DpiY = 0;

        public static bool changedFont = false;

        public static void GetDpi(Control ctl)
        {
            if (called)
                return;
            called = true;

            // Get Dpi from Form 
            Graphics g1 = ctl.CreateGraphics();
            DpiX = g1.DpiX;
            DpiY = g1.DpiY;
            // Scaling turns on only above 96 DPI; for example, 144 gives Dpi 1.5, while 96 or
            // lower leaves UseDpi and Dpi unchanged.
            if (g1.DpiX > 96)
            {
                UseDpi = true;
                Dpi = g1.DpiX / 96f;
            }
            g1.Dispose();
        }

        public static void SetDpi(bool useDpi,  float fDpi)
        {
            called = true;
            UseDpi = useDpi;
            Dpi = fDpi;
            // Both axes come from the one factor; for example, 1.25 gives 120.
            DpiX = fDpi * 96.0f;
            DpiY = fDpi * 96.0f;
        }

        public static void SetChangedFont()
        {
            changedFont = true;
        }
        #endregion
    }
}
