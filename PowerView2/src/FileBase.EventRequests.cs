/*
 * Requests for event, waveform, harmonic and flicker data all build a DataRequestArgs from the
 * caller's parameters, wrap it in a DataRequest with completion and progress callbacks, and pass
 * it to RequestData, so results come back through OnComplete rather than a return value.
 * GetAnyData is synchronous instead: it reads every record's header through the shared reader br,
 * guarded by a lock, and decodes one integer field per record. ChangeCh4Scale rescales the
 * channel-4 scale fields by factors of 1000, and ReportProgress turns a false answer from a
 * progress callback into OperationCanceledException.
 */
using PowerView2.Constants;
using PowerView2.Events;
using PowerView2.Events.Arguments;
using PowerView2.Framework;
using PowerView2.Helpers;
using PowerView2.Records.EventRecords;
using PQProFramework.Data.Info;
using PQProFramework.Extensions;
using System;
using System.IO;
using System.Linq;

namespace PowerView2
{
    public abstract partial class FileBase : ICancellable
    {
        /// <summary>
        /// The second constructor argument, the simple progress callback, is null here because
        /// progress goes through the richer Func set on OnDetailedProgress. The last argument,
        /// which GetIECDataAsync fills with its onMissing callback, is a no-op.
        /// </summary>
        public void GetCWInrushEventsAsync(QuantityUUID Quantity, UpdateCWInrushesEventArgs Argument, MyTab Requestor, Action<DataRequestResult> OnComplete, Func<int, int, string, bool> OnProgress = null)
        {
            DataRequest request = new DataRequest(new DataRequestArgs()
            {
                Code = Quantity,
                StartRecord = Argument.StartRecord,
                NumRecord = Argument.NumberOfRecords,
                UpdateCWInrushesArgument = Argument,
                Requestor = Requestor
            },
            null, OnComplete, () => { });

            // Set before RequestData so the detailed callback is already attached when the request
            // is handed over; a null OnProgress is stored as is.
            request.OnDetailedProgress = OnProgress;
            RequestData(request);
        }

        /// <summary>
        /// Same shape as the inrush request; only the property holding the argument object differs
        /// (UpdateCWSpikesArgument), and the record window comes from that argument.
        /// </summary>
        public void GetCWSpikeEventsAsync(QuantityUUID Quantity, UpdateCWSpikesEventArgs Argument, MyTab Requestor, Action<DataRequestResult> OnComplete, Func<int, int, string, bool> OnProgress = null)
        {
            DataRequest request = new DataRequest(new DataRequestArgs()
            {
                Code = Quantity,
                StartRecord = Argument.StartRecord,
                NumRecord = Argument.NumberOfRecords,
                UpdateCWSpikesArgument = Argument,
                Requestor = Requestor
            },
            null, OnComplete, () => { });

            request.OnDetailedProgress = OnProgress;
            RequestData(request);
        }

        /// <summary>
        /// Same shape again, with the argument stored in UpdateCWSagSwellsArgument.
        /// </summary>
        public void GetCWSagSwellEventsAsync(QuantityUUID Quantity, UpdateCWSagSwellsEventArgs Argument, MyTab Requestor, Action<DataRequestResult> OnComplete, Func<int, int, string, bool> OnProgress = null)
        {
            DataRequest request = new DataRequest(new DataRequestArgs()
            {
                Code = Quantity,
                StartRecord = Argument.StartRecord,
                NumRecord = Argument.NumberOfRecords,
                UpdateCWSagSwellsArgument = Argument,
                Requestor = Requestor
            },
            null, OnComplete, () => { });

            request.OnDetailedProgress = OnProgress;
            RequestData(request);
        }

        #region Cursor Value (RMS) Data
        /// <summary>
        /// Only the quantity, event record and requestor are set; no record window is given.
        /// OnProgress is passed through even when null, unlike the harmonics and IEC requests,
        /// which substitute empty delegates.
        /// </summary>
        public void GetRMSDataAsync(QuantityUUID TheQuantity, CalculatedEventRecord TheEventRecord, MyTab TheRequestor, Action<DataRequestResult> OnComplete, Action<int> OnProgress = null)
        {
            DataRequestArgs Args = new DataRequestArgs();
            Args.Code = TheQuantity;
            Args.CalculatedEventRecord = TheEventRecord;
            Args.Requestor = TheRequestor;
            RequestData(new DataRequest(Args, OnProgress, OnComplete, () => { }));
        }
        #endregion

        #region Waveform Data
        // Cycle by Cycle Waveform Data
        public void GetWaveDataAsync(QuantityUUID Quantity, CWEventRecord Event, MyTab Requestor, Action<DataRequestResult> OnComplete, Action<int> OnProgress = null)
        {
            DataRequestArgs Args = new DataRequestArgs();
            Args.Code = Quantity;
            Args.CWEventRecord = Event;
            Args.Requestor = Requestor;
            RequestData(new DataRequest(Args, OnProgress, OnComplete, () => { }));
        }
        #endregion

        #region Harmonics Data
        /// <summary>
        /// The record count is always the file's total NumberOfRecords, while numHarmWave goes to
        /// RecordsToShow and minH to maxH bound the harmonic orders requested.
        /// </summary>
        public void GetEventHarmonicsDataAsync(QuantityUUID code, int record, double startCycle, int numHarmWave, double minH, double maxH, bool wantInterharmonics, bool DC, MyTab requestor, Action<DataRequestResult> onComplete, Action<int> onProgress = null)
        {
            DataRequestArgs Args = new DataRequestArgs();
            Args.Code = code;
            Args.StartRecord = record;
            Args.StartCycle = startCycle;
            Args.NumRecord = HeadersInfoBase.NumberOfRecords;
            Args.RecordsToShow = numHarmWave;
            Args.MinHarm = minH;
            Args.MaxHarm = maxH;
            Args.WantInterharmonics = wantInterharmonics;
            Args.ShowDC = DC;
            Args.Requestor = requestor;
            // A null onProgress is replaced with an empty delegate, so the request always receives
            // a callable progress action.
            RequestData(new DataRequest(Args, onProgress != null ? onProgress : delegate (int progress) { }, onComplete, () => { }));
        }
        #endregion

        #region Calculated Events (PQD) / .PSPX Extension
        public void GetCalculatedEventsAsync(QuantityUUID TheCode, UpdateCalculatedEventsEventArgs e, MyTab TheRequestor, Action<DataRequestResult> OnComplete, Func<int, int, string, bool> OnProgress = null)
        {
            DataRequest request = new DataRequest(new DataRequestArgs()
            {
                Code = TheCode,
                StartRecord = e.StartRecord,
                NumRecord = e.NumberOfRecords,
                UpdateCalculatedEventsArgument = e,
                Requestor = TheRequestor
            },
            null, OnComplete, () => { });

            request.OnDetailedProgress = OnProgress;
            RequestData(request);
        }
        #endregion

        #region IEC Flicker Data
        /// <summary>
        /// Always spans the whole file, starting at record 0 with NumberOfRecords records. Null
        /// onMissing and onProgress callbacks are both replaced with no-ops.
        /// </summary>
        public void GetIECDataAsync(QuantityUUID code, int harmChannel, double[] harmonics, MyTab requestor, Action<DataRequestResult> onComplete, Action onMissing = null, Action<int> onProgress = null)
        {
            DataRequest request = new DataRequest(new DataRequestArgs()
            {
                Code = code,
                HarmChannel = harmChannel,
                Harmonics = harmonics,
                NumRecord = HeadersInfoBase.NumberOfRecords,
                StartRecord = 0,
                Requestor = requestor
            }, onProgress != null ? onProgress : delegate (int a) { }, onComplete, onMissing != null ? onMissing : delegate () { });
            RequestData(request);
        }
        #endregion

        #region Custom Measurement Data
        /// <summary>
        /// The result always has NumberOfRecords entries. Each entry is decoded from numBytes bytes
        /// at offset within that record's header and then multiplied by scale. Widths other than 1,
        /// 2, 4 or 8 leave every entry at 0. offset + numBytes must not exceed RecordHeaderLength,
        /// or indexing buf throws.
        /// </summary>
        public float[] GetAnyData(int offset, float scale, int numBytes, bool signed, bool littleEndian, Action<int> onProgress)
        {
            int bitsPerByte = 8;
            float[] arr = new float[HeadersInfoBase.NumberOfRecords];
            byte[] buf = new byte[HeadersInfoBase.RecordHeaderLength];
            {
                ulong targetbyte;
                ulong sum;
                for (int r = 0; r < HeadersInfoBase.NumberOfRecords; r++)
                {
                    // On cancellation the loop stops and later entries keep their default 0, but
                    // the partial array is still returned.
                    if (m_CancellationPending)
                        break;
                    // Seek and Read must run as one step, or another thread using br could move
                    // the stream position between them.
                    lock (br)
                    {
                        br.BaseStream.Seek(RMSRecordAddresses[r], SeekOrigin.Begin);
                        br.Read(buf, 0, buf.Length);
                    }
                    arr[r] = 0f;
                    if (numBytes == 1 || numBytes == 2 || numBytes == 4 || numBytes == 8) //byte values and word values (normal)
                    {
                        sum = 0;
                        if (littleEndian)
                        {
                            for (int b = 0; b < numBytes; b++)
                            {
                                // Little-endian: byte b is shifted left by 8*b bits. For example,
                                // bytes 0x34, 0x12 with numBytes 2 give 0x34 | 0x1200 = 0x1234 =
                                // 4660.
                                targetbyte = (ulong)buf[offset + b] << (bitsPerByte * b);
                                sum = sum | targetbyte;
                            }
                        }
                        else
                        {
                            for (int b = 0; b < numBytes; b++)
                            {
                                // Big-endian reads the same bytes from the far end, so 0x34, 0x12
                                // give 0x3412 = 13330.
                                targetbyte = (ulong)buf[offset + numBytes - 1 - b] << (bitsPerByte * b);
                                sum = sum | targetbyte;
                            }
                        }
                        if (signed)
                        {
                            // The casts keep only the low numBytes bytes and reinterpret the top
                            // bit as the sign. For example, sum 0xFFFF with numBytes 2 becomes
                            // (Int16) -1.
                            if (numBytes == 1) arr[r] = (sbyte)sum; // sbyte
                            else if (numBytes == 2) arr[r] = (Int16)sum; // shorts, 16b
                            else if (numBytes == 4) arr[r] = (Int32)sum; // longs 32b
                            else if (numBytes == 8) arr[r] = (Int64)sum; // longlongs, 64b
                        }
                        else
                        {
                            if (numBytes == 1) arr[r] = (byte)sum; // unsigned chars
                            else if (numBytes == 2) arr[r] = (UInt16)sum; // unsigned shorts, 16b
                            else if (numBytes == 4) arr[r] = (UInt32)sum; // unsigned longs, 32b
                            else if (numBytes == 8) arr[r] = (UInt64)sum; // unsigned longlongs, 64b
                        }
                        // Scaling happens after the conversion to float. For example, a raw value
                        // of -1 with scale 0.5 stores -0.5.
                        arr[r] *= scale;
                    }
                    ProgressHelper.ReportProgress(r, HeadersInfoBase.NumberOfRecords, onProgress);
                }
            }
            // Min and max are recorded under the ANYTHING quantity from whatever the array holds,
            // including zeros left by a cancelled read.
            SetMinMaxValues(new QuantityUUID(QUANTITY.ANYTHING, QUALIFIER.NONE), arr);
            return arr;
        }
        #endregion

        #region Change _v4Scale ... _var4Scale
        /// <summary>
        /// Five quantities are handled the same way: for each, if the channel-4 unit differs from
        /// the main unit, its channel-4 scale is divided or multiplied by 1000, with indy4 choosing
        /// the direction. For example, with unit V, unit4 kV and indy4 true, a v4Scale of 1 becomes
        /// 0.001. A call with false undoes a call with true, but repeating the same call compounds
        /// the factor.
        /// </summary>
        public void ChangeCh4Scale(bool indy4)
        {
            if (HeadersInfoBase.precision.GetUnit("V") != HeadersInfoBase.precision.GetUnit4("V"))
            {
                if (HeadersInfoBase.precision.GetUnit4("V") == "kV")   // was in V now want in kV
                {
                    if (indy4) v4Scale = v4Scale / 1000;
                    else v4Scale = v4Scale * 1000;
                }
                else
                {
                    // This branch covers any channel-4 unit other than kV, so the factors are
                    // reversed relative to the kV branch.
                    if (indy4) v4Scale = v4Scale * 1000;
                    else v4Scale = v4Scale / 1000;
                }
            }
            // Current follows the same rule, with kA as the unit that triggers the first branch.
            if (HeadersInfoBase.precision.GetUnit("A") != HeadersInfoBase.precision.GetUnit4("A"))
            {
                if (HeadersInfoBase.precision.GetUnit4("A") == "kA")   // was in A now want in kA
                {
                    if (indy4) i4Scale = i4Scale / 1000;
                    else i4Scale = i4Scale * 1000;
                }
                else
                {
                    if (indy4) i4Scale = i4Scale * 1000;
                    else i4Scale = i4Scale / 1000;
                }
            }
            // Real power uses MW as the unit that triggers the first branch.
            if (HeadersInfoBase.precision.GetUnit("kW") != HeadersInfoBase.precision.GetUnit4("kW"))
            {

                if (HeadersInfoBase.precision.GetUnit4("kW") == "MW")   // was in kW now want in MW
                {
                    if (indy4) kw4Scale = kw4Scale / 1000;
                    else kw4Scale = kw4Scale * 1000;
                }
                else
                {
                    if (indy4) kw4Scale = kw4Scale * 1000;
                    else kw4Scale = kw4Scale / 1000;
                }
            }
            // Apparent power uses MVA as the unit that triggers the first branch.
            if (HeadersInfoBase.precision.GetUnit("kVA") != HeadersInfoBase.precision.GetUnit4("kVA"))
            {

                if (HeadersInfoBase.precision.GetUnit4("kVA") == "MVA")   // was in kVA now want in MVA
                {
                    if (indy4) va4Scale = va4Scale / 1000;
                    else va4Scale = va4Scale * 1000;
                }
                else
                {
                    if (indy4) va4Scale = va4Scale * 1000;
                    else va4Scale = va4Scale / 1000;
                }
            }
            // Reactive power uses MVar as the unit that triggers the first branch.
            if (HeadersInfoBase.precision.GetUnit("kVar") != HeadersInfoBase.precision.GetUnit4("kVar"))
            {

                if (HeadersInfoBase.precision.GetUnit4("kVar") == "MVar")   // was in kVar now want in MVar
                {
                    if (indy4) var4Scale = var4Scale / 1000;
                    else var4Scale = var4Scale * 1000;
                }
                else
                {
                    if (indy4) var4Scale = var4Scale * 1000;
                    else var4Scale = var4Scale / 1000;
                }
            }
        }
        #endregion

        #region MinMax and MaximumDemand

        /// <summary>
        /// Returns 0 when there are no current channels. Otherwise it returns the largest value
        /// from GetDemandONE's current demand array; Max throws if that array is empty.
        /// </summary>
        public float CalculateMaximumDemandCurrent(int DemandIntegrationPeriod, Func<string, bool> OnProgress = null)
        {
            float[] arr, tmp;
            float MaxDemand = 0f;
            if (HeadersInfoBase.numIChan> 0)
            {
                arr = GetDemandONE("ReadACCurrent", 0, DemandIntegrationPeriod, HeadersInfoBase.NumberOfRecords, I4Mode.Default, false, OnProgress);
                tmp = arr;
                if (HeadersInfoBase.numIChan == 4)
                {
                    // With four current channels only the leading three quarters of the array are
                    // searched. Integer division rounds down, so a length of 402 gives 100 * 3 =
                    // 300 entries.
                    tmp = new float[arr.Length / HeadersInfoBase.numIChan * 3];
                    Array.Copy(arr, 0, tmp, 0, tmp.Length);
                }
                MaxDemand = tmp.Max();
            }
            return MaxDemand;
        }
        #endregion

        /// <summary>
        /// Progress must not be null. A false return aborts the caller's work by throwing
        /// OperationCanceledException, which unwinds unless something catches it.
        /// </summary>
        protected void ReportProgress(int Steps, int TotalSteps, string Message, Func<int, int, string, bool> Progress)
        {
            if (!Progress(Steps, TotalSteps, Message))
            {
                throw new OperationCanceledException();
            }
        }
    }
}
