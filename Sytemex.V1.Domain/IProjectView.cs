/*
 * Tree node for project content. Each view has a name, path, kind and size, and its children sit
 * in Items, so views nest recursively.
 */
using System;
using System.Collections.Generic;
using Sytemex.V1.Base;

namespace Sytemex.V1.Domain
{
    public interface IProjectView
    {
        Int64 Id { get; }
        String Name { get; set; }
        ProjectViewKind Type { get; set; }
        String TypeStr { get; }
        String Size { get; }
        /// <summary>
        /// The same size as Size, in numeric form.
        /// </summary>
        Int64 SizeInt { get; }
        String Path { get; set; }
        Boolean Virtual { get; }
        Boolean Ignore { get; }
        Boolean FromIso { get; set; }
        List<IProjectView> Items { get; set; }

        /// <summary>
        /// Reports whether an item with the given path is found.
        /// </summary>
        Boolean FindItem(String path);
    }
}
