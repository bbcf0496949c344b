/*
 * Shows a live instrument status display inside a Bluetooth tab by wrapping a StatusScreen chosen
 * from the logger type and passing tab events on to it. The constructor picks the screen for
 * logger type 0 or 2, places it at the origin, and hooks the resize, leave and screen command
 * events. Incoming messages, waveforms, calibration and connection loss go straight to the screen.
 * SetScales runs once headers arrive: it stores the scale factors, pushes them and the display
 * precision to the screen, and builds a setup summary whose form depends on the logger type.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using System.Resources;
namespace PowerView2
{
    class BTInstrumentTab : BlueToothTab
    {
        #region Private Fields
        /// <summary>
        /// Screen created in the constructor for logger type 0 or 2; each override below hands its
        /// work to it.
        /// </summary>
        private StatusScreen status;

        /// <summary>
        /// Scale factors copied from Header1 in SetScales; they stay at zero until that call.
        /// </summary>
        private float vScale;
        private float v4Scale;
        private float iScale;
        private float i4Scale;
        private float powScale;
        private float freqScale;
        #endregion Private Fields

        #region Public Constructors
        public BTInstrumentTab(int loggerType, string com, string loggerName, int logIndex)
        {
            headerSet = false;
            comPort = com;
            logger = loggerType;
            logName = loggerName;
            usedLoggers = new List<int>();
            usedLoggers.Add(logIndex);
            Text = logName;
            loggers = new List<string>(1);

            waveFlag = 0;
            channelCount = 0;
            instrumentTab = true;
            // Type 0 gets the PQPRO screen and type 2 the 350 screen; the same values choose the
            // setup branch in SetScales.
            if (logger == 0)
            {
                status = new StatusScreenPQPRO();
            }
            else if (logger == 2)
            {
                status = new StatusScreen350();
            }
            status.Location = new Point(0, 0);
            Controls.Add(status);
            status.hasCommand += new StatusScreen.HasCommandHandler(status_hasCommand);
            // Keeps the screen the same size as the tab and tells it when the tab loses focus.
            this.SizeChanged += new EventHandler(BTInstrumentTab_SizeChanged);
            this.Leave += new EventHandler(BTInstrumentTab_Leave);
        }
        #endregion Public Constructors

        #region Public Methods
        public override bool DictatingOwnCommands()
        {
            return status.DictatingOwnCommands();
        }

        private void BTInstrumentTab_Leave(object sender, EventArgs e)
        {
            status.Left();
        }

        public override bool LostConnect(int loggerIndex)
        {
            status.LostSignal();
            // Always reports false after telling the screen the signal was lost.
            return false;
        }

        void BTInstrumentTab_SizeChanged(object sender, EventArgs e)
        {
            status.Size = this.Size;
        }

        public override void SetWave(byte[] data)
        {
            status.SetWave(data);
        }

        public override void ReceiveMessage(byte[] message, int index)
        {
            // Passes the raw message bytes through unchanged.
            status.SetValues(message);
        }

        public override void CalGo()
        {
            status.CalGo();
        }

        public override void SetScales(Header1 H1, Header2 H2, Header3 H3, Header4 H4, int loggerIndex)
        {
            vScale = H1.vScale;
            v4Scale = H1.v4Scale;
            iScale = H1.iScale;
            i4Scale = H1.i4Scale;
            powScale = H1.powScale;
            // The frequency scale is the product of the decimal and binary frequency factors from
            // Header1.
            freqScale = (float)H1.fQDecScale * (float)H1.fQBinScale;
            headerSet = true;
            status.SetHeaders(H1, H2, H3, H4);
            // Rated values are the header's decimal scales divided by 1.25, so vDecScale 750 gives
            // ratedV 600.
            status.ratedV = H1.vDecScale / 1.25f;
            status.ratedI = H1.iDecScale / 1.25f;
            status.vScale = vScale;
            status.iScale = iScale;
            status.i4Scale = i4Scale;
            status.v4Scale = v4Scale;
            status.powScale = powScale;
            status.freqScale = freqScale;
            // A fresh precision table is built on each call, mapping unit names to numeric format
            // strings.
            status.precision = new Hashtable();
            status.precision.Add("V", "0.0");
            status.precision.Add("A", "0.00");
            status.precision.Add("kW", "0.000");
            status.precision.Add("Hz", "0.00");
            if (logger == 2)
            {
                // Type 2 loggers pass their clamp and connection data straight from Header1.
                status.ChangeSetup((int)H1.universalConnection, H1.interval, H1.leftCT, H1.rightCT, H1.loggerDate, H1.autoConfig, H1.connectionType,
                    H1.wrapEnabled, H1.leftClamps, H1.rightClamps, H1.clampL, H1.clampR);
            }
            else
            {
                // The truncated base-2 log turns the CT value into an array position, so phaseCT 8
                // gives index 3 (clamp4) and 16 gives index 4 (flex1).
                int index = (int)Math.Log(H1.phaseCT, 2);
                int index1 = (int)Math.Log(H1.ch4CT, 2);
                int[] clamp = new int[] { H3.clamp1, H3.clamp2, H3.clamp3, H3.clamp4, H3.flex1, H3.flex2, H3.flex3 };
                int[] clamp4 = new int[] { H3.clamp14, H3.clamp24, H3.clamp34, H3.clamp44, H3.flex14, H3.flex24, H3.flex34 };

                string leftClamp = (clamp[index]).ToString() + "A ";
                System.Resources.ResourceManager rm = English.ResourceManager;
                // Positions 4 to 6 hold the flex entries, so those labels read Flex and the others
                // read Clamp.
                if (index > 3)
                    leftClamp += rm.GetString("Flex");
                else
                    leftClamp += rm.GetString("Clamp");
                string rightClamp = (clamp4[index1]).ToString() + "A ";
                if (index1 > 3)
                    rightClamp += rm.GetString("Flex");
                else
                    rightClamp += rm.GetString("Clamp");
                // External PT and CT ratios are joined into "a:b" strings.
                status.ChangeSetup(H1.connectionType, H1.interval, leftClamp, rightClamp, H1.recordingMode, H1.numRecord, H2.numSpike,
                    H2.numSag, H2.numRush, H1.recording, H1.start, H1.extPT1 + ":" + H1.extPT2, H1.extCT1 + ":" + H1.extCT2, H2.sdInfo);
            }
        }

        public override bool NeedsAWave()
        {
            return status.NeedsAWave();
        }
        #endregion Public Methods
    }
}
