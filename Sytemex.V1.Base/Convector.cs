/*
 * Turns disc-burning values into display text or into other enums, and also handles byte sizes,
 * exceptions, drive masks and disk space. Most methods switch on one IMAPI2 or program enum and
 * return a localized string from Resources or a value of another enum, with a fallback for
 * unlisted values. Exception2String chains into ImapiError2String and then ExceptionType2String,
 * and MediaType2SectorPerSecondForX1 chains MediaType2DiscKind into DiscKind2SectorPerSecondForX1.
 * The class holds no fields, so no method depends on an earlier call and they can be called in any
 * order.
 */
using System;
using System.Runtime.InteropServices;
using Sytemex.V1.Base.Properties;

namespace Sytemex.V1.Base
{
	/// <summary>
	/// Static and field-free: each result depends only on the argument, the Resources culture in
	/// effect and, for the two space helpers, the volume being queried.
	/// </summary>
	public static class Convector
	{
		/// <summary>
		/// ファイルサイズを扱いやすい大きさに換算するための関数。
		/// </summary>
		public static string Size2String(long size)
		{
			// Because div is a double, each size / div below is floating-point division, so
			// fractions survive. For example, 1536 bytes passes the KB test and gives 1536 / 1024
			// = 1.50, shown with two decimals and the SizeKB unit.
			double div = 1024;

			// The tests use strict greater-than, so a boundary value drops to the smaller unit.
			// Exactly 1024 bytes is shown as "1024" with the byte unit, and exactly 1048576 bytes
			// is shown as "1024.00" with the KB unit. The threshold div*div*div is 1073741824.
			if (size > div*div*div) {
				return string.Format("{0:0.00} {1}", 
				                    (size / div / div / div),
				                    Resources.SizeGB);
			}
			else if (size > div*div) {
				// Sizes above 1048576 and up to 1073741824 bytes are divided twice by 1024.
				return string.Format("{0:0.00} {1}", 
				                    (size / div / div),
				                    Resources.SizeMB);
			}
			else if (size > div) {
				// Sizes from 1025 to 1048576 bytes are divided once, so the result ranges from
				// about 1.00 to 1024.00.
				return string.Format("{0:0.00} {1}", (size / div),
				                    Resources.SizeKB);
			}
			else {
				// The byte branch also receives zero and negative sizes. The "0" format prints the
				// long without decimals, so -5 gives "-5" with the byte unit.
				return string.Format("{0:0} {1}", size, Resources.SizeB);
			}
		}
		
		/// <summary>
		/// Returns the singular label for a ProjectViewKind. Any other value, including an integer
		/// cast to the enum, gets the shared Unknown label.
		/// </summary>
		public static string ProjectViewKind2String(ProjectViewKind kind)
		{
			switch (kind) {
			case ProjectViewKind.Project: {
				return Resources.ProjectViewKindProject;
			}
			case ProjectViewKind.Folder: {
				return Resources.ProjectViewKindFolder;
			}
			case ProjectViewKind.Document: {
				return Resources.ProjectViewKindDocument;
			}
			default: {
				return Resources.ProjectViewKindUnknown;
			}
			}
		}
		
		/// <summary>
		/// Plural counterpart of ProjectViewKind2String. It falls back to the same
		/// ProjectViewKindUnknown string, so the unknown text has no plural form.
		/// </summary>
		public static string ProjectViewKinds2String(ProjectViewKind kind)
		{
			switch (kind) {
			case ProjectViewKind.Project: {
				return Resources.ProjectViewKindProjects;
			}
			case ProjectViewKind.Folder: {
				return Resources.ProjectViewKindFolders;
			}
			case ProjectViewKind.Document: {
				return Resources.ProjectViewKindDocuments;
			}
			default: {
				return Resources.ProjectViewKindUnknown;
			}
			}
		}
		
		/// <summary>
		/// Each DiscKind has its own label, including None and ImageVirtualDrive. Values outside
		/// the enum get DiscKindUnknown.
		/// </summary>
		public static string DiscKind2String(DiscKind kind)
		{
			switch (kind) {
			case DiscKind.None: {
				return Resources.DiscKindNone;
			}
			case DiscKind.CD: {
				return Resources.DiscKindCD;
			}
			case DiscKind.DVD: {
				return Resources.DiscKindDVD;
			}
			case DiscKind.BluRay: {
				return Resources.DiscKindBluRay;
			}
			case DiscKind.ImageVirtualDrive: {
				return Resources.DiscKindImageVirtualDrive;
			}
			default: {
				return Resources.DiscKindUnknown;
			}
			}
		}
		
		/// <summary>
		/// Maps each of the nine listed ProcessKind values to its label, and anything else to
		/// ProcessKindUnknown.
		/// </summary>
		public static string ProcessKind2String(ProcessKind kind)
		{
			switch (kind) {
			case ProcessKind.None: {
				return Resources.ProcessKindNone;
			}
			case ProcessKind.Reading: {
				return Resources.ProcessKindReading;
			}
			case ProcessKind.Writing: {
				return Resources.ProcessKindWriting;
			}
			case ProcessKind.Erasing: {
				return Resources.ProcessKindErasing;
			}
			case ProcessKind.IsoCreating: {
				return Resources.ProcessKindIsoCreating;
			}
			case ProcessKind.Exit: {
				return Resources.ProcessKindExit;
			}
			case ProcessKind.IsoPreview: {
				return Resources.ProcessKindIsoPreview;
			}
			case ProcessKind.Backup: {
				return Resources.ProcessKindBackup;
			}
			case ProcessKind.Detecting: {
				return Resources.ProcessKindDetecting;
			}
			default: {
				return Resources.ProcessKindUnknown;
			}
			}
		}
		
		public static string MediaType2String(IMAPI_MEDIA_PHYSICAL_TYPE mediaType)
		{
			switch (mediaType) {
			// default shares its body with the UNKNOWN case, so unlisted physical types and
			// IMAPI_MEDIA_TYPE_UNKNOWN both give TypeUnknown. C# allows default to appear before
			// other cases without changing which case is matched.
			default:
			case IMAPI_MEDIA_PHYSICAL_TYPE.IMAPI_MEDIA_TYPE_UNKNOWN: {
				return Resources.TypeUnknown; 
			}
			case IMAPI_MEDIA_PHYSICAL_TYPE.IMAPI_MEDIA_TYPE_CDROM: {
				return Resources.TypeCDROM;
			}
			case IMAPI_MEDIA_PHYSICAL_TYPE.IMAPI_MEDIA_TYPE_CDR: {
				return Resources.TypeCDR;
			}
			case IMAPI_MEDIA_PHYSICAL_TYPE.IMAPI_MEDIA_TYPE_CDRW: {
				return Resources.TypeCDRW;
			}
			case IMAPI_MEDIA_PHYSICAL_TYPE.IMAPI_MEDIA_TYPE_DVDROM: {
				return Resources.TypeDVDROM;
			}
			case IMAPI_MEDIA_PHYSICAL_TYPE.IMAPI_MEDIA_TYPE_DVDRAM: {
				return Resources.TypeDVDRAM;
			}
			case IMAPI_MEDIA_PHYSICAL_TYPE.IMAPI_MEDIA_TYPE_DVDPLUSR: {
				return Resources.TypeDVDPLUSR;
			}
			case IMAPI_MEDIA_PHYSICAL_TYPE.IMAPI_MEDIA_TYPE_DVDPLUSRW: {
				return Resources.TypeDVDPLUSRW;
			}
			case IMAPI_MEDIA_PHYSICAL_TYPE.IMAPI_MEDIA_TYPE_DVDPLUSR_DUALLAYER: {
				return Resources.TypeDVDPLUSR_DUALLAYER;
			}
			case IMAPI_MEDIA_PHYSICAL_TYPE.IMAPI_MEDIA_TYPE_DVDDASHR: {
				return Resources.TypeDVDDASHR;
			}
			case IMAPI_MEDIA_PHYSICAL_TYPE.IMAPI_MEDIA_TYPE_DVDDASHRW: {
				return Resources.TypeDVDDASHRW;
			}
			case IMAPI_MEDIA_PHYSICAL_TYPE.IMAPI_MEDIA_TYPE_DVDDASHR_DUALLAYER: {
				return Resources.TypeDVDDASHR_DUALLAYER;
			}
			case IMAPI_MEDIA_PHYSICAL_TYPE.IMAPI_MEDIA_TYPE_DISK: {
				return Resources.TypeDISK;
			}
			case IMAPI_MEDIA_PHYSICAL_TYPE.IMAPI_MEDIA_TYPE_DVDPLUSRW_DUALLAYER: {
				return Resources.TypeDVDPLUSRW_DUALLAYER;
			}
			case IMAPI_MEDIA_PHYSICAL_TYPE.IMAPI_MEDIA_TYPE_HDDVDROM: {
				return Resources.TypeHDDVDROM;
			}
			case IMAPI_MEDIA_PHYSICAL_TYPE.IMAPI_MEDIA_TYPE_HDDVDR: {
				return Resources.TypeHDDVDR;
			}
			case IMAPI_MEDIA_PHYSICAL_TYPE.IMAPI_MEDIA_TYPE_HDDVDRAM: {
				return Resources.TypeHDDVDRAM;
			}
			case IMAPI_MEDIA_PHYSICAL_TYPE.IMAPI_MEDIA_TYPE_BDROM: {
				return Resources.TypeBDROM;
			}
			case IMAPI_MEDIA_PHYSICAL_TYPE.IMAPI_MEDIA_TYPE_BDR: {
				return Resources.TypeBDR;
			}
			case IMAPI_MEDIA_PHYSICAL_TYPE.IMAPI_MEDIA_TYPE_BDRE: {
				return Resources.TypeBDRE;
			}
			}
		}
		
		/// <summary>
		/// Groups IMAPI2 drive profiles into DiscKind. CD and DDCD profiles give CD, every DVD and
		/// HD DVD profile gives DVD, and BD profiles give BluRay. Magneto-optical, disk, invalid,
		/// non-standard and unlisted profiles give None. No profile here yields ImageVirtualDrive.
		/// </summary>
		public static DiscKind ProfileType2DiscKind(IMAPI_PROFILE_TYPE profile)
		{
			switch (profile) {
			case IMAPI_PROFILE_TYPE.IMAPI_PROFILE_TYPE_INVALID: {
				return DiscKind.None;
			}
			case IMAPI_PROFILE_TYPE.IMAPI_PROFILE_TYPE_NON_REMOVABLE_DISK: {
				return DiscKind.None;
			}
			case IMAPI_PROFILE_TYPE.IMAPI_PROFILE_TYPE_REMOVABLE_DISK: {
				return DiscKind.None;
			}
			case IMAPI_PROFILE_TYPE.IMAPI_PROFILE_TYPE_MO_ERASABLE: {
				return DiscKind.None;
			}
			case IMAPI_PROFILE_TYPE.IMAPI_PROFILE_TYPE_MO_WRITE_ONCE: {
				return DiscKind.None;
			}
			case IMAPI_PROFILE_TYPE.IMAPI_PROFILE_TYPE_AS_MO: {
				return DiscKind.None;
			}
			case IMAPI_PROFILE_TYPE.IMAPI_PROFILE_TYPE_CDROM: {
				return DiscKind.CD;
			}
			case IMAPI_PROFILE_TYPE.IMAPI_PROFILE_TYPE_CD_RECORDABLE: {
				return DiscKind.CD;
			}
			case IMAPI_PROFILE_TYPE.IMAPI_PROFILE_TYPE_CD_REWRITABLE: {
				return DiscKind.CD;
			}
			case IMAPI_PROFILE_TYPE.IMAPI_PROFILE_TYPE_DVDROM: {
				return DiscKind.DVD;
			}
			case IMAPI_PROFILE_TYPE.IMAPI_PROFILE_TYPE_DVD_DASH_RECORDABLE: {
				return DiscKind.DVD;
			}
			case IMAPI_PROFILE_TYPE.IMAPI_PROFILE_TYPE_DVD_RAM: {
				return DiscKind.DVD;
			}
			case IMAPI_PROFILE_TYPE.IMAPI_PROFILE_TYPE_DVD_DASH_REWRITABLE: {
				return DiscKind.DVD;
			}
			case IMAPI_PROFILE_TYPE.IMAPI_PROFILE_TYPE_DVD_DASH_RW_SEQUENTIAL: {
				return DiscKind.DVD;
			}
			case IMAPI_PROFILE_TYPE.IMAPI_PROFILE_TYPE_DVD_DASH_R_DUAL_SEQUENTIAL: {
				return DiscKind.DVD;
			}
			case IMAPI_PROFILE_TYPE.IMAPI_PROFILE_TYPE_DVD_DASH_R_DUAL_LAYER_JUMP: {
				return DiscKind.DVD;
			}
			case IMAPI_PROFILE_TYPE.IMAPI_PROFILE_TYPE_DVD_PLUS_RW: {
				return DiscKind.DVD;
			}
			case IMAPI_PROFILE_TYPE.IMAPI_PROFILE_TYPE_DVD_PLUS_R: {
				return DiscKind.DVD;
			}
			case IMAPI_PROFILE_TYPE.IMAPI_PROFILE_TYPE_DDCDROM: {
				return DiscKind.CD;
			}
			case IMAPI_PROFILE_TYPE.IMAPI_PROFILE_TYPE_DDCD_RECORDABLE: {
				return DiscKind.CD;
			}
			case IMAPI_PROFILE_TYPE.IMAPI_PROFILE_TYPE_DDCD_REWRITABLE: {
				return DiscKind.CD;
			}
			case IMAPI_PROFILE_TYPE.IMAPI_PROFILE_TYPE_DVD_PLUS_RW_DUAL: {
				return DiscKind.DVD;
			}
			case IMAPI_PROFILE_TYPE.IMAPI_PROFILE_TYPE_DVD_PLUS_R_DUAL: {
				return DiscKind.DVD;
			}
			case IMAPI_PROFILE_TYPE.IMAPI_PROFILE_TYPE_BD_ROM: {
				return DiscKind.BluRay;
			}
			case IMAPI_PROFILE_TYPE.IMAPI_PROFILE_TYPE_BD_R_SEQUENTIAL: {
				return DiscKind.BluRay;
			}
			case IMAPI_PROFILE_TYPE.IMAPI_PROFILE_TYPE_BD_R_RANDOM_RECORDING: {
				return DiscKind.BluRay;
			}
			case IMAPI_PROFILE_TYPE.IMAPI_PROFILE_TYPE_BD_REWRITABLE: {
				return DiscKind.BluRay;
			}
			case IMAPI_PROFILE_TYPE.IMAPI_PROFILE_TYPE_HD_DVD_ROM: {
				return DiscKind.DVD;
			}
			case IMAPI_PROFILE_TYPE.IMAPI_PROFILE_TYPE_HD_DVD_RECORDABLE: {
				return DiscKind.DVD;
			}
			case IMAPI_PROFILE_TYPE.IMAPI_PROFILE_TYPE_HD_DVD_RAM: {
				return DiscKind.DVD;
			}
			case IMAPI_PROFILE_TYPE.IMAPI_PROFILE_TYPE_NON_STANDARD: {
				return DiscKind.None;
			}
			default: {
				return DiscKind.None;
			}
			}
		}
		
		public static DiscKind MediaType2DiscKind(IMAPI_MEDIA_PHYSICAL_TYPE mediaType)
		{
			switch (mediaType) {
			
			// The default case comes first but is matched last, so IMAPI_MEDIA_TYPE_UNKNOWN and
			// any unlisted value give None.
			default: {
				return DiscKind.None;
			}
			// IMAPI_MEDIA_TYPE_DISK is grouped with the CD types here, so it reports CD, and
			// MediaType2SectorPerSecondForX1 then gives 75 for it.
			case IMAPI_MEDIA_PHYSICAL_TYPE.IMAPI_MEDIA_TYPE_CDROM:
			case IMAPI_MEDIA_PHYSICAL_TYPE.IMAPI_MEDIA_TYPE_CDR:
			case IMAPI_MEDIA_PHYSICAL_TYPE.IMAPI_MEDIA_TYPE_CDRW:
			case IMAPI_MEDIA_PHYSICAL_TYPE.IMAPI_MEDIA_TYPE_DISK: {
				return DiscKind.CD;
			}
			// HD DVD media are counted as DVD, as in ProfileType2DiscKind.
			case IMAPI_MEDIA_PHYSICAL_TYPE.IMAPI_MEDIA_TYPE_DVDROM:
			case IMAPI_MEDIA_PHYSICAL_TYPE.IMAPI_MEDIA_TYPE_DVDRAM:
			case IMAPI_MEDIA_PHYSICAL_TYPE.IMAPI_MEDIA_TYPE_DVDPLUSR:
			case IMAPI_MEDIA_PHYSICAL_TYPE.IMAPI_MEDIA_TYPE_DVDPLUSRW:
			case IMAPI_MEDIA_PHYSICAL_TYPE.IMAPI_MEDIA_TYPE_DVDPLUSR_DUALLAYER:
			case IMAPI_MEDIA_PHYSICAL_TYPE.IMAPI_MEDIA_TYPE_DVDDASHR:
			case IMAPI_MEDIA_PHYSICAL_TYPE.IMAPI_MEDIA_TYPE_DVDDASHRW:
			case IMAPI_MEDIA_PHYSICAL_TYPE.IMAPI_MEDIA_TYPE_DVDDASHR_DUALLAYER:
			case IMAPI_MEDIA_PHYSICAL_TYPE.IMAPI_MEDIA_TYPE_DVDPLUSRW_DUALLAYER:
			case IMAPI_MEDIA_PHYSICAL_TYPE.IMAPI_MEDIA_TYPE_HDDVDROM:
			case IMAPI_MEDIA_PHYSICAL_TYPE.IMAPI_MEDIA_TYPE_HDDVDR:
			case IMAPI_MEDIA_PHYSICAL_TYPE.IMAPI_MEDIA_TYPE_HDDVDRAM: {
				return DiscKind.DVD;
			}
			case IMAPI_MEDIA_PHYSICAL_TYPE.IMAPI_MEDIA_TYPE_BDROM:
			case IMAPI_MEDIA_PHYSICAL_TYPE.IMAPI_MEDIA_TYPE_BDR:
			case IMAPI_MEDIA_PHYSICAL_TYPE.IMAPI_MEDIA_TYPE_BDRE: {
				return DiscKind.BluRay;
			}
			}
		}
		
		/// <summary>
		/// Gives the label for a write-progress phase. An unlisted action returns an empty string
		/// rather than null, so callers can show or concatenate the result without a null check.
		/// </summary>
		public static string WriteAction2String(IMAPI_FORMAT2_DATA_WRITE_ACTION action)
		{
			switch (action) {
			case IMAPI_FORMAT2_DATA_WRITE_ACTION.IMAPI_FORMAT2_DATA_WRITE_ACTION_VALIDATING_MEDIA: {
				return Resources.WriteActionVALIDATING_MEDIA;
			}
			case IMAPI_FORMAT2_DATA_WRITE_ACTION.IMAPI_FORMAT2_DATA_WRITE_ACTION_FORMATTING_MEDIA: {
				return Resources.WriteActionFORMATTING_MEDIA;
			}
			case IMAPI_FORMAT2_DATA_WRITE_ACTION.IMAPI_FORMAT2_DATA_WRITE_ACTION_INITIALIZING_HARDWARE: {
				return Resources.WriteActionINITIALIZING_HARDWARE;
			}
			case IMAPI_FORMAT2_DATA_WRITE_ACTION.IMAPI_FORMAT2_DATA_WRITE_ACTION_CALIBRATING_POWER: {
				return Resources.WriteActionCALIBRATING_POWER;
			}
			case IMAPI_FORMAT2_DATA_WRITE_ACTION.IMAPI_FORMAT2_DATA_WRITE_ACTION_WRITING_DATA: {
				return Resources.WriteActionWRITING_DATA;
			}
			case IMAPI_FORMAT2_DATA_WRITE_ACTION.IMAPI_FORMAT2_DATA_WRITE_ACTION_FINALIZATION: {
				return Resources.WriteActionFINALIZATION;
			}
			case IMAPI_FORMAT2_DATA_WRITE_ACTION.IMAPI_FORMAT2_DATA_WRITE_ACTION_COMPLETED: {
				return Resources.WriteActionCOMPLETED;
			}
			case IMAPI_FORMAT2_DATA_WRITE_ACTION.IMAPI_FORMAT2_DATA_WRITE_ACTION_VERIFYING: {
				return Resources.WriteActionVERIFYING;
			}
			default: {
				return "";
			}
			}
		}
		
		/// <summary>
		/// Converts the IMAPI2 verification level to the program's enum.
		/// IMAPI_BURN_VERIFICATION_NONE and any unlisted level both become VerificationKind.None.
		/// </summary>
		public static VerificationKind VerificationLevel2VerificationKind(IMAPI_BURN_VERIFICATION_LEVEL level)
		{
			switch (level) {
			case IMAPI_BURN_VERIFICATION_LEVEL.IMAPI_BURN_VERIFICATION_QUICK: {
				return VerificationKind.Quick;
			}
			case IMAPI_BURN_VERIFICATION_LEVEL.IMAPI_BURN_VERIFICATION_FULL: {
				return VerificationKind.Full;
			}
			default: {
				return VerificationKind.None;
			}
			}
		}
		
		/// <summary>
		/// Inverse of VerificationLevel2VerificationKind. Quick, Full and None convert back and
		/// forth unchanged, and any other VerificationKind becomes IMAPI_BURN_VERIFICATION_NONE.
		/// </summary>
		public static IMAPI_BURN_VERIFICATION_LEVEL VerificationKind2VerificationLevel(VerificationKind type)
		{
			switch (type) {
			case VerificationKind.Quick: {
				return IMAPI_BURN_VERIFICATION_LEVEL.IMAPI_BURN_VERIFICATION_QUICK; 
			}
			case VerificationKind.Full: {
				return IMAPI_BURN_VERIFICATION_LEVEL.IMAPI_BURN_VERIFICATION_FULL;
            }
			default: {
				return IMAPI_BURN_VERIFICATION_LEVEL.IMAPI_BURN_VERIFICATION_NONE;
			}
			}
		}
		
		/// <summary>
		/// Uses the same three-way split as the level conversions, so unlisted kinds are labelled
		/// as None.
		/// </summary>
		public static string VerificationKind2String(VerificationKind type)
		{
			switch (type) {
			case VerificationKind.Quick: {
				return Resources.VerificationKindQuick;
			}
			case VerificationKind.Full: {
				return Resources.VerificationKindFull;
			}
			default: {
				return Resources.VerificationKindNone;
			}
			}
		}
		
		public static string Speed2String(int speed)
		{
			// Only -1 is treated specially and shown as the fastest-supported-speed text. Every
			// other value, including 0 and other negatives, is printed as a multiplier: 8 gives
			// "8X" and 0 gives "0X".
			if (speed == -1) {
				return Resources.FastestSupportedSpeed;
			}
			return string.Format("{0}X", speed);
		}
		
		/// <summary>
		/// COMExceptionのエラー番号に合ったエラー文字列を返す
		/// </summary>
		public static string Exception2String(Exception e)
		{
			// A null exception gives an empty string rather than an exception.
			if (e == null) {
				return "";
			}
			if (e is COMException com) {
				// ErrorCode is a signed HRESULT. Casting it to uint lets it match the hex cases in
				// ImapiError2String. An unknown code returns null, so control falls through to the
				// next check instead of returning.
				string str = ImapiError2String((uint)com.ErrorCode);
				if (str != null) return str;
			}
			// This is reached for a non-COM exception, or for a COMException whose code
			// ImapiError2String did not know. ExceptionType.None skips to the exception's own
			// Message.
			if (e is IDeviceException ex) {
				if (ex.Type != ExceptionType.None) {
					// ExceptionType2String knows only EmptyProject and Canceled. Any other
					// non-None type returns string.Empty here and does not fall back to e.Message.
					return ExceptionType2String(ex.Type);
				}
			}
			return e.Message;
		}
		
		/// <summary>
		/// Private helper for Exception2String. It returns string.Empty, never null, for unlisted
		/// types.
		/// </summary>
		private static string ExceptionType2String(ExceptionType type)
		{
			switch (type) {
			case ExceptionType.EmptyProject: {
				return Resources.ExceptionTypeEmptyProject;
			}
			case ExceptionType.Canceled: {
				return Resources.ExceptionCanceled;
			}
			default: {
				return string.Empty;
			}
			}
		}
		
		/// <summary>
		/// Returns the same text that Exception2String produces for ExceptionType.Canceled and for
		/// COM code 0xC0AA0002.
		/// </summary>
		public static string GetExceptionCanceled()
		{
			return Resources.ExceptionCanceled;
		}
		
		/// <summary>
		/// IMAPI2のエラー番号から対応する文字列を返す
		/// </summary>
		public static string ImapiError2String(uint error)
		{
			// Keys are the uint form of IMAPI2 HRESULTs. Codes starting 0x80 or 0xC0 have the
			// failure bit set, and codes starting 0x00 are success codes that carry information.
			// Listing order does not matter to a switch, but each value may appear only once or
			// the file will not compile.
			switch (error) {
			// This code shares its text with ExceptionType.Canceled, so both kinds of cancellation
			// show the same message.
			case 0xC0AA0002: { return Resources.ExceptionCanceled; }
			case 0x00AA0302: { return Resources.S_IMAPI_WRITE_NOT_IN_PROGRESS; }
			case 0x00AA0004: { return Resources.S_IMAPI_SPEEDADJUSTED; }
			case 0x00AA0005: { return Resources.S_IMAPI_ROTATIONADJUSTED; }
			case 0xC0AA0006: { return Resources.S_IMAPI_BOTHADJUSTED; }
			case 0x00AA0200: { return Resources.S_IMAPI_COMMAND_HAS_SENSE_DATA; }
			case 0x80AA0A00: { return Resources.E_IMAPI_RAW_IMAGE_IS_READ_ONLY; }
			case 0x80AA0A01: { return Resources.E_IMAPI_RAW_IMAGE_TOO_MANY_TRACKS; }
			case 0x80AA0A03: { return Resources.E_IMAPI_RAW_IMAGE_NO_TRACKS; }
			case 0x80AA0A02: { return Resources.E_IMAPI_RAW_IMAGE_SECTOR_TYPE_NOT_SUPPORTED; }
			case 0x80AA0A04: { return Resources.E_IMAPI_RAW_IMAGE_TRACKS_ALREADY_ADDED; }
			case 0x80AA0A05: { return Resources.E_IMAPI_RAW_IMAGE_INSUFFICIENT_SPACE; }
			case 0x80AA0A06: { return Resources.E_IMAPI_RAW_IMAGE_TOO_MANY_TRACK_INDEXES; }
			case 0x80AA0A07: { return Resources.E_IMAPI_RAW_IMAGE_TRACK_INDEX_NOT_FOUND; }
			case 0x00AA0A08: { return Resources.S_IMAPI_RAW_IMAGE_TRACK_INDEX_ALREADY_EXISTS; }
			case 0x80AA0A09: { return Resources.E_IMAPI_RAW_IMAGE_TRACK_INDEX_OFFSET_ZERO_CANNOT_BE_CLEARED; }
			case 0x80AA0A0A: { return Resources.E_IMAPI_RAW_IMAGE_TRACK_TOO_CLOSE_TO_OTHER_INDEX; }
			case 0xC0AA0201: { return Resources.E_IMAPI_RECORDER_NO_SUCH_MODE_PAGE; }
			case 0xC0AA0202: { return Resources.E_IMAPI_RECORDER_MEDIA_NO_MEDIA; }
			case 0xC0AA0203: { return Resources.E_IMAPI_RECORDER_MEDIA_INCOMPATIBLE; }
			case 0xC0AA0204: { return Resources.E_IMAPI_RECORDER_MEDIA_UPSIDE_DOWN; }
			case 0xC0AA0205: { return Resources.E_IMAPI_RECORDER_MEDIA_BECOMING_READY; }
			case 0xC0AA0206: { return Resources.E_IMAPI_RECORDER_MEDIA_FORMAT_IN_PROGRESS; }
			case 0xC0AA0207: { return Resources.E_IMAPI_RECORDER_MEDIA_BUSY; }
			case 0xC0AA0208: { return Resources.E_IMAPI_RECORDER_INVALID_MODE_PARAMETERS; }
			case 0xC0AA0209: { return Resources.E_IMAPI_RECORDER_MEDIA_WRITE_PROTECTED; }
			case 0xC0AA020A: { return Resources.E_IMAPI_RECORDER_NO_SUCH_FEATURE; }
			case 0xC0AA020B: { return Resources.E_IMAPI_RECORDER_FEATURE_IS_NOT_CURRENT; }
			case 0xC0AA020C: { return Resources.E_IMAPI_RECORDER_GET_CONFIGURATION_NOT_SUPPORTED; }
			case 0xC0AA020D: { return Resources.E_IMAPI_RECORDER_COMMAND_TIMEOUT; }
			case 0xC0AA020E: { return Resources.E_IMAPI_RECORDER_DVD_STRUCTURE_NOT_PRESENT; }
			case 0xC0AA020F: { return Resources.E_IMAPI_RECORDER_MEDIA_SPEED_MISMATCH; }
			case 0xC0AA0210: { return Resources.E_IMAPI_RECORDER_LOCKED; }
			case 0xC0AA0211: { return Resources.E_IMAPI_RECORDER_CLIENT_NAME_IS_NOT_VALID; }
			case 0xC0AA02FF: { return Resources.E_IMAPI_RECORDER_INVALID_RESPONSE_FROM_DEVICE; }
			case 0xC0AA0300: { return Resources.E_IMAPI_LOSS_OF_STREAMING; }
			case 0xC0AA0301: { return Resources.E_IMAPI_UNEXPECTED_RESPONSE_FROM_DEVICE; }
			case 0xC0AA0400: { return Resources.E_IMAPI_DF2DATA_WRITE_IN_PROGRESS; }
			case 0xC0AA0401: { return Resources.E_IMAPI_DF2DATA_WRITE_NOT_IN_PROGRESS; }
			case 0xC0AA0402: { return Resources.E_IMAPI_DF2DATA_INVALID_MEDIA_STATE; }
			case 0xC0AA0403: { return Resources.E_IMAPI_DF2DATA_STREAM_NOT_SUPPORTED; }
			case 0xC0AA0404: { return Resources.E_IMAPI_DF2DATA_STREAM_TOO_LARGE_FOR_CURRENT_MEDIA; }
			case 0xC0AA0405: { return Resources.E_IMAPI_DF2DATA_MEDIA_NOT_BLANK; }
			case 0xC0AA0406: { return Resources.E_IMAPI_DF2DATA_MEDIA_IS_NOT_SUPPORTED; }
			case 0xC0AA0407: { return Resources.E_IMAPI_DF2DATA_RECORDER_NOT_SUPPORTED; }
			case 0xC0AA0408: { return Resources.E_IMAPI_DF2DATA_CLIENT_NAME_IS_NOT_VALID; }
			case 0xC0AA0500: { return Resources.E_IMAPI_DF2TAO_WRITE_IN_PROGRESS; }
			case 0xC0AA0501: { return Resources.E_IMAPI_DF2TAO_WRITE_NOT_IN_PROGRESS; }
			case 0xC0AA0502: { return Resources.E_IMAPI_DF2TAO_MEDIA_IS_NOT_PREPARED; }
			case 0xC0AA0503: { return Resources.E_IMAPI_DF2TAO_MEDIA_IS_PREPARED; }
			case 0xC0AA0504: { return Resources.E_IMAPI_DF2TAO_PROPERTY_FOR_BLANK_MEDIA_ONLY; }
			case 0xC0AA0505: { return Resources.E_IMAPI_DF2TAO_TABLE_OF_CONTENTS_EMPTY_DISC; }
			case 0xC0AA0506: { return Resources.E_IMAPI_DF2TAO_MEDIA_IS_NOT_BLANK; }
			case 0xC0AA0507: { return Resources.E_IMAPI_DF2TAO_MEDIA_IS_NOT_SUPPORTED; }
			case 0xC0AA0508: { return Resources.E_IMAPI_DF2TAO_TRACK_LIMIT_REACHED; }
			case 0xC0AA0509: { return Resources.E_IMAPI_DF2TAO_NOT_ENOUGH_SPACE; }
			case 0xC0AA050A: { return Resources.E_IMAPI_DF2TAO_NO_RECORDER_SPECIFIED; }
			case 0xC0AA050B: { return Resources.E_IMAPI_DF2TAO_INVALID_ISRC; }
			case 0xC0AA050C: { return Resources.E_IMAPI_DF2TAO_INVALID_MCN; }
			case 0xC0AA050D: { return Resources.E_IMAPI_DF2TAO_STREAM_NOT_SUPPORTED; }
			case 0xC0AA050E: { return Resources.E_IMAPI_DF2TAO_RECORDER_NOT_SUPPORTED; }
			case 0xC0AA050F: { return Resources.E_IMAPI_DF2TAO_CLIENT_NAME_IS_NOT_VALID; }
			case 0xC0AA0600: { return Resources.E_IMAPI_DF2RAW_WRITE_IN_PROGRESS; }
			case 0xC0AA0601: { return Resources.E_IMAPI_DF2RAW_WRITE_NOT_IN_PROGRESS; }
			case 0xC0AA0602: { return Resources.E_IMAPI_DF2RAW_MEDIA_IS_NOT_PREPARED; }
			case 0xC0AA0603: { return Resources.E_IMAPI_DF2RAW_MEDIA_IS_PREPARED; }
			case 0xC0AA0604: { return Resources.E_IMAPI_DF2RAW_CLIENT_NAME_IS_NOT_VALID; }
			case 0xC0AA0606: { return Resources.E_IMAPI_DF2RAW_MEDIA_IS_NOT_BLANK; }
			case 0xC0AA0607: { return Resources.E_IMAPI_DF2RAW_MEDIA_IS_NOT_SUPPORTED; }
			case 0xC0AA0609: { return Resources.E_IMAPI_DF2RAW_NOT_ENOUGH_SPACE; }
			case 0xC0AA060A: { return Resources.E_IMAPI_DF2RAW_NO_RECORDER_SPECIFIED; }
			case 0xC0AA060D: { return Resources.E_IMAPI_DF2RAW_STREAM_NOT_SUPPORTED; }
			case 0xC0AA060E: { return Resources.E_IMAPI_DF2RAW_DATA_BLOCK_TYPE_NOT_SUPPORTED; }
			case 0xC0AA060F: { return Resources.E_IMAPI_DF2RAW_STREAM_LEADIN_TOO_SHORT; }
			case 0xC0AA0610: { return Resources.E_IMAPI_DF2RAW_RECORDER_NOT_SUPPORTED; }
			case 0x80AA0900: { return Resources.E_IMAPI_ERASE_RECORDER_IN_USE; }
			case 0x80AA0901: { return Resources.E_IMAPI_ERASE_ONLY_ONE_RECORDER_SUPPORTED; }
			case 0x80AA0902: { return Resources.E_IMAPI_ERASE_DISC_INFORMATION_TOO_SMALL; }
			case 0x80AA0903: { return Resources.E_IMAPI_ERASE_MODE_PAGE_2A_TOO_SMALL; }
			case 0x80AA0904: { return Resources.E_IMAPI_ERASE_MEDIA_IS_NOT_ERASABLE; }
			case 0x80AA0905: { return Resources.E_IMAPI_ERASE_DRIVE_FAILED_ERASE_COMMAND; }
			case 0x80AA0906: { return Resources.E_IMAPI_ERASE_TOOK_LONGER_THAN_ONE_HOUR; }
			case 0x80AA0907: { return Resources.E_IMAPI_ERASE_UNEXPECTED_DRIVE_RESPONSE_DURING_ERASE; }
			case 0x80AA0908: { return Resources.E_IMAPI_ERASE_DRIVE_FAILED_SPINUP_COMMAND; }
			case 0xC0AA0909: { return Resources.E_IMAPI_ERASE_MEDIA_IS_NOT_SUPPORTED; }
			case 0xC0AA090A: { return Resources.E_IMAPI_ERASE_RECORDER_NOT_SUPPORTED; }
			case 0xC0AA090B: { return Resources.E_IMAPI_ERASE_CLIENT_NAME_IS_NOT_VALID; }
			case 0xC0AA0007: { return Resources.E_IMAPI_BURN_VERIFICATION_FAILED; }
			case 0xC0AA0003: { return Resources.E_IMAPI_RECORDER_REQUIRED; }

			// null, not an empty string, is the "not an IMAPI2 code" signal: Exception2String
			// tests for it to decide whether to try the next lookup.
			default: {
					return null;
				}
			}
		}
		
		/// <summary>
		/// メディア種類から消去可能かを返す
		/// MSDNドキュメントに記述されている一部のみを抜粋
		/// 詳しくは、MSDNを参照すること
		/// </summary>
		public static bool MediaType2Erasable(IMAPI_MEDIA_PHYSICAL_TYPE mediaType)
		{
			// Returns true only for the rewritable and RAM types: CD-RW, DVD-RAM, DVD+RW, DVD-RW,
			// DVD+RW dual layer, HD DVD-RAM and BD-RE. Every read-only, write-once, unknown or
			// unlisted type returns false.
			switch (mediaType) {
			case IMAPI_MEDIA_PHYSICAL_TYPE.IMAPI_MEDIA_TYPE_UNKNOWN: {
				return false; 
			}
			case IMAPI_MEDIA_PHYSICAL_TYPE.IMAPI_MEDIA_TYPE_CDROM: {
				return false; 
			}
			case IMAPI_MEDIA_PHYSICAL_TYPE.IMAPI_MEDIA_TYPE_CDR: {
				return false; 
			}
			case IMAPI_MEDIA_PHYSICAL_TYPE.IMAPI_MEDIA_TYPE_CDRW: {
				return true; 
			}
			case IMAPI_MEDIA_PHYSICAL_TYPE.IMAPI_MEDIA_TYPE_DVDROM: {
				return false; 
			}
			case IMAPI_MEDIA_PHYSICAL_TYPE.IMAPI_MEDIA_TYPE_DVDRAM: {
				return true; 
			}
			case IMAPI_MEDIA_PHYSICAL_TYPE.IMAPI_MEDIA_TYPE_DVDPLUSR: {
				return false; 
			}
			case IMAPI_MEDIA_PHYSICAL_TYPE.IMAPI_MEDIA_TYPE_DVDPLUSRW: {
				return true;
			}
			case IMAPI_MEDIA_PHYSICAL_TYPE.IMAPI_MEDIA_TYPE_DVDPLUSR_DUALLAYER: {
				return false; 
			}
			case IMAPI_MEDIA_PHYSICAL_TYPE.IMAPI_MEDIA_TYPE_DVDDASHR: {
				return false; 
			}
			case IMAPI_MEDIA_PHYSICAL_TYPE.IMAPI_MEDIA_TYPE_DVDDASHRW: {
				return true; 
			}
			case IMAPI_MEDIA_PHYSICAL_TYPE.IMAPI_MEDIA_TYPE_DVDDASHR_DUALLAYER: {
				return false; 
			}
			case IMAPI_MEDIA_PHYSICAL_TYPE.IMAPI_MEDIA_TYPE_DISK: {
				return false; 
			}
			case IMAPI_MEDIA_PHYSICAL_TYPE.IMAPI_MEDIA_TYPE_DVDPLUSRW_DUALLAYER: {
				return true; 
			}
			case IMAPI_MEDIA_PHYSICAL_TYPE.IMAPI_MEDIA_TYPE_HDDVDROM: {
				return false; 
			}
			case IMAPI_MEDIA_PHYSICAL_TYPE.IMAPI_MEDIA_TYPE_HDDVDR: {
				return false; 
			}
			case IMAPI_MEDIA_PHYSICAL_TYPE.IMAPI_MEDIA_TYPE_HDDVDRAM: {
				return true; 
			}
			case IMAPI_MEDIA_PHYSICAL_TYPE.IMAPI_MEDIA_TYPE_BDROM: {
				return false; 
			}
			case IMAPI_MEDIA_PHYSICAL_TYPE.IMAPI_MEDIA_TYPE_BDR: {
				return false; 
			}
			case IMAPI_MEDIA_PHYSICAL_TYPE.IMAPI_MEDIA_TYPE_BDRE: {
				return true;
			}
			default: {
				return false; 
			}
			}
		}

		/// <summary>
		/// Goes through DiscKind, so every media type of one family gets the same rate. For
		/// example, DVDPLUSR maps to DVD and then to 680, and an unknown type maps to None and then
		/// to 1.
		/// </summary>
		public static int MediaType2SectorPerSecondForX1(IMAPI_MEDIA_PHYSICAL_TYPE mediaType)
		{
			return DiscKind2SectorPerSecondForX1(MediaType2DiscKind(mediaType));
		}
		
		/// <summary>
		/// Returns the per-X1 rate for each family. None and unlisted values give 1 rather than 0,
		/// so a caller dividing by the result never divides by zero.
		/// </summary>
		public static int DiscKind2SectorPerSecondForX1(DiscKind kind)
		{
			switch (kind) {
			case DiscKind.None: {
				return 1;
			}
			case DiscKind.CD: {
				return 75;
			}
			case DiscKind.DVD: {
				return 680;
			}
			case DiscKind.BluRay: {
					return 3400;
			}
			case DiscKind.ImageVirtualDrive: {
				// ImageVirtualDrive uses the CD rate here, although DiscKind2MediaType maps it to
				// a DVD type.
				return 75;
			}
			default: {
				return 1;
			}

			}
		}

		public static char DriveMaskToLetter(int mask)
		{
			// The position of the highest set bit indexes this 26-letter table.
			string drives = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";

			// The loop counts how many times the mask can be halved, which gives the position of
			// its highest set bit. For mask 4 (bit 2), rest goes 2, 1, 0 and cnt ends at 2, giving
			// 'C'. When several bits are set, only the highest one counts, and a mask of 0 or 1
			// gives 'A'.
			int cnt = 0, rest = mask / 2;

			while (rest != 0) {
				rest = rest / 2;
				cnt++;
			}

			// A highest set bit at position 26 or above gives cnt of 26 or more, for example mask
			// 1 << 26, and yields '?'. Negative masks shrink toward zero with C# integer division,
			// so -4 gives 'C' and int.MinValue gives '?'.
			if (cnt < drives.Length) {
				return drives[cnt];
			} else {
				return '?';
			}
		}
		
		/// <summary>
		/// 指定したパスのドライブの空き領域 
		/// </summary>
		public static ulong getFreeSpace(string path)
		{
			// An empty or null path returns 0, the same value as a failed API call. A result of 0
			// therefore does not tell a full volume apart from an error.
			if (string.IsNullOrEmpty(path)) {
				return 0;
			}
			ulong freeBytesAvailable, totalNumberOfBytes, totalNumberOfFreeBytes; 
			// Keeps everything before the last backslash: "C:\dir\a.iso" becomes "C:\dir" and
			// "C:\a.iso" becomes "C:". A path with no backslash makes LastIndexOf return -1, and
			// Substring then throws ArgumentOutOfRangeException instead of returning 0.
			string drv = path.Substring(0, path.LastIndexOf('\\'));
			// GetDiskFreeSpaceEx accepts any directory and reports figures for the volume holding
			// it. A false result, such as for a missing directory, is turned into 0.
			if (!GetDiskFreeSpaceEx(drv, out freeBytesAvailable, 
			                        out totalNumberOfBytes, out totalNumberOfFreeBytes)) {
				return 0;
			}
			// Returns the volume's total free bytes, not freeBytesAvailable, which can be smaller
			// when the calling user has a quota.
			return totalNumberOfFreeBytes;		
		}
		
		/// <summary>
		/// 指定したパスのドライブの全体領域 
		/// </summary>
		public static ulong getFullSpace(string path)
		{
			// Parses the path and handles failure exactly as getFreeSpace does, but returns the
			// volume's total capacity.
			if (string.IsNullOrEmpty(path)) {
				return 0;
			}
			ulong freeBytesAvailable, totalNumberOfBytes, totalNumberOfFreeBytes; 
			string drv = path.Substring(0, path.LastIndexOf('\\'));
			if (!GetDiskFreeSpaceEx(drv, out freeBytesAvailable, 
			                        out totalNumberOfBytes, out totalNumberOfFreeBytes)) {
				return 0;
			}
			return totalNumberOfBytes;		
		}
		
		/// <summary>
		/// P/Invoke into kernel32. CharSet.Auto selects the Unicode entry point on current Windows,
		/// and the three out ulong parameters receive the 64-bit byte counts. SetLastError keeps
		/// the failure code available through Marshal.GetLastWin32Error.
		/// </summary>
		[DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		static extern bool GetDiskFreeSpaceEx(string lpDirectoryName, 
		                                      out ulong lpFreeBytesAvailable, 
		                                      out ulong lpTotalNumberOfBytes,
		                                      out ulong lpTotalNumberOfFreeBytes);

		/// <summary>
		/// Maps each family to a read-only media type: CD gives CDROM, BluRay gives BDROM, and None
		/// or unlisted kinds give UNKNOWN. ImageVirtualDrive shares DVDROM with DVD, so it does not
		/// survive a round trip. MediaType2DiscKind(DiscKind2MediaType(ImageVirtualDrive)) is DVD,
		/// and its rate through MediaType2SectorPerSecondForX1 is 680 rather than the 75 that
		/// DiscKind2SectorPerSecondForX1 gives directly.
		/// </summary>
		public static IMAPI_MEDIA_PHYSICAL_TYPE DiscKind2MediaType(DiscKind value)
		{
			switch (value) {
			default: {
				return IMAPI_MEDIA_PHYSICAL_TYPE.IMAPI_MEDIA_TYPE_UNKNOWN; 
			}
			case DiscKind.None: {
					return IMAPI_MEDIA_PHYSICAL_TYPE.IMAPI_MEDIA_TYPE_UNKNOWN;
			}
			case DiscKind.DVD: 
			case DiscKind.ImageVirtualDrive: {
					return IMAPI_MEDIA_PHYSICAL_TYPE.IMAPI_MEDIA_TYPE_DVDROM;
			}
			case DiscKind.CD: {
					return IMAPI_MEDIA_PHYSICAL_TYPE.IMAPI_MEDIA_TYPE_CDROM;
			}
			case DiscKind.BluRay: {
					return IMAPI_MEDIA_PHYSICAL_TYPE.IMAPI_MEDIA_TYPE_BDROM;
			}
			}
		}
	}
}
