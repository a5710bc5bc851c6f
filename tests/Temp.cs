using System;
using System.IO;

namespace Fenvavik.Tests
{
    public static class Temp
    {
        /// <summary>A new empty folder under the system's temporary folder.</summary>
        public static string NewFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "fenvavik-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }
    }
}
