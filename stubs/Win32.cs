// Stand-in for the shell's SHCreateStreamOnFile: an IStream over a FileStream.
using System.IO;
using System.Runtime.InteropServices.ComTypes;

namespace Sytemex.V1.Base
{
    public static class Win32
    {
        private const uint STGM_CREATE = 0x1000;

        /// <summary>
        /// STGM_CREATE opens the file for writing, emptied; any other mode reads it. Writes are not
        /// buffered.
        /// </summary>
        public static void SHCreateStreamOnFile(string pszFile, uint grfMode, ref IStream ppstm)
        {
            Stream file = (grfMode & STGM_CREATE) != 0
                ? new FileStream(pszFile, FileMode.Create, FileAccess.Write, FileShare.ReadWrite, 1)
                : new FileStream(pszFile, FileMode.Open, FileAccess.Read, FileShare.Read);
            ppstm = new ComStream(file);
        }
    }
}
