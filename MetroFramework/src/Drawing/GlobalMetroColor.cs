/*
 * Reads the immersive color named ImmersiveLightSelectionBackground once, in the static
 * constructor, and exposes it through the static Ok and Color properties. TryGetColor checks the
 * registry product name, queries uxtheme.dll for the user's color set and that color type, then
 * reorders the returned bytes into an opaque Color. Any failure, or a product name lacking
 * "Windows 10", leaves Ok false and Color black.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace MetroFramework.Drawing
{
    public static class GlobalMetroColor
    {
        /// <summary>
        /// Runs once, so later changes to the system color are not picked up.
        /// </summary>
        static GlobalMetroColor()
        {
            Color theColor;
            if (GlobalMetroColor.TryGetColor(out theColor))
            {
                Ok = true;
                Color = theColor;
            }
            else
            {
                Ok = false;
                Color = System.Drawing.Color.Black;
            }
        }

        /// <summary>
        /// Public setters let callers overwrite the detected values after the static constructor
        /// has run.
        /// </summary>
        public static bool Ok { get; set; }
        public static Color Color { get; set; }

        /// <summary>
        /// Each import binds to an export ordinal rather than a name.
        /// </summary>
        [DllImport("uxtheme.dll", CharSet = CharSet.Unicode, EntryPoint = "#94")]
        internal static extern int GetImmersiveColorSetCount();

        [DllImport("uxtheme.dll", CharSet = CharSet.Unicode, EntryPoint = "#95")]
        internal static extern uint GetImmersiveColorFromColorSetEx(uint dwImmersiveColorSet, uint dwImmersiveColorType,
          bool bIgnoreHighContrast, uint dwHighContrastCacheMode);

        [DllImport("uxtheme.dll", CharSet = CharSet.Unicode, EntryPoint = "#96")]
        internal static extern uint GetImmersiveColorTypeFromName(string name);

        [DllImport("uxtheme.dll", CharSet = CharSet.Unicode, EntryPoint = "#98")]
        internal static extern uint GetImmersiveUserColorSetPreference(bool bForceCheckRegistry,
          bool bSkipCheckOnFail);

        [DllImport("uxtheme.dll", CharSet = CharSet.Unicode, EntryPoint = "#100")]
        internal static extern IntPtr GetImmersiveColorNamedTypeByIndex(uint dwIndex);

        private static bool TryGetColor(out Color ocolor)
        {
            bool isOkToGet = true;
            ocolor = Color.Empty;

            try
            {
                string currentOsversion;
                // A missing key or ProductName value throws here or at Contains, and the catch
                // below treats that as failure.
                using (RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion"))
                    currentOsversion = (string)key.GetValue("ProductName");
                if (currentOsversion.Contains("Windows 10") == false)
                {
                    return false;
                }

                string colorName = "ImmersiveLightSelectionBackground";

                uint numColorScheme = GlobalMetroColor.GetImmersiveUserColorSetPreference(false, false);
                uint numColorType = GlobalMetroColor.GetImmersiveColorTypeFromName(colorName);
                // Passing false for bIgnoreHighContrast means high contrast is not ignored when
                // the color is picked.
                int color = (int)GlobalMetroColor.GetImmersiveColorFromColorSetEx(numColorScheme, numColorType, false, 0);

                byte[] bytes = new byte[4];
                bytes[0] = (byte)((color & 0xFF000000) >> 24);
                bytes[1] = (byte)((color & 0x00FF0000) >> 16);
                bytes[2] = (byte)((color & 0x0000FF00) >> 8);
                bytes[3] = (byte)((color & 0x000000FF));

                // Red comes from the lowest byte, green from the next, blue from the third, and
                // the top byte is dropped; for example, 0xFF332211 gives red 0x11, green 0x22,
                // blue 0x33.
                int win10BgrColor = bytes[3] << 16 | bytes[2] << 8 | bytes[1];
                int red = (win10BgrColor >> 16) & 0xFF;
                int green = (win10BgrColor >> 8) & 0xFF;
                int blue = (win10BgrColor >> 0) & 0xFF;

                // The three-argument FromArgb makes the color fully opaque.
                ocolor = Color.FromArgb(red, green, blue);

            }
            catch  
            {
                isOkToGet = false;
                ocolor = Color.Black;
            }

            return isOkToGet;
        }
    }
}
