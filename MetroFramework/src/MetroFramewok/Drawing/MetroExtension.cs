/*
 * Builds rounded-rectangle outlines as GraphicsPath objects and draws or fills them with
 * antialiasing. GenerateRoundedRectangle produces a plain rectangle, a capsule or four corner
 * arcs, depending on the radius and the per-corner flags. The Draw and Fill methods wrap the
 * result, dispose of it after use and restore the caller's smoothing mode. The int overloads are
 * Graphics extension methods that convert to float and forward.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace MetroFramewok.Drawing
{
    public static class MetroExtension
    {
        /// <summary>
        /// Each flag chooses an arc or a square corner for its own corner. A radius at or below
        /// zero gives a plain rectangle. A radius of at least half the shorter side gives a
        /// capsule; for a 100×40 rectangle that is any radius of 20 or more.
        /// </summary>
        public static GraphicsPath GenerateRoundedRectangle(Graphics graphics, RectangleF rectangle, float radius, bool tlRadius,
            bool trRadius, bool brRadius, bool blRadius)
        {
            var path = new GraphicsPath();

            //draw rectangle without radius
            if (radius <= 0.0F)
            {
                path.AddRectangle(rectangle);
                path.CloseFigure();
                return path;
            }

            //draw capsule
            if (radius >= (Math.Min(rectangle.Width, rectangle.Height) / 2.0))
                return GenerateCapsule(graphics, rectangle, tlRadius, trRadius, brRadius, blRadius);

            //draw rounded rectangle
            var diameter = radius*2.0F;
            // One diameter-sized box is moved clockwise from corner to corner, so the X and Y
            // updates must stay in this order: start at the top-left, then move right, then down,
            // then back left. Radius 8 gives a 16×16 box, with arcs starting at 180°, 270°, 0° and
            // 90°, each sweeping 90°.
            var sizeF = new SizeF(diameter, diameter);
            var arc = new RectangleF(rectangle.Location, sizeF);

            //top left
            if (tlRadius)
                path.AddArc(arc, 180, 90);
            else
                path.AddLines(new[] {new PointF(rectangle.Left, rectangle.Top)});
            arc.X = rectangle.Right - diameter;

            //top right
            if (trRadius)
                path.AddArc(arc, 270, 90);
            else
                path.AddLines(new[] {new PointF(rectangle.Right, rectangle.Top)});
            arc.Y = rectangle.Bottom - diameter;

            //bottom right
            if (brRadius)
                path.AddArc(arc, 0, 90);
            else
                path.AddLines(new[] {new PointF(rectangle.Right, rectangle.Bottom)});
            arc.X = rectangle.Left;

            //bottom left
            if (blRadius)
                path.AddArc(arc, 90, 90);
            else
                path.AddLines(new[] {new PointF(rectangle.Left, rectangle.Bottom)});

            // A square corner is added as a single point, which the path joins to the neighbouring
            // arcs with straight edges. Closing the figure joins the last corner back to the
            // first.
            path.CloseFigure();

            return path;
        }

        /// <summary>
        /// The ends are half circles whose diameter is the shorter side. For a wider rectangle, a
        /// side is rounded only when both of its corner flags are set and is a straight edge
        /// otherwise. A taller rectangle always rounds its top and bottom, and a square becomes a
        /// circle.
        /// </summary>
        private static GraphicsPath GenerateCapsule(Graphics graphics, RectangleF baseRect, bool tlRadius, bool trRadius,
            bool brRadius, bool blRadius)
        {
            var path = new GraphicsPath();
            try
            {
                float diameter;
                RectangleF arc;
                if (baseRect.Width > baseRect.Height)
                {
                    //horizontal capsule
                    bool leftRadis = tlRadius & blRadius;
                    bool rightRadis = trRadius & brRadius;

                    //define the corner raduis
                    diameter = baseRect.Height;
                    var sizeF = new SizeF(diameter, diameter);
                    arc = new RectangleF(baseRect.Location, sizeF);

                    //left side
                    if (leftRadis)
                        path.AddArc(arc, 90, 180);
                    else
                        path.AddLine(new PointF(baseRect.Left, baseRect.Bottom),
                            new PointF(baseRect.Left, baseRect.Top));

                    //right side
                    arc.X = baseRect.Right - diameter;
                    // The left arc runs from 90° through 180° to 270° (bottom to top) and the
                    // right arc from 270° to 90° (top to bottom), giving one continuous outline.
                    if (rightRadis)
                        path.AddArc(arc, 270, 180);
                    else
                        path.AddLine(new PointF(baseRect.Right, baseRect.Top),
                            new PointF(baseRect.Right, baseRect.Bottom));
                }
                else if (baseRect.Width < baseRect.Height)
                {
                    //vertial capsule
                    //define the corner raduis
                    diameter = baseRect.Width;
                    var sizeF = new SizeF(diameter, diameter);
                    arc = new RectangleF(baseRect.Location, sizeF);

                    //top side
                    path.AddArc(arc, 180, 180);

                    //bottom side
                    arc.Y = baseRect.Bottom - diameter;
                    path.AddArc(arc, 0, 180);
                }
                else
                    path.AddEllipse(baseRect);
            }
            catch
            {
                // Any exception while building falls back to an ellipse in the same bounds; the
                // finally block closes the figure in every case.
                path.AddEllipse(baseRect);
            }
            finally
            {
                path.CloseFigure();
            }

            return path;
        }

        public static void DrawRoundedRectangle(
            Graphics graphics,
            Pen pen,
            float x,
            float y,
            float width,
            float height,
            float radius,
            bool tlRadius = true,
            bool trRadius = true,
            bool brRadius = true,
            bool blRadius = true)
        {
            var rectangle = new RectangleF(x, y, width, height);
            using (GraphicsPath path = GenerateRoundedRectangle(graphics, rectangle, radius, tlRadius, trRadius, brRadius, blRadius))
            {
                // The caller's smoothing mode is saved and restored, so antialiasing applies only
                // to this path.
                SmoothingMode oldSmoothingMode = graphics.SmoothingMode;
                graphics.SmoothingMode = SmoothingMode.AntiAlias;
                graphics.DrawPath(pen, path);
                graphics.SmoothingMode = oldSmoothingMode;
            }
        }

        public static void DrawRoundedRectangle(
            this Graphics graphics,
            Pen pen,
            int x,
            int y,
            int width,
            int height,
            int radius,
            bool tlRadius = true,
            bool trRadius = true,
            bool brRadius = true,
            bool blRadius = true)
        {
            // Extension overload that converts every integer to float and forwards to the float
            // version.
            DrawRoundedRectangle(graphics, pen, Convert.ToSingle(x), Convert.ToSingle(y), Convert.ToSingle(width),
                Convert.ToSingle(height), Convert.ToSingle(radius), tlRadius, trRadius, brRadius, blRadius);
        }

        public static void FillRoundedRectangle(
            Graphics graphics,
            Brush brush,
            float x,
            float y,
            float width,
            float height,
            float radius,
            bool tlRadius = true,
            bool trRadius = true,
            bool brRadius = true,
            bool blRadius = true)
        {
            var rectangle = new RectangleF(x, y, width, height);
            using (GraphicsPath path = GenerateRoundedRectangle(graphics, rectangle, radius, tlRadius, trRadius, brRadius, blRadius))
            {
                SmoothingMode oldSmoothingMode = graphics.SmoothingMode;
                graphics.SmoothingMode = SmoothingMode.AntiAlias;
                graphics.FillPath(brush, path);
                graphics.SmoothingMode = oldSmoothingMode;
            }
        }

        public static void FillRoundedRectangle(this Graphics graphics, Brush brush, int x, int y, int width, int height,
            int radius, bool tlRadius = true, bool trRadius = true, bool brRadius = true, bool blRadius = true)
        {
            // Same forwarding for fills; MetroButtonExt's integer arguments resolve to this
            // overload.
            FillRoundedRectangle(graphics, brush, Convert.ToSingle(x), Convert.ToSingle(y), Convert.ToSingle(width),
                Convert.ToSingle(height), Convert.ToSingle(radius), tlRadius, trRadius, brRadius, blRadius);
        }
    }
}
