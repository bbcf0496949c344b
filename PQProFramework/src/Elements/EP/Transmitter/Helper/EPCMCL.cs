using PQProFramework.Elements.EP.Transmitter.Point;
using System;
using System.Text;

namespace PQProFramework.Elements.EP.Transmitter.Helper
{
    /// <summary>
    /// This class defines the EP transmission cancel command.
    /// </summary>
    public class EPCMCL
    {
        /// <summary>
        /// The EP encoding.
        /// </summary>
        public static readonly Encoding Encoding = EPPoint.Encoding;

        /// <summary>
        /// The text of the transmition cancel command.
        /// </summary>
        public const string Text = "CMCL";

        private string Label;

        /// <summary>
        /// Creates an EP transmission cancel command.
        /// </summary>
        public EPCMCL()
        {
            Label = Text;
        }

        /// <summary>
        /// Writes the command in its entirety as a sequence of bytes, written to a using the provided function capable of writing bytes.
        /// </summary>
        /// <param name="SetBytes">The action to write bytes to a link.</param>
        public void Write(Action<byte[]> SetBytes)
        {
            // Sent as the 4 raw ASCII bytes of "CMCL", with no framing or checksum.
            SetBytes(Encoding.GetBytes(Label));
        }
    }
}
