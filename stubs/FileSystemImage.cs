// Stand-in for IMAPI2FS's file-system image builder. The real work is handed on to DiscUtils'
// CDBuilder (ISO 9660 + Joliet); ImportFileSystem adds the files of the previous session, which
// on the stand-in drive (see DiscRecorder.cs) are the files in the drive's folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices.ComTypes;
using DiscUtils.Iso9660;

namespace Sytemex.V1.Base
{
    public interface IFileSystemImage
    {
        FsiFileSystems FileSystemsToCreate { get; set; }
        int FreeMediaBlocks { get; set; }
        int UsedBlocks { get; }
        string WorkingDirectory { get; set; }
        string VolumeName { get; set; }
        object[] MultisessionInterfaces { get; set; }
        IFsiDirectoryItem Root { get; }
        int FileCount { get; }
        event DFileSystemImage_EventHandler Update;
        void ChooseImageDefaults(IDiscRecorder2 discRecorder);
        void ChooseImageDefaultsForMediaType(IMAPI_MEDIA_PHYSICAL_TYPE value);
        void ImportFileSystem();
        IFileSystemImageResult CreateResultImage();
    }

    public interface MsftFileSystemImage : IFileSystemImage
    {
    }

    public interface IFileSystemImageResult
    {
        IStream ImageStream { get; }
    }

    public interface IFsiDirectoryItem
    {
        IFsiDirectoryItem this[string path] { get; }
        void AddFile(string path, IStream fileData);
        void AddDirectory(string path);
        void AddTree(string sourceDirectory, bool includeBaseDirectory);
    }

    public class MsftFileSystemImageClass : MsftFileSystemImage, IFileSystemImageResult
    {
        private readonly CDBuilder builder = new CDBuilder { UseJoliet = true };
        private readonly List<KeyValuePair<string, IStream>> files = new List<KeyValuePair<string, IStream>>();
        private long usedBytes;

        /// <summary>
        /// Ignored in this stub: the builder always makes ISO 9660 with Joliet, whereas IMAPI
        /// creates the file systems chosen here, UDF among them.
        /// </summary>
        public FsiFileSystems FileSystemsToCreate { get; set; }
        public int FreeMediaBlocks { get; set; }
        /// <summary>
        /// Ignored in this stub; IMAPI uses this folder for its temporary files.
        /// </summary>
        public string WorkingDirectory { get; set; }
        public object[] MultisessionInterfaces { get; set; }
        public int FileCount { get; private set; }
        public IStream ImageStream { get; private set; }
        public event DFileSystemImage_EventHandler Update;

        public int UsedBlocks
        {
            get { return (int)((usedBytes + 2047) / 2048); }
        }

        public string VolumeName
        {
            get { return builder.VolumeIdentifier; }
            set { if (!string.IsNullOrEmpty(value)) builder.VolumeIdentifier = value; }
        }

        public IFsiDirectoryItem Root
        {
            get { return new DirectoryItem(this, string.Empty); }
        }

        public void ChooseImageDefaults(IDiscRecorder2 discRecorder)
        {
            FreeMediaBlocks = new MsftDiscFormat2DataClass { Recorder = discRecorder }.FreeSectorsOnMedia;
        }

        /// <summary>
        /// The stand-in knows one medium, the stand-in drive's disc.
        /// </summary>
        public void ChooseImageDefaultsForMediaType(IMAPI_MEDIA_PHYSICAL_TYPE value)
        {
            FreeMediaBlocks = (int)(MsftDiscRecorder2Class.Capacity / 2048);
        }

        public void ImportFileSystem()
        {
            foreach (MsftDiscRecorder2Class drive in MultisessionInterfaces)
                Root.AddTree(drive.Folder, false);
        }

        /// <summary>
        /// Reads the streams of the added files now, as IMAPI reads them when the image is built.
        /// </summary>
        public IFileSystemImageResult CreateResultImage()
        {
            foreach (var file in files)
            {
                var content = new MemoryStream();
                ComStream.CopyAll(file.Value, content);
                builder.AddFile(file.Key, content.ToArray());
            }
            ImageStream = new ComStream(builder.Build());
            return this;
        }

        /// <summary>
        /// Counts a file that has been added to the builder and reports it.
        /// </summary>
        private void Added(string path, long length)
        {
            FileCount++;
            usedBytes += length;
            if (Update != null)
                Update(this, path, UsedBlocks, UsedBlocks);
        }

        private class DirectoryItem : IFsiDirectoryItem
        {
            private readonly MsftFileSystemImageClass image;
            private readonly string path;

            public DirectoryItem(MsftFileSystemImageClass image, string path)
            {
                this.image = image;
                this.path = path;
            }

            public IFsiDirectoryItem this[string name]
            {
                // Any name gives an item here, even one never added, unlike IMAPI, which fails for
                // an item that does not exist.
                get { return new DirectoryItem(image, path + name + "\\"); }
            }

            /// <summary>
            /// Keeps the stream: its source must stay open until the image is built.
            /// </summary>
            public void AddFile(string name, IStream fileData)
            {
                STATSTG stat;
                fileData.Stat(out stat, 1);
                image.files.Add(new KeyValuePair<string, IStream>(path + name, fileData));
                image.Added(path + name, stat.cbSize);
            }

            public void AddDirectory(string name)
            {
                image.builder.AddDirectory(path + name);
            }

            public void AddTree(string sourceDirectory, bool includeBaseDirectory)
            {
                var target = this;
                if (includeBaseDirectory)
                {
                    string name = Path.GetFileName(sourceDirectory.TrimEnd(Path.DirectorySeparatorChar));
                    AddDirectory(name);
                    target = (DirectoryItem)this[name];
                }
                foreach (var dir in Directory.GetDirectories(sourceDirectory))
                    target.AddTree(dir, true);
                foreach (var file in Directory.GetFiles(sourceDirectory))
                {
                    image.builder.AddFile(target.path + Path.GetFileName(file), file);
                    image.Added(target.path + Path.GetFileName(file), new FileInfo(file).Length);
                }
            }
        }
    }
}
