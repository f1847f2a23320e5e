// Stand-in for IMAPI2's disc master and recorder: a plain stand-in drive. The drives are the
// sub-folders of the folder that the environment variable SYTEMEX_DRIVES names (none when it is
// unset); a drive's folder is its mounted disc, a rewritable DVD of 4.7 GB holding the disc's
// files. An empty folder is a blank disc. Eject opens the tray: it leaves a marker file beside the
// drive's folder (<drive>.open), which the user deletes to push the tray in, as on a real drive;
// with the tray open the drive has no media.
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

namespace Sytemex.V1.Base
{
    public interface MsftDiscMaster2 : IEnumerable
    {
        bool IsSupportedEnvironment { get; }
    }

    public class MsftDiscMaster2Class : MsftDiscMaster2
    {
        public bool IsSupportedEnvironment
        {
            get { return true; }
        }

        public IEnumerator GetEnumerator()
        {
            string root = Environment.GetEnvironmentVariable("SYTEMEX_DRIVES");
            if (string.IsNullOrEmpty(root) || !Directory.Exists(root))
                return new string[0].GetEnumerator();
            var drives = Directory.GetDirectories(root);
            Array.Sort(drives, StringComparer.Ordinal);
            return drives.GetEnumerator();
        }
    }

    public interface IDiscRecorder2
    {
        string VendorId { get; }
        string ProductId { get; }
        object VolumePathNames { get; }
        object SupportedProfiles { get; }
        void InitializeDiscRecorder(string recorderUniqueId);
        void EjectMedia();
        void CloseTray();
    }

    public interface MsftDiscRecorder2 : IDiscRecorder2
    {
    }

    public class MsftDiscRecorder2Class : MsftDiscRecorder2
    {
        internal const long Capacity = 2295104L * 2048L;
        internal const int E_IMAPI_REQUEST_CANCELLED = unchecked((int)0xC0AA0002);
        private const int E_IMAPI_RECORDER_MEDIA_NO_MEDIA = unchecked((int)0xC0AA0202);
        private const int E_INVALIDARG = unchecked((int)0x80070057);

        internal string Folder { get; private set; }

        public string VendorId
        {
            get { return "Stand-in"; }
        }

        public string ProductId
        {
            get { return Path.GetFileName(Folder); }
        }

        public object VolumePathNames
        {
            get { return new object[] { Folder }; }
        }

        public object SupportedProfiles
        {
            get
            {
                return new object[] {
                    IMAPI_PROFILE_TYPE.IMAPI_PROFILE_TYPE_CDROM, IMAPI_PROFILE_TYPE.IMAPI_PROFILE_TYPE_CD_RECORDABLE,
                    IMAPI_PROFILE_TYPE.IMAPI_PROFILE_TYPE_CD_REWRITABLE, IMAPI_PROFILE_TYPE.IMAPI_PROFILE_TYPE_DVDROM,
                    IMAPI_PROFILE_TYPE.IMAPI_PROFILE_TYPE_DVD_PLUS_R, IMAPI_PROFILE_TYPE.IMAPI_PROFILE_TYPE_DVD_PLUS_RW
                };
            }
        }

        public void InitializeDiscRecorder(string recorderUniqueId)
        {
            if (!Directory.Exists(recorderUniqueId))
                throw new COMException("No such recorder: " + recorderUniqueId, E_INVALIDARG);
            Folder = recorderUniqueId;
        }

        private string TrayMarker
        {
            get { return Folder + ".open"; }
        }

        public void EjectMedia()
        {
            File.WriteAllText(TrayMarker, string.Empty);
        }

        public void CloseTray()
        {
            File.Delete(TrayMarker);
        }

        /// <summary>
        /// Fails as IMAPI does when the tray is open.
        /// </summary>
        internal MsftDiscRecorder2Class CheckMedia()
        {
            if (File.Exists(TrayMarker))
                throw new COMException("E_IMAPI_RECORDER_MEDIA_NO_MEDIA", E_IMAPI_RECORDER_MEDIA_NO_MEDIA);
            return this;
        }

        internal IMAPI_MEDIA_PHYSICAL_TYPE MediaType
        {
            get { return IMAPI_MEDIA_PHYSICAL_TYPE.IMAPI_MEDIA_TYPE_DVDPLUSRW; }
        }

        internal long UsedBytes
        {
            get { return new DirectoryInfo(Folder).GetFiles("*", SearchOption.AllDirectories).Sum(f => f.Length); }
        }

        internal bool Blank
        {
            get { return !Directory.EnumerateFileSystemEntries(Folder).Any(); }
        }

        internal void Empty()
        {
            foreach (var dir in Directory.GetDirectories(Folder))
                Directory.Delete(dir, true);
            foreach (var file in Directory.GetFiles(Folder))
                File.Delete(file);
        }
    }
}
