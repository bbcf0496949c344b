using PQProFramework.Elements.EP.Transmitter.Helper;
using PQProFramework.Wireless;
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using wcl;

namespace PQProFramework.Elements.EP.Transmitter.Link.Specific
{
    /// <summary>
    /// This class defines an object for the Bluetooth link that can serve as an EP comms link.
    /// </summary>
    public class EPBluetoothLink : EPLink
    {
        /// <summary>
        /// Both timeouts are in seconds; the connect timeout is converted to milliseconds for the
        /// client.
        /// </summary>
        private int ConnectTimeout;
        private int ReadTimeout;
        private ManualResetEvent Attempted = new ManualResetEvent(false);
        private Exception Error;
        private wclClient Client;
        private volatile bool Exiting;
        private Thread Thread;
        /// <summary>
        /// Bytes received but not yet read; replaced as a whole under Lock on every change.
        /// </summary>
        private byte[] Available = new byte[0];
        private object Lock = new object();

        /// <summary>
        /// Creates an EP Bluetooth link.
        /// </summary>
        /// <param name="TheInformation">The client information describing a Bluetooth device radio and address.</param>
        public EPBluetoothLink(ClientInfo TheInformation)
        {
            ConnectTimeout = Configuration.GetConfigValueInt(Configuration.CONNECT_TIMEOUT);
            ReadTimeout = Configuration.GetConfigValueInt(Configuration.PACKET_RESPONSE_TIMEOUT_EPSD);

            Client = new wclClient();
            Client.BluetoothParams.Address = TheInformation.Address;
            Client.BluetoothParams.Radio = TheInformation.Radio;
            Client.BluetoothParams.Service = wclUUIDs.SerialPortServiceClass_UUID;
            Client.Transport = wclTransport.wclTransportBluetooth;
            Client.OnData += Client_OnData;

            // The client runs on its own thread with a message loop, which the library needs to
            // raise its events. The constructor waits here until the connect attempt has finished.
            Thread = new Thread(Work);
            Thread.Start();
            Attempted.WaitOne();

            if (Error != null)
            {
                // A failed connect ends the worker thread without starting the message loop, so
                // there is nothing to stop here.
                throw Error;
            }
        }

        private void Work()
        {
            Client.ConnectTimeout = (uint)(ConnectTimeout * 1000);
            int Returned = Client.Connect();
            if (Returned != wclErrors.WCL_E_SUCCESS)
            {
                Error = new Exception(string.Format("The connection failed with error code '{0}'.", WCLError.GetText(Returned)));
            }
            // Error is set before the signal, so the constructor sees it once the wait returns.
            Attempted.Set();

            if (Error == null)
            {
                // The loop runs here until Dispose sets Exiting: under Mono, Application.Run ends
                // only on a quit message in this thread's queue, and ExitThread posts none there.
                while (!Exiting)
                {
                    Application.DoEvents();
                    Thread.Sleep(10);
                }
            }
        }

        /// <summary>
        /// Busy-polls without sleeping until data arrives or ReadTimeout seconds pass; the timeout
        /// restarts on every Read call.
        /// </summary>
        private void WaitForData()
        {
            var Stopwatch = System.Diagnostics.Stopwatch.StartNew();
            int Length;

            do
            {
                lock (Lock)
                {
                    Length = Available.Length;
                }

                if (Length == 0)
                {
                    if (Stopwatch.Elapsed.TotalSeconds > ReadTimeout)
                    {
                        throw new EPTimeoutException("The Bluetooth read timed out.");
                    }
                }
            } while (Length == 0);
        }

        /// <summary>
        /// Disposes the link.
        /// </summary>
        /// <param name="Disposing">Whether everything is being disposed and Dispose is being called, or whether this won't apply.</param>
        protected override void Dispose(bool disposing)
        {
            if (!Disposed)
            {
                if (disposing)
                {
                    // The message loop is told to end, the client closed, and then the worker
                    // thread is joined so no events arrive after disposal.
                    Exiting = true;
                    Client.Disconnect();
                    Client.Dispose();
                    Thread.Join();
                }
            }

 	        base.Dispose(disposing);
        }

        /// <summary>
        /// Reads an amount of data from the link.
        /// </summary>
        /// <param name="TheData">The data.</param>
        /// <param name="TheOffset">The offset into the data for where reading should be dumped.</param>
        /// <param name="TheCount">The amount of data to read.</param>
        /// <returns>The amount of data actually read.</returns>
        public override int Read(byte[] TheData, int TheOffset, int TheCount)
        {
            if (Disposed)
            {
                throw new ObjectDisposedException(null);
            }

            // An empty TheData always fails this check, even when TheCount is zero.
            if ((TheOffset < 0) || (TheOffset > (TheData.Length - 1)))
            {
                throw new ArgumentOutOfRangeException("TheOffset");
            }

            if ((TheData.Length - TheOffset) < TheCount)
            {
                throw new ArgumentOutOfRangeException("TheCount");
            }

            WaitForData();

            byte[] ToCopy;

            lock (Lock)
            {
                // Returns at most what is buffered, which may be fewer than TheCount bytes.
                ToCopy = new byte[Math.Min(Available.Length, TheCount)];
                Array.Copy(Available, 0, ToCopy, 0, ToCopy.Length);
                // The buffer is rebuilt without the consumed bytes, so reads come out in arrival
                // order.
                var NewAvailable = new byte[Available.Length - ToCopy.Length];
                Array.Copy(Available, ToCopy.Length, NewAvailable, 0, NewAvailable.Length);
                Available = NewAvailable;
            }
            
            Array.Copy(ToCopy, 0, TheData, TheOffset, ToCopy.Length);

            return (ToCopy.Length);
        }

        /// <summary>
        /// Writes an amount of data to the link.
        /// </summary>
        /// <param name="TheData">The data.</param>
        /// <param name="TheOffset">The offset into the data for where reading should occur.</param>
        /// <param name="TheCount">The amount of data to write.</param>
        /// <returns>The amount of data actually written.</returns>
        public override int Write(byte[] TheData, int TheOffset, int TheCount)
        {
            if (Disposed)
            {
                throw new ObjectDisposedException(null);
            }

            if ((TheOffset < 0) || (TheOffset > (TheData.Length - 1)))
            {
                throw new ArgumentOutOfRangeException("TheOffset");
            }

            if ((TheData.Length - TheOffset) < TheCount)
            {
                throw new ArgumentOutOfRangeException("TheCount");
            }

            var ToWrite = new byte[TheCount];
            Array.Copy(TheData, TheOffset, ToWrite, 0, TheCount);
            // The library call is treated as all-or-nothing: success reports every byte as
            // written.
            int Result = Client.Write(ToWrite, (uint)TheCount);

            if (Result != wclErrors.WCL_E_SUCCESS)
            {
                throw new Exception(string.Format("The write failed with error code '{0}'.", WCLError.GetText(Result)));
            }

            return TheCount;
        }

        /// <summary>
        /// Raised on the client's thread; appending under Lock keeps the buffer consistent with
        /// concurrent Read calls.
        /// </summary>
        private void Client_OnData(Object sender, wclDataEventArgs e)
        {
            var Data = e.Data;

            lock (Lock)
            {
                byte[] NewAvailable = new byte[Available.Length + Data.Length];
                Array.Copy(Available, 0, NewAvailable, 0, Available.Length);
                Array.Copy(Data, 0, NewAvailable, Available.Length, Data.Length);
                Available = NewAvailable;
            }
        }
    }
}
