/*
 * Wraps one optical recorder, or a virtual image-only target, behind IDevice and drives IMAPI2 COM
 * objects to probe media, erase, burn a project, burn an ISO file, rip a disc to an ISO file and
 * copy between drives. Every operation uses the same frame: OnStart claims the device and clears
 * lastException, COM objects are created for that call only, errors are stored in lastException
 * instead of being thrown, and a finally block calls ReleaseComObjects and OnStop. The *_Thread
 * methods run an operation on a new thread between OnStartThread and OnStopThread, which post
 * start and done messages through Sender to the active project's handle, while the IMAPI update
 * handlers post progress in between. OnWinMessageProcessStatus decodes those messages on the
 * receiving side into a percentage and text. One shared cancel flag is polled by the write
 * progress handler, AddTree and Disc2ISO.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Threading;
using DiscUtils.Iso9660;
using Sytemex.V1.Base;
using V = Sytemex.V1.Base.Convector;
using W = Sytemex.V1.Base.Win32;
using System.Globalization;

namespace Sytemex.V1.Domain
{
    public class Device : IDevice
    {
        /// <summary>
        /// UI culture that OnStartThread applies to every worker thread; it is static, so one value
        /// is shared by all devices.
        /// </summary>
        public static string currLang = "en-US";
        /// <summary>
        /// Client name given to every IMAPI format and erase object this class creates.
        /// </summary>
        private const String clientName = "melrino";

        /// <summary>
        /// Holds only the most recently started worker thread; each *_Thread call overwrites it.
        /// </summary>
        private Thread activeThread;
        /// <summary>
        /// Set by Cancel and reset to false by whichever check sees it first: WriteEvent_Update,
        /// AddTree or Disc2ISO. It stays set until one of them reads it, so it can also stop the
        /// next operation.
        /// </summary>
        private bool cancel;

        /// <summary>
        /// Used only in ISO mode, where HasDisc reports a disc whenever this path is non-empty.
        /// </summary>
        private String isoPath = "C:\\";
        /// <summary>
        /// Byte counts filled by DetectMedia; their difference tells MultisessionsNotSupports and
        /// ISO2Disc whether the media is already partly used.
        /// </summary>
        private long freeDiscSize;
        private long fullDiscSize;
        private bool canWrite;
        /// <summary>
        /// Raw IMAPI media type read by MediaType, Erasable, GetWriteSpeeds and
        /// MultisessionsNotSupports, so DetectMedia or HasDisc must have run for these to match the
        /// current disc.
        /// </summary>
        private IMAPI_MEDIA_PHYSICAL_TYPE mediaType;
        /// <summary>
        /// Cleared by each successful OnStart, so after an operation it holds only that operation's
        /// error; OnStopThread turns it into the done message.
        /// </summary>
        private Exception lastException;
        private ProjectViewP activeProject;
        /// <summary>
        /// Profiles read from the recorder in TestRecorder; GetDriveType reduces them to a single
        /// DiscKind.
        /// </summary>
        private ArrayList supportedProfiles;
        private DiscKind driveType;
        /// <summary>
        /// File count used as the progress total in FileSystemImage_Update while Disc2ISO imports a
        /// drive.
        /// </summary>
        private int importItemCount;
        /// <summary>
        /// Streams over the source ISO opened by AddTree; they are disposed and the list cleared in
        /// the finally block of Write.
        /// </summary>
        private readonly List<FileStream> isoSources = new List<FileStream>();
        /// <summary>
        /// Lock object for the busy check in OnStart.
        /// </summary>
        private readonly Object lockFlag = new Object();

        // visible data
        public string Id { get; set; }
        public string Name { get; set; }
        public DiscKind Type { get { return driveType; } }
        public string AvailableSize { get { return V.Size2String(freeDiscSize); } }
        public long AvailableSizeInt { get { return freeDiscSize; } set { freeDiscSize = value; } }
        public string Size { get { return V.Size2String(fullDiscSize); } }
        public long SizeInt { get { return fullDiscSize; } set { fullDiscSize = value; } }
        public int Sessions { get; set; }
        public bool CanWrite { get { return canWrite; } }
        public DiscKind MediaType
        {
            get { return V.MediaType2DiscKind(mediaType); }
            set { mediaType = V.DiscKind2MediaType(value); }
        }
        public IMessageSender Sender { get; set; }
        /// <summary>
        /// Each read runs HasDisc, which opens IMAPI objects for the drive and refreshes mediaType
        /// as a side effect.
        /// </summary>
        public bool DiscInserted { get { return HasDisc(); } }
        public List<IWriteSpeed> WriteSpeeds { get; set; }
        /// <summary>
        /// Reads the stored media type only; it does not probe the drive.
        /// </summary>
        public bool Erasable { get { return IsErasable(); } }
        /// <summary>
        /// With no project set, the getter returns a new empty ProjectViewP without storing it, so
        /// Sender.Send calls always get a Handle even outside a worker thread.
        /// </summary>
        private ProjectViewP ActiveProject { get { return activeProject == null ? (new ProjectViewP()) : activeProject; } set { activeProject = value; } }
        public bool Executing { get; set; }
        public Exception LastException { get { return lastException; } }

        /// <summary>
        /// True from construction until DetectMedia succeeds, and set again after each burn or
        /// erase so callers know the sizes no longer describe the disc.
        /// </summary>
        public bool NotActualInformation { get; private set; }
        /// <summary>
        /// Writable only while DetectMedia has found at least one free byte.
        /// </summary>
        public bool CanWriteDisc { get { return AvailableSizeInt > 0; } }
        public String ISOPath { get { return isoPath; } set { isoPath = value; } }
        /// <summary>
        /// Example: SizeInt 700,000,000 and AvailableSizeInt 200,000,000 give 500,000,000 occupied
        /// bytes.
        /// </summary>
        public long OccupiedSpaceInt { get { return SizeInt - AvailableSizeInt; } }
        public string OccupiedSpace { get { return V.Size2String(OccupiedSpaceInt); } }

        //hidden interfaces
        #region hidden
        private void WriteEvent_Update([In, MarshalAs(UnmanagedType.IDispatch)] Object sender, [In, MarshalAs(UnmanagedType.IDispatch)] Object progress)
        {
        	// Handler for IMAPI write progress: copies the event fields into a ProcessStatus and
        	// posts it as WM_PROCESS_PROGRESS. A pending cancel is consumed here instead, turned
        	// into CancelWrite on the sending format object, and no progress is posted for that
        	// event.
        	if (cancel)
            {
                cancel = false;
                var writeObj = (IDiscFormat2Data)sender;
                writeObj.CancelWrite();
                return;
            }
            var eventArgs = (IDiscFormat2DataEventArgs) progress;
            ProcessStatus status = new ProcessStatus();
            status.elapsedTime = eventArgs.ElapsedTime;
            status.remainingTime = eventArgs.RemainingTime;
            status.totalTime = eventArgs.TotalTime;
            status.writeAction = eventArgs.CurrentAction;
            status.statusMessage = V.WriteAction2String(eventArgs.CurrentAction);
            status.startLba = eventArgs.StartLba;
            status.sectorCount = eventArgs.SectorCount;
            status.lastReadLba = eventArgs.LastReadLba;
            status.lastWrittenLba = eventArgs.LastWrittenLba;
            status.totalSystemBuffer = eventArgs.TotalSystemBuffer;
            status.usedSystemBuffer = eventArgs.UsedSystemBuffer;
            status.freeSystemBuffer = eventArgs.FreeSystemBuffer;

            // elapsedTime and totalTime are overwritten per action because the receiver shows 100
            // * elapsedTime / totalTime: written sectors while writing, 0 percent while finishing
            // or finalizing, and 100 percent for every other action.
            switch (eventArgs.CurrentAction)
            {
            case IMAPI_FORMAT2_DATA_WRITE_ACTION.IMAPI_FORMAT2_DATA_WRITE_ACTION_WRITING:
                // Example: StartLba 0, LastWrittenLba 2,500 and SectorCount 10,000 give 2,500 of
                // 10,000, which the receiver shows as 25 percent.
                status.elapsedTime = status.lastWrittenLba - status.startLba;
                status.totalTime = status.sectorCount;
                break;
            case IMAPI_FORMAT2_DATA_WRITE_ACTION.IMAPI_FORMAT2_DATA_WRITE_ACTION_FINISHING:
            case IMAPI_FORMAT2_DATA_WRITE_ACTION.IMAPI_FORMAT2_DATA_WRITE_ACTION_FINALIZATION:
                status.elapsedTime = 0;
                status.totalTime = 1;
                break;
            default:
                status.elapsedTime = 1;
                status.totalTime = 1;
                break;
            }
            Sender.Send(ActiveProject.Handle, WmMessages.WM_PROCESS_PROGRESS, status, ProcessKind.WriteMedia);
		}
		
		/// <summary>
		/// Handler for file-system image progress, attached in CreateMediaFileSystem and Disc2ISO;
		/// events with a null or empty current file name post nothing.
		/// </summary>
		private void FileSystemImage_Update([In, MarshalAs(UnmanagedType.IDispatch)] Object sender, [In, MarshalAs(UnmanagedType.BStr)] String currentFile, [In] Int64 copiedSectors, [In] Int64 totalSectors)
        {
            if (!String.IsNullOrEmpty(currentFile))
            {
                var discImg = (IFileSystemImage)sender;
                ProcessStatus status = new ProcessStatus();
                
                status.statusMessage = V.ProcessKind2String(ProcessKind.CreateMediaFileSystem);
                status.copiedSectors = copiedSectors;
                status.totalSectors = totalSectors;
                
                // Progress here is the count of files imported so far against importItemCount.
                // importItemCount is set only by Disc2ISO; in other flows it keeps whatever value
                // it had before, which may be 0 or stale.
                status.elapsedTime = discImg.FileCount;
                status.totalTime = importItemCount;
				
                Sender.Send(ActiveProject.Handle, WmMessages.WM_PROCESS_PROGRESS, status, ProcessKind.CreateMediaFileSystem);
            }
        }
        /// <summary>
        /// Erase progress arrives in seconds; for example 30 elapsed of 120 estimated posts
        /// remainingTime 90 and is shown as 25 percent.
        /// </summary>
        private void EraseEvent_Update([In, MarshalAs(UnmanagedType.IDispatch)] Object sender, int elapsedSeconds, int estimatedTotalSeconds)
        {
            ProcessStatus status = new ProcessStatus();
            status.elapsedTime = elapsedSeconds;
            status.totalTime = estimatedTotalSeconds;
            status.remainingTime = estimatedTotalSeconds-elapsedSeconds;
            status.statusMessage = V.ProcessKind2String(ProcessKind.EraseMedia);
			Sender.Send(ActiveProject.Handle, WmMessages.WM_PROCESS_PROGRESS, status, ProcessKind.EraseMedia);
		}
        #endregion

        /// <summary>
        /// Two ids are special: "virtual" makes an image-only device that cannot burn, and
        /// "driveExt" is taken as a writable CD-R without touching IMAPI. Any other id is probed
        /// through TestRecorder, which also fills Name, letters and driveType and whose result
        /// becomes canWrite.
        /// </summary>
        public Device(String uniqueRecorderId)
        {
            Id = uniqueRecorderId;
            Sender = new MessageSender();
            WriteSpeeds = new List<IWriteSpeed>();
            // letters has to exist before TestRecorder runs below, because it clears and fills
            // this list.
            letters = new List<char>();
            NotActualInformation = true;
            Executing = false;

            if (uniqueRecorderId == "virtual")
            {
                canWrite = false;
                driveType = DiscKind.ISO;
            }
            else if (uniqueRecorderId == "driveExt")
            {
                canWrite = true;
                driveType = DiscKind.CDR;
            }
            else
            {
                canWrite = TestRecorder();
            }
        }

        #region Type and letters

		/// <summary>
		/// Picks the highest DiscKind, by enum order, that any supported profile maps to; if
		/// profiles were never read the result is None.
		/// </summary>
		public DiscKind GetDriveType()
        {
    		DiscKind driveType = DiscKind.None;
            if (supportedProfiles != null)
            {
                foreach (IMAPI_PROFILE_TYPE profileType in supportedProfiles)
                {
            		if (V.ProfileType2DiscKind(profileType) > driveType)
                    {
                        driveType = V.ProfileType2DiscKind(profileType);
                    }
                }
            }
            return driveType;
		}

		/// <summary>
		/// First character of each volume path of the recorder; FindDiskLetter searches it, and
		/// DetectMedia and CreateMediaFileSystem read letters[0] in their fallbacks.
		/// </summary>
		private List<char> letters;
        /// <summary>
        /// Opens the recorder by Id to read its name, volume letters and supported profiles, then
        /// derives driveType. A COM failure is kept in lastException and gives false.
        /// </summary>
        private bool TestRecorder()
        {
            if (!OnStart()) return true;
            MsftDiscFormat2Data discFormatData = null;
            MsftDiscRecorder2 discRecorder = null;
            letters.Clear();

    		driveType = DiscKind.None;

            try
            {
                discRecorder = new MsftDiscRecorder2Class();
                discRecorder.InitializeDiscRecorder(Id);
                
                // Name is the vendor id followed by the product id in brackets; ToString returns
                // it.
                Name = String.Format("{0} [{1}]", discRecorder.VendorId, discRecorder.ProductId);
                foreach (object lt in ((object[])discRecorder.VolumePathNames))
                {
                    letters.Add(lt.ToString()[0]);    
                }
                
                supportedProfiles = new ArrayList((object[])discRecorder.SupportedProfiles);
                driveType = GetDriveType();

                return true;
            }
            catch (Exception ex)
            {
                lastException = ex;
            }
            finally
            {
                ReleaseComObjects(discFormatData, discRecorder);
                OnStop();
            }
            return false;
        }
        
        #endregion
        

		#region media

        /// <summary>
        /// Reading CurrentPhysicalMediaType is the probe: a COM error there gives false with the
        /// error in lastException, and success also refreshes mediaType.
        /// </summary>
        public bool HasDisc()
        {
            if (!OnStart()) return true;
            MsftDiscFormat2Data discFormatData = null;
            MsftDiscRecorder2 discRecorder = null;
            try
            {
                // ISO mode has no physical drive, so presence only means a non-empty isoPath.
                if (driveType == DiscKind.ISO)
                    return !String.IsNullOrEmpty(isoPath);
                
                #region driveType
				discRecorder = new MsftDiscRecorder2Class();
                discRecorder.InitializeDiscRecorder(Id);

                discFormatData = new MsftDiscFormat2DataClass();
                discFormatData.Recorder = discRecorder;
                mediaType = discFormatData.CurrentPhysicalMediaType;
                #endregion
                return true;
            }
            catch (Exception ex)
            {
                lastException = ex;
            }
            finally
            {
                ReleaseComObjects(discFormatData, discRecorder);
                OnStop();
            }
            return false;
        }
		/// <summary>
		/// Ejects the tray; any error is only recorded in lastException.
		/// </summary>
		public void Pull()
        {
            if (!OnStart()) return;
            MsftDiscRecorder2 discRecorder = null;
            try
            {
				discRecorder = new MsftDiscRecorder2Class();
                discRecorder.InitializeDiscRecorder(Id);
                discRecorder.EjectMedia();
            }
            catch (Exception ex)
            {
                lastException = ex;
            }
            finally
            {
                ReleaseComObjects(discRecorder);
                OnStop();
            }
        }
        /// <summary>
        /// Closes the tray; any error is only recorded in lastException.
        /// </summary>
        public void Insert()
        {
            if (!OnStart()) return;
            MsftDiscRecorder2 discRecorder = null;
            try
            {
				discRecorder = new MsftDiscRecorder2Class();
                discRecorder.InitializeDiscRecorder(Id);
                discRecorder.CloseTray();
            }
            catch (Exception ex)
            {
                lastException = ex;
            }
            finally
            {
                ReleaseComObjects(discRecorder);
                OnStop();
            }
        }

        private bool IsErasable()
        {
            return V.MediaType2Erasable(mediaType);
        }

        /// <summary>
        /// Rebuilds WriteSpeeds from the drive's speeds in sectors per second and names each by its
        /// multiple of the 1x rate for the current media. A last entry with Speed -1 is always
        /// appended, and ids run from 1 in list order, so with no speeds reported the list holds
        /// only that entry, with Id 1.
        /// </summary>
        private void GetWriteSpeeds(object[] supportedSpeeds)
        {
            int max = V.MediaType2SectorPerSecondForX1(mediaType);
            int id = 1;
            WriteSpeeds.Clear();

            if (supportedSpeeds != null)
            {
                foreach (object objSpeed in supportedSpeeds)
                {
                    int speed = int.Parse(objSpeed.ToString());
                    // The multiple is rounded to the nearest whole number; for example a reported
                    // 1,200 against a 1x rate of 150 gives 8.
                    int divider = (int)Math.Round((double)speed / max);
                    IWriteSpeed ws = new WriteSpeed() { Id = id++, Speed = speed, Name = V.Speed2String(divider) };
                    WriteSpeeds.Add(ws);
                }
            }
            WriteSpeeds.Add(new WriteSpeed() { Id = id++, Speed = -1, Name = V.Speed2String(-1) });
        }

        /// <summary>
        /// Refreshes media type, write speeds, sizes and session count. All of them are reset
        /// first, so after a failure they stay at zero or unknown and NotActualInformation stays
        /// true.
        /// </summary>
        public bool DetectMedia()
        {
            if (!OnStart()) return false;
            NotActualInformation = true;
            freeDiscSize = 0;
            fullDiscSize = 0;
            WriteSpeeds.Clear();
            mediaType = IMAPI_MEDIA_PHYSICAL_TYPE.IMAPI_MEDIA_TYPE_UNKNOWN;
            Sessions = 0;
            MsftDiscRecorder2 discRecorder = null;
            MsftFileSystemImage fileSystemImage = null;
            MsftDiscFormat2Data discFormatData = null;
            try
            {
                if (driveType == DiscKind.ISO)
                {
                    // In ISO mode the media comes from the device type chosen in configuration,
                    // and its whole length counts as free because the image starts empty.
                    TypeDeviceKind tdeviceKind = TypeDeviceList.ListTypes[Config.Instance.devTypeIdx];
                    mediaType = tdeviceKind.Type;
                    fullDiscSize = tdeviceKind.Length;
                    freeDiscSize = fullDiscSize;
                    NotActualInformation = false;
                    return true;
                }
                discRecorder = new MsftDiscRecorder2Class();
                discRecorder.InitializeDiscRecorder(Id);

                discFormatData = new MsftDiscFormat2DataClass();
                discFormatData.Recorder = discRecorder;
                mediaType = discFormatData.CurrentPhysicalMediaType;

                GetWriteSpeeds((object[]) discFormatData.SupportedWriteSpeeds);
                Sessions = 0;
                
                try
                {
                    // IMAPI counts in 2048-byte sectors; for example 359,847 free sectors give
                    // 736,966,656 bytes.
                    freeDiscSize = discFormatData.FreeSectorsOnMedia*2048L;
                    fullDiscSize = discFormatData.TotalSectorsOnMedia*2048L;
                    // Sessions are counted only on media that is not blank; blank media keeps 0.
                    if (!discFormatData.MediaHeuristicallyBlank)
                        if (discFormatData.MultisessionInterfaces != null)
                            Sessions = discFormatData.MultisessionInterfaces.Length;
                }
                catch
                {
                    // When IMAPI cannot report sizes, the disc is taken as one session whose whole
                    // volume, measured through the first drive letter, is used, so nothing is
                    // free.
                    Sessions = 1;
                    long size = new DriveInfo(letters[0] + ":").TotalSize;
                    freeDiscSize = 0;
                    fullDiscSize = size;
                    // For a partly used CD-R the capacity comes instead from the image defaults
                    // for this media type, and free space is that capacity minus the used volume:
                    // 300,000 blocks give 614,400,000 bytes, and a 200,000,000-byte volume leaves
                    // 414,400,000 free.
                    if (MultisessionsNotSupports())
                    {
                        fileSystemImage = new MsftFileSystemImageClass
                                              {
                                                  WorkingDirectory = Config.Instance.tempDir
                                              };
                        fileSystemImage.ChooseImageDefaultsForMediaType(mediaType);
                        long maxDiskSize = ((fileSystemImage.FreeMediaBlocks + fileSystemImage.UsedBlocks)*2048L);
                        fullDiscSize = maxDiskSize;
                        freeDiscSize = maxDiskSize - size;
                    }
                }
                NotActualInformation = false;
                return true;
            }
            catch (Exception ex)
            {
                lastException = ex;
            }
            finally
            {
                ReleaseComObjects(discFormatData, fileSystemImage, discRecorder);
                OnStop();
            }
            return false;
        }

        #endregion

        #region write

        /// <summary>
        /// Starts Write on a new thread; the device and project travel in one object array because
        /// a parameterized thread start takes a single argument.
        /// </summary>
        public void Write_Thread(ProjectViewP project)
        {
        	activeThread = new Thread(Write_Starter);
            activeThread.Start(new Object[] { this, project });
        }
        /// <summary>
        /// Thread body: posts start, runs Write, then posts done. The return value of Write is
        /// dropped, so the outcome reaches the receiver only through lastException.
        /// </summary>
        private static void Write_Starter(Object param)
        {
            var project = (ProjectViewP)((Object[])param)[1];
            var device = (Device)((Object[])param)[0];
            
            device.OnStartThread(ProcessKind.WriteMedia, project);
			device.Write(project);
            device.OnStopThread(ProcessKind.WriteMedia);
        }

        /// <summary>
        /// Builds an image from the project and either burns it on the drive or, in ISO mode,
        /// copies it to PathToCreateIso.
        /// </summary>
        public bool Write(ProjectViewP project)
        {
            int cnt = 0;
            // Waits for the device to become free, polling every 20 ms; after 151 failed tries,
            // about three seconds, it returns false without starting.
            while (!OnStart())
            {
                Thread.Sleep(20);
                cnt++;
                if (cnt > 150) return false;
            }
            
            bool success = false;
            MsftDiscRecorder2 discRecorder = null;
            MsftDiscFormat2Data discFormatData = null;
            MsftDiscFormat2Erase discFormatErase = null;

            try
            {
                // An empty project throws here, and the outer catch records the error.
                CheckProject(project, ProcessKind.WriteMedia);
                
                // In ISO mode no recorder or format object is made, so discRecorder and
                // discFormatData stay null for the rest of the method.
                if (driveType != DiscKind.ISO)
                {
                    discRecorder = new MsftDiscRecorder2Class();
                    discRecorder.InitializeDiscRecorder(Id);

                    discFormatData = new MsftDiscFormat2DataClass
                                         {
                                             Recorder = discRecorder,
                                             ClientName = clientName,
                                             ForceMediaToBeClosed = project.CloseMedia
                                         };
                    ((IBurnVerification)discFormatData).BurnVerificationLevel = project.VerificationLevel;
                }
                
                // Earlier sessions are imported only for a real drive with non-blank media that
                // can take another session; a partly used CD-R is erased and rebuilt whole.
                Object[] multisessionInterfaces = null;
                
                if (MultisessionsNotSupports())
                {
                    multisessionInterfaces = null;
                }
                else if (discFormatData != null && (!discFormatData.MediaHeuristicallyBlank))
                {
                    multisessionInterfaces = discFormatData.MultisessionInterfaces;
                }
                
                IStream dataStream;
                if (CreateMediaFileSystem(project, discRecorder, multisessionInterfaces, out dataStream))
                {
                    // The erase runs only after the image was built; a failed build leaves the
                    // disc untouched, and the erase reports progress through EraseEvent_Update.
                    if (MultisessionsNotSupports())
                    {
                        discFormatErase = new MsftDiscFormat2EraseClass();
                        discFormatErase.Recorder = discRecorder;
                        discFormatErase.ClientName = clientName;
                        discFormatErase.FullErase = !project.QuickFormat;

                        discFormatErase.Update += new DiscFormat2Erase_EventHandler(EraseEvent_Update);
                        discFormatErase.EraseMedia();
                        discFormatErase.Update -= new DiscFormat2Erase_EventHandler(EraseEvent_Update);
                    }

                    if (driveType == DiscKind.ISO)
                    {
                        #region createIso
                        IStream outStream = null;

                        // The size from Stat sets how many bytes CopyTo moves into the new file.
                        STATSTG stats;
                        dataStream.Stat(out stats, 1);

                        Sender.Send(ActiveProject.Handle, WmMessages.WM_PROCESS_PROGRESS, ProcessKind.CreateMediaFileSystem);
                        W.SHCreateStreamOnFile(project.PathToCreateIso, 0x1001u /* STGM_CREATE | STGM_WRITE */, ref outStream);
                        // CopyTo needs places for its written and read counts; they are freed
                        // right after the copy and their values are not read.
                        IntPtr pcbWritten = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(int)));
                        IntPtr pcbRead = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(int)));
                        dataStream.CopyTo(outStream, stats.cbSize, pcbWritten, pcbRead);
                        ReleaseComObjects(outStream, dataStream);
                        Marshal.FreeHGlobal(pcbWritten);
                        Marshal.FreeHGlobal(pcbRead);

                        Sender.Send(ActiveProject.Handle, WmMessages.WM_PROCESS_PROGRESS, ProcessKind.NotSet);
                        success = true;
                        #endregion
                    }
                    else
                    {
                        // While Write blocks, progress and cancel reach WriteEvent_Update through
                        // this handler; it is detached after the burn whether the burn failed or
                        // not.
                        discFormatData.Update += new DiscFormat2Data_EventHandler(WriteEvent_Update);
                        try
                        {
                        	// A burn failure is only recorded here, so the staleness flag, handler
                        	// removal and optional eject below still run.
                        	discFormatData.SetWriteSpeed(project.WriteSpeed, false);
                        	discFormatData.Write(dataStream);
                            success = true;
                        }
                        catch (Exception e)
                        {
                            lastException = e;
                        }
                        finally
                        {
                            ReleaseComObjects(dataStream);
                        }
                        NotActualInformation = true;
                        discFormatData.Update -= new DiscFormat2Data_EventHandler(WriteEvent_Update);
                        if (project.EjectWhenFinished && (discRecorder != null)) discRecorder.EjectMedia();
                    }
                }
                else if (lastException != null) //записываем ошибку созданного образа
                    throw lastException;
            }
            catch (Exception ex)
            {
                lastException = ex;
            }
            finally
            {
                ReleaseComObjects(discRecorder, discFormatData, discFormatErase);
                // FileStreams are not COM objects, so ReleaseComObjects disposes them instead.
                ReleaseComObjects(isoSources.ToArray());
                isoSources.Clear();
                OnStop();
            }
            return success;
        }
        #endregion

        #region dataStream

        /// <summary>
        /// Only WriteMedia is checked: a null or empty item list throws WriteProjectIsEmpty, and
        /// every other operation passes.
        /// </summary>
        private void CheckProject(ProjectViewP project, ProcessKind operation)
        {
            switch (operation)
            {
                case ProcessKind.WriteMedia:
                    {
                        if (project.Items == null || project.Items.Count == 0)
                        {
                            throw new DeviceException(ExceptionType.WriteProjectIsEmpty);
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// Builds an IMAPI file-system image from the project and hands back its stream in
        /// dataStream. On any failure the error goes to lastException, dataStream is null and the
        /// result is false; the image object is released in both cases.
        /// </summary>
        private bool CreateMediaFileSystem(ProjectViewP project, IDiscRecorder2 discRecorder, Object[] multisessionInterfaces, out IStream dataStream)
        {
            dataStream = null;
            MsftFileSystemImage fileSystemImage = null;
            ProjectView vpObj = null;
            try
            {
                // UDF replaces ISO9660 plus Joliet when the project asks for it; IMAPI treats zero
                // free media blocks as no size limit.
                bool useUdf = project.useUDFSystem(project.Items);
                fileSystemImage = new MsftFileSystemImageClass();

                if (!useUdf)
                    fileSystemImage.FileSystemsToCreate = FsiFileSystems.FsiFileSystemISO9660 | FsiFileSystems.FsiFileSystemJoliet;
                else
                {
                    fileSystemImage.FileSystemsToCreate = FsiFileSystems.FsiFileSystemUDF;
                    fileSystemImage.FreeMediaBlocks = 0;
                }
            	String tDir = Config.Instance.tempDir;
                // A bare drive root such as D:\ becomes D:\. before it is used as the working
                // directory; a value starting with a dot is left alone.
                if ((tDir.Length == 3) && (tDir[tDir.Length - 1] == '\\') && (tDir[0] != '.'))
                {
                    tDir += ".";
                }
            	try
                {
                    fileSystemImage.WorkingDirectory = tDir;
				}
                catch (Exception ex)
                {
                    // If the temp directory is refused, the working directory falls back in turn
                    // to the folder of PathToCreateIso, then of PathToWriteIso, each only when it
                    // differs from the temp directory, then to the system temp path when neither
                    // path is set; otherwise the first error is rethrown naming the temp
                    // directory.
                    if (!String.IsNullOrEmpty(project.PathToCreateIso) && (Path.GetDirectoryName(project.PathToCreateIso) != Config.Instance.tempDir))
                    {
                        try
                        {
							fileSystemImage.WorkingDirectory = Path.GetDirectoryName(project.PathToCreateIso);
                            
                        }
                        catch (Exception crex)
                        {
							throw new Exception(crex.Message + " Access denied to " + Config.Instance.tempDir);
                        }
                    }
					else if (!String.IsNullOrEmpty(project.PathToWriteIso) && (Path.GetDirectoryName(project.PathToWriteIso) != Config.Instance.tempDir))
                    {
                        try
                        {
                            fileSystemImage.WorkingDirectory = Path.GetDirectoryName(project.PathToWriteIso);
                        }
                        catch (Exception crex)
                        {
                            throw new Exception(crex.Message + " Access denied to " + Config.Instance.tempDir);
                        }
                    }
					else if (String.IsNullOrEmpty(project.PathToWriteIso) && (String.IsNullOrEmpty(project.PathToCreateIso)))
                    {
                        try
                        {
                            fileSystemImage.WorkingDirectory = Path.GetTempPath();
                        }
                        catch (Exception crex)
                        {
                            throw new Exception(crex.Message + " Access denied to " + Config.Instance.tempDir);
                        }
                    }
					else throw new Exception(ex.Message + " Access denied to " + Config.Instance.tempDir);
                }

                // Image defaults come from the recorder only for a real drive; in ISO mode the
                // image object keeps its own defaults.
                if (discRecorder != null)
                    fileSystemImage.ChooseImageDefaults(discRecorder);

                fileSystemImage.VolumeName = project.Label;
                fileSystemImage.Update += new DFileSystemImage_EventHandler(FileSystemImage_Update);

                // Importing earlier sessions first places their files in the image, so the
                // project's files are added beside them.
                if (multisessionInterfaces != null)
                {
                    fileSystemImage.MultisessionInterfaces = multisessionInterfaces;
                    fileSystemImage.ImportFileSystem();
                }

                // For a partly used CD-R, which Write erases, the drive root is added as a
                // temporary item of ActiveProject, which is the same project when Write runs from
                // Write_Thread, so the old content is put back into the new image; the finally
                // block removes it again.
                if (MultisessionsNotSupports())
                {
                    vpObj = new ProjectView(letters[0] + ":\\");
                    ActiveProject.Items.Add(vpObj);
                }

                IFsiDirectoryItem rootItem = fileSystemImage.Root;
                // AddTree returns false on cancel, which is reported as the cancel.
                if (!AddTree(project, project, rootItem))
                {
                    throw new DeviceException(ExceptionType.Canceled);
                }
                dataStream = fileSystemImage.CreateResultImage().ImageStream;
                fileSystemImage.Update -= new DFileSystemImage_EventHandler(FileSystemImage_Update);
            }
            catch (Exception ex)
            {
                lastException = ex;
                dataStream = null;
                return false;
            }
            finally
            {
                if (vpObj != null)
                    ActiveProject.Items.Remove(vpObj);
                ReleaseComObjects(fileSystemImage);
            }
            return true;
        }

        /// <summary>
        /// True only for a real drive whose media maps to CD-R and whose free and full sizes from
        /// DetectMedia differ. Such a disc is read into the image, erased and written in one go
        /// instead of getting a new session.
        /// </summary>
        private bool MultisessionsNotSupports()
        {
            return ((MediaType == DiscKind.CDR) && (freeDiscSize != fullDiscSize) && driveType != DiscKind.ISO);
        }

        #endregion
        
        #region addtree

        /// <summary>
        /// Walks the items of parent depth first and adds them under rootItem. On a cancel it
        /// consumes the flag and returns false, and each recursive level passes that false straight
        /// up.
        /// </summary>
        private bool AddTree(ProjectViewP project, IProjectView parent, IFsiDirectoryItem rootItem)
        {
            foreach (IProjectView item in parent.Items)
            {
                if (cancel)
                {
                    cancel = false;
                    return false;
                }
                // Ignored files are skipped entirely, unlike ignored directories below, which
                // still contribute their contents.
                if ((item.Type == ProjectViewKind.File) && (item.Ignore == false))
                {
                    IStream dataStream = null;
                    FileStream fileStream = null;
                    var fullPath = item.Path;

                    if (item.FromIso)
                    {
                        // Files taken from an ISO are read through DiscUtils from the project's
                        // source image. The file is opened once per item and stays open until the
                        // write ends, because the image reads it when it is built.
                        fileStream = File.Open(project.PathToWriteIso, FileMode.Open, FileAccess.Read, FileShare.Read);
                        isoSources.Add(fileStream);
                        CDReader cdr = new CDReader(fileStream, true);
                        dataStream = new IsoStream(cdr, fullPath);
                    }
                    else W.SHCreateStreamOnFile(fullPath, 0x20u /* STGM_SHARE_DENY_WRITE */, ref dataStream);

					// A file whose stream could not be opened is left out of the image without an
					// error.
					if (dataStream != null) rootItem.AddFile(item.Name, dataStream);
                }
                if (item.Type == ProjectViewKind.Directory)
                {
                    // Virtual and ISO-sourced directories are rebuilt item by item. An ignored one
                    // is flattened: its children go straight into the current image folder instead
                    // of a folder of their own.
                    if (item.Virtual || item.FromIso)
                    {
                        #region virtual_directory

                        if (item.Ignore)
                        {
                            if (!AddTree(project, item, rootItem))
                                return false;
                        }
                        else
                        {
                            rootItem.AddDirectory(item.Name);
                            // The new folder is looked up again by name so that its children are
                            // added inside it.
                            if (!AddTree(project, item, (IFsiDirectoryItem)rootItem[item.Name]))
                                return false;
                        }

                        #endregion
                    }
                    else
                    {
                        #region real_directory

                        // Real folders go to IMAPI whole; passing !Ignore keeps the folder itself,
                        // while an ignored folder contributes only its contents at this level.
                        rootItem.AddTree(item.Path, !item.Ignore);

                        #endregion
                    }
                }
            }
            return true;
        }

        #endregion

        #region erase
        /// <summary>
        /// Starts Erase on a new thread, packing the arguments the same way as Write_Thread.
        /// </summary>
        public void Erase_Thread(ProjectViewP project)
        {
            activeThread = new Thread(Erase_Starter);
            activeThread.Start(new Object[] { this, project });
        }
        /// <summary>
        /// Thread body for Erase: posts start, erases, then posts done with any error.
        /// </summary>
        private static void Erase_Starter(Object param)
        {
            var project = (ProjectViewP)((Object[])param)[1];
            var device = (Device)((Object[])param)[0];

            device.OnStartThread(ProcessKind.EraseMedia, project);
			device.Erase(project);
            device.OnStopThread(ProcessKind.EraseMedia);
        }

        /// <summary>
        /// Erases the disc, fully or quickly as the project asks. It waits for the device like
        /// Write but gives up after 101 tries of 20 ms, about two seconds.
        /// </summary>
        public bool Erase(ProjectViewP project)
        {
            int cnt = 0;
            while (!OnStart())
            {
                Thread.Sleep(20);
                cnt++;
                if (cnt > 100) return false;
            }
            bool success = false;
            MsftDiscRecorder2 discRecorder = null;
            MsftDiscFormat2Erase discFormatErase = null;

            try
            {
                discRecorder = new MsftDiscRecorder2Class();
                discRecorder.InitializeDiscRecorder(Id);

                discFormatErase = new MsftDiscFormat2EraseClass
                                      {
                                          Recorder = discRecorder,
                                          ClientName = clientName,
                                          FullErase = !project.QuickFormat
                                      };
                discFormatErase.Update += new DiscFormat2Erase_EventHandler(EraseEvent_Update);

                try
                {
                    // A failed erase is only recorded, so the staleness flag, handler removal and
                    // optional eject below still run.
                    discFormatErase.EraseMedia();
                    success = true;
                }
                catch (Exception e)
                {
                    lastException = e;
                }
                NotActualInformation = true;
                discFormatErase.Update -= new DiscFormat2Erase_EventHandler(EraseEvent_Update);

                if (project.EjectWhenFinishedErase) discRecorder.EjectMedia();
            }
            catch (Exception ex)
            {
                lastException = ex;
            }
            finally
            {
                ReleaseComObjects(discRecorder, discFormatErase);
                OnStop();
            }
            return success;
        }
        #endregion

        #region iso
        /// <summary>
        /// Starts ISO2Disc on a new thread, reported to the receiver as WriteMedia.
        /// </summary>
        public void ISO2Disc_Thread(ProjectViewP project)
        {
            activeThread = new Thread(ISO2Disc_Starter);
            activeThread.Start(new Object[] { this, project });
        }
        /// <summary>
        /// Thread body for ISO2Disc: posts start, burns, then posts done with any error.
        /// </summary>
        private static void ISO2Disc_Starter(Object param)
        {
            var project = (ProjectViewP)((Object[])param)[1];
            var device = (Device)((Object[])param)[0];

            device.OnStartThread(ProcessKind.WriteMedia, project);
			device.ISO2Disc(project);
            device.OnStopThread(ProcessKind.WriteMedia);
        }

        /// <summary>
        /// Burns the ISO file at PathToWriteIso onto the drive, after erasing rewritable media that
        /// already holds data. It waits for the device for about two seconds, like Erase.
        /// </summary>
        public bool ISO2Disc(ProjectViewP project)
        {
            int cnt = 0;
            while (!OnStart())
            {
                Thread.Sleep(20);
                cnt++;
                if (cnt > 100) return false;
            }
            
            bool success = false;
            MsftDiscRecorder2 discRecorder = null;
            MsftDiscFormat2Data discFormatData = null;
            MsftIsoImageManager isoMgr = null;

            try
            {
                discRecorder = new MsftDiscRecorder2Class();
                discRecorder.InitializeDiscRecorder(Id);

                discFormatData = new MsftDiscFormat2DataClass
                                     {
                                         Recorder = discRecorder,
                                         ClientName = clientName,
                                         ForceMediaToBeClosed = project.CloseMedia
                                     };
                ((IBurnVerification)discFormatData).BurnVerificationLevel = project.VerificationLevel;
                // Only media that is rewritable and that DetectMedia found partly used is erased;
                // blank or write-once media goes straight to writing. The erase object is released
                // here because the finally block does not cover it.
                if (Erasable && (freeDiscSize != fullDiscSize))
                {
                    MsftDiscFormat2Erase discFormatErase = new MsftDiscFormat2EraseClass
                                          {
                                              Recorder = discRecorder,
                                              ClientName = clientName,
                                              FullErase = !project.QuickFormat
                                          };
                    discFormatErase.Update += new DiscFormat2Erase_EventHandler(EraseEvent_Update);
                	discFormatErase.EraseMedia();
                    discFormatErase.Update -= new DiscFormat2Erase_EventHandler(EraseEvent_Update);

                    if (Marshal.IsComObject(discFormatErase))
                        Marshal.ReleaseComObject(discFormatErase);
                }

                isoMgr = new MsftIsoImageManagerClass();
                // The image manager exposes the ISO file as the stream that Write consumes below.
                isoMgr.SetPath(project.PathToWriteIso);

                discFormatData.Update += new DiscFormat2Data_EventHandler(WriteEvent_Update);
                try
                {
					discFormatData.SetWriteSpeed(project.WriteSpeed, false);
					discFormatData.Write((IStream)isoMgr.Stream);
                    success = true;
                }
                catch (Exception e)
                {
                    lastException = e;
                }
                NotActualInformation = true;
                discFormatData.Update -= new DiscFormat2Data_EventHandler(WriteEvent_Update);

                if (project.EjectWhenFinished) discRecorder.EjectMedia();
            }
            catch (Exception ex)
            {
                lastException = ex;
            }
            finally
            {
                ReleaseComObjects(discRecorder, discFormatData, isoMgr);
                OnStop();
            }
            return success;
        }
        #endregion

        #region disk2iso
        /// <summary>
        /// Starts Disc2ISO on a new thread.
        /// </summary>
        public void Disc2ISO_Thread(ProjectViewP project)
        {
            activeThread = new Thread(Disc2ISO_Starter);
            activeThread.Start(new Object[] { this, project });
        }
        /// <summary>
        /// Thread body for Disc2ISO: posts start, rips, then posts done with any error.
        /// </summary>
        private static void Disc2ISO_Starter(Object param)
        {
            var project = (ProjectViewP)((Object[])param)[1];
            var device = (Device)((Object[])param)[0];

            device.OnStartThread(ProcessKind.Disc2Iso, project);
			device.Disc2ISO(project);
            device.OnStopThread(ProcessKind.Disc2Iso);
        }

        /// <summary>
        /// Rips the disc into an ISO at PathToCreateIso by adding the drive's whole first volume to
        /// a new image and copying the image stream to the file.
        /// </summary>
        public bool Disc2ISO(ProjectViewP project)
        {
            int cnt = 0;
            while (!OnStart())
            {
                Thread.Sleep(20);
                cnt++;
                if (cnt > 100) return false;
            }
            bool success = false;
            MsftDiscRecorder2 discRecorder = null;
            MsftFileSystemImage fileSystemImage = null;
            IStream fsImageStream = null;
            IStream fileMgrStream = null;

            try
            {
                discRecorder = new MsftDiscRecorder2Class();
                discRecorder.InitializeDiscRecorder(Id);
                fileSystemImage = new MsftFileSystemImageClass
                                      {
                                          WorkingDirectory = Config.Instance.tempDir
                                      };
				fileSystemImage.ChooseImageDefaults(discRecorder);

                // The first volume path of the drive is the root that gets copied; a drive without
                // a volume path throws here.
                var volumePathName = ((object[])discRecorder.VolumePathNames)[0].ToString();
                IFsiDirectoryItem rootBuf = fileSystemImage.Root;
                fileSystemImage.Update += new DFileSystemImage_EventHandler(FileSystemImage_Update);
                // The file count is taken before AddTree so FileSystemImage_Update has a total
                // while files are imported.
                importItemCount = Directory.GetFiles(volumePathName, "*.*", SearchOption.AllDirectories).Length;
                rootBuf.AddTree(volumePathName, false);
                fileSystemImage.Update -= new DFileSystemImage_EventHandler(FileSystemImage_Update);

                // Cancel is checked only after the whole tree has been added, because AddTree here
                // is a single IMAPI call.
                if (cancel)
                {
                    cancel = false;
                    throw new DeviceException(ExceptionType.UserInterruptCreateIso);
                }
                fsImageStream = fileSystemImage.CreateResultImage().ImageStream;
                STATSTG stats;
                fsImageStream.Stat(out stats, 1);

                // The target file is created when missing before the stream is opened with create
                // and write flags.
                if (!File.Exists(project.PathToCreateIso))
                    File.Create(project.PathToCreateIso).Close();
				W.SHCreateStreamOnFile(project.PathToCreateIso, 0x1001u /* STGM_CREATE | STGM_WRITE */, ref fileMgrStream);
                IntPtr pcbWritten = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(int)));
                IntPtr pcbRead = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(int)));
                fsImageStream.CopyTo(fileMgrStream, stats.cbSize, pcbWritten, pcbRead);
                Marshal.FreeHGlobal(pcbWritten);
                Marshal.FreeHGlobal(pcbRead);

                if (project.EjectWhenFinished) discRecorder.EjectMedia();
                success = true;
            }
            catch (Exception ex)
            {
                // On any failure, a file at PathToCreateIso is deleted, whether this call created
                // it or it existed before.
                if (File.Exists(project.PathToCreateIso))
                    File.Delete(project.PathToCreateIso);
                lastException = ex;
            }
            finally
            {
                ReleaseComObjects(discRecorder, fileSystemImage, fileMgrStream, fsImageStream);
                OnStop();
            }
            return success;
        }
        #endregion

        #region copy

        /// <summary>
        /// Starts Copy on a new thread, reported as WriteMedia.
        /// </summary>
        public void Copy_Thread(ProjectViewP project)
        {
            activeThread = new Thread(Copy_Starter);
            activeThread.Start(new Object[] { this, project });
        }
        /// <summary>
        /// Thread body for Copy; it passes no project to OnStartThread.
        /// </summary>
        private static void Copy_Starter(Object param)
        {
            var project = (ProjectViewP)((Object[])param)[1];
            var device = (Device)((Object[])param)[0];

            device.OnStartThread(ProcessKind.WriteMedia, null);
			device.Copy(project);
            device.OnStopThread(ProcessKind.WriteMedia);
        }

        /// <summary>
        /// Builds an image from this drive's first volume and burns it onto the recorder of
        /// project.DeviceForImport, always closing the destination media.
        /// </summary>
        public bool Copy(ProjectViewP project)
        {
            // Unlike the other operations, Copy does not wait for a busy device; it returns false
            // at once.
            if (!OnStart()) return false;
            bool success = false;
            MsftDiscRecorder2 discRecorderSource = null;
            MsftDiscRecorder2 discRecorderDest = null;
            MsftFileSystemImage fileSystemImage = null;
            MsftDiscFormat2Data discFormatData = null;
            IStream fsImageStream = null;

            try
            {
                discRecorderSource = new MsftDiscRecorder2Class();
                discRecorderSource.InitializeDiscRecorder(Id);
                fileSystemImage = new MsftFileSystemImageClass
                                      {
                                          WorkingDirectory = Config.Instance.tempDir
                                      };
                fileSystemImage.ChooseImageDefaults(discRecorderSource);
                var volumePathName = ((object[])discRecorderSource.VolumePathNames)[0].ToString();

                IFsiDirectoryItem rootBuf = fileSystemImage.Root;
                rootBuf.AddTree(volumePathName, false);
                fsImageStream = fileSystemImage.CreateResultImage().ImageStream;

                discRecorderDest = new MsftDiscRecorder2Class();
                discRecorderDest.InitializeDiscRecorder(project.DeviceForImport.Id);
				discFormatData = new MsftDiscFormat2DataClass
                                     {
                                         Recorder = discRecorderDest,
                                         ClientName = clientName,
                                         ForceMediaToBeClosed = true
                                     };

                discFormatData.Update += new DiscFormat2Data_EventHandler(WriteEvent_Update);
                try
                {
					discFormatData.SetWriteSpeed(project.WriteSpeed, false);
					discFormatData.Write(fsImageStream);
                    success = true;
                }
                catch (COMException e)
                {
                    lastException = e;
                }

                discFormatData.Update -= new DiscFormat2Data_EventHandler(WriteEvent_Update);
            }
            catch (Exception ex)
            {
                lastException = ex;
            }
            finally
            {
                ReleaseComObjects(discRecorderSource, discRecorderDest, fileSystemImage, fsImageStream, discFormatData);
                OnStop();
            }
            return success;
        }

        #endregion

        #region common

        //отменить выполнение запроса
        public void Cancel()
        {
            // Only sets the flag; the running operation notices it at its next check.
            cancel = true;
        }

        // служит для защиты дисковода от повторного тестирования привода, при совпадении с буквой устройства
        //не даем другим устройствам тыкать все буквы дисков котоырми не пользуемся
        private bool FindDiskLetter(int c)
        {
            // Converts the unit mask of a volume broadcast to a letter and looks it up among this
            // recorder's letters.
            return FindDiskLetter(V.DriveMaskToLetter(c));
        }
        // проверка наличия раздела c
        public bool FindDiskLetter(char c)
        {
            // Linear search; with no letters recorded the answer is always false.
            foreach (char t in letters)
            {
                if (t == c)
                    return true;    
            }
            return false;
        }

        /// <summary>
        /// Returns true when a device-change volume event names one of this recorder's letters,
        /// telling the caller the event concerns this drive; any other message gives false.
        /// </summary>
        public bool OnWinMessageDetectMedia(int msg, IntPtr wParam, IntPtr lParam)
        {
            if (msg == 0x0219) // 537/WM_DEVICECHANGE
            {
                if ((wParam.ToInt32() == 0x8000) || (wParam.ToInt32() == 0x8004))
                {
                    // The header's device type at offset 4 must be 0x2 before the pointer is read
                    // as DEV_BROADCAST_VOLUME.
                    if (Marshal.ReadInt32(lParam, 4) == 0x2)
                    {
                        DEV_BROADCAST_VOLUME v = (DEV_BROADCAST_VOLUME)Marshal.PtrToStructure(lParam, typeof(DEV_BROADCAST_VOLUME));
                        if (FindDiskLetter(v.dbcv_unitmask)) return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Receiver side of the messages posted through Sender: start, done and progress are
        /// decoded into the ref arguments and give true, any other message gives false.
        /// </summary>
        public bool OnWinMessageProcessStatus(int msg, IntPtr wParam, IntPtr lParam, ref ProcessKind ProcessType, ref int ProgressRate, ref string message, ref string error)
        {
            if (msg == (int)WmMessages.WM_PROCESS_START)
            {
                // For start, lParam carries the ProcessKind and wParam an optional BSTR message,
                // and the rate resets to 0.
                ProcessType = (ProcessKind)(int)lParam;
                ProgressRate = 0;
                if (wParam != IntPtr.Zero)
                    message = Marshal.PtrToStringBSTR(wParam);
                else message = null;
                return true;
            }
            if (msg == (int)WmMessages.WM_PROCESS_DONE)
            {
                // Done sets the rate to 100 and takes the optional error text from wParam; a null
                // error means success, matching OnStopThread.
                ProcessType = ProcessKind.NotSet;
                ProgressRate = 100;
                if (wParam != IntPtr.Zero)
                    error = Marshal.PtrToStringBSTR(wParam);
                else error = null;
                return true;
            }
            if (msg == (int)WmMessages.WM_PROCESS_PROGRESS)
            {
                ProcessType = (ProcessKind)(int)lParam;
                if (wParam != IntPtr.Zero)
                {
                    // wParam points to an unmanaged ProcessStatus that is freed below after
                    // reading, so each progress message can be handled only once.
                    var status = (ProcessStatus)Marshal.PtrToStructure(wParam, typeof(ProcessStatus));
                    // With totalTime 0 the previous rate is kept; otherwise for example
                    // elapsedTime 45 of totalTime 180 gives 25.
                    if (status.totalTime != 0)
                        ProgressRate = (int)(100 * status.elapsedTime / status.totalTime);

                    message = status.statusMessage;
                    Marshal.FreeHGlobal(wParam);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Runs on the worker thread: applies currLang as UI culture, waits two seconds, stores the
        /// project as ActiveProject and posts WM_PROCESS_START with the text for the kind.
        /// </summary>
        protected void OnStartThread(ProcessKind kind, ProjectViewP project)
        {
            #region set current culture
            if (Thread.CurrentThread.CurrentUICulture.Name != currLang)
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(currLang);
            #endregion
            Thread.Sleep(2000);
            ActiveProject = project;
            Sender.Send(ActiveProject.Handle, WmMessages.WM_PROCESS_START, V.ProcessKind2String(kind), kind);
        }

        /// <summary>
        /// Posts WM_PROCESS_DONE, carrying the error text when the operation left an exception in
        /// lastException.
        /// </summary>
        protected void OnStopThread(ProcessKind kind)
        {
            if (lastException != null)
                Sender.Send(ActiveProject.Handle, WmMessages.WM_PROCESS_DONE, V.Exception2String(lastException), kind);
            else
                Sender.Send(ActiveProject.Handle, WmMessages.WM_PROCESS_DONE, kind);
        }

        /// <summary>
        /// Dispatches the project to the worker for its ProjectKind; any other kind starts nothing.
        /// </summary>
        public void RunProject(ProjectViewP project)
        {
            switch (project.ProjectKind)
            {
                case ProcessKind.WriteMedia: Write_Thread(project); break;
                case ProcessKind.EraseMedia: Erase_Thread(project); break;
                case ProcessKind.ImageToDisc: ISO2Disc_Thread(project); break;
                case ProcessKind.DiscToImage: Disc2ISO_Thread(project); break;
            }
        }

        #endregion

        #region misc

        private bool OnStart()
        {
            // Acts as a one-at-a-time guard: a second operation on the same device is refused
            // while Executing is true. The check and the set are one step under a lock, so two
            // threads cannot both proceed.
            lock (lockFlag)
            {
                if (Executing) return false;
                lastException = null;
                Executing = true;
                return true;
            }
        }

        /// <summary>
        /// Releases the claim taken by OnStart; every operation calls it in finally, so the device
        /// frees up after errors too.
        /// </summary>
        private bool OnStop()
        {
            Executing = false;
            return false;
        }

        /// <summary>
        /// COM objects get their reference released, other IDisposable values are disposed, and
        /// nulls and anything else are skipped.
        /// </summary>
        private void ReleaseComObjects(params object[] objects)
        {
            if (objects != null)
            {
                foreach (object devObj in objects)
                {
                    if (devObj != null && Marshal.IsComObject(devObj))
                    {
                        Marshal.ReleaseComObject(devObj);
                    }
                    else if (devObj is IDisposable)
                    {
                        ((IDisposable)devObj).Dispose();
                    }
                }
            }
        }
        #endregion

        #region overrides
        /// <summary>
        /// Name is null when TestRecorder failed or never ran, as for the "virtual" and "driveExt"
        /// ids.
        /// </summary>
        public override String ToString()
        {
            return Name;
        }
        #endregion
    }
}
