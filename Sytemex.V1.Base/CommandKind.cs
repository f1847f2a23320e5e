/*
 * Commands the application can run. CopyCd is an alias of CreateIsoFile, so the two compare equal.
 */
namespace Sytemex.V1.Base
{
	public enum CommandKind
	{
		Empty = 0,
		Burn = 1,
		CreateIsoFile = 2,
		CopyCd = CreateIsoFile,
		NewISO = 3,
		MediaToISO = 4,
		MediaToMedia = 5,
		BackupProject = 6
	}
}
