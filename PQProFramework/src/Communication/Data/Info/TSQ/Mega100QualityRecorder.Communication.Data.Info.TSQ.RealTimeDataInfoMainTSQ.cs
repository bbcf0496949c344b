/*
 * Turns one raw real-time response struct into scaled values. The constructor runs a series of
 * calculation steps that copy struct fields into public fields, multiplying or dividing by
 * caller-supplied scales and divisors. Per-channel active flags decide which of channels 1 to 3 go
 * into totals and averages, while maxima take every channel including channel 4. Power handling
 * branches on a firmware flag, which changes where apparent and reactive power come from and how
 * the power-factor sign is found. The battery values are set last, and
 * GetBatteryCapacityInPercentage reads them afterwards.
 */
#region Usings

using System;
using System.Linq;
using PQProFramework.Communication.Data.ResponseStructs.TSQ;
using PQProFramework.Helpers;

#endregion

namespace PQProFramework.Communication.Data.Info.TSQ
{
    public class RealTimeDataInfoMainTSQ : RealTimeDataInfoBase
    {
        #region Fields

        public double Frequency;
        public int PeriodCountAvg;

        public float V1;
        public float V1DC;
        public float V2;
        public float V2DC;
        public float V3;
        public float V3DC;
        public float V4;
        public float V4DC;
        public float VTotal;
        public float VAvg;
        public float VMax;
        public float I1;
        public float I1DC;
        public float I2;
        public float I2DC;
        public float I3;
        public float I3DC;
        public float I4;
        public float I4DC;
        public float ITotal;
        public float IAvg;
        public float IMax;
        public float V1Ang;
        public float V2Ang;
        public float V3Ang;
        public float I1Ang;
        public float I2Ang;
        public float I3Ang;
        public float KW1;
        public float KW2;
        public float KW3;
        public float KWTotal;
        public double KVar1;
        public double KVar2;
        public double KVar3;
        public double KVarTotal;
        public double KVa1;
        public double KVa2;
        public double KVa3;
        public double KVaTotal;
        public double Pf1;
        public double Pf2;
        public double Pf3;
        public double PfTotal;

        public float Thdv1;
        public float Thdv2;
        public float Thdv3;
        public float ThdvAvg;
        public float Thdi1;
        public float Thdi2;
        public float Thdi3;
        public float ThdiAvg;

        public DateTime PresentTime;
        public DateTime ReceiveTime;
        public DateTime GPSTime;

        public float VoltageUnbalance;
        public float CurrentUnbalance;

        public float FlickerPSTV1;
        public float FlickerPLTV1;
        public float FlickerPSTV2;
        public float FlickerPLTV2;
        public float FlickerPSTV3;
        public float FlickerPLTV3;

        public float BatteryVoltage;
        public float PSVoltage;

        /// <summary>
        /// Factor applied to every DC voltage and current reading, channel 4 included, but never to
        /// the AC readings.
        /// </summary>
        private readonly float Root2 = (float)Math.Sqrt(2);

        #endregion
        
        #region Constructors

        /// <summary>
        /// Active flags are per channel and per quantity. Power uses a channel if either its
        /// voltage flag or its current flag is set. The calculation steps do not read each other's
        /// fields. Their order matters only in that BatteryVoltage and PSVoltage must be set before
        /// GetBatteryCapacityInPercentage is called.
        /// </summary>
        public RealTimeDataInfoMainTSQ(RealTimeDataResponseStructTSQ dataStruct, float freqScale,
            float vScale, float v4Scale, float iScale, float i4Scale, float powerScale, int thdDivider,
            bool channel1VActive, bool channel2VActive, bool channel3VActive, bool channel1IActive,
            bool channel2IActive, bool channel3IActive, bool isPVIIFirmware = false,
            bool kVarAtBeginningFlag = false)
        {
            CalculateFrequency(dataStruct, freqScale);

            CalculateVoltages(dataStruct, vScale, v4Scale, channel1VActive, channel2VActive, channel3VActive);
            CalculateCurrents(dataStruct, iScale, i4Scale, channel1IActive, channel2IActive, channel3IActive);

            CalculateAngles(dataStruct);
            CalculatePowers(dataStruct, powerScale, isPVIIFirmware, kVarAtBeginningFlag, 
                (channel1VActive || channel1IActive), (channel2VActive || channel2IActive),
                (channel3VActive || channel3IActive));

            CalculateTHDVs(dataStruct, thdDivider, channel1VActive, channel2VActive, channel3VActive);
            CalculateTHDIs(dataStruct, thdDivider, channel1IActive, channel2IActive, channel3IActive);

            CalculateTimes(dataStruct);

            CalculateUnbalances(dataStruct);
            CalculateFlickers(dataStruct);

            // Battery and supply readings are scaled by fixed factors here, not by constructor
            // arguments.
            BatteryVoltage = dataStruct.BatteryVoltage * 0.002477f;
            PSVoltage = dataStruct.Vps*0.003443f;
        }

        #endregion
        
        #region Private Methods

        private void CalculateFrequency(RealTimeDataResponseStructTSQ dataStruct, float freqScale)
        {
            PeriodCountAvg = dataStruct.PeriodCountAvg;
            // This is float division by an int, so freqScale 1000 with a count of 20 gives 50. A
            // count of zero gives a non-finite value rather than an exception.
            Frequency = freqScale / dataStruct.PeriodCountAvg;
        }

        private void CalculateVoltages(RealTimeDataResponseStructTSQ dataStruct, float vScale, float v4Scale, 
            bool channel1VActive, bool channel2VActive, bool channel3VActive)
        {
            V1 = dataStruct.ACVoltageCh1*vScale;
            V2 = dataStruct.ACVoltageCh2*vScale;
            V3 = dataStruct.ACVoltageCh3*vScale;
            // Channel 4 is read from the nested MainApplicationData block and uses its own scale,
            // v4Scale.
            V4 = dataStruct.MainApplicationData.ACVoltageCh4*v4Scale;

            V1DC = dataStruct.DCVoltageCh1*vScale*Root2;
            V2DC = dataStruct.DCVoltageCh2*vScale*Root2;
            V3DC = dataStruct.DCVoltageCh3*vScale*Root2;
            V4DC = dataStruct.MainApplicationData.DCVoltageCh4*v4Scale*Root2;

            // The maximum spans all four AC voltages whatever the active flags say, so an inactive
            // channel can still be the maximum.
            VMax = (new[] {V1, V2, V3, V4}).Max();

            // Only channels 1 to 3 with their flag set go into the sum; channel 4 never does. With
            // V1=230, V2=232 and only channels 1 and 2 active, VTotal=462 and VAvg=231.
            VTotal = 0;
            int n = 0;

            if (channel1VActive)
            {
                VTotal += V1;
                n += 1;
            }

            if (channel2VActive)
            {
                VTotal += V2;
                n += 1;
            }

            if (channel3VActive)
            {
                VTotal += V3;
                n += 1;
            }

            // When no channel is active, n is 0 and the float division yields NaN instead of
            // throwing.
            VAvg = VTotal/n;
        }

        /// <summary>
        /// Mirrors CalculateVoltages with the current fields and scales. It gives the same NaN
        /// average when no current channel is active.
        /// </summary>
        private void CalculateCurrents(RealTimeDataResponseStructTSQ dataStruct, float iScale, float i4Scale, 
            bool channel1IActive, bool channel2IActive, bool channel3IActive)
        {
            I1 = dataStruct.ACCurrentCh1*iScale;
            I2 = dataStruct.ACCurrentCh2*iScale;
            I3 = dataStruct.ACCurrentCh3*iScale;
            I4 = dataStruct.MainApplicationData.ACCurrentCh4*i4Scale;

            I1DC = dataStruct.DCCurrentCh1*iScale*Root2;
            I2DC = dataStruct.DCCurrentCh2*iScale*Root2;
            I3DC = dataStruct.DCCurrentCh3*iScale*Root2;
            I4DC = dataStruct.MainApplicationData.DCCurrentCh4*i4Scale*Root2;

            // As with VMax, this includes I4 and ignores the active flags.
            IMax = (new[] {I1, I2, I3, I4}).Max();

            ITotal = 0;
            int n = 0;

            if (channel1IActive)
            {
                ITotal += I1;
                n += 1;
            }

            if (channel2IActive)
            {
                ITotal += I2;
                n += 1;
            }

            if (channel3IActive)
            {
                ITotal += I3;
                n += 1;
            }

            IAvg = ITotal/n;
        }

        /// <summary>
        /// The offset is taken from the V1A and V1B pair with no offset applied. The same offset is
        /// then passed for all six phasors, so every angle shares one reference.
        /// </summary>
        private void CalculateAngles(RealTimeDataResponseStructTSQ dataStruct)
        {
            // Calculate Syncro Angle
            float V1AngOffset = MathHelper.CalcAngle(dataStruct.V1A, dataStruct.V1B, 0);

            // V1 must set to 0 degree which means angles must change by -V1Ang
            V1Ang = MathHelper.CalcAngle(dataStruct.V1A, dataStruct.V1B, V1AngOffset);
            V2Ang = MathHelper.CalcAngle(dataStruct.V2A, dataStruct.V2B, V1AngOffset);
            V3Ang = MathHelper.CalcAngle(dataStruct.V3A, dataStruct.V3B, V1AngOffset);

            I1Ang = MathHelper.CalcAngle(dataStruct.I1A, dataStruct.I1B, V1AngOffset);
            I2Ang = MathHelper.CalcAngle(dataStruct.I2A, dataStruct.I2B, V1AngOffset);
            I3Ang = MathHelper.CalcAngle(dataStruct.I3A, dataStruct.I3B, V1AngOffset);
        }

        /// <summary>
        /// Real power always comes from the RealPowerCh fields, and its total adds only channels
        /// whose combined flag is set. Reactive power, apparent power and the power-factor sign
        /// come from one of three paths chosen by isPVIIFirmware and kVarAtBeginningFlag. All three
        /// paths end in the same power-factor formula.
        /// </summary>
        private void CalculatePowers(RealTimeDataResponseStructTSQ dataStruct, float powerScale,
            bool isPVIIFirmware, bool kVarAtBeginningFlag,
            bool channel1Active, bool channel2Active, bool channel3Active)
        {
            KW1 = dataStruct.RealPowerCh1*powerScale;
            KW2 = dataStruct.RealPowerCh2*powerScale;
            KW3 = dataStruct.RealPowerCh3*powerScale;
            KWTotal = 0;

            if (channel1Active)
                KWTotal += KW1;
            if (channel2Active)
                KWTotal += KW2;
            if (channel3Active)
                KWTotal += KW3;

            int pf1Sign, pf2Sign, pf3Sign, pfTotalSign;

            // In this path apparent power is derived, not read, as the root of the summed squares
            // of real and reactive power. Example: KW1=3 and KVar1=4 give KVa1=5.
            if (!isPVIIFirmware)
            {
                KVar1 = dataStruct.ReactivePowerCh1*powerScale;
                KVar2 = dataStruct.ReactivePowerCh2*powerScale;
                KVar3 = dataStruct.ReactivePowerCh3*powerScale;
                KVarTotal = 0;

                if (channel1Active)
                    KVarTotal += KVar1;
                if (channel2Active)
                    KVarTotal += KVar2;
                if (channel3Active)
                    KVarTotal += KVar3;

                KVa1 = Math.Sqrt(Math.Abs(KVar1*KVar1 + KW1*KW1));
                KVa2 = Math.Sqrt(Math.Abs(KVar2*KVar2 + KW2*KW2));
                KVa3 = Math.Sqrt(Math.Abs(KVar3*KVar3 + KW3*KW3));
                // KVaTotal is derived from the totals, not by adding the per-channel values. With
                // KW 3 and 3 and KVar 4 and -4, the channels give 5+5=10 while KVaTotal is 6.
                KVaTotal = Math.Sqrt(Math.Abs(KVarTotal*KVarTotal + KWTotal*KWTotal));

                // The sign is -1 when reactive power is positive and +1 when it is zero or
                // negative. For example, KVar1=2.5 gives 1-1*2=-1.
                pf1Sign = 1 - System.Convert.ToInt16(KVar1 > 0)*2;
                pf2Sign = 1 - System.Convert.ToInt16(KVar2 > 0)*2;
                pf3Sign = 1 - System.Convert.ToInt16(KVar3 > 0)*2;
                pfTotalSign = 1 - System.Convert.ToInt16(KVarTotal > 0)*2;
            }
            else
            {
                // In this path apparent and reactive power are both read from the struct. When the
                // flag is set, the ApparentPower fields feed KVa and the ReactivePower fields feed
                // KVar; the else branch swaps the two sources.
                if (kVarAtBeginningFlag)
                {
                    KVa1 = dataStruct.ApparentPowerCh1*powerScale;
                    KVa2 = dataStruct.ApparentPowerCh2*powerScale;
                    KVa3 = dataStruct.ApparentPowerCh3*powerScale;
                    KVaTotal = 0;

                    KVar1 = dataStruct.ReactivePowerCh1*powerScale;
                    KVar2 = dataStruct.ReactivePowerCh2*powerScale;
                    KVar3 = dataStruct.ReactivePowerCh3*powerScale;
                    KVarTotal = 0;

                    if (channel1Active)
                    {
                        KVaTotal += KVa1;
                        KVarTotal += KVar1;
                    }

                    if (channel2Active)
                    {
                        KVaTotal += KVa2;
                        KVarTotal += KVar2;
                    }

                    if (channel3Active)
                    {
                        KVaTotal += KVa3;
                        KVarTotal += KVar3;
                    }
                }
                else
                {
                    KVa1 = dataStruct.ReactivePowerCh1*powerScale;
                    KVa2 = dataStruct.ReactivePowerCh2*powerScale;
                    KVa3 = dataStruct.ReactivePowerCh3*powerScale;
                    KVaTotal = 0;

                    KVar1 = dataStruct.ApparentPowerCh1*powerScale;
                    KVar2 = dataStruct.ApparentPowerCh2*powerScale;
                    KVar3 = dataStruct.ApparentPowerCh3*powerScale;
                    KVarTotal = 0;

                    if (channel1Active)
                    {
                        KVaTotal += KVa1;
                        KVarTotal += KVar1;
                    }

                    if (channel2Active)
                    {
                        KVaTotal += KVa2;
                        KVarTotal += KVar2;
                    }

                    if (channel3Active)
                    {
                        KVaTotal += KVa3;
                        KVarTotal += KVar3;
                    }
                }

                // Here the sign comes from PowerFlag bits instead of reactive power. Each set bit
                // for a channel or the total makes that sign -1, and unset bits leave +1.
                pf1Sign = 1;
                pf2Sign = 1;
                pf3Sign = 1;
                pfTotalSign = 1;

                if ((dataStruct.PowerFlag & PowerFlag.Channel1) == PowerFlag.Channel1)
                {
                    pf1Sign = -1;
                }

                if ((dataStruct.PowerFlag & PowerFlag.Channel2) == PowerFlag.Channel2)
                {
                    pf2Sign = -1;
                }

                if ((dataStruct.PowerFlag & PowerFlag.Channel3) == PowerFlag.Channel3)
                {
                    pf3Sign = -1;
                }

                if ((dataStruct.PowerFlag & PowerFlag.Total) == PowerFlag.Total)
                {
                    pfTotalSign = -1;
                }
            }

            // Calculate Power Factors
            var kw1 = KW1;
            var kw2 = KW2;
            var kw3 = KW3;
            var kwTotal = KWTotal;

            var kVa1 = KVa1;
            var kVa2 = KVa2;
            var kVa3 = KVa3;
            var kVaTotal = KVaTotal;

            // Power factor is real over apparent power times the sign, and it falls back to 0 when
            // either value is zero. Example: KW1=4, KVa1=5 and pf1Sign=-1 give -0.8. KW1 is float
            // and KVa1 double, so the division is done in double.
            Pf1 = kw1 != 0 && kVa1 != 0 ? kw1/kVa1*pf1Sign : 0;
            Pf2 = kw2 != 0 && kVa2 != 0 ? kw2/kVa2*pf2Sign : 0;
            Pf3 = kw3 != 0 && kVa3 != 0 ? kw3/kVa3*pf3Sign : 0;
            // PfTotal uses the summed totals, so it is not the mean of Pf1 to Pf3.
            PfTotal = kwTotal != 0 && kVaTotal != 0 ? kwTotal/kVaTotal*pfTotalSign : 0;
        }

        /// <summary>
        /// Raw THD counts are cast to float before dividing, so fractions survive: raw 345 with
        /// thdDivider 100 gives 3.45. The average uses only active voltage channels and is NaN when
        /// none is active. A thdDivider of 0 gives non-finite values, not an exception.
        /// </summary>
        private void CalculateTHDVs(RealTimeDataResponseStructTSQ dataStruct, int thdDivider,
            bool channel1VActive, bool channel2VActive, bool channel3VActive)
        {
            Thdv1 = (float)(dataStruct.THDVCh1) / thdDivider;
            Thdv2 = (float)(dataStruct.THDVCh2) / thdDivider;
            Thdv3 = (float)(dataStruct.THDVCh3) / thdDivider;

            float THDVTotal = 0;
            int n = 0;

            if (channel1VActive)
            {
                THDVTotal += Thdv1;
                n += 1;
            }

            if (channel2VActive)
            {
                THDVTotal += Thdv2;
                n += 1;
            }

            if (channel3VActive)
            {
                THDVTotal += Thdv3;
                n += 1;
            }

            ThdvAvg = THDVTotal/n;
        }

        /// <summary>
        /// Same scaling and averaging as CalculateTHDVs, driven by the current-channel flags.
        /// </summary>
        private void CalculateTHDIs(RealTimeDataResponseStructTSQ dataStruct, int thdDivider,
            bool channel1IActive, bool channel2IActive, bool channel3IActive)
        {
            Thdi1 = (float)(dataStruct.THDICh1) / thdDivider;
            Thdi2 = (float)(dataStruct.THDICh2) / thdDivider;
            Thdi3 = (float)(dataStruct.THDICh3) / thdDivider;

            float THDITotal = 0;
            int n = 0;

            if (channel1IActive)
            {
                THDITotal += Thdi1;
                n += 1;
            }

            if (channel2IActive)
            {
                THDITotal += Thdi2;
                n += 1;
            }

            if (channel3IActive)
            {
                THDITotal += Thdi3;
                n += 1;
            }

            ThdiAvg = THDITotal/n;
        }

        /// <summary>
        /// Moves the reported present time forward by how long ago the receive timestamp was,
        /// measured when this object is built.
        /// </summary>
        private void CalculateTimes(RealTimeDataResponseStructTSQ dataStruct)
        {
            // PresentTime
            double delayCalc = 0;
            // The receive timestamp is marked as UTC, converted to local time and compared with
            // the local clock. A receive time 1500 ms in the past adds 1500 ms to PresentTime.
            DateTime ReceiveTimeUtc = DateTime.SpecifyKind(dataStruct.ReceiveTime.GetDate(), DateTimeKind.Utc);
            // A receive time equal to DateTime.MinValue skips the adjustment, leaving delayCalc at
            // 0.
            if (ReceiveTimeUtc != DateTime.MinValue)
            {
                delayCalc = (DateTime.Now - ReceiveTimeUtc.ToLocalTime()).TotalMilliseconds;
            }

            PresentTime = dataStruct.PresentTime.GetDate().AddMilliseconds(delayCalc);
            // !PresentTime

            ReceiveTime = dataStruct.ReceiveTime.GetDate();
            // ReceiveTime and GPSTime are stored as GetDate returns them, without the UTC kind
            // given above.
            GPSTime = dataStruct.GPSTime.GetDate();
        }

        private void CalculateUnbalances(RealTimeDataResponseStructTSQ dataStruct)
        {
            // Raw unbalance values are in tenths, so a raw value of 25 becomes 2.5.
            VoltageUnbalance = dataStruct.MainApplicationData.VoltageUnbalance/10f;
            CurrentUnbalance = dataStruct.MainApplicationData.CurrentUnbalance/10f;
        }

        private void CalculateFlickers(RealTimeDataResponseStructTSQ dataStruct)
        {
            // Flicker raw values are divided by 100, so 85 becomes 0.85. Each of the three voltage
            // channels has a PST and a PLT value.
            FlickerPSTV1 = dataStruct.MainApplicationData.FlickerPSTV1/100f;
            FlickerPLTV1 = dataStruct.MainApplicationData.FlickerPLTV1/100f;

            FlickerPSTV2 = dataStruct.MainApplicationData.FlickerPSTV2/100f;
            FlickerPLTV2 = dataStruct.MainApplicationData.FlickerPLTV2/100f;

            FlickerPSTV3 = dataStruct.MainApplicationData.FlickerPSTV3/100f;
            FlickerPLTV3 = dataStruct.MainApplicationData.FlickerPLTV3/100f;
        }

        /// <summary>
        /// Estimates charge from BatteryVoltage by a linear rule: 90 per volt above 7.2, plus 10
        /// while charging or 22 otherwise, clamped to 0..100. Charging means PSVoltage above 8.
        /// Example: 7.7 V not charging gives 0.5*90+22=67, and 6.9 V gives -5, clamped to 0.
        /// </summary>
        public float GetBatteryCapacityInPercentage(out bool IsCharging)
        {
            IsCharging = PSVoltage > 8;
            var chargingST = IsCharging ? 10f : 22f;
            var perSt = (BatteryVoltage - 7.2f) * 90 + chargingST;
            if (perSt < 0) perSt = 0;
            if (perSt > 100) perSt = 100;

            return perSt;
        }
        #endregion
    }
}
