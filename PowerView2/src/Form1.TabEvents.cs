/*
 * Creates the main window's tabs and answers the requests those tabs raise. NewTabSelected counts
 * the graph tabs already open, builds the chosen kind of tab, hooks its events to handlers in this
 * class and places it among the others. The Bluetooth paths also open or reuse one BackComm worker
 * per COM port. The ports list and the comports map (port name to index in ports) are shared
 * state: tabs refer to loggers by that index, so adding appends at the end and removal must
 * renumber every later index. Data requests from graph tabs go to the open file when it is idle
 * and are queued while it is busy, with progress shown on the status strip.
 */
using System;
using System.Threading;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using  System.IO;
using System.IO.Ports;
using System.Resources;

using Gigasoft.ProEssentials;
using Gigasoft.ProEssentials.Enums;

using PdfSharp;
using PdfSharp.Drawing;
using PdfSharp.Pdf;

using Ports;
using InTheHand.Net.Sockets;
using InTheHand.Net.Bluetooth;
using System.Linq;

using DownloadData;
using PVXDownloadIII;

namespace PowerView2
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// The sender decides the path. graphTab leads straight to a Bluetooth instrument tab and
        /// fileToolStripMenuItem straight to a gauge tab; any other sender gets the NewTabForm
        /// dialog. A new direct sender must be added both to the tests below and to the loop
        /// condition at the end.
        /// </summary>
        private void NewTabSelected(object sender, System.EventArgs e)
        {
            /*
             * Opens the form so the user can choose which tab they want to be shown
             * will collect preference build a tab for it
             */
            NewTabForm form = new NewTabForm();

            if (file == null)
            {
                //If there is no open file they should not be able to open historic tabs
                form.ShowOnlyBT();
            }

            // Waveform choices need an open file that reports wave data; the first flag also needs
            // a positive wave count, the second needs only the wave data.
            form.SetWaveShow((file != null && file.getNumWave() > 0 && file.HasWaveData()), 
                (file != null && file.HasWaveData()));

            // Event tabs are offered only when the file holds at least one event.
            form.SetEventTabShowable((file != null && file.getNumberOfEvents() > 0));

            // The dialog is offered again for as long as no graph tab exists, so cancelling with
            // no tabs open brings it back. The Bluetooth menu entries show no dialog and pass once,
            // since only graph tabs are counted in myTabs.
            do
            {
                /*If the "New Tab" has been selected in the menus we need to
                 * show the form, because the "add tab" button also calls this 
                 * method we only want to show the form if user selected it from
                 * the menu or the file sender was from the menu.  In these cases
                 * the sender is the graphtab or a toolstrip menu item
                 */

                if (sender == graphTab || sender == fileToolStripMenuItem ||
                    form.ShowDialog() == DialogResult.OK)
                {
                    form.returnType();
                    // Each counter holds how many tabs of one kind are open. The counts become
                    // both the number in a new tab's title and its insertion position; the
                    // positions computed below keep the groups in the order RMS, wave, spike,
                    // inrush, sag, vector.
                    int new_index = 0, rms = 0, wav = 0, vec = 0, inr = 0, sag = 0, spike = 0;
                    foreach (MyTab mt in myTabs)
                    {
                        // The exact type is compared rather than using is, so a subclass is
                        // counted only where it is named, as VectorTabEP350 is next to VectorTab.
                        Type type = mt.GetType();
                        if (type == typeof(RMSTab))
                        {
                            rms++;
                        }
                        else if (type == typeof(WaveTab))
                        {
                            wav++;
                        }
                        else if (type == typeof(VectorTab) || type == typeof(VectorTabEP350))
                        {
                            vec++;
                        }
                        else if (type == typeof(EventTab))
                        {
                            // Event tabs share one type and are told apart by getEventType: 3
                            // counts as spike, 2 as inrush and any other value as sag.
                            if (mt.getEventType() == 3)
                            {
                                spike++;
                            }
                            else if (mt.getEventType() == 2)
                            {
                                inr++;
                            }
                            else
                            {
                                sag++;
                            }
                        }
                    }

                    /* If the sender is the blank graph tab or the user requested to make a BT instrument
                   * tab then a BT instrument tab is generated
                   */
                    if (sender == graphTab || form.returnType() == TABTYPE.BT_INSTRUMENT)
                    {
                        // The port and device-name arrays are kept aligned by index. Later code
                        // relies on this when it removes entries from both, or takes a port from
                        // the position of a name. Names are only queried when at least one port
                        // exists.
                        string[] pts = FindBlueTooth.GetCOMPorts();
                        string[] names;
                        if (pts.Length > 0)
                        {
                            names = FindBlueTooth.GetDeviceNames();
                        }
                        else
                        {
                            names = new string[] { };
                        }

                        // Without a primary radio the strip falls back to its first tab and the
                        // method returns at once, skipping the retry loop.
                        if (BluetoothRadio.PrimaryRadio == null)
                        {
                            MessageBox.Show(rm.GetString("NoBTRadio"));
                            graphTab.SelectedIndex = 0;
                            return;
                        }
                        // For this one software stack reported by the radio, the port list is used
                        // as the name list too, so the dialog and the later name lookups work with
                        // port names.
                        if (BluetoothRadio.PrimaryRadio.SoftwareManufacturer.ToString() == "Broadcom")
                        {
                            names = pts;
                        }

                        // logs gathers the names of loggers already streaming to instrument tabs;
                        // the dialog receives them apart from the selectable names.
                        List<string> logs = new List<string>();

                        // Collects the ports indices that instrument tabs already use. Gauge tabs
                        // are not counted here, so a logger used only by a gauge stays selectable
                        // for an instrument tab.
                        List<int> used = new List<int>();
                        foreach (BlueToothTab ttt in btTabs)
                        {
                            if (ttt.GetType() == typeof(BTInstrumentTab))
                            {
                                foreach (int i in ttt.usedLoggers)
                                {
                                    used.Add(i);
                                }
                            }
                        }

                        /*
                         * Removes the names and com ports for any loggers that are already running
                         */
                        foreach (BackComm p in ports)
                        {
                            // The position of p in ports is its logger index, the same number tabs
                            // keep in usedLoggers. A busy logger's name and port are removed at
                            // the same position from both arrays to keep them aligned.
                            if (used.Contains(ports.IndexOf(p)))
                            {
                                if (names.Contains(p.loggerName))
                                {
                                    int i = Array.IndexOf(names, p.loggerName);
                                    names = MyMath.RemoveElement(names, i);
                                    pts = MyMath.RemoveElement(pts, i);
                                }

                                logs.Add(p.loggerName);
                            }
                        }


                        /*
                         * Adds the loggers that are on to the frm.
                         */
                        BTDiscover frm = new BTDiscover(names, logs.ToArray());

                        if (discoveredLoggers != null && discoveredLoggers.Length > 0)
                        {
                            frm.SetPeers(discoveredLoggers);
                        }

                        // start stays true unless an instrument tab for this logger is already
                        // open or no licence is found; it decides whether a tab is created.
                        bool start = true;

                        /*
                         * This checks to see if they're truly okay with it 
                         * by checking to se if the form returned OK(which 
                         * close button will do the opposite by default)
                         */
                        if (frm.ShowDialog() == DialogResult.OK)
                        {
                            string name = frm.getName();
                            //The com port of the bluetooth device pointed to by he user
                            string port = frm.GetPort();

                            // Peers found by the dialog are kept in discoveredLoggers across calls
                            // and handed to the next dialog. The chosen device and every busy
                            // logger are then dropped from that cache.
                            discoveredLoggers = frm.GetPeers();

                            if (discoveredLoggers != null)
                            {
                                for (int hola = 0; hola < discoveredLoggers.Length; hola++)
                                {
                                    if (discoveredLoggers[hola].DeviceName == name || logs.Contains(discoveredLoggers[hola].DeviceName))
                                    {
                                        discoveredLoggers = MyMath.RemoveElement(discoveredLoggers, hola);
                                        // Stepping back compensates for the shift after a removal,
                                        // so the element that moved into this position is checked
                                        // too. Example: removing index 1 from [a, b, c] leaves c
                                        // at 1, which the next pass reads.
                                        hola--;
                                    }
                                }
                            }
                            if (port == "NO")//Means they were connected to the logger
                            {
                                // The port of the running BackComm with the chosen name is reused;
                                // if several match, the last one wins.
                                foreach (BackComm bc in ports)
                                {
                                    if (name == bc.loggerName)
                                    {
                                        port = bc.comChan;
                                    }
                                }
                            }
                            else if (port == "XXX")//Means they want to connect to a logger where they know the com port
                            {
                                // Relies on names and pts still being aligned, since the port is
                                // taken from the same position as the chosen name.
                                port = pts[Array.IndexOf(names, name)];
                            }
                            int back = 0;

                            // Names starting with EP350 give 2 as the back value passed to
                            // BackComm and the tab; every other name gives 0.
                            if (name.StartsWith("EP350"))
                            {
                                back = 2;
                            }


                            if (LicensedInstruments != null)
                            {
                                // A licence entry here is either BT followed by the logger name,
                                // or the unlimited entry. Either failure below sets start to
                                // false, shows the licence message and returns the strip to its
                                // first tab.
                                if (LicensedInstruments.Contains("BT" + name) || LicensedInstruments.Contains("Unlimited BlueTooth"))
                                {
                                    // A port not yet in comports gets a new BackComm appended to
                                    // ports and registered under index Count - 1. If IsOn reports
                                    // it off, the deadport handlers are attached; otherwise the
                                    // port handlers with progress reporting are attached.
                                    if (!comports.ContainsKey(port))
                                    {
                                        BackComm b = new BackComm(port, 115200, back, name);
                                        ports.Add(b);
                                        comports.Add(port, ports.Count - 1);

                                        if (!b.IsOn())
                                        {
                                            b.DoWork += new DoWorkEventHandler(deadport_DoWork);
                                            b.RunWorkerCompleted += new RunWorkerCompletedEventHandler(deadport_RunWorkerCompleted);
                                            b.RunWorkerAsync();
                                        }
                                        else
                                        {
                                            b.DoWork += new DoWorkEventHandler(port_DoWork);
                                            b.ProgressChanged += new ProgressChangedEventHandler(port_ProgressChanged);
                                            b.RunWorkerCompleted += new RunWorkerCompletedEventHandler(port_RunWorkerCompleted);
                                            b.RunWorkerAsync();
                                        }
                                    }
                                    else
                                    {
                                        // A known port is reused, but an instrument tab already
                                        // open for the same logger name turns start false, so no
                                        // second tab is made. Otherwise a worker that is off is
                                        // reopened. It is started only when IsBusy reports it
                                        // idle, so RunWorkerAsync is never called on a running
                                        // worker.
                                        foreach (BlueToothTab bt in btTabs)
                                        {
                                            if (bt.instrumentTab && bt.logName == name)
                                            {
                                                start = false;
                                            }
                                        }
                                        BackComm b = ports[(int)comports[port]];
                                        if (start && !b.IsOn())
                                        {
                                            b.Open();
                                            if (!b.IsBusy)
                                            {
                                                b.RunWorkerAsync();
                                            }
                                        }

                                    }
                                    if (start)//We don't want to add a tab if there is already a log being downloaded
                                    {
                                        // The tab gets the logger's index in ports, read from
                                        // comports. Its name starts with BT, which
                                        // graphTab_SelectedIndexChanged uses to recognise
                                        // Bluetooth tabs.
                                        BTInstrumentTab tab = new BTInstrumentTab(back, port, name, (int)comports[port]);

                                        tab.Name = "BTBlueTooth Instrument" + name;

                                        tab.hasCommand += new BlueToothTab.HasCommandHandler(bt_hasCommand);
                                        // Inserting at TabCount - 1 keeps graphTab's last page in
                                        // last place.
                                        graphTab.TabPages.Insert(graphTab.TabCount - 1, tab);
                                        graphTab.SelectedTab = tab;

                                        // Non-instrument Bluetooth tabs add the new logger name to
                                        // their lists.
                                        foreach (BlueToothTab t in btTabs)
                                        {
                                            if (!t.instrumentTab)
                                            {
                                                t.AddLogger(name);
                                            }
                                        }

                                        // Image 1 marks a tab whose port is off, image 0 one whose
                                        // port is on.
                                        if (!ports[(int)comports[port]].IsOn())
                                        {
                                            tab.ImageIndex = 1;
                                        }
                                        else
                                        {
                                            tab.ImageIndex = 0;
                                        }

                                    }
                                    else
                                    {
                                        // Reached when an instrument tab already shows this
                                        // logger; the strip goes back to its first tab.
                                        MessageBox.Show(rm.GetString("StatusAlreadyOpen"));
                                        graphTab.SelectedIndex = 0;
                                    }
                                }
                                else
                                {
                                    start = false;
                                    MessageBox.Show("Please contact DRARINO Instruments for a Bluetooth license");
                                    graphTab.SelectedIndex = 0;
                                }
                            }
                            else
                            {
                                start = false;
                                MessageBox.Show("Please contact DRARINO Instruments for a Bluetooth license");
                                graphTab.SelectedIndex = 0;
                            }
                        }
                        else
                        {
                            //Does not want a rt instrument tab
                            graphTab.SelectedIndex = 0;
                        }
                    }
                    else if (sender == fileToolStripMenuItem || form.returnType() == TABTYPE.BT_GAUGE)
                    {
                        // The gauge is named with the BT prefix and lists every logger in ports,
                        // in ports order.
                        BTGaugeTab tab = new BTGaugeTab();

                        tab.Name = "BTBlueTooth Meter";
                        tab.Text = rm.GetString("Meter") + " - " + (new_index + 1).ToString();
                        tab.ImageIndex = 0;

                        graphTab.TabPages.Insert(graphTab.TabCount - 1, tab);
                        graphTab.SelectedTab = tab; //Selects the tab

                        foreach (BackComm bc in ports)
                        {
                            tab.AddLogger(bc.loggerName);
                        }
                        // Gauge requests for scales, for adding and removing loggers, and for
                        // changed logger use are routed to the bt_ handlers below.
                        tab.UsedLoggerChanged += new BTGaugeTab.UsedLoggerChangedHandler(bt_UsedLoggerChanged);

                        tab.WantsScales += new BTGaugeTab.WantsScalesHandler(bt_WantsScales);
                        tab.WantsToAddLogger += new EventHandler(bt_WantsToAddLogger);
                        tab.WantsToRemoveLogger += new BTGaugeTab.RemoveLoggerHandler(bt_WantsToRemoveLogger);
                    }
                    else if ((int)(form.returnType()) == (int)TABTYPE.RMS)
                    {
                        // An RMS tab goes at position rms, right after the existing RMS tabs.
                        // Example: with 2 RMS tabs open, the new one gets the number 3 and index
                        // 2.
                        new_index = rms;

                        RMSTab tabPage1 = new RMSTab(rm.GetString("Trend") + " - " + (rms + 1).ToString());
                        tabPage1.Name = "Trend" + (rms + 1).ToString();
                        tabPage1.BackColor = System.Drawing.Color.White;
                        tabPage1.wantsData += new MyTab.TabWantsDataHandler(RMS_wantsData);
                        tabPage1.changeType += new MyTab.TabChangeTypeHandler(EventAnnotation_Click);
                        tabPage1.fileDragDropped += new MyTab.FileDragDroppedHandler(tabPage1_fileDragDropped);
                        tabPage1.SetHints(pf.IsHintChecked());
                        tabPage1.WantsUnitChange += new MyTab.UnitChangeHandler(myTab_WantsUnitChange);
                        changeOrder(tabPage1, rms);
                        graphTab.SelectedIndex = rms; //Selects the tab

                        tabPage1.SetGraphSettings(pf.GetGridSettings(), pf.GetDBFont(), pf.GetGraphFont(), pf.GetDBFontColor(), pf.GetGraphFontColor());

                        // Event markers need the file's event start times, channels and last time
                        // value, so they are set only when a file is open.
                        if (file != null)
                        {
                            tabPage1.setEventStartTimes(file.GetEventStarts(), file.GetEventChannels(), file.time.Last<double>());
                            tabPage1.SetEventMarkerVisibility(pf.IsEventChecked());
                            tabPage1.ResetEventMarkerYValue();
                        }
                    }
                    else if (form.returnType() == TABTYPE.WAVEFORM)
                    {
                        // Wave tabs follow all RMS tabs. Example: with 2 RMS tabs and 1 wave tab
                        // open, the new wave tab goes to index 3.
                        new_index = wav;

                        WaveTab tabPage1 = new WaveTab(rm.GetString("Wave") + " - " + (wav + 1).ToString());

                        tabPage1.Name = "Waveform" + (wav + 1).ToString();
                        tabPage1.BackColor = System.Drawing.Color.White;
                        tabPage1.wantsData += new MyTab.TabWantsDataHandler(Wave_wantsData);
                        tabPage1.wantsFreq += new MyTab.WantsFreqHandler(Tab_wantsFreq);
                        tabPage1.WantsUnitChange += new MyTab.UnitChangeHandler(myTab_WantsUnitChange);
                        tabPage1.fileDragDropped += new MyTab.FileDragDroppedHandler(tabPage1_fileDragDropped);
                        tabPage1.setMaxes(voltMax, ampMax);
                        tabPage1.SetHints(pf.IsHintChecked());
                        changeOrder(tabPage1, wav + rms);
                        graphTab.SelectedIndex = wav + rms; //Selects the tab

                        tabPage1.SetGraphSettings(pf.GetGridSettings(), pf.GetDBFont(), pf.GetGraphFont(), pf.GetDBFontColor(), pf.GetGraphFontColor());
                    }
                    else if (form.returnType() == TABTYPE.VECTOR)
                    {

                        new_index = vec;
                        VectorTab tabPage1;
                        // Reads file directly, so this path needs an open file. Logger type 2 gets
                        // the VectorTabEP350 variant; other loggers get VectorTab, told whether
                        // the file's interval is under 1.
                        if (file.GetLogger() == 2)
                        {
                            tabPage1 = new VectorTabEP350(rm.GetString("Vector") + " - " + (vec + 1).ToString());
                        }
                        else
                        {
                            tabPage1 = new VectorTab(rm.GetString("Vector") + " - " + (vec + 1).ToString(), (file.getInterval() < 1));
                        }
                        tabPage1.Name = "Vector" + (vec + 1).ToString();
                        tabPage1.BackColor = System.Drawing.Color.White;
                        tabPage1.wantsData += new MyTab.TabWantsDataHandler(Vector_wantsData);
                        tabPage1.fileDragDropped += new MyTab.FileDragDroppedHandler(tabPage1_fileDragDropped);
                        tabPage1.setMaxes(voltMax, ampMax);
                        // Vector tabs come after every other group, so their position adds all six
                        // counts. Example: 1 RMS, 1 wave, 2 sag and no vector tabs put the new one
                        // at index 4.
                        changeOrder(tabPage1, vec + wav + rms + spike + sag + inr);
                        graphTab.SelectedIndex = vec + wav + rms + spike + sag + inr; //Selects the tab

                        tabPage1.SetGraphSettings(pf.GetGridSettings(), pf.GetDBFont(), pf.GetGraphFont(), pf.GetDBFontColor(), pf.GetGraphFontColor());
                    }
                    else
                    {

                        // Any choice not matched above becomes an event tab; the sag name and
                        // count are used unless spike or inrush was chosen.
                        string event_name;

                        if (form.returnType() == TABTYPE.VOLTAGE_SPIKE)
                        {
                            event_name = rm.GetString("Spike");
                            new_index = spike;
                        }
                        else if (form.returnType() == TABTYPE.CURRENT_INRUSH)
                        {
                            event_name = rm.GetString("Inrush");
                            new_index = inr;
                        }
                        else
                        {
                            event_name = rm.GetString("Sag");
                            new_index = sag;
                        }

                        EventTab tabPage1 = new EventTab(event_name + " - " + (new_index + 1).ToString());
                        tabPage1.Name = event_name + (new_index + 1).ToString();
                        tabPage1.BackColor = System.Drawing.Color.White;
                        tabPage1.wantsData += new MyTab.TabWantsDataHandler(Event_wantsData);
                        tabPage1.fileDragDropped += new MyTab.FileDragDroppedHandler(tabPage1_fileDragDropped);
                        tabPage1.WantsUnitChange += new MyTab.UnitChangeHandler(myTab_WantsUnitChange);
                        tabPage1.wantsFreq += new MyTab.WantsFreqHandler(Tab_wantsFreq);
                        tabPage1.setMaxes(voltMax, ampMax);
                        tabPage1.SetHints(pf.IsHintChecked());
                        tabPage1.tabtype = form.returnType();
                        // Event tabs are grouped spike, inrush, sag after the wave tabs. Example:
                        // with 1 RMS, 1 wave, 1 spike and no inrush tabs, a new inrush tab goes to
                        // index 0 + 1 + 1 + 1 = 3.
                        if (form.returnType() == TABTYPE.VOLTAGE_SPIKE)
                        {
                            changeOrder(tabPage1, new_index + wav + rms);
                            graphTab.SelectedIndex = new_index + wav + rms; //Selects the tab
                        }
                        else if (form.returnType() == TABTYPE.CURRENT_INRUSH)
                        {
                            changeOrder(tabPage1, new_index + wav + rms + spike);
                            graphTab.SelectedIndex = new_index + wav + rms + spike; //Selects the tab
                        }
                        else
                        {
                            changeOrder(tabPage1, new_index + wav + rms + spike + inr);
                            graphTab.SelectedIndex = new_index + wav + rms + spike + inr; //Selects the tab
                        }
                        tabPage1.SetGraphSettings(pf.GetGridSettings(), pf.GetDBFont(), pf.GetGraphFont(), pf.GetDBFontColor(), pf.GetGraphFontColor());

                        // The table shown first is chosen from the tab type set above.
                        tabPage1.GoToTable(tabPage1.tabtype);
                    }
                }
                else
                {
                    // Cancelling the dialog returns the strip to its first tab; the loop condition
                    // then decides whether the dialog appears again.
                    graphTab.SelectedIndex = 0;
                }
            } while (myTabs.Count == 0 && sender != graphTab && sender != fileToolStripMenuItem);
        }

        /// <summary>
        /// Removal goes ahead only when no other Bluetooth tab lists the logger index in
        /// usedLoggers. Otherwise the user is told the logger is in use and nothing changes.
        /// </summary>
        private void bt_WantsToRemoveLogger(object sender, RemoveLoggerArgs e)
        {
            bool used = false;
            int index = e.index;
            foreach (BlueToothTab b in btTabs)
            {
                if (b.usedLoggers.Contains(index) && b != sender)
                {
                    used = true;
                    break;
                }
            }
            if (!used)
            {
                //remove
                BackComm toRemove = ports[index];
                // The worker is stopped and taken out of ports and comports before any index is
                // renumbered, so the loop below starts at the freed position.
                toRemove.Stop();
                ports.Remove(toRemove);
                comports.Remove(toRemove.comChan);
                // The ports after the removed one move down one place, so their indices in
                // comports and in the other tabs' used loggers move down with them; the requesting
                // gauge moves its own in AllowRemoval.
                for (int i = index; i < ports.Count; i++)
                {
                    comports[ports[i].comChan] = i;
                }
                foreach (BlueToothTab b in btTabs)
                {
                    // The b != sender test skips the requesting gauge entirely. Example: with
                    // ports [A, B, C] and index 1 removed, C moves to position 1, comports maps
                    // C's port to 1, and any other tab's entry 2 becomes 1.
                    for (int i = 0; b != sender && i < b.usedLoggers.Count; i++)
                    {
                        if (b.usedLoggers[i] > index)
                        {
                            b.usedLoggers[i]--;
                        }
                    }
                }
                // Both handler sets are detached because either may have been attached when the
                // port was created. Removing a handler that was never added does nothing, and a
                // new delegate with the same target and method removes the attached one.
                toRemove.DoWork -= new DoWorkEventHandler(deadport_DoWork);
                toRemove.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(deadport_RunWorkerCompleted);

                toRemove.DoWork -= new DoWorkEventHandler(port_DoWork);
                toRemove.ProgressChanged -= new ProgressChangedEventHandler(port_ProgressChanged);
                toRemove.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(port_RunWorkerCompleted);


                toRemove.Dispose();

                // The cast assumes the request came from a gauge tab, which is where
                // NewTabSelected subscribes this handler.
                BTGaugeTab gauge = (BTGaugeTab)sender;
                gauge.AllowRemoval(e.name, e.index);
            }
            else
            {
                MessageBox.Show(e.name + rm.GetString("BTInUse"));
            }
        }


        /// <summary>
        /// Shows the discovery dialog for a gauge. On confirmation and a valid licence, it opens a
        /// BackComm for the chosen logger without creating a tab, and each non-instrument Bluetooth
        /// tab adds the logger to its list.
        /// </summary>
        private void bt_WantsToAddLogger(object sender, EventArgs e)
        {

            string[] pts = FindBlueTooth.GetCOMPorts();
            string[] names;
            if (pts.Length > 0)
            {
                names = FindBlueTooth.GetDeviceNames();
            }
            else
            {
                names = new string[] { };
            }

            if (BluetoothRadio.PrimaryRadio.SoftwareManufacturer.ToString() == "Broadcom")
            {
                names = pts;
            }

            List<string> logs = new List<string>();

            // Every logger already in ports is removed from names and pts at the same position and
            // passed to the dialog as already running.
            foreach (BackComm p in ports)
            {
                int i = Array.IndexOf(names, p.loggerName);
                names = MyMath.RemoveElement(names, i);
                pts = MyMath.RemoveElement(pts, i);

                logs.Add(p.loggerName);
            }


            BTDiscover frm = new BTDiscover(names, logs.ToArray());

            if (discoveredLoggers != null && discoveredLoggers.Length > 0)
            {
                frm.SetPeers(discoveredLoggers);
            }
            if (frm.ShowDialog() == DialogResult.OK)
            {
                string name = frm.getName();
                string port = frm.GetPort();

                port = frm.GetPort();


                discoveredLoggers = frm.GetPeers();

                if (discoveredLoggers != null)
                {

                    for (int s = 0; s < discoveredLoggers.Length; s++)
                    {
                        if (discoveredLoggers[s].DeviceName == name || logs.Contains(discoveredLoggers[s].DeviceName))
                        {
                            discoveredLoggers = MyMath.RemoveElement(discoveredLoggers, s);
                            s--;
                        }
                    }
                }
                if (port == "NO")
                {
                    foreach (BackComm bc in ports)
                    {
                        if (name == bc.loggerName)
                        {
                            port = bc.comChan;
                        }
                    }
                }
                else if (port == "XXX")
                {
                    port = pts[Array.IndexOf(names, name)];
                }
                int back = 0;

                if (name.StartsWith("EP350"))
                {
                    back = 2;
                }

                if (LicensedInstruments != null)
                {
                    // The licence entry checked here is the logger name itself or the unlimited
                    // entry.
                    if (LicensedInstruments.Contains(name) || LicensedInstruments.Contains("Unlimited BlueTooth"))
                    {


                        if (!comports.ContainsKey(port))
                        {
                            BackComm b = new BackComm(port, 115200, back, name);
                            ports.Add(b);
                            comports.Add(port, ports.Count - 1);

                            if (!b.IsOn())
                            {
                                b.DoWork += new DoWorkEventHandler(deadport_DoWork);
                                b.RunWorkerCompleted += new RunWorkerCompletedEventHandler(deadport_RunWorkerCompleted);
                                b.RunWorkerAsync();
                            }
                            else
                            {
                                b.DoWork += new DoWorkEventHandler(port_DoWork);
                                b.ProgressChanged += new ProgressChangedEventHandler(port_ProgressChanged);
                                b.RunWorkerCompleted += new RunWorkerCompletedEventHandler(port_RunWorkerCompleted);

                                b.CreateCommand("HRD", null);

                                b.RunWorkerAsync();
                            }

                            

                            foreach (BlueToothTab bt in btTabs)
                            {
                                if (!bt.instrumentTab)
                                {
                                    bt.AddLogger(b.loggerName);
                                }
                            }
                        }
                        else
                        {
                            // A port already in comports is not opened a second time; the message
                            // names the logger and the method stops.
                            MessageBox.Show(rm.GetString("BTAlreadyEstablished") + name);
                            return;
                        }

                    }
                    else
                    {
                        MessageBox.Show("Please contact DRARINO Instruments for a Bluetooth license");
                    }
                }
                else
                {
                    MessageBox.Show("Please contact DRARINO Instruments for a Bluetooth license");
                }
            }
        }

        /// <summary>
        /// Reacts only to a selected tab whose Name starts with BT, as set in NewTabSelected, and
        /// never to tabPage2.
        /// </summary>
        private void graphTab_SelectedIndexChanged(object sender, EventArgs e)
        {
            //If it is a blutooth tab the logger heade rinfo needs to be filled in
            if (graphTab.TabCount > 0 && graphTab.SelectedTab != tabPage2 && graphTab.SelectedTab.Name.StartsWith("BT"))
            {
                BlueToothTab b = (BlueToothTab)graphTab.SelectedTab;

                foreach (int a in b.usedLoggers)
                {
                    // Skipped while downloading. RDA is sent when ports[a].h1 is not null and the
                    // tab's header is set; HRD is sent when the tab's header is not set; a tab
                    // with its header set on a port whose h1 is null sends nothing.
                    if (ports[a].h1 != null && b.headerSet && !ports[a].downloading)
                    {
                        ports[a].CreateCommand("RDA", null);
                    }
                    else if (!b.headerSet && !ports[a].downloading)
                    {
                        ports[a].CreateCommand("HRD", null);
                    }
                }
            }
        }

        /// <summary>
        /// Answers a gauge's scale request for one logger index and one gauge slot. An idle port
        /// that is off is reopened and started first. While h1 is null, HRD is requested instead
        /// and the gauge receives 0.
        /// </summary>
        private void bt_WantsScales(object sender, WantsScalesArgs ws)
        {
            float scale = 0;
            if (!ports[ws.loggerIndex].IsBusy && !ports[ws.loggerIndex].IsOn())
            {
                ports[ws.loggerIndex].Open();
                ports[ws.loggerIndex].RunWorkerAsync();

            }
            if (ports[ws.loggerIndex].h1 != null)
            {
                // Types 0 and 10 read vScale whether ch4 is set or not. Types 1 and 11 read
                // i4Scale when ch4 is set and iScale otherwise. Types 3 and 4 read powScale.
                if (ws.type == 0 || ws.type == 10)
                {
                    if (ws.ch4)
                    {
                        scale = ports[ws.loggerIndex].h1.vScale;
                    }
                    else
                    {
                        scale = ports[ws.loggerIndex].h1.vScale;
                    }
                }
                else if (ws.type == 1 || ws.type == 11)
                {
                    if (ws.ch4)
                        scale = ports[ws.loggerIndex].h1.i4Scale;
                    else
                        scale = ports[ws.loggerIndex].h1.iScale;
                }
                else if (ws.type == 3 || ws.type == 4)
                {
                    scale = ports[ws.loggerIndex].h1.powScale;
                }
                else if (ws.type == 2 && ports[ws.loggerIndex].logger == LOGGER.DR_PQ)
                {
                    // Type 2 on a DR_PQ logger multiplies fQDecScale by fQBinScale. Type 2 on any
                    // other logger, and every unlisted type, gets 1/100, that is 0.01.
                    scale = (float)ports[ws.loggerIndex].h1.fQDecScale * (float)ports[ws.loggerIndex].h1.fQBinScale;
                }
                else
                {
                    scale = 1.0F / 100;
                }
            }
            else
            {
                ports[ws.loggerIndex].CreateCommand("HRD", null);

            }

            BTGaugeTab tab = (BTGaugeTab)sender;
            tab.SetScale(ws.gaugeIndex, scale);
        }

        /// <summary>
        /// Only a logger switched into use sends RDA; switching one out of use sends nothing.
        /// </summary>
        private void bt_UsedLoggerChanged(object sender, ChangedLoggerArgs cl)
        {
            if (cl.used)
            {
                ports[cl.loggerIndex].CreateCommand("RDA", null);
            }
        }

        /// <summary>
        /// Estimates the remaining time by scaling the elapsed time to the whole bar: remaining =
        /// elapsed / Value * Maximum - elapsed. Example: 30 s elapsed at Value 25 of 100 gives 120
        /// - 30 = 90 s, shown as 1m 30s. Anything under 1 s is shown as 1s.
        /// </summary>
        private void GetSecondsLeft()
        {
            double seconds = (DateTime.Now - processStart).TotalSeconds;
            seconds = seconds / progressBar.Value * progressBar.Maximum - seconds;
            if (seconds < 1)
                seconds = 1;

            if (seconds >= 60)
            {
                timeRemaining.Text = rm.GetString("TimeRemaining") + Math.Floor(seconds / 60).ToString("0") + "m " + (seconds % 60).ToString("0") + "s";
            }
            else
            {
                timeRemaining.Text = rm.GetString("TimeRemaining") + seconds.ToString("0") + "s";
            }
        }

       

        /// <summary>
        /// Serves an RMS tab. When yData is set it starts a file read of y values, or queues the
        /// request while the file is busy. Otherwise it answers hover, cost table, demand x-axis
        /// and x-data requests. Only IOException is caught and shown; other exceptions reach the
        /// caller.
        /// </summary>
        public void RMS_wantsData(object sender, TabWantsDataArgs tw)
        {
            try
            {
                RMSTab tab = (RMSTab)sender;
                if (tw.yData)
                {

                    if (!file.IsBusy())
                    {

                        // fileReturned is cleared and processStart feeds GetSecondsLeft. tabIndex
                        // and right record the requesting tab's position and its right flag.
                        fileReturned = false;

                        right = tw.right;
                        processStart = DateTime.Now;
                        progressBar.Value = 0;
                        progressBar.Maximum = 100;
                        statusStrip1.Visible = true; statusStrip1.Refresh();
                        tabIndex = graphTab.TabPages.IndexOf(tab);
                        right = tw.right;

                        // The qualifier tests come before the TDD quantity test, so a demand or
                        // cost request is sent with the demand interval whatever its quantity; the
                        // last argument is true only for demand.
                        if (tw.type.qualifier == QUALIFIER.DEMAND)
                        {
                            file.getRMSData(tw.type, file.GetNumRecord(), tw.channel, demandForm.getInterval(), true);
                        }
                        else if (tw.type.qualifier == QUALIFIER.COST)
                        {
                            file.getRMSData(tw.type, file.GetNumRecord(), tw.channel, demandForm.getInterval(), false);
                        }
                        else if (tw.type.quantity == QUANTITY.TDD)
                        {
                            file.getRMSData(tw.type, 0, false, pf.GetRatedI());
                        }
                        else if (tw.type.qualifier == QUALIFIER.HARMONICS)
                        {
                            // Harmonics requests pass the harmonic selection and the tab's record
                            // count in place of an interval.
                            file.getRMSData(tw.type, tw.channel, tw.harmonics, 0, tw.numRecord);
                        }
                        else
                        {
                            file.getRMSData(tw.type, 0, false, (object)null);
                        }
                    }
                    else
                    {
                        // While the file is busy, the request is queued as three consecutive
                        // entries: the handler name, the sender and the arguments.
                        wantsDataQueue.Enqueue("RMS_wantsData");
                        wantsDataQueue.Enqueue(sender);
                        wantsDataQueue.Enqueue(tw);
                    }
                }
                else
                {

                    if (tw.type.quantity == QUANTITY.HOVER)
                    {
                        tab.setCurrentEvent(file.GetEventInfo(tw.channel));
                    }
                    else if (tw.type.quantity == QUANTITY.COST_TABLE)
                    {
                        // The costing table is fed the kWh values for the channel at the demand
                        // interval, the tab's date range, the precision stored for kW, and a flag
                        // set when either axis shows a cost; channel + 1 is passed with it.
                        float[] kwh = tab.GetKWh(tw.channel, demandForm.getInterval());
                        QuantityUUID left_side = tab.getLeftSide();
                        QuantityUUID right_side = tab.getRightSide();
                        tab.SetCostTable(demandForm.getCostingTableRows(kwh, tab.getMinDate(), tab.getMaxDate(),
                            file.GetPrecisionTable().GetPrec("kW"), (left_side.qualifier == QUALIFIER.COST || right_side.qualifier == QUALIFIER.COST)),
                            tw.channel + 1, file.GetPrecisionTable().GetPrec("kW"));
                    }
                    else if (tw.type.second_qualifier == SECOND_QUALIFIER.DEMAND_XAXIS)
                    {
                        
                        // Builds x positions at the middle of each demand interval, in days
                        // measured from the same base date as file.time, so they compare directly
                        // with fileEnd.
                        RMSTab rms = (RMSTab)sender;
                        List<double> result = new List<double>();
                        
                        int int_length = demandForm.getInterval();
                        double int_days = int_length / 60.0 / 24.0;
                        
                        double dayTime;
                        // Only the start minute within the hour is tested against the interval
                        // length. Example: 15-minute intervals and a start at minute 7 give 7, so
                        // the first point is the file's first time and the second is minute 15
                        // plus 7.5, the middle of the first whole interval.
                        int firstDivDemand = file.getStartTime().Minute % int_length;
                        if (firstDivDemand > 0)
                        {
                            result.Add(file.time[0]);
                            result.Add((file.getStartTime().AddMinutes(int_length - firstDivDemand).AddMinutes(int_length / 2.0) - new DateTime(1899, 12, 30)).TotalDays);
                            dayTime = result[1];
                        }
                        else
                        {
                            //if it divides the time evenly we need to have a set at the divided evenly area as -
                            //well as at the next 
                            int time = int_length - firstDivDemand;
                            // With an aligned start, the first point is the middle of the first
                            // interval and the second the middle of the next. Example: 15-minute
                            // intervals from minute 0 give 7.5 and 22.5 minutes.
                            result.Add((file.getStartTime().AddMinutes(time/2.0) - OLD).TotalDays);
                            result.Add((file.getStartTime().AddMinutes(int_length + (int_length / 2.0)) - new DateTime(1899, 12, 30)).TotalDays);
                            dayTime = result[1];
                        }

                        double fileEnd = file.time.Last<double>();

                        // Adds the next midpoint while the current interval ends before the last
                        // file time, so the last point is the middle of the interval that holds
                        // the file's end.
                        while (dayTime + (int_days / 2) < fileEnd)
                        {
                            dayTime += int_days;
                            result.Add(dayTime);
                        }

                        // Element 0 of the returned list is cast to List<int> and element 1 to
                        // List<Color>; setDemandColours takes them in the opposite order.
                        ArrayList timesThroughDemand = demandForm.getTimesRunThroughPeriods(rms.getMinDate(), rms.getMaxDate());


                        tab.setDemandColours((List<Color>)timesThroughDemand[1], (List<int>)timesThroughDemand[0]);


                        rms.ChangeXData(false, result.ToArray());
                        // tw.type is changed in place to one value per integration before the file
                        // is asked for data. The request is flagged as demand only when the
                        // qualifier is DEMAND.
                        tw.type.second_qualifier = SECOND_QUALIFIER.DEMAND_ONE_PER_INTEGRATION;
                        file.getRMSData(tw.type, file.GetNumRecord(), tw.channel, demandForm.getInterval(), tw.type.qualifier == QUALIFIER.DEMAND);

                    }
                    else
                    {
                        //if we're switching files
                        tab.ChangeXData(tw.right, file.getXData());
                    }
                }
            }
            catch (IOException e)
            {
                MessageBox.Show(e.Message, rm.GetString("IOError"));
            }
        }

        /// <summary>
        /// Serves a wave tab. Y-data requests start a waveform read of tw.numRecord records, or are
        /// queued while the file is busy. Other requests return cached maxima or the file's time
        /// stamps.
        /// </summary>
        public void Wave_wantsData(object sender, TabWantsDataArgs tw)
        {
            try
            {
                if (tw.yData)
                {
                    if (!file.IsBusy())
                    {
                        fileReturned = false;

                        if (file.IsConcat())
                        {
                            /*
                             * accounts for not seeing the first tabSeparate point
                             */
                            int[] records = file.GetConcatRecords();

                            // For a concatenated file, records alternates spans that tw.channel is
                            // counted against (even positions) with amounts added to it (odd
                            // positions). Example: records [10, 3, 20, 5] and channel 15: 15
                            // exceeds 10, so original_offset becomes 10 and new_offset 3; then 15
                            // is within 30, giving 18.
                            int original_offset = 0;
                            int new_offset = 0;

                            for (int i = 0; i < records.Length; i++)
                            {
                                if (i % 2 == 0)
                                {
                                    if (tw.channel <= records[i] + original_offset)
                                    {
                                        tw.channel = tw.channel + new_offset;
                                        break;
                                    }
                                    else
                                    {
                                        original_offset += records[i];
                                    }
                                }
                                else
                                {
                                    new_offset += records[i];
                                }
                            }
                        }


                        // The bar counts records for this request. The status strip and the start
                        // time for GetSecondsLeft are set only when the file's interval is under
                        // 1.
                        progressBar.Maximum = tw.numRecord;
                        progressBar.Value = 0;
                        if (file.getInterval() < 1)
                        {
                            processStart = DateTime.Now;
                            statusStrip1.Visible = true;
                        }

                        WaveTab tab = (WaveTab)sender;
                        tabIndex = graphTab.TabPages.IndexOf(tab);
                        right = tw.right;

                        // Harmonic waveform requests pass the start harmonic, the harmonic range
                        // and the DC flag in place of the channel.
                        if (tw.type.qualifier != QUALIFIER.HARMONICS)
                        {
                            file.getWaveData(tw.type, tw.channel, tw.numRecord);
                        }
                        else
                        {
                            file.getWaveData(tw.type, tw.startHarm, tw.numRecord,
                                tw.minHarm, tw.maxHarm, tw.showDC);
                        }
                    }
                    else
                    {
                        wantsDataQueue.Enqueue("Wave_wantsData");
                        wantsDataQueue.Enqueue(sender);
                        wantsDataQueue.Enqueue(tw);
                    }
                }
                else
                {
                    // Maxima are cached per channel: voltMax for 0, ampMax for 1 and voltLLMax for
                    // any other value. A cached 0 counts as unknown, so the file is asked and the
                    // result stored for later tabs.
                    if (tw.type.quantity == QUANTITY.MAX_VALUE)
                    {
                        MyTab tab = (MyTab)sender;
                        double max = 0;
                        if (tw.channel == 0)
                        {
                            max = voltMax;
                        }
                        else if (tw.channel == 1)
                        {
                            max = ampMax;
                        }
                        else
                        {
                            max = voltLLMax;
                        }
                        if (max == 0)
                        {
                            max = file.GetMaxRMSValue(tw.channel);
                            if (tw.channel == 0)
                            {
                                voltMax = max;
                            }
                            else if (tw.channel == 1)
                            {
                                ampMax = max;
                            }
                            else
                            {
                                voltLLMax = max;
                            }
                        }
                        tab.setMaxes(max, tw.channel);
                    }
                    else if (tw.type.quantity == QUANTITY.TIME_STARTS)
                    {
                        // Waits on the UI thread until the file is idle, processing pending
                        // messages every 100 ms so the window keeps responding; other handlers can
                        // run during this wait.
                        while (file.IsBusy())
                        {
                            System.Threading.Thread.Sleep(100);
                            Application.DoEvents();
                        }
                        WaveTab tab = (WaveTab)sender;
                        // The wave tab receives the file's time array and the frequency for the
                        // file's record count.
                        tab.SetTimes(file.time, file.getFrequency(file.GetNumRecord()));
                    }
                }
            }
            catch (IOException e)
            {
                MessageBox.Show(e.Message, rm.GetString("IOError"));
            }
        }
    }
}
