/*
 * Adds Graphics extension methods that draw or fill a circle given its center and radius, by
 * converting to the ellipse bounding box.
 */
using System.Drawing;

namespace MetroFramework
{
    public static class GraphicsExtensions
    {
        public static void DrawCircle(this Graphics g, Pen pen,
                           float centerX, float centerY, float radius)
        {
            // A center of (50, 50) and radius 10 give the box (40, 40, 20, 20).
            g.DrawEllipse(pen, centerX - radius, centerY - radius,
                          radius + radius, radius + radius);
        }

        public static void FillCircle(this Graphics g, Brush brush,
                               float centerX, float centerY, float radius)
        {
            g.FillEllipse(brush, centerX - radius, centerY - radius,
                          radius + radius, radius + radius);
        }
    }
}
