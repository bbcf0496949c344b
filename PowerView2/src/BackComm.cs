/*
 * Drives a serial link to a data logger, speaking one of two protocols chosen by the logger type.
 * CreateCommand builds the outgoing frame and the expected reply size into shared fields and
 * raises commandToSend. Start is a long polling loop that picks up that flag, writes the frame,
 * reads and checks the reply, and hands results out through ReportProgress. The Single protocol
 * waits for a 'C' handshake, then exchanges numbered fixed-size packets with a two-byte sum,
 * answered by ACK, NACK or CAN bytes. The NewLyne protocol writes a frame and reads a raw reply
 * whose length is known in advance or taken from a header. Stop, timeouts and pipe errors close
 * the port and request cancellation, which ends the loop.
 */
using System;
using System.Linq;
using System.Threading;
using System.IO.Ports;
using System.ComponentModel;
using System.Windows.Forms;

namespace PowerView2
{
    /// <summary>
    /// Derives from BackgroundWorker with progress reporting and cancellation enabled, and uses
    /// ReportProgress and CancelAsync to talk back to its owner.
    /// </summary>
    public class BackComm : BackgroundWorker
    {
        /// <summary>
        /// The one serial port used by both protocols; closing it is how Stop and the timeouts end
        /// Start.
        /// </summary>
        SerialPort port;
        /// <summary>
        /// The assembled reply payload. CreateCommand sizes it for each command, and Start copies
        /// packet bodies into it and hands it out with progress 0. Start then swaps in a fresh
        /// zeroed array of the same length.
        /// </summary>
        byte[] receive;
        /// <summary>
        /// Size of the next Single frame Start waits for: 132 for the first packet, then
        /// bytesToWaitFor once that packet checks out, or 3 or 11 for the clock commands.
        /// </summary>
        int bytesPerPacket;
        /// <summary>
        /// Count of empty polls in a row, reset whenever bytes arrive. Over 100 in the handshake
        /// wait, or 300 in the data wait, is treated as a timeout.
        /// </summary>
        int times;
        /// <summary>
        /// Index of the packet being received, starting at 0 for the acknowledgement packet.
        /// BufferOK expects byte 1 of each frame to equal packetNum + 1.
        /// </summary>
        int packetNum;
        /// <summary>
        /// Number of packets after which the reply is complete, the acknowledgement packet
        /// included.
        /// </summary>
        int totalPackets;
        /// <summary>
        /// One-byte control frames using the ASCII control codes ACK 6, NACK 21, SOH 1 and CAN 24.
        /// command holds the frame CreateCommand built last.
        /// </summary>
        byte[] ACK, NACK, SOH, CAN, command;
        /// <summary>
        /// Times the gap from writing a command to its first reply bytes. Half of that round trip
        /// is added to clock values that are sent or stamped.
        /// </summary>
        System.Diagnostics.Stopwatch watch = new System.Diagnostics.Stopwatch();
        /// <summary>
        /// currentCommand is the last command CreateCommand prepared. activeCommand is the one
        /// Start actually wrote, so the end-of-reply logic keys on activeCommand.
        /// </summary>
        public string currentCommand, activeCommand;
        /// <summary>
        /// Milliseconds between polls. CreateCommand resets it to 50 and lowers it to 1 for RCS, so
        /// reply timing is measured closely.
        /// </summary>
        int sleepyTime = 50;
        public string comChan, loggerName;
        /// <summary>
        /// Working buffer for incoming bytes. It is also the payload passed with progress 1 for
        /// status and error reports.
        /// </summary>
        byte[] message;
        /// <summary>
        /// Set by CreateCommand, and by retry paths in Start, to make the loop write command again.
        /// </summary>
        bool commandToSend;
        /// <summary>
        /// True while the Single loop is in its data phase. Setting it false sends the loop back to
        /// wait for a 'C' from the logger.
        /// </summary>
        public bool readyToRoll;
        // Used to track whether the cancel was called by the user, or due to a "natural" closing of the port.
        public bool naturalClose;
        /// <summary>
        /// The last frame written, which is resent on a NACK. Start compares it with command by
        /// reference to tell whether the latest write was the command itself rather than an ACK,
        /// NACK or CAN.
        /// </summary>
        byte[] lastThingSaid;
        /// <summary>
        /// Length of a full reply frame. For Single it is the size of the data packets after the
        /// first: payload plus 2 leading and 2 trailing bytes, e.g. 516 = 512 + 4. For NewLyne it
        /// is the total reply length.
        /// </summary>
        long bytesToWaitFor;
        /// <summary>
        /// Count of rejected frames in a row, reset by a good frame. More than 4 overlong inputs in
        /// a row cancel the request and queue it again.
        /// </summary>
        int numNack;
        public int logger;
        /// <summary>
        /// True from writing a command until its reply ends or is cancelled. While it is true, a
        /// lone 'C' is treated as a lost acknowledgement.
        /// </summary>
        bool waitingOnData;
        public Header1 h1;
        /// <summary>
        /// Milliseconds from sending a command to its first reply bytes, read from watch.
        /// </summary>
        double delay;
        /// <summary>
        /// Set for FDA and the SEV, SEC and SES commands so Start reports per-packet progress with
        /// code 99.
        /// </summary>
        public bool downloading;
        /// <summary>
        /// Set for SEV, SEC and SES; it makes BufferOK check the first packet against the event
        /// time window.
        /// </summary>
        public bool downloadingEvent;
        /// <summary>
        /// True for RCW and RCS. Their replies carry no SOH, packet number or checksum framing, are
        /// copied whole into receive, and are not ACKed.
        /// </summary>
        bool rcCommand;
        /// <summary>
        /// Marks that the RCS in flight is the second one of the clock sequence, whose reply
        /// finishes the sequence.
        /// </summary>
        bool secondRCS;
        /// <summary>
        /// Time window taken from the SEV, SEC or SES extra info. BufferOK rejects an event whose
        /// first-packet time falls outside it.
        /// </summary>
        DateTime fileStart, fileEnd;
        /// <summary>
        /// Set when the clock sequence completes. While it is false and currentCommand is RCS,
        /// Start skips the 'C' handshake.
        /// </summary>
        bool rcsDone;

        /// <summary>
        /// Opens the port at once and clears stale input. If opening throws, the failure is
        /// swallowed and IsOn reports false until loopForConnection or Open succeeds.
        /// </summary>
        public BackComm(string comChannel, int baudRate, int loggerType, string logName)
        {
            naturalClose = false;
            this.loggerName = logName;
            comChan = comChannel;
            logger = loggerType;
            // Placeholder until CreateCommand sizes receive for a command.
            receive = new byte[132];
            times = 0;
            bytesPerPacket = 0;
            // The port speed is fixed at 115200 here.
            port = new SerialPort(comChannel, 115200);
            ACK = new Byte[1] { 6 };
            NACK = new Byte[1] { 21 };
            SOH = new Byte[1] { 1 };
            CAN = new Byte[1] { 24 };
            readyToRoll = false;
            this.WorkerReportsProgress = true;
            this.WorkerSupportsCancellation = true;
            currentCommand = "";
            try
            {

                port.Open();
                port.DiscardInBuffer();
            }
            catch (Exception e)
            { }
        }

        /// <summary>
        /// Blocks the caller, retrying the open once a second until it succeeds. There is no retry
        /// limit, so a device that never appears keeps the caller here.
        /// </summary>
        public void loopForConnection()
        {
            while (!(port.IsOpen))
            {
                Thread.Sleep(1000);
                try
                {

                    port.Open();
                    port.DiscardInBuffer();
                }
                catch (Exception e) { }
            }
            return;
        }


        public bool IsOn()
        {
            return port.IsOpen;
        }


        /// <summary>
        /// Stops the communication with the logger
        /// </summary>
        public void Stop()
        {
            // naturalClose is set before cancelling so the stop can be told apart from a failure.
            // Closing the port makes later port calls in Start throw InvalidOperationException,
            // which its catch blocks turn into a return.
            naturalClose = true;
            this.CancelAsync();
            port.Close();
        }

        /// <summary>
        /// Runs until cancellation, at highest priority on whichever thread calls it. Each pass
        /// either waits for work or drives one request through the protocol chosen by logger.
        /// Progress codes used: 0 with a finished payload, 1 with a status frame, 99 with counters,
        /// 43 with an out-of-range event packet, and 50 when the handshake arrives.
        /// </summary>
        public void Start()
        {
            try
            {
                Thread.CurrentThread.Priority = System.Threading.ThreadPriority.Highest;
                naturalClose = false;
                // Single logger type
                if (logger == (int)LogTypes.Single)
                {
                    // a count to know what we're on when trying to read out messages
                    int count = 0;
                    // a boolean to know if we're waiting for data to come in
                    bool newData = false;
                    try
                    {
                        port.DiscardInBuffer();
                        times = 0;
                        // One pass per poll: the handshake wait if needed, then a pending write,
                        // then reading of the reply.
                        while (!CancellationPending)
                        {
                            // During the clock sequence the RCS replies come back without a 'C'
                            // handshake, so the wait is skipped.
                            if (currentCommand == "RCS" && !rcsDone)
                                readyToRoll = true;

                            // Handshake wait: the logger signals readiness with 'C' as the first
                            // byte of whatever is read. Any other bytes read here are discarded.
                            while (!readyToRoll)
                            {
                                if (port.BytesToRead > 0)
                                {
                                    message = new Byte[port.BytesToRead];
                                    times = 0;
                                    port.Read(message, 0, message.Length);
                                    // we got an ACK, start the data stream flowing back to us.
                                    if (message[0] == 'C')
                                    {
                                        newData = false;
                                        ReportProgress(50);                     // really, the 50 here is irrelevant, just needs to be a number less than 99.           
                                        readyToRoll = true;
                                    }
                                }
                                else
                                {
                                    times++;
                                    if (times > 100)        // if no acknowledgement signal from logger in time, report timeout message
                                    {
                                        times = 0;
                                        // Timeout report: a 132-byte status frame with bytes 5–7
                                        // set and the text "Timed Out" at 16–24. After cancelling
                                        // and closing, the pending cancellation ends the outer
                                        // loop.
                                        message = new Byte[132];
                                        message[5] = (byte)'E';
                                        message[6] = 9;
                                        message[7] = 9;
                                        message[16] = (byte)'T';
                                        message[17] = (byte)'i';
                                        message[18] = (byte)'m';
                                        message[19] = (byte)'e';
                                        message[20] = (byte)'d';
                                        message[21] = (byte)' ';
                                        message[22] = (byte)'O';
                                        message[23] = (byte)'u';
                                        message[24] = (byte)'t';
                                        ReportProgress(1, message);
                                        readyToRoll = false;
                                        this.CancelAsync();
                                        port.Close();
                                        break;
                                    }
                                }
                                Thread.Sleep(sleepyTime);
                            }
                            // A request is pending. newData false means the logger has just sent
                            // its 'C', so the frame is written. newData true means an earlier
                            // request is still open, and the else branch cancels it first.
                            if (commandToSend)
                            {
                                // send the command 
                                if (!newData)
                                {
                                    // RCS is the only command we send over more than one command... size differs.
                                    if (currentCommand == "RCS")
                                    {
                                        bytesPerPacket = 11;
                                        // The X prefix makes CreateCommand rebuild the RCS frame
                                        // even though currentCommand is already RCS, so the time
                                        // it carries is taken just before writing.
                                        CreateCommand("XRCS", null);
                                    }
                                    else if (!rcCommand)
                                        bytesPerPacket = 132;

                                    port.Write(command, 0, command.Length);
                                    // activeCommand changes only when a frame actually goes out.
                                    activeCommand = currentCommand;
                                    if (activeCommand == "FDA")
                                        downloading = true;
                                    else if (activeCommand == "SEV" || activeCommand == "SEC" || activeCommand == "SES")
                                    {
                                        downloading = true;
                                        downloadingEvent = true;
                                    }
                                    // Restarting here makes delay measure from this write to the
                                    // first reply bytes.
                                    watch.Reset();
                                    watch.Start();
                                    waitingOnData = true;
                                    newData = true;
                                    packetNum = 0;
                                    times = 0;
                                    count = 0;
                                    // lastThingSaid now refers to the same array as command, which
                                    // the leading-ACK check below depends on.
                                    lastThingSaid = command;
                                    commandToSend = false;
                                    message = new Byte[132];
                                }
                                // sometimes the logger doesn't see our NACK, wait till x sec to retry.  Also, sometimes
                                // the logger sends us acknowledgement before it reads the last ACK we sent to it, so this
                                // double checks that the logger actually got the command we sent, and this is just an extra
                                // confirmation from the logger that it wants to start the data stream now.
                                else
                                {
                                    // CAN drops the open exchange, and readyToRoll false returns
                                    // to the handshake wait. There the next 'C' clears newData, so
                                    // the pending frame goes out on the following pass.
                                    port.Write(CAN, 0, 1);
                                    readyToRoll = false;
                                    continue;
                                }
                            }

                            // we sent a command and they're sending us data back.
                            if (readyToRoll)
                            {
                                if (port.BytesToRead > 0)
                                {
                                    int tempint = port.BytesToRead;

                                    times = 0;

                                    // A leading byte is read alone only when our own command was
                                    // the last write, no packet bytes are held yet, and it is not
                                    // a clock command. An ACK is dropped because count stays 0 and
                                    // the next read overwrites it. Any other byte stays as
                                    // message[0], the start of the packet.
                                    if (count == 0 && tempint > 1 && lastThingSaid == command && command != null && !rcCommand)        // check for a proper ACK
                                    {
                                        port.Read(message, 0, 1);
                                        tempint--;
                                        if (message[0] != ACK[0])    //not ACK, possibly start or something
                                            count++;
                                    }

                                    // Records the round trip while the first packet is starting.
                                    // For example, a reply that begins 40 ms after the write gives
                                    // delay 40, and 20 of that is later added as the one-way
                                    // estimate.
                                    if (packetNum == 0 && count <= 1)
                                        delay = (double)(watch.ElapsedMilliseconds);

                                    // we only have one left to read, typically the EOT, which has our NACK/ACK/?? message bit.
                                    if (tempint == 1)
                                    {
                                        byte[] temp = new Byte[1];
                                        port.Read(temp, 0, 1);
                                        // got a NACK sent back, send the command again
                                        if (temp[0] == NACK[0])
                                        {
                                            // The logger rejected our last frame, so that same
                                            // frame, whether command, ACK or CAN, is written
                                            // again.
                                            port.Write(lastThingSaid, 0, lastThingSaid.Length);
                                        }
                                        // we don't have a supplemental header, it's a normal transmission.
                                        else if (receive[0] == SOH[0] && temp[0] == 'C')
                                        {

                                            // Reports a status frame with bytes 5–7 set to 'E', 9,
                                            // 8, and leaves the data phase.
                                            receive = new Byte[receive.Length];
                                            message = new Byte[132];
                                            message[5] = (byte)'E';
                                            message[6] = 9;
                                            message[7] = 8;
                                            readyToRoll = false;
                                            ReportProgress(1, message);
                                        }
                                        else if (temp[0] == 'C' && count == 0 && waitingOnData)        // handles "lost acknowledgement"
                                        {
                                            receive = new Byte[receive.Length];
                                            message = new Byte[132];
                                            // Because newData is still true, setting commandToSend
                                            // leads to the CAN path above. The request is
                                            // cancelled and sent again after the next 'C'.
                                            commandToSend = true;

                                        }
                                        else if (temp[0] != ACK[0] && temp[0] != (byte)'C') //only overwrite message if its not an acknowledgement or a modbus thing
                                        {
                                            // A stray single byte becomes part of the packet.
                                            // tempint drops to 0 so the length check below counts
                                            // only what is still unread.
                                            message[count] = temp[0];
                                            count++;
                                            tempint--;
                                        }
                                    }
                                    // A frame is complete when the bytes held plus those waiting
                                    // equal the expected size, e.g. 1 start byte held plus 131
                                    // waiting for a 132-byte packet. The remainder is then read in
                                    // one call.
                                    if (count + tempint == bytesPerPacket) // we're good!
                                    {
                                        port.Read(message, count, tempint);
                                        count = 0;

                                        // 0 means good, 1 means bad framing or sum, 2 means the
                                        // first packet is not COK, and 3 means the event is
                                        // outside the time window.
                                        int success = BufferOK();
                                        // CRC checksum wrong, resend NACK
                                        if (success == 1)
                                        {
                                            port.Write(NACK, 0, 1);
                                            lastThingSaid = NACK;
                                            numNack++;
                                        }
                                        // The data had all the proper verifications, send the ACK
                                        else if (success == 0)
                                        {
                                            if (!rcCommand)
                                            {
                                                port.Write(ACK, 0, 1);
                                                lastThingSaid = ACK;
                                            }
                                            numNack = 0;
                                            if (rcCommand)
                                            {
                                                // Clock replies have no framing, so the whole frame
                                                // is the result.
                                                Array.Copy(message, receive, bytesPerPacket);
                                            }
                                            else
                                            {
                                                // The first packet is only the acknowledgement: it
                                                // switches the expected size to bytesToWaitFor and
                                                // its contents are not kept. Later packets drop 2
                                                // leading and 2 trailing bytes. With 516-byte
                                                // packets, packet 1 fills receive[0..511] and packet
                                                // 2 fills receive[512..1023].
                                                if (packetNum == 0)
                                                {
                                                    bytesPerPacket = (int)bytesToWaitFor;
                                                    message = new Byte[bytesToWaitFor];
                                                }
                                                else
                                                    Array.Copy(message, 2, receive, (packetNum - 1) * (bytesToWaitFor - 4), bytesToWaitFor - 4);
                                            }
                                            // Progress 99 carries the packet index and the total,
                                            // for download commands only.
                                            if (downloading)
                                                ReportProgress(99, new int[] { packetNum, totalPackets });
                                            packetNum++;
                                        }
                                        // buffer wasn't OK, so we need to tell the comm to not send this anymore.
                                        else if (success == 3)
                                        {
                                            // The rejected event packet is handed out with code 43
                                            // and the logger is told CAN. The request is dropped,
                                            // not retried.
                                            ReportProgress(43, message);
                                            commandToSend = false;
                                            readyToRoll = false;
                                            port.Write(CAN, 0, 1);
                                            
                                            lastThingSaid = CAN;
                                            waitingOnData = false;
                                        }
                                        // stops ACK from being sent before waitingOnData set to false
                                        else
                                        {
                                            port.Write(ACK, 0, 1);
                                            lastThingSaid = ACK;
                                        }
                                        // if success = 2, this is the end of the packet
                                        if (success == 2)
                                        {
                                            // The reply ends early, and the non-COK first packet
                                            // is reported as a status frame.
                                            waitingOnData = false;
                                            ReportProgress(1, message);

                                            receive = new Byte[receive.Length];
                                            message = new Byte[bytesPerPacket];

                                            readyToRoll = false;
                                        }
                                        else if (packetNum == totalPackets)
                                        {
                                            waitingOnData = false;
                                            if (activeCommand == "RDA" && logger == (int)LogTypes.Single)
                                            {
                                                // RDA results are stamped in bytes 500–508 with
                                                // local time plus half the round trip: year high and
                                                // low, month, day, hour, minute, second, then
                                                // millisecond high and low.
                                                DateTime DLTime = DateTime.Now.AddMilliseconds(delay / 2);
                                                receive[500] = (byte)(DLTime.Year / 256);
                                                receive[501] = (byte)(DLTime.Year % 256);
                                                receive[502] = (byte)DLTime.Month;
                                                receive[503] = (byte)DLTime.Day;
                                                receive[504] = (byte)DLTime.Hour;
                                                receive[505] = (byte)DLTime.Minute;
                                                receive[506] = (byte)DLTime.Second;
                                                receive[507] = (byte)(DLTime.Millisecond / 256);
                                                receive[508] = (byte)(DLTime.Millisecond % 256);
                                                ReportProgress(0, receive);
                                                // reset receive & message = packet length
                                                receive = new Byte[receive.Length];
                                                message = new Byte[bytesPerPacket];
                                                readyToRoll = false;
                                                newData = false;
                                            }
                                            else if (!rcCommand)
                                            {
                                                // Ordinary multi-packet replies report the assembled
                                                // receive and return to the handshake wait.
                                                ReportProgress(0, receive);
                                                // reset receive & message = packet length
                                                receive = new Byte[receive.Length];
                                                message = new Byte[bytesPerPacket];
                                                readyToRoll = false;
                                                newData = false;
                                            }
                                            else if (secondRCS) // then this is ending from the second RCS command send.  RCW sends the first RCS command
                                            {
                                                // Last step of the clock sequence: the compensated
                                                // RCS reply is reported after a one-second pause,
                                                // and polling returns to 50 ms.
                                                rcsDone = true;
                                                Thread.Sleep(1000);
                                                ReportProgress(0, receive);

                                                // reset receive & message = packet length
                                                readyToRoll = false;
                                                sleepyTime = 50;
                                                receive = new Byte[receive.Length];
                                                message = new Byte[bytesPerPacket];

                                                newData = false;
                                                secondRCS = false;
                                            }
                                            else if (activeCommand == "RCW")            // first RCS sent in RCW
                                            {
                                                // With delay cleared, the next RCS frame carries the
                                                // unadjusted time, and its reply measures a fresh
                                                // round trip.
                                                delay = 0;
                                                newData = false;
                                                CreateCommand("RCS", null);
                                            }
                                            else
                                            {
                                                // Reply to the first RCS. After a second another RCS
                                                // is queued. CreateCommand does not rebuild it here
                                                // because currentCommand is already RCS; the XRCS
                                                // rebuild before writing applies half the new delay.
                                                newData = false;
                                                Thread.Sleep(1000);

                                                CreateCommand("RCS", null);
                                                secondRCS = true;
                                            }
                                        }
                                        else
                                        {
                                            // More data packets follow, each read into a fresh
                                            // buffer of the data-packet size.
                                            message = new Byte[bytesToWaitFor];
                                        }
                                    }
                                    // we don't have enough in the buffer for a packet... command < 132 here
                                    else if (tempint > 1 && (count + tempint) <= bytesPerPacket)
                                    {
                                        // A partial frame: bytes are appended at count, and the
                                        // next poll continues from there.
                                        count += port.Read(message, count, tempint);
                                    }
                                    // we have too much something...
                                    else if (tempint > 1)
                                    {
                                        // Overlong input is drained and NACKed. After more than
                                        // four such NACKs in a row, CAN is sent and the request is
                                        // queued again.
                                        count = 0;
                                        numNack++;
                                        byte[] temp = new Byte[tempint];
                                        port.Read(temp, 0, temp.Length);
                                        port.Write(NACK, 0, 1);
                                        if (numNack > 4)
                                        {
                                            port.Write(CAN, 0, 1);
                                            lastThingSaid = CAN;
                                            commandToSend = true;
                                            readyToRoll = false;
                                        }
                                    }
                                }
                                // if no data coming back, wait a while before giving up.
                                else
                                {
                                    // Times out after 300 empty polls: about 15 s of sleep at the
                                    // 50 ms interval, or about 0.3 s plus overhead at 1 ms.
                                    if (times < 300)
                                        times++;
                                    // TIMED OUT
                                    else
                                    {
                                        times = 0;
                                        message = new Byte[132];
                                        // Reports status 'E', 9, 9 in bytes 5–7, sends CAN, then
                                        // stops the worker and closes the port.
                                        message[5] = (byte)'E';
                                        message[6] = 9;
                                        message[7] = 9;
                                        ReportProgress(1, message);
                                        port.Write(CAN, 0, 1);
                                        lastThingSaid = CAN;
                                        readyToRoll = false;
                                        this.CancelAsync();
                                        port.Close();
                                    }
                                }
                                Thread.Sleep(sleepyTime);
                            }
                        }
                    }
                    catch (InvalidOperationException e)
                    {
                    }

                }
                else if (logger == (int)LogTypes.NewLyne)
                {
                    // Retry count for NewLyne timeouts outside downloads. It persists across
                    // requests and is reset only when bytes arrive.
                    int attempts = 0;
                    while (!CancellationPending)
                    {
                        int count = 0;
                        if (commandToSend)
                        {
                            // this is to check to see if we were waiting on data when we got cancelled
                            string attemptedCommand = currentCommand;

                            int tempInt = 0;
                            int total = 0;
                            // Stale input is discarded before writing, so only the reply to this
                            // frame is read.
                            port.DiscardInBuffer();
                            port.Write(command, 0, command.Length);
                            activeCommand = currentCommand;
                            packetNum = 0;
                            count = 0;
                            tempInt = 0;

                            lastThingSaid = command;
                            commandToSend = false;
                            // The buffer is sized to the full expected reply. For P commands that
                            // size is 0, so nothing is read.
                            message = new Byte[bytesToWaitFor];
                            long expected = message.Length;


                            // anything but a file download waits for the expected length
                            if (currentCommand != "FDA")
                            {
                                // Reads until the buffer is full, never asking for more than fits.
                                // 60 empty polls, about 3 s at 50 ms, count as a timeout.
                                while (total < message.Length && port.IsOpen)
                                {
                                    tempInt = port.BytesToRead;
                                    if (tempInt > 0)
                                    {
                                        count = 0;
                                        attempts = 0;
                                        total += port.Read(message, total, Math.Min(tempInt, message.Length - total));
                                    }
                                    else if (count < 60)
                                    {
                                        count++;
                                    }
                                    else
                                    {
                                        // The first two timeouts queue the same frame again. The
                                        // third reports status 'E', 9, 9 in bytes 5–7, cancels,
                                        // and closes the port.
                                        if (attempts < 2)
                                        {
                                            attempts++;
                                            commandToSend = true;
                                            break;
                                        }
                                        // close port and report timeout
                                        commandToSend = false;
                                        message = new Byte[132];
                                        message[5] = (byte)'E';
                                        message[6] = 9;
                                        message[7] = 9;
                                        this.CancelAsync();
                                        port.Close();
                                        ReportProgress(1, message);
                                        break;
                                    }
                                    Thread.Sleep(sleepyTime);
                                }
                            }
                            // file download: read the header first, then work out the full length
                            else
                            {
                                // get at least the 512 byte header
                                while (total < 512)
                                {
                                    // Each read asks for up to the rest of the 4096-byte buffer,
                                    // and Read returns only what has arrived. After 60 empty polls
                                    // the request is queued again.
                                    tempInt = port.BytesToRead;
                                    if (tempInt > 0)
                                    {
                                        count = 0;
                                        total += port.Read(message, total, 4096 - total);
                                    }
                                    else if (count < 60)
                                    {
                                        count++;
                                    }
                                    else
                                    {
                                        commandToSend = true;
                                        break;
                                    }
                                    Thread.Sleep(sleepyTime);
                                }

                                if (total >= 512)
                                // we've got enough for the header information, find out how much more we need
                                {
                                    // Reads the header's 32-bit sample count at offset 406 in
                                    // machine byte order. For example, 100 samples give
                                    // ceil(100/47) = 3 blocks, so 3 × 4096 + 4096 = 16384 bytes
                                    // are expected. A zero count empties message, which skips the
                                    // read loop and the report.
                                    uint samplesToSend = BitConverter.ToUInt32(message, 406);
                                    // the sample count of the DL is in the header
                                    if (samplesToSend > 0)
                                    {
                                        // number of 4096 byte blocks for the samples
                                        bytesToWaitFor = (int)(Math.Ceiling((float)samplesToSend / (float)47));
                                        // add the header block
                                        bytesToWaitFor = bytesToWaitFor * 4096 + 4096;
                                        // the buffer grows as the data comes in
                                        expected = bytesToWaitFor;
                                    }
                                    // the actual DL has a length of 0.
                                    else
                                        message = new Byte[0];
                                }
                                // wait for more if needed
                                count = 0;
                                // Reads the rest until the expected length arrives. 40 empty polls
                                // queue the request again.
                                while (total < expected && message.Length > 0 && port.IsOpen)
                                {
                                    tempInt = port.BytesToRead;
                                    if (tempInt > 0)
                                    {
                                        count = 0;
                                        // The buffer grows to at least what this read needs,
                                        // doubling when doubling is larger, capped at expected.
                                        // With a 4096-byte buffer full and 1000 bytes waiting
                                        // toward 16384, it grows to 8192.
                                        long needed = Math.Min(total + (long)tempInt, expected);
                                        if (needed > message.Length)
                                            Array.Resize(ref message, (int)Math.Min(expected, Math.Max(needed, (long)message.Length * 2)));
                                        // read() blows up if you try to put too many bytes in.
                                        if (total + tempInt <= message.Length)
                                        {
                                            total += port.Read(message, total, tempInt);
                                        }
                                        else
                                        {
                                            // Reads up to the buffer end; anything beyond the
                                            // expected length is discarded.
                                            total += port.Read(message, total, message.Length - total);
                                            port.DiscardInBuffer();
                                        }
                                        // Progress 99 carries the bytes received and the expected
                                        // total.
                                        ReportProgress(99, new int[] { total, (int)bytesToWaitFor });
                                    }
                                    else if (count < 40)
                                    {
                                        count++;
                                    }
                                    else
                                    {
                                        commandToSend = true;
                                        break;
                                    }
                                    Thread.Sleep(sleepyTime);
                                }
                            }
                            // && binds tighter than ||. The reply is reported when the command did
                            // not change while waiting, the port is open, and exactly the expected
                            // non-empty length arrived. It is also reported, even with an empty
                            // buffer, whenever both the attempted and current commands start with
                            // P.
                            if (attemptedCommand == currentCommand && port.IsOpen && total == expected && total == message.Length && message.Length > 0 || currentCommand.StartsWith("P") && attemptedCommand.StartsWith("P"))
                            {
                                ReportProgress(0, message);
                            }
                        }
                        // Idle interval between checks for a new request.
                        Thread.Sleep(100);
                    }
                }
            }
            catch (Exception e)
            {
                // Only a failure whose message contains "end of pipe" is reported, as status 'E',
                // 9, 7, after cancelling and closing. Any other exception ends Start without a
                // report.
                if (e.Message.Contains("end of pipe"))
                {
                    message = new Byte[132];
                    message[5] = (byte)'E';
                    message[6] = 9;
                    message[7] = 7;
                    this.CancelAsync();
                    port.Close();
                    ReportProgress(1, message);
                }
            }


        }
        /// <summary>
        /// Same open-and-clear as the constructor. Failures are ignored, so callers check IsOn.
        /// </summary>
        public void Open()
        {
            try
            {

                port.Open();
                port.DiscardInBuffer();
            }
            catch (Exception e)
            { }

        }
        /// <summary>
        /// provides the guts of the error checking for each packet.  Returns 0 if everything is good.  
        /// 1 if bad checksum, 2 if EOT found, 3 if the event lies outside the requested file times.
        /// </summary>
        /// <returns></returns>
        private int BufferOK()
        {
            // Framing and sum checks apply only to replies that are not clock replies.
            if (!rcCommand)
            {
                // Byte 0 must be 1 and byte 1 the 1-based packet number compared as a byte, so
                // packet index 255 expects 0.
                if (message[0] != 1 || message[1] != (byte)(packetNum + 1))
                {
                    return 1;
                }
                // The first packet must read COK at bytes 5–7; anything else ends the exchange
                // with 2.
                if (packetNum == 0)
                    if (message[5] != 'C' || message[6] != 'O' || message[7] != 'K')          //first packet needs to be COK
                        return 2;

                int tempInt = 0;

                // Sums every byte except the last two, e.g. bytes 0–129 of a 132-byte packet. The
                // sum modulo 65536 must equal those last two bytes read high byte first.
                for (int i = 0; i < (bytesPerPacket - 2); i++)
                    tempInt += message[i];

                if (ReadShort(bytesPerPacket - 2) != tempInt % 65536)
                    return 1;
            }
            // For event downloads the first packet carries a time at bytes 18–24: a year byte,
            // month, day, hour, minute, second, and hundredths turned into milliseconds. A year
            // byte of 208 or more is added to 1792, a smaller one to 2048. Invalid fields make the
            // DateTime constructor throw out of BufferOK.
            if (downloadingEvent && packetNum == 0)
            {
                int year = message[18];
                int century = 1792;
                if (year < 208)
                    century = 2048;
                DateTime sampleDate = new DateTime(century + year, message[19], message[20], message[21], message[22], message[23], message[24] * 10);
                if (sampleDate < fileStart || sampleDate > fileEnd)
                {
                    return 3;
                }

            }
            return 0;
        }
        /// <summary>
        /// Prepares the next request: builds command, sizes receive and the expected reply, then
        /// sets commandToSend for Start to pick up. A command equal to currentCommand is not
        /// rebuilt unless it has an X prefix, which is stripped. extraInfo is cast to a shape that
        /// depends on the command.
        /// </summary>
        public void CreateCommand(string cmd, Object extraInfo)
        {
            sleepyTime = 50;
            if (cmd != currentCommand || cmd.StartsWith("X"))
            {
                downloading = false;
                downloadingEvent = false;
                if (cmd.StartsWith("X"))
                    cmd = cmd.Substring(1);
                int count = 0;
                // single logger commands
                if (logger == (int)LogTypes.Single)
                {
                    command = new Byte[132];
                    command[0] = 1;
                    command[1] = 1;
                    currentCommand = cmd;
                    command[2] = (byte)(cmd[0]);
                    command[3] = (byte)(cmd[1]);
                    command[4] = (byte)(cmd[2]);
                    // Default reply size, 512 payload bytes plus 4 framing bytes, for commands
                    // that do not change it.
                    bytesToWaitFor = 516;
                    rcCommand = false;
                    // totalPackets includes the acknowledgement packet, so 2 packets give one
                    // 512-byte block and 3 give 1024 bytes.
                    switch (cmd)
                    {
                        case "RDA":
                            totalPackets = 2;
                            receive = new Byte[512];
                            count = 6;
                            break;
                        case "RON":
                            totalPackets = 1;
                            receive = new Byte[128];
                            count = 6;
                            break;
                        case "ROF":
                            totalPackets = 1;
                            receive = new Byte[128];
                            count = 6;
                            break;
                        case "SFC":
                            totalPackets = 1;
                            receive = new Byte[128];
                            count = 6;
                            break;
                        case "SFQ":
                            totalPackets = 2;
                            receive = new Byte[512];
                            count = 6;
                            break;
                        case "HRD":
                            totalPackets = 3;
                            receive = new Byte[1024];
                            count = 6;
                            break;
                        case "RCW":          // this is a blended RCS/RDA command where we send RCS here in this line, and then RDA after the answer of RCS is processed
                            rcCommand = true;
                            totalPackets = 1;
                            bytesToWaitFor = 3;
                            bytesPerPacket = 3;
                            receive = new Byte[3];
                            DateTime now = DateTime.Now;
                            // Current time goes in bytes 5–11, with the year split high then low.
                            // command[7] is still 0 when byte 5 is computed, so byte 5 equals Year
                            // / 256.
                            command[6] = (byte)(now.Year % 256);
                            command[5] = (byte)((now.Year - command[7]) / 256);
                            command[7] = (byte)now.Month;
                            command[8] = (byte)now.Day;
                            command[9] = (byte)now.Hour;
                            command[10] = (byte)now.Minute;
                            command[11] = (byte)now.Second;
                            count = 12;
                            break;
                        case "RCS":
                            // 1 ms polling keeps the round-trip measurement fine-grained.
                            sleepyTime = 1;
                            rcCommand = true;
                            bytesToWaitFor = 11;
                            bytesPerPacket = 11;
                            totalPackets = 1;
                            now = DateTime.Now;
                            receive = new Byte[11];
                            // Half the last measured round trip is added, so the time is closer to
                            // when the logger receives it.
                            if (delay > 0)
                                now = now.AddMilliseconds(delay / 2);
                            // RCS frames are 11 bytes with no packet header and no checksum:
                            // "RCS", year high and low, month, day, hour, minute, second, then
                            // hundredths rounded from milliseconds, e.g. 456 ms gives 46.
                            command = new Byte[11];
                            command[0] = (byte)('R');
                            command[1] = (byte)('C');
                            command[2] = (byte)('S');
                            command[4] = (byte)(now.Year % 256);
                            command[3] = (byte)((now.Year - command[7]) / 256);
                            command[5] = (byte)now.Month;
                            command[6] = (byte)now.Day;
                            command[7] = (byte)now.Hour;
                            command[8] = (byte)now.Minute;
                            command[9] = (byte)now.Second;
                            command[10] = (byte)(Math.Round((decimal)now.Millisecond / 10));
                            count = 10;
                            break;
                        case "RCR":
                            totalPackets = 1;
                            receive = new Byte[128];
                            count = 5;
                            break;
                        case "HWR":
                            totalPackets = 1;
                            receive = new Byte[128];
                            // The checksum covers bytes 0–129, everything before its own two
                            // bytes.
                            count = 130;
                            byte[] wifi = new byte[0];
                            {
                                // extraInfo is an object[]. [0] is an int for byte 5, and [1] is
                                // an int split high and low into bytes 8–9, e.g. 8080 gives 31 and
                                // 144. [2] is a byte[] copied from byte 10 with its length at byte
                                // 7. Byte 6 takes [3] only when the array has exactly four items,
                                // and is 0 otherwise.
                                object[] temp = (Object[])extraInfo;
                                command[5] = (byte)(int)temp[0];           // ssid part 1
                                wifi = (byte[])temp[2];                 // wifi bytes part 2 (2-32 bytes)
                                if (temp.Length == 4)
                                {
                                    command[6] = (byte)(int)temp[3];       // ssid part 2
                                }
                                else command[6] = 0;
                                command[7] = (byte)(wifi.Length);

                                command[8] = (byte)((int)temp[1] / 256);          // port
                                command[9] = (byte)((int)temp[1] % 256);          // port

                                Array.Copy(wifi, 0, command, 10, wifi.Length);
                            }
                            break;
                        case "CAL":
                            totalPackets = 1;
                            receive = new Byte[128];
                            count = 5;
                            break;
                    }
                    if (cmd.StartsWith("RWF"))
                    {
                        // extraInfo is a record number n, sent as the bit 2^(n-1), so record 3
                        // gives 4. From record 9 on the value exceeds a byte and the cast keeps
                        // only its low 8 bits, giving 0 for record 9.
                        int recordNum = (int)extraInfo;
                        recordNum = (int)(Math.Pow(2, (recordNum - 1)));
                        totalPackets = 2;
                        receive = new Byte[512 * totalPackets];

                        command[5] = (byte)recordNum;
                        command[6] = 0;

                        count = 7;
                    }
                    else if (cmd.StartsWith("FDA"))
                    {
                        // extraInfo is an int[]: [0] goes to byte 5, [2] is the record count sent
                        // high and low at bytes 8–9, and [3] is samples per record. For example, 2
                        // samples and 1 record give (512 + 8192) × 1 = 8704 bytes, ceil(8704/4096)
                        // = 3 packets and a 12288-byte receive.
                        int[] temp = (int[])extraInfo;
                        command[5] = (byte)(temp[0]);
                        command[6] = 0;
                        command[7] = (byte)1;
                        command[8] = (byte)(temp[2] / 256);     // record count
                        command[9] = (byte)(temp[2] % 256);
                        int samples = temp[3];
                        int fileLength = (512 + (samples * 4096)) * temp[2];
                        totalPackets = (int)Math.Ceiling((float)(fileLength) / (float)(4096));
                        count = 10;
                        receive = new Byte[4096 * totalPackets];
                        // Data packets carry 4096 bytes plus 4 framing bytes.
                        bytesToWaitFor = 4100;
                    }
                    else if (cmd.StartsWith("SEV"))
                    {
                        // extraInfo is an object[]: three ints for bytes 5, 7 and 9, the file
                        // length in bytes at [3], and the start and end of the accepted event time
                        // window at [4] and [5]. For example, 10000 bytes give 3 packets.
                        Object[] temp = (Object[])extraInfo;
                        command[5] = (byte)((Int32)temp[0]);       // custom sample size, etc.
                        command[6] = 0;
                        command[7] = (byte)((Int32)temp[1]);
                        command[8] = 0;
                        command[9] = (byte)(Int32)temp[2];
                        int fileLength = (int)temp[3];          // file length in bytes
                        count = 10;
                        totalPackets = (int)Math.Ceiling((double)(fileLength) / (double)(4096));
                        receive = new Byte[4096 * totalPackets];
                        bytesToWaitFor = 4100;
                        fileStart = (DateTime)temp[4];
                        fileEnd = (DateTime)temp[5];
                    }
                    else if (cmd.StartsWith("SEC"))
                    {
                        // Same layout and sizing as SEV.
                        Object[] temp = (Object[])extraInfo;
                        command[5] = (byte)((Int32)temp[0]);       // custom sample size, etc.
                        command[6] = 0;
                        command[7] = (byte)((Int32)temp[1]);
                        command[8] = 0;
                        command[9] = (byte)(Int32)temp[2];
                        int fileLength = (int)temp[3];          // file length in bytes
                        count = 10;
                        totalPackets = (int)Math.Ceiling((double)(fileLength) / (double)(4096));
                        receive = new Byte[4096 * totalPackets];
                        bytesToWaitFor = 4100;
                        fileStart = (DateTime)temp[4];
                        fileEnd = (DateTime)temp[5];
                    }
                    else if (cmd.StartsWith("SES"))
                    {
                        // Same layout and sizing as SEV.
                        Object[] temp = (Object[])extraInfo;
                        command[5] = (byte)((Int32)temp[0]);       // custom sample size, etc.
                        command[6] = 0;
                        command[7] = (byte)((Int32)temp[1]);
                        command[8] = 0;
                        command[9] = (byte)(Int32)temp[2];
                        int fileLength = (int)temp[3];          // file length in bytes
                        count = 10;
                        totalPackets = (int)Math.Ceiling((double)(fileLength) / (double)(4096));
                        receive = new Byte[4096 * totalPackets];
                        bytesToWaitFor = 4100;
                        fileStart = (DateTime)temp[4];
                        fileEnd = (DateTime)temp[5];
                    }
                    else if (cmd.StartsWith("SFH"))
                    {
                        // extraInfo is an int sent at byte 5.
                        command[5] = (byte)((Int32)extraInfo);
                        count = 6;
                        totalPackets = 3;
                        receive = new Byte[1024];
                    }
                }
                else if (logger == (int)LogTypes.NewLyne)
                {
                    // NewLyne frames are short and specific to the command. A name other than RDA,
                    // HRD, FDA or one starting with P leaves command and bytesToWaitFor as they
                    // were.
                    currentCommand = cmd;
                    switch (cmd)
                    {
                        case "RDA":
                            bytesToWaitFor = 4096;
                            receive = new Byte[4096];
                            // A one-byte frame; the checksum step below needs at least two bytes,
                            // so it gets none.
                            command = new Byte[1];
                            command[0] = (byte)'S';
                            count = 1;
                            break;
                        // default getSetup (not cancellable)
                        case "HRD":
                            bytesToWaitFor = 4096;
                            receive = new Byte[4096];
                            command = new Byte[1];
                            command[0] = (byte)'S';
                            count = 1;
                            break;
                        case "FDA":
                            bytesToWaitFor = 4096;
                            receive = new Byte[4096];
                            // 'D', 0, two fixed bytes at 2–3, then the sum of those four bytes,
                            // low and high, at 4–5.
                            command = new Byte[6];
                            command[1] = (byte)0;
                            command[0] = (byte)'D';
                            command[3] = (byte)(18);
                            command[2] = (byte)(52);
                            count = 4;
                            break;
                    }
                    if (cmd.StartsWith("P"))        // resets logger with current time info.
                    {
                        // No reply data is expected; Start reports the empty buffer for P
                        // commands.
                        bytesToWaitFor = 0;
                        receive = new Byte[0];
                        command = new Byte[28];
                        command[1] = (byte)0;
                        command[0] = (byte)'P';
                        command[3] = (byte)(18);
                        command[2] = (byte)(52);
                        DateTime temp = DateTime.Now;
                        byte[] year = MyMath.WriteInt16BigEndian(temp.Year);
                        command[4] = year[0];
                        command[5] = year[1];
                        command[6] = (byte)(DateTime.Now.Month);
                        command[7] = (byte)(0);
                        command[8] = (byte)(DateTime.Now.Day);
                        command[9] = (byte)(0);
                        command[10] = (byte)(DateTime.Now.Hour);
                        command[11] = (byte)(0);
                        command[12] = (byte)(DateTime.Now.Minute);
                        command[13] = (byte)(0);
                        command[14] = (byte)(DateTime.Now.Second);
                        command[15] = (byte)(0);
                        // Settings come from cmd characters 1–6 minus 35, so cmd needs at least
                        // seven characters. For example, a character with code 45 gives 10. cmd[6]
                        // is written as a 16-bit value at bytes 18–19.
                        command[16] = (byte)(cmd[1] - 35);
                        command[17] = (byte)(cmd[2] - 35);
                        command[18] = MyMath.WriteInt16BigEndian(cmd[6] - 35)[0];
                        command[19] = MyMath.WriteInt16BigEndian(cmd[6] - 35)[1];
                        command[20] = (byte)(cmd[3] - 35);
                        command[21] = (byte)(0);
                        command[22] = (byte)(cmd[4] - 35);
                        command[23] = (byte)(0);
                        command[24] = (byte)(cmd[5] - 35);
                        command[25] = (byte)(0);


                        count = 26;
                    }
                }
                // Every frame except RCS gets the sum of its first count bytes. Single puts the
                // high byte then the low byte in the last two positions, e.g. a sum of 700 gives 2
                // and 188. NewLyne puts low then high, and only for frames longer than one byte.
                if (cmd != "RCS")
                {
                    int checkSum = 0;
                    for (int i = 0; i < count; i++)
                    {
                        checkSum += command[i];
                    }
                    if (logger == (int)LogTypes.Single)
                    {
                        command[command.Length - 1] = (byte)(checkSum % 256);
                        command[command.Length - 2] = (byte)((checkSum - command[command.Length - 1]) / 256);
                    }
                    else if (logger == (int)LogTypes.NewLyne && command.Length > 1)
                    {
                        command[command.Length - 2] = (byte)(checkSum % 256);
                        command[command.Length - 1] = (byte)((checkSum - command[command.Length - 2]) / 256);
                    }
                }
            }
            // The request is queued whether or not the frame was rebuilt, so repeating a command
            // resends the previous frame.
            commandToSend = true;
        }
        /// <summary>
        /// Reads the 16-bit value at loc, with the byte at loc as the high byte. BitConverter
        /// follows machine byte order, so the swap gives a big-endian read on little-endian
        /// machines, e.g. 0x01, 0x2C gives 300.
        /// </summary>
        private UInt16 ReadShort(int loc)
        {
            byte[] convert = new byte[2];
            convert[0] = message[loc + 1];
            convert[1] = message[loc];
            return (BitConverter.ToUInt16(convert, 0));

        }
    }
    /// <summary>
    /// Holds a byte array and a command string as public fields, stored as given by the
    /// constructor.
    /// </summary>
    public class DataArgs : EventArgs
    {
        public Byte[] message;
        public String command;

        public DataArgs(Byte[] m, String cmd)
        {
            message = m;
            command = cmd;
        }
    }
}
