using Sytemex.V1.Base;

namespace Sytemex.V1.Domain
{
    /// <summary>
    /// Snapshot of a write or verification progress event, sent by value.
    /// </summary>
    public struct ProcessStatus
    {
        public string statusMessage;	// IDiscWrite2::Write status message.
        public long elapsedTime;		// Seconds elapsed.
        public long remainingTime;		// Seconds remaining.
        public long totalTime;			// Total seconds.
        public IMAPI_FORMAT2_DATA_WRITE_ACTION writeAction;	// Current action.
        /// <summary>
        /// startLba and sectorCount together bound the rewritable range that lastReadLba and
        /// lastWrittenLba are measured beyond.
        /// </summary>
        public long startLba;			// First rewriteable sector of the image.
        public long sectorCount;		// Rewritable sectors in the image.
        public long lastReadLba;		// Last read sector beyond cached rewritable range.
        public long lastWrittenLba;		// Last written sector beyond rewritable range.
        /// <summary>
        /// Expected to hold usedSystemBuffer plus freeSystemBuffer as reported.
        /// </summary>
        public long totalSystemBuffer;	// System's cache size.
        public long usedSystemBuffer;	// Amount of cache used.
        public long freeSystemBuffer;	// Free cache space.
        /// <summary>
        /// copiedSectors against totalSectors gives verification progress, for example 500 of 2000
        /// is 25 percent.
        /// </summary>
        public long copiedSectors;		// Number of sectors copied (Verification only).
        public long totalSectors;		// Total sectors to verify.
    }
}
