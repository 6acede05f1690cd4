/*
 * Checks the shape helpers on MetroExtension, the screen-ratio font scaling in CommonTools and the
 * cached DPI values in DpiHelper. Shape builds a path at the origin through
 * GenerateRoundedRectangle, passing null as its first argument, with corner flags in top-left,
 * top-right, bottom-right, bottom-left order; the tests probe the path with IsVisible.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using MetroFramewok.Drawing;
using Xunit;

namespace MetroFramework.Tests
{
    public class DrawingHelperTests
    {
        private static GraphicsPath Shape(float width, float height, float radius, bool tl, bool tr, bool br, bool bl)
        {
            return MetroExtension.GenerateRoundedRectangle(null, new RectangleF(0, 0, width, height), radius, tl, tr, br, bl);
        }

        [Fact]
        public void RoundedRectangleRoundsOnlyFlaggedCorners()
        {
            // Only the top-left and bottom-right corners are flagged, so (1,1) and (99,49) fall
            // outside while the other two corners stay square.
            GraphicsPath path = Shape(100, 50, 10, true, false, true, false);
            Assert.False(path.IsVisible(1, 1));
            Assert.True(path.IsVisible(99, 1));
            Assert.False(path.IsVisible(99, 49));
            Assert.True(path.IsVisible(1, 49));

            Assert.True(Shape(100, 50, 0, true, true, true, true).IsVisible(0.5f, 0.5f));
        }

        [Fact]
        public void LargeRadiusGivesCapsulesAndSquaresGiveCircles()
        {
            // Wide: an end is round only where both its corners are flagged.
            GraphicsPath wide = Shape(100, 50, 25, true, true, true, false);
            // Radius 25 is half the 50 px height. The left end has bottom-left unflagged and stays
            // square, so (1,1) is inside; the right end has both corners flagged and is round, so
            // (99,1) is outside.
            Assert.True(wide.IsVisible(1, 1));
            Assert.False(wide.IsVisible(99, 1));
            Assert.True(wide.IsVisible(50, 1));

            // Tall: both ends round whatever the flags.
            GraphicsPath tall = Shape(50, 100, 40, false, false, false, false);
            Assert.False(tall.IsVisible(1, 1));
            Assert.False(tall.IsVisible(49, 99));
            Assert.True(tall.IsVisible(1, 50));

            // Radius 30 exceeds half the 50 px side and the shape comes out a circle: the (5,5)
            // corner area is outside, the top centre inside.
            GraphicsPath circle = Shape(50, 50, 30, true, true, true, true);
            Assert.False(circle.IsVisible(5, 5));
            Assert.True(circle.IsVisible(25, 1));
        }

        [Fact]
        public void DrawAndFillHelpersPaintTheShapeAndRestoreSmoothing()
        {
            using (Bitmap bitmap = new Bitmap(60, 40))
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.Clear(Color.White);
                g.SmoothingMode = SmoothingMode.None;
                // FillRoundedRectangle must leave SmoothingMode as it found it, None here.
                g.FillRoundedRectangle(Brushes.Black, 0, 0, 60, 40, 10);
                Assert.Equal(SmoothingMode.None, g.SmoothingMode);
                Ui.AssertColor(Color.White, bitmap.GetPixel(0, 0), 0);
                Ui.AssertColor(Color.Black, bitmap.GetPixel(30, 20), 0);

                g.Clear(Color.White);
                g.DrawRoundedRectangle(Pens.Black, 0, 0, 59, 39, 10);
                Ui.AssertColor(Color.Black, bitmap.GetPixel(30, 0), 40);
                Ui.AssertColor(Color.White, bitmap.GetPixel(30, 20), 0);

                // Centre (30,20), radius 8: the box runs from 22 to 38.
                g.Clear(Color.White);
                g.FillCircle(Brushes.Black, 30, 20, 8);
                Ui.AssertColor(Color.Black, bitmap.GetPixel(24, 20), 0);
                Ui.AssertColor(Color.White, bitmap.GetPixel(20, 20), 0);

                g.Clear(Color.White);
                g.DrawCircle(Pens.Black, 30, 20, 8);
                // (30,12) is the circle's top point, 8 above the centre; an outline leaves the
                // centre white.
                Ui.AssertColor(Color.Black, bitmap.GetPixel(30, 12), 40);
                Ui.AssertColor(Color.White, bitmap.GetPixel(30, 20), 0);
            }
        }

        [Fact]
        public void ScreenRatioAndFontFollowTheFormSize()
        {
            CommonTools.ScreenRatio none = CommonTools.GetScreenRatio(null);
            Assert.Equal(1f, none.Horizontal);
            Assert.Equal(1f, none.Cross);

            using (Form form = new Form { Size = new Size(1280, 960) })
            {
                CommonTools.ScreenRatio ratio = CommonTools.GetScreenRatio(form);
                // 1280 and 960 are 1.25 times 1024 and 768, and the expected Cross of 1.5625 is
                // 1.25 squared.
                Assert.Equal(1.25f, ratio.Horizontal);
                Assert.Equal(1.25f, ratio.Vertical);
                Assert.Equal(1.5625f, ratio.Cross);

                Font font = new Font("Arial", 14, FontStyle.Bold, GraphicsUnit.Pixel);
                form.Size = new Size(512, 768);
                Font smaller = CommonTools.GetFontDueToScreenResolution(5, form, font);
                // At 512x768 the expected 11.5 is 2.5 below 14; style and unit carry over, and a
                // null form leaves the size at 14.
                Assert.Equal(11.5f, smaller.Size);
                Assert.Equal(FontStyle.Bold, smaller.Style);
                Assert.Equal(GraphicsUnit.Pixel, smaller.Unit);
                Assert.Equal(14f, CommonTools.GetFontDueToScreenResolution(5, null, font).Size);
            }
        }

        [Fact]
        public void DpiHelperKeepsTheFirstMeasurementUntilSetDpi()
        {
            using (Control control = new Control())
            using (Graphics g = control.CreateGraphics())
            {
                // The first GetDpi measures the control and stores DpiX, with UseDpi true only
                // above 96.
                DpiHelper.GetDpi(control);
                Assert.Equal(g.DpiX, DpiHelper.DpiX);
                Assert.Equal(g.DpiX > 96, DpiHelper.UseDpi);

                DpiHelper.DpiX = 1;
                DpiHelper.GetDpi(control);
                // Once DpiX is set, GetDpi leaves it alone: the value 1 survives a second call.
                Assert.Equal(1, DpiHelper.DpiX);

                DpiHelper.SetDpi(true, 1.5f);
                Assert.True(DpiHelper.UseDpi);
                Assert.Equal(1.5, DpiHelper.Dpi);
                // DpiY 144 is 96 times the 1.5 passed to SetDpi; these static values stay set for
                // later tests in the same process.
                Assert.Equal(144f, DpiHelper.DpiY);
            }
        }
    }
}
