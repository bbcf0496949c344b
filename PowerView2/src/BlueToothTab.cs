using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace PowerView2
{
    /// <summary>
    /// Base tab for logger pages; subclasses override the virtual hooks, and the defaults here do
    /// nothing or return false.
    /// </summary>
    public class BlueToothTab : TabPage
    {
        /// <summary>
        /// Used to count the number of ports being used.
        /// </summary>
        protected int numPorts;

        /// <summary>
        /// The existing connections, not necessarily in use at any given time.
        /// </summary>
        protected List<string> loggers;

        /// <summary>
        /// A list of which loggers are used in a given tab.
        /// </summary>
        public List<int> usedLoggers;

        /// <summary>
        /// used to determine which waves to request from the timing
        /// </summary>
        public int waveFlag;

        /// <summary>
        /// used to determine how many waveforms to request.
        /// </summary>
        public int channelCount;

        /// <summary>
        /// True if the headers have been read, false if they haven't and the batteryStatus command was sent.
        /// </summary>
        public bool headerSet;

        /// <summary>
        /// Handler for a logger that wants to send a command.
        /// </summary>
        /// <param name="sender">The object sending the command</param>
        /// <param name="ca">The command Args containing the command.</param>
        public delegate void HasCommandHandler(object sender, CommandArgs ca);

        /// <summary>
        /// To be invoked by one of the lower classes if the logger can send a command right this instant.
        /// </summary>
        private HasCommandHandler hasCommandDelegate;

        /// <summary>
        /// The name of The Logger right now.
        /// </summary>
        public string logName;

        /// <summary>
        /// the serial port number, stored as a string
        /// </summary>
        public string comPort;

        /// <summary>
        /// the logger number, of the names
        /// </summary>
        protected int logger;

        /// <summary>
        /// True if this tab is an instrument tab.
        /// </summary>
        public bool instrumentTab;

        /// <summary>
        /// Called by the logger class to notify us that the logger wants to send a command.
        /// </summary>
        public event HasCommandHandler hasCommand
        {
            // Synchronized add and remove lock the instance, so handlers can be attached from
            // other threads without losing a subscription.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { hasCommandDelegate += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { hasCommandDelegate -= value; }
        }
        /// <summary>
        /// Handles the passing on of a "has command" invoke.
        /// </summary>
        /// <param name="sender">The object sending the command</param>
        /// <param name="ca">The command Args containing the command and the number of the logger.</param>
        protected void status_hasCommand(object sender, CommandArgs ca)
        {
            //put it again in a CommandArgs, because the one sent up has a logger index. Here we need a string.
            this.hasCommandDelegate(this, new CommandArgs(ca.command, this.comPort, ca.extraInfo));
        }
        /// <summary>
        /// Checks to see if any of the Gauges right now are still reading, simulated by their lastReading value equaling zero.
        /// </summary>
        /// <returns>False if the logger is disconnected, true if it's still broken.</returns>
        public virtual bool LostConnect(int loggerIndex)
        {
            // The base tab shows no per-logger state, so it never reports a live connection.
            return false;
        }

        /// <summary>
        /// Determines the channels to write waveforms for.
        /// </summary>
        private void v1_CheckedChanged(Object sender, EventArgs e)
        {
            // Each checkbox's TabIndex serves as its bit in waveFlag, so the checkboxes must have
            // distinct power-of-two TabIndex values for the flag to stay decodable.
            CheckBox v1 = (CheckBox)sender;
            if(v1.Checked)
            {
                // channelCount and waveFlag move together, so a check and an uncheck of the same
                // box undo each other.
                this.channelCount++;
                this.waveFlag += v1.TabIndex;
            } else
            {
                this.channelCount--;
                this.waveFlag -= v1.TabIndex;
            }
        }


        /// <summary>
        /// Called when a new port has been listed by this logger
        /// </summary>
        /// <param name="portName">the name of the port.</param>
        public virtual void AddLogger(string portName)
        {
            // No duplicate check is done here; BTGaugeTab filters duplicates before calling this.
            loggers.Add(portName);
        }

        /// <summary>
        /// Called by the form when it receives a WHO_AM_I event, to change the name of the logger if necessary.
        /// </summary>
        /// <param name="logIndex">The port the name changed is on.</param>
        /// <param name="newName">The name to change the logger to.</param>
        public virtual void ChangeLoggerName(int logIndex, string newName)
        {
        }

        /// <summary>
        /// Called when a new message has been received from a logger.
        /// </summary>
        /// <param name="message">The text of the command received.</param>
        /// <param name="index">the index of the logger that received the message.</param>
        public virtual void ReceiveMessage(byte[] message, int index)
        {
        }

        /// <summary>
        /// Called when the page is being displayed. This way, the files don't have to be inside the constructor.
        /// </summary>
        public virtual void CalGo()
        {
        }

        /// <summary>
        /// Called when its determined whether to get waves or not
        /// </summary>
        /// <returns>True if waveforms are still being used.</returns>
        public virtual bool NeedsAWave()
        {
            return false;
        }

        /// <summary>
        /// Called when the headers are read. Values from Header1 are used to set names, etc
        /// </summary>
        /// <param name="h1">Header1 from the logger.</param>
        /// <param name="h2">Header2 from the logger.</param>
        /// <param name="h3">Header3 from the logger.</param>
        /// <param name="h4">Header4 from the logger, if it's a pqii</param>
        /// <param name="loggerIndex">Index of the logger headers were sent from.</param>
        public virtual void SetScales(Header1 h1, Header2 h2, Header3 h3, Header4 h4, int loggerIndex)
        {
        }
        /// <summary>
        /// Reads an integer of the appropriate endianness.
        /// </summary>
        /// <param name="loc">The location of the first byte of the int in the byte array</param>
        /// <param name="receive">The entire byte array to read from</param>
        /// <param name="measure">Typeof(int) or typeof(short)</param>
        /// <param name="bigEnd">True if in Big Endian format, otherwise it's false (Little Endian)</param>
        /// <returns>the integer value starting at byte array loc with endianness bigEnd</returns>
        protected int ReadInt(int loc, byte[] receive, Type measure, bool bigEnd)
        {
            // Any type other than Int16 is read as four bytes.
            if (measure == typeof(Int16))
            {
                // The bytes are swapped before BitConverter, so on a little-endian machine bigEnd
                // false gives a big-endian read and true a little-endian one; the parameter names
                // the reverse of what BitConverter receives.
                if (!bigEnd)
                {
                    byte[] for2 = new byte[2];
                    for2[0] = receive[loc + 1];
                    for2[1] = receive[loc];
                    Int16 fromByte2 = BitConverter.ToInt16(for2, 0);
                    return fromByte2;
                }
                else
                {
                    byte[] for2 = new byte[2];
                    for2[0] = receive[loc];
                    for2[1] = receive[loc + 1];
                    Int16 fromByte2 = BitConverter.ToInt16(for2, 0);
                    return fromByte2;
                }
            }
            else
            {
                if (!bigEnd)
                {
                    // Bytes go in reversed, e.g. 00 00 01 2C gives 300 on a little-endian host.
                    byte[] makeInt = new byte[4];
                    makeInt[0] = receive[loc + 3];
                    makeInt[1] = receive[loc + 2];
                    makeInt[2] = receive[loc + 1];
                    makeInt[3] = receive[loc];
                    int fromBytes = BitConverter.ToInt32(makeInt, 0);
                    return fromBytes;
                }
                else
                {
                    // Bytes are passed in order, so the host's own byte order decides the value.
                    byte[] makeInt = new byte[4];
                    makeInt[0] = receive[loc];
                    makeInt[1] = receive[loc + 1];
                    makeInt[2] = receive[loc + 2];
                    makeInt[3] = receive[loc + 3];
                    int fromBytes = BitConverter.ToInt32(makeInt, 0);
                    return fromBytes;
                }
            }
        }

        public virtual void SetWave(byte[] data)
        {
        }

        /// <summary>
        /// To determine if the tab dictates its own commands or not.
        /// </summary>
        /// <returns>True if dictates own commands, false if not</returns>
        public virtual bool DictatingOwnCommands()
        {
            return false;
        }
    }
}
