/*
 * Presents one file inside an ISO 9660 image, opened through a DiscUtils CDReader, as a COM
 * IStream so that COM consumers can read it. Only Read, Seek and Stat reach the underlying file
 * stream.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using DiscUtils.Iso9660;

namespace Sytemex.V1.Domain
{
    public class IsoStream : IStream
    {
        Stream fileStream;
        public IsoStream(CDReader cd, string path)
        {
            fileStream = cd.OpenFile(path, FileMode.Open);
        }

        public void Clone(out IStream ppstm)
        {
            ppstm = null;
        }

        public void Commit(int grfCommitFlags)
        {
        }

        public void CopyTo(IStream pstm, long cb, IntPtr pcbRead, IntPtr pcbWritten)
        {
        }

        public void LockRegion(long libOffset, long cb, int dwLockType)
        {
        }

        public void Read(byte[] pv, int cb, IntPtr pcbRead)
        {
            // Fills pv from index 0 and writes the actual count, which may be below cb, through
            // pcbRead only when the caller passed a pointer.
            int read = fileStream.Read(pv, 0, cb);
            if (pcbRead != IntPtr.Zero)
                Marshal.WriteInt32(pcbRead, read);
        }

        public void Revert()
        {
        }

        public void Seek(long dlibMove, int dwOrigin, IntPtr plibNewPosition)
        {
            // The cast relies on the COM seek origins SET, CUR and END having the same values 0, 1
            // and 2 as SeekOrigin Begin, Current and End.
            long position = fileStream.Seek(dlibMove, (SeekOrigin)dwOrigin);
            if (plibNewPosition != IntPtr.Zero)
                Marshal.WriteInt64(plibNewPosition, position);
        }

        public void SetSize(long libNewSize)
        {
        }

        public void Stat(out STATSTG pstatstg, int grfStatFlag)
        {
            pstatstg = new STATSTG();
            pstatstg.cbSize = fileStream.Length;
            // Type 2 is STGTY_STREAM; only the size and type fields are filled.
            pstatstg.type = 2;
        }

        public void UnlockRegion(long libOffset, long cb, int dwLockType)
        {
        }

        public void Write(byte[] pv, int cb, IntPtr pcbWritten)
        {
        }
    }
}
