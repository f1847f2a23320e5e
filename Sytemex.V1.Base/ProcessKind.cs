namespace Sytemex.V1.Base
{
	/// <summary>
	/// What a device is doing. Names that stand for one value are aliases.
	/// </summary>
	public enum ProcessKind
	{
		None = 0,
		NotSet = None,
		NULL = None,
		Writing = 1,
		WriteMedia = Writing,
		Burning = Writing,
		Erasing = 2,
		EraseMedia = Erasing,
		Reading = 3,
		Disc2Iso = Reading,
		DiscToImage = Reading,
		Burn2Iso = Reading,
		IsoCreating = 4,
		CreateMediaFileSystem = IsoCreating,
		ImageToDisc = 5,
		Exit = 6,
		IsoPreview = 7,
		Backup = 8,
		Detecting = 9,
		Complite = 10,
		DataCdDvd = 11,
		Error = 12,
		Modal = 13,
		Stop = 14
	}
}
