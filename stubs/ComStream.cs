// Stand-in for the COM streams of Windows (IStream): one IStream over a System.IO.Stream serves
// the file streams of Win32, the image of MsftFileSystemImage and the ISO of MsftIsoImageManager.
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace Sytemex.V1.Base
{
    public class ComStream : IStream, IDisposable
    {
        private readonly Stream stream;

        public ComStream(Stream stream)
        {
            this.stream = stream;
        }

        public void Read(byte[] pv, int cb, IntPtr pcbRead)
        {
            int read = stream.Read(pv, 0, cb);
            if (pcbRead != IntPtr.Zero)
                Marshal.WriteInt32(pcbRead, read);
        }

        public void Write(byte[] pv, int cb, IntPtr pcbWritten)
        {
            stream.Write(pv, 0, cb);
            if (pcbWritten != IntPtr.Zero)
                Marshal.WriteInt32(pcbWritten, cb);
        }

        public void Seek(long dlibMove, int dwOrigin, IntPtr plibNewPosition)
        {
            long position = stream.Seek(dlibMove, (SeekOrigin)dwOrigin);
            if (plibNewPosition != IntPtr.Zero)
                Marshal.WriteInt64(plibNewPosition, position);
        }

        public void Stat(out STATSTG pstatstg, int grfStatFlag)
        {
            pstatstg = new STATSTG();
            pstatstg.type = 2;
            pstatstg.cbSize = stream.Length;
        }

        /// <summary>
        /// Copies cb bytes to pstm. The counters are not written: the callers pass buffers of an
        /// int, too small for the 64-bit counts of the Windows API.
        /// </summary>
        public void CopyTo(IStream pstm, long cb, IntPtr pcbRead, IntPtr pcbWritten)
        {
            var buffer = new byte[81920];
            while (cb > 0)
            {
                int read = stream.Read(buffer, 0, (int)Math.Min(buffer.Length, cb));
                if (read == 0) break;
                pstm.Write(buffer, read, IntPtr.Zero);
                cb -= read;
            }
        }

        /// <summary>
        /// Reads the whole of an IStream, from where it stands, into a System.IO.Stream.
        /// </summary>
        internal static void CopyAll(IStream source, Stream target)
        {
            var buffer = new byte[81920];
            IntPtr pcbRead = Marshal.AllocHGlobal(sizeof(int));
            try
            {
                while (true)
                {
                    source.Read(buffer, buffer.Length, pcbRead);
                    int read = Marshal.ReadInt32(pcbRead);
                    if (read <= 0) break;
                    target.Write(buffer, 0, read);
                }
            }
            finally
            {
                Marshal.FreeHGlobal(pcbRead);
            }
        }

        public void Dispose()
        {
            stream.Dispose();
        }

        public void Clone(out IStream ppstm) { ppstm = null; }
        public void Commit(int grfCommitFlags) { }
        public void LockRegion(long libOffset, long cb, int dwLockType) { }
        public void Revert() { }
        public void SetSize(long libNewSize) { }
        public void UnlockRegion(long libOffset, long cb, int dwLockType) { }
    }
}
