namespace Sytemex.V1.Base
{
	/// <summary>
	/// The window messages (WM_USER + n) by which a device reports a running process.
	/// </summary>
	public enum WmMessages
	{
		WM_PROCESS_START = 0x0401,
		WM_PROCESS_PROGRESS = 0x0402,
		WM_PROCESS_DONE = 0x0403
	}
}
