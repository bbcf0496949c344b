/*
 * Handles a partial Form1's user and tab events: serving data requests from tabs, opening recorder
 * files, exporting calibration factors and generating PDF reports. Tab requests read from the
 * shared file object, or are pushed onto wantsDataQueue as name, sender and argument triples while
 * the file is busy. Opening a file may first split a PPF into TST and TSU files, then checks
 * firmware and licence before handing over to OpenFiles. Dialog folders are kept per lower-cased
 * extension in openDir and saveDir. Report generation detaches the file's progress handlers, runs
 * a ReportWriter in the background and reattaches them on completion.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;

namespace PowerView2 {
	public partial class Form1 : System.Windows.Forms.Form {

		#region eventHandlers
		/// <summary>
		/// Dispatches a tab's request by what it asks for: y-axis wave data, event counts, limits,
		/// or spike, sag and inrush captures. Reads that need the file idle are deferred when
		/// IsBusy is true, so a caller must not assume the tab was served synchronously.
		/// IOExceptions are shown to the user and not rethrown.
		/// </summary>
		public void Event_wantsData(Object sender, TabWantsDataArgs tw) {
			try {
				EventTab c = (EventTab)sender;
				if (tw.yData == true) {
					if (file.IsBusy() == false) {
						// The requesting tab's index, the axis side and a cleared fileReturned
						// flag are kept in form fields, not passed to getWaveData, so they must be
						// set before the read starts.
						tabIndex = graphTab.TabPages.IndexOf(c);
						this.right = tw.right;
						fileReturned = false;
						// Harmonic requests use a start harmonic, a min to max range and a DC flag
						// in place of a channel.
						if (tw.type.qualifier != QUALIFIER.HARMONICS) {
							// The tab's channel is passed one higher than the tab holds it.
							file.getWaveData(tw.type, tw.channel + 1, tw.numRecord);
						} else {
							file.getWaveData(tw.type, tw.startHarm, tw.numRecord, tw.minHarm, tw.maxHarm, tw.showDC);
						}
					} else {
						// A deferred request is three queue entries in this fixed order (handler
						// name, sender, arguments), and all three must be read back together.
						wantsDataQueue.Enqueue("Event_wantsData");
						wantsDataQueue.Enqueue(sender);
						wantsDataQueue.Enqueue(tw);
					}
				} else if (tw.type.quantity == QUANTITY.EVENTS) {
					int[] numEventArray = file.getNumEvents();
					// The counts array is passed in reverse: element 2 first, element 0 last.
					c.setNumEvents(numEventArray[2], numEventArray[1], numEventArray[0]);
				} else if (tw.type.quantity == QUANTITY.LIMITS_CURR ||
					tw.type.quantity == QUANTITY.LIMITS_SAG ||
					tw.type.quantity == QUANTITY.LIMITS_SPIKE) {
					// Limit requests need no idle check and go straight to the tab.
					c.SetLimits(file.getEventLimits(tw.type.tabtype));
				} else if (tw.type.tabtype == TABTYPE.VOLTAGE_SPIKE) {
					if (file.IsBusy() == false) {
						c.getSpike(file.getSpikes(), file.getSpikeCycles(), tw.right);
						// After a capture is delivered, StartNextCommand is called so other queued
						// work can proceed; the sag and inrush branches below follow the same
						// pattern.
						StartNextCommand();
					}else {
						wantsDataQueue.Enqueue("Event_wantsData");
						wantsDataQueue.Enqueue(sender);
						wantsDataQueue.Enqueue(tw);
					}
				} else if (tw.type.tabtype == TABTYPE.VOLTAGE_UO) {
					if (file.IsBusy() == false) {
						c.getSag(file.getSags(), file.getSagCycles(), tw.right);
						StartNextCommand();
					}  else {
						wantsDataQueue.Enqueue("Event_wantsData");
						wantsDataQueue.Enqueue(sender);
						wantsDataQueue.Enqueue(tw);
					}
				} else if (tw.type.tabtype == TABTYPE.CURRENT_INRUSH) {
					if (file.IsBusy() == false) {
						c.getRush(file.getRush(), file.getRushCycles(), tw.right);
						StartNextCommand();
					} else {
						wantsDataQueue.Enqueue("Event_wantsData");
						wantsDataQueue.Enqueue(sender);
						wantsDataQueue.Enqueue(tw);
					}
				}
			} catch (IOException ex) {
				System.Windows.Forms.MessageBox.Show(ex.Message, rm.GetString("IOError"));
			}
		}

        /// <summary>
        /// Enter with non-empty text renames the tab under the context menu and hides the menu.
        /// Enter with empty text does nothing. Escape is only swallowed, and the menu stays open.
        /// </summary>
        private void toolStripTextBox1_KeyDown(object sender, KeyEventArgs e){
           if (e.KeyCode == Keys.Return && newNameText.Text.Length > 0) {
                // SuppressKeyPress keeps the key from reaching the text box, so Enter adds no
                // character or default key sound.
                e.SuppressKeyPress = true;
                hotTab.Text = newNameText.Text;
                contextMenuStrip1.Visible = false;
            }else if (e.KeyCode == Keys.Escape) {
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// Sizes the tab control to the form minus fixed margins, then each page to the control.
        /// Example: a 1000x700 form with graphTab at (10,30) gives a 969x624 control and 961x608
        /// pages, and moves the cancel button to y=647.
        /// </summary>
        private void Form1_Resize(object sender, EventArgs e){
        	 graphTab.SetBounds(graphTab.Location.X, graphTab.Location.Y,  this.Width-graphTab.Location.X-21, this.Height-graphTab.Location.Y-46);
        	 cancelButton.Location = new Point(cancelButton.Location.X, this.Height-53);
        	 foreach(TabPage t in graphTab.TabPages){
        	 	t.Height = graphTab.Height-16;
                 t.Width = graphTab.Width-8;
        	 }
        	 graphTab.Refresh();
        }
		
		/// <summary>
		/// Lets the user pick a recorder file, converts it if needed, and opens it once licence and
		/// firmware checks pass; the result replaces the form's file field.
		/// </summary>
		private void openToolStripMenuItem_Click(object sender, System.EventArgs e) {
			OpenFileDialog od = new OpenFileDialog();
            int i = 0;
            string dir ="";
            // The first non-empty remembered folder is used, tried in this order, so a stored TSQ
            // folder wins over the others.
            string[] types = {"TSQ","TSE", "ep3","TST"};
            while (i<types.Length && dir=="") {
            	dir = GetOpenDir(types[i]);
            	i++;
            }
            od.InitialDirectory = dir;
            // Pairs of description and pattern; the first entry covers all six extensions at once.
            od.Filter = rm.GetString("AllSupportedFiles")+" |*.TSQ;*.TSE;*.ep3;*.EPF;*.TST;*.PPF|PQPRO "+rm.GetString("Files")+"|*.TSQ|EP600i "+rm.GetString("Files")+"|*.TSE;*.EPF|EP350 "+rm.GetString("Files")+"|*.ep3|PowerPro "+rm.GetString("Files")+"|*.TST;*.PPF";

            Boolean abort = false;

            if (od.ShowDialog() == DialogResult.OK) {
                if (od.FileName.Length > 0) {
                    // EndsWith is case-sensitive, so only upper-case EPF and PPF names take the
                    // conversion branches.
                    if (od.FileName.EndsWith("EPF")) {
                        if (System.Windows.Forms.MessageBox.Show(rm.GetString("ConvertTSE"), rm.GetString("Continue"), MessageBoxButtons.YesNo) == DialogResult.Yes) {
                            SaveFileDialog sd = new SaveFileDialog();
                            sd.Filter = "EP600i " +rm.GetString("Files")+ "(*.TSE)|*.TSE";
                            sd.InitialDirectory = GetSaveDir("TSE");
                            if (sd.ShowDialog() == DialogResult.OK) {
                            }
                        }
                    } else if (od.FileName.EndsWith("PPF")) {
                        if (System.Windows.Forms.MessageBox.Show(rm.GetString("ConvertTST"), rm.GetString("Continue"), MessageBoxButtons.YesNo) == DialogResult.Yes) {
                            SaveFileDialog sd = new SaveFileDialog();
                            sd.Filter = "PowerPro "+rm.GetString("Files")+"(*.TST)|*.TST";
                            sd.InitialDirectory = GetSaveDir("TST");
                            sd.FileName = od.FileName.Replace(".PPF", ".TST");
                            
                            if (sd.ShowDialog() == DialogResult.OK) {

                                // The ASCII sequence POWER serves as the section marker inside a
                                // PPF file.
                                byte[] readPattern = { (byte)'P', (byte)'O', (byte)'W', (byte)'E', (byte)'R' };

                                // Bytes are scanned one at a time with c1 counting how many marker
                                // bytes have matched in a row; any mismatch resets the count to
                                // zero. If no marker is found, ReadByte hits the end of the stream
                                // and throws EndOfStreamException.
                                BinaryReader read = new BinaryReader(new FileStream(od.FileName, FileMode.Open));
                                BinaryWriter write = new BinaryWriter(new FileStream(sd.FileName, FileMode.Create));
                                int c1 = 0;
                                Boolean b = false;
                                while (!b) {
                                    byte b2 = read.ReadByte();
                                    if (b2 == readPattern[c1]) {
                                        c1++;
                                        if (c1 == 5) {
                                            b = true;
                                        }
                                    } else {
                                        c1 = 0;
                                    }
                                }
                                // Position is just past the marker, so subtracting its five bytes
                                // gives the marker's start. Anything before it is not copied.
                                Int64 firstPower = read.BaseStream.Position - 5;
                                b = false;
                                c1 = 0;
                                // The second scan starts right after the first marker and finds
                                // the next one.
                                while (!b) {
                                    byte b2 = read.ReadByte();
                                    if (b2 == readPattern[c1]) {
                                        c1++;
                                        if (c1 == 5) {
                                            b = true;
                                        }
                                    } else {
                                        c1 = 0;
                                    }
                                }
                                Int64 secondPower = read.BaseStream.Position - 5;
                                // Example: markers at offsets 100 and 300 produce a 200-byte TST
                                // (offsets 100 to 299). After that read the stream sits at 300, so
                                // the TSU gets everything from the second marker to the end.
                                read.BaseStream.Seek(firstPower, SeekOrigin.Begin);
                                byte[] read2 = new byte[secondPower - firstPower];
                                read.Read(read2, 0, read2.Length);

                                write.Write(read2);
                                write.Close();
                                // The TSU file sits beside the chosen TST, with only the extension
                                // changed.
                                write = new BinaryWriter(new FileStream(sd.FileName.Replace(".TST",".TSU"), FileMode.Create));
                                read2 = new byte[read.BaseStream.Length - secondPower];
                                read.Read(read2, 0, read2.Length);
                                write.Write(read2, 0, read2.Length);
                                write.Close();
                                read.Close();
                                // From here the rest of the open logic works on the new TST in
                                // place of the PPF.
                                od.FileName = sd.FileName;
                             }

                        } else {
                            // Declining the PPF conversion stops the open. Declining the EPF
                            // prompt does not.
                            abort = true;
                        }
                    }

                    // File names matching either pattern ask the user to confirm recovery; any
                    // answer but Yes stops the open.
                    if(od.FileName.EndsWith("XXXX.TSQ") || od.SafeFileName.StartsWith("Q999")){
                    	if (System.Windows.Forms.MessageBox.Show(rm.GetString("MemCardRemoved"), rm.GetString("RecoverData"), MessageBoxButtons.YesNo) != DialogResult.Yes) {
                        	abort = true;
                        }
                    }
                    
                    if (!abort) {
                        // IsFileLocked is checked before the File is built, so a file held by
                        // another program is never opened.
                        if (!IsFileLocked(od.FileName)) {
                            file = new File(od.FileName);
                            // Logger type 3 is accepted only with the POWERFLOW+ firmware string.
                            // Otherwise the file is closed, the field is cleared and the method
                            // returns before any tabs are loaded.
                            if(file.GetLogger() == 3 && file.GetFirmware() != "POWERFLOW+"){
                            	MessageBox.Show("PowerPro Firmware '"+file.GetFirmware()+"' is not currently supported");
                            	file.Close();
                            	file = null;
                            	return;
                            }
                            // Logger type 0 always passes. Other instruments need their serial in
                            // LicensedInstruments, or an unlimited entry for logger type 1 or 3.
                            if (file.GetLogger()==0 || LicensedInstruments.Contains(file.GetLoggerSerial()) || (file.GetLogger()==1 && LicensedInstruments.Contains("Unlimited EnergyPro")) || (file.GetLogger()==3 &&  LicensedInstruments.Contains("Unlimited PowerPro"))) {
	                            if (file.errorMessage.Length > 0) {
	                                MessageBox.Show(file.errorMessage);
	                            }
	                            // The folder is remembered under the file's own suffix before
	                            // OpenFiles loads the tabs and preferences are saved.
	                            AddOpenDir(file.suffix, od.FileName);
	                            OpenFiles();
	                            SavePreferences();
                            }else{
                            	// An unlicensed file is closed and the field nulled, so later
                            	// handlers see no open file.
                            	MessageBox.Show("PVII does not have the correct license to open files from this instrument.\n\nInstrument Name: "+file.GetLoggerSerial());
                            	file.Close();
                            	file = null;
                            }
                        } else {
                            System.Windows.Forms.MessageBox.Show(rm.GetString("FileInUse"));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Keys are lower-cased, so TSQ and tsq look up the same entry; unknown types give an empty
        /// string, which leaves the dialog's default folder.
        /// </summary>
        private string GetOpenDir(string fileType) {
            fileType = fileType.ToLower();
            if (openDir.ContainsKey(fileType)) {
                return (string)openDir[fileType];
            }
            return "";
        }

        /// <summary>
        /// The path is cut at its last backslash only when it names an existing file, so a folder
        /// path is stored unchanged. Any earlier entry for the type is replaced.
        /// </summary>
        private void AddOpenDir(string type, string path) {
            type = type.ToLower();
            if (System.IO.File.Exists(path)) {
                path = path.Remove(path.LastIndexOf("\\"));
            }

            if (openDir.ContainsKey(type)) {
                openDir.Remove(type);
            }
            openDir.Add(type, path);
        }

        private string GetSaveDir(string fileType) {
            fileType = fileType.ToLower();
            if (saveDir.ContainsKey(fileType)) {
                return (string)saveDir[fileType];
            }
            return "";
        }

        /// <summary>
        /// Unlike AddOpenDir, the cut happens whenever a backslash is present, without checking the
        /// file exists: C:\data\x.pdf is stored as C:\data.
        /// </summary>
        private void AddSaveDir(string type, string path) {
            type = type.ToLower();
            if(path.Contains("\\")){
                path = path.Remove(path.LastIndexOf("\\"));
            }

            if (saveDir.ContainsKey(type)) {
                saveDir.Remove(type);
            }
            saveDir.Add(type, path);
        }

        /// <summary>
        /// Builds a CSV text of the open logger's name, firmware, start time, three time-set stamps
        /// and, for each of three calibration frequencies, the voltage, clamp and flex factors,
        /// then writes it to a user-chosen file. Full export runs only for logger type 0.
        /// </summary>
        private void calFactorsToolStripMenuItem_Click(object sender, EventArgs e) {
            if (file != null && file.GetLogger() == 0) {
                string exportText = file.GetLoggerName() + "\n";
                exportText += file.GetFirmware() + "\n";
                exportText += file.getStartTime().ToString("yyyy/MM/dd") + ",\n";
                exportText += file.getStartTime().ToString("HH:mm:ss") + "\n\n";
                DateTime[] timeSet = file.GetTimeSets();
                // Each time-set line holds date, time and milliseconds as separate fields;
                // GetTimeSets must return at least three entries.
                exportText += "GPS Time Set:," + timeSet[0].ToString("yyyy/MM/dd") + "," + timeSet[0].ToString("HH:mm:ss") + " " + timeSet[0].ToString("fff") + "\n";
                exportText += "Comp Time Set:," + timeSet[1].ToString("yyyy/MM/dd") + "," + timeSet[1].ToString("HH:mm:ss") + " " + timeSet[1].ToString("fff") + "\n";
                exportText += "Manual Time Set:," + timeSet[2].ToString("yyyy/MM/dd") + "," + timeSet[2].ToString("HH:mm:ss") + " " + timeSet[2].ToString("fff") + "\n";

                // Each c is one calibration frequency; calFreqs and freqCals are indexed by it,
                // and the factor arrays are fetched per frequency.
                for (int c = 0; c < 3; c++) {
                    int[] clampCalFactors = file.GetClampCalFactors(c);
                    int[] voltCalFactors = file.GetVoltageCalFactors(c);
                    int[] flexFactors = file.GetFlexCalFactors(c);
                    int[] calFreqs = file.GetCalFreqs();
                    int[] freqCals = file.GetFreqCal();
                    string gain = "Gain,";
                    string dc = "DC Offset,";
                    string fine = "Phs Shft,";
                    string coar = "Coar Phs Shft,";
                    exportText += "Freq" + (c + 1) + ":," + calFreqs[c] + ",Hz,Cal:," + freqCals[c] + ",\n";
                    exportText += "Volt Cal:,V1,V2,V3,V4,\n";

                    // The voltage array holds four-value blocks: gain at 0 to 3, DC offset at 4 to
                    // 7 and phase shift at 8 to 11, one value per input V1 to V4.
                    for (int d = 0; d < 4; d++) {
                        gain += voltCalFactors[d] + ",";
                        dc += voltCalFactors[4 + d] + ",";
                        fine += voltCalFactors[8 + d] + ",";
                    }

                    exportText += gain + "\n" + dc + "\n" + fine + "\n\n";

                    // Four clamp CT blocks. Each clamp uses two header values at d*2 and d*2+1,
                    // then 16-wide sections: gain from 8, DC offset from 24, fine phase from 40,
                    // with one coarse value per CT at 56+d repeated across the row. Example: d=2,
                    // k=1 reads 17, 33, 49 and 58.
                    for (int d = 0; d < 4; d++) {
                        gain = "Gain,";
                        dc = "DC Offset,";
                        fine = "Fine Phs Shft,";
                        coar = "Coar Phs Shft,";
                        exportText += "CT" + (d + 1) + " Cal:,I1,I2,I3,I4,\n";
                        exportText += "Clamp(A)," + clampCalFactors[d * 2] + "," + clampCalFactors[d *2] + "," + clampCalFactors[d *2] + "," + clampCalFactors[d * 2 + 1] + ",\n";

                        for (int k = 0; k < 4; k++) {
                            gain += clampCalFactors[8 + d * 4 + k] + ",";
                            dc += clampCalFactors[24 + d * 4 + k] + ",";
                            fine += clampCalFactors[40 + d * 4 + k] + ",";
                            coar += clampCalFactors[56 + d] + ",";
                        }

                        exportText += gain + "\n" + dc + "\n" + fine + "\n" + coar + "\n\n";
                    }

                    // Three flex blocks labelled CT5 to CT7 use the same scheme with 12-wide
                    // sections: headers at d*2, gain from 6, DC offset from 18, fine phase from 30
                    // and coarse at 42+d.
                    for (int d = 0; d < 3; d++) {
                        gain = "Gain,";
                        dc = "DC Offset,";
                        fine = "Fine Phs Shft,";
                        coar = "Coar Phs Shft,";
                        exportText += "CT" + (d + 5) + " Cal:,I1,I2,I3,I4,\n";
                        exportText += "Flex(A)," + flexFactors[d * 2] + "," + flexFactors[d *2] + "," + flexFactors[d *2] + "," + flexFactors[d * 2 + 1] + ",\n";

                        for (int k = 0; k < 4; k++) {
                            gain += flexFactors[6 + d * 4 + k] + ",";
                            dc += flexFactors[18 + d * 4 + k] + ",";
                            fine += flexFactors[30 + d * 4 + k] + ",";
                            coar += flexFactors[42 + d] + ",";
                        }

                        exportText += gain + "\n" + dc + "\n" + fine + "\n" + coar + "\n\n";
                    }

                    exportText += "\n\n";
                }

                SaveFileDialog sd = new SaveFileDialog();
                sd.Filter = "CSV Files | *.csv";
                sd.InitialDirectory = GetSaveDir("csv");
                Boolean abort = false;
                // The loop repeats until the user cancels or picks a file that is not locked;
                // abort doubles as the done flag, so it is true both on cancel and after a
                // successful write.
                while (!abort) {
                    abort = !(sd.ShowDialog() == DialogResult.OK);
                    if (!abort) {
                        abort = !IsFileLocked(sd.FileName);
                        if (abort) {
                            StreamWriter tw = new StreamWriter(sd.FileName);
                            tw.Write(exportText);
                            tw.Close();
                        } else {
                            System.Windows.Forms.MessageBox.Show(sd.FileName + " is currently in use by another program. Please close it or choose another file name");
                        }
                    }
                }
            }else if(file != null && file.GetLogger() == 1){
                System.Windows.Forms.MessageBox.Show("Calibration factor export is under construction for the EP600i");
            } else if (file != null && file.GetLogger() == 1) {
                System.Windows.Forms.MessageBox.Show("Calibration factor export is under construction for the EP350");
            }
        }

        /// <summary>
        /// Advances the progress bar one step for each progress event raised by the file, then
        /// refreshes the time-left display.
        /// </summary>
        private void Form1_progressToReport(object sender, ProgressArgs ps) {
            progressBar.PerformStep();
            GetSecondsLeft();
        }

        /// <summary>
        /// Removes the tab under the context menu. The page tabPage2 is never removed, and names
        /// starting with BT are treated as Bluetooth tabs.
        /// </summary>
        private void removeToolStripMenuItem_Click(object sender, EventArgs e){
        	if(!hotTab.Name.StartsWith("BT") && hotTab != tabPage2){
        		MyTab mt = (MyTab) hotTab;
				// Every handler the form may have attached is detached, including all four
				// wantsData handlers. Removing one that was never added has no effect, and
				// afterwards the disposed tab can no longer call back into the form.
				mt.wantsData -= RMS_wantsData;
				mt.changeType -= EventAnnotation_Click;
				mt.fileDragDropped -= tabPage1_fileDragDropped;
				mt.wantsFreq -= Tab_wantsFreq;
				mt.WantsUnitChange -= myTab_WantsUnitChange;
				mt.wantsData -= Wave_wantsData;
                mt.wantsData -= Event_wantsData;
                mt.wantsData -= Vector_wantsData;
				graphTab.TabPages.Remove(hotTab);
        		hotTab.Dispose();
        		hotTab = null;
        	}else if(hotTab != tabPage2){
        		BlueToothTab bt = (BlueToothTab)hotTab;
        		graphTab.TabPages.Remove(bt);
    			bt.hasCommand -= bt_hasCommand;
        		bt.Dispose();
        		bt = null;
        	}
        }

        /// <summary>
        /// Collects the file's details and current view settings for a ReportForm, asks for an
        /// unlocked PDF path, and then writes the report on a background worker.
        /// </summary>
        private void Report_Click(object sender, EventArgs e) {
            ReportForm reportForm = new ReportForm(file.title, file.notes);
            int[] numEvents = file.getNumEvents();
            List<String> titles = new List<string>();
            // Vector tabs are left out of the title list offered to the report.
            foreach (MyTab t in myTabs) {
                if (t.GetType() != typeof(VectorTab) && t.GetType() != typeof(VectorTabEP350)) {
                    titles.Add(t.Text);
                }
            }
            DateTime minDate;
            DateTime maxDate;
            double[] regions = null;
            // Visible dates and regions are taken only from an RMS tab; for any other tab both
            // dates get the same fixed value and regions stays null.
            if (graphTab.SelectedTab.GetType() == typeof(RMSTab)) {
                MyTab m = (MyTab) graphTab.SelectedTab;
                minDate = m.getMinDate();
                maxDate = m.getMaxDate();
                regions = m.GetRegions();
            } else {
                minDate = new DateTime(1492, 10, 10);
                maxDate = new DateTime(1492, 10, 10);
            }

            reportForm.SetLogger(file.GetLogger(), true, numEvents[0], numEvents[1], numEvents[2], titles.ToArray(), file.GetConnection());
            reportForm.SetDates(file.getStartTime(), file.getEndTime(), file.getInterval(), minDate, maxDate, file.getNumWave(), file.time);
            // myTabs is indexed by the selected page index, which relies on myTabs holding the
            // tabs in the same order as graphTab's pages.
            reportForm.SetDefault(myTabs[graphTab.SelectedIndex].GetType(), myTabs[graphTab.SelectedIndex].getLeftSide(), myTabs[graphTab.SelectedIndex].getRightSide(), myTabs[graphTab.SelectedIndex].getMinDate(), myTabs[graphTab.SelectedIndex].getMaxDate(), regions);

            if (reportForm.ShowDialog() == DialogResult.OK) {
                SaveFileDialog sfd = new SaveFileDialog();
                sfd.InitialDirectory = GetSaveDir("PDF");
                // The suggested name replaces the suffix text in the data file's name with pdf.
                sfd.FileName = file.fileName.Replace(file.suffix, "pdf");
                sfd.Filter = "PDF"+rm.GetString("Files")+" (*.PDF)|*.PDF";
                Boolean abort = false, cancel = false;

                // abort becomes true once a chosen file is not locked, and cancel on a dismissed
                // dialog; only the first case goes on to write.
                while (!abort && !cancel) {
                    if (sfd.ShowDialog() == DialogResult.OK) {
                        abort = !IsFileLocked(sfd.FileName);
                        if (!abort) {
                            System.Windows.Forms.MessageBox.Show(sfd.FileName + rm.GetString("FileInUseByOther"));
                        }
                    } else {
                        cancel = true;
                    }
                }

                if (abort) {
                    AddSaveDir("pdf", sfd.FileName);
                    // The file's own progress handlers are detached while the report runs, so the
                    // bar moves only through report_ProgressChanged; report_RunWorkerCompleted
                    // attaches them again.
                    file.WorkComplete -= Form1_WorkComplete;
                    file.progressToReport -= Form1_progressToReport;
                    Bitmap customGraph = null;
                    string customname = reportForm.GetCustomGraph();
                    if (customname != "") {
                        foreach (MyTab t in myTabs) {
                            if (t.Text == customname) {
                                // Only the first tab whose text matches the chosen custom graph
                                // name supplies the bitmap.
                                customGraph = t.GetBMP();
                                break;
                            }
                        }
                    }
                    ReportWriter report = new ReportWriter(sfd.FileName, file, demandForm, myTabs[0].GetGraphSize(), customGraph, reportForm, pf.GetRatedI());
                    report.WorkerReportsProgress = true;
                    report.WorkerSupportsCancellation = true;
                    report.DoWork +=new DoWorkEventHandler(report_DoWork);
                    report.ProgressChanged += new ProgressChangedEventHandler(report_ProgressChanged);
                    report.RunWorkerCompleted += new RunWorkerCompletedEventHandler(report_RunWorkerCompleted);
                    // The start time and a zeroed bar are set just before the worker starts, so
                    // the time-left estimate begins from this point.
                    processStart = DateTime.Now;
                    progressBar.Value = 0;
                    statusStrip1.Visible = true;
                    report.RunWorkerAsync();
                }
            }
        }

        /// <summary>
        /// Runs once the report worker finishes. It hides the status strip, unhooks the worker's
        /// handlers, restores the file's progress handlers, then opens the written file through the
        /// shell's file association.
        /// </summary>
        private void report_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
            ReportWriter report = (ReportWriter)sender;
            statusStrip1.Visible = false;
            report.DoWork -= report_DoWork;
            report.ProgressChanged -= report_ProgressChanged;
            report.RunWorkerCompleted -= report_RunWorkerCompleted;
            file.WorkComplete += new File.WorkCompleteHandler(Form1_WorkComplete);
            file.progressToReport += new File.ReportProgressHandler(Form1_progressToReport);
            System.Diagnostics.Process.Start(report.fileName);
        }

        /// <summary>
        /// ProgressPercentage is used as the bar's maximum rather than a percentage, and each
        /// report moves the bar one step; changing the maximum only when it differs avoids needless
        /// resets.
        /// </summary>
        private void report_ProgressChanged(object sender, ProgressChangedEventArgs e) {
            if (progressBar.Maximum != e.ProgressPercentage) {
                progressBar.Maximum = e.ProgressPercentage;
            }
            progressBar.PerformStep();
            GetSecondsLeft();
        }

        /// <summary>
        /// Runs on the worker thread; the sender is the ReportWriter itself, and WriteReport does
        /// all the writing there.
        /// </summary>
        private void report_DoWork(object sender, DoWorkEventArgs e) {
            ReportWriter report = (ReportWriter)sender;
            report.WriteReport();
        }
        #endregion eventHandlers
    }
}
