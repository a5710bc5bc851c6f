using System.Drawing;
using System.IO;

namespace fenvavik.iDesk.Common
{
    /// <summary>
    /// Loads the images a theme names.
    /// </summary>
    public class AppearanceManager
    {
        /// <summary>
        /// The bitmap of the image file, or null when the theme names none or the file is missing.
        /// </summary>
        public static Bitmap LoadResourceBitmap(string path)
        {
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
                return null;
            return new Bitmap(path);
        }
    }
}
