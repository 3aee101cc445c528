// Stand-in for OPI.Utils (the vendor's helper library).
using System;

namespace OPI
{
    public static class Utils
    {
        public static bool Is64BitSystem()
        {
            return Environment.Is64BitOperatingSystem;
        }
    }
}
