/*
 * Implements ISerialDataBuffer over a WCL Bluetooth client bound to the serial port service. Open
 * starts a thread that connects and then pumps Windows Forms messages every 10 ms until Close sets
 * m_Closing. The client's connect, disconnect and data events update the flags and fill a
 * 4096-byte receive buffer. Read drains the buffer from the front under the same lock the data
 * event takes, so unread bytes always sit at index 0. Callers poll DoneTryingConnect and IsOpen to
 * learn the connection result.
 */
namespace PQProFramework.Communication
{
    using System;
    using System.Windows.Forms;
    using System.Threading;
    using System.IO;

    using wcl;
    using PQProFramework.Wireless;

    /// <summary>
    /// This is a Bluetooth implementation of the ISerialDataBuffer using
    /// the WCL client API.
    /// </summary>
    public class WCLBluetoothClientDataBuffer : ISerialDataBuffer
    {
        /// <summary>
        /// Receive capacity; incoming bytes beyond it are dropped, not queued.
        /// </summary>
        private readonly int BUFFER_SIZE = 4096;

        private wclClient m_Client;

        private byte[] m_Buffer;
        /// <summary>
        /// Write position for the next incoming chunk; since unread bytes are kept at the front, it
        /// equals m_BytesAvailable after every Read.
        /// </summary>
        private int m_BufferOffset;
        private int m_BytesAvailable;

        private bool m_IsConnected;
        /// <summary>
        /// Set once an attempt ends either way, by a failed Connect call or by the connect event.
        /// </summary>
        private bool m_DoneTryingConnect;

        private Thread m_ClientThread;
        /// <summary>
        /// Volatile because Close writes it on the caller's thread while the loop thread reads it.
        /// </summary>
        private volatile bool m_Closing;

        /// <summary>
        /// Read from configuration and multiplied by 1000 in Run; for example, 10 gives a
        /// ConnectTimeout of 10000.
        /// </summary>
        private int CONNECT_TIMEOUT;
        private bool DEBUG;

        private StreamWriter sw;

        public WCLBluetoothClientDataBuffer(ClientInfo clientInfo)
        {
            this.m_Client = new wclClient();
            this.m_Client.BluetoothParams.Address = clientInfo.Address;
            this.m_Client.BluetoothParams.Radio = clientInfo.Radio;
            this.m_Client.BluetoothParams.Service = wclUUIDs.SerialPortServiceClass_UUID;
            this.m_Client.Transport = wclTransport.trBluetooth;
            this.m_Client.OnConnect += new wclConnectEventHandler(this.m_Client_OnConnect);
            this.m_Client.OnDisconnect += new EventHandler(this.m_Client_OnDisconnect);
            this.m_Client.OnData += new wclDataEventHandler(this.m_Client_OnData);
            this.m_Buffer = new byte[this.BUFFER_SIZE];
            this.LoadConfigSettings();
        }

        private void LoadConfigSettings()
        {
            this.CONNECT_TIMEOUT = Configuration.GetConfigValueInt(Configuration.CONNECT_TIMEOUT);
            this.DEBUG = Configuration.GetConfigValueBoolean(Configuration.DEVICE_CONNECTION_DEBUG);
        }

        public override void Open()
        {
            this.m_DoneTryingConnect = false;
            if (this.DEBUG)
            {
                try
                {
                    // A failure to open the log only disables logging, since Log skips a null
                    // writer.
                    this.sw = new StreamWriter("WCLClient.log");
                }
                catch
                {
                    this.sw = null;
                }
            }
            this.m_Closing = false;
            this.m_ClientThread = new Thread(new ThreadStart(this.Run));
            this.m_ClientThread.Start();
        }

        public override bool DoneTryingConnect()
        {
            return this.m_DoneTryingConnect;
        }

        private void Run()
        {
            this.m_Client.ConnectTimeout = (uint)(this.CONNECT_TIMEOUT * 1000);
            // When Connect reports failure, the attempt is marked finished here and m_IsConnected
            // stays false; otherwise the connect event sets both flags.
            if (this.m_Client.Connect() != wclErrors.WCL_E_SUCCESS)
                this.m_DoneTryingConnect = true;
            // Runs this thread's message loop until Close. The thread ends the loop itself: under
            // Mono, ExitThread from another thread does not end an Application.Run here.
            while (!this.m_Closing)
            {
                System.Windows.Forms.Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        public override void Close()
        {
            if (this.DEBUG && this.sw != null)
            {
                try
                {
                    this.sw.Close();
                }
                catch
                {
                }
            }
            // Disconnect comes before the loop's end so the disconnect can still be handled while
            // the message loop runs.
            this.m_Client.Disconnect();
            this.m_Closing = true;
            // Clearing the counters discards unread bytes, so a later Open starts with an empty
            // buffer.
            this.m_BytesAvailable = 0;
            this.m_BufferOffset = 0;
            this.m_IsConnected = false;
        }

        public override bool IsOpen()
        {
            return this.m_IsConnected;
        }

        public override void DiscardInBuffer()
        {
            // Only the counters are reset; old bytes stay in the array but cannot be reached and
            // get overwritten from index 0.
            this.m_BytesAvailable = 0;
            this.m_BufferOffset = 0;
        }

        public override int BytesAvailable()
        {
            return this.m_BytesAvailable;
        }

        public override int Read(byte[] buffer, int offset, int length)
        {
            int length1 = 0;
            lock (this.m_Buffer)
            {
                this.Log("DeviceConnection requesting read: Offset: " + offset + ", length: " + length);
                this.Log("Bytes available: " + this.m_BytesAvailable);
                // Returns at most what is buffered, and 0 when the buffer is empty: with 100 bytes
                // held and 64 requested, 64 are copied, the other 36 move to the front, and both
                // counters become 36.
                length1 = Math.Min(length, this.m_BytesAvailable);
                Array.Copy(this.m_Buffer, 0, buffer, offset, length1);
                // The shifted bytes are built in a new array and copied back into m_Buffer, so the
                // lock above and the one in OnData stay on the same object.
                byte[] numArray = new byte[this.BUFFER_SIZE];
                Array.Copy(this.m_Buffer, length1, numArray, 0, this.BUFFER_SIZE - length1);
                Array.Copy(numArray, 0, this.m_Buffer, 0, this.BUFFER_SIZE);
                this.m_BytesAvailable -= length1;
                this.m_BufferOffset = this.m_BytesAvailable;
            }
            return length1;
        }

        public override void Write(byte[] buffer, int length)
        {
            this.m_Client.Write(buffer, (uint)length);
        }

        private void m_Client_OnConnect(object sender, wclConnectEventArgs e)
        {
            if (e.Error != wclErrors.WCL_E_SUCCESS)
            {
                this.Log("Error connecting: " + e.Error);
                this.m_IsConnected = false;
            }
            else
                this.m_IsConnected = true;
            // Set on success and failure alike, so pollers stop waiting either way.
            this.m_DoneTryingConnect = true;
        }

        private void m_Client_OnDisconnect(object sender, EventArgs e)
        {
            this.Log("Client disconnected");
            this.m_IsConnected = false;
        }

        private void m_Client_OnData(object sender, wclDataEventArgs e)
        {
            lock (this.m_Buffer)
            {
                // Only the free space is filled: with the offset at 4000 and 200 bytes arriving,
                // 96 are kept and 104 are lost.
                int length = Math.Min(e.Data.Length, this.BUFFER_SIZE - this.m_BufferOffset);
                this.Log("Received " + length + " bytes");
                this.Log("Current buffer offset: " + this.m_BufferOffset);
                this.Log("Current bytes available: " + this.m_BytesAvailable);
                Array.Copy(e.Data, 0, this.m_Buffer, this.m_BufferOffset, length);
                this.m_BytesAvailable += length;
                this.m_BufferOffset += length;
                this.Log("Buffer offset after: " + this.m_BufferOffset);
                this.Log("Bytes available after: " + this.m_BytesAvailable);
                if (this.m_BufferOffset != this.BUFFER_SIZE)
                    return;
                this.Log("!!!! BUFFER FULL !!!!");
            }
        }

        private void Log(string message)
        {
            // Logging does nothing unless DEBUG is on and the writer opened, and write errors are
            // swallowed so logging cannot break reads or writes.
            if (!this.DEBUG)
                return;
            try
            {
                if (this.sw == null)
                    return;
                this.sw.WriteLine(DateTime.Now.ToLongTimeString() + " : " + message);
            }
            catch
            {
            }
        }
    }
}
