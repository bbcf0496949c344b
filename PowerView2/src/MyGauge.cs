using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Data;

//These are neeed to modify the linear gauges

using ChartFX.WinForms.Gauge;
using ChartFX.WinForms.Gauge.Base;
using ChartFX.WinForms.Gauge.Functors;
using ChartFX.WinForms.Gauge.Instruments.Digital;
using ChartFX.WinForms.Gauge.Instruments.Linear;
using ChartFX.WinForms.Gauge.Instruments.Radial;
using ChartFX.WinForms.Gauge.Internal;
using ChartFX.WinForms.Gauge.Primitives;
using Image = ChartFX.WinForms.Gauge.Image;
using LinearGauge = ChartFX.WinForms.Gauge.LinearGauge;
using RadialGauge = ChartFX.WinForms.Gauge.RadialGauge;

//This class extends RadialGauge (which does not have a graphical display so you don't see needles)
//So you need this class to add a display your radial gauges.

namespace PowerView2
{
    /// <summary>
    /// A half-circle dial gauge with a needle, a digital panel and a yellow min/max band. It can be
    /// dragged on its parent and snaps to a 10 px grid on release.
    /// </summary>
    public class MyGauge : RadialGauge
    {
        public delegate void killGauge(object sender, EventArgs e);
        public event killGauge kill;

        public event EventHandler typeChanged;

        private ChartFX.WinForms.Gauge.RadialScale radialScale1;
        private Needle needle1;
        private Title title1;
        private Title title2;
        private Title title3;
        private Title title4;
        private Section section;

        private InnerDigitalPanel innerDP;

        private Label label;

        public int channel;
        public int loggerIndex;
        public int typeIndex;
        public float scale;

        public int dataPosition;
        public Type measureType;

        /// <summary>
        /// Set by changeType: false for logger type 0, true for any other logger type.
        /// </summary>
        public bool bigEnd;

        /// <summary>
        /// When true, the gauge is waiting to be removed once the wiring setup is saved without its
        /// logger.
        /// </summary>
        public bool onDeathRow;

        public MyGauge() {
            onDeathRow = false; //Death Row means the MyGauge instance is in Overview view but logger does not exist in 
                                //Wiring Setup. Must delete this gauge is reconfigured and saves.

            scale = 1.0f;

            // The band starts far wider than any expected reading and stays hidden until setValue
            // first runs.
            section = new Section(500000, -500000); //The section Indicator(min max)
            section.Bar.Color = Color.Yellow;       //The color bar showing the min and max for a particular configuration
            section.Visible = false;                //The first value comes in the section is not a bar of one point, so hide

            innerDP = new InnerDigitalPanel();      //Create an InnerDigitalPanel

            base.Border.Style = new RadialBorderStyle("RectangularBorder04");
            ((ChartFX.WinForms.Gauge.Border)base.Border).InsideColor = System.Drawing.Color.LightSteelBlue;
            this.Name = "ACV";
            this.radialScale1 = new ChartFX.WinForms.Gauge.RadialScale();
            System.Resources.ResourceManager rm = English.ResourceManager;
            this.title1 = new ChartFX.WinForms.Gauge.Title(rm.GetString("VAC"));
            this.title2 = new ChartFX.WinForms.Gauge.Title(rm.GetString("Channel") + " 1");
            this.title3 = new ChartFX.WinForms.Gauge.Title(rm.GetString("Lead"));
            this.title4 = new ChartFX.WinForms.Gauge.Title(rm.GetString("Lag"));
            this.needle1 = new Needle();

			//This line clears the auto-scaling values that would have otherwise been shown (Major ticks)
			radialScale1.AutoScaleInterval = (string)null;
			//hide the bar border
			radialScale1.Bar.Border.Visible = false;
			//hide the cap at the peak of the indicator
			radialScale1.Cap.Visible = false;

            //Sets the typical MyGauge, normal shape of the Gauge and colors
            radialScale1.Color = Color.FromArgb(255, 192, 192); //Default MyGauge color
            this.needle1.Style = new NeedleStyle("ThickNeedle01");       
            this.radialScale1.Indicators.AddRange(new Indicator[] { this.needle1 });
            // A start angle of 180 and a sweep of -180 draw the scale as an upper half circle from
            // left to right.
            this.radialScale1.StartAngle = 180F;
            this.radialScale1.SweepAngle = -180F;
            this.radialScale1.Max = ((double)(150));

            //Releveant to the background color for decided how much of the radial has been filled.
            (radialScale1.Bar).Color = Color.LightSteelBlue;
            
            this.Scales.Add(this.radialScale1);

            this.Size = new System.Drawing.Size(175, 132);
            this.TabIndex = 9;
            this.Text = "";

            this.title1.Layout.SerializableAnchorPoint = new ChartFX.WinForms.Gauge.Internal.GfxPointF(0F, 0.5F);
            this.title1.Layout.Target = ChartFX.WinForms.Gauge.LayoutTarget.OuterGauge;
            this.title2.Layout.SerializableAnchorPoint = new ChartFX.WinForms.Gauge.Internal.GfxPointF(0F, 0.35F);
            this.title2.Layout.Target = ChartFX.WinForms.Gauge.LayoutTarget.OuterGauge;
            this.title3.Layout.SerializableAnchorPoint = new ChartFX.WinForms.Gauge.Internal.GfxPointF(-0.45F, 0.175F);
            this.title3.Layout.Target = ChartFX.WinForms.Gauge.LayoutTarget.OuterGauge;
            this.title4.Layout.SerializableAnchorPoint = new ChartFX.WinForms.Gauge.Internal.GfxPointF(0.45f, 0.175F);
            this.title4.Layout.Target = ChartFX.WinForms.Gauge.LayoutTarget.OuterGauge;
            this.Titles.AddRange(new ChartFX.WinForms.Gauge.Title[] { this.title1, this.title2, this.title3, this.title4 });
            this.title3.Visible = false;
            this.title4.Visible = false;
            this.radialScale1.Sections.Add(this.section);
            this.innerDP.DigitalPanel.Location = new System.Drawing.Point(0, 0);
            this.innerDP.DigitalPanel.Name = "";
            this.innerDP.DigitalPanel.TabIndex = 0;
            this.innerDP.DigitalPanel.Value = ((object)(0));
            this.innerDP.Layout.SerializableAnchorPoint = new ChartFX.WinForms.Gauge.Internal.GfxPointF(-0.725F, 0.875F);
            this.innerDP.Layout.Target = ChartFX.WinForms.Gauge.LayoutTarget.OuterGauge;
            this.innerDP.LinkToMainValue = false;
            this.innerDP.SerializedSize = new ChartFX.WinForms.Gauge.Internal.GfxSizeF(0.5F, 0.5F);
            this.innerDP.DigitalPanel.Appearance.Size = 0.7F;
            this.innerDP.DigitalPanel.Border.Style = new ChartFX.WinForms.Gauge.LinearBorderStyle("LinearBorder06");
            // This replaces the numeric 0 set above with the text "000.0", matching the format
            // setValue uses for most quantities.
            this.innerDP.DigitalPanel.Value = ((object)(0.ToString("000.0")));
            innerDP.DigitalPanel.Border.InsideColor = Color.White;
            this.innerDP.DigitalPanel.Appearance.Size = 1F;
            this.innerDP.DigitalPanel.Appearance.Color = Color.Black;

            this.InnerGauges.Add(this.innerDP);

            // Move and up handlers are attached only while the left button is held, so a plain
            // mouse move does nothing.
            this.MouseDown += new MouseEventHandler(MyGauge_MouseDown);

            this.channel = 1;
            this.MainIndicator.Value = ((object)(0));
            this.loggerIndex = 0;   //meaningless. Set in GUI to either 0 or the appropriate index
            // 59 is the logger type 0 ACV offset for channel 0, the same value changeType gives
            // for type 0.
            this.dataPosition = 59;
            label = new Label();
            // The label sits 12 px above the bottom edge, and its position is not recomputed when
            // changeSize resizes the gauge.
            label.Location = new Point(0, this.Height-12);
            label.Text = "";
            Font f = new Font("Arial", 10);
            label.Font = f;
            label.Width = this.Width;
            label.TextAlign = ContentAlignment.TopCenter;
            this.Controls.Add(label);
            label.BringToFront();

        } //public MyGauge()

        //Provides drag and drop functionality for Version 2 of the program
        private void MyGauge_MouseDown(object sender, MouseEventArgs e) {
            if (e.Button == MouseButtons.Left) {
                // Each left press adds handlers and MouseUp removes them, so they are never
                // attached twice.
                this.MouseMove += new MouseEventHandler(MyGauge_MouseMove);
                this.MouseUp += new MouseEventHandler(MyGauge_MouseUp);
            }
        }

        private void MyGauge_MouseUp(object sender, MouseEventArgs e) {
            this.MouseMove -= new MouseEventHandler(MyGauge_MouseMove);
            this.MouseUp -= new MouseEventHandler(MyGauge_MouseUp);
            Point p = this.Location;
            // Y is rounded to the nearest multiple of 10, with a remainder of exactly 5 rounding
            // down. For example 127 becomes 130 and 125 becomes 120.
            if (p.Y % 10 > 5) {
                this.Location = new Point(Location.X, Location.Y + (10 - Location.Y % 10));
            } else {
                this.Location = new Point(Location.X, Location.Y - Location.Y % 10);
            }
            Point q = this.Location;
            // X is snapped the same way, using the location already corrected for Y.
            if (q.X % 10 > 5) {
                this.Location = new Point(Location.X + (10 - Location.X % 10), Location.Y);
            } else {
                this.Location = new Point(Location.X - Location.X % 10, Location.Y);
            }
        }

        private void MyGauge_MouseMove(object sender, MouseEventArgs e) {
            // The gauge is centred on the cursor in the parent's coordinates, so Parent must not
            // be null while dragging.
            Point p = this.Parent.PointToClient(Cursor.Position);
            this.Location = new Point(p.X - this.Width / 2, p.Y-this.Height / 2);
        }

        /// <summary>
        /// Sets the upper limit of the MyGauge not the reading value, instead the maximum reading
        /// </summary>
        /// <param name="max">Double value representing the Max attribute of the gauge</param>
        public void setMax(double max) {
            //Sets the max of the red needles
            this.Scales[0].Max = max;
        }

        /// <summary>
        /// Sets the lower limit of the MyGauge not the reading value, instead the minimum reading
        /// </summary>
        /// <param name="min">Double value representing the Min attribute of the gauge</param>
        public void setMin(double min) {
            //Sets the min of the red needles
            this.Scales[0].Min = min;
        }

        /// <summary>
        /// Sets the value of the MyGauge(needle). the digital Panel number is also updated
        /// </summary>
        /// <remarks>
        /// <para>Used only in OverviewForm, This method is here in case other graphics are introduced.</para>
        /// <para>The only graphics are the needles and the digital panels.</para>
        /// <para>When the Quantity is Power Factor the needle displays the absolute value so below one.</para>
        /// <para>While still displaying the value 0 - 1 on the numerical panel.</para></remarks>
        /// <param name="value">The reading value of the MyGauge(needle)</param>
        public void setValue(double value) {
            // Rounding comes first so the digital panel, the needle and the min/max band all use
            // the same value.
            value = Math.Round(value, 2);

            if (this.Name == "FRQ") {
                this.innerDP.DigitalPanel.Value = value.ToString("00.00");
                this.MainIndicator.Value = value;
            }else if (this.Name == "POWF") {
                // The panel shows the magnitude only. The needle then folds the value so that 1
                // sits at the top of the -1..1 scale. For example 0.9 becomes 0.1 and -0.9 becomes
                // -0.1.
                this.innerDP.DigitalPanel.Value = Math.Abs(value).ToString("0.00");
                //if it is positive it is lag to add 1
                //if it is negative it is lead so subtract one, still lag
                if (value > 0) {
                    value = 1 - value;
                } else {
                    value = -1 - value;
                }
                this.MainIndicator.Value = value;
            } else {
                this.innerDP.DigitalPanel.Value = value.ToString("000.0");
                this.MainIndicator.Value = value;
            }

            //When in min/max mode, if the current value is greater than the max or smaller than the
            //min reset the min or max section to contain the new value
            if (value > section.Max) {
                section.Max = value;
            }
            if (value < section.Min) {
                section.Min = value;
            }
            section.Visible = true;
        }

        /// <summary>
        /// This method changes the graphical identity(title text, bounding lines) of this MyGauge.
        /// </summary>
        /// <remarks>
        /// ACV = 0, ACI = 1, FRQ = 2, RPOW = 3, POWF = 4
        /// THDV = 5, THDI = 6, VUB = 7, IUB = 8, DCV = 10, and DCI = 11
        /// Then to distinguish between DC4000 and PAS200
        /// <para>FREQ = 2, POWF = 4, IUB = 8, all don't distinguish between AC and DC they are for both</para>
        /// </remarks>
        /// <param name="type">Integer representing the quantity shown by this gauge</param>
        /// <param name="chan">Integer representing channel numbers, typically 0 - 2 </param>
        /// <param name="logType">0 = DC4000, 2 is PAS200</param>
        public void changeType(int type, int chan, int logType) {
            // The channel argument is zero-based. It is incremented at the end of this method, so
            // afterwards the field is one-based.
            this.channel = chan;
            if (logType == 0) {
                this.bigEnd = false;
            } else {
                this.bigEnd = true;
            }
            //for TitleText
            System.Resources.ResourceManager rm = English.ResourceManager;
            // The title adds 1 to the channel, so channel 0 reads "Channel 1".
            this.title2.Text = rm.GetString("Channel") + " " + (this.channel + 1).ToString();

            this.typeIndex = type;

            //Something has changed so the Quantity is changed such that one MyGauge needs its power factor functionality removed
            if (this.Name == "POWF" && type != 4) {
                this.Name = "";    //Intentionally so that Switch button has a default block
                this.setUpPowerFactor();
            }

            // This raises typeChanged before the new Name and dataPosition are set. It throws if
            // nothing has subscribed.
            typeChanged(this, EventArgs.Empty);

            //this block of code formats the new MyGauge based on which type of quantity it is to represent
            //dimensions and precision are also changed to meet what TheProgram expects.
            
            switch(type) {
                case 0:     //ACV
                    this.Name = "ACV"; //Carried through the system to reference MyGauge's type. Title1.txt also = ACV
                    title1.Text = rm.GetString("VAC");
                    title2.Visible = true;
                    if (logType == 0) {
                        // Byte offsets into a record. For logger type 0, each channel block is 40
                        // bytes apart, so channel 2 reads at 59 + 80 = 139.
                        this.dataPosition = 59 + channel * 40;
                        this.measureType = typeof(Int16);
                    } else if (logType == 2) {
                        this.dataPosition = 440 + channel * 4;
                        this.measureType = typeof(Int32);
                    }
                    break;
                case 1:     //ACI
                    this.Name = "ACI"; //Carried through the system to reference MyGauge's type. Title1.txt also = ACI
                    title1.Text = rm.GetString("IAC");
                    title2.Visible = true;
                    if (logType == 0) {
                        this.dataPosition = 79 + channel * 40;
                        this.measureType = typeof(Int16);
                    } else if (logType == 2) {
                        // For logger type 2, channels 3 and up start a separate block at 492. For
                        // example channel 4 reads at 496.
                        if (channel < 3) {
                            this.dataPosition = 472 + channel * 4;
                        } else {
                            this.dataPosition = 492 + (channel - 3) * 4;
                        }
                        this.measureType = typeof(Int32);
                    }
                    break;
                case 2:     //Freq
                            //Blurs the line between DC4000 and PAS200 but as explained above in IConstants it makes sense because
                            //most people believe DC4000 to be superior so FREQ is deemed a DC4000 property instead of PAS200
                    this.Name = "FRQ"; //Carried through the system to reference MyGauge's type. Title1.txt also = FRQ
                    title1.Text = rm.GetString("FRQ");
                    title2.Visible = false;
                    if (logType == 0) { //default no concat
                        this.measureType = typeof(Int32);
                        this.dataPosition = 12;
                    } else if (logType == 2) {
                        this.measureType = typeof(Int32); //UInt16; Needs to be negative
                        this.dataPosition = 424;
                    }
                    break;
                case 4:     //PowErFactor
                    //Blurs the line between DC4000 and PAS200 but as explained above in IConstants it makes sense because
                    //most people believe DC4000 to be superior so POWF is deemed a DC4000 property instead of PAS200
                    this.Name = "POWF"; //Carried through the system to reference MyGauge's type. Title1.txt also = POWF
                    title1.Text = rm.GetString("PF");
                    setUpPowerFactor();
                    title2.Visible = true;
                    title3.Visible = true;
                    title4.Visible = true;
                    if (logType == 0) {
                        this.measureType = typeof(Int32);
                        // For logger type 0, channel 4 is remapped to 7 and labelled as the total.
                        // The dataPosition keeps its earlier value because this branch never sets
                        // it.
                        if (channel == 4) {
                            channel = 7;
                            title2.Text = "Total (1-3)";
                        }
                    } else if (logType == 2) {
                        this.measureType = typeof(Int32);
                        // 16-byte steps per channel. For example channel 6 reads at 524 + 96 =
                        // 620.
                        this.dataPosition = 524 + channel * 16;
                        if (channel == 6) {
                            title2.Text = "Total (1-3)";
                        }else if (channel == 7) {
                            title2.Text = "Total (4-6)";
                        }
                    }
                    break;
                case 5:     //THDV
                    this.Name = "THDV"; //Carried through the system to reference MyGauge's type. Title1.txt also = THDV
                    title1.Text = rm.GetString("THDV");
                    title2.Visible = true;
                    if (logType == 0) {
                        this.dataPosition = 67 + channel * 40;
                        this.measureType = typeof(Int16);
                    } else if (logType == 2) {
                        this.dataPosition = 464 + channel * 2;
                        this.measureType = typeof(Int16);
                    }
                    break;
                case 6:     //THDI
                    this.Name = "THDI"; //Carried through the system to reference MyGauge's type. Title1.txt also = THDI
                    title1.Text = rm.GetString("THDI");
                    title2.Visible = true;
                    if (logType == 0) {
                        this.dataPosition = 87 + channel * 40;
                        this.measureType = typeof(Int16);
                    } else if (logType == 2) {
                        // For logger type 2, channels 3 and up are read from the block at 504
                        // instead of 484.
                        if (channel > 2) {
                            this.dataPosition = 504 + (channel - 3) * 2;
                        } else {
                            this.dataPosition = 484 + channel * 2;
                        }
                        this.measureType = typeof(Int16);
                    }
                    break;
                case 7:     //VUB
                    //Blurs the line between DC4000 and PAS200 but as explained above in IConstants it makes sense because
                    //most people believe DC4000 to be superior so VUB is deemed a DC4000 property instead of PAS200
                    this.Name = "VUB"; //Carried through the system to reference MyGauge's type. Title1.txt also = VUB
                    title1.Text = rm.GetString("VUB");
                    title2.Visible = false;
                    if (logType == 0) {
                        this.dataPosition = 213;
                        this.measureType = typeof(Int16);
                    } else if (logType == 2) {
                        this.dataPosition = 470;
                        this.measureType = typeof(Int16);
                    }
                    break;
                case 8:     //IUB
                    this.Name = "IUB"; //Carried through the system to reference MyGauge's type. Title1.txt also = IUB
                    title1.Text = rm.GetString("IUB");
                    //Channel is set above
                    if (this.channel == 0) {
                        title2.Text = "(1-3)";
                    } else {
                        title2.Text = "(4-6)";
                    }
                    title2.Visible = true;
                    if (logType == 0) {
                        this.dataPosition = 219;
                        this.measureType = typeof(Int16);
                    } else if (logType == 2) {
                        this.dataPosition = 490 + channel * 20;
                        this.measureType = typeof(Int16);
                    }
                    break;
                case 10:    //VDC
                    this.Name = "DCV"; //Carried through the system to reference MyGauge's type. Title1.txt also = VDC/IDC
                    title1.Text = rm.GetString("VDC");
                    title2.Visible = true;
                    // The DC cases ignore logType and always use type 0 style offsets with 40-byte
                    // channel steps.
                    this.dataPosition = 53 + channel * 40;
                    this.measureType = typeof(Int16);
                    break;
                case 11:    //IDC
                    this.Name = "DCI"; //Carried through the system to reference MyGauge's type. Title1.txt also = VDC/IDC
                    title1.Text = rm.GetString("IDC");
                    title2.Visible = true;
                    this.dataPosition = 93 + channel * 40;
                    this.measureType = typeof(Int16);
                    break;
                case 3:    //RPOW
                    this.Name = "RPOW"; //Carried through the system to reference MyGauge's type. Title1.txt also = RPOW
                    title1.Text = rm.GetString("WATT");
                    title2.Visible = true;
                    if (logType == 0) {
                        // The offset is taken before channel 4 is remapped to 7, so it uses 17 + 4
                        // * 8 = 49.
                        this.dataPosition = 17 + channel * 8;
                        if (channel == 4) {
                            channel = 7;
                            title2.Text = "Total (1-3)";
                        }
                        this.measureType = typeof(Int32);
                    } else if (logType == 2) {
                        this.dataPosition = 512 + channel * 16;
                        this.measureType = typeof(Int32);
                        if (channel == 6) {
                            title2.Text = "Total (1-3)";
                        } else if (channel == 7) {
                            title2.Text = "Total (4-6)";
                        }
                    }
                    break;
                
            }// switch(type)
            // For logger type 0, a total channel remapped to 7 ends up stored as 8.
            channel++;
        }//public void changeType(int type, int chan, int logType)
        
        /// <summary>
        /// This simple helper method recalibrates the dimensions of this MyGauge, by aspect ratio,
        /// based on the inputed width.
        /// </summary>
        /// <param name="width">The desired width of this gauge</param>
        public void changeSize(int width) {
            // Height is width times 0.75625. For example a width of 160 gives a height of 121.
            this.Size = new System.Drawing.Size(width, (int)(width * .75625));
        } //public void changeSize(int width)

        /// <summary>
        /// This method changes the scales of the MyGauge based on whether it is POWF is the given quantity.
        /// </summary>
        private void setUpPowerFactor() {
            if (this.Name == "POWF") {
                radialScale1.Min = -1d;
                radialScale1.Max = 1.0d;
                // The custom labels show the -1..1 scale as 0, 0.5, 1, 0.5, 0, matching the
                // folding done in setValue.
                radialScale1.CustomLabels.SerializedValue = "key='0', value='1', key='-0.5', value='0.5', key='-1', value='0', key='1', value='0'";
            } else {
                radialScale1.Min = 0d;
                radialScale1.Max = 150d;
                radialScale1.CustomLabels.SerializedValue = "";
            }
        }

        /// <summary>
        /// Prepares the section contained in the MyGauge to be used again.
        /// </summary>
        /// <remarks> Must be called when new file is opened or MyGauge morphs its type.</remarks>
        public void ResetMinMaxSection() {
            // Starting from the extreme values means the first setValue replaces both ends of the
            // band.
            section.Min = Double.MaxValue;
            section.Max = Double.MinValue;
            section.Visible = false; //Hide the bar until at least one more value passes through setValue
        }

        /// <summary>
        /// Opens the properties dialog. OK applies the new settings, and Abort raises kill, which
        /// throws if nothing has subscribed.
        /// </summary>
        public void meterProp(List<string> loggers) {
            //showing dialog
            GaugePropertiesForm gpf = new GaugePropertiesForm(new GaugeProperties(this.Scales[0].Min, this.Scales[0].Max, channel,
                typeIndex, this.Width, loggers, this.loggerIndex, label.Text));
            //Because all data stored within member gauge objects, gauge.form must still be valid here

            //Only change values when ok was pressed
            DialogResult result = gpf.ShowDialog();
            if (result == DialogResult.OK) {
                GaugeProperties gp = gpf.GetProperties();
                setMin(gp.min);
                setMax(gp.max);
                label.Text = gp.text;
                this.note = label.Text;
                // The min/max band is cleared only when what the gauge measures changes or a reset
                // was asked for.
                if (channel != gp.channel || typeIndex != gp.typeIndex || gp.reset || loggerIndex != gp.logger) {
                    ResetMinMaxSection();
                }
                //These two titles are only shown in Radial MyGauge when quantity is power factor
                title3.Visible = false;
                title4.Visible = false;
                this.loggerIndex = gp.logger;
                if (loggerIndex != -1) {
                    // The dialog channel is one-based. A logger name starting with "EP350" selects
                    // logType 2, and any other name selects 0.
                    this.changeType(gp.typeIndex, gp.channel - 1, Convert.ToInt16(loggers[gp.logger].StartsWith("EP350")) * 2);
                }else {
                    this.changeType(gp.typeIndex, gp.channel - 1, 0);  
                }
            }else if (result == System.Windows.Forms.DialogResult.Abort) {
                //then this gauge must be killed, so the OverviewForm must be made aware of it
                kill(this, EventArgs.Empty);
            }
            gpf.Dispose();
        }//public void meterProp()

        public string note;

        public void ChangeNote(string subtitle) {
            label.Text = subtitle;
            this.note = subtitle;
        }

        public double getMax() {
            return this.Scales[0].Max;
        }

        public double getMin() {
            return this.Scales[0].Min;
        }
        
      } //public class MyGauge : ChartFX.WinForms.Gauge.RadialGauge
}
