using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Timers;
using System.IO;


namespace PowerView2
{
    /// <summary>
    /// Tab of meter gauges, one status light per linked logger; loggers are found by name prefix,
    /// "PQ" or "EP350".
    /// </summary>
    class BTGaugeTab : BlueToothTab
    {
        /// <summary>
        /// The overall list of visible gauges
        /// </summary>
        private List<MyGauge> gauges;

        /// <summary>
        /// The toolstrip at the top of the tab
        /// </summary>
        private ToolStrip tool1;

        /// <summary>
        /// The add a gauge button
        /// </summary>
        private ToolStripButton addGauge;

        /// <summary>
        /// the add a logger button
        /// </summary>
        private ToolStripButton addLog;
        /// <summary>
        /// List of picture boxes using the audio symbol.
        /// </summary>
        protected List<PictureBox> leds;
        /// <summary>
        /// Round robin of which leds to turn back off.
        /// </summary>
        private Queue<int> indexes;
        /// <summary>
        /// Timer for the LEDs.
        /// </summary>
        private System.Timers.Timer t;

        /// <summary>
        /// Image shown on the led of a lost logger.
        /// </summary>
        private Bitmap redX = PowerView2.Properties.Resources.redX;

        /// <summary>
        /// Called when a logger is linked.
        /// </summary>
        public event UsedLoggerChangedHandler UsedLoggerChanged;
        /// <summary>
        /// Called when this tab needs scalars.
        /// </summary>
        public event WantsScalesHandler WantsScales;
        /// <summary>
        /// Called when the add a logger button has been clicked.
        /// </summary>
        public event EventHandler WantsToAddLogger;

        public event RemoveLoggerHandler WantsToRemoveLogger;

        private delegate void LEDOff(int index);
        /// <summary>
        /// The logger in use has changed
        /// </summary>
        /// <param name="cl">args containing the index of the logger and whether it is used.</param>
        public delegate void UsedLoggerChangedHandler(object sender, ChangedLoggerArgs cl);
        /// <summary>
        /// Called when logger has changed and it needs scale/headers.
        /// </summary>
        /// <param name="ws">args containing the index of the logger/gauge and the type of gauge it has.</param>
        public delegate void WantsScalesHandler(object sender, WantsScalesArgs ws);
        /// <summary>
        /// Called when the actual logger has been removed.
        /// </summary>
        /// <param name="sender">A gauge tab</param>
        /// <param name="ws">the arguments containing the logger index</param>
        public delegate void RemoveLoggerHandler(object sender, RemoveLoggerArgs ws);
        /// <summary>
        /// Constructor for the gauge tab
        ///</summary>
        public BTGaugeTab()
        {
            // headerSet false means the headers still have to be read for this tab.
            this.headerSet = false;
            this.instrumentTab = false;
            //create the toolstrip with the buttons
            this.tool1 = new ToolStrip();
            this.Controls.Add(this.tool1);
            
            //Attach the add Gauge button
            this.addGauge = new ToolStripButton();
            System.Resources.ResourceManager resx = English.ResourceManager;
            this.addGauge.Text = resx.GetString("AddMeter");
            this.addGauge.Click += this.addButton_Click;

            this.addLog = new ToolStripButton();
            this.addLog.Text = resx.GetString("AddInstrument");
            this.addLog.Click += this.addLog_Click;

            this.tool1.Items.Add(this.addLog);
            this.tool1.Items.Add(this.addGauge);
            
            // These lists share one index space: loggers[i], leds[i] and a gauge's loggerIndex i
            // must all refer to the same instrument.
            this.gauges = new List<MyGauge>(20);
            this.loggers = new List<string>(5);
            this.indexes = new Queue<int>(5);
            this.leds = new List<PictureBox>(5);
            this.t = new System.Timers.Timer();
            // Each 500 ms tick turns off one blinked LED, taken from the queue in arrival order.
            this.t.Interval = 500;
            this.t.Elapsed += t_Elapsed;
            this.usedLoggers = new List<int>(5);
        }
        /// <summary>
        /// Handles the add a logger button functionality.
        /// </summary>
        private void addLog_Click(object sender, EventArgs e)
        {
            // Throws if nothing subscribed to WantsToAddLogger.
            this.WantsToAddLogger(this, EventArgs.Empty);
        }
        /// <summary>
        /// Opens a saved tab, if you want to.
        /// </summary>
        private void openButton_Click(object sender, EventArgs e)
        {
            OpenFileDialog load = new OpenFileDialog();
            if (load.ShowDialog() == DialogResult.OK)
            {
                //cleanse the tab of existing meters
                while (this.gauges.Count > 0)
                {
                    MyGauge mg = this.gauges[0];
                    mg.MouseDown -= this.mg_MouseDown;
                    mg.typeChanged -= this.mg_typeChanged;
                    mg.kill -= this.mg_kill;
                    this.gauges.Remove(mg);
                    mg.Dispose();
                }
                //Resume
                BinaryReader br = new BinaryReader(new FileStream(load.FileName, FileMode.Open));
                Int16 gC = br.ReadInt16();
                int shiftType = 0;
                // Reads loggers[0], so this throws when no logger has been added yet.
                if(this.loggers[0].StartsWith("EP350"))
                {
                    // Shift 2 picks the EP350 gauge type set; 0 picks the PQ set.
                    shiftType = 2;
                }
                // Field order must match saveButton_Click: type, channel, X, Y, width, then note
                // string.
                for (int i = 0; i < gC; i++)
                {
                    MyGauge mg = new MyGauge();
                    this.gauges.Add(mg);
                    mg.MouseDown += this.mg_MouseDown;
                    mg.typeChanged += this.mg_typeChanged;
                    mg.kill += this.mg_kill;
                    mg.changeType(br.ReadInt16(), br.ReadInt16(), shiftType);
                    mg.Location = new Point(br.ReadInt16(), br.ReadInt16());
                    mg.changeSize(br.ReadInt16());
                    mg.ChangeNote(br.ReadString());
                    this.Controls.Add(mg);
                }
                br.Close();
            }
        }
        /// <summary>
        /// Saves this tab to a file
        /// </summary>
        private void saveButton_Click(object sender, EventArgs e)
        {
            SaveFileDialog save = new SaveFileDialog();
            if (save.ShowDialog() == DialogResult.OK)
            {
                BinaryWriter bw = new BinaryWriter(new FileStream(save.FileName, FileMode.Create));
                // Every number is saved as Int16, so positions or sizes beyond 32767 wrap.
                bw.Write((Int16)this.gauges.Count);
                foreach (MyGauge mg in this.gauges)
                {
                    bw.Write((Int16)mg.typeIndex);
                    bw.Write((Int16)mg.channel);
                    bw.Write((Int16)mg.Location.X);
                    bw.Write((Int16)mg.Location.Y);
                    bw.Write((Int16)mg.Width);
                    bw.Write(mg.note);
                }
                bw.Close();
            }
        }
        /// <summary>
        /// Turns the led to "active" mode.
        /// </summary>
        /// <param name="index">The index of the logger to turn on</param>
        private void TurnLEDOn(int index)
        {
            this.leds[index].BackgroundImage = PowerView2.Properties.Resources.ledAlive;
            // Starting a timer that is already running leaves it running.
            this.t.Start();
        }
        /// <summary>
        /// Turns an LED back off.
        /// </summary>
        void t_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Runs on a timer thread, so the LED change has to go through Invoke to the UI thread.
            try
            {
                if (this.indexes.Count > 0)
                {
                    object[] o = new object[1];
                    o[0] = this.indexes.Dequeue();
                    // Invoke throws if the tab's handle is gone (for example while closing); the
                    // catch swallows that.
                    this.Invoke(new LEDOff(this.TurnLEDOff), o);
                }
            }
            catch (Exception)
            {
                //eh. Nothing big.
            }
        }
        /// <summary>
        /// Turns an led back off
        /// </summary>
        /// <param name="index">The index of the led to turn off</param>
        private void TurnLEDOff(int index)
        {
            // A lost logger keeps its red X until it sends a message again.
            if (this.leds[index].BackgroundImage != redX)
            {
                this.leds[index].BackgroundImage = PowerView2.Properties.Resources.ledDead;
            }
        }
        /// <summary>
        /// Adds a new gauge to the tab and linked gauge list.
        /// </summary>
        void addButton_Click(object sender, EventArgs e)
        {
            //Add gauge to scroll panel.
            MyGauge mg = new MyGauge();
            // Placement scans gauges in list order; the spot is not rechecked against gauges
            // earlier in the list, so an overlap can still happen.
            int x = 250;
            int y = 25;
            //the user can only add gauges to valid locations.
            foreach (MyGauge g in this.gauges)
            {
                //if the gauge contains this spot, move the paste point
                if (g.Bounds.Contains(new Point(x + 1, y + 1)))
                {
                    x += g.Width + 10;
                    //move it's y if the new spot won't fit.
                    if (x > this.Width - g.Width - 10)
                    {
                        y += g.Height + 10;
                        x = 250;
                    }
                }
            }
            mg.Location = new Point(x, y);
            this.gauges.Add(mg);
            mg.MouseDown += this.mg_MouseDown;
            mg.typeChanged += this.mg_typeChanged;
            // New gauges attach to the most recently added logger; with no loggers this is -1.
            mg.loggerIndex = this.loggers.Count - 1;
            mg.kill += this.mg_kill;
            this.Controls.Add(mg);
            mg.BringToFront();
            if (this.loggers.Count > 0)
            {
                // The boolean becomes 0 or 1 and is doubled, giving the same 0/2 shift type as
                // elsewhere.
                mg.changeType(0, 0, Convert.ToInt16(this.loggers[0].StartsWith("EP350"))*2);
            }
        }
        /// <summary>
        /// handles the closing of gauges.
        /// </summary>
        void mg_kill(object sender, EventArgs e)
        {
            MyGauge mg = (MyGauge)sender;
            // The gauge is marked first so mg_typeChanged leaves it out of the count and asks no
            // scales for it.
            mg.onDeathRow = true;
            this.mg_typeChanged(mg, EventArgs.Empty);
            mg.MouseDown -= this.mg_MouseDown;
            mg.typeChanged -= this.mg_typeChanged;
            mg.kill -= this.mg_kill;
            this.gauges.Remove(mg);
            this.Controls.Remove(mg);
            mg.Dispose();
        }
        /// <summary>
        /// Receives a message from this tab's logger
        /// </summary>
        /// <param name="message">the message received</param>
        /// <param name="index">the index of the logger</param>
        public override void ReceiveMessage(byte[] message, int index)
        {
            //change all gauges on this logger
            foreach (MyGauge mg in this.gauges)
            {
                //if on this logger
                if (mg.loggerIndex == index)
                {
                    //frequency
                    if (mg.Name == "FRQ" && this.loggers[index].StartsWith("PQ"))
                    {
                        // PQ frequency comes as a period-like count, so scale is divided by the
                        // raw value; a raw zero gives an infinite reading, not an exception.
                        mg.setValue(mg.scale /ReadInt(mg.dataPosition, message, mg.measureType, mg.bigEnd));//convert it to frequency
                    }//RMS, PF, or voltage/current angle
                    else if (mg.Name != "POWF" && mg.channel < 7)
                    {
                        // Channels 1-6 read directly; channels 7 and up are three-phase totals
                        // handled below.
                        mg.setValue(ReadInt(mg.dataPosition, message, mg.measureType, mg.bigEnd) * mg.scale);
                    }
                    else if (mg.Name == "RPOW")//active power needs data from header 2
                    {
                        if (loggers[index].StartsWith("PQ"))
                        {
                            float watts = 0;
                            // PQ real power per phase is a 4-byte value every 8 bytes from byte
                            // 17; the three are summed.
                            int[] pos = { 17, 25, 33 };
                            for (int i = 0; i < 3; i++)
                            {
                                int phaseValue = ReadInt(pos[i], message, typeof(Int32), false);
                                float x = phaseValue * mg.scale;
                                watts += x;
                            }
                            mg.setValue(watts);
                        }
                        else
                        {
                            #region EP350 code
                            int start = 0;
                            int stop = 3;
                            // Channel 8 sums phases 4-6 (indices 3-5); any other value sums phases
                            // 1-3.
                            if(mg.channel == 8)
                            {
                                start = 3;
                                stop = 6;
                            }
                            float active = 0;
                            for (int i = start; i < stop; i++)
                            {
                                // EP350 blocks are 16 bytes per phase from byte 512, with real
                                // power first, in thousandths.
                                float testActive = ReadInt(512 + 16 * i, message, typeof(Int32), true) / 1000f;
                                active += testActive;
                            }
                            mg.setValue(active);
                            #endregion
                        }
                    }
                    else if (mg.Name == "POWF")
                    {
                        if (loggers[mg.loggerIndex].StartsWith("EP350"))
                        {
                            //take all power direction readings and multiply -1 by the ones that need it.
                            #region EP350 code
                            //for volt/amp, -1 if v and i in different directions
                            if (mg.channel < 7)
                            {
                                //do the polarity thing
                                double inst = ReadInt(512 + (mg.channel - 1) * 16, message, typeof(Int32), true) * .001;
                                double perp = ReadInt(520 + (mg.channel - 1) * 16, message, typeof(Int32), true) * .001;
                                double pf;
                                // Below 0.01 on either side the ratio is noise, so unity is shown.
                                if (Math.Abs(inst) > .01 && Math.Abs(perp) > .01)
                                {
                                    pf = inst / perp;
                                }
                                else
                                {
                                    pf = 1;
                                }
                                if (pf != 1)
                                {
                                    float vAngle;
                                    // Voltage angles exist for only three phases, so channels 4-6
                                    // reuse the angles of 1-3.
                                    if (mg.channel < 4)
                                    {
                                       vAngle = (float)(ReadInt(608 + ((mg.channel - 1) * 4), message, typeof(Int32), true)) / 100;
                                    }
                                    else
                                    {
                                       vAngle = (float)(ReadInt(608 + ((mg.channel - 4) * 4), message, typeof(Int32), true)) / 100;
                                    }
                                    float iAngle = (float)(ReadInt(620 + ((mg.channel - 1) * 4), message, typeof(Int32), true)) / 100;
                                    float angleDif = (iAngle - vAngle);
                                    // A current angle ahead of the voltage angle marks the
                                    // opposite direction, so the sign is flipped.
                                    if (angleDif > 0)
                                    {
                                        pf *= -1;
                                    }
                                }
                                mg.setValue(pf);
                            }
                            else //take all three, and get power factor, give it to "gauge"
                            {
                                int start = 0;
                                int stop = 3;
                                if (mg.channel == 8)
                                {
                                    start = 3;
                                    stop = 6;
                                }
                                float pf = 0;
                                float watts = 0;
                                float reactWatts = 0;
                                for (int i = start; i < stop; i++)
                                {
                                    // The names are crossed here: vmag holds the apparent value at
                                    // +8 and imag the real value at +0, so pf ends as real over
                                    // apparent.
                                    float vmag = ReadInt(520 + 16 * i, message, typeof(Int32), true) / 1000f;
                                    float imag = ReadInt(512 + 16 * i, message, typeof(Int32), true) / 1000f;
                                    watts += vmag;
                                    pf += imag;
                                    // Voltage angles use the local index 0-2 while current angles
                                    // use the absolute phase index.
                                    float phaseV = ReadInt(608 + (i - start) * 4, message, typeof(Int32), true) / 100f;
                                    float phaseI = ReadInt(620 + i * 4, message, typeof(Int32), true) / 100f;
                                    reactWatts += vmag * MyMath.Sin(phaseI - phaseV);
                                }
                                // A zero apparent sum gives infinity or NaN here; there is no
                                // threshold as in the single-phase case.
                                pf /= watts;
                                if (reactWatts > 0) //positive reactive direction
                                    pf *= -1;
                                mg.setValue(pf); //set in the opposite direction based on reactive power.
                            }
                            #endregion
                        }
                        else
                        {
                            int[] polarity = new int[4] { -1, -1, -1, -1 };

                            // Low byte of register 16 holds one polarity bit per channel; bit set
                            // means +1, clear means -1. E.g. 5 gives +1 for channels 1 and 3.
                            int reg16 = this.ReadInt(16, message, typeof(Int16), false);
                            reg16 = reg16 % 256;
                            if (reg16 > 7)
                            {
                                reg16 = reg16 - 8;
                                polarity[3] = 1;
                            }
                            if (reg16 > 3)
                            {
                                reg16 = reg16 - 4;
                                polarity[2] = 1;
                            }
                            if (reg16 > 1)
                            {
                                reg16 = reg16 - 2;
                                polarity[1] = 1;
                            }
                            if (reg16 > 0)
                            {
                                polarity[0] = 1;
                            }
                            // start indexes polarity, which has 4 entries, so channels 5 and 6
                            // throw here.
                            int start = mg.channel - 1;
                            if (mg.channel < 7)
                            {
                                float inst = this.ReadInt(17 + start * 8, message, typeof(Int32), false) * mg.scale;
                                float perp = this.ReadInt(21 + start * 8, message, typeof(Int32), false) * mg.scale;
                                float pf;
                                if (Math.Abs(inst) > .01 && Math.Abs(perp) > .01)
                                {
                                    pf = (inst / perp) * polarity[start];
                                }
                                else
                                {
                                    pf = 1;
                                }
                                mg.setValue(pf);
                            }
                            else //take all three, and get power factor, give it to "gauge"
                            {
                                float watts = 0;
                                float perpWatts = 0;
                                float reactWatts = 0;
                                for (int i = 0; i < 3; i++)
                                {
                                    float w = this.ReadInt(17 + i * 8, message, typeof(Int32), false) * mg.scale;
                                    float p = this.ReadInt(21 + i * 8, message, typeof(Int32), false) * mg.scale;
                                    perpWatts += p;
                                    watts += w;
                                    // Each phase adds (apparent² - real²) with its polarity; only
                                    // the sign of the total is kept.
                                    reactWatts += ((p * p) - (w * w)) * polarity[i];
                                }
                                if (reactWatts < 0)
                                    reactWatts = -1;
                                else
                                    reactWatts = 1;
                                if (Math.Abs(perpWatts) > .01 && Math.Abs(watts) > .01)
                                {
                                    mg.setValue(((watts / perpWatts) * reactWatts));
                                }
                                else
                                {
                                    mg.setValue(1);
                                }
                            }
                        }
                    }
                }
            }
            //for led stuff
            this.indexes.Enqueue(index);
            this.TurnLEDOn(index);
        }
        /// <summary>
        /// Used when a gauge wants a new type (It was switched, basically)
        /// </summary>
        /// <param name="sender">Any gauge in this tab</param>
        /// <param name="e">Empty</param>
        private void mg_typeChanged(object sender, EventArgs e)
        {
            if (this.loggers.Count > 0)
            {
                //zero out the amount of port use.
                int[] port = new int[5];
                //add one for each
                foreach (MyGauge g in this.gauges)
                {
                    if (!g.onDeathRow)
                    {
                        port[g.loggerIndex]++;
                    }
                }
                int ports = 0;
                //for each port
                foreach (int p in port)
                {
                    //if the port has gauges but isn't marked used yet
                    if (p > 0 && !this.usedLoggers.Contains(ports))
                    {
                        // Only newly used loggers raise the event; loggers that lose their last
                        // gauge are dropped silently.
                        this.UsedLoggerChanged(this, new ChangedLoggerArgs(ports, true));
                        this.usedLoggers.Add(ports);
                    }
                    else if (p == 0 && this.usedLoggers.Contains(ports))
                    {
                        this.usedLoggers.Remove(ports);
                    }
                    ports++;
                }
                //send the wants scales event
                MyGauge mg = (MyGauge)sender;
                if (!mg.onDeathRow)
                {
                    // ch4 is true only for channel 4 on a non-EP350 logger.
                    this.WantsScales(this, new WantsScalesArgs(mg.typeIndex, mg.loggerIndex, gauges.IndexOf(mg), mg.channel == 4 && !loggers[mg.loggerIndex].StartsWith("EP350")));
                }
            }
        }

        /// <summary>
        /// Sets the guages new scale, which is how we determine to multiply terms by 100 for display.
        /// </summary>
        /// <param name="gaugeIndex">The index of the gauge to set</param>
        /// <param name="scale">The new scale value (x1 or x.001)</param>
        public void SetScale(int gaugeIndex, float scale)
        {
            // gaugeIndex is a position in gauges, as passed in WantsScalesArgs; removing a gauge
            // shifts later indexes.
            this.gauges[gaugeIndex].scale = scale;
        }

        /// <summary>
        /// Add a new gauge.
        /// </summary>
        private void AddGauge()
        {
            MyGauge mg = new MyGauge();
            mg.typeChanged += this.mg_typeChanged;
            mg.Location = new Point(50, 50);
            this.Controls.Add(mg);
            mg.MouseDown += this.mg_MouseDown;
            this.gauges.Add(mg);
        }

        /// <summary>
        /// Shows the properties menu for these gauges
        /// </summary>
        private void mg_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                MyGauge mg = (MyGauge)sender;
                mg.meterProp(this.loggers);
            }
        }

        /// <summary>
        /// Checks to see if the logger being requested by a gauge type is not on one of the ports it's supposed to be.
        /// </summary>
        /// <param name="loggerIndex"></param>
        /// <returns></returns>
        public override bool LostConnect(int loggerIndex)
        {
            foreach (MyGauge mg in this.gauges)
            {
                if (mg.loggerIndex == loggerIndex)
                {
                    // Gauges of the lost logger go to zero so no old reading stays on show.
                    mg.setValue(0);
                }
            }
            this.leds[loggerIndex].BackgroundImage = this.redX;
            foreach (PictureBox p in this.leds)
            {
                // True while at least one logger still has a non-red-X light; false once all are
                // lost.
                if (!p.BackgroundImage.Equals(redX))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Adds a logger's information to this tab when a GUI list is populated for user selection
        /// </summary>
        /// <param name="portName">The port name to add</param>
        public override void AddLogger(string portName)
        {
            // The same port name is added only once; the label, icon and LED for each logger go in
            // one 75-pixel row.
            if (!this.loggers.Contains(portName))
            {
                base.AddLogger(portName);
                Label l = new Label();
                l.Location = new Point(23, 71 + (this.numPorts * 75));
                l.Text = portName;
                l.Name = portName;
                l.MouseDown += this.ClickOnLogger;
                l.Show();
                this.Controls.Add(l);
                PictureBox lg = new PictureBox();
                lg.Location = new Point(23, 30 + (this.numPorts * 75));
                lg.Size = new Size(40, 38);
                lg.BackgroundImageLayout = ImageLayout.Stretch;
                lg.BackgroundImage = PowerView2.Properties.Resources.bluetooth;
                lg.Name = portName;
                lg.MouseDown += this.ClickOnLogger;
                lg.Show();
                this.Controls.Add(lg);
                PictureBox led = new PictureBox();
                led.Location = new Point(69, 41 + (this.numPorts * 75));
                led.Size = new Size(16, 16);
                led.BackgroundImageLayout = ImageLayout.Stretch;
                led.BackgroundImage = PowerView2.Properties.Resources.ledDead;
                led.Name = portName;
                led.Show();
                this.leds.Add(led);
                led.MouseDown += this.ClickOnLogger;
                this.Controls.Add(led);
                this.numPorts++;
                // The first logger takes over all existing gauges, and their types are rebuilt for
                // its model.
                if (this.loggers.Count == 1)
                {
                    Int16 indexType = 0;
                    if (this.loggers[0].StartsWith("EP350")) 
                    {
                        indexType = 2;
                    }
                    foreach(MyGauge mg in this.gauges)
                    {
                        mg.loggerIndex = 0;
                    }
                    foreach (MyGauge mg in this.gauges)
                    {
                        // channel - 1 is passed, so channel here appears to be one-based while
                        // changeType takes a zero-based value.
                        mg.changeType(mg.typeIndex, mg.channel - 1, indexType);
                    }
                }
            }
        }
        /// <summary>
        /// Lets the user remove a logger.
        /// </summary>
        private void ClickOnLogger(object sender, MouseEventArgs e)
        {
            System.Resources.ResourceManager resx = English.ResourceManager;
            if (MessageBox.Show(resx.GetString("RemoveInstrument") + "?", resx.GetString("RemoveInstrument"), MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // Throws if nothing subscribed to WantsToRemoveLogger.
                this.WantsToRemoveLogger(this, new RemoveLoggerArgs(((Control)sender).Name, this.loggers.IndexOf(((Control)sender).Name)));
            }
        }
        /// <summary>
        /// Removes the logger from the system.
        /// </summary>
        /// <param name="name">The name of the logger.</param>
        /// <param name="index">The index of the logger.</param>
        public void AllowRemoval(string name, int index)
        {
            this.usedLoggers.Remove(index);
            for (int i = 0; i < this.usedLoggers.Count; i++)
            {
                if (this.usedLoggers[i] > index)
                {
                    this.usedLoggers[i]--;
                }
            }
            this.loggers.Remove(name);
            // Label, icon and LED all share the logger name, so each lookup by name returns the
            // next one left.
            Control c = this.Controls[name];
            this.Controls.Remove(c);
            c.MouseDown -= this.ClickOnLogger;
            c.Dispose();
            c = this.Controls[name]; //it's the image, now.
            this.Controls.Remove(c);
            c.MouseDown -= this.ClickOnLogger;
            c = this.Controls[name]; //it's the led now.
            this.Controls.Remove(c);
            c.MouseDown -= this.ClickOnLogger;
            this.leds.RemoveAt(index);
            foreach (MyGauge mg in this.gauges)
            {
                if (mg.loggerIndex == index)
                {
                    mg.setValue(0);
                    // The removed logger's gauges move to the last remaining logger, or -1 when
                    // none remain.
                    mg.loggerIndex = this.loggers.Count - 1;
                    mg.ResetMinMaxSection();
                    if (!this.usedLoggers.Contains(this.loggers.Count - 1))
                    {
                        this.usedLoggers.Add(this.loggers.Count - 1);
                    }
                }
                else if (mg.loggerIndex > index)
                {
                    mg.loggerIndex--;
                }
            }
            this.numPorts--;
        }
        /// <summary>
        /// Called when the headers are read for this logger. Names are changed and relevant gauges are reset to zero.
        /// </summary>
        /// <param name="h1">Header1 for the logger</param>
        /// <param name="h2">Header2 for the logger</param>
        /// <param name="h3">Header3 for the logger</param>
        /// <param name="h4">Header4 for the logger</param>
        public override void SetScales(Header1 h1, Header2 h2, Header3 h3, Header4 h4, int loggerIndex)
        {
            foreach (Control c in this.Controls)
            {
                // Labels ending in "_X" are renamed with the name read from the header.
                if ((c.GetType() == typeof(Label) && c.Text.EndsWith("_X")))
                {
                    c.Text = h1.loggerName;
                }
            }
            this.loggers[loggerIndex] = h1.loggerName; 
            //update all the gauges
            foreach (MyGauge mg in this.gauges)
            {
                // Every gauge asks for scales again, not just those on loggerIndex.
                this.WantsScales(this, new WantsScalesArgs(mg.typeIndex, mg.loggerIndex, gauges.IndexOf(mg), mg.channel == 4 && !loggers[mg.loggerIndex].StartsWith("EP350")));
            }
        }
    }
}
