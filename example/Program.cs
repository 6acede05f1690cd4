/*
 * Builds and runs a demo window whose controls all share one MetroStyleManager, attached to a
 * global manager that reads and writes the theme and colour through FileStylePersist. Main sets up
 * persistence and the global manager first, then wires the menu button, context menu and tooltip
 * into a MenuManager, adds a colour-cycling button and a set of sample controls, and finally runs
 * the message loop.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using MetroFramework.Components;
using MetroFramework.Controls;
using MetroFramework.ControlsClass;
using MetroFramework.Forms;

namespace MetroFramework.Example
{
    /// <summary>
    /// Keeps the theme and colour in settings.txt beside the program.
    /// </summary>
    internal class FileStylePersist : MetroStyleManagerPersist
    {
        /// <summary>
        /// The file sits in the program's base directory, so it is the same whatever the working
        /// directory.
        /// </summary>
        private readonly string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "settings.txt");
        public MetroThemeStyle Theme = MetroThemeStyle.Light;
        public MetroColorStyle Color = MetroColorStyle.Blue;

        public FileStylePersist()
        {
            // With no file the Light and Blue defaults stand. The file must hold two enum names
            // split by a comma, such as "Dark,Green"; a missing comma throws
            // IndexOutOfRangeException and an unknown name throws from Enum.Parse, and either
            // escapes the constructor into Main.
            if (!File.Exists(path)) return;
            string[] values = File.ReadAllText(path).Split(',');
            Theme = (MetroThemeStyle)Enum.Parse(typeof(MetroThemeStyle), values[0]);
            Color = (MetroColorStyle)Enum.Parse(typeof(MetroColorStyle), values[1]);
        }

        public bool Write()
        {
            // Writes the enum names joined by a comma, the form the constructor splits; it returns
            // true whenever it returns, since a file-system error throws instead.
            File.WriteAllText(path, Theme + "," + Color);
            return true;
        }
    }

    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            MetroStyleManager styleManager = new MetroStyleManager();
            MetroForm form = new MetroForm
            {
                Text = "MetroFramework example", Size = new Size(1024, 768),
                Padding = new Padding(0, 60, 0, 0), StyleManager = styleManager
            };
            FileStylePersist persist = new FileStylePersist();
            MetroStyleManagerGlobal global = MetroStyleManagerGlobal.Instance;
            // Init receives the persist object and lambdas that read and write its two public
            // fields; Attach then runs on the form's manager, after Init.
            global.Init(persist, () => persist.Theme, () => persist.Color, t => persist.Theme = t, c => persist.Color = c);
            global.Attach(styleManager);

            // The menu button slides the action bar, built from the menu, open and closed.
            MetroFormButton menuButton = new MetroFormButton { Location = new Point(5, 5), Size = new Size(50, 50), StyleManager = styleManager };
            MetroContextMenu menu = new MetroContextMenu { StyleManager = styleManager };
            menu.Items.Add(new ToolStripMenuItem("Files") { DisplayStyle = ToolStripItemDisplayStyle.Text });
            menu.Items.Add(new ToolStripMenuItem("Open", SystemIcons.Information.ToBitmap()));
            menu.Items.Add(new ToolStripSeparator());
            menu.Items.Add(new ToolStripMenuItem("Help", SystemIcons.Question.ToBitmap()));
            MetroToolTip toolTip = new MetroToolTip { StyleManager = styleManager };
            MenuManager menuManager = new MenuManager();
            form.Controls.Add(menuButton);
            menuManager.Parent = form;
            menuManager.ButtonMenu = menuButton;
            menuManager.SetToolTip(toolTip);
            menuManager.SetContextMenuStrip(menu);

            // Each click moves to the next colour, stored through the global manager.
            MetroButtonExt colourButton = new MetroButtonExt
            {
                Text = "Next colour", Location = new Point(80, 80), Size = new Size(220, 60), Anchor = AnchorStyles.Top | AnchorStyles.Left,
                BackgroundImage = SystemIcons.Shield.ToBitmap(), StyleManager = styleManager
            };
            colourButton.Click += (s, e) =>
            {
                // The next value is the current one plus one modulo the number of enum values;
                // Math.Max turns a wrap to 0 into 1, so value 0 is never chosen. The arithmetic
                // holds only while the values run from 0 without gaps.
                int next = ((int)global.GetColorStyle() + 1) % Enum.GetValues(typeof(MetroColorStyle)).Length;
                global.ChangeThemeStyle((MetroColorStyle)Math.Max(1, next));
                // Refresh repaints the form and its children at once so the new colour shows.
                form.Refresh();
            };
            MetroFormButton rightButton = new MetroFormButton { Location = new Point(960, 5), Size = new Size(50, 50), Tag = colourButton, StyleManager = styleManager };
            form.Controls.Add(rightButton);
            // The right-hand button joins ButtonListRight before InitializeButtonListRight runs,
            // and its Tag holds colourButton.
            menuManager.ButtonListRight.Add(rightButton);
            menuManager.InitializeButtonListRight();

            // The label weights 1, 2 and 1 split the label band into a quarter, a half and a
            // quarter; only the inverted High label's segment is filled.
            MetroLinearGauge gauge = new MetroLinearGauge
            {
                Location = new Point(80, 170), Size = new Size(400, 60), TicksQty = 10, PointerWidth = 10, PointerValue = 65, StyleManager = styleManager,
                LabelList = new[]
                {
                    new MetroLinearGaugeLabel { Text = "Low", Weight = 1 },
                    new MetroLinearGaugeLabel { Text = "Normal", Weight = 2 },
                    new MetroLinearGaugeLabel { Text = "High", Weight = 1, Inverted = true }
                }
            };
            MetroPanelExt panel = new MetroPanelExt { Location = new Point(520, 80), Size = new Size(300, 150), StyleManager = styleManager };
            MetroSeparator separator = new MetroSeparator { Location = new Point(80, 260), Size = new Size(860, 4), StyleManager = styleManager };
            MetroPanelScroll scroll = new MetroPanelScroll { Location = new Point(80, 300) };
            scroll.ScrollablePanel.StyleManager = styleManager;
            scroll.ScrollablePanel.Controls.Add(new MetroPanelExt { Size = new Size(800, 600), StyleManager = styleManager });
            form.Controls.AddRange(new Control[] { colourButton, gauge, panel, separator, scroll });
            // Mono tells whether the inner panel overflows only once the form shows; sizing the
            // panel then runs CheckScrollBar.
            form.Shown += (s, e) => scroll.Size = new Size(400, 250);

            Application.Run(form);
        }
    }
}
