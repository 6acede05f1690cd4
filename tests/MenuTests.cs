/*
 * Exercises the Metro menu in a live WinForms form: a MetroActionBar built from a
 * ContextMenuStrip, the MenuManager that links a form button to that bar or to a context menu, and
 * right-hand buttons linked to other controls through Tag. Most tests go through MenuForm, which
 * builds the form, applies each test's MenuInfo settings, gives the manager its parent, button,
 * tooltip and menu in that order, then shows the form. Sliding, sizing and hover closing are
 * animated, so the tests wait with Ui.PumpUntil instead of checking at once. Painting is checked
 * by reading pixels from the button image or from the screen.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MetroFramework.Components;
using MetroFramework.Controls;
using MetroFramework.ControlsClass;
using MetroFramework.Forms;
using Xunit;

namespace MetroFramework.Tests
{
    public class MenuTests
    {
        /// <summary>
        /// A shown MetroForm with a menu button, a menu of two items and a separator, and its
        /// MenuManager, set up as a caller does.
        /// </summary>
        private class MenuForm : IDisposable
        {
            public readonly MetroForm Form = new MetroForm { Size = new Size(800, 600), Padding = new Padding(0, 60, 0, 0) };
            public readonly MetroFormButton MenuButton = new MetroFormButton { Size = new Size(50, 50) };
            public readonly ContextMenuStrip Menu = new MetroContextMenu();
            public readonly ToolStripMenuItem First = new ToolStripMenuItem("First", new Bitmap(16, 16));
            public readonly MenuManager Manager = new MenuManager();
            public MetroActionBar Bar;

            public MenuForm(Action<MenuInfo> configure)
            {
                Form.StyleManager = new MetroStyleManager();
                Form.Controls.Add(MenuButton);
                Menu.Items.AddRange(new ToolStripItem[] { First, new ToolStripSeparator(), new ToolStripMenuItem("Second") });
                // The test's settings are applied before the manager gets its parent, button and
                // menu, so the chosen mode is already in place while the manager builds the bar or
                // context menu.
                configure(Manager.MenuInfo);
                Manager.Parent = Form;
                Manager.ButtonMenu = MenuButton;
                Manager.SetToolTip(new MetroToolTip());
                Manager.SetContextMenuStrip(Menu);
                // Finds the action bar that the manager added to the form; Bar stays null when
                // none was added, as in context mode.
                foreach (Control control in Form.Controls)
                    if (control is MetroActionBar) Bar = (MetroActionBar)control;
                Form.Show();
                // Lets the show and layout messages run before any test reads positions, sizes or
                // images.
                Ui.Pump(100);
            }

            // The placeholders are blank; underneath, Back_50 is black and MenuW_50 white.
            public bool ShowsBack
            {
                // Only pixel (0,0) is sampled: red 0 on a 50-pixel-wide image counts as the back
                // image, and red 255 counts as the menu image.
                get { return MenuButton.Image != null && MenuButton.Image.Width == 50 && ((Bitmap)MenuButton.Image).GetPixel(0, 0).R == 0; }
            }

            public bool ShowsMenu
            {
                get { return MenuButton.Image != null && ((Bitmap)MenuButton.Image).GetPixel(0, 0).R == 255; }
            }

            public void Dispose()
            {
                Form.Dispose();
            }
        }

        [Fact]
        public void ActionBarMirrorsTheMenuAndFollowsItsItems()
        {
            using (MetroForm form = new MetroForm { Size = new Size(800, 600) })
            {
                MetroActionBar bar = new MetroActionBar { Info = new MenuInfo() };
                form.Controls.Add(bar);
                form.Show();
                ToolStripMenuItem first = new ToolStripMenuItem("First", new Bitmap(16, 16));
                ToolStripMenuItem second = new ToolStripMenuItem("Second");
                ContextMenuStrip menu = new ContextMenuStrip();
                menu.Items.AddRange(new ToolStripItem[] { first, new ToolStripSeparator(), second });
                bar.Menu = menu;
                bar.Visible = true;

                // One control per menu item in menu order, with the separator becoming a
                // MetroSeparator, and the item's image instance reused rather than redrawn.
                Assert.Equal(3, bar.Controls.Count);
                MetroFormButton button = Assert.IsType<MetroFormButton>(bar.Controls[0]);
                Assert.IsType<MetroSeparator>(bar.Controls[1]);
                Assert.Equal("Second", Assert.IsType<MetroFormButton>(bar.Controls[2]).Text);
                Assert.Same(first.Image, button.Image);

                List<string> order = new List<string>();
                bar.ItemClick += (s, e) => order.Add("ItemClick");
                first.Click += (s, e) => order.Add("Click");
                // The bar's ItemClick is expected to fire before the menu item's own Click
                // handler.
                button.PerformClick();
                Assert.Equal(new[] { "ItemClick", "Click" }, order);

                // Fixed keeps Info.ItemWidth whatever the text.
                first.Text = "A much longer text for the first item";
                first.Enabled = false;
                second.Visible = false;
                // Text, Enabled and Visible changes on the menu items are expected to reach the
                // bar's buttons with no further call.
                Assert.Equal(first.Text, button.Text);
                Assert.False(button.Enabled);
                Assert.False(bar.Controls[2].Visible);
                second.Visible = true;
                Assert.True(bar.Controls[2].Visible);
                // The default MenuInfo in Fixed mode is expected to give a bar 200 pixels wide,
                // even after the longer text.
                Assert.Equal(200, bar.Width);

                // Dynamic measures the texts and writes the width back into Info.
                bar.Info = new MenuInfo { SizeMode = MenuInfo.eSize.Dynamic };
                // The menu is set again after the Info is replaced, so the bar is expected to pick
                // up Dynamic sizing from there.
                bar.Menu = menu;
                int width = bar.Width;
                first.Text = first.Text + " and then some more";
                // Lengthening the text must widen the bar, and the new width must also be stored
                // in Info.ItemWidth.
                Assert.True(bar.Width > width);
                Assert.Equal(bar.Info.ItemWidth, bar.Width);
            }
        }

        [Fact]
        public void MenuButtonSlidesTheBarOpenAndClosed()
        {
            using (MenuForm menu = new MenuForm(info => { }))
            {
                // The bar starts hidden in the default mode and must share the form's style
                // manager.
                Assert.False(menu.Bar.Visible);
                Assert.Same(menu.Form.StyleManager, ((MetroFormButton)menu.Bar.Controls[0]).StyleManager);
                menu.MenuButton.PerformClick();
                // The slide is animated, so the test waits until the bar reaches Left 0 and the
                // button image has switched to the back image.
                Assert.True(Ui.PumpUntil(() => menu.Bar.Left == 0 && menu.ShowsBack));
                Assert.True(menu.Bar.Visible);
                menu.MenuButton.PerformClick();
                Assert.True(Ui.PumpUntil(() => !menu.Bar.Visible && menu.ShowsMenu));
                // A closed bar rests its full width beyond the form's left edge.
                Assert.Equal(-menu.Bar.Width, menu.Bar.Left);
            }

            // Docked: collapsed but visible on the left, the form's left padding following its width.
            using (MenuForm menu = new MenuForm(info =>
            {
                info.StyleMode = MenuInfo.eStyle.DockLeft;
                info.SlideMode = MenuInfo.eSlide.Size;
            }))
            {
                // In docked Size mode the bar is expected to shrink to its collapsed width and
                // stay visible, with the form's left padding matching the bar width at every
                // stage.
                int closed = menu.Bar.GetWidthClose();
                Assert.True(Ui.PumpUntil(() => menu.Bar.Width == closed && menu.Form.Padding.Left == closed));
                Assert.True(menu.Bar.Visible);
                menu.MenuButton.PerformClick();
                // Opening grows the bar to the 200-pixel item width, and the form padding follows
                // it.
                Assert.True(Ui.PumpUntil(() => menu.Bar.Width == 200 && menu.Form.Padding.Left == 200));
                menu.MenuButton.PerformClick();
                Assert.True(Ui.PumpUntil(() => menu.Bar.Width == closed && menu.Form.Padding.Left == closed));
                Assert.True(menu.Bar.Visible);
            }
        }

        [Fact]
        public void OnlyABarOpenedByHoveringClosesOnItemClickOrLeave()
        {
            using (MenuForm menu = new MenuForm(info => { }))
            {
                // The real pointer is moved far from the 800 by 600 form, so it cannot sit over
                // the bar or the button while hover and leave are simulated.
                Cursor.Position = new Point(1200, 1000);
                Button item = (Button)menu.Bar.Controls[0];

                // Opened by a click: an item click leaves it open.
                menu.MenuButton.PerformClick();
                Assert.True(Ui.PumpUntil(() => menu.Bar.Left == 0));
                item.PerformClick();
                // Waits long enough for any close to begin, so the test can confirm that an item
                // click leaves a bar opened by click alone.
                Ui.Pump(300);
                Assert.True(menu.Bar.Visible);
                Assert.Equal(0, menu.Bar.Left);
                menu.MenuButton.PerformClick();
                Assert.True(Ui.PumpUntil(() => !menu.Bar.Visible));

                // Opened by hovering: an item click closes it.
                Ui.Input(menu.MenuButton, "OnMouseHover", EventArgs.Empty);
                Assert.True(Ui.PumpUntil(() => menu.Bar.Visible && menu.Bar.Left == 0));
                item.PerformClick();
                Assert.True(Ui.PumpUntil(() => !menu.Bar.Visible));

                // Opened by hovering: the pointer, away from the bar and the button, closes it.
                Ui.Input(menu.MenuButton, "OnMouseHover", EventArgs.Empty);
                Assert.True(Ui.PumpUntil(() => menu.Bar.Visible && menu.Bar.Left == 0));
                // The leave only closes the bar because the pointer was already moved away from
                // both the bar and the button.
                Ui.Input(menu.Bar, "OnMouseLeave", EventArgs.Empty);
                Assert.True(Ui.PumpUntil(() => !menu.Bar.Visible));
            }
        }

        [Fact]
        public void ContextModeOpensTheMenuUnderTheButtonWithHeaders()
        {
            ToolStripMenuItem header = new ToolStripMenuItem("Section") { DisplayStyle = ToolStripItemDisplayStyle.Text };
            using (MenuForm menu = new MenuForm(info =>
            {
                info.Context = true;
                info.ItemHeight = 50;
            }))
            {
                Assert.Null(menu.Bar);
                // Context mode is expected to set 30 by 30 image scaling, enable the items and
                // give each of them the 50-pixel ItemHeight, with no action bar created.
                Assert.Equal(new Size(30, 30), menu.Menu.ImageScalingSize);
                Assert.True(menu.First.Enabled);
                Assert.Equal(50, menu.First.Height);

                menu.Menu.Items.Insert(0, header);
                // The menu is passed to the manager again so the inserted text-only item is
                // processed, and it must then become a disabled header 20 pixels high.
                menu.Manager.SetContextMenuStrip(menu.Menu);
                Assert.False(header.Enabled);
                Assert.Equal(20, header.Height);

                menu.MenuButton.PerformClick();
                Assert.True(Ui.PumpUntil(() => menu.Menu.Visible));
                // The menu opens at the button's point (0, 50), which is the bottom-left corner of
                // the 50-pixel-high button, given in screen coordinates.
                Assert.Equal(menu.MenuButton.PointToScreen(new Point(0, 50)), menu.Menu.Location);

                // The header's row alone is painted in the style colour (Blue, the manager's
                // default), with its text in white; the other items keep their own look.
                Ui.Pump(200);
                Color blue = Color.FromArgb(0, 174, 219);
                using (Bitmap screen = new Bitmap(menu.Menu.Width, menu.Menu.Height))
                {
                    using (Graphics g = Graphics.FromImage(screen))
                        g.CopyFromScreen(menu.Menu.Location, Point.Empty, screen.Size);
                    Rectangle row = header.Bounds;
                    // A tolerance of 0 makes this an exact colour match, two pixels inside the
                    // header row.
                    Ui.AssertColor(blue, screen.GetPixel(row.X + 2, row.Y + 2), 0);
                    // Only white text blended into the blue: no item text of its own drawn over it.
                    int white = 0, other = 0;
                    // White blended into (0, 174, 219) always has blue between 219 and 255, so any
                    // pixel with blue below 219 is taken as some other drawing on the row, such as
                    // dark item text.
                    for (int x = row.Left; x < row.Right; x++)
                        for (int y = row.Top; y < row.Bottom; y++)
                        {
                            Color pixel = screen.GetPixel(x, y);
                            if (pixel.ToArgb() == Color.White.ToArgb()) white++;
                            else if (pixel.B < blue.B) other++;
                        }
                    Assert.True(white > 5 && other == 0, "header row: " + white + " white, " + other + " other pixels");
                    // A point 5 pixels in from the right edge and halfway down the 50-pixel First
                    // row must not be the header blue.
                    Assert.NotEqual(blue.ToArgb(), screen.GetPixel(menu.First.Bounds.Right - 5, menu.First.Bounds.Y + 25).ToArgb());
                }
                // Closes the open menu before the form is disposed.
                menu.Menu.Close();
            }
        }

        [Fact]
        public void RightButtonsTakeTheLinkedImageTooltipClickAndState()
        {
            using (MetroForm form = new MetroForm { Size = new Size(800, 600) })
            {
                Button target = new Button { Text = "Target", BackgroundImage = new Bitmap(8, 8) };
                ToolStripMenuItem item = new ToolStripMenuItem("Item", new Bitmap(9, 9));
                int targetClicks = 0, itemClicks = 0;
                target.Click += (s, e) => targetClicks++;
                item.Click += (s, e) => itemClicks++;
                // Tag links each right-hand button to the control or menu item it stands for.
                MetroFormButton toButton = new MetroFormButton { Tag = target };
                MetroFormButton toItem = new MetroFormButton { Tag = item };
                form.Controls.AddRange(new Control[] { target, toButton, toItem });
                MetroToolTip toolTip = new MetroToolTip();
                MenuManager manager = new MenuManager();
                manager.Parent = form;
                manager.SetToolTip(toolTip);
                manager.ButtonListRight.Add(toButton);
                manager.ButtonListRight.Add(toItem);
                // Called after both buttons are in ButtonListRight so that each of them is linked.
                manager.InitializeButtonListRight();
                form.Show();

                // A plain control supplies its BackgroundImage, while a menu item supplies its
                // Image, and both tooltips take the linked Text.
                Assert.Same(target.BackgroundImage, toButton.Image);
                Assert.Same(item.Image, toItem.Image);
                Assert.Equal("Target", toolTip.GetToolTip(toButton));
                Assert.Equal("Item", toolTip.GetToolTip(toItem));

                toButton.PerformClick();
                toItem.PerformClick();
                Assert.Equal(1, targetClicks);
                Assert.Equal(1, itemClicks);

                // Later changes to the linked text, enabled state and visibility are expected to
                // reach the buttons and the tooltip.
                target.Text = "Renamed";
                item.Enabled = false;
                target.Visible = false;
                item.Visible = false;
                Assert.Equal("Renamed", toolTip.GetToolTip(toButton));
                Assert.False(toItem.Enabled);
                Assert.False(toButton.Visible);
                Assert.False(toItem.Visible);
                item.Visible = true;
                Assert.True(toItem.Visible);
            }
        }
    }
}
