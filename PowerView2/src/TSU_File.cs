/*
 * Reads a binary .tsu recording. The constructor opens the file, and ReadIt walks its tagged
 * records once, storing each record's byte offset in recordIndex under a key made of the tag
 * letter and the record number. From the 27-byte E headers it sorts event numbers into sag and
 * spike lists and builds parallel start-time and channel arrays, with inrush (C) records first.
 * The getters later seek back into the still-open reader through that index, so the reader must
 * stay open until Close. Calls should not overlap, since they all move one shared stream position.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;

namespace PowerView2
{
    class TSU_File
    {
        /// <summary>
        /// Number of E records the header announces, a big-endian word at offset 139; the scan
        /// indexes no more than this.
        /// </summary>
        int numEvents;
        /// <summary>
        /// Channels per recording, from byte 37, plus one when the top bit of byte 38 is set; it
        /// fixes the W and C record size.
        /// </summary>
        int numChan;
        /// <summary>
        /// Counts filled by ReadIt: sags have typeQuadlemma 0, spikes have typeQuadlemma 1, and
        /// inrush equals the number of indexed C records.
        /// </summary>
        public int numSag;
        public int numRush;
        public int numSpike;
        List<Int64> sagAddress;
        List<Int64> inrushAddress;
        List<Int64> spikeAddress;
        /// <summary>
        /// Maps a tag letter plus record number, such as "E3" or "W12", to the boxed long byte
        /// offset where that record starts.
        /// </summary>
        System.Collections.Hashtable recordIndex;
        /// <summary>
        /// One-based E record numbers of sag and spike events in file order; GetEventNum and
        /// GetEventAtIndex index these lists from zero.
        /// </summary>
        List<int> sagNums;
        List<int> spikeNums;

        /// <summary>
        /// Records of each tag the scan actually indexed.
        /// </summary>
        int numE;
        int numW;
        int numC;
        /// <summary>
        /// Byte size of a W or C record: a 27-byte header plus numChan*64*60 bytes, so 3 channels
        /// give 27 + 11520 = 11547.
        /// </summary>
        int wlength;

        /// <summary>
        /// Kept open for the object's lifetime; every read seeks it to an absolute offset first.
        /// </summary>
        BinaryReader br;
        //Read in .tsu file

        double[] startTimes;
        /// <summary>
        /// Parallel to startTimes with the same layout; holds the channel of each event.
        /// </summary>
        float[] eventChannels;

        public TSU_File(string path)
        {
            // FileShare.ReadWrite lets other processes keep the file open for writing while it is
            // read here.
            br = new BinaryReader(new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite));
            ReadIt();

        }

        /// <summary>
        /// Returns thresholds from the header. Type 0 gives eight slots: words at 149, 153 and 157
        /// fill slots 0–2, and words at 151, 155 and 159 fill slots 4–6. Each is taken as
        /// thousandths of the period word at 135, so period 100 and raw 500 give 50; slots 3 and 7
        /// stay zero. Type 1 puts the raw word at 161 in slot 0 of a two-element array, and any
        /// other type uses the word at 163.
        /// </summary>
        public double[] GetEventLimits(int type)
        {
            double[] limits;

            if (type == 0)
            {
                double period = readInt(135);
                limits = new double[8];
                limits[0] = ((double)readInt(149) / 1000.0) * period;
                limits[1] = ((double)readInt(153) / 1000.0) * period;
                limits[2] = ((double)readInt(157) / 1000.0) * period;
                limits[3] = 0;

                limits[4] = ((double)readInt(151) / 1000.0) * period;
                limits[5] = ((double)readInt(155) / 1000.0) * period;
                limits[6] = ((double)readInt(159) / 1000.0) * period ;
                
            }
            else if (type == 1)
            {
                limits = new double[2];
                limits[0] = readInt(161);
            }
            else
            {
                limits = new double[2];
                limits[0] = readInt(163);
            }
            return limits;
        }

        public void Close()
        {
            // Closing the reader also closes its FileStream, so no getter works afterwards.
            br.Close();
        }

        private void ReadIt()
        {

            //Read whole file to get initial index

            recordIndex = new System.Collections.Hashtable();
            numEvents = readInt(139);
            // Header counts of W and C records; the scan stops at a tag once its count is used up.
            int numW1 = readInt(141);
            int numC1 = readInt(196);

            //get number of channels
            numChan = readInt1(37);

            uint wordSize = readUInt1(38);
            // A byte fits in 8 bits, so shifting right by 7 leaves only its top bit.
            if (wordSize >> 7 == 1)
            {
                numChan++;
            }

            // getting pointer locations

            wlength = 27 + numChan * 64 * 60;
            // Records start after a 256-byte header. Each begins with a tag byte, 69, 87 or 67
            // (ASCII E, W, C), followed by its big-endian record number. E records are 27 bytes
            // long and W and C records are wlength bytes. Any other tag, or a tag whose count is
            // used up, ends the scan.
            long ptr = 256;
            while (ptr < br.BaseStream.Length)
            {
                int temp = readInt1((int)ptr);
                if (temp == 69)
                {
                    if (numE < numEvents)
                    {
                        numE++;
                        // Hashtable.Add throws if two records of one tag carry the same number.
                        recordIndex.Add("E" + readInt(ptr + 1), ptr);
                        ptr = ptr + 27;
                    }
                    else
                    {
                        break;
                    }
                    
                }
                else if (temp == 87)
                {
                    if (numW < numW1)
                    {
                        numW++;
                        recordIndex.Add("W" + readInt(ptr + 1), ptr);
                        ptr = ptr + wlength;
                    }
                    else
                    {
                        break;
                    }
                    
                }
                else if (temp == 67)
                {
                    if (numC < numC1)
                    {
                        numC++;
                        recordIndex.Add("C" + readInt(ptr + 1), ptr);
                        ptr = ptr + wlength;
                    }
                    else
                    {
                        break;
                    }

                }
                else
                {
                    break;
                }
                

            }

            byte[] buffer = new byte[27];

            sagNums = new List<int>();
            spikeNums = new List<int>();
            DateTime ole = new DateTime(1899, 12, 30);
            // This first pass only counts sags and spikes so the arrays can be sized. It expects E
            // records numbered 1 to numE, because a missing key makes the unboxing cast throw.
            for (int i = 1; i <= numE; i++)
            {
                br.BaseStream.Seek((long)recordIndex["E" + i.ToString()], SeekOrigin.Begin);
                br.Read(buffer, 0, 27);
                PowerPro_E_Record PE = new PowerPro_E_Record(buffer);
                if ((int)PE.typeQuadlemma == 0)
                {
                    numSag++;
                    sagNums.Add(i);
                }
                else if ((int)PE.typeQuadlemma == 1)
                {
                    numSpike++;
                    spikeNums.Add(i);
                }
            }

            numRush = numC;
            // Layout: [0] holds numRush, then the inrush times, then numSpike, then the spike
            // times, then numSag, then the sag times. With 2 inrush, 1 spike and 3 sag events, the
            // length is 9: [0]=2, [1..2] inrush, [3]=1, [4] spike, [5]=3, [6..8] sags.
            startTimes = new double[numRush + numSag + numSpike + 3];
            startTimes[0] = numRush;
            startTimes[numRush + 1] = numSpike;
            startTimes[numSpike + numRush + 2] = numSag;
            
            eventChannels = new float[numRush + numSag + numSpike + 3];
            eventChannels[0] = numRush;
            eventChannels[numRush + 1] = numSpike;
            eventChannels[numSpike + numRush + 2] = numSag;

            int sagCount = 1;
            int spikeCount = 1;
            for (int i = 1; i <= numE; i++)
            {
                br.BaseStream.Seek((long)recordIndex["E" + i.ToString()], SeekOrigin.Begin);
                br.Read(buffer, 0, 27);
                PowerPro_E_Record PE = new PowerPro_E_Record(buffer);
                if ((int)PE.typeQuadlemma == 0)
                {
                    
                    // Start time as days since 30 Dec 1899, the OLE Automation date scale.
                    startTimes[sagCount + numRush + numSpike + 2] = (PE.start - ole).TotalDays;
                    if (PE.over == true)
                    {
                        // A sag with its over flag set stores its channel times 10, so channel 2
                        // becomes 20.
                        eventChannels[sagCount + numRush + numSpike + 2] = PE.channel*10;
                    }
                    else
                    {
                        eventChannels[sagCount + numRush + numSpike + 2] = PE.channel;
                    }
                    
                    sagCount++;
                }
                else if ((int)PE.typeQuadlemma == 1)
                {
                    
                    startTimes[spikeCount + numRush + 1] = (PE.start - ole).TotalDays;
                    eventChannels[spikeCount + numRush + 1] = PE.channel;
                    spikeCount++;
                }
            }
            // C records share the 27-byte header layout, so they are parsed as E records; their
            // times fill slots 1 to numRush.
            for (int i = 1; i <= numC; i++)
            {
                br.BaseStream.Seek((long)recordIndex["C" + i.ToString()], SeekOrigin.Begin);
                br.Read(buffer, 0, 27);
                PowerPro_E_Record PE = new PowerPro_E_Record(buffer);
                startTimes[i] = (PE.start - ole).TotalDays;
                eventChannels[i] = PE.channel;
            }
            

        }

        /// <summary>
        /// Turns a zero-based position in the sag list (type 0) or spike list (type 1) into an E
        /// record number; any other type gives -1.
        /// </summary>
        public int GetEventNum(int type, int index)
        {
            if (type == 0)
            {
                return sagNums[index];
            }
            else if (type == 1)
            {
                return spikeNums[index];
            }

            return -1;
        }

        public double[] GetEventStartTimes()
        {
            // Returns a copy, so callers cannot change the stored times.
            double[] output = new double[startTimes.Length];
            Array.Copy(startTimes, output, output.Length);
            return output;
        }
        public float[] GetEventChannels()
        {
            // Returns the stored array itself, so a caller's changes are visible to later callers.
            return eventChannels;
        }


        /// <summary>
        /// Reads a big-endian unsigned 16-bit word. The byte at loc+1 is read first as the low
        /// byte; seeking back two from loc+2 then reads the byte at loc as the high byte. Bytes
        /// 0x01 0x2C give 300.
        /// </summary>
        private int readInt(Int64 loc)
        {
            br.BaseStream.Seek(loc + 1, SeekOrigin.Begin);
            int val = (int)br.ReadByte();
            br.BaseStream.Seek(-2, SeekOrigin.Current);
            val = val + (int)br.ReadByte() * 256;
            return val;
        }

        private int readInt1(Int64 loc)
        {
            br.BaseStream.Seek(loc, SeekOrigin.Begin);
            return (int)br.ReadByte();
        }

        private UInt32 readUInt1(Int64 loc)
        {
            br.BaseStream.Seek(loc, SeekOrigin.Begin);
            return (UInt32)br.ReadByte();
        }

        /// <summary>
        /// Decodes a signed 12-bit value from two bytes. When it starts on a new byte, the swapped
        /// bytes read as big-endian on a little-endian machine, and the arithmetic shift by 4 keeps
        /// the top 12 bits with their sign: 0xFF 0xF0 gives -16, then -1.
        /// </summary>
        protected Int16 Read12BitIntSmall(Int64 loc, bool startsOnNewByte)
        {
        	//fetch 2 bytes, and convert it starting in the middle (the last 4 bits of byte 1)
        	byte[] buffer2 = new byte[2];
            br.BaseStream.Seek(loc,SeekOrigin.Begin);
            br.Read(buffer2,0,2);
            
            if(startsOnNewByte)
            {
            	byte[] buffer3 = new byte[2];
            	buffer3[0] = buffer2[1];
            	buffer3[1] = buffer2[0];
            	Int16 val = (Int16)BitConverter.ToInt16(buffer3, 0);
            	
            	return (Int16)(val >> 4);
            }
            else if(buffer2[0] % 16 >> 3 == 0 )//Ignoring the high 4 bits of the first byte, check the sign bit of the 12-bit value
            {
            	byte[] buffer3 = new byte[2];
            	buffer3[0] = buffer2[1];
            	buffer3[1] = (byte)(buffer2[0] % 16);//Ignoring the high 4 bits of the first byte
            	UInt16 val = (UInt16)BitConverter.ToUInt16(buffer3,0);
            	
            	return (Int16)val;
            }
            
        	byte[] buffer4 = new byte[2];
        	buffer4[0] = buffer2[1];
        	// Adding 240 fills the high nibble with ones to sign-extend a negative value: bytes
        	// 0x0F 0xFF become 0xFFFF, which casts to -1.
        	buffer4[1] = (byte)((buffer2[0] % 16) + 240);//Ignoring the high 4 bits of the first byte
        	UInt16 val2 = (UInt16)BitConverter.ToUInt16(buffer4,0);
            	
            return (Int16)val2;
            
        }

        /// <summary>
        /// Builds one buffer: the 27-byte event header, then the linked W record. For type 2
        /// (inrush) the C data is appended after that. Types 0 and 1 take a zero-based position in
        /// the sag or spike list, while type 2 takes a C record number.
        /// </summary>
        public byte[] GetEventAtIndex(int eventNum, int eventType)
        {
            byte[] outputBuffer = new byte[wlength + 27];
            if (eventType == 0)
            {
                br.BaseStream.Seek((long)recordIndex["E"+ sagNums[eventNum]], SeekOrigin.Begin);
            }
            else if (eventType == 1)
            {
                br.BaseStream.Seek((long)recordIndex["E" + spikeNums[eventNum]], SeekOrigin.Begin);
            }
            else
            {
                try
                {
                    outputBuffer = new byte[wlength * 2 + 27];
                    br.BaseStream.Seek((long)recordIndex["C" + eventNum], SeekOrigin.Begin);
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message + Environment.NewLine + eventNum.ToString());
                }
                
            }

            br.Read(outputBuffer, 0, 27);
            // Header bytes 25 and 26 hold, big-endian, the number of the W record with this
            // event's waveform.
            int event25 = outputBuffer[25];
            int event26 = outputBuffer[26];
            int curEvent = (int)event25 * 256 + (int)event26;
            
            br.BaseStream.Seek((long)recordIndex["W" + curEvent], SeekOrigin.Begin);
            // The whole W record, its own header included, lands right after the 27-byte event
            // header.
            br.Read(outputBuffer, 27, wlength);
            if (eventType == 2)
            {
                // For inrush, wlength bytes read from 27 bytes into the C record follow the W
                // data.
                br.BaseStream.Seek((long)recordIndex["C" + eventNum]+27, SeekOrigin.Begin);
                br.Read(outputBuffer, wlength + 27, wlength);
            }
           
            return outputBuffer;
        }

        public byte[] GetCurrentInrushByEventNum(int eventNum)
        {
            // Same layout as GetEventAtIndex type 2, keyed directly by C record number.
            byte[] outputBuffer = new byte[wlength * 2 + 27];

            br.BaseStream.Seek((long)recordIndex["C" + eventNum], SeekOrigin.Begin);
            br.Read(outputBuffer, 0, 27);
            int event25 = outputBuffer[25];
            int event26 = outputBuffer[26];
            int curEvent = (int)event25 * 256 + (int)event26;
            br.BaseStream.Seek((long)recordIndex["W" + curEvent], SeekOrigin.Begin);
            br.Read(outputBuffer, 27, wlength);

            br.BaseStream.Seek((long)recordIndex["C" + eventNum]+27, SeekOrigin.Begin);
            br.Read(outputBuffer, wlength + 27, wlength);

            return outputBuffer;
        }

        /// <summary>
        /// Keyed by E record number rather than list position; returns the header plus the W
        /// record.
        /// </summary>
        public byte[] GetEventByEventNum(int eventNum)
        {
            byte[] outputBuffer = new byte[wlength + 27];

            br.BaseStream.Seek((long)recordIndex["E" + eventNum], SeekOrigin.Begin);
            br.Read(outputBuffer, 0, 27);
            int event25 = outputBuffer[25];
            int event26 = outputBuffer[26];
            int curEvent = (int)event25 * 256 + (int)event26;
            br.BaseStream.Seek((long)recordIndex["W" + curEvent], SeekOrigin.Begin);
            br.Read(outputBuffer, 27, wlength);

            return outputBuffer;

        }

        public string GetEventInfo(int eventNum)
        {
            byte[] outputBuffer = new byte[wlength + 27];

            br.BaseStream.Seek((long)recordIndex["E" + eventNum], SeekOrigin.Begin);
            br.Read(outputBuffer, 0, 27);
            PowerPro_E_Record PE = new PowerPro_E_Record(outputBuffer);
            // Joins "#", the event number, the type and the start time as yyyy/MM/dd HH:mm:ss,
            // separated by spaces.
            string val = "#" + PE.eventNum.ToString() + " " + PE.type + " " + PE.start.ToString("yyyy/MM/dd HH:mm:ss");

            return val;
        }

        public string GetInrushInfo(int eventNum)
        {
            byte[] outputBuffer = new byte[wlength + 27];

            // Same text format as GetEventInfo, read from the C record with this number.
            br.BaseStream.Seek((long)recordIndex["C" + eventNum], SeekOrigin.Begin);
            br.Read(outputBuffer, 0, 27);
            PowerPro_E_Record PE = new PowerPro_E_Record(outputBuffer);
            string val = "#" + PE.eventNum.ToString() + " " + PE.type + " " + PE.start.ToString("yyyy/MM/dd HH:mm:ss");

            return val;
        }

    }
}
