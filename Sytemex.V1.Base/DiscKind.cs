namespace Sytemex.V1.Base
{
	/// <summary>
	/// Disc families, ranked: Device.GetDriveType keeps the highest kind, so CD &lt; DVD &lt; BluRay.
	/// Names that stand for one value are aliases.
	/// </summary>
	public enum DiscKind
	{
		None = 0,
		Disc = None,
		CD = 1,
		DVD = 2,
		BluRay = 3,
		BRay = BluRay,
		Blu_Ray = BluRay,
		ImageVirtualDrive = 4,
		ISO = ImageVirtualDrive,
		File = ImageVirtualDrive,
		HDD = ImageVirtualDrive,
		Reader = ImageVirtualDrive,
		CDR = 5
	}
}
