/*
 * Runs one Bluetooth tab for a TSQ instrument: it shows live status and drives file and event
 * downloads from the instrument. Connect opens a DeviceConnection. A background worker then runs
 * the port loop with three callbacks, and each response is marshalled onto the UI thread and sent
 * by Accept to the matching HandleMessage overload. Header reads form a polling loop: each header
 * response queues another header read and, once scales are set, a real-time data read. Downloads
 * started from FileDownloadForm share the DownloadsRemaining and NoErrorOccurred fields, and the
 * result goes to the form when the count reaches zero. GettingRecordTime tells a file-selection
 * RMS read apart from a user RMS download.
 */
using PQProFramework.Communication;
using PQProFramework.Communication.Commands.Base;
using PQProFramework.Communication.Commands.TSQ;
using PQProFramework.Communication.Data.Info.TSQ;
using PQProFramework.Communication.Responses.Base;
using PQProFramework.Communication.Responses.Common;
using PQProFramework.Communication.Responses.TSQ;
using PQProFramework.Data;
using PQProFramework.Data.Info;
using PQProFramework.Data.Info.TSQ;
using PQProFramework.Data.RMSRecordStructs.TSQ;
using PQProFramework.Forms.Wait;
using PQProFramework.Helpers;
using PQProFramework.Wireless;
using PowerView2.Elements;
using PowerView2.EventRecords;
using PowerView2.Forms;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace PowerView2.Tabs {
    using CommandArgs = PQProFramework.Communication.Commands.Base.CommandArgs;
    using CommandArgsOLD = PowerView2.CommandArgs;
    public class BTInstrumentTabTSQ : PV2Tab, IMessageHandlerTSQ {
        /// <summary>
        /// Shown when an event download is requested with no selected groups, so no command was
        /// sent.
        /// </summary>
        private const string NothingToDownloadMessage = "Nothing to download.";
        /// <summary>
        /// Fills the tab and receives most status, header and real-time updates from this class.
        /// </summary>
        private StatusScreenPQPRO m_StatusScreen;
        /// <summary>
        /// Product of the header's fQDecScale and fQBinScale, set in SetScales and passed into each
        /// real-time data conversion.
        /// </summary>
        public float freqScale;
        public int waveFlag;
        public int channelCount;
        /// <summary>
        /// Becomes true after the first successful SetScales and stays true; the header polling
        /// loop only adds REAL_DATA requests once it is set.
        /// </summary>
        public bool headerSet;
        /// <summary>
        /// Latest header parsed from the polling loop; SetScales and the real-time handler read
        /// their scales from it.
        /// </summary>
        public HeadersInfoTSQ HeadersInfo;
        /// <summary>
        /// Download dialog whose events start every file and event download handled in this class.
        /// </summary>
        private DownloadForm FileDownloadForm = new DownloadForm();
        /// <summary>
        /// Event headers gathered while a file is being chosen; all three lists are replaced with
        /// empty ones each time a file is chosen.
        /// </summary>
        private List<InrushEvent> ObtainedInrushEventHeaders = new List<InrushEvent>();
        private List<SpikeEvent> ObtainedSpikeEventHeaders = new List<SpikeEvent>();
        private List<SagSwellEvent> ObtainedVoltageEventHeaders = new List<SagSwellEvent>();
        /// <summary>
        /// Raw packets of downloaded event groups, one inner list per group response, in the order
        /// the responses arrive.
        /// </summary>
        private List<List<byte[]>> ObtainedInrushEvents = new List<List<byte[]>>();
        private List<List<byte[]>> ObtainedSpikeEvents = new List<List<byte[]>>();
        private List<List<byte[]>> ObtainedVoltageEvents = new List<List<byte[]>>();
        /// <summary>
        /// Null until Connect runs, so RequestCommand and Start need Connect first.
        /// </summary>
        protected DeviceConnection m_Port;
        /// <summary>
        /// Type of the last requested command; a clock write is recorded as CLOCK_SYNC.
        /// </summary>
        private CommandType m_ExpectedReturn;
        private string m_InstrumentName;
        public string InstrumentName {
            get { return m_InstrumentName; }
            set {
                m_InstrumentName = value;
                Text = value;
            }
        }
        private GeneralWaitForm MainGeneralWaitForm;
        /// <summary>
        /// Header of the file being chosen; ExtractEvents needs it to size and build the event
        /// headers.
        /// </summary>
        private HeadersInfoTSQ ObtainedFileHeader;
        /// <summary>
        /// First RMS record of the chosen file, from the record-1 read issued when a file is
        /// chosen.
        /// </summary>
        private RMSRecordStructTSQ ObtainedRMSRecordHeader;
        /// <summary>
        /// True while the record-1 RMS read for a chosen file is in flight; it routes
        /// FILE_RMS_DATA_READ progress, cancel checks and results to the main download form instead
        /// of the RMS view.
        /// </summary>
        private bool GettingRecordTime;
        /// <summary>
        /// Number of responses still expected for the current download; each response, error or
        /// manual cancel lowers it, and the form is told the result once it is zero or less.
        /// </summary>
        private int DownloadsRemaining;
        /// <summary>
        /// Reset at the start of each download and cleared by any error, so the final report
        /// carries failure even if later parts succeed.
        /// </summary>
        private bool NoErrorOccurred = true;
        /// <summary>
        /// Places the status screen with a 10-pixel margin, then wires the download dialog events;
        /// no connection is made until Connect.
        /// </summary>
        public BTInstrumentTabTSQ(string deviceName, MainWindow parent, Size size) : base(parent) {
            headerSet = false;
            InstrumentName = deviceName;
            Size = size;
            waveFlag = 0;
            channelCount = 0;
            m_StatusScreen = new StatusScreenPQPRO(this);
            m_StatusScreen.Size = new Size(Width - 10, Height - 10);
            m_StatusScreen.Location = new Point(0, 0);
            m_StatusScreen.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            Controls.Add(m_StatusScreen);
            this.SizeChanged += new System.EventHandler(BTInstrumentTab_SizeChanged);
            SetRequiredOption(Option.Bluetooth);
            // Choosing a file resets the gathered results and asks for the file header and for RMS
            // record 1 only (start 1, count 1). Two responses are then expected; the header
            // handler may raise the count by up to three more for event headers.
            FileDownloadForm.FileChosen += () => {
                NoErrorOccurred = true;
                ObtainedFileHeader = null;
                ObtainedRMSRecordHeader = new RMSRecordStructTSQ();
                ObtainedInrushEventHeaders = new List<InrushEvent>();
                ObtainedSpikeEventHeaders = new List<SpikeEvent>();
                ObtainedVoltageEventHeaders = new List<SagSwellEvent>();

                RequestCommand(CommandType.READ_FILE_HEADER, new ReadFileHeaderCommandTSQ.ReadFileHeaderArgsTSQ((ushort)FileDownloadForm.FileNumber));
                RequestCommand(CommandType.FILE_RMS_DATA_READ, new ReadFileCommandTSQ.ReadFileArgsTSQ((ushort)FileDownloadForm.FileNumber, 1, 1));
                GettingRecordTime = true;
                DownloadsRemaining = 2;
                return true;
            };
            // A file already on disk is opened at once, with no device command.
            FileDownloadForm.FileOpenRequested += (string FileName) => {
                MainWindow.OpenFileImmediately(FileName);
                return true;
            };
            // With waveforms the range is read as full data; otherwise as RMS only, and
            // GettingRecordTime is cleared so the RMS response is treated as a user download.
            // Either way one response is expected.
            FileDownloadForm.DownloadRMSViewForm.DownloadRequested += (StartRecord, NumberOfRecords, IncludeWaveforms) => {
                NoErrorOccurred = true;
                if (IncludeWaveforms) {
                    RequestCommand(CommandType.FILE_DATA_READ, new ReadFileCommandTSQ.ReadFileArgsTSQ((ushort)FileDownloadForm.FileNumber, (ushort)StartRecord, (ushort)NumberOfRecords));
                }
                else {
                    RequestCommand(CommandType.FILE_RMS_DATA_READ, new ReadFileCommandTSQ.ReadFileArgsTSQ((ushort)FileDownloadForm.FileNumber, (ushort)StartRecord, (ushort)NumberOfRecords));
                    GettingRecordTime = false;
                }
                DownloadsRemaining = 1;
                return true;
            };
            // Each group is requested as one run starting at its first event number, with as many
            // events as the group holds. For example, group [4,5,6] becomes start 4, count 3, and
            // each group adds one expected response.
            FileDownloadForm.DownloadEventInrushViewForm.DownloadRequested += (GroupedSelectedEvents) => {
                bool success = true;
                NoErrorOccurred = true;
                ObtainedInrushEvents = new List<List<byte[]>>();
                DownloadsRemaining = 0;
                foreach (List<int> selectedEvents in GroupedSelectedEvents) {
                    RequestCommand(CommandType.READ_EVENT_INRUSH, new ReadEventCommandTSQ.ReadEventArgsTSQ((ushort)FileDownloadForm.FileNumber, (ushort)selectedEvents[0], (ushort)selectedEvents.Count));
                    DownloadsRemaining += 1;
                }
                // No groups means no command was sent, so the error is shown and false is returned
                // to the form.
                if (DownloadsRemaining <= 0) {
                    success = false;
                    MessageBox.Show(NothingToDownloadMessage, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return success;
            };
            // Same group-per-request scheme as the inrush download, using spike event commands and
            // the spike results list.
            FileDownloadForm.DownloadEventSpikeViewForm.DownloadRequested += (GroupedSelectedEvents) => {
                bool success = true;
                NoErrorOccurred = true;
                ObtainedSpikeEvents = new List<List<byte[]>>();
                DownloadsRemaining = 0;
                foreach (List<int> selectedEvents in GroupedSelectedEvents) {
                    RequestCommand(CommandType.READ_EVENT_SPIKE, new ReadEventCommandTSQ.ReadEventArgsTSQ((ushort)FileDownloadForm.FileNumber, (ushort)selectedEvents[0], (ushort)selectedEvents.Count));
                    DownloadsRemaining += 1;
                }
                if (DownloadsRemaining <= 0) {
                    success = false;
                    MessageBox.Show(NothingToDownloadMessage, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return success;
            };
            // Same group-per-request scheme as the inrush download, using voltage event commands
            // and the voltage results list.
            FileDownloadForm.DownloadEventVoltageViewForm.DownloadRequested += (GroupedSelectedEvents) => {
                bool success = true;
                NoErrorOccurred = true;
                ObtainedVoltageEvents = new List<List<byte[]>>();
                DownloadsRemaining = 0;
                foreach (List<int> selectedEvents in GroupedSelectedEvents) {
                    RequestCommand(CommandType.READ_EVENT_VOLTAGE, new ReadEventCommandTSQ.ReadEventArgsTSQ((ushort)FileDownloadForm.FileNumber, (ushort)selectedEvents[0], (ushort)selectedEvents.Count));
                    DownloadsRemaining += 1;
                }
                if (DownloadsRemaining <= 0) {
                    success = false;
                    MessageBox.Show(NothingToDownloadMessage, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return success;
            };
        }
        public virtual TabType GetTabType() { return TabType.BT_INSTRUMENT; }
        /// <summary>
        /// The port is built over a Bluetooth client buffer for TSQ files. On success the port loop
        /// starts before onComplete is called; on failure only onComplete is called.
        /// </summary>
        public void Connect(ClientInfo clientInfo, Action<bool> onComplete) {
            m_Port = new DeviceConnection(new WCLBluetoothClientDataBuffer(clientInfo), FileType.FILE_TSQ);
            m_Port.Connect(success => {
                if (success) { StartConnection(); }
                onComplete(success);
            });
        }
        /// <summary>
        /// Runs the blocking port loop on a worker thread with the response, progress and continue
        /// callbacks, then queues the first HEADER_READ that starts the polling loop.
        /// </summary>
        protected void StartConnection() {
            var async = new BackgroundWorker();
            async.DoWork += (sender, e) => {
                m_Port.Start(HandleCommandResponse, ReportDownloadProgress, CheckContinue);
            };
            async.RunWorkerAsync();
            RequestCommand(CommandType.HEADER_READ, null);
        }
        protected void SetRequiredOption(Option TheOption) {
            m_StatusScreen.RequiredOption = TheOption;
        }
        public virtual void Disconnect() {
            if (m_Port != null) { m_Port.Stop(); }
        }
        /// <summary>
        /// Called on the worker thread; Invoke blocks that thread until the UI thread has
        /// dispatched the response, so handlers run one at a time on the UI thread.
        /// </summary>
        protected void HandleCommandResponse(CommandResponse Response) {
            Invoke((MethodInvoker)(() => PortMessageReceived(Response)));
        }
        /// <summary>
        /// Called from the port loop. File-selection commands are tested first, so an RMS read goes
        /// to the main form while GettingRecordTime is true and to the RMS view otherwise. Any
        /// other command type is ignored.
        /// </summary>
        protected void ReportDownloadProgress(CommandType Type, int NumberOfPackets, int TotalNumberOfPackets) {
            if (CheckIfFileChosenCommand(Type)) { FileDownloadForm.ReportDownloadProgress(NumberOfPackets, TotalNumberOfPackets); }
            else if (Type == CommandType.FILE_DATA_READ || (Type == CommandType.FILE_RMS_DATA_READ && !GettingRecordTime)) { FileDownloadForm.DownloadRMSViewForm.ReportDownloadProgress(NumberOfPackets, TotalNumberOfPackets); }
            else if (Type == CommandType.READ_EVENT_INRUSH) { FileDownloadForm.DownloadEventInrushViewForm.ReportDownloadProgress(NumberOfPackets, TotalNumberOfPackets); }
            else if (Type == CommandType.READ_EVENT_SPIKE) { FileDownloadForm.DownloadEventSpikeViewForm.ReportDownloadProgress(NumberOfPackets, TotalNumberOfPackets); }
            else if (Type == CommandType.READ_EVENT_VOLTAGE) { FileDownloadForm.DownloadEventVoltageViewForm.ReportDownloadProgress(NumberOfPackets, TotalNumberOfPackets); }
        }
        /// <summary>
        /// Uses the same routing as progress reports; a command type outside any download always
        /// continues.
        /// </summary>
        protected bool CheckContinue(CommandType Type) {
            bool bContinue = true;
            if (CheckIfFileChosenCommand(Type)) { bContinue = !FileDownloadForm.CancellationPending; }
            else if (Type == CommandType.FILE_DATA_READ || (Type == CommandType.FILE_RMS_DATA_READ && !GettingRecordTime)) { bContinue = !FileDownloadForm.DownloadRMSViewForm.CancellationPending; }
            else if (Type == CommandType.READ_EVENT_INRUSH) { bContinue = !FileDownloadForm.DownloadEventInrushViewForm.CancellationPending; }
            else if (Type == CommandType.READ_EVENT_SPIKE) { bContinue = !FileDownloadForm.DownloadEventSpikeViewForm.CancellationPending; }
            else if (Type == CommandType.READ_EVENT_VOLTAGE) { bContinue = !FileDownloadForm.DownloadEventVoltageViewForm.CancellationPending; }
            return bContinue;
        }
        private void PortMessageReceived(CommandResponse message) {
            message.Accept(this);
        }
        /// <summary>
        /// Runs at once in prompt mode; usurp is passed through unchanged to the port.
        /// </summary>
        public virtual void RequestCommand(CommandType type, CommandArgs args, bool usurp = false) {
            m_Port.RequestCommand(Mode._PROMPT, type, args, usurp: usurp, runImmediately: true);
            m_ExpectedReturn = type;
            if (type == CommandType.CLOCK_WRITE) { m_ExpectedReturn = CommandType.CLOCK_SYNC; }
        }
        /// <summary>
        /// Scheduled variant that hands executeTime to the port; unlike the other overload it
        /// records a clock write as is.
        /// </summary>
        public virtual void RequestCommand(CommandType type, CommandArgs args, bool usurp, DateTime executeTime) {
            m_Port.RequestCommand(Mode._PROMPT, type, args, usurp, executeTime);
            m_ExpectedReturn = type;
        }
        public void SetRecording(bool recOn) {
            m_StatusScreen.SetRecoring(recOn);
        }
        public bool DictatingOwnCommands() {
            return m_StatusScreen.DictatingOwnCommands();
        }
        public void StopDelay() {
            m_StatusScreen.StopDelay();
        }
        /// <summary>
        /// Marks the signal as lost on the status screen and always returns false.
        /// </summary>
        public bool LostConnect(int loggerIndex) {
            m_StatusScreen.LostSignal();
            return false;
        }
        /// <summary>
        /// Keeps the status screen 10 pixels smaller than the tab in each direction.
        /// </summary>
        private void BTInstrumentTab_SizeChanged(System.Object sender, System.EventArgs e) {
            m_StatusScreen.Size = new Size(Width - 10, Height - 10);
        }
        public void SetWave(byte[] data) {
            m_StatusScreen.SetWave(data);
        }
        public void CalGo() {
            m_StatusScreen.CalGo();
        }
        /// <summary>
        /// Needs HeadersInfo to be set first. Rated voltage and current are the decade scales
        /// divided by 1.25; for example, a vDecScale of 600 gives ratedV 480.
        /// </summary>
        public void SetScales() {
            freqScale = (float)HeadersInfo.fQDecScale * (float)HeadersInfo.fQBinScale;
            headerSet = true;
            m_StatusScreen.ratedV = HeadersInfo.vDecScale / 1.25f;
            m_StatusScreen.ratedI = HeadersInfo.iDecScale / 1.25f;
            string CTRating = HeadersInfo.GetCTRating() + "A " + HeadersInfo.GetCTTypeString();
            string CT4Rating = HeadersInfo.GetCT4Rating() + "A " + HeadersInfo.GetCT4TypeString();
            // The connection type name is shown with leading underscores removed, and the channel
            // count is current plus voltage channels.
            m_StatusScreen.ChangeSetup(
                HeadersInfo.ConnectionType.ToString().TrimStart('_'),
                HeadersInfo.Interval,
                CTRating,
                CT4Rating,
                HeadersInfo.HeaderStruct.H1.WrapFlag.ToString(),
                HeadersInfo.NumberOfRecords,
                HeadersInfo.NumSpikeEvents,
                HeadersInfo.NumSagSwellEvents,
                HeadersInfo.NumRushEvents,
                HeadersInfo.NumSamplesPerCycle,
                HeadersInfo.numIChan + HeadersInfo.numVChan,
                HeadersInfo.HeaderStruct.H1.RecordingFlag,
                HeadersInfo.DataFileStartTime,
                HeadersInfo.HeaderStruct.H1.ExtPTPrimary.ToString() + ":" + HeadersInfo.HeaderStruct.H1.ExtPTSecondary.ToString(),
                HeadersInfo.HeaderStruct.H1.ExtCTPrimary.ToString() + ":" + HeadersInfo.HeaderStruct.H1.ExtCTSecondary.ToString(),
                HeadersInfo.sdInfo
            );
        }
        public bool NeedsAWave() {
            return m_StatusScreen.NeedsAWave();
        }
        /// <summary>
        /// True for the commands issued while choosing a file: the file header, the record-1 RMS
        /// read while GettingRecordTime is set, and the three event-header reads.
        /// </summary>
        private bool CheckIfFileChosenCommand(CommandType TheCommandType) {
            bool bIsFileChosenCommand = false;
            if (TheCommandType == CommandType.READ_FILE_HEADER || (TheCommandType == CommandType.FILE_RMS_DATA_READ && GettingRecordTime) || 
                TheCommandType == CommandType.READ_EVENT_INRUSH_HEADERS || TheCommandType == CommandType.READ_EVENT_SPIKE_HEADERS || TheCommandType == CommandType.READ_EVENT_VOLTAGE_HEADERS) {
                bIsFileChosenCommand = true;
            }
            return bIsFileChosenCommand;
        }
        /// <summary>
        /// Splits event-header packets into 64-byte headers and builds one event per header, up to
        /// the count given in the file header's second block.
        /// </summary>
        private List<PowerView2.EventRecords.EventRecord> ExtractEvents(ReadEventHeadersResponseTSQ TheResponse, HeadersInfoTSQ TheFileHeader) {
            ArgumentException CorruptedResponseError =
                new ArgumentException(string.Format("Unknown ReadEventHeadersResponseTSQ of type {0} detected.", TheResponse.GetType().Name));
            int BytesToCompare;
            int BufferSize;
            int NumExpectedBlobs;
            if (TheResponse is ReadEventInrushHeadersResponseTSQ) {
                BytesToCompare = 64;
                BufferSize = 512;
                NumExpectedBlobs = TheFileHeader.HeaderStruct.H2.NumRushEvents.Value();
            }                          
            else if (TheResponse is ReadEventSpikeHeadersResponseTSQ) {
                BytesToCompare = 64;
                BufferSize = 512;
                NumExpectedBlobs = TheFileHeader.HeaderStruct.H2.NumSpikeEvents.Value();
            }
            else if (TheResponse is ReadEventVoltageHeadersResponseTSQ) { 
                BytesToCompare = 64;
                BufferSize = 512;
                NumExpectedBlobs = TheFileHeader.HeaderStruct.H2.NumSagEvents.Value();
            }
            else { throw CorruptedResponseError; }
            // Headers per packet come from the first packet's length. For example, 512-byte
            // packets hold 8 headers, so header 10 is taken from packet 1 at offset 128.
            int NumEventHeadersPerBlob = (TheResponse.DataList[0].Length / BytesToCompare);                                 // Number of event headers contained in each packet
            // Only the first 64 bytes are filled for each header; clearing the buffer first leaves
            // the rest zero for every event.
            byte[] CurrentEventRecordHeaderBlob = new byte[BufferSize];
            int PacketOfCurrentHeader;                                                  // Keeps track of packet number of current header, since each packet has multiple                                                            
            int CurrentHeaderPosition;                                                                    // The position of the beginning of the current header in CurrentRecordHeaderBlob
            var TheEvents = new List<EventRecord>();
            TheEvents.Clear();
            for (int a = 0; a < NumExpectedBlobs; a++) {
                PacketOfCurrentHeader = a / NumEventHeadersPerBlob;
                byte[] ResponseArray = TheResponse.DataList[PacketOfCurrentHeader];
                Array.Clear(CurrentEventRecordHeaderBlob, 0, CurrentEventRecordHeaderBlob.Length);    // Erase everything in CurrentRecordHeaderBlob to ensure no stray data from old headers
                CurrentHeaderPosition = (a % NumEventHeadersPerBlob) * BytesToCompare;
                Array.Copy(ResponseArray, CurrentHeaderPosition, CurrentEventRecordHeaderBlob, 0, BytesToCompare);
                EventRecord TheEvent;
                if (TheResponse is ReadEventInrushHeadersResponseTSQ) {
                    TheEvent = EventRecordFactory.CreateInrushEventRecord(CurrentEventRecordHeaderBlob, TheFileHeader);
                }
                else if (TheResponse is ReadEventSpikeHeadersResponseTSQ) {
                    TheEvent = EventRecordFactory.CreateSpikeEventRecord(CurrentEventRecordHeaderBlob, TheFileHeader);
                }
                else if (TheResponse is ReadEventVoltageHeadersResponseTSQ) {
                    TheEvent = EventRecordFactory.CreateSagSwellEventRecord(CurrentEventRecordHeaderBlob, TheFileHeader);
                }
                else { throw CorruptedResponseError; }
                TheEvents.Add(TheEvent);
            }
            return TheEvents;
        }
        /// <summary>
        /// Reuses an open wait form if there is one; Show is modeless, so the caller goes on at
        /// once.
        /// </summary>
        public void ShowWaitForm() {
            if (MainGeneralWaitForm == null) {
                MainGeneralWaitForm = new GeneralWaitForm();
            }
            MainGeneralWaitForm.StartPosition = FormStartPosition.CenterScreen;
            MainGeneralWaitForm.Show();
        }
        /// <summary>
        /// Closes the form and drops it, so the next ShowWaitForm makes a new one.
        /// </summary>
        public void HideWaitForm() {
            if (MainGeneralWaitForm != null) {
                MainGeneralWaitForm.Close();
                MainGeneralWaitForm = null;
            }
        }
        /// <summary>
        /// An error while a download is pending counts as one finished response and marks the
        /// download failed. If other parts are still outstanding, cancellation is asked of the
        /// matching form; if it was the last, completion is reported with failure and no data.
        /// </summary>
        protected virtual void HandleErrorMessage(ErrorMessage message) {
            m_StatusScreen.ForceCloseStatusForm();
            if (message.Type == CommandType.HEADER_WRITE) { m_StatusScreen.HeaderWriteFailed(); }
            if (DownloadsRemaining > 0) {
                DownloadsRemaining--;
                NoErrorOccurred = false;
                if (DownloadsRemaining > 0) {
                    if (CheckIfFileChosenCommand(message.Type)) { FileDownloadForm.RequestDownloadCancel(); }
                    else if (message.Type == CommandType.READ_EVENT_INRUSH) { FileDownloadForm.DownloadEventInrushViewForm.RequestDownloadCancel(); }
                    else if (message.Type == CommandType.READ_EVENT_SPIKE) { FileDownloadForm.DownloadEventSpikeViewForm.RequestDownloadCancel(); }
                    else if (message.Type == CommandType.READ_EVENT_VOLTAGE) { FileDownloadForm.DownloadEventVoltageViewForm.RequestDownloadCancel(); }
                }
                else {
                    if (CheckIfFileChosenCommand(message.Type)) { FileDownloadForm.ReportDownloadComplete(NoErrorOccurred, null, new RMSRecordStructTSQ(), null, null, null); }
                    else if (message.Type == CommandType.FILE_DATA_READ || (message.Type == CommandType.FILE_RMS_DATA_READ && !GettingRecordTime)) { FileDownloadForm.DownloadRMSViewForm.ReportDownloadComplete(NoErrorOccurred, null); }
                    else if (message.Type == CommandType.READ_EVENT_INRUSH) { FileDownloadForm.DownloadEventInrushViewForm.ReportDownloadComplete(NoErrorOccurred, null); }
                    else if (message.Type == CommandType.READ_EVENT_SPIKE) { FileDownloadForm.DownloadEventSpikeViewForm.ReportDownloadComplete(NoErrorOccurred, null); }
                    else if (message.Type == CommandType.READ_EVENT_VOLTAGE) { FileDownloadForm.DownloadEventVoltageViewForm.ReportDownloadComplete(NoErrorOccurred, null); }
                }
            }
        }
        /// <summary>
        /// Both response kinds give a file count and names; only the time query gives start times,
        /// the other uses InvalidTime. Files are numbered from 1 in device order before sorting, so
        /// each keeps its device number as FileNumber. BeginInvoke lets this handler return before
        /// the modal dialog runs.
        /// </summary>
        private void HandleFileQueryOrFileTimeResponse(CommandResponse Response) {
            FileQuerySDResponse FileQueryResponse = Response as FileQuerySDResponse;
            FileTimeSDResponse FileTimeResponse = Response as FileTimeSDResponse;
            HideWaitForm();
            int NumberOfFiles = 0;
            if (FileQueryResponse != null) {
                NumberOfFiles = FileQueryResponse.CountStruct.NumberOfFiles;
            } else if (FileTimeResponse != null) {
                NumberOfFiles = FileTimeResponse.CountStruct.NumberOfFiles;
            }
            if (NumberOfFiles > 0) {
                var TempDownloadableFilesList = new DownloadableFile[NumberOfFiles];
                for (int CurrentFileIndex = 0; CurrentFileIndex < NumberOfFiles; CurrentFileIndex++) {
                    if (FileQueryResponse != null) {
                        TempDownloadableFilesList[CurrentFileIndex] = new DownloadableFile(FileQueryResponse.NamesStruct.GetFileName(CurrentFileIndex), DownloadableFile.InvalidTime, CurrentFileIndex + 1);
                    } else if (FileTimeResponse != null) {
                        TempDownloadableFilesList[CurrentFileIndex] = new DownloadableFile(FileTimeResponse.DataStruct.GetFileName(CurrentFileIndex), FileTimeResponse.DataStruct.GetDateTime(CurrentFileIndex), CurrentFileIndex + 1);
                    }
                }
                Array.Sort(TempDownloadableFilesList, new DownloadableFileComparer());
                FileDownloadForm.SetDownloadableFiles(TempDownloadableFilesList);
                BeginInvoke(new ShowDialogDelegate(FileDownloadForm.ShowDialog));
            } else {
                MessageBox.Show("No files.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        // IMessageHandlerTSQ functions
        public void HandleMessage(ErrorMessage message) {
            HideWaitForm();
            HandleErrorMessage(message);
            if (message.Type != CommandType.CLOCK_READ) { MessageBox.Show(message.Description, "Error", MessageBoxButtons.OK, MessageBoxIcon.Information); }
        }
        /// <summary>
        /// Each cancelled part lowers the count; the last one reports a plain cancel when no error
        /// occurred. If an error started the cancel, it reports a failed completion instead, except
        /// the RMS view, which always gets a cancel.
        /// </summary>
        public void HandleMessage(ManualCancelCommandResponse message) {
            DownloadsRemaining--;
            if (DownloadsRemaining <= 0) {
                if (CheckIfFileChosenCommand(message.Type)) {
                    if (NoErrorOccurred) { FileDownloadForm.ReportDownloadCancel(); }
                    else { FileDownloadForm.ReportDownloadComplete(NoErrorOccurred, null, new RMSRecordStructTSQ(), null, null, null); }
                }
                else if (message.Type == CommandType.FILE_DATA_READ || (message.Type == CommandType.FILE_RMS_DATA_READ && !GettingRecordTime)) { FileDownloadForm.DownloadRMSViewForm.ReportDownloadCancel(); }
                else if (message.Type == CommandType.READ_EVENT_INRUSH) {
                    if (NoErrorOccurred) { FileDownloadForm.DownloadEventInrushViewForm.ReportDownloadCancel(); }
                    else { FileDownloadForm.DownloadEventInrushViewForm.ReportDownloadComplete(NoErrorOccurred, null); }
                }
                else if (message.Type == CommandType.READ_EVENT_SPIKE) {
                    if (NoErrorOccurred) { FileDownloadForm.DownloadEventSpikeViewForm.ReportDownloadCancel(); }
                    else { FileDownloadForm.DownloadEventSpikeViewForm.ReportDownloadComplete(NoErrorOccurred, null); }
                }
                else if (message.Type == CommandType.READ_EVENT_VOLTAGE) {
                    if (NoErrorOccurred) { FileDownloadForm.DownloadEventVoltageViewForm.ReportDownloadCancel(); }
                    else { FileDownloadForm.DownloadEventVoltageViewForm.ReportDownloadComplete(NoErrorOccurred, null); }
                }
            }
        }
        public void HandleMessage(DownloadProgressResponse message) { }
        /// <summary>
        /// The instrument's calibrate reply is passed on to the status screen.
        /// </summary>
        public void HandleMessage(CalibrateResponse message) {
            CalGo();
        }
        public void HandleMessage(RealWaveFormResponseTSQ message) {
            SetWave(message.Data);
        }
        /// <summary>
        /// The whole packet list goes to the RMS view once the last expected response has arrived.
        /// </summary>
        public void HandleMessage(FileDataReadResponseTSQ message) {
            DownloadsRemaining--;
            if (DownloadsRemaining <= 0) {
                FileDownloadForm.DownloadRMSViewForm.ReportDownloadComplete(NoErrorOccurred, message.DataList);
            }
        }
        /// <summary>
        /// During file selection the first packet is parsed as the TSQ RMS record struct to give
        /// the record time. Completion is reported here only if the header and event-header parts
        /// have already finished.
        /// </summary>
        public void HandleMessage(FileRMSDataReadResponseTSQ message) {
            DownloadsRemaining--;
            if (GettingRecordTime) {
                ObtainedRMSRecordHeader = EndianConverter.BytesToStruct<RMSRecordStructTSQ>(message.DataList[0], RealTimeDataApplication.TSQ);
                if (DownloadsRemaining <= 0) { FileDownloadForm.ReportDownloadComplete(NoErrorOccurred, ObtainedFileHeader, ObtainedRMSRecordHeader, ObtainedInrushEventHeaders, ObtainedSpikeEventHeaders, ObtainedVoltageEventHeaders); }
            }
            else {
                if (DownloadsRemaining <= 0) {
                    FileDownloadForm.DownloadRMSViewForm.ReportDownloadComplete(NoErrorOccurred, message.DataList);
                }
            }
        }
        public void HandleMessage(FileQuerySDResponse message) {
            HandleFileQueryOrFileTimeResponse(message);
        }
        public void HandleMessage(FileTimeSDResponse message) {
            HandleFileQueryOrFileTimeResponse(message);
        }
        /// <summary>
        /// The header response lowers the count for itself and adds one per event type with a
        /// non-zero count. For example, starting from 2 with 3 inrush, 0 spike and 2 sag events, it
        /// becomes 1, then 2, then 3; the event-header and record-time handlers report once it
        /// reaches zero.
        /// </summary>
        public void HandleMessage(ReadFileHeaderResponseTSQ message) {
            ObtainedFileHeader = new HeadersInfoTSQ(message, true);
            DownloadsRemaining--;
            if (ObtainedFileHeader.NumRushEvents > 0) {
                RequestCommand(CommandType.READ_EVENT_INRUSH_HEADERS, new ReadEventHeadersCommandTSQ.ReadEventHeadersArgsTSQ((ushort)FileDownloadForm.FileNumber));
                DownloadsRemaining += 1;
            }
            if (ObtainedFileHeader.NumSpikeEvents > 0) {
                RequestCommand(CommandType.READ_EVENT_SPIKE_HEADERS, new ReadEventHeadersCommandTSQ.ReadEventHeadersArgsTSQ((ushort)FileDownloadForm.FileNumber));
                DownloadsRemaining += 1;
            }
            if (ObtainedFileHeader.NumSagSwellEvents > 0) {
                RequestCommand(CommandType.READ_EVENT_VOLTAGE_HEADERS, new ReadEventHeadersCommandTSQ.ReadEventHeadersArgsTSQ((ushort)FileDownloadForm.FileNumber));
                DownloadsRemaining += 1;
            }
        }
        public void HandleMessage(FormatSDResponse message) {
            HideWaitForm();
            m_StatusScreen.SupplyStatusMessage("Formatting SD card");
        }
        /// <summary>
        /// After this response the header is read again, with usurp set, so the status screen shows
        /// the new state.
        /// </summary>
        public void HandleMessage(RecordingOnWithDelayResponse message) {
            RequestCommand(CommandType.HEADER_READ, null, true);
        }
        public void HandleMessage(ClockSyncResponse message) {
            RequestCommand(CommandType.HEADER_READ, null, true);
        }
        public void HandleMessage(ClockWriteResponse message) {
            RequestCommand(CommandType.HEADER_READ, null, true);
        }
        public void HandleMessage(ClockReadResponse message) {
            RequestCommand(CommandType.HEADER_READ, null, true);
        }
        /// <summary>
        /// Shows a status message and stops the delay before reading the header again.
        /// </summary>
        public void HandleMessage(RecordingOffResponse message) {
            m_StatusScreen.SupplyStatusMessage("Compressing files");
            StopDelay();
            RequestCommand(CommandType.HEADER_READ, null, true);
        }
        public void HandleMessage(RecordingOnResponse message) {
            SetRecording(true);
        }
        /// <summary>
        /// Converts raw values with the current header scales; REAL_DATA is only requested once
        /// headerSet is true, so HeadersInfo is set here. Values are only shown while the tab is
        /// active.
        /// </summary>
        public void HandleMessage(RealTimeDataResponseTSQ response) {
            RealTimeDataInfoMainTSQ MyRTData = new RealTimeDataInfoMainTSQ(response.DataStruct, freqScale, HeadersInfo.vScale, HeadersInfo.v4Scale, HeadersInfo.iScale, HeadersInfo.i4Scale, HeadersInfo.powScale, HeadersInfo.THDDivider, true, true, true, true, true, true, true, HeadersInfo.HeaderStruct.H1.KVarAtBeginningFlag == 1);
            if (IsActive) {
                m_StatusScreen.SetValues(MyRTData);
            }
        }
        /// <summary>
        /// When the last pending header write is acknowledged, the status screen is marked for a
        /// settings update. The sleep runs on the UI thread and also holds the worker waiting in
        /// Invoke for half a second.
        /// </summary>
        public void HandleMessage(HeaderWriteResponseTSQ message) {
            m_StatusScreen.NumberOfHeaderWritesRemaining--;
            if (m_StatusScreen.NumberOfHeaderWritesRemaining <= 0) { m_StatusScreen.settingsNeedsUpdate = true; }
            Thread.Sleep(500);
        }
        public void HandleMessage(HeaderReadResponseTSQ message) {
            // The finally block runs even after the early return for unsupported firmware and
            // after a parse failure. That always queues another header read, and a real-time read
            // once the scales have been set, which keeps the polling loop going.
            try {
                HeadersInfo = new HeadersInfoTSQ(message, true);
                // The setter also changes the tab caption, so it follows the device name from each
                // header.
                InstrumentName = message.H123Struct.H1.DeviceName();
                // Firmware whose version starts with MV is rejected and the connection stopped;
                // the finally block below still runs.
                if (HeadersInfo.FirmwareVersion.StartsWith("MV")) {
                    MessageBox.Show("Device has Meter Verification firmware installed. Please install the correct firmware for use with PVII");
                    Disconnect();
                    return;
                }
                m_StatusScreen.SetHeadersInfo(HeadersInfo);
                SetScales();
            } catch {
                return;
            }
            finally {
                RequestCommand(CommandType.HEADER_READ, null);
                if (headerSet) { RequestCommand(CommandType.REAL_DATA, null); }
            }
        }
        /// <summary>
        /// Each group response is stored and counted as a group success; once all groups are in,
        /// the stored groups are reported together.
        /// </summary>
        public void HandleMessage(ReadEventInrushResponseTSQ message) {
            ObtainedInrushEvents.Add(message.DataList);
            DownloadsRemaining--;
            FileDownloadForm.DownloadEventInrushViewForm.ReportGroupDownloadSuccess();
            if (DownloadsRemaining <= 0) {
                FileDownloadForm.DownloadEventInrushViewForm.ReportDownloadComplete(NoErrorOccurred, ObtainedInrushEvents);
            }
        }
        /// <summary>
        /// Same group handling as inrush events, for spike events.
        /// </summary>
        public void HandleMessage(ReadEventSpikeResponseTSQ message) {
            ObtainedSpikeEvents.Add(message.DataList);
            DownloadsRemaining--;
            FileDownloadForm.DownloadEventSpikeViewForm.ReportGroupDownloadSuccess();
            if (DownloadsRemaining <= 0) {
                FileDownloadForm.DownloadEventSpikeViewForm.ReportDownloadComplete(NoErrorOccurred, ObtainedSpikeEvents);
            }
        }
        /// <summary>
        /// Same group handling as inrush events, for voltage events.
        /// </summary>
        public void HandleMessage(ReadEventVoltageResponseTSQ message) {
            ObtainedVoltageEvents.Add(message.DataList);
            DownloadsRemaining--;
            FileDownloadForm.DownloadEventVoltageViewForm.ReportGroupDownloadSuccess();
            if (DownloadsRemaining <= 0) {
                FileDownloadForm.DownloadEventVoltageViewForm.ReportDownloadComplete(NoErrorOccurred, ObtainedVoltageEvents);
            }
        }
        /// <summary>
        /// These requests are only sent from the file-header handler, so ObtainedFileHeader is
        /// already set for this file when the event headers are parsed.
        /// </summary>
        public void HandleMessage(ReadEventInrushHeadersResponseTSQ message) {
            ObtainedInrushEventHeaders = ExtractEvents(message, ObtainedFileHeader).Cast<InrushEvent>().ToList();
            DownloadsRemaining--;
            if (DownloadsRemaining <= 0) {
                FileDownloadForm.ReportDownloadComplete(NoErrorOccurred, ObtainedFileHeader, ObtainedRMSRecordHeader, ObtainedInrushEventHeaders, ObtainedSpikeEventHeaders, ObtainedVoltageEventHeaders);
            }
        }
        public void HandleMessage(ReadEventSpikeHeadersResponseTSQ message) {
            ObtainedSpikeEventHeaders = ExtractEvents(message, ObtainedFileHeader).Cast<SpikeEvent>().ToList();
            DownloadsRemaining--;
            if (DownloadsRemaining <= 0) {
                FileDownloadForm.ReportDownloadComplete(NoErrorOccurred, ObtainedFileHeader, ObtainedRMSRecordHeader, ObtainedInrushEventHeaders, ObtainedSpikeEventHeaders, ObtainedVoltageEventHeaders);
            }
        }
        public void HandleMessage(ReadEventVoltageHeadersResponseTSQ message) {
            ObtainedVoltageEventHeaders = ExtractEvents(message, ObtainedFileHeader).Cast<SagSwellEvent>().ToList();
            DownloadsRemaining--;
            if (DownloadsRemaining <= 0) {
                FileDownloadForm.ReportDownloadComplete(NoErrorOccurred, ObtainedFileHeader, ObtainedRMSRecordHeader, ObtainedInrushEventHeaders, ObtainedSpikeEventHeaders, ObtainedVoltageEventHeaders);
            } 
        }
        public delegate void HasCommandHandler(object sender, CommandArgsOLD ca);
        private delegate void SetTimesDelegate(DateTime time, double timeBetween, int numRecords, int numCycles, bool wrapped);
        /// <summary>
        /// Lets HandleFileQueryOrFileTimeResponse queue the modal download dialog through
        /// BeginInvoke.
        /// </summary>
        private delegate DialogResult ShowDialogDelegate();
    }
}
