/*
 * Runs a request/response exchange with a device over an ISerialDataBuffer, building commands and
 * parsing replies with a creator pair chosen by file type. Callers queue commands with
 * RequestCommand, while Start runs a blocking loop that waits for the firmware's ready byte,
 * dequeues a command once the scheduled time has passed, writes it and reads the reply packet by
 * packet. ReadPacket and CheckForHeader handle the single-byte handshake (ACK, NACK, CAN, busy and
 * ready bytes), retrying a packet or resending the whole command within configured limits.
 * Finished responses, errors and cancellations go to the caller's callbacks, and Stop ends the
 * loop and closes the port.
 */
using PQProFramework.Communication.Commands.Base;
using PQProFramework.Communication.Responses.Base;
using PQProFramework.Communication.Responses.Common;
using PQProFramework.Communication.Responses.TSQ;
using PQProFramework.Data.Info;
using PQProFramework.Helpers;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using PQProFramework.Communication.Data.ResponseStructs.Common;

namespace PQProFramework.Communication
{
    public class DeviceConnection
    {
        /// <summary>
        /// Transport for all reads and writes; opened by Connect and closed by Stop and again when
        /// Start returns.
        /// </summary>
        private ISerialDataBuffer m_DataBuffer;

        /// <summary>
        /// Commands waiting to be sent; locked by RequestCommand and GetNextCommand so enqueuing
        /// from another thread while Start dequeues stays consistent.
        /// </summary>
        private Queue<Command> m_CommandQueue;
        /// <summary>
        /// Command being sent and read; ReadPacket, CheckForHeader, CreateErrorMessage and LogFDR
        /// all key off its type, mode or IsRcCommand.
        /// </summary>
        private Command m_CurrentCommand;

        /// <summary>
        /// Stamped on every command write, including resends; with m_LastResponseReceiveTime it
        /// gives the round trip used for clock-sync offsets and receive-time estimates, and it also
        /// drives the keepalive interval.
        /// </summary>
        private DateTime m_LastCommandSentTime;
        private DateTime m_LastResponseReceiveTime;

        private bool m_IsRunning;

        private DateTime m_FileStart;
        private DateTime m_FileEnd;

        private ICommandCreator m_CommandCreator;
        private ICommandResponseCreator m_CommandResponseCreator;

        /// <summary>
        /// One earliest-run time that gates the whole queue rather than each command:
        /// GetNextCommand dequeues nothing before it.
        /// </summary>
        private DateTime m_CommandExecuteTime;

        /// <summary>
        /// Set once the firmware sends C; Start clears it after each non-RC command and after the
        /// clock-sync pair, so the next command waits for a fresh ready byte.
        /// </summary>
        private bool m_IsReady;

        /// <summary>
        /// Bytes written last, either a command or one control byte, repeated by
        /// ResendLastThingSaid when the device answers NACK.
        /// </summary>
        private byte[] m_LastThingSaid;

        private StreamWriter sw = null;
        private StreamWriter FDRLogStreamWriter = null;
        private string logFile = "DeviceConnectionLog.txt";
        private string FDRLogFileName = "FDRLog.txt";

        /// <summary>
        /// Filled by LoadConfigSettings; the timeouts and KEEPALIVE_INTERVAL are compared against
        /// elapsed seconds, and the retry values are loop limits.
        /// </summary>
        private bool DEBUG;
        private int RESPONSE_TIMEOUT;
        private int ALTERNATE_RESPONSE_TIMEOUT;
        private int MAXIMUM_RETRIES;
        private int RESEND_COMMAND_RETRIES;
        private int WAIT_FOR_READY_RETRIES;

        private bool USE_KEEPALIVE;
        private int KEEPALIVE_INTERVAL;


        //Characters
        private readonly byte B = 66;
        /// <summary>
        /// WaitForReady and CheckForHeader treat B as the firmware being busy and C as it being
        /// ready.
        /// </summary>
        private readonly byte C = 67;
        private readonly byte[] ACK = { 6 };
        private readonly byte[] NACK = { 21 };
        private readonly byte[] SOH = { 1 };
        private readonly byte[] CAN = { 24 };

        /// <summary>
        /// Optional callbacks stored by Start: progress per packet, a continue check that can
        /// cancel a multi-packet read, and a raw-packet sink with a last-packet flag.
        /// </summary>
        private Action<CommandType, int, int> ReportProgress;
        private Func<CommandType, bool> CheckForContinue;
        private Action<CommandType, int, byte[], bool> ReportPacket;

        //FDR Log
        private Int32 FDRDataBytesRemaining;

        /// <summary>
        /// Configuration is read first because DEBUG decides whether the log files are opened; if
        /// either file can't be created both writers are nulled, so Log, WriteBuffer and LogFDR
        /// write nothing. Only SPDIV8SPQA and EP600i pick a creator pair; any other file type
        /// throws.
        /// </summary>
        public DeviceConnection(ISerialDataBuffer dataBuffer, FileType fileType = FileType.PQPro)
        {
            m_DataBuffer = dataBuffer;
            m_IsReady = false;
            LoadConfigSettings();

            if (DEBUG)
            {
                try
                {
                    sw = new StreamWriter(logFile);
                    FDRLogStreamWriter = new StreamWriter(FDRLogFileName);
                }
                catch
                {
                    sw = null;
                    FDRLogStreamWriter = null;
                }
            }

            m_CommandQueue = new Queue<Command>();

            if (fileType == FileType.SPDIV8SPQA)
            {
                m_CommandCreator = new TSQCommandCreator();
                m_CommandResponseCreator = new TSQCommandResponseCreator();
            }
            else if (fileType == FileType.EP600i)
            {
                m_CommandCreator = new TSECommandCreator();
                m_CommandResponseCreator = new TSECommandResponseCreator();
            }
            else
            {
                throw new Exception("Unsupported file type");
            }
        }

        /// <summary>
        /// Called only from the constructor, so configuration changes take effect only for a new
        /// DeviceConnection.
        /// </summary>
        private void LoadConfigSettings()
        {
            DEBUG = Configuration.GetConfigValueBoolean(Configuration.DEVICE_CONNECTION_DEBUG);
            RESPONSE_TIMEOUT = Configuration.GetConfigValueInt(Configuration.PACKET_RESPONSE_TIMEOUT);
            ALTERNATE_RESPONSE_TIMEOUT = Configuration.GetConfigValueInt(Configuration.PACKET_ALTERNATE_RESPONSE_TIMEOUT);
            MAXIMUM_RETRIES = Configuration.GetConfigValueInt(Configuration.PACKET_MAXIMUM_RETRIES);
            RESEND_COMMAND_RETRIES = Configuration.GetConfigValueInt(Configuration.RESEND_COMMAND_RETRIES);
            WAIT_FOR_READY_RETRIES = Configuration.GetConfigValueInt(Configuration.WAIT_FOR_READY_RETRIES);
            USE_KEEPALIVE = Configuration.GetConfigValueBoolean(Configuration.USE_KEEPALIVE);
            KEEPALIVE_INTERVAL = Configuration.GetConfigValueInt(Configuration.KEEPALIVE_INTERVAL);
        }

        /// <summary>
        /// Opens the port on a new thread and reports through onFinished whether it ended up open.
        /// After Open returns, the thread spins until the buffer says it is done trying, drops
        /// pending input, then polls IsOpen every 500 ms for up to 51 passes (tryNum runs from 50
        /// down to 0), about 25.5 s. Exceptions are swallowed, so failure shows only as a false
        /// result.
        /// </summary>
        public void Connect(Action<bool> onFinished)
        {
            Thread connectThread = new Thread(new ParameterizedThreadStart((Argument) =>
            {
                Action<bool> callBack = (Action<bool>)Argument;

                int tryCount = 50;
                try
                {
                    m_DataBuffer.Open();

                    while (!m_DataBuffer.DoneTryingConnect())
                    {

                    }

                    m_DataBuffer.DiscardInBuffer();

                    for (int tryNum = tryCount; tryNum >= 0; tryNum--)
                    {
                        Thread.Sleep(500);

                        if (m_DataBuffer.IsOpen())
                            break;
                    }
                }
                catch
                {
                }

                callBack(m_DataBuffer.IsOpen());
            }));

            connectThread.Start(onFinished);
        }

        public bool IsConnected()
        {
            return m_DataBuffer.IsOpen();
        }

        /// <summary>
        /// Runs the send/receive loop on the calling thread and returns only after Stop, an
        /// exception, a StopCommandResponse or a failed WaitForReady has cleared the running state;
        /// it then closes the log writers and the port.
        /// </summary>
        public void Start(Action<CommandResponse> onMessageReceived, Action<CommandType, int, int> OnProgress = null, Func<CommandType, bool> OnAttemptedRead = null, Action<CommandType, int, byte[], bool> OnPacket = null)
        {
            m_IsRunning = true;
            // Track the two-step clock sync: hasBurstedRCS means the second CLOCK_SYNC has been
            // queued, doneExecutingRCS that the pair has finished.
            bool hasBurstedRCS = false;
            bool doneExecutingRCS = false;
            // Starting both times at now makes the keepalive interval count from Start.
            m_LastCommandSentTime = DateTime.Now;
            m_LastResponseReceiveTime = DateTime.Now;
            ReportProgress = OnProgress;
            CheckForContinue = OnAttemptedRead;
            ReportPacket = OnPacket;

            while (m_IsRunning)
            {
                try
                {
                    // A false WaitForReady has already cleared m_IsRunning, so the timeout error
                    // is reported once and the loop ends.
                    if (!m_IsReady && m_IsRunning)
                    {
                        if (!WaitForReady())
                            onMessageReceived(CreateErrorMessage(ErrorCode.TimedOut, "Timed out waiting to be ready."));
                    }

                    if (m_IsReady && m_IsRunning)
                    {
                        if (GetNextCommand())
                        {
                            WriteCurrentCommand();

                            CommandResponse response = GetResponse();

                            if (response is StopCommandResponse)
                                break;

                            // Non-RC responses go straight to the caller. RC clock commands are
                            // chained instead: CLOCK_WRITE queues a first CLOCK_SYNC with zero
                            // offset, its reply queues a second one carrying a measured offset,
                            // and only the second reply is reported.
                            if (response is ErrorMessage || response is ManualCancelCommandResponse)
                                onMessageReceived(response);
                            else if (!m_CurrentCommand.IsRcCommand)
                                onMessageReceived(response);
                            else if (m_CurrentCommand.Type == CommandType.CLOCK_WRITE)
                            {
                                // Both follow-up syncs use usurp, clearing anything else queued so
                                // the sync messages go out back to back.
                                PQProFramework.Communication.Commands.Common.ClockWriteCommand clockWriteCommand = (PQProFramework.Communication.Commands.Common.ClockWriteCommand)m_CurrentCommand;

                                double offset = 0;

                                doneExecutingRCS = false;
                                hasBurstedRCS = false;
                                Log("Sending first RCS...");
                                RequestCommand(Mode.MainPanel, CommandType.CLOCK_SYNC, new PQProFramework.Communication.Commands.Common.ClockSyncCommand.ClockSyncArgs(clockWriteCommand.SyncTime, offset, clockWriteCommand.StartTime), true, true);
                            }
                            else if (m_CurrentCommand.Type == CommandType.CLOCK_SYNC)
                            {
                                if (!hasBurstedRCS)
                                {
                                    PQProFramework.Communication.Commands.Common.ClockSyncCommand clockSyncCommand = (PQProFramework.Communication.Commands.Common.ClockSyncCommand)m_CurrentCommand;

                                    DateTime syncTime = clockSyncCommand.SyncTime;
                                    // Offset is the time since the sync began plus half the round
                                    // trip of the first CLOCK_SYNC. Example: StartTime 1000 ms
                                    // ago, command sent at t and reply at t + 40 ms gives 1000 +
                                    // 20 = 1020 ms.
                                    double offset = (DateTime.Now - clockSyncCommand.StartTime).TotalMilliseconds + 0.5 * (m_LastResponseReceiveTime - m_LastCommandSentTime).TotalMilliseconds;

                                    Log("Sending second RCS...");
                                    RequestCommand(Mode.MainPanel, CommandType.CLOCK_SYNC, new PQProFramework.Communication.Commands.Common.ClockSyncCommand.ClockSyncArgs(syncTime, offset, clockSyncCommand.StartTime), true, true);
                                    hasBurstedRCS = true;
                                }
                                else
                                {
                                    Log("RCS done.");
                                    hasBurstedRCS = false;
                                    doneExecutingRCS = true;
                                    onMessageReceived(response);
                                }
                            }

                            // Clearing m_IsReady makes the next pass wait for a fresh ready byte;
                            // RC commands inside the sync chain skip this, so the follow-up
                            // CLOCK_SYNC is written at once.
                            if (!m_CurrentCommand.IsRcCommand || doneExecutingRCS)
                            {
                                m_IsReady = false;
                                Thread.Sleep(50);
                            }
                        }
                        else
                        {
                            // Once nothing has been written for more than KEEPALIVE_INTERVAL
                            // seconds and no scheduled time is still ahead, a CLOCK_READ is
                            // queued; the default runImmediately moves the execute time back, so
                            // it goes out on the next pass.
                            if(USE_KEEPALIVE)
                            {
                                if ((DateTime.Now - m_LastCommandSentTime).TotalSeconds > KEEPALIVE_INTERVAL && DateTime.Now >= m_CommandExecuteTime)
                                {
                                    RequestCommand(Mode.MainPanel, CommandType.CLOCK_READ, null);
                                }
                            }

                            Thread.Sleep(5);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception stops the loop and closes the port before the caller is told,
                    // so this error is the last message delivered.
                    Log("Exception: " + ex.Message);
                    Stop();
                    onMessageReceived(CreateErrorMessage(ErrorCode.Exception, ex.Message));
                }
            }

            Log("Finishing Run() method");

            if (DEBUG)
            {
                if (sw != null) { sw.Close(); }
                if (FDRLogStreamWriter != null) { FDRLogStreamWriter.Close(); }
            }

            m_DataBuffer.Close();
        }

        /// <summary>
        /// Ends Start from another thread; ReadPacket and CheckForHeader see m_IsRunning false on
        /// their next pass and return a stop response.
        /// </summary>
        public void Stop()
        {
            m_IsRunning = false;
            m_DataBuffer.Close();
        }

        /// <summary>
        /// Reads one byte at a time until the firmware sends C. Each pass without a busy byte uses
        /// one try and sleeps 50 ms, while B refills the tries, so the limit counts from the last
        /// busy signal: with 100 tries, about 5 s without B or C fails. Other bytes discard the
        /// rest of the input. Returns true when ready or stopped; a real timeout clears m_IsRunning
        /// and returns false.
        /// </summary>
        public bool WaitForReady()
        {
            int tries = WAIT_FOR_READY_RETRIES;
            if (!m_IsReady)
            {
                Log("Waiting for ready...");
                while (!m_IsReady && m_IsRunning && tries > 0)
                {
                    if (m_DataBuffer.BytesAvailable() > 0)
                    {
                        byte[] buffer = new byte[1];
                        m_DataBuffer.Read(buffer, 0, buffer.Length);

                        WriteBuffer(buffer);

                        if (buffer[0] == B)
                        {
                            Log("Firmware is busy...");
                            tries = WAIT_FOR_READY_RETRIES;
                            Thread.Sleep(50);
                            continue;
                        }
                        else if (buffer[0] == C)
                        {
                            Log("Ready");
                            m_IsReady = true;
                            break;
                        }
                        else
                        {
                            m_DataBuffer.DiscardInBuffer();
                        }
                    }

                    tries--;
                    Thread.Sleep(50);
                }
            }

            //If the connection was already ready, discard the data buffer
            if (m_IsReady || !m_IsRunning)
            {
                // Anything left after C is dropped so the command's reply is read from an empty
                // buffer.
                m_DataBuffer.DiscardInBuffer();
                return true;
            }
            else
            {
                m_IsRunning = false;
                return false;
            }
        }

        /// <summary>
        /// Sets m_CurrentCommand and returns true only when the queue is non-empty and the shared
        /// execute time has passed; a command scheduled for later holds back everything queued with
        /// it.
        /// </summary>
        private bool GetNextCommand()
        {
            lock (m_CommandQueue)
            {
                if (DateTime.Now >= m_CommandExecuteTime && m_CommandQueue.Count > 0)
                {
                    m_CurrentCommand = m_CommandQueue.Dequeue();
                    Log("Setting current command: " + m_CurrentCommand.Type);
                    return true;
                }
                else
                    return false;
            }
        }

        /// <summary>
        /// Input is discarded before writing so old bytes aren't taken for the reply, and the send
        /// time is stamped here so a resend restarts the round-trip measurement.
        /// </summary>
        private void WriteCurrentCommand()
        {
            Log("Writing command: " + m_CurrentCommand.Type.ToString());
            LogFDR("Sending command...");
            m_LastCommandSentTime = DateTime.Now;
            m_DataBuffer.DiscardInBuffer();
            WriteBuffer(m_CurrentCommand.Data);
            m_LastThingSaid = m_CurrentCommand.Data;
            m_DataBuffer.Write(m_CurrentCommand.Data, m_CurrentCommand.Data.Length);
        }

        /// <summary>
        /// Reads the current command's packets in order, passing each to ProcessResponse and the
        /// progress callback. A RetryCommandResponse rewrites the command and restarts from packet
        /// 0; retries raised at packet 0 consume RESEND_COMMAND_RETRIES, later ones refill it.
        /// Example with 3: three failures at packet 0 resend three times, and a fourth returns a
        /// timeout error.
        /// </summary>
        private CommandResponse GetResponse()
        {
            int resendCommand = RESEND_COMMAND_RETRIES;

            while (true)
            {
                int currentPacket = 0;
                int totalPackets = 0;
                bool commandResent = false;

                // Reset on every attempt, so a resent FDR read checks its blocks from the full
                // count again.
                InitializeFDRDataBytesRemaining();

                for (int packetNum = 0; packetNum < m_CurrentCommand.PacketSizes.Length; packetNum++)
                {
                    CommandResponse response = ReadPacket(m_CurrentCommand.PacketSizes[packetNum], packetNum);
                    if (response is StopCommandResponse || response is ErrorMessage || response is ManualCancelCommandResponse)
                        return response;

                    if (response is RetryCommandResponse)
                    {
                        if (resendCommand > 0)
                        {
                            //If the first packet has already been retried the full number of times
                            //Only retry the command resend the full number of times
                            //Once the command has been resent, allow a full number of retries
                            //for each packet
                            if (packetNum > 0)
                                resendCommand = RESEND_COMMAND_RETRIES;
                            else
                                resendCommand--;

                            Thread.Sleep(50);
                            WriteCurrentCommand();
                            commandResent = true;
                            break;
                        }
                        else
                        {
                            return CreateErrorMessage(ErrorCode.TimedOut, "Exceeded retries resending command");
                        }
                    }
                    else
                    {
                        m_CurrentCommand.ProcessResponse(response, packetNum);
                        currentPacket++;
                        // Progress reads (1, 3), (2, 3), (3, 3) for a command with three packet
                        // sizes.
                        totalPackets = m_CurrentCommand.PacketSizes.Length;
                        if (ReportProgress != null)
                        {
                            ReportProgress(m_CurrentCommand.Type, currentPacket, totalPackets);
                        }
                    }
                }

                if (!commandResent)
                    break;
            }

            // The assembled response carries the times of the last command write and the last
            // accepted packet.
            m_CurrentCommand.Response.CommandSentTime = m_LastCommandSentTime;
            m_CurrentCommand.Response.ResponseReceiveTime = m_LastResponseReceiveTime;
            return m_CurrentCommand.Response;
        }

        /// <summary>
        /// Estimates a receive time for real-time data as the send time plus one third of the round
        /// trip to this packet, converted to UTC and stored field by field. Example: sent at
        /// 12:00:00.000 local and accepted 90 ms later gives 12:00:00.030 local before conversion.
        /// A null argument (any other response type) does nothing.
        /// </summary>
        private void CalculateReceiveTime(RealTimeDataDataResponseTSQ RDADataResponse)
        {
            if (RDADataResponse != null)
            {
                DateTime receiveTime;
                TimeSpan addTimeSpan = TimeSpan.FromMilliseconds((1.0 / 3.0) * (m_LastResponseReceiveTime - m_LastCommandSentTime).TotalMilliseconds);

                receiveTime = m_LastCommandSentTime.Add(addTimeSpan).ToUniversalTime();

                RDADataResponse.DataStruct.ReceiveTime.Year = (ushort)receiveTime.Year;
                RDADataResponse.DataStruct.ReceiveTime.Month = (byte)receiveTime.Month;
                RDADataResponse.DataStruct.ReceiveTime.Day = (byte)receiveTime.Day;
                RDADataResponse.DataStruct.ReceiveTime.Hour = (byte)receiveTime.Hour;
                RDADataResponse.DataStruct.ReceiveTime.Minute = (byte)receiveTime.Minute;
                RDADataResponse.DataStruct.ReceiveTime.Second = (byte)receiveTime.Second;
                RDADataResponse.DataStruct.ReceiveTime.Millisecond = (ushort)receiveTime.Millisecond;
            }
        }

        /// <summary>
        /// For FILE_RMS_DATA_READ, takes the big-endian UInt16 at offset 9 of the command bytes
        /// times 512, e.g. 4 gives 2048 bytes to check. Other command types leave the previous
        /// value untouched.
        /// </summary>
        private void InitializeFDRDataBytesRemaining()
        {
            if (m_CurrentCommand.Type == CommandType.FILE_RMS_DATA_READ)
            {
                FDRDataBytesRemaining = ByteHelper.ReadUInt16BigEndian(9, m_CurrentCommand.Data) * 512;
            }
        }

        /// <summary>
        /// Returns true for non-FDR responses (null). For FDR data it checks the byte at every
        /// 512-byte stride within the data still expected and fails if any differs from the flag.
        /// Example: 2048 remaining and a 1024-byte packet checks indices 0 and 512 and leaves 1024;
        /// once the count reaches zero nothing more is checked.
        /// </summary>
        private bool CheckFDRDataPacket(FileRMSDataReadDataResponseTSQ FDRDataResponse)
        {
            byte COMP_INCOMPLETE_DATA_FLAG = 0x52;
            bool isValid = true;
            if (FDRDataResponse != null)
            {
                var dataLength = Math.Min(FDRDataResponse.Data.Length, FDRDataBytesRemaining);
                for (int i = 0; i < dataLength; i += 512)
                {
                    if (FDRDataResponse.Data[i] != COMP_INCOMPLETE_DATA_FLAG)
                    {
                        isValid = false;
                    }
                }
                FDRDataBytesRemaining -= dataLength;
            }

            return isValid;
        }

        /// <summary>
        /// Reads one packet of packetSize bytes, repeating attempts as the handshake demands, and
        /// returns the parsed response or a control response (stop, cancel, retry command, error).
        /// numResends is shared by timeouts and checksum errors, which together get MAXIMUM_RETRIES
        /// NACKs before CAN and a timeout error. start is reset per attempt, so the timeout bounds
        /// each attempt.
        /// </summary>
        private CommandResponse ReadPacket(int packetSize, int packetNum)
        {
            DateTime start;
            int numResends = 0;
            int bytesRead;
            int bytesAvailable;
            int bytesCopied;
            int numBytes;
            byte[] bufferCopy;
            CommandResponse response;

            while (true)
            {
                start = DateTime.Now;
                byte[] buffer = new byte[packetSize];
                // Sets the first byte (SOH, or 82 for RC replies) in advance, since CheckForHeader
                // consumes it from the port and only moves the offset past it.
                buffer[0] = m_CurrentCommand.IsRcCommand ? (byte)82 : SOH[0];
                // Raw copy for ReportPacket, taken before the response creator receives the
                // buffer.
                bufferCopy = new byte[packetSize];
                bytesRead = 0;
                bytesCopied = 0;
                bool retryPacket = false;
                PacketStatus packetStatus;


                while (bytesRead < packetSize)
                {
                    if (!m_IsRunning)
                    {
                        return new StopCommandResponse();
                    }

                    //Give the user the option to continue reading intermediate packets (optional)
                    if (packetNum > 0 && CheckForContinue != null)
                    {
                        if (!CheckForContinue(m_CurrentCommand.Type))
                        {
                            SendCancel();
                            return new ManualCancelCommandResponse(m_CurrentCommand.Mode, m_CurrentCommand.Type);
                        }
                    }

                    //The firmware takes a long time to respond when the SD card is formatting
                    //RC0680 command
                    int responseTimeout = m_CurrentCommand.Type == CommandType.FORMAT_SD ? ALTERNATE_RESPONSE_TIMEOUT : RESPONSE_TIMEOUT;
                    // TotalSeconds is the whole elapsed time, so waits of a minute or more count
                    // fully.
                    if (DateTime.Now.Subtract(start).TotalSeconds > responseTimeout)
                    {
                        Log("Timed out reading packet. Timeout = " + responseTimeout);
                        LogFDR(String.Format("Timed out reading packet {0}.  Retrying packet...", packetNum + 1));
                        if (numResends < MAXIMUM_RETRIES)
                        {
                            numResends++;
                            SendNack();
                            retryPacket = true;
                            break;
                        }
                        else
                        {
                            SendCancel();
                            return CreateErrorMessage(ErrorCode.TimedOut, "Exceeded retries requesting packet.");
                        }
                    }

                    bytesAvailable = m_DataBuffer.BytesAvailable();
                    if (bytesAvailable > 0)
                    {
                        // The header is checked when an attempt's first bytes arrive. After SOH or
                        // the RC first byte bytesCopied becomes 1 and data lands after the preset
                        // byte; after an ACK it stays 0, so bytes already waiting are stored from
                        // index 0, otherwise the next byte goes through the header check again.
                        if (bytesCopied == 0)
                        {
                            // bytesAvailable comes back reduced by the bytes the check consumed,
                            // keeping the read below in step with the port.
                            CheckForHeaderStatus status = CheckForHeader(ref bytesRead, ref bytesCopied, ref bytesAvailable);

                            //If there was a problem parsing the header
                            if (status != CheckForHeaderStatus.OK)
                            {
                                Log("CheckForHeader returned not OK");

                                // Neither RETRY_PACKET nor WAIT counts against numResends; both
                                // start a new attempt.
                                if (status == CheckForHeaderStatus.RETRY_PACKET)
                                {
                                    Log("Waiting again for current packet...");
                                    LogFDR(String.Format("Retrying packet {0}...", packetNum + 1));
                                    Thread.Sleep(50);
                                    retryPacket = true;
                                    break;
                                }
                                else if (status == CheckForHeaderStatus.WAIT)
                                {
                                    Log("Waiting for firmware to be ready...");
                                    LogFDR(String.Format("Waiting for firmware.  Retrying packet {0}...", packetNum + 1));
                                    Thread.Sleep(50);
                                    start = DateTime.Now;
                                    retryPacket = true;
                                    break;
                                }
                                else if (status == CheckForHeaderStatus.RETRY_COMMAND)
                                {
                                    Log("Retrying whole command");
                                    LogFDR(String.Format("Stopped at packet {0}.  Retrying command...", packetNum + 1));
                                    return new RetryCommandResponse();
                                }
                                else if (status == CheckForHeaderStatus.STOP)
                                {
                                    return new StopCommandResponse();
                                }
                            }
                        }

                        // Reads no more than what is waiting and what still fits. Example:
                        // packetSize 133, bytesCopied 1 and 200 waiting reads 132; Math.Max stops
                        // a negative count after the header check.
                        numBytes = Math.Min(Math.Max(0, bytesAvailable), packetSize - bytesCopied);
                        int read = m_DataBuffer.Read(buffer, bytesCopied, numBytes);

                        bytesCopied += read;
                        bytesRead += read;

                        Log("Read " + read + " bytes.");
                    }

                    Log("End of while bytesRead < packetSize, sleeping 50ms");
                    Thread.Sleep(50);
                }

                if (retryPacket)
                    continue;

                Log("Done reading packet");
                Log("Packet:");
                WriteBuffer(buffer);
                Array.Copy(buffer, bufferCopy, buffer.Length);
                response = m_CommandResponseCreator.CreateCommandResponse(m_CurrentCommand.Type, buffer, packetNum, m_CurrentCommand.Mode);

                //Check for errors in the packet
                packetStatus = response.CheckPacketStatus();

                // An error message is ACKed and replaces the response, a bad packet sends CAN and
                // asks GetResponse to resend the command, a checksum error NACKs for a repeat
                // within numResends, and an out-of-range event sends CAN but still returns the
                // packet.
                if (packetStatus == PacketStatus.ERROR_MESSAGE)
                {
                    Log("Actual error message, sending ACK, waiting for ready...");
                    LogFDR("Received error message.  Ending command...");
                    SendAck();
                    response = response.GetErrorMessage();
                }
                else if (packetStatus == PacketStatus.BAD_PACKET)
                {
                    Log("Bad packet, sending cancel and rewriting command and retrying...");
                    LogFDR("Received bad OK packet.  Retrying command...");
                    SendCancel();
                    return new RetryCommandResponse();
                }
                else if (packetStatus == PacketStatus.CHECKSUM_ERROR)
                {
                    Log("Checksum error, sending NACK and retrying...");
                    LogFDR(String.Format("Checksum error with packet {0}.  Retrying packet...", packetNum + 1));
                    if (numResends < MAXIMUM_RETRIES)
                    {
                        numResends++;
                        SendNack();
                        continue;
                    }
                    SendCancel();
                    return CreateErrorMessage(ErrorCode.TimedOut, "Exceeded retries requesting packet.");
                }
                else if (packetStatus == PacketStatus.EVENT_OUT_OF_RANGE)
                {
                    Log("Event out of range, sending cancel...");
                    SendCancel();
                }

                // Non-FDR responses, error messages included, pass at once; a failed FDR block
                // check NACKs and reads the packet again.
                if (CheckFDRDataPacket(response as FileRMSDataReadDataResponseTSQ))
                    break;

                Log("Corrupt FDR data packet detected.  Sending NACK and retrying packet read...");
                LogFDR(String.Format("Corrupt packet {0}.  Retrying packet...", packetNum + 1));
                SendNack();
            }

            // RC commands get no ACK from this side; other commands acknowledge each packet that
            // leaves the loop.
            if (!m_CurrentCommand.IsRcCommand)
            {
                SendAck();
            }

            // Only real data packets update the receive time and reach ReportPacket.
            if (!(response is ErrorMessage || response is RetryCommandResponse || response is StopCommandResponse || response is ManualCancelCommandResponse))
            {
                RealTimeDataDataResponseTSQ RDADataResponse = response as RealTimeDataDataResponseTSQ;
                m_LastResponseReceiveTime = DateTime.Now;
                CalculateReceiveTime(RDADataResponse);

                if (ReportPacket != null)
                {
                    // Real-time data is reported as a packet rebuilt after its receive time was
                    // filled in, not as the raw bytes.
                    if (RDADataResponse != null)
                        bufferCopy = RDADataResponse.ConstructPacket();

                    ResponseStruct responseData;

                    // GetResponse has not yet run ProcessResponse for this packet, so the
                    // command's Response reflects only earlier packets.
                    if (m_CurrentCommand.Response == null)//failed reads will have null pointers, use buffer given
                        responseData = response.FirstStruct;
                    else
                        responseData = m_CurrentCommand.Response.FirstStruct;
                    // A zero count falls back to the packet list. Example: three packet sizes and
                    // a count of 0 give 3, so packetNum 2 is flagged last.
                    if (responseData.NumberOfPackets == 0)
                    {
                        responseData.NumberOfPackets = m_CurrentCommand.PacketSizes.Length;
                    }
                    ReportPacket(m_CurrentCommand.Type, packetNum, bufferCopy, packetNum + 1 == responseData.NumberOfPackets);
                }
            }

            return response;
        }

        /// <summary>
        /// Consumes bytes up to the start of a packet. For RC replies it reads one byte, which the
        /// caller saw waiting: ACK is consumed without advancing, the RC first byte (already preset
        /// in the buffer) advances offset and bytesRead by one, and anything else sends CAN and
        /// asks for a command resend.
        /// </summary>
        private CheckForHeaderStatus CheckForHeader(ref int bytesRead, ref int offset, ref int bytesAvailable)
        {
            Log("Checking for start of header...");
            if (m_CurrentCommand.IsRcCommand)
            {
                byte[] bytes = new byte[1];
                bytesAvailable -= this.m_DataBuffer.Read(bytes, 0, 1);
                if (bytes[0] == ACK[0])
                {
                    return CheckForHeaderStatus.OK;
                }
                else if (bytes[0] == 82)
                {
                    offset++;
                    bytesRead++;
                    return CheckForHeaderStatus.OK;
                }
                else
                {
                    Log("RC* command encountered unexpected bytes at start of message. Sending NACK");
                    SendCancel();
                    return CheckForHeaderStatus.RETRY_COMMAND;
                }
            }

            // Non-RC replies poll up to 101 passes of 50 ms, about 5 s. SOH advances past the
            // preset byte; ACK is only consumed; NACK repeats the last transmission and retries
            // the packet; B means busy; one C is ignored but a second in the same call resends the
            // command; any other byte NACKs and retries the packet.
            int cCount = 0;
            int count = 0;
            while (true)
            {
                if (!m_IsRunning)
                    return CheckForHeaderStatus.STOP;

                if (m_DataBuffer.BytesAvailable() > 0)
                {
                    byte[] buffer = new byte[1];
                    bytesAvailable -= this.m_DataBuffer.Read(buffer, 0, 1);

                    if (buffer[0] == ACK[0])
                    {
                        Log("Recieved ACK, returning true");
                        return CheckForHeaderStatus.OK;
                    }
                    else if (buffer[0] == SOH[0])
                    {
                        bytesRead++;
                        offset++;
                        Log("Recieved SOH, returning true");
                        return CheckForHeaderStatus.OK;
                    }
                    else if (buffer[0] == NACK[0])
                    {
                        Log("Received NACK, resending last thing said...");
                        ResendLastThingSaid();
                        return CheckForHeaderStatus.RETRY_PACKET;
                    }
                    else if (buffer[0] == B)
                    {
                        Log("Received B");
                        return CheckForHeaderStatus.WAIT;
                    }
                    else if (buffer[0] == C)
                    {
                        Log("Received C");
                        cCount++;
                        if (cCount == 2)
                        {
                            Log("Received 2 C's, retrying command");
                            return CheckForHeaderStatus.RETRY_COMMAND;
                        }
                    }
                    else //Means we got an RC response flying in
                    {
                        Log("Non RC packet encountered unexpected bytes.  Sending NACK.");
                        SendNack();
                        return CheckForHeaderStatus.RETRY_PACKET;
                    }
                }
                else
                {
                    Log("No bytes to read");
                }

                count++;
                if (count > 100)
                {
                    Log("Exceeded 100 tries reading header, returning false...");
                    return CheckForHeaderStatus.RETRY_PACKET;
                }

                Log("Sleeping 50ms");
                Thread.Sleep(50);
            }
        }

        /// <summary>
        /// m_LastThingSaid holds the command or the last ACK, NACK or CAN, whichever was written
        /// last; WriteCurrentCommand sets it before any reply is read.
        /// </summary>
        private void ResendLastThingSaid()
        {
            m_DataBuffer.DiscardInBuffer();
            Log("Resending last thing said: ");
            WriteBuffer(m_LastThingSaid);
            m_DataBuffer.Write(m_LastThingSaid, m_LastThingSaid.Length);
            Thread.Sleep(50);
        }

        /// <summary>
        /// Each control write discards pending input first and records itself in m_LastThingSaid,
        /// so a NACK from the device repeats it.
        /// </summary>
        private void SendAck()
        {
            m_DataBuffer.DiscardInBuffer();
            Log("Writing ACK...");
            m_LastThingSaid = ACK;
            m_DataBuffer.Write(ACK, 1);
        }

        private void SendNack()
        {
            m_DataBuffer.DiscardInBuffer();
            Log("Writing NACK...");
            m_LastThingSaid = NACK;
            m_DataBuffer.Write(NACK, 1);
        }

        public void SendCancel()
        {
            m_DataBuffer.DiscardInBuffer();
            Log("Writing CAN...");
            m_LastThingSaid = CAN;
            m_DataBuffer.Write(CAN, 1);
        }

        /// <summary>
        /// Before any command has run there is no current command, so the error is attributed to
        /// MainPanel with CommandType.NONE.
        /// </summary>
        private ErrorMessage CreateErrorMessage(ErrorCode code, String description)
        {
            if (m_CurrentCommand != null)
            {
                return new ErrorMessage(m_CurrentCommand.Mode, m_CurrentCommand.Type, code, description);
            }
            else
            {
                return new ErrorMessage(Mode.MainPanel, CommandType.NONE, code, description);
            }
        }

        /// <summary>
        /// Requests a command to be sent to the device
        /// </summary>
        /// <param name="type">The type of command to send</param>
        /// <param name="args">The arguments to the command</param>
        /// <param name="usurp">Optional.  If set to true, this command will be executed immediately and all other commands in the queue will be discarded</param>
        public void RequestCommand(Mode mode, CommandType type, CommandArgs args, bool usurp = false, bool runImmediately = true)
        {
            // runImmediately moves the shared execute time two seconds into the past so
            // GetNextCommand sends at once; since that time gates the whole queue, it also
            // releases commands scheduled for later. The command is built here, on the caller's
            // thread.
            lock (m_CommandQueue)
            {
                if (usurp)
                    m_CommandQueue.Clear();

                if (runImmediately)
                    m_CommandExecuteTime = DateTime.Now.AddSeconds(-2);

                m_CommandQueue.Enqueue(m_CommandCreator.CreateCommand(type, mode, args));
            }
        }

        /// <summary>
        /// Requests a command to be sent to the device at a certain time
        /// </summary>
        public void RequestCommand(Mode mode, CommandType type, CommandArgs args, bool usurp, DateTime executeTime)
        {
            // The time is set before queuing and runImmediately is passed false so it isn't
            // overwritten; a later immediate request moves it back to now.
            m_CommandExecuteTime = executeTime;
            RequestCommand(mode, type, args, usurp, false);
        }

        /// <summary>
        /// Writes a timestamped line only with DEBUG on and the log file open.
        /// </summary>
        private void Log(String message)
        {
            if (DEBUG && sw != null)
            {
                sw.WriteLine(DateTime.Now.ToLongTimeString() + " : " + message);
            }
        }

        /// <summary>
        /// Dumps bytes as right-aligned decimals of width 4, 20 per line; e.g. { 1, 21 } prints "
        /// 1  21". A null buffer writes only the header line.
        /// </summary>
        private void WriteBuffer(byte[] buffer)
        {
            if (DEBUG && sw != null)
            {
                sw.WriteLine("Buffer: ");
                if (buffer != null)
                {
                    for (int i = 0; i < buffer.Length; i++)
                    {
                        sw.Write(string.Format("{0, 4}", buffer[i].ToString()));
                        if ((i + 1) % 20 == 0)
                        {
                            sw.WriteLine();
                        }
                    }
                    sw.WriteLine();
                }
            }
        }

        /// <summary>
        /// Writes a message to the FDR log if in DEBUG mode and
        /// FDRLogStreamWriter is initialized as well as if the current command is an FDR read
        /// </summary>
        /// <param name="Message">the message to be written to the FDR log</param>
        private void LogFDR(String Message)
        {
            if (DEBUG && FDRLogStreamWriter != null && m_CurrentCommand != null && m_CurrentCommand.Type == CommandType.FILE_RMS_DATA_READ)
            {
                FDRLogStreamWriter.WriteLine(String.Format("{0} : {1}", DateTime.Now.ToLongTimeString(), Message));
            }
        }
    }
}
