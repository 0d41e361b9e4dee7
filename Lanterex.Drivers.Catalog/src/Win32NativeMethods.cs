using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Lanterex.Drivers.Catalog
{
    [Serializable]
    static class Win32NativeMethods
    {
        [DllImport("shell32.dll")]
        private static extern int SHGetFolderPath(IntPtr hwndOwner, int nFolder, IntPtr hToken, uint dwFlags, [Out]StringBuilder pszPath);

        public enum CSIDL
        {
            /// <summary>
            /// These are CSIDL values for shell folders shared by all users.
            /// </summary>
            COMMON_DOCUMENTS = 0x2e,
            COMMON_PROGRAMS = 0x17,
            COMMON_DESKTOPDIRECTORY = 0x0019
        }

        ///<summary>
        ///Provides wrapper method to the operating system call SHGetFolderPath.
        ///</summary>
        ///<param name="csidl">An integer from the CSIDL enumeration that specifies the folder to retrieve.</param>
        ///<returns>Path to the folder given in the csidl paramater.</returns>        
        public static string GetCommonDocumentsFolder(CSIDL csidl)
        {
            // The buffer is pre-filled to 260 characters (MAX_PATH), which SHGetFolderPath
            // requires as the output size. The return code is ignored, so on failure the result is
            // the buffer's content, which may be just these spaces.
            StringBuilder path = new StringBuilder(new string(' ', 260));
            SHGetFolderPath(IntPtr.Zero, (int)csidl, IntPtr.Zero, 0, path);
            return path.ToString();
        }
    } // class
}
