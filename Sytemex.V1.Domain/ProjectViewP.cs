/*
 * Models one disc-burning project: the tree of files and folders to write, plus burn options, with
 * sizes, fill rate and name checks derived from that tree. Items holds the live tree and is
 * skipped by XML serialization. ItemsForSerialization mirrors Items as concrete ProjectView
 * objects so that Save and Load can round-trip the project file. Setting PathToWriteIso to a
 * non-empty path replaces Items with the contents of that ISO image and makes the project
 * ReadOnly. useUDFSystem and CheckIncorrectFileNames walk the whole tree, while the counts here
 * look only at top-level items.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using DiscUtils.Iso9660;
using Sytemex.V1.Base;


namespace Sytemex.V1.Domain
{
    [Serializable, XmlInclude(typeof(ProjectViewP))]
    public class ProjectViewP :IProjectView
    {
        #region Private members: const

        /// <summary>
        /// 2 GiB, that is 2^31 bytes; useUDFSystem treats any single item larger than this as
        /// needing UDF.
        /// </summary>
        private const long const2GB = 2147483648L; 
        #endregion

 
        #region interface implementation: IProjectView
        
        public long Id { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Always Disk; the setter discards its value, so neither deserialization nor Load can
        /// change it.
        /// </summary>
        public ProjectViewKind Type { get { return ProjectViewKind.Disk; } set { } }
        public string TypeStr
        {
            get
            { return Convector.ProjectViewKind2String(Type); }
        }
        public string Size 
        { 
           get { return Convector.Size2String(SizeInt); }
        }
        /// <summary>
        /// Sums only top-level items; folder items carry the total of their contents, as
        /// ImportFileSystem sets them, so nested files are counted once.
        /// </summary>
        public long SizeInt
        {
            get
            {
                long size = 0;
                foreach (IProjectView view in Items)
                {
                    size += view.SizeInt;
                }
                return size;
            }
        }

        /// <summary>
        /// Share of TotalSizeInt taken by the project plus space already used on the medium,
        /// truncated and clamped to 0–100, and 100 when the total is zero. Example: TotalSizeInt
        /// 700 and MaxSizeInt 500 give UsedSize 200; with SizeInt 150 the rate is 100 × 350 / 700 =
        /// 50.
        /// </summary>
        public int Rate
        {
            get
            {
                if (TotalSizeInt == 0) return 100;
                int result = (int)(100.0 * (((double)SizeInt + UsedSize) / TotalSizeInt));
                if (result < 0) return 0;
                if (result > 100) return 100;
                return result;
            }
        }

        public long UsedSize
        {
            get
            {
                // Total capacity minus the capacity available to the project; this is negative if
                // MaxSizeInt exceeds TotalSizeInt.
                return TotalSizeInt - MaxSizeInt;
            }
        }
        public string Path { get; set; }
        public bool Virtual { get; set; }

        public bool Ignore 
        {
            get
            {
                return true;
            }
            set
            {
            }
        }
        public bool FromIso { get; set; }
        public bool ReadOnly 
        {
            get
            {
                // A project that writes an existing ISO image has its contents fixed by that
                // image.
                return !string.IsNullOrEmpty(PathToWriteIso);
            }
        }
        public string Info
        {
            get 
            {
                // Top-level folder and file counts with the total size on one line; InfoCompact
                // gives the same text broken after the comma.
                const string format = "{0} {1}, {2} {3} — {4}";
                return string.Format(format, ItemCount(ProjectViewKind.Folder), Convector.ProjectViewKinds2String(ProjectViewKind.Folder), ItemCount(ProjectViewKind.File), Convector.ProjectViewKinds2String(ProjectViewKind.File), Size);
            }
        }

        public string InfoCompact
        {
            get
            {
                const string format = "{0} {1},\r\n{2} {3} — {4}";
                return string.Format(format, ItemCount(ProjectViewKind.Folder), Convector.ProjectViewKinds2String(ProjectViewKind.Folder), ItemCount(ProjectViewKind.File), Convector.ProjectViewKinds2String(ProjectViewKind.File), Size);
            }
        }

        public int FileCount
        {
            get
            {
                return ItemCount(ProjectViewKind.File);
            }
        }

        public int DirCount
        {
            get
            {
                return ItemCount(ProjectViewKind.Folder);
            }
        }

        private List<ProjectView> itemsForSerialization;
        
        public List<ProjectView> ItemsForSerialization
        {
            // Rebuilt from Items on every read, so it matches the live tree. Every item must be a
            // ProjectView, or the cast throws InvalidCastException.
            get
            {
                if(itemsForSerialization == null)
                    itemsForSerialization = new List<ProjectView>();
                itemsForSerialization.Clear();
                foreach (var view in Items)
                {
                    itemsForSerialization.Add((ProjectView)view);
                }
                return itemsForSerialization;
            }
            set
            {
                // A null value leaves Items untouched; otherwise Items is replaced by the given
                // views, which is how Load refills the tree.
                if (value != null)
                {
                    Items.Clear();
                    foreach (var view in value)
                    {
                        Items.Add(view);
                    }
                }
                itemsForSerialization = value;
            }
        }

        [XmlIgnore]
        public List<IProjectView> Items { get; set; }
        public long MaxSizeInt { get; set; }
        public string MaxSize 
        { 
            get { return Convector.Size2String(MaxSizeInt); }
        }
        public long FreeSpaceInt 
        { 
            get 
            {
                // Capacity left after the project's items, never below zero: MaxSizeInt 500 with
                // SizeInt 650 gives 0, not -150.
                long result = MaxSizeInt - SizeInt;
                if (result < 0) return 0;
                return result; 
            } 
        }
        public string FreeSpace 
        { 
            get { return Convector.Size2String(FreeSpaceInt); }
        }
        public long TotalSizeInt { get; set; }
        public bool isNeedCreateISO { get; set; }
        public string PathToCreateIso { get; set; }

        private string pathToWriteIso;
        public string PathToWriteIso
        {
            get
            {
                return pathToWriteIso;
            }
            set
            {
                // Any non-empty path reimports at once and clears Items first; this also happens
                // during Load when the saved project names an ISO.
                pathToWriteIso = value;
                if (!string.IsNullOrEmpty(pathToWriteIso))
                {
                    ImportFromIso();
                }
            }
        }
        public string Label { get; set; }
        public bool CloseMedia { get; set; }
        public bool EjectWhenFinished { get; set; }
        public bool EjectWhenFinishedErase { get; set; }
        public VerificationKind Verification
        {
            get { return Convector.VerificationLevel2VerificationKind(VerificationLevel); }
            set { VerificationLevel = Convector.VerificationKind2VerificationLevel(value); }
        }
        public IMAPI_BURN_VERIFICATION_LEVEL VerificationLevel { get; set; }
        public int WriteSpeed { get; set; }
        public bool QuickFormat { get; set; }
        public ProcessKind ProjectKind { get; set; }
        [XmlIgnore]
        public IntPtr Handle { get; set; }
        [XmlIgnore]
        public IDevice DeviceForImport { get; set; }
        #endregion

        
        #region Ctors 
        public ProjectViewP()
        {
            // The current time in ticks serves as the project id; Load overwrites it with the
            // saved one.
            Id = DateTime.Now.Ticks;
            Items = new List<IProjectView>();
            WriteSpeed = -1;
            VerificationLevel = IMAPI_BURN_VERIFICATION_LEVEL.IMAPI_BURN_VERIFICATION_NONE;
            QuickFormat = true;
            Virtual = true;
        }
        #endregion

        #region Overrides
        public override string ToString()
        {
            return Name;
        }
        #endregion

        #region Public methods
     
        public bool ImportFromIso()
        {
            try
            {
                // Items are cleared before reading. On any failure, such as a missing or invalid
                // image, the method returns false, and Items keeps whatever was added before the
                // error.
                Items.Clear();
                using (var fileStream = File.Open(pathToWriteIso, FileMode.Open))
                {
                    var cd = new CDReader(fileStream, true);
                    ImportFileSystem(cd, string.Empty, Items);
                    fileStream.Close();
                    return true;
                }
            }
            catch
            {

            }
            return false;
        }

        public bool FindItem(string path)
        {
            foreach (var view in Items)
            {
                // Matches top-level items by exact path only; nested items are not searched.
                if (view.Path == path) return true;
            }
            return false;
        }

        public bool Load()
        {
            if (string.IsNullOrEmpty(Path)) return false;
            return Load(Path);
        }

        public bool Load(string path)
        {
            try
            {
                using (var file = new FileStream(path, FileMode.Open))
                {
                    var ser = new XmlSerializer(typeof(ProjectViewP));
                    // Deserializes into a separate object and copies selected fields onto this
                    // one, so existing references to this project stay valid. Fields that are not
                    // copied, such as MaxSizeInt and TotalSizeInt, keep their current values.
                    var res = (ProjectViewP)ser.Deserialize(file);
                    
                    CloseMedia = res.CloseMedia;
                    EjectWhenFinished = res.EjectWhenFinished;
                    EjectWhenFinishedErase = res.EjectWhenFinishedErase;
                    Id = res.Id;
                    ItemsForSerialization = res.itemsForSerialization;
                    Label = res.Label;
                    Name = res.Name;
                    Path = res.Path;
                    PathToCreateIso = res.PathToCreateIso;
                    // Assigned after the items: a non-empty ISO path runs ImportFromIso, which
                    // replaces the items just restored with the contents of the image.
                    PathToWriteIso = res.PathToWriteIso;
                    QuickFormat = res.QuickFormat;
                    Type = res.Type;
                    VerificationLevel = res.VerificationLevel;
                    WriteSpeed = res.WriteSpeed;
                    return true;
                }
            }
            catch
            {
            }
            return false;
        }

        public bool Save()
        {
            if (string.IsNullOrEmpty(Path)) return false;
            return Save(Path);
        }

        public bool Save(string path)
        {
            try
            {
                if (File.Exists(path))
                {
                    File.Delete(path);
                }
                // GetDirectoryName is empty for a bare file name, so no folder is created in that
                // case; otherwise a missing parent folder is created first.
                if (System.IO.Path.GetDirectoryName(path) != string.Empty && !Directory.Exists(System.IO.Path.GetDirectoryName(path)))
                {
                    Directory.CreateDirectory(System.IO.Path.GetDirectoryName(path));
                }
                using (var file = new FileStream(path, FileMode.Create))
                {
                    // Path is set before serializing, so the saved file records its own location
                    // and later Save() calls reuse it.
                    this.Path = path;
                    var ser = new XmlSerializer(typeof(ProjectViewP));
                    ser.Serialize(file, this);
                    file.Close();
                }
                return true;
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// Counts direct children only, so FileCount and DirCount leave out files and folders
        /// nested inside folders.
        /// </summary>
        public int ItemCount(ProjectViewKind itemKind)
        {
            int result = 0;
            foreach (var view in Items)
            {
                if(view.Type == itemKind)result++;
            }
            return result;
        }

        /// <summary>
        /// Depth-first search that returns true as soon as any item at any level is larger than 2
        /// GiB; a null list counts as no match.
        /// </summary>
        public bool useUDFSystem(List<IProjectView> items)
        {
            if (items == null) return false;
            foreach (var item in items)
            {
                if (item.SizeInt > const2GB)
                    return true;
                if (useUDFSystem(item.Items))
                    return true;
            }
            return false;
        }

        private bool CheckName(IProjectView it)
        {
            if (it == null) return true;
            // A null item is valid. A name longer than 64 characters is rejected. Every other
            // character must be a letter or digit with a code between '0' and 'я', or be an
            // underscore, dot, space or hyphen. Example: "track-01.mp3" passes, "a+b" fails on
            // '+'.
            if (it.Name.Length > 64) return false;
            foreach (char c in it.Name)
            {
                if ((c >= '0' && c <= 'я' && char.IsLetterOrDigit(c)) ||
                    (c == '_') || (c == '.') || (c == ' ') || (c == '-')
                    )
                    continue;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns true when some name at any depth fails CheckName, so true means a bad name was
        /// found; a null list yields false.
        /// </summary>
        public bool CheckIncorrectFileNames(List<IProjectView> items)
        {
            if (items == null) return false;

            foreach (var item in items)
            {
                if (!CheckName(item)) return true;
                if (CheckIncorrectFileNames(item.Items)) return true;
            }
            return false;
        }
        #endregion

        #region Privates

        /// <summary>
        /// Recursively copies one ISO directory into items, folders first and then files, and
        /// returns the byte total of everything below it; that total becomes each folder's SizeInt.
        /// </summary>
        private long ImportFileSystem(CDReader cd, string path, List<IProjectView> items)
        {
            long totalSize = 0;
            var dirs = cd.GetDirectories(path);

            if (dirs != null)
            {
                foreach (var dir in dirs)
                {
                    var view = new ProjectView();
                    var info = cd.GetDirectoryInfo(dir);
                    view.Name = info.Name;
                    view.Type = ProjectViewKind.Folder;
                    view.Path = dir;
                    view.FromIso = true;
                    view.SizeInt = ImportFileSystem(cd, dir, view.Items);
                    totalSize += view.SizeInt;
                    items.Add(view);
                }
            }
            
            {
                var files = cd.GetFiles(path);
                if (files != null)
                {
                    foreach (var file in files)
                    {
                        var view = new ProjectView();
                        var info = cd.GetFileInfo(file);
                        // ISO 9660 names carry a ';' version suffix, so "README.TXT;1" becomes
                        // "README.TXT".
                        view.Name = info.Name.Split(';')[0];
                        view.Type = ProjectViewKind.File;
                        view.Path = file;
                        view.FromIso = true;
                        view.SizeInt = info.Length;
                        totalSize += view.SizeInt;
                        items.Add(view);
                    }
                }
                return totalSize;
            }

        }
        #endregion
    }
}
