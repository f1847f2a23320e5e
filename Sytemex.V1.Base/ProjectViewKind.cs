/*
 * Kinds of project item. Disk, Directory and File are aliases of the value named before each.
 */
namespace Sytemex.V1.Base
{
	public enum ProjectViewKind
	{
		Project = 0,
		Disk = Project,
		Folder = 1,
		Directory = Folder,
		Document = 2,
		File = Document
	}
}
