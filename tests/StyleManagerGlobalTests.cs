/*
 * Checks that MetroStyleManagerGlobal loads the theme and colour from a persist object into every
 * attached MetroStyleManager, writes each change back once, and leaves detached managers
 * untouched. Each persisted value is read and set through the delegates passed to Init.
 */
using System.Drawing;
using MetroFramework.Components;
using MetroFramework.Controls;
using Xunit;

namespace MetroFramework.Tests
{
    public class StyleManagerGlobalTests
    {
        /// <summary>
        /// Keeps the theme and colour in fields and counts Write calls, so the test can see how
        /// often a change is saved.
        /// </summary>
        private class CountingPersist : MetroStyleManagerPersist
        {
            public int Writes;
            public MetroThemeStyle Theme = MetroThemeStyle.Dark;
            public MetroColorStyle Color = MetroColorStyle.Orange;

            public bool Write()
            {
                Writes++;
                return true;
            }
        }

        [Fact]
        public void AttachedManagersTakePersistedStylesAndFollowEachChange()
        {
            CountingPersist persist = new CountingPersist();
            MetroStyleManagerGlobal global = MetroStyleManagerGlobal.Instance;
            // The getters and setters passed here make the persist fields the store that the
            // global instance reads and writes.
            global.Init(persist, () => persist.Theme, () => persist.Color, t => persist.Theme = t, c => persist.Color = c);
            MetroStyleManager manager = new MetroStyleManager();
            MetroStyleManager other = new MetroStyleManager();
            // Attaching is expected to apply the persisted Dark theme and Orange colour at once.
            global.Attach(manager);
            global.Attach(other);
            Assert.Equal(MetroThemeStyle.Dark, manager.Theme);
            Assert.Equal(MetroColorStyle.Orange, manager.Style);

            // A colour change keeps the stored theme, is written once and reaches the controls.
            MetroSeparator separator = new MetroSeparator { Size = new Size(20, 4), StyleManager = manager };
            // One change must cause exactly one Write, update every attached manager and leave the
            // stored theme alone.
            global.ChangeThemeStyle(MetroColorStyle.Green);
            Assert.Equal(1, persist.Writes);
            Assert.Equal(MetroColorStyle.Green, persist.Color);
            Assert.Equal(MetroThemeStyle.Dark, persist.Theme);
            Assert.Equal(MetroColorStyle.Green, other.Style);
            // Renders the separator and expects this exact colour at its middle after the change
            // to Green.
            Ui.AssertColor(Color.FromArgb(0, 177, 89), Ui.Render(separator).GetPixel(10, 2), 0);

            // A theme change keeps the stored colour; a detached manager is left alone.
            global.Detach(other);
            global.ChangeThemeStyle(MetroThemeStyle.Light);
            Assert.Equal(2, persist.Writes);
            Assert.Equal(MetroThemeStyle.Light, manager.Theme);
            Assert.Equal(MetroColorStyle.Green, manager.Style);
            Assert.Equal(MetroThemeStyle.Dark, other.Theme);
            // The global instance is shared, so detaching here leaves no manager of this test
            // attached for later tests.
            global.Detach(manager);
        }
    }
}
