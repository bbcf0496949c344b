/*
 * Holds the parsed header of a data file or device response and derives from it the number formats
 * for display and the scale factors that turn raw counts into volts, amps and power. A derived
 * class fills the fields in one of the Init overloads, which the constructor calls. PostInit then
 * copies the four DecScale values into the log fields as fixed baselines and calls SetPrecision
 * with the PT and CT ratios from the header. SetPrecision rebuilds the whole PrecisionTable and
 * every DecScale and power scale from those baselines. ChangePrecision later adjusts a single unit
 * after PT or CT changes, and TSS files get an extra doubling of DecScale and a quadrupling of the
 * power scales.
 */
using System;
using PQProFramework.Communication.Responses.TSQ;
using PQProFramework.Data.HeaderStructs.TSQ;
using PQProFramework.Helpers;

namespace PQProFramework.Data.Info
{
    public abstract class HeadersInfoBase
    {
        #region public members
        public FileType FileType;
        public string FirmwareVersion;
        public string DeviceName;
        public string SerialNumber;
        public string SoftwareVersion;
        public ConnectionType ConnectionType;
        public PrecisionTable precision;
        public DateTime DataFileStartTime;
        public DateTime LastRecordTime;

        public int vBinScale;
        public int v4BinScale;
        public int iBinScale;
        public int i4BinScale;
        /// <summary>
        /// Init sets these first. After PostInit they are working values that SetPrecision and
        /// ChangePrecision overwrite from the log baselines: divided by 1000 when a kilo unit is
        /// chosen, and doubled for TSS files.
        /// </summary>
        public float iDecScale;
        public float vDecScale;
        public float i4DecScale;
        public float v4DecScale;

        /// <summary>
        /// These per-count scales are recomputed here only for TSS files, as DecScale over
        /// BinScale. powScale and pow4Scale are rebuilt on every SetPrecision call.
        /// </summary>
        public float vScale;
        public float iScale;
        public float powScale;
        public float v4Scale;
        public float i4Scale;
        public float pow4Scale;

        public int numVChan;
        public int numIChan;
        public int NumSamplesPerCycle;
        public int NumWaveForms;
        public int waveLength;
        public int NumWaveSamplesPerChannel;
        public int NumberOfRecords;
        public int RecordHeaderLength;
        public int RecordLength;
        /// <summary>
        /// PostInit uses these as ratios, extPT1 / extPT2 and extCT1 / extCT2, which become the PT
        /// and CT passed to SetPrecision.
        /// </summary>
        public int extCT1;
        public int extCT2;
        public int extPT1;
        public int extPT2;

        public bool IsContinuous;
        public double Interval;
        public bool PSTInData;
        public bool Summary;
        public SummaryFlag SummaryType;
        public bool HasUDFContent;
        public IECFlag IECType;
        public bool HasIECContent;
        public int LengthInFile;

        public bool NonExistentV31AndI2;
        public bool NonExistentI4;

        public bool InvalidI3;

        protected int MaxChan;
        #endregion

        #region protected fields
        /// <summary>
        /// Baselines captured once in PostInit from the DecScale values Init produced. Every later
        /// recalculation starts from them, so the kilo division and the TSS doubling never compound
        /// across calls.
        /// </summary>
        protected float logvDec;
        protected float logv4Dec;
        protected float logiDec;
        protected float logi4Dec;
        #endregion

        #region abstract methods
        public abstract byte[] GetBuffer();
        /// <summary>
        /// Each override must set the DecScale, BinScale and external PT/CT fields, because
        /// PostInit reads them right after Init returns.
        /// </summary>
        protected abstract void Init(byte[] data);
        protected abstract void Init(HeaderReadResponseTSQ response);
        protected abstract void Init(ReadFileHeaderResponseTSQ response);
        protected abstract void SetHeaderConnectionType(ConnectionType type);
        public abstract void SetDataFileStartTime(DateTime date);
        public abstract void SetNumWaveForms(int numWaveForms);
        public abstract void SetConnectionType(ConnectionType type);
        #endregion

        #region ctor
        /// <summary>
        /// FileType and MaxChan are stored before Init so the override can read them. Init runs
        /// inside this base constructor, so it executes before the body of the derived constructor.
        /// </summary>
        public HeadersInfoBase(FileType fileType, int maxChan, byte[] data, bool AllowKilos = true)
        {
            FileType = fileType;
            MaxChan = maxChan;
            Init(data);
            PostInit(AllowKilos);
        }

        public HeadersInfoBase(FileType fileType, int maxChan, HeaderReadResponseTSQ response, bool AllowKilos = true)
        {
            FileType = fileType;
            MaxChan = maxChan;
            Init(response);
            PostInit(AllowKilos);
        }

        public HeadersInfoBase(FileType fileType, int maxChan, ReadFileHeaderResponseTSQ response, bool AllowKilos = true)
        {
            FileType = fileType;
            MaxChan = maxChan;
            Init(response);
            PostInit(AllowKilos);
        }
        #endregion

        #region private functions
        /// <summary>
        /// Must follow Init: it snapshots the DecScale values before SetPrecision starts changing
        /// them. The fourth channel starts with PT and CT of 1.
        /// </summary>
        private void PostInit(bool AllowKilos) {
            this.logvDec = vDecScale;
            this.logiDec = iDecScale;
            this.logv4Dec = v4DecScale;
            this.logi4Dec = i4DecScale;

            // Float division: extPT1 = 1000 and extPT2 = 3 give 333.33.
            SetPrecision((float)extPT1 / extPT2, (float)extCT1 / extCT2, 1.0f, 1.0f, AllowKilos);
        }

        private string GetVPrecisionFormat(float rateV) {
            string ret;

            if (rateV < 10)
                ret = "0.000";
            else if (rateV < 100)
                ret = "0.00";
            else if (rateV < 1000)
                ret = "0.0";
            else
                ret = "0";

            return ret;
        }
        private string GetV4PrecisionFormat(float rateV4) {
            string ret;

            if (rateV4 < 10)
                ret = "0.000";
            else if (rateV4 < 100)
                ret = "0.00";
            else if (rateV4 < 1000)
                ret = "0.0";
            else
                ret = "0";

            return ret;
        }
        private string GetIPrecisionFormat(float rateI) {
            string ret;

            if (rateI < 10)
                ret = "0.000";
            else if (rateI < 100)
                ret = "0.00";
            else if (rateI < 1000)
                ret = "0.0";
            else
                ret = "0";

            return ret;
        }
        private string GetI4PrecisionFormat(float rateI4) {
            string ret;

            if (rateI4 < 10)
                ret = "0.000";
            else if (rateI4 < 100)
                ret = "0.00";
            else if (rateI4 < 1000)
                ret = "0.0";
            else
                ret = "0";

            return ret;
        }
        private string GetPPrecisionFormat(float rateP) {
            string ret;

            // Power thresholds sit higher than for voltage and current: a rating of 9.6 gives
            // "0.000", 5000 gives "0.00", 50000 gives "0.0" and 200000 gives "0".
            if (rateP < 100)
                ret = "0.000";
            else if (rateP < 1000)
                ret = "0.000";
            else if (rateP < 10000)
                ret = "0.00";
            else if (rateP < 100000)
                ret = "0.0";
            else
                ret = "0";

            return ret;
        }
        private string GetP4PrecisionFormat(float rateP4) {
            string ret;

            if (rateP4 < 100)
                ret = "0.000";
            else if (rateP4 < 1000)
                ret = "0.000";
            else if (rateP4 < 10000)
                ret = "0.00";
            else if (rateP4 < 100000)
                ret = "0.0";
            else
                ret = "0";

            return ret;
        }

        /// <summary>
        /// Always adds a "V" format. From a rating of 10000 up, and only when AllowKilos is set, it
        /// also adds "kV" for the rating divided by 1000 and makes vDecScale a thousandth of the
        /// baseline. Example: a rating of 48000 gives "V" as "0" and "kV" from 48 as "0.00", and
        /// vDecScale becomes logvDec / 1000.
        /// </summary>
        private void SetVPrecision(float rateV, bool AllowKilos)
        {
            bool isV = false;

            if (rateV < 10000)
            {
                precision.Add("V", GetVPrecisionFormat(rateV));
                isV = false;
            }
            else
            {
                precision.Add("V", GetVPrecisionFormat(rateV));   
                isV = false;

                if (AllowKilos)
                {
                    precision.Add("kV", GetVPrecisionFormat(rateV / 1000));
                    isV = true;
                }
            }

            // Reset from the baseline first, so repeated calls never divide twice.
            vDecScale = logvDec;

            if (isV)
                vDecScale = logvDec / 1000;
        }

        /// <summary>
        /// Works as SetVPrecision does, but fills the fourth-channel side of the table through Add4
        /// and sets v4DecScale.
        /// </summary>
        private void SetV4Precision(float rateV4, bool AllowKilos)
        {
            bool isV4 = false;

            if (rateV4 < 10000)
            {
                precision.Add4("V", GetV4PrecisionFormat(rateV4));
                isV4 = false;
            }
            else
            {
                precision.Add4("V", GetV4PrecisionFormat(rateV4));
                isV4 = false;

                if (AllowKilos)
                {
                    precision.Add4("kV", GetV4PrecisionFormat(rateV4 / 1000));
                    isV4 = true;
                }
            }

            v4DecScale = logv4Dec;

            if (isV4)
                v4DecScale = logv4Dec / 1000;
        }

        /// <summary>
        /// Works as SetVPrecision does, for amps and kA, and sets iDecScale.
        /// </summary>
        private void SetIPrecision(float rateI, bool AllowKilos)
        {
            bool isI = false;

            if (rateI < 10000)
            {
                precision.Add("A", GetIPrecisionFormat(rateI));
                isI = false;
            }
            else
            {
                precision.Add("A", GetIPrecisionFormat(rateI));
                isI = false;

                if (AllowKilos)
                {
                    precision.Add("kA", GetIPrecisionFormat(rateI / 1000));
                    isI = true;
                }
            }

            iDecScale = logiDec;

            if (isI)
                iDecScale = logiDec / 1000;
        }

        private void SetI4Precision(float rateI4, bool AllowKilos)
        {
            bool isI4 = false;

            if (rateI4 < 10000)
            {
                precision.Add4("A", GetI4PrecisionFormat(rateI4));
                isI4 = false;
            }
            else
            {
                precision.Add4("A", GetI4PrecisionFormat(rateI4));
                isI4 = false;

                if (AllowKilos)
                {
                    precision.Add4("kA", GetI4PrecisionFormat(rateI4 / 1000));
                    isI4 = true;
                }
            }

            i4DecScale = logi4Dec;

            if (isI4)
                i4DecScale = logi4Dec / 1000;
        }
         
        /// <summary>
        /// Adds the kW, kVA and kVar formats from the rating in kW. When that rating reaches 10000
        /// and AllowKilos is set, it also adds MW, MVA and MVar formats from the rating divided by
        /// 1000.
        /// </summary>
        private void SetPPrecision(float ratekP, float pt, float ct, bool AllowKilos)
        {
            bool isP = false;

            if (ratekP < 10000)
            {
                precision.Add("kW", GetPPrecisionFormat(ratekP));
                precision.Add("kVA", GetPPrecisionFormat(ratekP));
                precision.Add("kVar", GetPPrecisionFormat(ratekP));
                isP = false;
            }
            else
            {
                precision.Add("kW", GetPPrecisionFormat(ratekP));
                precision.Add("kVA", GetPPrecisionFormat(ratekP));
                precision.Add("kVar", GetPPrecisionFormat(ratekP));
                isP = false;

                if (AllowKilos)
                {
                    precision.Add("MW", GetPPrecisionFormat(ratekP / 1000));
                    precision.Add("MVA", GetPPrecisionFormat(ratekP / 1000));
                    precision.Add("MVar", GetPPrecisionFormat(ratekP / 1000));
                    isP = true;
                }
            }

            // Built from the baselines and the raw PT and CT, not from the V or kV choice, so only
            // the MW choice divides it by 1000. Example: logvDec 600 and vBinScale 30000 give
            // 0.02, and logiDec 10 and iBinScale 30000 give about 0.000333. With pt and ct of 1
            // the result is about 6.7e-9.
            powScale = (logvDec / vBinScale) * (logiDec / iBinScale) * (pt * ct) / 1000.0f;

            if (isP)
                powScale /= 1000;
        }

        /// <summary>
        /// The fourth-channel counterpart of SetPPrecision, writing through Add4 and into
        /// pow4Scale.
        /// </summary>
        private void SetP4Precision(float ratekP4, float pt4, float ct4, bool AllowKilos)
        {
            bool isP4 = false;

            if (ratekP4 < 10000)
            {
                precision.Add4("kW",  GetP4PrecisionFormat(ratekP4));
                precision.Add4("kVA", GetP4PrecisionFormat(ratekP4));
                precision.Add4("kVar",GetP4PrecisionFormat(ratekP4));
                isP4 = false;
            }
            else
            {
                precision.Add4("kW",  GetP4PrecisionFormat(ratekP4));
                precision.Add4("kVA", GetP4PrecisionFormat(ratekP4));
                precision.Add4("kVar",GetP4PrecisionFormat(ratekP4));
                isP4 = false;

                if (AllowKilos)
                {
                    precision.Add4("MW",  GetP4PrecisionFormat(ratekP4 / 1000));
                    precision.Add4("MVA", GetP4PrecisionFormat(ratekP4 / 1000));
                    precision.Add4("MVar",GetP4PrecisionFormat(ratekP4 / 1000));
                    isP4 = true;
                }
            }

            pow4Scale = (logv4Dec / v4BinScale) * (logi4Dec / i4BinScale) * (pt4 * ct4) / 1000.0f;

            if (isP4)
                pow4Scale /= 1000;
        }
        #endregion

        //Change precision fields based on the PT/CT values
        public void SetPrecision(float pt, float ct, float pt4, float ct4, bool AllowKilos = true)
        {
            // A rating is the baseline decimal scale divided by 1.25, times the transformer ratio.
            // For example, logvDec 600 with pt 100 gives 48000, which selects kV output.
            float rateV  = (logvDec / 1.25f)  * pt;
            float rateV4 = (logv4Dec / 1.25f) * pt4;

            float rateI  = (logiDec / 1.25f)  * ct;
            float rateI4 = (logi4Dec / 1.25f) * ct4;

            // Rating in kW: 480 V times 20 A gives 9.6.
            float ratekP  = (rateV  * rateI) / 1000;
            float ratekP4 = (rateV4 * rateI4) / 1000;
            
            // A fresh table is built on every call, so formats from an earlier call, including
            // those set by ChangePrecision, are discarded.
            precision = new PrecisionTable();

            // These steps must come after the ratings and before the TSS block below, which
            // doubles the DecScale values they just reset.
            SetVPrecision(rateV, AllowKilos);
            SetV4Precision(rateV4, AllowKilos);

            SetIPrecision(rateI, AllowKilos);
            SetI4Precision(rateI4, AllowKilos);

            SetPPrecision(ratekP, pt, ct, AllowKilos);
            SetP4Precision(ratekP4, pt4, ct4, AllowKilos);

            //misc
            precision.Add("",    "0.00");
            // These units, and the empty unit above, do not depend on PT or CT and get fixed
            // formats.
            precision.Add("X",   "0.00");
            precision.Add("Hz",  "0.00");
            precision.Add("%",   "0.00");
            precision.Add("$",   "0.0000");

            // For TSS files the decimal scales are doubled and the power scales multiplied by 4,
            // the product of the two doublings; the per-count scales are then derived from the
            // result. Other file types keep the vScale family as Init left it.
            if (this.FileType == FileType.TSS)
            {
                vDecScale *= 2;
                iDecScale *= 2;
                v4DecScale *= 2;
                i4DecScale *= 2;

                vScale   = vDecScale / vBinScale;
                v4Scale  = v4DecScale / v4BinScale;
                iScale   = iDecScale / iBinScale;
                i4Scale  = i4DecScale / i4BinScale;

                powScale *= 4;
                pow4Scale *= 4;
            }
        }

        ///\brief Change the precision dependant of a changed PT or CT value.
        ///
        ///If PT or CT is changed, the precision needs to change accordingly.
        ///
        ///\param unit The unit of the list view item.
        ///\param isCH4 True if this is the 4th channel.
        public void ChangePrecision(string unit, bool isCH4, float pt, float ct, float pt4, float ct4)
        {
            // Recomputes the entry for one unit only, using the same rating formulas as
            // SetPrecision. Here the unit the caller passes picks the kilo form instead of the
            // 10000 threshold. An unknown unit leaves precisionFormat null, so nothing changes.
            float rateV = (logvDec / 1.25f) * pt;
            float rateV4 = (logv4Dec / 1.25f) * pt4;

            float rateI = (logiDec / 1.25f) * ct;
            float rateI4 = (logi4Dec / 1.25f) * ct4;

            float ratekP = (rateV * rateI) / 1000;
            float ratekP4 = (rateV4 * rateI4) / 1000;

            //Store the precision string in this variable
            string precisionFormat = null;

            //Check if the unit is V
            if (unit == "V")
            {
                if (!isCH4)
                {
                    precisionFormat = GetVPrecisionFormat(rateV);
                    // Reset from the baseline, then doubled for TSS, as SetPrecision does.
                    vDecScale = logvDec;

                    if (FileType == FileType.TSS)
                        vDecScale *= 2;
                }
                else
                {
                    precisionFormat = GetV4PrecisionFormat(rateV4);
                    v4DecScale = logv4Dec;

                    if (FileType == FileType.TSS)
                        v4DecScale *= 2;
                }
            }

            //Check if the unit is A
            if (unit == "A")
            {
                if (!isCH4)
                {
                    precisionFormat = GetIPrecisionFormat(rateI);
                    iDecScale = logiDec;

                    if (FileType == FileType.TSS)
                        iDecScale *= 2;
                }
                else
                {
                    precisionFormat = GetI4PrecisionFormat(rateI4);
                    i4DecScale = logi4Dec;

                    if (FileType == FileType.TSS)
                        i4DecScale *= 2;
                }
            }

            //Check if the unit is kW, kVA, kVar
            if (unit == "kW" || unit == "kVA" || unit == "kVar")
            {
                if (!isCH4)
                {
                    precisionFormat = GetPPrecisionFormat(ratekP);
                    // Same power formula as SetPPrecision, and multiplied by 4 for TSS because
                    // DecScale is not doubled inside it.
                    powScale = (logvDec / vBinScale) * (logiDec / iBinScale) * (pt * ct) / 1000.0f;

                    if (FileType == FileType.TSS)
                        powScale *= 4;
                }
                else
                {
                    precisionFormat = GetP4PrecisionFormat(ratekP4);
                    pow4Scale = (logv4Dec / v4BinScale) * (logi4Dec / i4BinScale) * (pt4 * ct4) / 1000.0f;

                    if (FileType == FileType.TSS)
                        pow4Scale *= 4;
                }
            }

            //Check if the unit is kV
            if (unit == "kV")
            {
                if (!isCH4)
                {
                    // kV formats the rating in thousands: 48000 becomes 48, giving "0.00". The
                    // decimal factor is divided by 1000 before the TSS doubling.
                    precisionFormat = GetVPrecisionFormat(rateV / 1000);
                    vDecScale = logvDec / 1000;

                    if (FileType == FileType.TSS)
                        vDecScale *= 2;
                }
                else
                {
                    precisionFormat = GetV4PrecisionFormat(rateV4 / 1000);
                    v4DecScale = logv4Dec / 1000;

                    if (FileType == FileType.TSS)
                        v4DecScale *= 2;
                }
            }

            //Check if the unit is kA
            if (unit == "kA")
            {
                if (!isCH4)
                {
                    precisionFormat = GetIPrecisionFormat(rateI / 1000);
                    iDecScale = logiDec / 1000;

                    if (FileType == FileType.TSS)
                        iDecScale *= 2;
                }
                else
                {
                    precisionFormat = GetI4PrecisionFormat(rateI4 / 1000);
                    i4DecScale = logi4Dec / 1000;

                    if (FileType == FileType.TSS)
                        i4DecScale *= 2;
                }
            }

            //Check if the unit is MW, MVA, MVar
            if (unit == "MW" || unit == "MVA" ||
                unit == "MVar")
            {
                if (!isCH4)
                {
                    precisionFormat = GetPPrecisionFormat(ratekP / 1000);
                    // The kW scale divided by 1000 for the mega units, then multiplied by 4 for
                    // TSS.
                    powScale = ((logvDec / vBinScale) * (logiDec / iBinScale) * (pt * ct) / 1000.0f) / 1000;

                    if (FileType == FileType.TSS)
                        powScale *= 4;
                }
                else
                {
                    precisionFormat = GetP4PrecisionFormat(ratekP4 / 1000);
                    pow4Scale = ((logv4Dec / v4BinScale) * (logi4Dec / i4BinScale) * (pt4 * ct4) / 1000.0f) / 1000;

                    if (FileType == FileType.TSS)
                        pow4Scale *= 4;
                }
            }

            // The per-count scales are refreshed only for TSS files and only when a known unit
            // matched. The last unit handled sets the shared DecScale, so a V call and a kV call
            // overwrite each other.
            if (precisionFormat != null)
            {
                if (!isCH4)
                    precision.Add(unit, precisionFormat);
                else
                    precision.Add4(unit, precisionFormat);

                if (FileType == FileType.TSS)
                {
                    vScale = vDecScale / vBinScale;
                    v4Scale = v4DecScale / v4BinScale;
                    iScale = iDecScale / iBinScale;
                    i4Scale = i4DecScale / i4BinScale;
                }
            }
        }
    }
}
