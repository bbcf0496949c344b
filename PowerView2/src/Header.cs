using System;
using System.Collections;

//This is a collection of methods for Reading Different bytes from the measurement portion of the pqdif file.

namespace PowerView2
{
    public class Header
    {
		protected byte[] buffer; //Actual data for the file.
		
		#region 16 Bits
		  #region Signed
		
		/// <summary>
		/// This method reads the bit values starting at the specified byte off the byte buffer.
		/// </summary>
		/// <param name="loc">Defines the bytes that start the bits to be read.</param>
		/// <returns>Returns the signed integer represented by the bits.</returns>
		protected Int16 readInt(int loc) {
			byte[] convert = new byte[2];
			// The bytes are swapped before conversion, so the buffer is read high byte first. For
			// example 0x01 0x02 gives 258.
			convert[0] = buffer[loc+1];
			convert[1] = buffer[loc];
			return BitConverter.ToInt16(convert, 0);
		}//protected Int16 readInt(int loc)

        /// <summary>
        /// This method reads the bit values starting at the specified byte off the byte buffer.
        /// Designed for Big Endian
        /// </summary>
        /// <param name="loc">Defines the bytes that start the bits to be read.</param>
        /// <returns>Returns the signed integer represented by the bits.</returns>
        protected Int16 ReadIntBig(int loc) {
            // No bytes are swapped here, so the result follows the machine's byte order, which is
            // low byte first on x86.
            return BitConverter.ToInt16(this.buffer, loc);
        }//protected Int16 ReadIntBig(int loc)
		  #endregion
		
		  #region Unsigned
		/// <summary>
		/// This method reads the bit values starting at the specified byte off the byte buffer.
		/// </summary>
		/// <param name="loc">Defines the bytes that start the bits to be read.</param>
		/// <returns>Returns the unsigned integer represented by the bits.</returns>
		protected UInt16 readUInt(int loc) {
			byte[] convert = new byte[2];
			convert[0] = buffer[loc+1];
			convert[1] = buffer[loc];
			return BitConverter.ToUInt16(convert, 0);
		}//protected UInt16 readUInt(int loc)

        /// <summary>
        /// This method reads the bit values starting at the specified byte off the byte buffer.
		/// Assumes Big Endian Byte Order.
        /// </summary>
        /// <param name="loc">Defines the bytes that start the bits to be read.</param>
        /// <returns>Returns the unsigned integer represented by the bits.</returns>
        //UInt16 assumes above zero; each bit starting at location doesn't yet have a very big value
        protected UInt16 ReadUIntBig(int loc) {
            return BitConverter.ToUInt16(this.buffer, loc);
        }//protected UInt16 ReadUIntBig(int loc)
		  #endregion
		#endregion
		
		#region 32 Bits
			#region Signed
		/// <summary>
		/// This method reads the bit values starting at the specified byte off the byte buffer.
		/// </summary>
		/// <param name="loc">Defines the bytes that start the bits to be read.</param>
		/// <returns>Returns the signed integer represented by the bits.</returns>
		protected Int32 readInt32(int loc) {
			byte[] convert = new byte[4];
			// The four bytes are reversed, so the first buffer byte is the most significant.
			convert[0] = buffer[loc+3];
			convert[1] = buffer[loc+2];
			convert[2] = buffer[loc+1];
			convert[3] = buffer[loc];
			return BitConverter.ToInt32(convert, 0);
		}//protected Int32 readInt32(int loc)

        /// <summary>
        /// This method reads the bit values starting at the specified byte off the byte buffer.
        /// </summary>
        /// <param name="loc">Defines the bytes that start the bits to be read.</param>
        /// <returns>Returns the signed integer represented by the bits.</returns>
        protected Int32 ReadInt32Big(int loc) {
            return BitConverter.ToInt32(this.buffer, loc);
        }//protected Int32 ReadInt32Big(int loc)
			#endregion
			
			#region Unsigned
		/// <summary>
		/// This method reads the bit values starting at the specified byte off the byte buffer.
		/// </summary>
		/// <param name="loc">Defines the bytes that start the bits to be read.</param>
		/// <returns>Returns the unsigned integer represented by the bits.</returns>
		protected UInt32 readUInt32(int loc) {
			byte[] convert = new byte[4];
			convert[0] = buffer[loc+3];
			convert[1] = buffer[loc+2];
			convert[2] = buffer[loc+1];
			convert[3] = buffer[loc];
			return BitConverter.ToUInt32(convert, 0);
		}//protected UInt32 readUInt32(int loc)

        /// <summary>
        /// This method reads the bit values starting at the specified byte off the byte buffer.
		/// Assumes Big Endian Byte Order.
        /// </summary>
        /// <param name="loc">Defines the bytes that start the bits to be read.</param>
        /// <returns>Returns the unsigned integer represented by the bits.</returns>
        protected UInt32 ReadUInt32Big(int loc) {
            return BitConverter.ToUInt32(this.buffer, loc);
        }//protected UInt32 ReadUInt32Big(int loc)
			#endregion
		#endregion
		
		#region 8 Bits
			#region Signed
		/// <summary>
		/// This method reads the single byte at that location off the byte buffer as a signed value.
		/// </summary>
		/// <param name="loc">Defining the byte to read</param>
		/// <returns>Represents the byte as a signed value, negative when its highest bit is set</returns>
		protected Int16 readInt1(int loc) { //Signed 1 byte
			BitArray bas;
			byte[] temp = new byte[1];
			temp[0] = buffer[loc];
			bas = new BitArray(temp);
			
			//if the 7th value on the byte is 0 then the value is positive so add 0s to make it a 16 bit unsigned
			//if the 7th value on the byte is 1, the value is negative add 1s until, so you can say -1
			if (!bas[7]) {
				byte[] convert = new byte[2];
				convert[0] = buffer[loc];
				return BitConverter.ToInt16(convert, 0);
			}else{
				byte[] convert = new byte[2];
				convert[0] = buffer[loc];
				convert[1] = 255;
				return BitConverter.ToInt16(convert, 0);
			}
		}//protected Int16 readInt1(int loc)
		
		/// <summary>
		/// This method reads the 3 bytes starting at that location off the byte buffer.
		/// </summary>
		/// <param name="loc">Defining the byte to start reading the three bytes</param>
		/// <returns>Represents the 3 bytes as a signed 24 bit integer</returns>
		protected Int32 readInt3(int loc) {
			// Three high-byte-first bytes. If the top bit is set, the fourth byte is filled with
			// 1s to extend the sign.
			if ((buffer[loc]>>7) == 0) { //if positive
				byte[] convert = new byte[4];
				convert[0] = buffer[loc+2];
				convert[1] = buffer[loc+1];
				convert[2] = buffer[loc];
				return BitConverter.ToInt32(convert, 0);
			}else{ //if negative
				byte[] convert = new byte[4];
				convert[0] = buffer[loc+2];
				convert[1] = buffer[loc+1];
				convert[2] = buffer[loc];
				convert[3] = 255;
				return BitConverter.ToInt32(convert, 0);
			}
        }//protected Int32 readInt3(int loc)
		  #endregion
		  #region Unsigned
		/// <summary>
		/// This method reads the single byte at that location off the byte buffer as an unsigned value.
		/// </summary>
		/// <param name="loc">Defining the byte to read</param>
		/// <returns>Represents the byte as an unsigned value</returns>
		protected UInt16 readUInt1(int loc) {
			byte[] convert = new byte[2];
			convert[0] = buffer[loc];
			return BitConverter.ToUInt16(convert, 0);
		}//protected UInt16 readUInt1(int loc)

		/// <summary>
		/// This method reads the 3 bytes starting at that location off the byte buffer.
		/// </summary>
		/// <param name="loc">Defining the byte to start reading the three bytes</param>
		/// <returns>Represents the 3 bytes as an unsigned int</returns>
		protected UInt32 readUInt3(int loc) { 
			byte[] convert = new byte[4];
			convert[0] = buffer[loc+2];
			convert[1] = buffer[loc+1];
			convert[2] = buffer[loc];
			return BitConverter.ToUInt32(convert, 0);
		}//protected UInt32 readUInt3(int loc)
		  #endregion
		#endregion
		
		#region 64 Bits
		/// <summary>
		/// Usefule for double and other 64 bit types, but I don't need double or long for anything yet
		/// </summary>
		/// <param name="loc">Defines the byte starting the 64 bytes.</param>
		/// <returns>Returns the signed integer, actually long, that is represented by the bits.</returns>
		protected Int64 readLong(int loc) {
			// The array has 9 bytes but only the first 8 are read. They are reversed so the first
			// buffer byte is the most significant.
			byte[] convert = new byte[9];
			convert[0] = buffer[loc+7];
			convert[1] = buffer[loc+6];
			convert[2] = buffer[loc+5];
			convert[3] = buffer[loc+4];
			convert[4] = buffer[loc+3];
			convert[5] = buffer[loc+2];
			convert[6] = buffer[loc+1];
			convert[7] = buffer[loc];
			return BitConverter.ToInt64(convert, 0);
		}//protected Int64 readLong(int loc)
		#endregion
		
		#region 12 Bits
		/// <summary>
		/// Apparently, EPRI uses 12 bit precision as a compression algorithm.
		/// </summary>
		/// <param name="loc">Defining the starting byte.</param>
		/// <param name="startsOnNewByte">Dictates whether the 12 bits begin on the position bit of the byte or whether it is a mid byte start</param>
		/// <returns>Unsigned short that represents the reading of the three bytes </returns>
		protected UInt16 Read12BitUIntSmall(int loc, bool startsOnNewByte) {
			//The reading is only 4 bits into the byte
			if (startsOnNewByte) {
				byte[] convert = new byte[2];
				convert[0] = buffer[loc+1];
				convert[1] = buffer[loc];
				//right shift 4 moves it 12 bits closer to the begining of the 16 bits
				return (UInt16)(BitConverter.ToUInt16(convert, 0) >> 4); //Fill with 0s from the right
			} else {
				//where new byte line up with prexisting bits
				byte[] convert = new byte[2];
				convert[0] = buffer[loc+1];
				convert[1] = buffer[loc];
				//throw away the last 4 bits to get the 12-bit value
				return (UInt16)(BitConverter.ToUInt16(convert, 0) % 4096); 
			}
		}

        /// <summary>
        /// Apparently, EPRI uses 12 bit precision as a compression algorithm.
        /// </summary>
        /// <remarks>This method Has not been proven and should be updated when a proper signed data array is found</remarks>
        /// <param name="loc">Defining the starting byte.</param>
        /// <param name="startsOnNewByte">Dictates whether the 12 bits begin on the position bit of the byte or whether it is a mid byte start</param>
        /// <returns>signed short that represents the reading of the three bytes </returns>
        protected Int16 Read12BitIntSmall(int loc, bool startsOnNewByte) {
            //The reading is only 4 bits into the byte
            if (startsOnNewByte) {
                byte[] convert = new byte[2];
                convert[0] = buffer[loc + 1];
                convert[1] = buffer[loc];
                //right shift 4 moves it 12 bits closer to the begining of the 16 bits
                return (Int16)(BitConverter.ToInt16(convert, 0) >> 4); //Fill with 0s from the right
            } else {
                //where new byte line up with prexisting bits
                if((buffer[loc] % 16)>>3 == 0) {    //if positive
                    byte[] convert = new byte[2];
                    convert[0] = buffer[loc + 1];
                    convert[1] = (byte)(buffer[loc] % 16);
                    return (Int16)(BitConverter.ToUInt16(convert, 0));
                } else {
                    byte[] convert = new byte[2];
                    convert[0] = buffer[loc + 1];
                    convert[1] = (byte)(buffer[loc] % 16 + 240);
                    return (Int16)(BitConverter.ToUInt16(convert, 0));
                }                 
            }
        }

        /// <summary>
        /// This is for the 12bit number array and allows for each two values baout one byte to be read
        /// </summary>
        /// <param name="loc">The byte the 12 bits start to be read at</param>
        /// <param name="startsOnNewByte">Whether the reading occurs at the beginning or the p[osition bit</param>
        /// <returns></returns>
        protected UInt16 Read12BitInt(int loc, bool startsOnNewByte) {
            UInt16 smallPart;
            UInt16 answer;
            //The reading is only 4 bits into the byte (2nd half byte)
            if (startsOnNewByte) {
                // Reads low byte first, keeps the low byte as it is, and divides the top nibble of
                // the second byte by 16 to bring it down to bits 8-11.
                answer = BitConverter.ToUInt16(buffer, loc); ;
                smallPart = (UInt16)(answer % 256);
                answer -= smallPart;
                answer = (ushort)(answer - (answer % 4096));
                answer /= 16;
                answer += smallPart;
                return answer;
            } else {
                //where new byte line up with prexisting bits
                byte[] convert = new byte[2];
                convert[0] = buffer[loc + 1];
                convert[1] = buffer[loc];
                //throw away the last 4 bits to get the 12-bit value
                return (ushort)(BitConverter.ToUInt16(convert, 0) % 4096);
            }
        }
        #endregion

        /// <summary>
        /// For changing the unit multipliers of a PQDIF file that have been read in.
        /// </summary>
        /// <param name="value">The 4Byte integer for the new value</param>
        /// <param name="loc">Defines the byte that the value to be written should begin at</param>
        /// <param name="numBytes">The number of bytes for writing data</param>
        public void ChangeValue(int value, int loc, int numBytes) {

            // The value is written high byte first. Its least significant byte goes to the last
            // position, and only the low numBytes bytes are written.
            loc += (numBytes - 1);
            byte[] valueAr = BitConverter.GetBytes(value);
            for (int i = 0; i < numBytes; i++) {
                buffer[loc] = valueAr[i];
                loc--;
            }


        }//public void ChangeValue(int value, int loc, int numBytes)

        /// <summary>
        /// Returns the raw bytes of the header portion of the PQDIF file.
        /// </summary>
        /// <returns>The byte buffer holding the quantity and measurement header section.</returns>
        public byte[] GetBuffer() {
            // This returns the buffer itself, not a copy, so changes made with ChangeValue show up
            // in the result.
            return buffer;
        }//public byte[] GetBuffer()
    }
}
