/*
 * Lets an exception say which ExceptionType of failure it reports.
 */
namespace Sytemex.V1.Base
{
	public interface IDeviceException
	{
		ExceptionType Type { get; }
	}
}
