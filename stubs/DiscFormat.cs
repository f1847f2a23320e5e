// Stand-in for IMAPI2's data writer and eraser on the stand-in drive (see DiscRecorder.cs):
// Write reads the ISO image it is given and puts its files on the disc, that is into the drive's
// folder, raising Update with the progress; EraseMedia empties the folder.
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using DiscUtils.Iso9660;

namespace Sytemex.V1.Base
{
    public interface IDiscFormat2Data
    {
        IDiscRecorder2 Recorder { get; set; }
        string ClientName { get; set; }
        bool ForceMediaToBeClosed { get; set; }
        IMAPI_MEDIA_PHYSICAL_TYPE CurrentPhysicalMediaType { get; }
        object SupportedWriteSpeeds { get; }
        int FreeSectorsOnMedia { get; }
        int TotalSectorsOnMedia { get; }
        bool MediaHeuristicallyBlank { get; }
        object[] MultisessionInterfaces { get; }
        event DiscFormat2Data_EventHandler Update;
        void SetWriteSpeed(int RequestedSectorsPerSecond, bool RotationTypeIsPureCAV);
        void Write(IStream data);
        void CancelWrite();
    }

    public interface MsftDiscFormat2Data : IDiscFormat2Data
    {
    }

    public interface IBurnVerification
    {
        IMAPI_BURN_VERIFICATION_LEVEL BurnVerificationLevel { get; set; }
    }

    public interface IDiscFormat2DataEventArgs
    {
        int ElapsedTime { get; }
        int RemainingTime { get; }
        int TotalTime { get; }
        IMAPI_FORMAT2_DATA_WRITE_ACTION CurrentAction { get; }
        int StartLba { get; }
        int SectorCount { get; }
        int LastReadLba { get; }
        int LastWrittenLba { get; }
        int TotalSystemBuffer { get; }
        int UsedSystemBuffer { get; }
        int FreeSystemBuffer { get; }
    }

    public class MsftDiscFormat2DataClass : MsftDiscFormat2Data, IBurnVerification
    {
        private const int E_IMAPI_DF2DATA_STREAM_TOO_LARGE_FOR_CURRENT_MEDIA = unchecked((int)0xC0AA0404);
        private bool cancelWrite;

        public IDiscRecorder2 Recorder { get; set; }
        public string ClientName { get; set; }
        /// <summary>
        /// Write ignores this flag and the disc stays open for later sessions, unlike IMAPI, which
        /// closes the media when it is set.
        /// </summary>
        public bool ForceMediaToBeClosed { get; set; }
        /// <summary>
        /// No verification follows a write in this stub, whatever the level; IMAPI verifies the
        /// written data at the chosen level.
        /// </summary>
        public IMAPI_BURN_VERIFICATION_LEVEL BurnVerificationLevel { get; set; }
        public event DiscFormat2Data_EventHandler Update;

        private MsftDiscRecorder2Class Drive
        {
            get { return ((MsftDiscRecorder2Class)Recorder).CheckMedia(); }
        }

        public IMAPI_MEDIA_PHYSICAL_TYPE CurrentPhysicalMediaType
        {
            get { return Drive.MediaType; }
        }

        /// <summary>
        /// 4X, 8X and 16X, in sectors per second.
        /// </summary>
        public object SupportedWriteSpeeds
        {
            get { return new object[] { 2720, 5440, 10880 }; }
        }

        public int FreeSectorsOnMedia
        {
            get { return (int)((MsftDiscRecorder2Class.Capacity - Drive.UsedBytes) / 2048); }
        }

        public int TotalSectorsOnMedia
        {
            get { return (int)(MsftDiscRecorder2Class.Capacity / 2048); }
        }

        public bool MediaHeuristicallyBlank
        {
            get { return Drive.Blank; }
        }

        /// <summary>
        /// The previous session: the drive itself, whose folder MsftFileSystemImage imports.
        /// </summary>
        public object[] MultisessionInterfaces
        {
            get { return new object[] { Drive }; }
        }

        /// <summary>
        /// The requested speed is ignored in this stub, unlike IMAPI, which sets the drive's write
        /// speed.
        /// </summary>
        public void SetWriteSpeed(int RequestedSectorsPerSecond, bool RotationTypeIsPureCAV)
        {
        }

        public void CancelWrite()
        {
            cancelWrite = true;
        }

        public void Write(IStream data)
        {
            var drive = Drive;
            cancelWrite = false;
            using (var image = new FileStream(Path.GetTempFileName(), FileMode.Create, FileAccess.ReadWrite,
                                              FileShare.None, 81920, FileOptions.DeleteOnClose))
            {
                ComStream.CopyAll(data, image);
                if (image.Length > MsftDiscRecorder2Class.Capacity)
                    throw new COMException("E_IMAPI_DF2DATA_STREAM_TOO_LARGE_FOR_CURRENT_MEDIA", E_IMAPI_DF2DATA_STREAM_TOO_LARGE_FOR_CURRENT_MEDIA);

                int sectors = (int)((image.Length + 2047) / 2048);
                int step = Math.Max(1, sectors / 10);
                for (int written = 0; written < sectors; )
                {
                    written = Math.Min(sectors, written + step);
                    if (Update != null)
                        Update(this, new WriteProgress { SectorCount = sectors, LastWrittenLba = written });
                    if (cancelWrite)
                        throw new COMException("E_IMAPI_REQUEST_CANCELLED", MsftDiscRecorder2Class.E_IMAPI_REQUEST_CANCELLED);
                }

                drive.Empty();
                image.Position = 0;
                using (var cd = new CDReader(image, true))
                {
                    Extract(cd, string.Empty, drive.Folder);
                }
            }
        }

        private static void Extract(CDReader cd, string path, string target)
        {
            foreach (var dir in cd.GetDirectories(path))
            {
                string folder = Path.Combine(target, cd.GetDirectoryInfo(dir).Name);
                Directory.CreateDirectory(folder);
                Extract(cd, dir, folder);
            }
            foreach (var file in cd.GetFiles(path))
            {
                using (var source = cd.OpenFile(file, FileMode.Open))
                using (var copy = File.Create(Path.Combine(target, cd.GetFileInfo(file).Name.Split(';')[0])))
                {
                    source.CopyTo(copy);
                }
            }
        }

        private class WriteProgress : IDiscFormat2DataEventArgs
        {
            public int ElapsedTime { get; set; }
            public int RemainingTime { get; set; }
            public int TotalTime { get; set; }
            public IMAPI_FORMAT2_DATA_WRITE_ACTION CurrentAction
            {
                get { return IMAPI_FORMAT2_DATA_WRITE_ACTION.IMAPI_FORMAT2_DATA_WRITE_ACTION_WRITING_DATA; }
            }
            public int StartLba { get; set; }
            public int SectorCount { get; set; }
            public int LastReadLba { get; set; }
            public int LastWrittenLba { get; set; }
            public int TotalSystemBuffer { get; set; }
            public int UsedSystemBuffer { get; set; }
            public int FreeSystemBuffer { get; set; }
        }
    }

    public interface MsftDiscFormat2Erase
    {
        IDiscRecorder2 Recorder { get; set; }
        string ClientName { get; set; }
        bool FullErase { get; set; }
        event DiscFormat2Erase_EventHandler Update;
        void EraseMedia();
    }

    public class MsftDiscFormat2EraseClass : MsftDiscFormat2Erase
    {
        public IDiscRecorder2 Recorder { get; set; }
        public string ClientName { get; set; }
        public bool FullErase { get; set; }
        public event DiscFormat2Erase_EventHandler Update;

        /// <summary>
        /// FullErase is ignored and the erase is instant. IMAPI does a full or quick erase and
        /// reports elapsed and estimated seconds, where this stub passes 0 of 1 and then 1 of 1.
        /// </summary>
        public void EraseMedia()
        {
            var drive = ((MsftDiscRecorder2Class)Recorder).CheckMedia();
            if (Update != null) Update(this, 0, 1);
            drive.Empty();
            if (Update != null) Update(this, 1, 1);
        }
    }
}
