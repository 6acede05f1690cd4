/*
 * Renders the library's custom controls and checks chosen pixels in each visual state. TextWidth
 * measures how wide the dark text on a rendered face is, and the button test compares it before
 * and after the form grows. The gauge and panel tests also subscribe to the three custom paint
 * events and expect them in background, paint, foreground order from a single render.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MetroFramework.Components;
using MetroFramework.Controls;
using Xunit;

namespace MetroFramework.Tests
{
    public class ControlPaintTests
    {
        // BackColorActive (alpha 200) over the button's grey BackColor.
        private static readonly Color Active = Color.FromArgb(80, 127, 184);

        /// <summary>
        /// Scans inside a 30 px margin at left, right and top and 10 px at the bottom, which keeps
        /// the icon at (10,10) and the border out, taking pixels darker than brightness 0.3 as
        /// text; for 200x80 that is x 30-169, y 30-69. With no dark pixel it returns 0 minus Width,
        /// a negative value.
        /// </summary>
        private static int TextWidth(Bitmap face)
        {
            int left = face.Width, right = 0;
            for (int x = 30; x < face.Width - 30; x++)
                for (int y = 30; y < face.Height - 10; y++)
                    if (face.GetPixel(x, y).GetBrightness() < 0.3f)
                    {
                        left = Math.Min(left, x);
                        right = Math.Max(right, x);
                    }
            return right - left;
        }

        [Fact]
        public void ButtonExtPaintsEachStateBorderIconAndScaledText()
        {
            using (Form form = new Form { Size = new Size(1024, 768) })
            {
                // The button sits on a shown form because the later text check resizes that form
                // and expects the text to follow.
                MetroButtonExt button = new MetroButtonExt { Size = new Size(200, 80), Text = "Hello" };
                Bitmap icon = new Bitmap(20, 20);
                using (Graphics g = Graphics.FromImage(icon)) g.Clear(Color.Red);
                button.Image = icon;
                button.ImageSize = new Size(20, 20);
                int clicks = 0;
                button.Click += (s, e) => clicks++;
                form.Controls.Add(button);
                form.Show();

                // Idle (ActiveSides): active at the sides, light in the centre.
                Bitmap idle = Ui.Render(button);
                // x = 6 lies in the side band and (100,15) in the centre; the same two points are
                // read in each state below.
                Ui.AssertColor(Active, idle.GetPixel(6, 40));
                Assert.True(idle.GetPixel(100, 15).GetBrightness() > 0.8f);
                // Rounded corner left in BackColor, straight top edge in the border colour, icon at (10,10).
                Ui.AssertColor(Color.FromArgb(204, 204, 204), idle.GetPixel(1, 1), 0);
                Ui.AssertColor(Color.FromArgb(46, 106, 179), idle.GetPixel(100, 1), 0);
                Ui.AssertColor(Color.Red, idle.GetPixel(15, 15), 0);

                // Hovered (ActiveCenter): light sides, active centre.
                Ui.Input(button, "OnMouseEnter", EventArgs.Empty);
                Bitmap hovered = Ui.Render(button);
                Ui.AssertColor(Color.White, hovered.GetPixel(6, 40));
                // Hover is checked relatively: the centre must get at least 0.1 darker than its
                // idle brightness rather than match an exact colour.
                Assert.True(hovered.GetPixel(100, 15).GetBrightness() < idle.GetPixel(100, 15).GetBrightness() - 0.1f);

                // Pressed while hovered (FillActive): active throughout.
                Ui.Input(button, "OnMouseDown", Ui.Mouse(5, 5));
                Bitmap pressed = Ui.Render(button);
                Ui.AssertColor(Active, pressed.GetPixel(6, 40));
                Ui.AssertColor(Active, pressed.GetPixel(100, 15));
                Ui.Input(button, "OnMouseUp", Ui.Mouse(5, 5));
                Ui.Input(button, "OnMouseLeave", EventArgs.Empty);

                button.Checked = true;
                // Checked alone, with no mouse over the button, fills the centre with Active.
                Ui.AssertColor(Active, Ui.Render(button).GetPixel(100, 15));

                // The text grows with the form: 2048x768 gives Cross 2, so 14 px becomes 19 px.
                int width = TextWidth(Ui.Render(button));
                form.Size = new Size(2048, 768);
                // The width must grow by more than 5 px, not merely change.
                Assert.True(TextWidth(Ui.Render(button)) > width + 5);

                button.PerformClick();
                // PerformClick must still raise Click exactly once after the mouse overrides have
                // run.
                Assert.Equal(1, clicks);
            }
        }

        [Fact]
        public void LinearGaugeDrawsTicksWeightedLabelsAndPointer()
        {
            // Weights 1 and 3 share 4 parts, and the 50 and 150 px segments checked below mean 50
            // px per part.
            MetroLinearGauge gauge = new MetroLinearGauge
            {
                Size = new Size(202, 50), ForeColor = Color.Black, BackColor = Color.White,
                TicksQty = 10, PointerWidth = 10, PointerValue = 50,
                LabelList = new[]
                {
                    new MetroLinearGaugeLabel { Text = "A", Weight = 1 },
                    new MetroLinearGaugeLabel { Text = "B", Weight = 3, Inverted = true }
                }
            };
            List<string> raised = new List<string>();
            gauge.CustomPaintBackground += (s, e) => raised.Add("background");
            gauge.CustomPaint += (s, e) => raised.Add("paint");
            gauge.CustomPaintForeground += (s, e) => raised.Add("foreground");
            Bitmap face = Ui.Render(gauge);
            // The list equals exactly these three entries, so each event fired once, in this
            // order.
            Assert.Equal(new[] { "background", "paint", "foreground" }, raised);

            // Ticks every 20 px inside the top frame (band 0-20): x = 21, 41, ...
            Ui.AssertColor(Color.Black, face.GetPixel(21, 4), 0);
            Ui.AssertColor(Color.White, face.GetPixel(31, 4), 0);
            // Segments of 50 and 150 px in the bottom band (30-50): only the inverted one is filled.
            Ui.AssertColor(Color.White, face.GetPixel(45, 40), 0);
            Ui.AssertColor(Color.Black, face.GetPixel(55, 40), 0);
            // Pointer at 8 + 176 * 50 / 100 = 96, 10 px wide.
            Ui.AssertColor(Color.White, face.GetPixel(95, 10), 0);
            Ui.AssertColor(Color.Black, face.GetPixel(96, 10), 0);
            Ui.AssertColor(Color.Black, face.GetPixel(101, 10), 0);
            // Black at 96 and 101 and white at 95 and 107 bound the pointer's two edges.
            Ui.AssertColor(Color.White, face.GetPixel(107, 10), 0);
        }

        [Fact]
        public void PanelExtPaintsGradientWithRimAndShadowOrFlatFrame()
        {
            MetroPanelExt panel = new MetroPanelExt { Size = new Size(200, 106) };
            List<string> raised = new List<string>();
            panel.CustomPaintBackground += (s, e) => raised.Add("background");
            panel.CustomPaint += (s, e) => raised.Add("paint");
            panel.CustomPaintForeground += (s, e) => raised.Add("foreground");
            Bitmap face = Ui.Render(panel);
            Assert.Equal(new[] { "background", "paint", "foreground" }, raised);

            // The rim at the left edge is BackColorTop darkened by 20 percent.
            Ui.AssertColor(ControlPaint.Dark(panel.BackColorTop, 0.2F), face.GetPixel(1, 50), 2);
            // The shadow starts at 2 + 100 / 2 = 52: a sharp step, where the gradient alone is smooth.
            Assert.True(face.GetPixel(100, 48).R - face.GetPixel(100, 50).R < 8);
            // Rows 48 to 50 change red by under 8 while rows 50 to 54 change it by over 15, which
            // tells the gradient from the shadow step.
            Assert.True(face.GetPixel(100, 50).R - face.GetPixel(100, 54).R > 15);

            // With UseCustomForeColor set, the panel has a ForeColor frame, red on the top row,
            // and plain BackColorTop at rows 20 and 80, so no gradient.
            panel.UseCustomForeColor = true;
            panel.ForeColor = Color.Red;
            Bitmap flat = Ui.Render(panel);
            Ui.AssertColor(Color.Red, flat.GetPixel(100, 0), 0);
            Ui.AssertColor(panel.BackColorTop, flat.GetPixel(100, 20), 0);
            Ui.AssertColor(panel.BackColorTop, flat.GetPixel(100, 80), 0);
        }

        [Fact]
        public void SeparatorFillsWithStyleOrManagerColourOnEveryResize()
        {
            MetroSeparator separator = new MetroSeparator { Size = new Size(100, 4), Style = MetroColorStyle.Red };
            Ui.AssertColor(Color.FromArgb(209, 17, 65), Ui.Render(separator).GetPixel(99, 3), 0);

            MetroStyleManager manager = new MetroStyleManager { Style = MetroColorStyle.Green };
            // Style goes back to Default, and the expected colour is then the manager's Green.
            separator.Style = MetroColorStyle.Default;
            separator.StyleManager = manager;
            // Widening to 300 and reading pixel 299 checks that the fill covers the new width, not
            // the old 100.
            separator.Width = 300;
            Bitmap bar = Ui.Render(separator);
            Ui.AssertColor(Color.FromArgb(0, 177, 89), bar.GetPixel(0, 0), 0);
            Ui.AssertColor(Color.FromArgb(0, 177, 89), bar.GetPixel(299, 3), 0);
        }
    }
}
