/*
 * Contract for one disc drive. It reports drive and media state, runs write, erase, ISO and copy
 * jobs against a ProjectViewP, and reads window messages for media changes and progress. Each job
 * comes as a pair: a void _Thread method and a Boolean method.
 */
using System;
using System.Collections.Generic;
using Sytemex.V1.Base;

namespace Sytemex.V1.Domain
{
    public interface IDevice
    {
        String Id { get; }
        String Name { get; }
        DiscKind Type { get; }
        DiscKind MediaType { get; set; }
        /// <summary>
        /// Size, available size and occupied space each come as display strings and as Int64
        /// values.
        /// </summary>
        String Size { get; }
        Int64 SizeInt { get; set; }
        String AvailableSize { get; }
        Int64 AvailableSizeInt { get; set; }
        String OccupiedSpace { get; }
        Int64 OccupiedSpaceInt { get; }
        Int32 Sessions { get; }
        Boolean DiscInserted { get; }
        List<IWriteSpeed> WriteSpeeds { get; set; }
        Boolean Erasable { get; }
        Boolean Executing { get; }
        Exception LastException { get; }
        /// <summary>
        /// Flags drive data that may be stale.
        /// </summary>
        Boolean NotActualInformation { get; }
        Boolean CanWriteDisc { get; }
        String ISOPath { get; set; }

        Boolean HasDisc();
        void Pull();
        void Insert();
        Boolean DetectMedia();
        void Write_Thread(ProjectViewP project);
        Boolean Write(ProjectViewP project);
        void Erase_Thread(ProjectViewP project);
        Boolean Erase(ProjectViewP project);
        void ISO2Disc_Thread(ProjectViewP project);
        Boolean ISO2Disc(ProjectViewP project);
        void Disc2ISO_Thread(ProjectViewP project);
        Boolean Disc2ISO(ProjectViewP project);
        void Copy_Thread(ProjectViewP project);
        Boolean Copy(ProjectViewP project);
        void Cancel();
        Boolean FindDiskLetter(char c);
        Boolean OnWinMessageDetectMedia(Int32 msg, IntPtr wParam, IntPtr lParam);
        /// <summary>
        /// Progress reaches the caller through the ref parameters: process kind, rate, message and
        /// error text can be overwritten.
        /// </summary>
        Boolean OnWinMessageProcessStatus(Int32 msg, IntPtr wParam, IntPtr lParam, ref ProcessKind ProcessType, 
                                            ref Int32 ProgressRate, ref String message, ref String error);
    }
}
