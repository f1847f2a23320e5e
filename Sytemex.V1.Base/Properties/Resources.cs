/*
 * Gives static, strongly typed access to the string table embedded in this assembly under the base
 * name Sytemex.V1.Base.Properties.Resources. Every string property reads through the lazily built
 * ResourceManager getter and passes the shared static culture field, so the first property read
 * anywhere creates the manager and later reads reuse it. Setting Culture changes which localized
 * variant all later reads return, on every thread, because the field is static. No string is
 * cached here: each read is a fresh lookup by a fixed key, and a key with no entry yields null
 * rather than an exception.
 */
namespace Sytemex.V1.Base.Properties {
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и пр.
    /// </summary>
    // Этот класс создан автоматически классом StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        /// <summary>
        /// Cached manager shared by all string properties; it stays null until the first read of
        /// the ResourceManager property, and only that getter assigns it, so code should go through
        /// the getter rather than this field.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Culture handed to every GetString call below. It starts as null, and a null culture
        /// makes ResourceManager resolve against the calling thread's CurrentUICulture at the
        /// moment of each lookup. A non-null value overrides that for all threads, since the field
        /// is static.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        /// <summary>
        /// Every member is static, so no instance is needed for any lookup. This empty internal
        /// constructor creates nothing and touches no state; the attribute only silences the
        /// analysis warning about code that is never called.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, использованный этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            // Lazy initialization: the first access builds the manager and stores it, and later
            // accesses return the stored one. ReferenceEquals tests for null by identity, so no
            // overloaded equality operator is involved. There is no lock, so two threads hitting
            // the first access together can each build a manager; the later assignment is the one
            // kept, and both read the same embedded data.
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name must match the embedded resource's manifest name exactly,
                    // including namespace and casing. A mismatch does not fail here;
                    // ResourceManager loads lazily, so it surfaces as a
                    // MissingManifestResourceException on the first GetString. Passing this
                    // class's assembly makes it the main assembly, and satellite assemblies for
                    // other cultures are probed relative to it.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Sytemex.V1.Base.Properties.Resources", typeof(Resources).Assembly);
                    // The manager is built in a local first, so the field only ever holds a fully
                    // constructed instance, never a partly initialized one.
                    resourceMan = temp;
                }
                // After the first call this is the only step taken, so later property reads cost
                // one null check plus the lookup itself.
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Перезаписывает свойство CurrentUICulture текущего потока для всех
        ///   обращений к ресурсу с помощью этого класса ресурса.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                // Returns null until something assigns a culture, which means lookups are
                // following each thread's CurrentUICulture rather than a fixed culture.
                return resourceCulture;
            }
            set {
                // A value set here takes effect on the very next property read, because no string
                // is cached in this class. Example: after Culture is set to ru-RU, a read looks
                // for the key in ru-RU resources, then in the parent culture ru, then in the
                // neutral resources. Assigning null again returns to per-thread UI culture
                // lookups.
                resourceCulture = value;
            }
        }
        
        /// <summary>
        /// The DiscKind keys start here. Each property issues a new GetString with the fixed key
        /// and the shared culture on every read. The key literal is what matters for lookup, and
        /// the match is case-sensitive because the manager's IgnoreCase stays at its default false.
        /// Renaming the property leaves lookups unchanged, while editing the literal without a
        /// matching entry makes the property return null.
        /// </summary>
        internal static string DiscKindBluRay {
            get {
                // Trace: with Culture left null and a thread UI culture of de-DE, this read
                // searches de-DE, then de, then the neutral table for the key, and returns the
                // first match found. If the entry exists but holds a non-string object, GetString
                // throws InvalidOperationException.
                return ResourceManager.GetString("DiscKindBluRay", resourceCulture);
            }
        }
        
        /// <summary>
        /// Same lookup pattern as the neighbouring DiscKind entries; only the key literal differs.
        /// </summary>
        internal static string DiscKindCD {
            get {
                return ResourceManager.GetString("DiscKindCD", resourceCulture);
            }
        }
        
        internal static string DiscKindDVD {
            get {
                return ResourceManager.GetString("DiscKindDVD", resourceCulture);
            }
        }
        
        internal static string DiscKindImageVirtualDrive {
            get {
                return ResourceManager.GetString("DiscKindImageVirtualDrive", resourceCulture);
            }
        }
        
        /// <summary>
        /// A key whose name suggests an absent value is still an ordinary entry, and is looked up
        /// like any other.
        /// </summary>
        internal static string DiscKindNone {
            get {
                return ResourceManager.GetString("DiscKindNone", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is a separate entry from the other Unknown keys further down. Each has its own key,
        /// and nothing here maps one to another.
        /// </summary>
        internal static string DiscKindUnknown {
            get {
                return ResourceManager.GetString("DiscKindUnknown", resourceCulture);
            }
        }
        
        /// <summary>
        /// The E_IMAPI_ keys begin here. Property names match their key literals character for
        /// character, capitals and underscores included. Nothing in this class turns a numeric code
        /// into a key; a caller must pick the matching property itself.
        /// </summary>
        internal static string E_IMAPI_BURN_VERIFICATION_FAILED {
            get {
                return ResourceManager.GetString("E_IMAPI_BURN_VERIFICATION_FAILED", resourceCulture);
            }
        }
        
        /// <summary>
        /// The DF2DATA subgroup is a run of independent keys sharing a prefix. The prefix plays no
        /// part in lookup; each property fetches exactly one entry.
        /// </summary>
        internal static string E_IMAPI_DF2DATA_CLIENT_NAME_IS_NOT_VALID {
            get {
                return ResourceManager.GetString("E_IMAPI_DF2DATA_CLIENT_NAME_IS_NOT_VALID", resourceCulture);
            }
        }
        
        /// <summary>
        /// The string is returned exactly as stored, and no formatting or argument substitution is
        /// applied here. Any composition with runtime values is left to the caller.
        /// </summary>
        internal static string E_IMAPI_DF2DATA_INVALID_MEDIA_STATE {
            get {
                return ResourceManager.GetString("E_IMAPI_DF2DATA_INVALID_MEDIA_STATE", resourceCulture);
            }
        }
        
        internal static string E_IMAPI_DF2DATA_MEDIA_IS_NOT_SUPPORTED {
            get {
                return ResourceManager.GetString("E_IMAPI_DF2DATA_MEDIA_IS_NOT_SUPPORTED", resourceCulture);
            }
        }
        
        internal static string E_IMAPI_DF2DATA_MEDIA_NOT_BLANK {
            get {
                return ResourceManager.GetString("E_IMAPI_DF2DATA_MEDIA_NOT_BLANK", resourceCulture);
            }
        }
        
        internal static string E_IMAPI_DF2DATA_RECORDER_NOT_SUPPORTED {
            get {
                return ResourceManager.GetString("E_IMAPI_DF2DATA_RECORDER_NOT_SUPPORTED", resourceCulture);
            }
        }
        
        internal static string E_IMAPI_DF2DATA_STREAM_NOT_SUPPORTED {
            get {
                return ResourceManager.GetString("E_IMAPI_DF2DATA_STREAM_NOT_SUPPORTED", resourceCulture);
            }
        }
        
        /// <summary>
        /// A long key is still looked up verbatim. A single character changed in the literal breaks
        /// the match, and the property then returns null.
        /// </summary>
        internal static string E_IMAPI_DF2DATA_STREAM_TOO_LARGE_FOR_CURRENT_MEDIA {
            get {
                return ResourceManager.GetString("E_IMAPI_DF2DATA_STREAM_TOO_LARGE_FOR_CURRENT_MEDIA", resourceCulture);
            }
        }
        
        internal static string E_IMAPI_DF2DATA_WRITE_IN_PROGRESS {
            get {
                return ResourceManager.GetString("E_IMAPI_DF2DATA_WRITE_IN_PROGRESS", resourceCulture);
            }
        }
        
        internal static string E_IMAPI_DF2DATA_WRITE_NOT_IN_PROGRESS {
            get {
                return ResourceManager.GetString("E_IMAPI_DF2DATA_WRITE_NOT_IN_PROGRESS", resourceCulture);
            }
        }
        
        /// <summary>
        /// The DF2RAW subgroup begins. Several of its keys share suffixes with DF2DATA and DF2TAO
        /// keys, but each prefixed key is a distinct entry, so the texts may differ per prefix.
        /// </summary>
        internal static string E_IMAPI_DF2RAW_CLIENT_NAME_IS_NOT_VALID {
            get {
                return ResourceManager.GetString("E_IMAPI_DF2RAW_CLIENT_NAME_IS_NOT_VALID", resourceCulture);
            }
        }
        
        internal static string E_IMAPI_DF2RAW_DATA_BLOCK_TYPE_NOT_SUPPORTED {
            get {
                return ResourceManager.GetString("E_IMAPI_DF2RAW_DATA_BLOCK_TYPE_NOT_SUPPORTED", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key and the DF2TAO key of the same suffix are fetched separately; changing one
        /// entry's text does not affect the other.
        /// </summary>
        internal static string E_IMAPI_DF2RAW_MEDIA_IS_NOT_BLANK {
            get {
                return ResourceManager.GetString("E_IMAPI_DF2RAW_MEDIA_IS_NOT_BLANK", resourceCulture);
            }
        }
        
        internal static string E_IMAPI_DF2RAW_MEDIA_IS_NOT_PREPARED {
            get {
                return ResourceManager.GetString("E_IMAPI_DF2RAW_MEDIA_IS_NOT_PREPARED", resourceCulture);
            }
        }
        
        internal static string E_IMAPI_DF2RAW_MEDIA_IS_NOT_SUPPORTED {
            get {
                return ResourceManager.GetString("E_IMAPI_DF2RAW_MEDIA_IS_NOT_SUPPORTED", resourceCulture);
            }
        }
        
        internal static string E_IMAPI_DF2RAW_MEDIA_IS_PREPARED {
            get {
                return ResourceManager.GetString("E_IMAPI_DF2RAW_MEDIA_IS_PREPARED", resourceCulture);
            }
        }
        
        /// <summary>
        /// Independent of E_IMAPI_RECORDER_REQUIRED below; the two names overlap but resolve to
        /// separate keys.
        /// </summary>
        internal static string E_IMAPI_DF2RAW_NO_RECORDER_SPECIFIED {
            get {
                return ResourceManager.GetString("E_IMAPI_DF2RAW_NO_RECORDER_SPECIFIED", resourceCulture);
            }
        }
        
        internal static string E_IMAPI_DF2RAW_NOT_ENOUGH_SPACE {
            get {
                return ResourceManager.GetString("E_IMAPI_DF2RAW_NOT_ENOUGH_SPACE", resourceCulture);
            }
        }
        
        internal static string E_IMAPI_DF2RAW_RECORDER_NOT_SUPPORTED {
            get {
                return ResourceManager.GetString("E_IMAPI_DF2RAW_RECORDER_NOT_SUPPORTED", resourceCulture);
            }
        }
        
        internal static string E_IMAPI_DF2RAW_STREAM_LEADIN_TOO_SHORT {
            get {
                return ResourceManager.GetString("E_IMAPI_DF2RAW_STREAM_LEADIN_TOO_SHORT", resourceCulture);
            }
        }
        
        internal static string E_IMAPI_DF2RAW_STREAM_NOT_SUPPORTED {
            get {
                return ResourceManager.GetString("E_IMAPI_DF2RAW_STREAM_NOT_SUPPORTED", resourceCulture);
            }
        }
        
        internal static string E_IMAPI_DF2RAW_WRITE_IN_PROGRESS {
            get {
                return ResourceManager.GetString("E_IMAPI_DF2RAW_WRITE_IN_PROGRESS", resourceCulture);
            }
        }
        
        internal static string E_IMAPI_DF2RAW_WRITE_NOT_IN_PROGRESS {
            get {
                return ResourceManager.GetString("E_IMAPI_DF2RAW_WRITE_NOT_IN_PROGRESS", resourceCulture);
            }
        }
        
        /// <summary>
        /// The DF2TAO subgroup begins and has the most members of the prefixed groups. Like the
        /// others, each property reads its key on demand with the shared culture.
        /// </summary>
        internal static string E_IMAPI_DF2TAO_CLIENT_NAME_IS_NOT_VALID {
            get {
                return ResourceManager.GetString("E_IMAPI_DF2TAO_CLIENT_NAME_IS_NOT_VALID", resourceCulture);
            }
        }
        
        /// <summary>
        /// Same pattern as every other property. A culture without this key falls back through
        /// parent cultures to the neutral table before yielding null.
        /// </summary>
        internal static string E_IMAPI_DF2TAO_INVALID_ISRC {
            get {
                return ResourceManager.GetString("E_IMAPI_DF2TAO_INVALID_ISRC", resourceCulture);
            }
        }
        
        internal static string E_IMAPI_DF2TAO_INVALID_MCN {
            get {
                return ResourceManager.GetString("E_IMAPI_DF2TAO_INVALID_MCN", resourceCulture);
            }
        }
        
        internal static string E_IMAPI_DF2TAO_MEDIA_IS_NOT_BLANK {
            get {
                return ResourceManager.GetString("E_IMAPI_DF2TAO_MEDIA_IS_NOT_BLANK", resourceCulture);
            }
        }
        
        internal static string E_IMAPI_DF2TAO_MEDIA_IS_NOT_PREPARED {
            get {
                return ResourceManager.GetString("E_IMAPI_DF2TAO_MEDIA_IS_NOT_PREPARED", resourceCulture);
            }
        }
        
        internal static string E_IMAPI_DF2TAO_MEDIA_IS_NOT_SUPPORTED {
            get {
                return ResourceManager.GetString("E_IMAPI_DF2TAO_MEDIA_IS_NOT_SUPPORTED", resourceCulture);
            }
        }
        
        internal static string E_IMAPI_DF2TAO_MEDIA_IS_PREPARED {
            get {
                return ResourceManager.GetString("E_IMAPI_DF2TAO_MEDIA_IS_PREPARED", resourceCulture);
            }
        }
        
        internal static string E_IMAPI_DF2TAO_NO_RECORDER_SPECIFIED {
            get {
                return ResourceManager.GetString("E_IMAPI_DF2TAO_NO_RECORDER_SPECIFIED", resourceCulture);
            }
        }
        
        internal static string E_IMAPI_DF2TAO_NOT_ENOUGH_SPACE {
            get {
                return ResourceManager.GetString("E_IMAPI_DF2TAO_NOT_ENOUGH_SPACE", resourceCulture);
            }
        }
        
        /// <summary>
        /// Returned unchanged; this class adds no check of media state or any other condition
        /// before returning the text.
        /// </summary>
        internal static string E_IMAPI_DF2TAO_PROPERTY_FOR_BLANK_MEDIA_ONLY {
            get {
                return ResourceManager.GetString("E_IMAPI_DF2TAO_PROPERTY_FOR_BLANK_MEDIA_ONLY", resourceCulture);
            }
        }
        
        internal static string E_IMAPI_DF2TAO_RECORDER_NOT_SUPPORTED {
            get {
                return ResourceManager.GetString("E_IMAPI_DF2TAO_RECORDER_NOT_SUPPORTED", resourceCulture);
            }
        }
        
        internal static string E_IMAPI_DF2TAO_STREAM_NOT_SUPPORTED {
            get {
                return ResourceManager.GetString("E_IMAPI_DF2TAO_STREAM_NOT_SUPPORTED", resourceCulture);
            }
        }
        
        internal static string E_IMAPI_DF2TAO_TABLE_OF_CONTENTS_EMPTY_DISC {
            get {
                return ResourceManager.GetString("E_IMAPI_DF2TAO_TABLE_OF_CONTENTS_EMPTY_DISC", resourceCulture);
            }
        }
        
        internal static string E_IMAPI_DF2TAO_TRACK_LIMIT_REACHED {
            get {
                return ResourceManager.GetString("E_IMAPI_DF2TAO_TRACK_LIMIT_REACHED", resourceCulture);
            }
        }
        
        internal static string E_IMAPI_DF2TAO_WRITE_IN_PROGRESS {
            get {
                return ResourceManager.GetString("E_IMAPI_DF2TAO_WRITE_IN_PROGRESS", resourceCulture);
            }
        }
        
        internal static string E_IMAPI_DF2TAO_WRITE_NOT_IN_PROGRESS {
            get {
                return ResourceManager.GetString("E_IMAPI_DF2TAO_WRITE_NOT_IN_PROGRESS", resourceCulture);
            }
        }
        
        /// <summary>
        /// The ERASE subgroup begins. Its keys are read independently of the DF2 subgroups even
        /// where the suffixes repeat, as with the client-name key.
        /// </summary>
        internal static string E_IMAPI_ERASE_CLIENT_NAME_IS_NOT_VALID {
            get {
                return ResourceManager.GetString("E_IMAPI_ERASE_CLIENT_NAME_IS_NOT_VALID", resourceCulture);
            }
        }
        
        internal static string E_IMAPI_ERASE_DISC_INFORMATION_TOO_SMALL {
            get {
                return ResourceManager.GetString("E_IMAPI_ERASE_DISC_INFORMATION_TOO_SMALL", resourceCulture);
            }
        }
        
        internal static string E_IMAPI_ERASE_DRIVE_FAILED_ERASE_COMMAND {
            get {
                return ResourceManager.GetString("E_IMAPI_ERASE_DRIVE_FAILED_ERASE_COMMAND", resourceCulture);
            }
        }
        
        internal static string E_IMAPI_ERASE_DRIVE_FAILED_SPINUP_COMMAND {
            get {
                return ResourceManager.GetString("E_IMAPI_ERASE_DRIVE_FAILED_SPINUP_COMMAND", resourceCulture);
            }
        }
        
        internal static string E_IMAPI_ERASE_MEDIA_IS_NOT_ERASABLE {
            get {
                return ResourceManager.GetString("E_IMAPI_ERASE_MEDIA_IS_NOT_ERASABLE", resourceCulture);
            }
        }
        
        internal static string E_IMAPI_ERASE_MEDIA_IS_NOT_SUPPORTED {
            get {
                return ResourceManager.GetString("E_IMAPI_ERASE_MEDIA_IS_NOT_SUPPORTED", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key literal keeps its digits and letters exactly as written. Lookup compares the
        /// whole string, so the embedded part needs no special treatment.
        /// </summary>
        internal static string E_IMAPI_ERASE_MODE_PAGE_2A_TOO_SMALL {
            get {
                return ResourceManager.GetString("E_IMAPI_ERASE_MODE_PAGE_2A_TOO_SMALL", resourceCulture);
            }
        }
        
        internal static string E_IMAPI_ERASE_ONLY_ONE_RECORDER_SUPPORTED {
            get {
                return ResourceManager.GetString("E_IMAPI_ERASE_ONLY_ONE_RECORDER_SUPPORTED", resourceCulture);
            }
        }
        
        internal static string E_IMAPI_ERASE_RECORDER_IN_USE {
            get {
                return ResourceManager.GetString("E_IMAPI_ERASE_RECORDER_IN_USE", resourceCulture);
            }
        }
        
        internal static string E_IMAPI_ERASE_RECORDER_NOT_SUPPORTED {
            get {
                return ResourceManager.GetString("E_IMAPI_ERASE_RECORDER_NOT_SUPPORTED", resourceCulture);
            }
        }
        
        /// <summary>
        /// Only the text is fetched; this class measures no time and applies no timeout.
        /// </summary>
        internal static string E_IMAPI_ERASE_TOOK_LONGER_THAN_ONE_HOUR {
            get {
                return ResourceManager.GetString("E_IMAPI_ERASE_TOOK_LONGER_THAN_ONE_HOUR", resourceCulture);
            }
        }
        
        internal static string E_IMAPI_ERASE_UNEXPECTED_DRIVE_RESPONSE_DURING_ERASE {
            get {
                return ResourceManager.GetString("E_IMAPI_ERASE_UNEXPECTED_DRIVE_RESPONSE_DURING_ERASE", resourceCulture);
            }
        }
        
        /// <summary>
        /// A stand-alone key with no subgroup prefix after E_IMAPI_; lookup works like the rest.
        /// </summary>
        internal static string E_IMAPI_LOSS_OF_STREAMING {
            get {
                return ResourceManager.GetString("E_IMAPI_LOSS_OF_STREAMING", resourceCulture);
            }
        }
        
        /// <summary>
        /// The RAW_IMAGE subgroup begins. These keys are read with the same shared culture, so a
        /// culture change applies to them at once too.
        /// </summary>
        internal static string E_IMAPI_RAW_IMAGE_INSUFFICIENT_SPACE {
            get {
                return ResourceManager.GetString("E_IMAPI_RAW_IMAGE_INSUFFICIENT_SPACE", resourceCulture);
            }
        }
        
        internal static string E_IMAPI_RAW_IMAGE_IS_READ_ONLY {
            get {
                return ResourceManager.GetString("E_IMAPI_RAW_IMAGE_IS_READ_ONLY", resourceCulture);
            }
        }
        
        internal static string E_IMAPI_RAW_IMAGE_NO_TRACKS {
            get {
                return ResourceManager.GetString("E_IMAPI_RAW_IMAGE_NO_TRACKS", resourceCulture);
            }
        }
        
        internal static string E_IMAPI_RAW_IMAGE_SECTOR_TYPE_NOT_SUPPORTED {
            get {
                return ResourceManager.GetString("E_IMAPI_RAW_IMAGE_SECTOR_TYPE_NOT_SUPPORTED", resourceCulture);
            }
        }
        
        internal static string E_IMAPI_RAW_IMAGE_TOO_MANY_TRACK_INDEXES {
            get {
                return ResourceManager.GetString("E_IMAPI_RAW_IMAGE_TOO_MANY_TRACK_INDEXES", resourceCulture);
            }
        }
        
        internal static string E_IMAPI_RAW_IMAGE_TOO_MANY_TRACKS {
            get {
                return ResourceManager.GetString("E_IMAPI_RAW_IMAGE_TOO_MANY_TRACKS", resourceCulture);
            }
        }
        
        internal static string E_IMAPI_RAW_IMAGE_TRACK_INDEX_NOT_FOUND {
            get {
                return ResourceManager.GetString("E_IMAPI_RAW_IMAGE_TRACK_INDEX_NOT_FOUND", resourceCulture);
            }
        }
        
        /// <summary>
        /// A fixed key literal; it carries no value or parameter, and the text is returned as
        /// stored.
        /// </summary>
        internal static string E_IMAPI_RAW_IMAGE_TRACK_INDEX_OFFSET_ZERO_CANNOT_BE_CLEARED {
            get {
                return ResourceManager.GetString("E_IMAPI_RAW_IMAGE_TRACK_INDEX_OFFSET_ZERO_CANNOT_BE_CLEARED", resourceCulture);
            }
        }
        
        internal static string E_IMAPI_RAW_IMAGE_TRACK_TOO_CLOSE_TO_OTHER_INDEX {
            get {
                return ResourceManager.GetString("E_IMAPI_RAW_IMAGE_TRACK_TOO_CLOSE_TO_OTHER_INDEX", resourceCulture);
            }
        }
        
        internal static string E_IMAPI_RAW_IMAGE_TRACKS_ALREADY_ADDED {
            get {
                return ResourceManager.GetString("E_IMAPI_RAW_IMAGE_TRACKS_ALREADY_ADDED", resourceCulture);
            }
        }
        
        /// <summary>
        /// The RECORDER subgroup begins. Its client-name key is again separate from the
        /// same-suffixed keys in the DF2DATA, DF2RAW, DF2TAO and ERASE subgroups.
        /// </summary>
        internal static string E_IMAPI_RECORDER_CLIENT_NAME_IS_NOT_VALID {
            get {
                return ResourceManager.GetString("E_IMAPI_RECORDER_CLIENT_NAME_IS_NOT_VALID", resourceCulture);
            }
        }
        
        internal static string E_IMAPI_RECORDER_COMMAND_TIMEOUT {
            get {
                return ResourceManager.GetString("E_IMAPI_RECORDER_COMMAND_TIMEOUT", resourceCulture);
            }
        }
        
        internal static string E_IMAPI_RECORDER_DVD_STRUCTURE_NOT_PRESENT {
            get {
                return ResourceManager.GetString("E_IMAPI_RECORDER_DVD_STRUCTURE_NOT_PRESENT", resourceCulture);
            }
        }
        
        internal static string E_IMAPI_RECORDER_FEATURE_IS_NOT_CURRENT {
            get {
                return ResourceManager.GetString("E_IMAPI_RECORDER_FEATURE_IS_NOT_CURRENT", resourceCulture);
            }
        }
        
        internal static string E_IMAPI_RECORDER_GET_CONFIGURATION_NOT_SUPPORTED {
            get {
                return ResourceManager.GetString("E_IMAPI_RECORDER_GET_CONFIGURATION_NOT_SUPPORTED", resourceCulture);
            }
        }
        
        internal static string E_IMAPI_RECORDER_INVALID_MODE_PARAMETERS {
            get {
                return ResourceManager.GetString("E_IMAPI_RECORDER_INVALID_MODE_PARAMETERS", resourceCulture);
            }
        }
        
        internal static string E_IMAPI_RECORDER_INVALID_RESPONSE_FROM_DEVICE {
            get {
                return ResourceManager.GetString("E_IMAPI_RECORDER_INVALID_RESPONSE_FROM_DEVICE", resourceCulture);
            }
        }
        
        internal static string E_IMAPI_RECORDER_LOCKED {
            get {
                return ResourceManager.GetString("E_IMAPI_RECORDER_LOCKED", resourceCulture);
            }
        }
        
        internal static string E_IMAPI_RECORDER_MEDIA_BECOMING_READY {
            get {
                return ResourceManager.GetString("E_IMAPI_RECORDER_MEDIA_BECOMING_READY", resourceCulture);
            }
        }
        
        internal static string E_IMAPI_RECORDER_MEDIA_BUSY {
            get {
                return ResourceManager.GetString("E_IMAPI_RECORDER_MEDIA_BUSY", resourceCulture);
            }
        }
        
        internal static string E_IMAPI_RECORDER_MEDIA_FORMAT_IN_PROGRESS {
            get {
                return ResourceManager.GetString("E_IMAPI_RECORDER_MEDIA_FORMAT_IN_PROGRESS", resourceCulture);
            }
        }
        
        internal static string E_IMAPI_RECORDER_MEDIA_INCOMPATIBLE {
            get {
                return ResourceManager.GetString("E_IMAPI_RECORDER_MEDIA_INCOMPATIBLE", resourceCulture);
            }
        }
        
        /// <summary>
        /// As with any property here, a missing entry in every searched culture gives null, so
        /// callers showing this text should expect null.
        /// </summary>
        internal static string E_IMAPI_RECORDER_MEDIA_NO_MEDIA {
            get {
                return ResourceManager.GetString("E_IMAPI_RECORDER_MEDIA_NO_MEDIA", resourceCulture);
            }
        }
        
        internal static string E_IMAPI_RECORDER_MEDIA_SPEED_MISMATCH {
            get {
                return ResourceManager.GetString("E_IMAPI_RECORDER_MEDIA_SPEED_MISMATCH", resourceCulture);
            }
        }
        
        internal static string E_IMAPI_RECORDER_MEDIA_UPSIDE_DOWN {
            get {
                return ResourceManager.GetString("E_IMAPI_RECORDER_MEDIA_UPSIDE_DOWN", resourceCulture);
            }
        }
        
        internal static string E_IMAPI_RECORDER_MEDIA_WRITE_PROTECTED {
            get {
                return ResourceManager.GetString("E_IMAPI_RECORDER_MEDIA_WRITE_PROTECTED", resourceCulture);
            }
        }
        
        internal static string E_IMAPI_RECORDER_NO_SUCH_FEATURE {
            get {
                return ResourceManager.GetString("E_IMAPI_RECORDER_NO_SUCH_FEATURE", resourceCulture);
            }
        }
        
        internal static string E_IMAPI_RECORDER_NO_SUCH_MODE_PAGE {
            get {
                return ResourceManager.GetString("E_IMAPI_RECORDER_NO_SUCH_MODE_PAGE", resourceCulture);
            }
        }
        
        internal static string E_IMAPI_RECORDER_REQUIRED {
            get {
                return ResourceManager.GetString("E_IMAPI_RECORDER_REQUIRED", resourceCulture);
            }
        }
        
        /// <summary>
        /// The last E_IMAPI_ key. The properties are laid out in the sort order of their names, but
        /// order has no effect on lookup, and a new property can go anywhere in the class.
        /// </summary>
        internal static string E_IMAPI_UNEXPECTED_RESPONSE_FROM_DEVICE {
            get {
                return ResourceManager.GetString("E_IMAPI_UNEXPECTED_RESPONSE_FROM_DEVICE", resourceCulture);
            }
        }
        
        /// <summary>
        /// The Exception-prefixed keys hold text only. Reading them creates and throws nothing;
        /// callers construct any exception themselves.
        /// </summary>
        internal static string ExceptionCanceled {
            get {
                return ResourceManager.GetString("ExceptionCanceled", resourceCulture);
            }
        }
        
        internal static string ExceptionTypeEmptyProject {
            get {
                return ResourceManager.GetString("ExceptionTypeEmptyProject", resourceCulture);
            }
        }
        
        /// <summary>
        /// A single key read with the shared culture. No speed value is computed here; the stored
        /// text is returned as it is.
        /// </summary>
        internal static string FastestSupportedSpeed {
            get {
                return ResourceManager.GetString("FastestSupportedSpeed", resourceCulture);
            }
        }
        
        /// <summary>
        /// Files and Folders are separate keys. This class applies no pluralization or count
        /// formatting to them.
        /// </summary>
        internal static string Files {
            get {
                return ResourceManager.GetString("Files", resourceCulture);
            }
        }
        
        internal static string Folders {
            get {
                return ResourceManager.GetString("Folders", resourceCulture);
            }
        }
        
        /// <summary>
        /// The ProcessKind keys begin. Each name in the group maps one-to-one to a key of the same
        /// spelling. No enum appears in this class, so any mapping from values to these properties
        /// lives with the caller.
        /// </summary>
        internal static string ProcessKindBackup {
            get {
                return ResourceManager.GetString("ProcessKindBackup", resourceCulture);
            }
        }
        
        internal static string ProcessKindDetecting {
            get {
                return ResourceManager.GetString("ProcessKindDetecting", resourceCulture);
            }
        }
        
        internal static string ProcessKindErasing {
            get {
                return ResourceManager.GetString("ProcessKindErasing", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looked up the same way as the rest of the group; the name implies no action in this
        /// class.
        /// </summary>
        internal static string ProcessKindExit {
            get {
                return ResourceManager.GetString("ProcessKindExit", resourceCulture);
            }
        }
        
        internal static string ProcessKindIsoCreating {
            get {
                return ResourceManager.GetString("ProcessKindIsoCreating", resourceCulture);
            }
        }
        
        internal static string ProcessKindIsoPreview {
            get {
                return ResourceManager.GetString("ProcessKindIsoPreview", resourceCulture);
            }
        }
        
        /// <summary>
        /// A separate entry from DiscKindNone and VerificationKindNone; the three share a suffix
        /// but are fetched independently.
        /// </summary>
        internal static string ProcessKindNone {
            get {
                return ResourceManager.GetString("ProcessKindNone", resourceCulture);
            }
        }
        
        internal static string ProcessKindReading {
            get {
                return ResourceManager.GetString("ProcessKindReading", resourceCulture);
            }
        }
        
        internal static string ProcessKindUnknown {
            get {
                return ResourceManager.GetString("ProcessKindUnknown", resourceCulture);
            }
        }
        
        internal static string ProcessKindWriting {
            get {
                return ResourceManager.GetString("ProcessKindWriting", resourceCulture);
            }
        }
        
        /// <summary>
        /// The ProjectViewKind keys begin. Singular and plural forms are distinct keys, each
        /// fetched by its own property, and no count-based choice between them is made here.
        /// </summary>
        internal static string ProjectViewKindDocument {
            get {
                return ResourceManager.GetString("ProjectViewKindDocument", resourceCulture);
            }
        }
        
        internal static string ProjectViewKindDocuments {
            get {
                return ResourceManager.GetString("ProjectViewKindDocuments", resourceCulture);
            }
        }
        
        internal static string ProjectViewKindFolder {
            get {
                return ResourceManager.GetString("ProjectViewKindFolder", resourceCulture);
            }
        }
        
        internal static string ProjectViewKindFolders {
            get {
                return ResourceManager.GetString("ProjectViewKindFolders", resourceCulture);
            }
        }
        
        internal static string ProjectViewKindProject {
            get {
                return ResourceManager.GetString("ProjectViewKindProject", resourceCulture);
            }
        }
        
        internal static string ProjectViewKindProjects {
            get {
                return ResourceManager.GetString("ProjectViewKindProjects", resourceCulture);
            }
        }
        
        /// <summary>
        /// Ends the ProjectViewKind keys; separate from the other Unknown keys in the class.
        /// </summary>
        internal static string ProjectViewKindUnknown {
            get {
                return ResourceManager.GetString("ProjectViewKindUnknown", resourceCulture);
            }
        }
        
        /// <summary>
        /// The S_IMAPI_ keys begin. This class treats them exactly like the E_IMAPI_ keys, with the
        /// same lookup and culture, and no distinction by prefix.
        /// </summary>
        internal static string S_IMAPI_BOTHADJUSTED {
            get {
                return ResourceManager.GetString("S_IMAPI_BOTHADJUSTED", resourceCulture);
            }
        }
        
        internal static string S_IMAPI_COMMAND_HAS_SENSE_DATA {
            get {
                return ResourceManager.GetString("S_IMAPI_COMMAND_HAS_SENSE_DATA", resourceCulture);
            }
        }
        
        internal static string S_IMAPI_RAW_IMAGE_TRACK_INDEX_ALREADY_EXISTS {
            get {
                return ResourceManager.GetString("S_IMAPI_RAW_IMAGE_TRACK_INDEX_ALREADY_EXISTS", resourceCulture);
            }
        }
        
        internal static string S_IMAPI_ROTATIONADJUSTED {
            get {
                return ResourceManager.GetString("S_IMAPI_ROTATIONADJUSTED", resourceCulture);
            }
        }
        
        internal static string S_IMAPI_SPEEDADJUSTED {
            get {
                return ResourceManager.GetString("S_IMAPI_SPEEDADJUSTED", resourceCulture);
            }
        }
        
        /// <summary>
        /// This entry and the DF2DATA, DF2RAW and DF2TAO keys ending in WRITE_NOT_IN_PROGRESS are
        /// all separate keys, so their texts are maintained separately.
        /// </summary>
        internal static string S_IMAPI_WRITE_NOT_IN_PROGRESS {
            get {
                return ResourceManager.GetString("S_IMAPI_WRITE_NOT_IN_PROGRESS", resourceCulture);
            }
        }
        
        /// <summary>
        /// The Size keys begin. Only the stored texts are returned; no byte count is converted or
        /// formatted here, and any combining with numbers happens in callers.
        /// </summary>
        internal static string SizeB {
            get {
                return ResourceManager.GetString("SizeB", resourceCulture);
            }
        }
        
        /// <summary>
        /// The properties are not in size order; each fetches its own key regardless of position.
        /// </summary>
        internal static string SizeGB {
            get {
                return ResourceManager.GetString("SizeGB", resourceCulture);
            }
        }
        
        internal static string SizeKB {
            get {
                return ResourceManager.GetString("SizeKB", resourceCulture);
            }
        }
        
        internal static string SizeMB {
            get {
                return ResourceManager.GetString("SizeMB", resourceCulture);
            }
        }
        
        /// <summary>
        /// The Type keys begin. Each property fetches a separate entry keyed by its exact name, and
        /// nothing here inspects a drive or medium to choose one.
        /// </summary>
        internal static string TypeBDR {
            get {
                return ResourceManager.GetString("TypeBDR", resourceCulture);
            }
        }
        
        internal static string TypeBDRE {
            get {
                return ResourceManager.GetString("TypeBDRE", resourceCulture);
            }
        }
        
        internal static string TypeBDROM {
            get {
                return ResourceManager.GetString("TypeBDROM", resourceCulture);
            }
        }
        
        internal static string TypeCDR {
            get {
                return ResourceManager.GetString("TypeCDR", resourceCulture);
            }
        }
        
        internal static string TypeCDROM {
            get {
                return ResourceManager.GetString("TypeCDROM", resourceCulture);
            }
        }
        
        internal static string TypeCDRW {
            get {
                return ResourceManager.GetString("TypeCDRW", resourceCulture);
            }
        }
        
        internal static string TypeDISK {
            get {
                return ResourceManager.GetString("TypeDISK", resourceCulture);
            }
        }
        
        /// <summary>
        /// Key literals keep the spellings used in the names, such as DASH and PLUS, so any new key
        /// for this group must be added with the identical literal.
        /// </summary>
        internal static string TypeDVDDASHR {
            get {
                return ResourceManager.GetString("TypeDVDDASHR", resourceCulture);
            }
        }
        
        /// <summary>
        /// The underscore before the suffix is part of the key literal, and the lookup must match
        /// it exactly.
        /// </summary>
        internal static string TypeDVDDASHR_DUALLAYER {
            get {
                return ResourceManager.GetString("TypeDVDDASHR_DUALLAYER", resourceCulture);
            }
        }
        
        internal static string TypeDVDDASHRW {
            get {
                return ResourceManager.GetString("TypeDVDDASHRW", resourceCulture);
            }
        }
        
        internal static string TypeDVDPLUSR {
            get {
                return ResourceManager.GetString("TypeDVDPLUSR", resourceCulture);
            }
        }
        
        internal static string TypeDVDPLUSR_DUALLAYER {
            get {
                return ResourceManager.GetString("TypeDVDPLUSR_DUALLAYER", resourceCulture);
            }
        }
        
        internal static string TypeDVDPLUSRW {
            get {
                return ResourceManager.GetString("TypeDVDPLUSRW", resourceCulture);
            }
        }
        
        internal static string TypeDVDPLUSRW_DUALLAYER {
            get {
                return ResourceManager.GetString("TypeDVDPLUSRW_DUALLAYER", resourceCulture);
            }
        }
        
        internal static string TypeDVDRAM {
            get {
                return ResourceManager.GetString("TypeDVDRAM", resourceCulture);
            }
        }
        
        internal static string TypeDVDROM {
            get {
                return ResourceManager.GetString("TypeDVDROM", resourceCulture);
            }
        }
        
        internal static string TypeHDDVDR {
            get {
                return ResourceManager.GetString("TypeHDDVDR", resourceCulture);
            }
        }
        
        internal static string TypeHDDVDRAM {
            get {
                return ResourceManager.GetString("TypeHDDVDRAM", resourceCulture);
            }
        }
        
        internal static string TypeHDDVDROM {
            get {
                return ResourceManager.GetString("TypeHDDVDROM", resourceCulture);
            }
        }
        
        /// <summary>
        /// Ends the Type keys. A caller with no matching Type property can use this one, but this
        /// class makes no such choice itself.
        /// </summary>
        internal static string TypeUnknown {
            get {
                return ResourceManager.GetString("TypeUnknown", resourceCulture);
            }
        }
        
        /// <summary>
        /// The VerificationKind keys begin. There are three of them, each fetched independently
        /// with the shared culture.
        /// </summary>
        internal static string VerificationKindFull {
            get {
                return ResourceManager.GetString("VerificationKindFull", resourceCulture);
            }
        }
        
        internal static string VerificationKindNone {
            get {
                return ResourceManager.GetString("VerificationKindNone", resourceCulture);
            }
        }
        
        internal static string VerificationKindQuick {
            get {
                return ResourceManager.GetString("VerificationKindQuick", resourceCulture);
            }
        }
        
        /// <summary>
        /// The WriteAction keys begin. Their suffixes are in capitals and underscores, and those
        /// are kept verbatim in the keys. The class holds no state machine; callers pick the
        /// property for the current step.
        /// </summary>
        internal static string WriteActionCALIBRATING_POWER {
            get {
                return ResourceManager.GetString("WriteActionCALIBRATING_POWER", resourceCulture);
            }
        }
        
        internal static string WriteActionCOMPLETED {
            get {
                return ResourceManager.GetString("WriteActionCOMPLETED", resourceCulture);
            }
        }
        
        internal static string WriteActionFINALIZATION {
            get {
                return ResourceManager.GetString("WriteActionFINALIZATION", resourceCulture);
            }
        }
        
        internal static string WriteActionFORMATTING_MEDIA {
            get {
                return ResourceManager.GetString("WriteActionFORMATTING_MEDIA", resourceCulture);
            }
        }
        
        internal static string WriteActionINITIALIZING_HARDWARE {
            get {
                return ResourceManager.GetString("WriteActionINITIALIZING_HARDWARE", resourceCulture);
            }
        }
        
        internal static string WriteActionVALIDATING_MEDIA {
            get {
                return ResourceManager.GetString("WriteActionVALIDATING_MEDIA", resourceCulture);
            }
        }
        
        internal static string WriteActionVERIFYING {
            get {
                return ResourceManager.GetString("WriteActionVERIFYING", resourceCulture);
            }
        }
        
        /// <summary>
        /// Last property in the class. New entries follow the same shape: a static getter calling
        /// GetString with its key literal and the shared culture field, so the Culture override
        /// applies to them too.
        /// </summary>
        internal static string WriteActionWRITING_DATA {
            get {
                return ResourceManager.GetString("WriteActionWRITING_DATA", resourceCulture);
            }
        }
    }
}
