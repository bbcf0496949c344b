using System;
using System.Runtime.InteropServices;
using PQProFramework.Elements.EP.Transmitter.Calculator;
using PQProFramework.Elements.EP.Transmitter.Helper;
using PQProFramework.Elements.EP.Transmitter.Packet;
using PQProFramework.Helpers;

namespace PQProFramework.Elements.EP.Acknowledge
{
    //ACK = acknowledge packet received good
	public class EPAcknowledge
	{
        public const int ERRLengthExcludingChecksum = 16;   //length of whole acknowledge packet if ERR is found
        public const int ERRLength = 18;   //length of whole acknowledge packet if ERR is found

        public const int LengthExcludingChecksum = 16;   //length of whole acknowledge packet
        public const int Length = 18;   //length of whole acknowledge packet
        public const string ACKText = "ACK";   //code in ASCII of acknowledge

        //whole acknowledge data, always 18 bytes
        private EPAcknowledgeStructure Structure; 

        public string Code
	    {
            get { return Structure.Code.ToString(); }
	    }

        public string Answer
        {
            get { return Structure.Answer.ToString(); }
        }

        public ushort Checksum
        {
            get { return Structure.Checksum; }
        }
        
        //Read from buffer
        public EPAcknowledge(Action<byte[]> GetBytes)
        {
            //construct bytes for part 1 of the acknowledge (can contains ACK or ERR)
            byte[] Bytes1 = new byte[18]; 
            // Fills all 18 bytes first, because an error reply and an ACK have the same length.
            GetBytes.Invoke(Bytes1);

            //verify part 1 of the acknowledge packet
            EPERRStructure ERRStructurePart1 = EndianConverter.BytesToStruct<EPERRStructure>(Bytes1, RealTimeDataApplication.Main);
            //ERR found
            if (ERRStructurePart1.IsLegal())
            {
                // A device error always ends construction here, so Structure is never set from an
                // ERR reply.
                throw new EPException(ERRStructurePart1.ErrorNumber);
            }

            //construct bytes for part 2 of the acknowledge (only for ACK, this is always filled with 0 bytes)
            byte[] Bytes2 = new byte[0];
            // The second read asks for zero bytes, so the concatenated array is just the 18 bytes
            // from the first read.
            GetBytes.Invoke(Bytes2);

            //concatenate both parts into 1 byte array and convert to ACK 
            byte[] TheBytesConcat = new byte[Length];
            Array.Copy(Bytes1, TheBytesConcat, Bytes1.Length);
            Array.Copy(Bytes2, 0, TheBytesConcat, Bytes1.Length, Bytes2.Length);

            // Code, Answer and Checksum are read from this 18-byte layout.
            Structure = EndianConverter.BytesToStruct<EPAcknowledgeStructure>(TheBytesConcat, RealTimeDataApplication.Main);
        }

        public void Write(Action<byte[]> SetBytes)
        {
            SetBytes.Invoke(EndianConverter.StructToBytes(Structure));
        }
	}
    
    //total 18 bytes, no alignment
    [StructLayout(LayoutKind.Explicit, Pack = 1, Size = 18)]
    [Endianness(Endianness.LittleEndian)]
    public struct EPAcknowledgeStructure
    {
        /// <summary>
        /// Layout: four-byte code, three-byte answer, zero padding up to 16, then a checksum over
        /// bytes 0 to 15.
        /// </summary>
        [FieldOffset(0)]
        public EP4ByteCode Code;
        [FieldOffset(4)]
        public EP3ByteCode Answer;
        [FieldOffset(16)]
        public ushort Checksum;

        public void Initialize(string TheCode, string TheAnswer)
        {
            Code = new EP4ByteCode(TheCode);
            Answer = new EP3ByteCode(TheAnswer);
            // This must come after Code and Answer are set, since it hashes the current bytes.
            Checksum = EPChecksumCalculator.Calculate(this, 16);
        }
    }
}
