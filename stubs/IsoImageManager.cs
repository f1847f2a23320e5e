// Stand-in for IMAPI2FS's MsftIsoImageManager: the stream of an ISO image file.
using System.IO;
using System.Runtime.InteropServices.ComTypes;

namespace Sytemex.V1.Base
{
    public interface MsftIsoImageManager
    {
        IStream Stream { get; }
        void SetPath(string Val);
    }

    public class MsftIsoImageManagerClass : MsftIsoImageManager
    {
        private string path;

        public IStream Stream
        {
            get { return new ComStream(File.OpenRead(path)); }
        }

        public void SetPath(string Val)
        {
            path = Val;
        }
    }
}
