/*
 * Kinds of failure a device reports. WriteProjectIsEmpty and UserInterruptCreateIso are aliases of
 * the value above them.
 */
namespace Sytemex.V1.Base
{
	public enum ExceptionType
	{
		None = 0,
		EmptyProject = 1,
		WriteProjectIsEmpty = EmptyProject,
		Canceled = 2,
		UserInterruptCreateIso = Canceled
	}
}
