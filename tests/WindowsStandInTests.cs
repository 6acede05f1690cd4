using System;
using System.Drawing;
using MetroFramework.Drawing;
using MetroFramework.MessageBox;
using Xunit;

namespace MetroFramework.Tests
{
    /// <summary>
    /// Run on the Windows stand-in of stubs/windows (see README): its registry key and library.
    /// </summary>
    public class WindowsStandInTests
    {
        [Fact]
        public void GlobalMetroColorConvertsTheAccentColour()
        {
            // The stand-in answers with the accent colour set here, in Windows' 0xAABBGGRR form.
            Environment.SetEnvironmentVariable("WINDOWS_ACCENT_COLOR", "0xFF1E90C8");
            Assert.True(GlobalMetroColor.Ok);
            Assert.Equal(Color.FromArgb(255, 0xC8, 0x90, 0x1E), GlobalMetroColor.Color);
        }

        [Fact]
        public void MessageBoxManagerReadsTheButtonCaptions()
        {
            Assert.Equal("OK", MessageBoxManager.OK);
            Assert.Equal("Cancel", MessageBoxManager.Cancel);
            Assert.Equal("&Yes", MessageBoxManager.Yes);
            Assert.Equal("&No", MessageBoxManager.No);
        }
    }
}
