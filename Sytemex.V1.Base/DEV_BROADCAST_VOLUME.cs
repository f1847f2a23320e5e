namespace Sytemex.V1.Base
{
	/// <summary>
	/// The volume header that WM_DEVICECHANGE carries in lParam.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
	public struct DEV_BROADCAST_VOLUME
	{
		public int dbcv_size;
		public int dbcv_devicetype;
		public int dbcv_reserved;
		public int dbcv_unitmask;
		public short dbcv_flags;
	}
}
