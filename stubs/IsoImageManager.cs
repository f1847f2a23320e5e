// Stand-in for IMAPI2FS's MsftIsoImageManager: the stream of an ISO image file.
using System;
using System.IO;
using System.Runtime.InteropServices.ComTypes;

namespace Sytemex.V1.Base
{
    public interface MsftIsoImageManager
    {
        IStream Stream { get; }
        void SetPath(string Val);
    }

    public class MsftIsoImageManagerClass : MsftIsoImageManager, IDisposable
    {
        private string path;
        private ComStream stream;

        /// <summary>
        /// Opens the image once; the manager keeps the stream and closes it when it is released.
        /// </summary>
        public IStream Stream
        {
            get { return stream ?? (stream = new ComStream(File.OpenRead(path))); }
        }

        public void SetPath(string Val)
        {
            path = Val;
        }

        public void Dispose()
        {
            if (stream != null) stream.Dispose();
        }
    }
}
