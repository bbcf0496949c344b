/*
 * Dispatches replies from meter connections, each a BackComm background worker. Each
 * ProgressChanged report carries a reply buffer, and port_ProgressChanged handles it according to
 * the worker's activeCommand: it feeds BlueToothTab pages, shows messages and queues the next
 * command on the same worker. An event-file download runs as a chain of commands: SFQ lists the
 * files, the user picks one, SFH reads its header, FDA reads the records, and SEC, SES and SEV
 * read the inrush, spike and sag events through SendNextEventCommand. These steps share the fields
 * fileData, downloadh1, downloadh2 and the download counters. When a connection drops, the
 * worker's handlers are swapped for dead-port ones that wait for a connection and then swap back.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Gigasoft.ProEssentials;
using System.IO;
using System.Collections.Generic;
using System.Text;
using ChartFX.WinForms;
using ChartFX.WinForms.Gauge;
using PdfSharp.Pdf;
using PdfSharp.Drawing;
using ChartFX.WinForms.Adapters;
using Gigasoft.ProEssentials.Enums;
namespace PowerView2
{
    public partial class Form1 : Form
    {
        #region "Event and Delegate Handlers"
        #region Meter serial port handlers

        /// <summary>
        /// Progress value 99 only advances the download form's progress. Values below 50 carry a
        /// reply: 0 and 43 go to the command switch, and any other value is an error whose text
        /// starts at byte 16. While priorityCommand is set, replies from other commands are
        /// ignored, except replies to RCS.
        /// </summary>
        void port_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            // This flag assumes that tabs whose name starts with "BT" are BlueToothTab instances,
            // because later branches cast SelectedTab to that type.
            bool isSelected = graphTab.SelectedTab.Name.StartsWith("BT");
            if (e.ProgressPercentage != 99)
            {
                BackComm bc = (sender as BackComm);
                // Any reply that passes this filter ends with priorityCommand cleared at the
                // bottom, so a priority command holds back other replies only until its first
                // accepted reply.
                if ((priorityCommand.Length == 0 || bc.activeCommand == priorityCommand) || bc.activeCommand == "RCS")
                {
                    bool normalEndHandled = false;
                    if (e.ProgressPercentage < 50)
                    {
                        byte[] returnData = (e.UserState as byte[]);
                        if ((e.ProgressPercentage == 0 || e.ProgressPercentage == 43))
                        {
                            string activeCommand = bc.activeCommand;

                            // Most cases set normalEndHandled. Replies whose command has no case
                            // here, or whose case leaves the flag unset, fall through to the
                            // prefix checks (RWF, SFH, FDA, P) after the switch.
                            switch (activeCommand)
                            {
                                // Represents the Real Time Display of the Logger's Display
                                case "RDA":
                                    if (isSelected)
                                    {
                                        BlueToothTab rdaTab = (graphTab.SelectedTab as BlueToothTab);
                                        // The worker's position in ports is the logger id that
                                        // tabs keep in usedLoggers.
                                        if (rdaTab.usedLoggers.Contains(ports.IndexOf(bc)))
                                        {
                                            if (bc.logger == 0)
                                            {
                                                // A tab takes the data only if its logName matches
                                                // this worker's logger, or if it is not an
                                                // instrument tab.
                                                if (rdaTab.logName == bc.loggerName || !rdaTab.instrumentTab)
                                                {
                                                    rdaTab.ReceiveMessage(returnData, ports.IndexOf(bc));
                                                }
                                                normalEndHandled = true;
                                                // Tabs that send their own commands stop the polling
                                                // chain here. Otherwise an instrument tab polls with
                                                // HRD and any other tab keeps polling with RDA.
                                                if (!rdaTab.DictatingOwnCommands())
                                                {
                                                    if (rdaTab.instrumentTab)
                                                    {
                                                        bc.CreateCommand("HRD", null);
                                                    }
                                                    else
                                                    {
                                                        bc.CreateCommand("RDA", null);
                                                    }
                                                }
                                            }
                                            else if (bc.logger == 2)
                                            {
                                                // For logger type 2, only the first 4096 bytes are
                                                // display data, so returnData must hold at least
                                                // that many. Polling continues only when the tab
                                                // accepted the data.
                                                byte[] displayData = new byte[4096];
                                                Array.Copy(returnData, displayData, 4096);
                                                if (rdaTab.logName == bc.loggerName || !rdaTab.instrumentTab)
                                                {
                                                    rdaTab.ReceiveMessage(displayData, ports.IndexOf(bc));
                                                    if (isSelected)
                                                    {
                                                        bc.CreateCommand("RDA", null);
                                                    }
                                                }
                                                normalEndHandled = true;
                                            }
                                        }
                                    }
                                    break;
                                // Turns Recording On
                                case "RON":
                                    normalEndHandled = true;
                                    MessageBox.Show(rm.GetString("RecordingOn"));
                                    // After recording is switched on or off, the header is read
                                    // again so tabs show the new state.
                                    bc.CreateCommand("HRD", null);
                                    break;
                                // Turns Recording Off
                                case "ROF":
                                    normalEndHandled = true;
                                    MessageBox.Show(rm.GetString("RecordingOff"));
                                    bc.CreateCommand("HRD", null);
                                    break;
                                // Clears the contents of the Data Card
                                case "SFC":
                                    normalEndHandled = true;
                                    MessageBox.Show(rm.GetString("SDFormat"));
                                    break;
                                // Sets the Time on the Logger
                                case "RCW":
                                    normalEndHandled = true;
                                    if (bc.logger == 0)
                                    {
                                        if (isSelected)
                                        {
                                            bc.CreateCommand("RDA", null);
                                        }
                                    }
                                    // The WaitForm that bt_hasCommand opened for RCW is kept in
                                    // tempObject. It is closed here before the confirmation box,
                                    // so both are never shown together.
                                    WaitForm formw = (tempObject as WaitForm);
                                    if (formw != null)
                                    {
                                        formw.Close();
                                        formw.Dispose();
                                        tempObject = null;
                                    }
                                    MessageBox.Show(rm.GetString("ClockSet"));
                                    break;
                                // Writes/Saves Event files onto the Data Card
                                case "RCS":
                                    normalEndHandled = true;
                                    if (bc.logger == 0)
                                    {
                                        if (isSelected)
                                        {
                                            bc.CreateCommand("RDA", null);
                                        }
                                    }
                                    // Unlike RCW, tempObject is cleared here even when it did not
                                    // hold a WaitForm.
                                    WaitForm forma = (tempObject as WaitForm);
                                    if (forma != null)
                                    {
                                        forma.Close();
                                        forma.Dispose();
                                    }
                                    tempObject = null;
                                    break;
                                // Header Read
                                case "HRD":
                                    normalEndHandled = true;
                                    byte[] headerData = new byte[0];
                                    Header1 he1 = null;
                                    Header2 he2 = null;
                                    Header3 he3 = null;
                                    Header4 he4 = null;

                                    // A type 0 logger returns a 1024-byte header that is split
                                    // into four parts: bytes 0–127 go to Header1, 128–255 to
                                    // Header2, 256–511 to Header3 and 512–1023 to Header4.
                                    if (bc.logger == 0)
                                    {
                                        headerData = new byte[128];
                                        Array.Copy(returnData, 0, headerData, 0, 128);
                                        he1 = new Header1(headerData, bc.logger);
                                        headerData = new byte[128];
                                        Array.Copy(returnData, 128, headerData, 0, 128);
                                        he2 = new Header2(headerData);
                                        headerData = new byte[256];
                                        Array.Copy(returnData, 256, headerData, 0, 256);
                                        he3 = new Header3(headerData);
                                        headerData = new byte[512];
                                        Array.Copy(returnData, 512, headerData, 0, 512);
                                        he4 = new Header4(headerData);
                                        // Firmware starting with "MV" stops this worker and
                                        // removes every tab that uses it. The break leaves the
                                        // switch, so the rest of the header handling is skipped.
                                        if(he1.firmware.StartsWith("MV"))
                                        {
                                            bc.Stop();
                                            List<BlueToothTab> removal = new List<BlueToothTab>();
                                            foreach(BlueToothTab bs in btTabs)
                                            {
                                                if(bs.usedLoggers.Contains(ports.IndexOf(bc)))
                                                {
                                                    removal.Add(bs);
                                                }
                                            }
                                            foreach(BlueToothTab bs in removal)
                                            {
                                                this.graphTab.TabPages.Remove(bs);
                                            }
                                            MessageBox.Show("Meter Verification firmware installed on instrument. Use Meter Verification software.");
                                            break;
                                        }
                                    }
                                    else if (bc.logger == 2)
                                    {
                                        // A type 2 logger fills only Header1, from the whole
                                        // buffer. The other three headers stay null when they are
                                        // passed to SetScales.
                                        headerData = returnData;
                                        he1 = new Header1(headerData, bc.logger);
                                    }
                                    bc.h1 = he1;
                                    bool loggerNameSet = false;
                                    // A logger name ending in "_X" is a placeholder. It is
                                    // replaced with the name read from the header, and tab titles
                                    // ending in "_X" are renamed the same way below.
                                    if(bc.loggerName.EndsWith("_X"))
                                    {
                                        bc.loggerName = he1.loggerName;
                                        loggerNameSet = true;
                                    }

                                    foreach(BlueToothTab bs in btTabs)
                                    {
                                        if(bs.Text.EndsWith("_X"))
                                        {
                                            bs.Text = he1.loggerName;
                                            bs.logName = he1.loggerName;
                                        }
                                        if (bs.logName == bc.loggerName || !bs.instrumentTab)
                                        {
                                            bs.SetScales(he1, he2, he3, he4, ports.IndexOf(bc));
                                            // AddLogger runs only when the name was not just
                                            // replaced in this call.
                                            if (!loggerNameSet)
                                            {
                                                bs.AddLogger(bc.loggerName);
                                            }
                                        }
                                    }
                                    if (isSelected)
                                    {
                                        BlueToothTab temp = (graphTab.SelectedTab as BlueToothTab);
                                        if (temp.usedLoggers.Contains(ports.IndexOf(bc)))
                                        {
                                            // After a header read, a selected tab that uses this
                                            // worker either resumes display polling or asks for
                                            // waveform 1 with RWF.
                                            if (!temp.NeedsAWave())
                                            {
                                                bc.CreateCommand("RDA", null);
                                            }
                                            else
                                            {
                                                bc.CreateCommand("RWF", 1);
                                            }
                                        }
                                    }
                                    break;
                                // Header Write
                                case "HWR":
                                    normalEndHandled = true;
                                    // A header write is sent in steps, and headerWriteIteration
                                    // counts the steps. Step 1, started by bt_hasCommand, is
                                    // followed by bytes 137–254 as section 2 at offset 9. Steps 5
                                    // and 6 send a 168-byte block chosen by the index in
                                    // fileData[0]. Any later reply ends the chain with HRD, which
                                    // reads back the written header.
                                    if (headerWriteIteration == 1)
                                    {
                                        byte[] temp5Data = new byte[118];
                                        Array.Copy(fileData, 137, temp5Data, 0, 118);
                                        bc.CreateCommand("XHWR", 2, 9, temp5Data);
                                        headerWriteIteration++;
                                    }
                                    else if (headerWriteIteration == 5)
                                    {
                                        byte[] temp5Data = new byte[120];
                                        int temp2 = fileData[0];
                                        // Worked example with index 2: the first 120 bytes come
                                        // from fileData offset 592 and go to device offset 336.
                                        // The next step sends 48 bytes from offset 712 to device
                                        // offset 456.
                                        Array.Copy(fileData, 256 + 168 * temp2, temp5Data, 0, 120);
                                        bc.CreateCommand("XHWR", 4, 168 * temp2, temp5Data, temp2);
                                        headerWriteIteration++;
                                    }
                                    else if (headerWriteIteration == 6)
                                    {
                                        byte[] temp5Data = new byte[48];
                                        int temp2 = fileData[0];
                                        Array.Copy(fileData, 256 + 168 * temp2 + 120, temp5Data, 0, 48);
                                        bc.CreateCommand("XHWR", 4, 168 * temp2 + 120, temp5Data, temp2);
                                        headerWriteIteration++;
                                    }
                                    else
                                    {
                                        bc.CreateCommand("HRD", null);
                                    }
                                    break;
                                // Event File Name Retrieval
                                case "SFQ":
                                    normalEndHandled = true;
                                    // The reply holds up to 64 entries of 8 characters each.
                                    // Reading stops at the first entry that does not start with
                                    // 'Q'.
                                    headerData = new byte[512];
                                    Array.Copy(returnData, 0, headerData, 0, 512);
                                    int incrementer = 0;
                                    List<string> names = new List<string>();
                                    while (incrementer < headerData.Length && headerData[incrementer] == 'Q')
                                    {
                                        string name = "";
                                        for (int i = 0; i < 8; i++)
                                        {
                                            name += (char)headerData[incrementer + i];
                                        }
                                        incrementer += 8;
                                        names.Add(name);
                                    }
                                    downForm.SetNames(names);
                                    // For type 0 loggers, BTdownload does not show the download
                                    // form; it first appears here, once the file list has arrived.
                                    downForm.Show();
                                    break;
                                case "SEV":
                                    normalEndHandled = true;
                                    // In per-event mode, a reply with progress 43 stores nothing
                                    // but still advances the request index numDLSag. Received sags
                                    // are therefore packed into slots 0..actualDLSag-1, which
                                    // SendNextEventCommand later relies on when it shrinks the
                                    // file.
                                    if (!wholeFileDownload)
                                    {
                                        if (e.ProgressPercentage != 43)
                                        {
                                            // fileData layout: a 1024-byte header, then numRecord
                                            // records of 512 + 4096*numWave bytes each, then the
                                            // inrush block, the spike block and the sag block. For
                                            // example, with numWave 1 and numRecord 10 the records
                                            // take 46080 bytes, so inrush data starts at 47104.
                                            Array.Copy(returnData, 0, fileData, 1024 + (512 + 4096 * downloadh1.numWave) * downloadh1.numRecord + downloadh2.lengthRush * downloadh2.numRush + downloadh2.numSpike * downloadh2.lengthSpike + actualDLSag * downloadh2.lengthSag, downloadh2.lengthSag);
                                            actualDLSag++;
                                        }
                                        numDLSag++;
                                    }
                                    else
                                    {
                                        Array.Copy(returnData, 0, fileData, 1024 + (512 + 4096 * downloadh1.numWave) * downloadh1.numRecord + downloadh2.lengthRush * downloadh2.numRush + downloadh2.lengthSpike * downloadh2.numSpike, downloadh2.lengthSag * downloadh2.numSag);
                                        // In whole-file mode one reply holds every sag. Setting
                                        // the index to int.MaxValue makes SendNextEventCommand
                                        // skip sags from then on.
                                        numDLSag = int.MaxValue;
                                        actualDLSag = downloadh2.numSag;
                                    }
                                    SendNextEventCommand(bc);
                                    break;
                                case "SEC":
                                    normalEndHandled = true;
                                    if (!wholeFileDownload)
                                    {
                                        if (e.ProgressPercentage != 43)
                                        {
                                            // Inrush events are stored directly after the records,
                                            // one event per lengthRush bytes.
                                            Array.Copy(returnData, 0, fileData, 1024 + (512 + 4096 * downloadh1.numWave) * downloadh1.numRecord + actualDLInrush * downloadh2.lengthRush, downloadh2.lengthRush);
                                            actualDLInrush++;
                                        }
                                        numDLRUsh++;
                                    }
                                    else
                                    {
                                        Array.Copy(returnData, 0, fileData, 1024 + (512 + 4096 * downloadh1.numWave) * downloadh1.numRecord, downloadh2.lengthRush * downloadh2.numRush);
                                        numDLRUsh = int.MaxValue;
                                        actualDLInrush = downloadh2.numRush;
                                    }
                                    SendNextEventCommand(bc);
                                    break;
                                case "SES":
                                    normalEndHandled = true;
                                    if (!wholeFileDownload)
                                    {
                                        if (e.ProgressPercentage != 43)
                                        {
                                            // Spike slots come after the full inrush block. The
                                            // offset uses numRush, not the count actually
                                            // received.
                                            Array.Copy(returnData, 0, fileData, 1024 + (512 + 4096 * downloadh1.numWave) * downloadh1.numRecord + downloadh2.lengthRush * downloadh2.numRush + actualDLSpike * downloadh2.lengthSpike, downloadh2.lengthSpike);
                                            actualDLSpike++;
                                        }
                                        numDLSpike++;
                                    }
                                    else
                                    {
                                        Array.Copy(returnData, 0, fileData, 1024 + (512 + 4096 * downloadh1.numWave) * downloadh1.numRecord + downloadh2.lengthRush * downloadh2.numRush, downloadh2.lengthSpike * downloadh2.numSpike);
                                        numDLSpike = int.MaxValue;
                                        actualDLSpike = downloadh2.numSpike;
                                    }
                                    SendNextEventCommand(bc);
                                    break;
                                case "CAL":
                                    // calTab is cast before the isSelected check. The && makes
                                    // sure it is only used when the selected tab really is a
                                    // Bluetooth tab.
                                    BlueToothTab calTab = (graphTab.SelectedTab as BlueToothTab);
                                    if (isSelected && calTab.usedLoggers.Contains(ports.IndexOf(bc)))
                                    {
                                        if (bc.logger == 0)
                                        {
                                            if (calTab.logName == bc.loggerName && calTab.instrumentTab)
                                            {
                                                calTab.CalGo();
                                            }
                                        }
                                    }
                                        // HRD is queued after every CAL reply, whether or not a
                                        // tab ran CalGo.
                                        bc.CreateCommand("HRD", null);
                                    break;

                            }
                            if (!normalEndHandled)
                            {
                                // Waveform replies go to every tab whose logName matches this
                                // logger, selected or not.
                                if (bc.activeCommand.StartsWith("RWF"))
                                {
                                    foreach (BlueToothTab bs in btTabs)
                                    {
                                        if (bs.logName == bc.loggerName)
                                        {
                                            bs.SetWave(returnData);
                                        }
                                    }
                                }
                                else if (bc.activeCommand.StartsWith("SFH"))
                                {
                                    // The SFH reply is the chosen file's 1024-byte header. Bytes
                                    // 128–255 are parsed as Header2 to get event counts and
                                    // lengths, which size fileData for the whole download.
                                    byte[] temp = new byte[1024];
                                    Array.Copy(returnData, 0, temp, 0, 1024);

                                    downloadh1 = new Header1(temp, "TSQ");
                                    returnData = new byte[128];
                                    Array.Copy(temp, 128, returnData, 0, 128);
                                    downloadh2 = new Header2(returnData);
                                    fileData = new byte[1024 + (512 + 4096 * downloadh1.numWave) * downloadh1.numRecord + downloadh2.lengthSag * downloadh2.numSag + downloadh2.numSpike * downloadh2.lengthSpike + downloadh2.lengthRush * downloadh2.numRush];
                                    // Only the first 512 header bytes are copied into fileData.
                                    // Byte 127 is then overwritten with 0x38.
                                    Array.Copy(temp, fileData, 512);
                                    fileData[127] = 0x38;
                                    // When the logger reports wrapped records, the form is given
                                    // the end time and a true flag instead of the start time.
                                    if (downloadh1.numWrapped > 0)
                                    {
                                        downForm.SetTimes(downloadh1.end, downloadh1.interval, (int)downloadh1.numRecord, (int)downloadh1.numWave, true);
                                    }
                                    else
                                    {
                                        downForm.SetTimes(downloadh1.start, downloadh1.interval, (int)downloadh1.numRecord, (int)downloadh1.numWave, false);
                                    }
                                }
                                else if (bc.activeCommand.StartsWith("FDA"))
                                {
                                    if (bc.logger == 0)
                                    {
                                        // For a type 0 logger the record data is placed after the
                                        // 1024-byte header. The event counters then restart: the
                                        // numDL* counters are 1-based request indices, and the
                                        // actualDL* counters count the events stored so far.
                                        Array.Copy(returnData, 0, fileData, 1024, (512 + 4096 * downloadh1.numWave) * downloadh1.numRecord);
                                        numDLSag = 1;
                                        numDLSpike = 1;
                                        numDLRUsh = 1;
                                        actualDLSpike = 0;
                                        actualDLSag = 0;
                                        actualDLInrush = 0;
                                        SendNextEventCommand(bc);
                                    }
                                    else if (bc.logger == 2)
                                    {
                                        // A type 2 logger returns the whole file in one FDA reply,
                                        // so no event commands follow.
                                        downForm.CompleteDownload(returnData);
                                    }
                                }
                                else if (bc.activeCommand.StartsWith("P"))
                                {
                                    // Any command whose name starts with "P" is followed by a
                                    // header read.
                                    bc.CreateCommand("HRD", null);
                                }
                            }
                        }
                        else
                        {
                            // showingError blocks nested error boxes: while MessageBox.Show pumps
                            // messages, further error replies are dropped. HRD is queued before
                            // the box opens, so communication goes on while it is shown.
                            if (!showingError)
                            {
                                string err = "";
                                int k;
                                // Error text is read from byte 16 up to the first zero byte or the
                                // end of the buffer.
                                for (k = 16; k < returnData.Length && returnData[k] != 0; k++)
                                {
                                    err += (char)returnData[k];
                                }
                                bc.CreateCommand("HRD", null);
                                showingError = true;
                                MessageBox.Show(err, "ERROR!");
                                showingError = false;
                            }
                        }
                    }
                    priorityCommand = "";
                }
            }
            else
            {
                downForm.ReportProgress();
            }
        }

        /// <summary>
        /// Event requests go in a fixed order: inrush (XSEC), then spikes (XSES), then sags (XSEV),
        /// which matches their order in fileData. Whole-file mode asks for all events of a type at
        /// once (start 1, count, total bytes). Otherwise it asks for the single event at index
        /// numDL*. Once every type is done, it finishes the file and hands it to the download form.
        /// </summary>
        void SendNextEventCommand(BackComm bc)
        {
            string name;

            if (numDLRUsh <= downloadh2.numRush)
            {
                if (wholeFileDownload)
                {
                    bc.CreateCommand("XSEC", downloadFileNumber, 1, downloadh2.numRush, (downloadh2.lengthRush * downloadh2.numRush), downForm.GetStart(), downForm.GetEnd());
                    return;
                }
                bc.CreateCommand("XSEC", downloadFileNumber, numDLRUsh, 1, downloadh2.lengthRush, downForm.GetStart(), downForm.GetEnd());
            }
            else if (numDLSpike <= downloadh2.numSpike)
            {

                if (wholeFileDownload)
                {
                    bc.CreateCommand("XSES", downloadFileNumber, 1, downloadh2.numSpike, (downloadh2.lengthSpike * downloadh2.numSpike), downForm.GetStart(), downForm.GetEnd());
                    return;
                }

                bc.CreateCommand("XSES", downloadFileNumber, numDLSpike, 1, downloadh2.lengthSpike, downForm.GetStart(), downForm.GetEnd());
            }
            else if (numDLSag <= downloadh2.numSag)
            {
                if (wholeFileDownload)
                {
                    bc.CreateCommand("XSEV", downloadFileNumber, 1, downloadh2.numSag, (downloadh2.lengthSag * downloadh2.numSag), downForm.GetStart(), downForm.GetEnd());
                    return;
                }
                bc.CreateCommand("XSEV", downloadFileNumber, numDLSag, 1, downloadh2.lengthSag, downForm.GetStart(), downForm.GetEnd());
            }
            else
            {
                // When some per-event requests stored nothing, fileData still has empty slots. It
                // is rebuilt at the smaller size, keeping the header, the records and only the
                // received events of each type.
                if (!wholeFileDownload)
                {
                    if (actualDLSpike < downloadh2.numSpike || actualDLInrush < downloadh2.numRush || actualDLSag < downloadh2.numSag)
                    {
                        byte[] newArray = new byte[1024 + (512 + 4096 * downloadh1.numWave) * downloadh1.numRecord + downloadh2.lengthSag * actualDLSag + actualDLSpike * downloadh2.lengthSpike + downloadh2.lengthRush * actualDLInrush];


                        int index = 1024 + (512 + 4096 * downloadh1.numWave) * downloadh1.numRecord + downloadh2.lengthRush * actualDLInrush;
                        Array.Copy(fileData, newArray, index);
                        // index2 moves through the old layout, which has full-size blocks, while
                        // index moves through the compact one. After the received inrush events,
                        // index2 skips the unfilled inrush slots to reach the start of the spike
                        // block.
                        int index2 = index + (downloadh2.numRush - actualDLInrush) * downloadh2.lengthRush;



                        Array.Copy(fileData, index2, newArray, index, actualDLSpike * downloadh2.lengthSpike);

                        index += actualDLSpike * downloadh2.lengthSpike;
                        index2 += downloadh2.numSpike * downloadh2.lengthSpike;

                        Array.Copy(fileData, index2, newArray, index, downloadh2.lengthSag * actualDLSag);

                        // The received counts are written into the header as 16-bit big-endian
                        // values: sags at bytes 129–130, spikes at 132–133 and inrush at 135–136.
                        // For example, 300 sags become bytes 1 and 44.
                        newArray[129] = (byte)(actualDLSag / 256);
                        newArray[130] = (byte)(actualDLSag % 256);
                        newArray[132] = (byte)(actualDLSpike / 256);
                        newArray[133] = (byte)(actualDLSpike % 256);
                        newArray[135] = (byte)(actualDLInrush / 256);
                        newArray[136] = (byte)(actualDLInrush % 256);
                        fileData = newArray;



                    }
                }
                if (!wholeFileDownload)
                {
                    // The record count is written big-endian into bytes 59–62. For example, 70000
                    // gives k0 = 112, k1 = 4464 and k2 = 70000, so the bytes are 0, 1, 17, 112
                    // (65536 + 17*256 + 112 = 70000).
                    int i_numr = (int)downloadh1.numRecord;
                    int k0 = i_numr % 256;
                    int k1 = i_numr % 65536;
                    int k2 = i_numr % 16777216;
                    fileData[62] = (byte)k0;
                    fileData[61] = (byte)((k1 - k0) / 256);
                    fileData[60] = (byte)((k2 - k1) / 65536);
                    fileData[59] = (byte)((i_numr - k2) / 16777216);

                    if (i_numr < 16777216)
                    {
                        fileData[59] = 0;
                    }
                    if (i_numr < 65536)
                    {
                        fileData[60] = 0;
                    }
                    if (i_numr < 256)
                    {
                        fileData[61] = 0;
                    }
                    // For a wrapped file, the four bytes at 64–67 replace the count just written
                    // at 59–62, and bytes 64–67 are then zeroed.
                    if (downloadh1.numWrapped > 0)
                    {
                        fileData[59] = fileData[64];
                        fileData[60] = fileData[65];
                        fileData[61] = fileData[66];
                        fileData[62] = fileData[67];
                        fileData[64] = 0x0;
                        fileData[65] = 0x0;
                        fileData[66] = 0x0;
                        fileData[67] = 0x0;
                    }
                    // The end time goes into bytes 52–58: the year modulo 256, then month, day,
                    // hour, minute and second, then hundredths of a second. For example, 456 ms
                    // rounds to 46.
                    fileData[52] = (byte)(downloadh1.end.Year % 256);
                    fileData[53] = (byte)(downloadh1.end.Month);
                    fileData[54] = (byte)(downloadh1.end.Day);
                    fileData[55] = (byte)(downloadh1.end.Hour);
                    fileData[56] = (byte)(downloadh1.end.Minute);
                    fileData[57] = (byte)(downloadh1.end.Second);
                    fileData[58] = (byte)(int)Math.Round(downloadh1.end.Millisecond / 10d);
                }
                // After the finished file is handed over, the shared download state is cleared and
                // the header is read again. This returns the worker to normal polling.
                downForm.CompleteDownload(fileData);
                downloadh1 = null;
                downloadh2 = null;
                fileData = null;
                GC.Collect();
                bc.CreateCommand("XHRD", null);
            }
        }


        private void port_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Get the BackgroundWorker that raised this event.
            BackComm bc = (sender as BackComm);
            // This runs on the worker thread. Replies arrive on the form through ProgressChanged.
            bc.Start();
        }

        /// <summary>
        /// A worker that ends without naturalClose is treated as a lost connection. Its handlers
        /// are swapped to the dead-port pair, so it reconnects and stops dispatching replies.
        /// </summary>
        private void port_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            BackComm bc = (sender as BackComm);
            if (!bc.naturalClose)
            {
                bc.Stop();
                bc.DoWork -= this.port_DoWork;
                bc.ProgressChanged -= this.port_ProgressChanged;
                bc.RunWorkerCompleted -= this.port_RunWorkerCompleted;
                bc.DoWork += this.deadport_DoWork;
                bc.RunWorkerCompleted += this.deadport_RunWorkerCompleted;
                foreach (BlueToothTab bs in btTabs)
                {
                    if (bs.logName == bc.loggerName || !bs.instrumentTab)
                    {
                        // comports maps a logger name to a port index. A tab's icon changes to
                        // image 1 only when LostConnect returns false.
                        if (!bs.LostConnect((int)comports[bc.comChan]))
                        {
                            bs.ImageIndex = 1;
                        }
                    }
                }
                // The worker is restarted only once IsBusy is false, because RunWorkerAsync throws
                // while the worker is busy. The loop waits up to 3 seconds in 100 ms steps, then
                // calls Stop again and repeats.
                while(bc.IsBusy)
                {
                    for(int i = 0; bc.IsBusy && i < 30; i++)
                    {
                        System.Threading.Thread.Sleep(100);
                    }
                    if(bc.IsBusy)
                    {
                        bc.Stop();
                    }
                }
                bc.RunWorkerAsync();
                return;
            }
        }

        /// <summary>
        /// Runs when the reconnect loop ends. It restores the normal handlers and resets the icons
        /// of every tab that uses this port. HRD is queued before the restart, so the first
        /// exchange after reconnecting reads the header.
        /// </summary>
        void deadport_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            BackComm bc = (sender as BackComm);
            bc.DoWork -= this.deadport_DoWork;
            bc.RunWorkerCompleted -= this.deadport_RunWorkerCompleted;
            bc.DoWork += this.port_DoWork;
            bc.ProgressChanged += this.port_ProgressChanged;
            bc.RunWorkerCompleted += this.port_RunWorkerCompleted;
            foreach (BlueToothTab bs in btTabs)
            {
                if (bs.usedLoggers.Contains(ports.IndexOf(bc)))
                {
                    bs.ImageIndex = 0;
                }
            }
            bc.CreateCommand("HRD", null);
            bc.RunWorkerAsync();
        }

        void deadport_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Get the BackgroundWorker that raised this event.
            BackComm bc = (sender as BackComm);
            // Runs on the worker thread while ProgressChanged is detached, so nothing this loop
            // reports is dispatched.
            bc.loopForConnection();
        }
        #endregion
        #region BlueToothTabs
        /// <summary>
        /// Sends a tab's request to the worker found through comports by ca.logName. It also sets
        /// priorityCommand, so that replies from other commands on this form are ignored until this
        /// command's reply is handled.
        /// </summary>
        void bt_hasCommand(object sender, CommandArgs ca)
        {
            int i = 0;
            if (ca.command == "DOWNLOAD")
            {
                BTdownload((int)comports[ca.logName]);
            }
            else if (ca.command == "XHWR")
            {
                priorityCommand = "HWR";
                // extraInfo is either the header bytes alone or an object array of the bytes and a
                // block index.
                if (ca.extraInfo.GetType() == typeof(byte[]))
                {
                    fileData = (byte[])ca.extraInfo;
                }
                else
                {
                    object[] temp = (object[])ca.extraInfo;
                    fileData = (byte[])temp[0];
                    i = (int)temp[1];
                }
                // A 768-byte buffer starts the write at step 5: it sends 65 bytes from offset 70
                // as section 3. The block index is then stored in fileData[0], which steps 5 and 6
                // in port_ProgressChanged read back. Any other size starts at step 1 with 61 bytes
                // from offset 68 as section 1.
                if (fileData.Length == 768)
                {
                    headerWriteIteration = 5;
                    byte[] temp5Data = new byte[65];
                    Array.Copy(fileData, 70, temp5Data, 0, 65);
                    ports[(int)comports[ca.logName]].CreateCommand(ca.command, 3, 70, temp5Data, i);
                    fileData[0] = (byte)i;
                }
                else
                {
                    byte[] temp5Data = new byte[61];
                    Array.Copy(fileData, 68, temp5Data, 0, 61);
                    headerWriteIteration = 1;
                    ports[(int)comports[ca.logName]].CreateCommand(ca.command, 1, 68, temp5Data);
                }
            }
            else
            {
                if(ca.command == "RCW")
                {
                    // The WaitForm is kept in tempObject until the RCW reply closes it.
                    WaitForm form = new WaitForm();
                    form.Show();
                    tempObject = form;
                }
                // Replace removes every 'X', so an X-prefixed command such as "XSFH" matches the
                // reply name "SFH".
                priorityCommand = ca.command.Replace("X", "");
                ports[(int)comports[ca.logName]].CreateCommand(ca.command, ca.extraInfo);
            }
        }
        


        /// <summary>
        /// Opens a download form for the port. Type 0 loggers start with the SFQ file list and wait
        /// for the form's FileChosen and StartDownload events. Type 2 loggers read everything with
        /// FDA and show the form at once.
        /// </summary>
        private void BTdownload(int portNum)
        {
            int mode = ports[portNum].logger;

            downForm = new DownloadForm(GetSaveDir("download"), mode, portNum);
            downForm.FormClosed += new FormClosedEventHandler(downForm_FormClosed);
            
            if (mode == 0)
            {
                priorityCommand = "SFQ";
                ports[portNum].CreateCommand("SFQ", null);
                downForm.FileChosen += new EventHandler(downForm_FileChosen);
                downForm.StartDownload += new EventHandler(downForm_StartDownload);
                
            }
            else if(mode == 2)
            {
                priorityCommand = "FDA";
                ports[portNum].CreateCommand("FDA", null);
                downForm.Show();
            }
        }

        

        /// <summary>
        /// Sends FDA with the file number, start record, record count and wave count chosen on the
        /// form. downloadh1 is updated to the chosen count and end time, and fileData is
        /// reallocated for that count while its first 1024 bytes are kept.
        /// </summary>
        void downForm_StartDownload(object sender, EventArgs e)
        {
            int[] name = { downloadFileNumber, downForm.GetStartRecord(), downForm.GetNumRecord(), downForm.GetNumWave() };
            downloadh1.numRecord = downForm.GetNumRecord();
            downloadh1.end = downForm.GetEnd();
            byte[] copy = new byte[1024];
            Array.Copy(fileData, copy, 1024);
            fileData = new byte[1024 + (512 + 4096 * downloadh1.numWave) * downForm.GetNumRecord() + downloadh2.lengthSag*downloadh2.numSag + downloadh2.numSpike * downloadh2.lengthSpike + downloadh2.lengthRush * downloadh2.numRush];
            Array.Copy(copy, fileData, 1024);
            fileData[127] = 56;
            // The progress bar has one step per 4096 bytes, rounded up. For example, a 10000-byte
            // file gives 3 steps.
            downForm.SetupProgressBar((int)Math.Ceiling(fileData.Length / 4096d));
            BackComm bcm = ports[downForm.GetPort()];
            // wholeFileDownload is set before FDA is sent, because the FDA reply handler and
            // SendNextEventCommand read it.
            wholeFileDownload = downForm.IsWholeFile();
            bcm.CreateCommand("FDA", name);
        }

        /// <summary>
        /// When the download is not cancelled, the save directory is remembered and saved, and the
        /// handler is removed. When it is cancelled, the handler stays and the port goes back to
        /// reading the header.
        /// </summary>
        private void downForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (!downForm.cancelled)
            {
                AddSaveDir("download", downForm.saveAs);
                SavePreferences();
                downForm.FormClosed -= new FormClosedEventHandler(downForm_FormClosed);
            }
            else
            {
                ports[downForm.portNum].CreateCommand("HRD", null);
            }
        }
        void downForm_FileChosen(object sender, EventArgs e)
        {
            
            downloadFileNumber = downForm.GetFileNumber();
            // The reply to XSFH is handled under the "SFH" prefix. It allocates fileData and gives
            // the form the file's times.
            ports[downForm.GetPort()].CreateCommand("XSFH", downloadFileNumber);
        }
        private void BTformat()
        {
            // Formatting always targets the first worker in ports.
            ports[0].CreateCommand("SFC", null);
        }

        private void BTheader(int portNum)
        {
            ports[portNum].CreateCommand("HRD", null);
        }
        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AboutForm af = new AboutForm();
            af.Show();
        }
        #endregion
        #endregion
    }
}
