using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MetroFramework.Controls;
using Xunit;

namespace MetroFramework.Tests
{
    public class PanelScrollTests
    {
        [Fact]
        public void PanelScrollShowsBarsForOverflowAndScrollsBothWays()
        {
            using (Form form = new Form { Size = new Size(500, 400) })
            {
                MetroPanelScroll panel = new MetroPanelScroll();
                form.Controls.Add(panel);
                MetroPanel inner = panel.ScrollablePanel;
                inner.Controls.Add(new Button { Location = new Point(600, 500) });
                form.Show();
                // Mono tells that the native bars are visible only once the form shows; sizing the
                // panel then runs CheckScrollBar.
                panel.Size = new Size(300, 200);
                MetroScrollBar horizontal = panel.horizontalScrollbar;
                MetroScrollBar vertical = panel.verticalScrollbar;
                Assert.True(horizontal.Visible);
                Assert.True(vertical.Visible);
                Assert.Equal(inner.HorizontalScroll.Maximum, horizontal.Maximum);
                Assert.Equal(inner.VerticalScroll.LargeChange, vertical.LargeChange);

                // Dragging the vertical thumb moves the content down, then a click on the
                // horizontal track right of its thumb pages right and keeps the vertical position.
                Ui.Input(vertical, "OnMouseDown", Ui.Mouse(3, 2));
                Ui.Input(vertical, "OnMouseMove", Ui.Mouse(3, 40));
                Ui.Input(vertical, "OnMouseUp", Ui.Mouse(3, 40));
                Assert.True(vertical.Value > 0);
                Assert.Equal(new Point(0, -vertical.Value), inner.AutoScrollPosition);
                Ui.Input(horizontal, "OnMouseDown", Ui.Mouse(horizontal.Width - 2, 3));
                Assert.Equal(horizontal.LargeChange, horizontal.Value);
                Assert.Equal(new Point(-horizontal.Value, -vertical.Value), inner.AutoScrollPosition);

                // The wheel over the inner panel scrolls it natively; the bar follows.
                int before = vertical.Value;
                Ui.Input(inner, "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, 10, 10, 120));
                Assert.True(vertical.Value < before);
                Assert.Equal(-inner.AutoScrollPosition.Y, vertical.Value);

                panel.ScrollOrientationType = eScrollOrientation.VerticalScroll;
                Assert.False(horizontal.Visible);
                Assert.True(vertical.Visible);
                panel.ScrollOrientationType = eScrollOrientation.HorizontalScroll;
                Assert.True(horizontal.Visible);
                Assert.False(vertical.Visible);

                panel.ScrollOrientationType = eScrollOrientation.Both;
                inner.Controls.Clear();
                panel.Size = new Size(320, 220);
                Assert.False(horizontal.Visible);
                Assert.False(vertical.Visible);
            }
        }

        [Fact]
        public void ScrollBarStaysInNativeRangeAndRaisesScrollOnlyForUserMoves()
        {
            MetroScrollBar bar = new MetroScrollBar
            {
                Orientation = MetroScrollOrientation.Horizontal, Size = new Size(100, 10),
                Maximum = 99, LargeChange = 20, MouseWheelBarPartitions = 10
            };
            List<ScrollEventArgs> scrolls = new List<ScrollEventArgs>();
            bar.Scroll += (s, e) => scrolls.Add(e);

            // Values set in code are kept within 0..99-20+1 and raise nothing.
            bar.Value = 500;
            Assert.Equal(80, bar.Value);
            bar.Value = -3;
            Assert.Equal(0, bar.Value);
            Assert.Empty(scrolls);

            // One wheel notch down moves 99 / 10 = 9.
            Ui.Input(bar, "OnMouseWheel", Ui.Mouse(5, 5, -120));
            Assert.Equal(9, bar.Value);
            Assert.Equal(ScrollOrientation.HorizontalScroll, scrolls[0].ScrollOrientation);
            Assert.Equal(9, scrolls[0].NewValue);

            // Dragging the thumb (20 px, at 9) past the end stops at the top of the range.
            Ui.Input(bar, "OnMouseDown", Ui.Mouse(15, 5));
            Ui.Input(bar, "OnMouseMove", Ui.Mouse(400, 5));
            Ui.Input(bar, "OnMouseUp", Ui.Mouse(400, 5));
            Assert.Equal(80, bar.Value);
            Assert.Equal(80, scrolls[1].NewValue);

            // A track click left of the thumb pages back by LargeChange; at the end nothing moves.
            Ui.Input(bar, "OnMouseDown", Ui.Mouse(2, 5));
            Assert.Equal(60, bar.Value);
            bar.Value = 80;
            Ui.Input(bar, "OnMouseDown", Ui.Mouse(99, 5));
            Assert.Equal(80, bar.Value);
            Assert.Equal(3, scrolls.Count);
        }
    }
}
