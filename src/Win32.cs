/*
 * P/Invoke declarations from shell32, user32 and kernel32: SHGetFileInfo for file icons,
 * DestroyIcon to release an icon handle, and GetShortPathName.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace LanleLia
{
    /// <summary>
    /// Windows API calls used for file icons and short path names.
    /// </summary>
    public class Win32
    {
        /// <summary>
        /// Flags are combined with OR; USEFILEATTRIBUTES lets SHGetFileInfo work from the name
        /// alone, without touching the file.
        /// </summary>
        public const uint SHGFI_ICON = 0x100;
        public const uint SHGFI_SMALLICON = 0x1;
        public const uint SHGFI_USEFILEATTRIBUTES = 0x10;

        [DllImport("shell32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr SHGetFileInfo(string pszPath, uint dwFileAttributes, ref SHFILEINFO psfi, uint cbSizeFileInfo, uint uFlags);

        [DllImport("user32.dll")]
        public static extern bool DestroyIcon(IntPtr hIcon);

        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        public static extern uint GetShortPathName(string lpszLongPath, StringBuilder lpszShortPath, uint cchBuffer);
    }
}
