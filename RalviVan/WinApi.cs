using System;
using System.Runtime.InteropServices;

namespace RalviVan
{
    /// <summary>
    /// Windows API calls and system values shared by the client.
    /// </summary>
    public class WinApi
    {
        [DllImport("kernel32.dll")]
        public static extern int GetUserDefaultUILanguage();

        [DllImport("user32.dll")]
        public static extern IntPtr GetWindowDC(IntPtr hWnd);

        [DllImport("user32.dll")]
        public static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

        /// <summary>
        /// Whole seconds since 1970-01-01 UTC, as text.
        /// </summary>
        public static string GetTimeStamp()
        {
            TimeSpan ts = DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            return Convert.ToInt64(ts.TotalSeconds).ToString();
        }

        public static string GetOSVersion()
        {
            return Environment.OSVersion.VersionString;
        }
    }
}
