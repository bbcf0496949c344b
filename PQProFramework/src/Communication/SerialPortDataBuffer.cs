/*
 * Implements that transport over a System.IO.Ports.SerialPort opened on the given port name at
 * 115200 baud, with most members passing straight through to the port.
 */
using System;
using System.IO.Ports;

namespace PQProFramework.Communication
{
    public class SerialPortDataBuffer : ISerialDataBuffer
    {
        private SerialPort m_Port;
        private bool m_DoneTryingConnect;

        private readonly int BAUD_RATE = 115200;

        public SerialPortDataBuffer(String comPort)
        {
            m_Port = new SerialPort(comPort, BAUD_RATE);
        }

        /// <summary>
        /// The flag is false while the blocking SerialPort.Open runs and true once it returns,
        /// which is what Connect spins on; if Open throws, the flag stays false and the exception
        /// reaches the caller.
        /// </summary>
        public override void Open()
        {
            m_DoneTryingConnect = false;
            m_Port.Open();
            m_DoneTryingConnect = true;
        }

        public override bool DoneTryingConnect()
        {
            return m_DoneTryingConnect;
        }

        public override void Close()
        {
            m_Port.Close();
        }

        public override bool IsOpen()
        {
            return m_Port.IsOpen;
        }

        public override int BytesAvailable()
        {
            return m_Port.BytesToRead;
        }

        public override void DiscardInBuffer()
        {
            m_Port.DiscardInBuffer();
        }

        /// <summary>
        /// Returns the count actually read, which can be fewer than length.
        /// </summary>
        public override int Read(byte[] buffer, int offset, int length)
        {
            return m_Port.Read(buffer, offset, length);
        }

        /// <summary>
        /// Writes start at index 0 of the buffer.
        /// </summary>
        public override void Write(byte[] buffer, int length)
        {
            m_Port.Write(buffer, 0, length);
        }
    }
}
