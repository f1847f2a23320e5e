/*
 * Represents one item of a burning project and builds it from a disk path. A directory becomes a
 * Folder sized by the sum of every file beneath it; any other path becomes a File sized by its
 * length. The kind and size strings come from Convector. Child Items are left out of XML
 * serialization.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using Sytemex.V1.Base;

namespace Sytemex.V1.Domain
{
    /// <summary>
    /// An item of a project: a file or a folder made from a path, or an item imported from an ISO.
    /// </summary>
    public class ProjectView : IProjectView
    {
        #region interface implementation: IProjectView

        public long Id { get; set; }
        public string Name { get; set; }
        public ProjectViewKind Type { get; set; }
        public string TypeStr
        {
            get { return Convector.ProjectViewKind2String(Type); }
        }
        public string Size
        {
            get { return Convector.Size2String(SizeInt); }
        }
        public long SizeInt { get; set; }
        public string Path { get; set; }
        public bool Virtual
        {
            get { return false; }
        }
        public bool Ignore
        {
            get { return false; }
        }
        public bool FromIso { get; set; }
        [XmlIgnore]
        public List<IProjectView> Items { get; set; }

        #endregion

        #region Ctors
        public ProjectView()
        {
            // Id is the clock's tick count at creation. Items starts as an empty list, so FindItem
            // and Add need no null check.
            Id = DateTime.Now.Ticks;
            Items = new List<IProjectView>();
        }

        /// <summary>
        /// A file, or a folder with the size of all the files under it.
        /// </summary>
        public ProjectView(string path)
            : this()
        {
            Path = path;
            // Trailing separators are trimmed first because GetFileName of "C:\Data\" returns an
            // empty string; after trimming it returns "Data".
            Name = System.IO.Path.GetFileName(path.TrimEnd(System.IO.Path.DirectorySeparatorChar));
            if (Directory.Exists(path))
            {
                Type = ProjectViewKind.Folder;
                // AllDirectories makes the size cover every nested file. A subfolder that cannot
                // be listed throws here, out of the constructor.
                foreach (var file in new DirectoryInfo(path).GetFiles("*", SearchOption.AllDirectories))
                {
                    SizeInt += file.Length;
                }
            }
            else
            {
                Type = ProjectViewKind.File;
                // A path that is neither an existing directory nor an existing file reaches this
                // line, and FileInfo.Length throws FileNotFoundException.
                SizeInt = new FileInfo(path).Length;
            }
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Compares paths exactly, so case and trailing separators count. Only direct children are
        /// checked, not their nested Items.
        /// </summary>
        public bool FindItem(string path)
        {
            foreach (var view in Items)
            {
                if (view.Path == path) return true;
            }
            return false;
        }
        #endregion
    }
}
