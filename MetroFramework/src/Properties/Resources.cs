using System.Drawing;

namespace MetroFramework.Properties
{
    /// <summary>
    /// The images embedded in MetroFramework.dll (Resources/*.png). The art is missing: each is a
    /// blank 50x50 placeholder, fully transparent (Back_50 black, MenuW_50 white underneath).
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap Back_50
        {
            get { return Load("Back_50"); }
        }

        internal static Bitmap MenuW_50
        {
            get { return Load("MenuW_50"); }
        }

        private static Bitmap Load(string name)
        {
            return new Bitmap(typeof(Resources).Assembly.GetManifestResourceStream("MetroFramework.Resources." + name + ".png"));
        }
    }
}
