/*
 * Turns a byte link into an EP command exchange: Send writes a command through SetBytes, then
 * reads either one acknowledge or a run of fixed-length packets through GetBytes, depending on the
 * command kind. Both byte helpers loop over the link until the whole buffer has moved, and when
 * debug is on they copy every byte sent or received into one log file. Packet payloads go to a
 * caller callback. A callback can stop delivery by throwing OperationCanceledException, which
 * sends a cancel command. The second Send overload collects all payloads and hands them to the
 * command to build its result.
 */
using PQProFramework.Elements.EP.Acknowledge;
using PQProFramework.Elements.EP.Transmitter.Command;
using PQProFramework.Elements.EP.Transmitter.Helper;
using PQProFramework.Elements.EP.Transmitter.Link;
using PQProFramework.Elements.EP.Transmitter.Packet;
using PQProFramework.Elements.EP.Transmitter.Result;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;

namespace PQProFramework.Elements.EP.Transmitter.Point
{
    /// <summary>
    /// This class defines an EP comms point.
    /// </summary>
    public class EPPoint : IDisposable
    {
        /// <summary>
        /// The EP text encoding.
        /// </summary>
        public static readonly Encoding Encoding = Encoding.ASCII;

        /// <summary>
        /// The EP log file name.
        /// </summary>
        public static readonly string LogFilePath = "COMM";

        /// <summary>
        /// Returns whether or not the point is disposed.
        /// </summary>
        public bool Disposed { get; private set; }

        /// <summary>
        /// Read once from configuration in the constructor; when true, the raw bytes of both
        /// directions are appended to the log in the order they pass.
        /// </summary>
        private bool Debug;

        private EPLink Link;

        private Stream LogStream;

        /// <summary>
        /// Set when a payload callback asks to cancel and cleared at the start of each GetPackets;
        /// while set, payloads are neither checked nor delivered.
        /// </summary>
        private bool Cancelling;

        /// <summary>
        /// Creates a new EP point.
        /// </summary>
        /// <param name="TheLink">The EP link.</param>
        public EPPoint(EPLink TheLink)
        {
            if (TheLink == null)
            {
                throw new ArgumentNullException("TheLink");
            }

            Debug = Configuration.GetConfigValueBoolean(Configuration.DEVICE_CONNECTION_DEBUG);

            Link = TheLink;
            // FileMode.Create truncates any existing log, so each new point starts the log afresh.
            CreateLog();
        }

        private void CreateLog()
        {
            if (Debug)
            {
                LogStream = new FileStream(LogFilePath, FileMode.Create, FileAccess.Write, FileShare.None);
            }
        }

        private void CloseLog()
        {
            if (Debug)
            {
                LogStream.Close();
                LogStream = null;
            }
        }

        private void WriteToLog(byte[] TheBytes)
        {
            if (Debug)
            {
                LogStream.Write(TheBytes, 0, TheBytes.Length);
                LogStream.Flush();
            }
        }

        /// <summary>
        /// Link.Read may return fewer bytes than asked, so the offset advances until the buffer is
        /// full; asking for 18 bytes, a read of 10 then one of 8 ends the loop. The log receives
        /// the buffer only once it is complete.
        /// </summary>
        private void GetBytes(byte[] TheBytes)
        {
            int ActuallyRead;
            int Offset = 0;
            int ThatShouldBeRead = TheBytes.Length;

            while (ThatShouldBeRead > 0)
            {
                ActuallyRead = Link.Read(TheBytes, Offset, ThatShouldBeRead);
                Offset += ActuallyRead;
                ThatShouldBeRead -= ActuallyRead;
            }

            WriteToLog(TheBytes);
        }

        /// <summary>
        /// Mirrors GetBytes for writing: partial writes are resumed at the new offset until every
        /// byte has been handed to the link.
        /// </summary>
        private void SetBytes(byte[] TheBytes)
        {
            int ActuallyWritten;
            int Offset = 0;
            int ThatShouldBeWritten = TheBytes.Length;

            while (ThatShouldBeWritten > 0)
            {
                ActuallyWritten = Link.Write(TheBytes, Offset, ThatShouldBeWritten);
                Offset += ActuallyWritten;
                ThatShouldBeWritten -= ActuallyWritten;
            }

            WriteToLog(TheBytes);
        }

        private EPPacket GetPacket(EPGCommand TheCommand)
        {
            var Packet = new EPPacket(GetBytes, TheCommand.PacketLength);

            // After a cancel, the remaining packets are still read but not validated, so a bad
            // checksum there raises no error.
            if (!Cancelling && !Packet.IsGood())
            {
                throw new EPException(EPERRNumber.ChecksumError);
            }

            return Packet;
        }

        private void GetPackets(EPGCommand TheCommand, Action<byte[]> ThePayloadCallback)
        {
            EPPacket Packet;
            int Amount = 0;

            if (TheCommand.Type != EPCommand.Kind.Get)
            {
                throw new NotSupportedException("Getting packets is only supported for get commands.");
            }

            Cancelling = false;
            // Exactly PacketAmount packets are read in every case; a cancel only stops their
            // payloads from reaching the callback.
            do
            {
                Packet = GetPacket(TheCommand);
                Amount++;

                try
                {
                    if (!Cancelling)
                    {
                        ThePayloadCallback(Packet.Payload);
                    }
                }
                catch (OperationCanceledException)
                {
                    // The cancel command goes out before the flag is set, and any other exception
                    // from the callback ends the loop.
                    SetCancel();
                }
                catch
                {
                    throw;
                }
            } while (Amount < TheCommand.PacketAmount);
        }

        private EPAcknowledge GetAcknowledge(EPCommand TheCommand)
        {
            return new EPAcknowledge(GetBytes);
        }

        private void SetCancel()
        {
            var CMCL = new EPCMCL();
            CMCL.Write(SetBytes);
            Cancelling = true;
        }

        /// <summary>
        /// Dispose of the point.
        /// </summary>
        /// <param name="disposing">Whether Dispose is being called and not everything is being disposed.</param>
        protected virtual void Dispose(bool disposing)
        {
            if (!Disposed)
            {
                if (disposing)
                {
                    // The link is disposed before the log is closed.
                    Link.Dispose();
                    CloseLog();
                }
            }
            
            Disposed = true;
        }

        /// <summary>
        /// Sends a command as a stream of packets including the entire payload.
        /// </summary>
        /// <param name="TheCommand">The command to send.</param>
        /// <param name="ThePayloadCallback">The callback to provide each packet's payload to.</param>
        public void Send(EPCommand TheCommand, Action<byte[]> ThePayloadCallback)
        {
            // The command is written in full before any response is read.
            TheCommand.Write(SetBytes);

            switch (TheCommand.Type)
            {
                case EPCommand.Kind.Modify:
                    GetAcknowledge(TheCommand);
                    break;
                case EPCommand.Kind.Get:
                    GetPackets((EPGCommand)TheCommand, ThePayloadCallback);
                    break;
                default:
                    throw new NotSupportedException(string.Format("The command type '{0}' is not supported.", TheCommand.Type));
            }
        }

        /// <summary>
        /// Sends a command.
        /// </summary>
        /// <param name="TheCommand">The command to send.</param>
        public EPResult Send(EPCommand TheCommand)
        {
            var Bytes = new List<byte>();
            // Payloads are joined in arrival order; a Modify command never calls the callback, so
            // Handle receives an empty array.
            Send(TheCommand, (Payload) => { Bytes.AddRange(Payload); });
            return TheCommand.Handle(Bytes.ToArray());
        }

        /// <summary>
        /// Dispose of the point.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }
    }
}
