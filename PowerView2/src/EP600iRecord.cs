using System;
using System.Linq;

namespace PowerView2
{
	/*!
	 * Used to separate each Record from a broadcast stream.  Contains methods used to parse the record.
	 */
	class EP600iRecord : Record
	{
		/// <summary>
		/// The byte 218 value that currScale was last computed from.
		/// </summary>
		private byte scaleByte;
		private float currScale;
		/*!
		 * \param data - Bytes of the record.
		 */
		public EP600iRecord(byte[] data)
		{
			// 0x10 lies outside codes 1 to 12, so getScaleFactor would give the same 1.0 that
			// currScale starts with.
			scaleByte = 0x10;
			buffer = data;
			currScale = 1.0f;
		}

		#region EP600
		/*!
		 * Reads an aritmetical mean value (RMS) for the voltage record.
		 * \param vScale - The appropriate volatage scale which is derived from the meters current measureing range setting. 
		 * \param numChannels Number of measuring channels
		 */
		public override float[] ReadACVoltage(float vScale, int numChannels, float unused)
		{
			// Channel n takes three 16-bit fields from byte 6*(n-1); the second field lands in
			// slot 2 and the third in slot 1. The unused parameter is ignored.
			float[] voltages = new float[numChannels*3];
			voltages[0] = ReadIntBig(0) * vScale;
			voltages[2] = ReadIntBig(2) * vScale;
			voltages[1] = ReadIntBig(4) * vScale;
			if (numChannels > 1)
			{
				voltages[3] = ReadIntBig(6) * vScale;
				voltages[5] = ReadIntBig(8) * vScale;
				voltages[4] = ReadIntBig(10) * vScale;
				if (numChannels > 2)
				{
					voltages[6] = ReadIntBig(12) * vScale;
					voltages[8] = ReadIntBig(14) * vScale;
					voltages[7] = ReadIntBig(16) * vScale;
				}
			}
			return voltages;
		}

		/*!
		 * Reads an arithmetical mean value (RMS) for the current record.
		 * \param iScale - The appropriate current scale which is derived from the meters current measureing range setting. 
		 */
		public override float[] ReadACCurrent(float iScale, int numChannels, float unused)
		{
			float[] tempa = new float[numChannels * 3];
			// Currents are 32-bit values in hundredths, so raw 1234 reads as 12.34. The third
			// channel sits at 194, apart from the first two, and the second and third fields swap
			// slots as with voltages.
			tempa[0] = ((float)ReadUInt32Big(18) / 100);
			tempa[1] = ((float)ReadUInt32Big(26) / 100);
			tempa[2] = ((float)ReadUInt32Big(22) / 100);
			if (numChannels > 1)
			{
				tempa[3] = ((float)ReadUInt32Big(30) / 100);
				tempa[4] = ((float)ReadUInt32Big(38) / 100);
				tempa[5] = ((float)ReadUInt32Big(34) / 100);
				if (numChannels > 2)
				{
					tempa[6] = ((float)ReadUInt32Big(194) / 100);
					tempa[7] = ((float)ReadUInt32Big(202) / 100);
					tempa[8] = ((float)ReadUInt32Big(198) / 100);
				}
			}
			return tempa;
		}

		/*!
		 * Reads an aritmetical mean value (RMS) for the line to line voltage record.
		 * \param vScale - The appropriate volatage scale which is derived from the meters current measureing range setting. 
		 */
		public override float[] ReadLLVoltage(float vScale)
		{
			// Always returns nine values whatever the channel count, with the same slot swap as
			// ReadACVoltage.
			float[] tempa = new float[9];
			tempa[0] = ReadIntBig(128) * vScale;
			tempa[1] = ReadIntBig(132) * vScale;
			tempa[2] = ReadIntBig(130) * vScale;

			tempa[3] = ReadIntBig(134) * vScale;
			tempa[4] = ReadIntBig(138) * vScale;
			tempa[5] = ReadIntBig(136) * vScale;

			tempa[6] = ReadIntBig(140) * vScale;
			tempa[7] = ReadIntBig(144) * vScale;
			tempa[8] = ReadIntBig(142) * vScale;
			return tempa;
		}

		/*!
		 * Reads a current total harmonic distortion record.
		 * \param numChannels - Number of Channels
		 */
		public override float[] ReadTHDI(int numChannels)
		{
			// Values are in tenths, so raw 253 reads as 25.3. Current and voltage THD fields
			// interleave in 12-byte channel blocks starting at 146.
			float[] tempa = new float[numChannels * 3];
			tempa[0] = (float)ReadUIntBig(152) / 10;
			tempa[1] = (float)ReadUIntBig(156) / 10;
			tempa[2] = (float)ReadUIntBig(154) / 10;
			if (numChannels > 1)
			{
				tempa[3] = (float)ReadUIntBig(164) / 10;
				tempa[4] = (float)ReadUIntBig(168) / 10;
				tempa[5] = (float)ReadUIntBig(166) / 10;
				if (numChannels > 2)
				{
					tempa[6] = (float)ReadUIntBig(176) / 10;
					tempa[7] = (float)ReadUIntBig(180) / 10;
					tempa[8] = (float)ReadUIntBig(178) / 10;
				}
			}
			return tempa;
		}

		/*!
		 * Reads a voltage total harmonic distortion record.
		 * \param numChannels - Number of Channels
		 */
		public override float[] ReadTHDV(int numChannels)
		{
			float[] tempa = new float[numChannels * 3];
			tempa[0] = (float)ReadUIntBig(146) / 10;
			tempa[1] = (float)ReadUIntBig(150) / 10;
			tempa[2] = (float)ReadUIntBig(148) / 10;
			if (numChannels > 1)
			{
				tempa[3] = (float)ReadUIntBig(158) / 10;
				tempa[4] = (float)ReadUIntBig(162) / 10;
				tempa[5] = (float)ReadUIntBig(160) / 10;
				if (numChannels > 2)
				{
					tempa[6] = (float)ReadUIntBig(170) / 10;
					tempa[7] = (float)ReadUIntBig(174) / 10;
					tempa[8] = (float)ReadUIntBig(172) / 10;
				}
			}
			return tempa;
		}

		/*!
		 * Reads a active power record.
		 * \param scale - 1.0f
		 * \param numChan - Number of channels
		 */
		public override float[] ReadAPower(float scale, int numChan)
		{
			// The last slot always ends up as the sum of the phases read, overwriting any phase
			// there: numChan 4 gives three phases and their total, numChan 3 two and their total,
			// numChan 1 or 2 one phase repeated as total. Raw thousandths, so 1500 reads as 1.5;
			// scale is not used.
			float[] tempa = new float[numChan];
			tempa[0] = (float)(ReadInt32Big(60)) / 1000;
			float total = tempa[0];
			if (numChan > 2)
			{
				tempa[1] = (float)(ReadInt32Big(64)) / 1000;
				total += tempa[1];
				if (numChan > 3)
				{
					tempa[2] = (float)(ReadInt32Big(68)) / 1000;
					total += tempa[2];
				}
			}
			tempa[numChan - 1] = total;
			return tempa;
		}

		/*!
		 * Reads a reactive power record.
		 * \param scale - 1.0f
		 * \param numChan - Number of channels
		 */
		public override float[] ReadRPower(float scale, int numChan)
		{
			float[] tempa = new float[numChan];
			tempa[0] = (float)(ReadInt32Big(48)) / 1000;
			float total = tempa[0];
			if (numChan > 2)
			{
				tempa[1] = (float)(ReadInt32Big(52)) / 1000;
				total += tempa[1];
				if (numChan > 3)
				{
					tempa[2] = (float)(ReadInt32Big(56)) / 1000;
					total += tempa[2];
				}
			}
			tempa[numChan - 1] = total;
			return tempa;
		}

		/*!
		 * Reads a power factor record.
		 * \param powScale - 1.0f
		 * \param numChan - Number of channels
		 */
		public override float[] ReadPowerFactor(float powScale, int numChan)
		{
			float[] tempa = new float[numChan];
			float pf ;

			float[] RP = ReadRPower(powScale,numChan);
			float[] AP = ReadAPower(powScale, numChan);
			
			for(int i = 0; i < numChan; i++)
			{
				// Raw values centre on 1000: 1250 gives 0.25, 800 gives -0.2, and exactly 1000
				// gives 0.
				pf = ReadIntBig(84 + i*2);
				if(pf>1000)
				{
					tempa[i]= 1.0f - (2.0f - pf/1000);
				}
				else if(pf<1000)
				{
					tempa[i] = -1.0f * (1.0f - pf/1000);
				}
				else
				{
					tempa[i] = 0.0f;
				}
			}
			if(numChan > 1)
			{
				float temp = 0.0f;
				// The total takes the sign of the sum of |AP²-RP²| over the phases, each term
				// negated where that phase's factor is negative; the total slot is excluded.
				for(int n = 0; n < RP.Length - 1; n++)
				{
					float k = (float)Math.Abs(AP[n]*AP[n] - RP[n] * RP[n]);
					if((float)tempa[n]< 0)
						k = k * -1.0f;
					temp = temp + k;//each PF squared minus. #1 squared + #2 + #3 squared
				}
				if(temp<0)
					temp = -1.0f;
				else
					temp = 1.0f;
				// A zero total active power makes this ratio infinite or NaN; the check below then
				// replaces it with 0.
				tempa[tempa.Length - 1] = (1 - Math.Abs(RP.Last()/AP.Last()))* temp;
			}
			// Applies for any channel count, including one channel where the last slot is the only
			// reading.
			if (AP.Last() < 0.05f)
				tempa[tempa.Length - 1] = 0.0f;
			return tempa;
		}

		/*!
		 * Reads an unbalance voltage record.
		 */
		public override float[] ReadUnbalV()
		{
			float[] tempa = new float[3];
			tempa[0] = (float)ReadUIntBig(182) / 10;
			tempa[1] = (float)ReadUIntBig(184) / 10;
			tempa[2] = (float)ReadUIntBig(186) / 10;
			return tempa;
		}

		/*!
		 * Reads an unbalance current record.
		 */
		public override float[] ReadUnbalI()
		{
			float[] tempa = new float[3];
			tempa[0] = (float)ReadUIntBig(188) / 10;
			tempa[1] = (float)ReadUIntBig(190) / 10;
			tempa[2] = (float)ReadUIntBig(192) / 10;
			return tempa;
		}

		/*!
		 * Reads an frequency record.
		 * \param unused - No use for it, just for overrwite
		 */
		public override float[] ReadFrequency(float unused)
		{
			float[] tempa = new float[3];
			// Result is 1/(raw × 0.0000005), so raw 40000 reads as 50 and raw 0 gives infinity.
			// The field at 42 goes to slot 2, 44 to slot 0 and 46 to slot 1.
			tempa[2] = 1 / ((float)ReadUIntBig(42) * 0.0000005f);
			tempa[0] = 1 / ((float)ReadUIntBig(44) * 0.0000005f);
			tempa[1] = 1 / ((float)ReadUIntBig(46) * 0.0000005f);
			return tempa;
		}

		/*!
		 * Reads a voltage wave record.
		 * \param vScale - The appropriate volatage scale which is derived from the meters current measureing range setting. 
		 * \param numWave - Number of the wave record to return. 0-7, more for V4
		 * \param ch - The channel out of 4 available
		 * \param factorRoot2 - When false, the scale is divided by the square root of 2
		 * \param samples - NOT_USED
		 */
		public override float[] ReadWaveVoltage(float vScale, int numWave, int ch, bool factorRoot2, int samples)
		{
			// Samples are 12 bits, two per three bytes, so 32 samples take 48 bytes; each
			// channel's 96-byte block holds voltage samples first and current samples second (224
			// and 272 for channel 1). ch is 1-based; numWave and samples are not used.
			float[] tempa = new float[32];
			ch = ch -1;
			int offset = 224 + ch*96;// ch = 1, 224	//ch = 2, 320	//ch = 3, 416
			bool odd = true;
			float sqrt2 = (float)Math.Sqrt(2);
			vScale = vScale * 16;
			if(!factorRoot2)
			{
				vScale = vScale / sqrt2;
			}
			for (int i = 0; i < 32; i++)
			{
				// 2048 reads as zero. Adding i plus one extra step every second sample reads byte
				// pairs (o, o+1), (o+3, o+4) and so on.
				tempa[i] = (float)(Read12BitInt((offset + i),odd) - 2048) * vScale;
				if ((i + 1) % 2 == 0)
				{
					offset = offset + 1;
				}
				odd = !odd;
			}
			return tempa;
		}

		/*!
		 * Reads a Line to Line voltage wave record.
		 * \param vScale - The appropriate volatage scale which is derived from the meters current measureing range setting. 
		 * \param numWave - Number of the wave record to return
		 * \param ch1 - The channel out of 4 available
		 * \param ch2 - The channel out of 4 available
		 * \param factorRoot2 - When false, the scale is divided by the square root of 2
		 * \param samplesPerCycle - NOT_USED
		 */
		public override float[] ReadWaveLLVoltage(float vScale, int numWave, int ch1, int ch2, bool factorRoot2, int samplesPerCycle)
		{
			float[] tempa = new float[32];
			ch1 = ch1 - 1;
			ch2 = ch2 - 1;
			//ch = 1, 224	//ch = 2, 320	//ch = 3, 416
			int offset1 = 224 + ch1 * 96;
			int offset2 = 224 + ch2 * 96;
			bool odd = true;
			float sqrt2 = (float)Math.Sqrt(2);
			vScale = vScale * 16;
			if (!factorRoot2)
			{
				vScale = vScale / sqrt2;
			}
			for (int i = 0; i < 32; i++)
			{
				// The 2048 offsets cancel in the difference, which is scaled only afterwards.
				tempa[i] = (Read12BitInt((offset1 + i), odd) - 2048) - (Read12BitInt((offset2 + i), odd) - 2048);
				tempa[i] = tempa[i] * vScale;
				if ((i + 1) % 2 == 0)
				{
					offset1 = offset1 + 1;
					offset2 = offset2 + 1;
				}
				odd = !odd;
			}
			return tempa;
		}

		/*!
		 * Reads a current wave record.
		 * \param iScale - The appropriate current scale which is derived from the meters current measureing range setting. 
		 * \param numWave - Number of the wave record to return
		 * \param ch - The channel out of 4 available
		 * \param factorRoot2 - When false, the scale is divided by the square root of 2
		 * \param samples - NOT_USED
		 */
		public override float[] ReadWaveCurrent(float iScale, int numWave, int ch, bool factorRoot2, int samples)
		{
			float[] tempa = new float[32];
			ch = ch - 1;
			float sqrt2 = (float)Math.Sqrt(2);
			int offset = 272 + ch * 96;//ch=1:272		ch=2:368		ch=3:464	
			bool odd = true;
			// The scale comes from byte 218 via getScaleFactor, not from iScale, and is recomputed
			// only when that byte changes. The √2 division happens only on recompute, so later
			// calls with the same byte reuse it whatever factorRoot2 is.
			if(buffer[218]!=scaleByte)
			{
				scaleByte = buffer[218]; 
				currScale = getScaleFactor(scaleByte);
				if (!factorRoot2)
				{
					currScale = currScale / sqrt2;
				}
			}
			for (int i = 0; i < 32;i++ )
			{
				tempa[i] = (Read12BitInt((offset + i), odd) - 2048) * currScale;
				odd = !odd;
				if((i+1)%2 == 0)
				{
					offset++;
				}
			}
			return tempa;
		}

		/// <summary>
		/// Codes 1 to 12 map to fixed factors; any other code gives 1.0.
		/// </summary>
		private float getScaleFactor(int scale)
		{
			float scaleFact = 1.0f;
			if(scale == 1)
			{
				scaleFact = 0.01f;
			}
			else if(scale == 2)
			{
				scaleFact = 0.1f;
			}
			else if(scale == 3)
			{
				scaleFact = 0.2f;
			}
			else if (scale == 4)
			{
				scaleFact = 0.3f;
			}
			else if (scale == 5)
			{
				scaleFact = 1.0f;
			}
			else if (scale == 6)
			{
				scaleFact = 3.0f;
			}
			else if (scale == 7)
			{
				scaleFact = 0.3f;
			}
			else if (scale == 8)
			{
				scaleFact = 1.0f;
			}
			else if (scale == 9)
			{
				scaleFact = 3.0f;
			}
			else if (scale == 10)
			{
				scaleFact = 0.02f;
			}
			else if (scale == 11)
			{
				scaleFact = 0.2f;
			}
			else if (scale == 12)
			{
				scaleFact = 2.0f;
			}
			return scaleFact;
		}

		/*!
		 * Returns the largest voltage reading among the channels.
		 * \param ch - The channel out of 4 available
		 */
		public override short ReadMaxVoltage(int ch)
		{
			// Compares raw, unscaled values at 2, 8 and 14, the fields ReadACVoltage puts in slots
			// 2, 5 and 8.
			short max = ReadIntBig(2);
			if (ch > 1)
			{
				short temp = ReadIntBig(8);
				if (max < temp)
					max = temp;
				if (ch > 2)
				{
					temp = ReadIntBig(14);
					if (max < temp)
						max = temp;
				}
			}
			return max;
		}

		/*!
		 * Returns the largest current reading among the channels.
		 * \param numChannels - Number of Channels
		 */
		public override uint ReadMaxCurrent(int numChannels)
		{
			// Compares raw values, not divided by 100, from the fields ReadACCurrent puts in slots
			// 2, 5 and 8.
			uint max = ReadUInt32Big(22);
			if (numChannels > 1)
			{
				uint temp = ReadUInt32Big(34);
				if (max < temp)
					max = temp;
				if (numChannels > 2)
				{
					temp = ReadUInt32Big(198);
					if (max < temp)
						max = temp;
				}
			}
			return max;
		}

		/*!
		 * Returns the largest line to line voltage reading among the channels.
		 * \param ch - The channel out of 4 available
		 */
		public override short ReadMaxLLVoltage(int ch)
		{
			// Compares raw values from the fields ReadLLVoltage puts in slots 2, 5 and 8.
			short max = ReadIntBig(130);
			if (ch > 1)
			{
				short temp = ReadIntBig(136);
				if (max < temp)
					max = temp;
				if (ch > 2)
				{
					temp = ReadIntBig(142);
					if (max < temp)
						max = temp;
				}
			}
			return max;
		}

		/*!
		 * Calculates just the fundamental part of a wave record.
		 */
		public override float[] GetFundamental(int numWave, bool volt, int numChan, double[] sinThis, float scale, float scale4, int harm, int samplesPerCycle)
		{
            // Correlates 32 samples per channel with sine and cosine of harm times each angle in
            // sinThis, which needs at least 32 entries. If those angles span one cycle evenly,
            // dividing by 16 (32/2) gives that harmonic's amplitude; waves are read with
            // factorRoot2 false, so it comes out divided by √2. Channel 4 uses scale4;
            // samplesPerCycle is not used.
            int samplesToUse = 32; 
			int divider = 16;
				
			double a1Sum = 0, b1Sum = 0, a2Sum = 0, b2Sum = 0, a3Sum = 0, b3Sum = 0, a4Sum = 0, b4Sum = 0;
			float[] fundamentals = new float[0]; //Dummy to avoid compiler error
            // Channels not read stay all zero, so their sums stay zero.
            float[] ch1wave = new float[256];
            float[] ch2wave = new float[256];
            float[] ch3wave = new float[256];
            float[] ch4wave = new float[256];

		if (volt)
		{
			ch1wave = ReadWaveVoltage(scale, numWave, 1, false, 32);
			if (numChan > 1)
			{
				ch2wave = ReadWaveVoltage(scale, numWave, 2, false, 32);	
				if (numChan > 2)
				{
					ch3wave = ReadWaveVoltage(scale, numWave, 3, false, 32);
				}
			}
			if (numChan > 3)
                ch4wave = ReadWaveVoltage(scale4, numWave, 4, false, 32);
			fundamentals = new float[numChan];
		}
		else
		{
		    ch1wave = ReadWaveCurrent(scale, numWave, 1, false, 32);
			if (numChan > 1)
			{
				ch2wave = ReadWaveCurrent(scale, numWave, 2, false, 32);	
				if (numChan > 2)
				{
					ch3wave = ReadWaveCurrent(scale, numWave, 3, false, 32);
				}
			}
            if (numChan > 3)
                ch4wave = ReadWaveCurrent(scale4, numWave, 4, false, 32);
		    fundamentals = new float[numChan];
		}

		 int fundLength = fundamentals.Length;
            a1Sum = 0;
			b1Sum = 0;
			a3Sum = 0;
			b3Sum = 0;
			a2Sum = 0;
			b2Sum = 0;
			a4Sum = 0;
			b4Sum = 0;

			for (int i = 0; i < samplesToUse; i++)
			{
				double sinTemp = Math.Sin(harm*sinThis[i]);
				double cosTemp = Math.Cos(harm*sinThis[i]);
				a1Sum = a1Sum + ch1wave[i] * sinTemp;
				b1Sum = b1Sum + ch1wave[i] *cosTemp;

			    if (fundLength > 1)
			    {
			        a2Sum = a2Sum + ch2wave[i]*sinTemp;
			        b2Sum = b2Sum + ch2wave[i]*cosTemp;

			        if (numChan > 2)
			        {
			            a3Sum = a3Sum + ch3wave[i]*sinTemp;
			            b3Sum = b3Sum + ch3wave[i]*cosTemp;
			        }
			    }
			    if (numChan > 3)
			    {
			        a4Sum = a4Sum + ch4wave[i]*sinTemp;
			        b4Sum = b4Sum + ch4wave[i]*cosTemp;
			    }
			}

			a1Sum = a1Sum / divider;
			b1Sum = b1Sum / divider;
			double d1 = a1Sum * a1Sum + b1Sum * b1Sum;
			fundamentals[0] = (float)Math.Sqrt(d1);
			if (fundLength > 1)
			{
			    a2Sum = a2Sum/divider;
			    b2Sum = b2Sum/divider;
			    double d2 = a2Sum*a2Sum + b2Sum*b2Sum;
			    fundamentals[1] = (float) Math.Sqrt(d2);

			    if (fundLength > 2)
			    {
			        a3Sum = a3Sum/divider;
			        b3Sum = b3Sum/divider;
			        double d3 = a3Sum*a3Sum + b3Sum*b3Sum;
			        fundamentals[2] = (float) Math.Sqrt(d3);
			    }
			}
		    if (fundLength > 3)
		    {
		        a4Sum = a4Sum/divider;
		        b4Sum = b4Sum/divider;
		        double d4 = a4Sum*a4Sum + b4Sum*b4Sum;
		        fundamentals[3] = (float) Math.Sqrt(d4);
		    }


		    return fundamentals;
		}


        public override float[] ReadTHDIAvg(int numChannels)
        {
            float[] tempa = new float[numChannels];
            // Reads the fields ReadTHDI places in slots 1, 4 and 7.
            tempa[0] = (float)ReadUIntBig(156) / 10;
            if (numChannels > 1)
            {
					tempa[1] = (float)ReadUIntBig(168) / 10;
					if (numChannels > 2)
					{
						tempa[2] = (float)ReadUIntBig(180) / 10;
					}
            }
            return tempa;
        }

        public override float[] ReadKVAR(float scale, int numChannels)
        {
            float[] tempa = new float[numChannels];
            float[] RP = ReadRPower(scale, numChannels);
            float[] AP = ReadAPower(scale, numChannels);
            float[] pwrFactor = ReadPowerFactor(scale, numChannels);
            // The i == 0 term runs the loop once for one channel, where RP.Length - 1 is zero.
            for (int i = 0; i < RP.Length - 1 || i == 0; i++)
            {
                tempa[i] = (float)Math.Sqrt(Math.Abs(AP[i] * AP[i] - RP[i] * RP[i])); //Convert back to kVARs
                if (pwrFactor[i] < 0)
                    tempa[i] = tempa[i] * -1.0F;
                if (numChannels > 1)
                    tempa[numChannels - 1] += tempa[i];
            }
            return tempa;
        }

		#endregion
	}
}
