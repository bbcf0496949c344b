/*
 * Turns a finished data request into one or more chart bitmaps and appends each to the bmps list
 * used by the report. FileRequestComplete_ShowGraph picks a layout from the request's tab type and
 * quantity. It cuts the flat YData array into per-channel blocks and passes each block to a
 * drawing routine. DrawIECRVCPESGO is the routine for rapid voltage change data and draws on the
 * pesgo1 chart control. Channel names and the min/avg/max flag come from the file's report table,
 * keyed by the request code's string form, and reportChannels decides which names are charted.
 */
using Gigasoft.ProEssentials;
using Gigasoft.ProEssentials.Enums;
using Maker;
using PowerView2.Extensions;
using PowerView2.Files.IEC;
using PowerView2.Forms;
using PowerView2.Framework;
using AppContext = PowerView2.Framework.AppContext;
using PowerView2.Interfaces;
using PQProFramework;
using PQProFramework.Extensions;
using PQProFramework.Helpers;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace PowerView2
{
    partial class ReportWriter : ICancellable
    {
        /// <summary>
        /// Each branch adds zero or more bitmaps to bmps and nothing is returned. The flicker
        /// branches return as soon as their single chart is added.
        /// </summary>
        void FileRequestComplete_ShowGraph(DataRequestResult result)
        {
            // The string is taken before any branch replaces result.Code, so every report table
            // lookup below (channel names and the "minmax?" entry) uses the key of the request as
            // it arrived.
            string code = result.Code.ToString();

            // A new array is made on each call and indexed by zero-based channel, so the inrush
            // branch's overwrite affects only this call. Only indexes 0 to 3 exist, so any channel
            // used to pick a colour must fall in that range.
            Color[] colors = { Color.Red, Color.Yellow, Color.Blue, Color.Green };

            Hashtable ht = file.GetReportTable();

            // For these two event tabs, YData holds equal blocks, one per voltage channel, and
            // only the block of the event's own channel is drawn.
            if (result.Code.TabType == TabType.VOLTAGE_SPIKE || result.Code.TabType == TabType.VOLTAGE_UO)
            {
                // Example: 4000 values over 4 voltage channels give blocks of 1000. Any remainder
                // from the integer division is left out.
                int recordLength = result.Data.YData.Length / file.GetNumVChan();
                // ExtraInfo is expected to be a ReportVoltageEventExtraInfo. Its Channel is
                // 1-based, so in the example above channel 2 copies values 1000 to 1999 and is
                // drawn in colors[1].
                int channel = (result.ExtraInfo as ReportVoltageEventExtraInfo).Channel;
                string subname = "V" + channel.ToString();

                float[] subData = new float[recordLength];

                Array.Copy(result.Data.YData, (channel - 1) * recordLength, subData, 0, recordLength);

                // Both time arguments are the current time, not record times, and the min/max flag
                // is off.
                bmps.Add(
                    DrawPESGO(result.Code, subData, false, subname, false,
                    result.Unit, DateTime.Now, DateTime.Now, colors[channel - 1])
                    );
            }
            else if (result.Code.TabType == TabType.CURRENT_INRUSH)
            {
                // Blocks are laid out I1, I2 and so on in order, and the integer division gives
                // each block's length.
                int recordLength = result.Data.YData.Length / file.GetNumIChan();
                // One extra slot is kept after I1..In for the I4 label. If channel 4 is not
                // selected, that slot stays null and the loop below stops there.
                string[] subnames = new string[file.GetNumIChan() + 1];
                for (int i = 0; i < subnames.Length - 1; i++)
                {
                    subnames[i] = "I" + (i + 1);
                }

                if (reportChannels[3])
                {
                    subnames[subnames.Length - 1] = "I4";
                    // The extra slot's index is the I-channel count, limited to the last entry of
                    // the colour table.
                    colors[Math.Min(subnames.Length - 1, colors.Length - 1)] = Color.Green;
                }

                // order counts the blocks drawn so far and serves as both the block index into
                // YData and the colour index.
                int order = 0;
                foreach (string sub in subnames)
                {
                    // The second test stops the loop before any block that would end past YData.
                    // Example: 3000 values with 3 current channels give blocks at offsets 0, 1000
                    // and 2000.
                    if (sub == null || recordLength * order + recordLength > result.Data.YData.Length)
                        break;
                    float[] subData = new float[recordLength];
                    Array.Copy(result.Data.YData, recordLength * order, subData, 0, recordLength);

                    bmps.Add(DrawPESGO(result.Code, subData, false, sub, false, 
                        result.Unit, DateTime.Now, DateTime.Now, colors[order]));

                    order++;
                }

            }
            else if (result.Code.Quantity == QUANTITY.IEC_MAGNITUDE ||
                result.Code.Quantity == QUANTITY.IEC_CURRENT_MAGNITUDE ||
                result.Code.Quantity == QUANTITY.IEC_VUNBALANCE ||
                result.Code.Quantity == QUANTITY.IEC_IUNBALANCE ||
                result.Code.Quantity == QUANTITY.IEC_HARMONICS ||
                result.Code.Quantity == QUANTITY.IEC_CURRENT_HARMONICS ||
                result.Code.Quantity == QUANTITY.IEC_INTERHARMONICS ||
                result.Code.Quantity == QUANTITY.IEC_CURRENT_INTERHARMONICS ||
                result.Code.Quantity == QUANTITY.IEC_THDV ||
                result.Code.Quantity == QUANTITY.IEC_THDI ||
                result.Code.Quantity == QUANTITY.IEC_FLICKER ||
                result.Code.Quantity == QUANTITY.IEC_FLICKER_PINST ||
                result.Code.Quantity == QUANTITY.IEC_FLICKER_PST ||
                result.Code.Quantity == QUANTITY.IEC_FLICKER_PLT)
            {
                // For these IEC quantities, the report table maps the original code string to the
                // array of sub-channel names, which sets how many blocks are read below.
                string[] subnames = (string[])ht[code];

                #region Quantity Formatting
                // Each matching test replaces result.Code with a QuantityUUID built from a fixed
                // name. Later reads of result.Code.Text and Quantity see the replacement, while
                // the code string taken at the top stays unchanged.
                if (result.Code.Quantity == QUANTITY.POWER_FREQUENCY)
                {
                    result.Code = new QuantityUUID("PFREQ");
                }
                if (result.Code.Quantity == QUANTITY.IEC_FLICKER)
                {
                    result.Code = new QuantityUUID("IEC_FLICKER");
                }
                if (result.Code.Quantity == QUANTITY.IEC_FLICKER_PINST)
                {
                    result.Code = new QuantityUUID("IEC_FLICKER_PINST");
                }
                if (result.Code.Quantity == QUANTITY.IEC_FLICKER_PST)
                {
                    result.Code = new QuantityUUID("IEC_FLICKER_PST");
                }
                if (result.Code.Quantity == QUANTITY.IEC_FLICKER_PLT)
                {
                    result.Code = new QuantityUUID("IEC_FLICKER_PLT");
                }
                if (result.Code.Quantity == QUANTITY.IEC_VUNBALANCE)
                {
                    result.Code = new QuantityUUID("IEC_VUNBAL");
                }
                if (result.Code.Quantity == QUANTITY.IEC_IUNBALANCE)
                {
                    result.Code = new QuantityUUID("IEC_IUNBALANCE");
                }
                if (result.Code.Quantity == QUANTITY.IEC_FLAGS)
                {
                    result.Code = new QuantityUUID("IEC Flags");
                }
                if (result.Code.Quantity == QUANTITY.IEC_MAGNITUDE)
                {
                    result.Code = new QuantityUUID("IEC_MAG");
                }
                if (result.Code.Quantity == QUANTITY.IEC_CURRENT_MAGNITUDE)
                {
                    result.Code = new QuantityUUID("IEC_CURRENT_MAGNITUDE");
                }
                if (result.Code.Quantity == QUANTITY.IEC_RAPIDVCHANGE)
                {
                    result.Code = new QuantityUUID("IEC_RAPIDVCHANGE");
                }
                if (result.Code.Quantity == QUANTITY.IEC_HARMONICS)
                {
                    result.Code = new QuantityUUID("IEC_HARMONICS");
                }
                if (result.Code.Quantity == QUANTITY.IEC_CURRENT_HARMONICS)
                {
                    result.Code = new QuantityUUID("IEC_CURRENT_HARMONICS");
                }
                if (result.Code.Quantity == QUANTITY.IEC_INTERHARMONICS)
                {
                    result.Code = new QuantityUUID("IEC_INTERHARMONICS");
                }
                if (result.Code.Quantity == QUANTITY.IEC_CURRENT_INTERHARMONICS)
                {
                    result.Code = new QuantityUUID("IEC_CURRENT_INTERHARMONICS");
                }
                if (result.Code.Quantity == QUANTITY.IEC_THDV)
                {
                    result.Code = new QuantityUUID("IEC_THDV");
                }
                if (result.Code.Quantity == QUANTITY.IEC_THDI)
                {
                    result.Code = new QuantityUUID("IEC_THDI");
                }
                if (result.Code.Quantity == QUANTITY.IEC_MAINSSIGNALLING)
                {
                    result.Code = new QuantityUUID("IEC_MAINSSIGNALLING");
                }
                #endregion

                // For the Pinst, Pst and Plt quantities, one chart is drawn from the whole YData
                // and the method returns. When the quantity is plain IEC_FLICKER, none of the
                // inner tests match and no chart is added.
                if (result.Code.Text.StartsWith("IEC_FLICKER"))
                {
                    var shortTerms = AppContext.File.IECStorage.GetYData(new QuantityUUID("IEC_FLICKER"));
                    // Flicker charts use at most three voltage channels, so a four-channel file is
                    // drawn with 3 series.
                    var numvChannel = Math.Min(AppContext.File.GetNumVChan(), 3);
                    var numRecords = AppContext.File.GetNumRecord();
                    if (result.Code.Quantity == QUANTITY.IEC_FLICKER_PINST)
                    {
                        
                        // The time span runs from the request's first record to its last,
                        // RecordNum + NumRecords - 1. Example: RecordNum 20 with NumRecords 100
                        // ends at record 119.
                        bmps.Add(DrawIECPESGO(
                            result.Code,
                            result.Data.YData,
                            result.Code.Text, numvChannel, result.Unit,
                            file.GetRecordTime(result.RecordNum).Time,
                            file.GetRecordTime(result.RecordNum + result.NumRecords - 1).Time, ""));
                        return;
                    }
                    else if (result.Code.Quantity == QUANTITY.IEC_FLICKER_PST)
                    {
                        bmps.Add(DrawIECPESGO(
                            result.Code,
                            result.Data.YData,
                            result.Code.Text, numvChannel, result.Unit,
                            file.GetRecordTime(result.RecordNum).Time,
                            file.GetRecordTime(result.RecordNum + result.NumRecords - 1).Time, ""));
                        
                        return;
                    } else if(result.Code.Quantity == QUANTITY.IEC_FLICKER_PLT)
                    {
                        bmps.Add(DrawIECPESGO(
                            result.Code,
                            result.Data.YData,
                            result.Code.Text, numvChannel, result.Unit,
                            file.GetRecordTime(result.RecordNum).Time,
                            file.GetRecordTime(result.RecordNum + result.NumRecords - 1).Time,"")
                            );
                        return;
                    }
                } else
                {
                    // Here YData holds three blocks of NumRecords values per sub-channel. Three
                    // charts are drawn, and each gathers one of those blocks from every
                    // sub-channel into trends.
                    int recordLength = result.NumRecords;
                    // trends is filled and passed three times. subnames.Length blocks of
                    // NumRecords fill it exactly, so each pass overwrites every slot.
                    var trends = new float[recordLength * subnames.Length];

                    var periodNames = new String[3];

                    // Reference frequencies below 55 get the 10- and 150-cycle labels, and higher
                    // ones such as 60 get 12- and 180-cycle. The 10-minute label is the same for
                    // both.
                    if (AppContext.File.GetRefFrequency() < 55 )
                    {
                        periodNames[0] = "10-cycle";
                        periodNames[1] = "150-cycle";
                    } else
                    {
                        periodNames[0] = "12-cycle";
                        periodNames[1] = "180-cycle";
                    }
                    periodNames[2] = "10-minute";

                    // The first chart takes block i*3 of each sub-channel under the 10-minute
                    // label. Example: NumRecords 100 and 3 sub-channels need at least 900 values,
                    // and sub-channel 1 contributes values 300 to 399, placed at 100 to 199 of
                    // trends.
                    for (int i = 0; i < subnames.Length; i++)
                    {
                        Array.Copy(result.Data.YData, recordLength * (i * 3), trends,
                            recordLength * i, recordLength);
                    }
                    bmps.Add(
                        DrawIECPESGO(
                            result.Code,
                            trends,
                            result.Code.Text, subnames.Length, result.Unit,
                            file.GetRecordTime(result.RecordNum).Time,
                            file.GetRecordTime(result.RecordNum + result.NumRecords - 1).Time,
                            periodNames[2]
                        )
                    );

                    // The second chart takes the third block of each sub-channel (i*3 + 2, values
                    // 500 to 599 for sub-channel 1 in the example) under the 150- or 180-cycle
                    // label.
                    for (int i = 0; i < subnames.Length; i++)
                    {
                        Array.Copy(result.Data.YData, recordLength * (i * 3 + 2), trends,
                            recordLength * i, recordLength);
                    }
                    bmps.Add(
                        DrawIECPESGO(
                            result.Code,
                            trends,
                            result.Code.Text, subnames.Length, result.Unit,
                            file.GetRecordTime(result.RecordNum).Time,
                            file.GetRecordTime(result.RecordNum + result.NumRecords - 1).Time,
                            periodNames[1]
                        )
                    );

                    // The third chart takes the middle block (i*3 + 1, values 400 to 499 in the
                    // example) under the 10- or 12-cycle label. The charts therefore run
                    // 10-minute, then long-cycle, then short-cycle.
                    for (int i = 0; i < subnames.Length; i++)
                    {
                        Array.Copy(result.Data.YData, recordLength * (i * 3 + 1), trends,
                            recordLength * i, recordLength);
                    }
                    bmps.Add(
                        DrawIECPESGO(
                            result.Code,
                            trends,
                            result.Code.Text, subnames.Length, result.Unit,
                            file.GetRecordTime(result.RecordNum).Time,
                            file.GetRecordTime(result.RecordNum + result.NumRecords - 1).Time,
                            periodNames[0]
                        )
                    );
                }


            }
            else
            {

                // Rapid voltage change data holds one block of NumRecords values per sub-channel
                // name, and each block becomes its own chart with a channel number starting at 1.
                // DrawIECRVCPESGO picks label and colour from three-entry tables, so the name list
                // is expected to hold at most three entries.
                if (result.Code.Quantity == QUANTITY.IEC_RAPIDVCHANGE)
                {

                    string[] subnames = (string[])ht[code];
                    int recordLength = result.NumRecords;
                    // subData is reused for every channel and overwritten by each copy before its
                    // chart is drawn.
                    var subData = new float[recordLength];

                    for (int i = 0; i < subnames.Length; i++)
                    {
                        Array.Copy(result.Data.YData, recordLength * i, subData,
                            0, recordLength);
                        bmps.Add(DrawIECRVCPESGO(result.Code, subData, result.Code.Text, i + 1,
                            result.Unit, file.GetRecordTime(result.RecordNum).Time,
                            file.GetRecordTime(result.RecordNum + result.NumRecords - 1).Time));
                    }

                }
                else if (result.Code.TabType == TabType.TREND && result.Code.Qualifier == QUALIFIER.HARMONICS)
                {
                    // The whole result is passed on, with the span from the request's first to
                    // last record.
                    bmps.Add(DrawTrendHarmonicsPESGO(result, file.GetRecordTime(result.RecordNum).Time,
                            file.GetRecordTime(result.RecordNum + result.NumRecords - 1).Time));
                }
                else
                {
                    string[] subnames = (string[])ht[code];

                    // Only IEC_61000 tab codes get the renaming below. The cast at 309 has already
                    // read the names with the unchanged code string.
                    if (result.Code.TabType == TabType.IEC_61000)
                    {
                        #region Quantity Formatting
                        if (result.Code.Quantity == QUANTITY.POWER_FREQUENCY)
                        {
                            result.Code = new QuantityUUID("PFREQ");
                        }
                        if (result.Code.Quantity == QUANTITY.IEC_FLICKER)
                        {
                            result.Code = new QuantityUUID("IEC_FLICKER");
                        }
                        if (result.Code.Quantity == QUANTITY.IEC_FLICKER_PINST)
                        {
                            result.Code = new QuantityUUID("IEC_FLICKER_PINST");
                        }
                        if (result.Code.Quantity == QUANTITY.IEC_FLICKER_PST)
                        {
                            result.Code = new QuantityUUID("IEC_FLICKER_PST");
                        }
                        if (result.Code.Quantity == QUANTITY.IEC_FLICKER_PLT)
                        {
                            result.Code = new QuantityUUID("IEC_FLICKER_PLT");
                        }
                        if (result.Code.Quantity == QUANTITY.IEC_VUNBALANCE)
                        {
                            result.Code = new QuantityUUID("IEC_VUNBAL");
                        }
                        if (result.Code.Quantity == QUANTITY.IEC_IUNBALANCE)
                        {
                            result.Code = new QuantityUUID("IEC_IUNBALANCE");
                        }
                        if (result.Code.Quantity == QUANTITY.IEC_FLAGS)
                        {
                            result.Code = new QuantityUUID("IEC Flags");
                        }
                        if (result.Code.Quantity == QUANTITY.IEC_MAGNITUDE)
                        {
                            result.Code = new QuantityUUID("IEC_MAG");
                        }
                        if (result.Code.Quantity == QUANTITY.IEC_CURRENT_MAGNITUDE)
                        {
                            result.Code = new QuantityUUID("IEC_CURRENT_MAGNITUDE");
                        }
                        if (result.Code.Quantity == QUANTITY.IEC_RAPIDVCHANGE)
                        {
                            result.Code = new QuantityUUID("IEC_RAPIDVCHANGE");
                        }
                        if (result.Code.Quantity == QUANTITY.IEC_HARMONICS)
                        {
                            result.Code = new QuantityUUID("IEC_HARMONICS");
                        }
                        if (result.Code.Quantity == QUANTITY.IEC_CURRENT_HARMONICS)
                        {
                            result.Code = new QuantityUUID("IEC_CURRENT_HARMONICS");
                        }
                        if (result.Code.Quantity == QUANTITY.IEC_INTERHARMONICS)
                        {
                            result.Code = new QuantityUUID("IEC_INTERHARMONICS");
                        }
                        if (result.Code.Quantity == QUANTITY.IEC_CURRENT_INTERHARMONICS)
                        {
                            result.Code = new QuantityUUID("IEC_CURRENT_INTERHARMONICS");
                        }
                        if (result.Code.Quantity == QUANTITY.IEC_THDV)
                        {
                            result.Code = new QuantityUUID("IEC_THDV");
                        }
                        if (result.Code.Quantity == QUANTITY.IEC_THDI)
                        {
                            result.Code = new QuantityUUID("IEC_THDI");
                        }
                        if (result.Code.Quantity == QUANTITY.IEC_MAINSSIGNALLING)
                        {
                            result.Code = new QuantityUUID("IEC_MAINSSIGNALLING");
                        }
                        #endregion
                    }
                    // reportable collects the names selected in reportChannels, keeping the
                    // table's order.
                    var reportable = new List<string>();

                    // For line-to-line voltage the channel digit is the second-to-last character
                    // of a name, and otherwise it is the last.
                    bool isll = result.Code.Quantity == QUANTITY.LL_VOLTAGE;
                    int numvChannel = subnames.Length;
                    for (int i = 0; i < subnames.Length; i++)
                    {
                        var delta = isll ? 2 : 1;
                        var lchar = (int)subnames[i][subnames[i].Length - delta];
                        // Character codes 49 to 53 are the digits '1' to '5'. A name ending in
                        // such a digit is checked against reportChannels at that digit minus 1, so
                        // a name ending in 3 checks reportChannels[2]. Any other name, such as
                        // "Total", is checked by its position i in the list.
                        if (lchar >= 49 && lchar <= 53)
                        {
                            if (reportChannels[Convert.ToInt16(subnames[i][subnames[i].Length - delta].ToString()) - 1])
                                reportable.Add(subnames[i]);
                        }
                        else if (reportChannels[i])
                            reportable.Add(subnames[i]);
                    }

                    // "Total" is kept only when every other name passed. It is added when all but
                    // one name was selected and reportChannels[3] is off, and removed when it got
                    // in by position but another name was dropped. Example: for X1, X2, X3, Total,
                    // the selection true, true, true, false adds Total, while true, false, true,
                    // true lets it in by position and then removes it.
                    if (subnames.Contains("Total") && (reportable.Count() == subnames.Length - 1) && !reportChannels[3])
                    {
                        reportable.Add("Total");
                    } else if (reportable.Contains("Total") && reportable.Count() < subnames.Length)
                    {
                        reportable.Remove("Total");
                    }

                    // From here on, subnames holds only the selected names, while numvChannel
                    // still holds the unfiltered count.
                    subnames = reportable.ToArray();

                    for (int i = 0; i < subnames.Length; i++)
                    {
                        int which_channel;
                        // A single remaining channel-1 name that is not line-to-line reads block 0
                        // of the data, whatever channels the request held.
                        if (subnames.Length == 1 && !isll && subnames[0].EndsWith("1"))
                        {
                            which_channel = 0;
                        }
                        else
                        {
                            try
                            {
                                // Non-line-to-line names map their last digit to a zero-based
                                // block, capped at numvChannel - 1. Line-to-line names use the
                                // second-to-last digit with no cap.
                                if (!isll)
                                {
                                    which_channel = Convert.ToInt16(subnames[i][subnames[i].Length - 1].ToString()) - 1;
                                    if (which_channel >= numvChannel)
                                    {
                                        which_channel = numvChannel - 1;
                                    }
                                }
                                else
                                {
                                    which_channel = Convert.ToInt16(subnames[i][subnames[i].Length - 2].ToString()) - 1;
                                }
                            }
                            catch
                            {
                                // A name whose character is not a digit, such as "Total", makes
                                // Convert.ToInt16 throw and then takes the last index of the
                                // filtered list. With X1, X2, X3, Total selected, Total reads
                                // block 3.
                                which_channel = subnames.Length - 1;
                            }

                        }

                        int recordLength = result.NumRecords;
                        // The report table must hold a bool under this key. When it is true, each
                        // channel has three consecutive blocks of NumRecords values, so the
                        // channel stride triples.
                        if ((bool)ht[code + "minmax?"])
                            recordLength *= 3;

                        float[] subData = new float[recordLength];
                        // When the first GetMinAvgMax option is off, only the channel's middle
                        // block is copied. Otherwise the whole span is copied and drawn with the
                        // min/max flag set. Example: NumRecords 200 and channel index 1 copy 600
                        // values from 600 with the option on, 200 values from 800 with it off, and
                        // 200 values from 200 without the table flag.
                        if ((bool)ht[code + "minmax?"] && !rf.GetMinAvgMax()[0])
                        {
                            recordLength /= 3;
                            subData = new float[recordLength];
                            Array.Copy(result.Data.YData, which_channel * 3 * recordLength + recordLength, subData, 0,
                                recordLength);
                        }
                        else
                        {
                            Array.Copy(result.Data.YData, which_channel * recordLength, subData, 0, recordLength);
                        }


                        // The colour is chosen by which_channel, so the block index must fall
                        // within 0 to 3.
                        bmps.Add(DrawPESGO(result.Code, subData, false, subnames[i],
                            (bool)ht[code + "minmax?"] && rf.GetMinAvgMax()[0],
                            result.Unit,
                            file.GetRecordTime(result.RecordNum).Time,
                            file.GetRecordTime(result.RecordNum + result.NumRecords - 1).Time, colors[which_channel]));
                    }

                }
            }
        }

        /// <summary>
        /// Draws one channel's rapid voltage change trend on pesgo1, marks the in-range RVC flags
        /// of that channel, and returns the chart as a bitmap.
        /// </summary>
        private Bitmap DrawIECRVCPESGO(QuantityUUID code, float[] ydata, string subname, int channel, string unit, DateTime start, DateTime end)
        {
            // channel is 1-based and indexes these three-entry tables, so only 1 to 3 are valid.
            String[] channelNames = { "Ch1", "Ch2", "Ch3" };
            Color[] channelColors = { Color.Red, Color.Yellow, Color.Blue };
            var index = channel - 1;
            // These are the X values for every record of the file, as day offsets; the slice for
            // the requested span is copied out below.
            var timeData = file.RecordTimes.Select(RecordTime => RecordTime.Time.ToDaysOffset()).ToArray();
            // Finds the index of the record closest to start, searching across all GetNumRecord()
            // records.
            var starti = BinarySearch.SearchReturnClosestMatch<RecordTime[], DateTime>(
                        file.RecordTimes,
                        0,
                        file.GetNumRecord(),
                        start,
                        (RecordTime[] c, int i) => c[i].Time
                        );

            // endi becomes a point count, not an index: the closest record to end, minus starti,
            // plus one. Example: start at record 10 and end at record 59 give 50 points, taken
            // from timeData[10] to timeData[59].
            var endi = BinarySearch.SearchReturnClosestMatch<RecordTime[], DateTime>(
                        file.RecordTimes,
                        0,
                        file.GetNumRecord(),
                        end,
                        (RecordTime[] c, int i) => c[i].Time
                        ) - starti + 1;

            var xData = new double[endi];
            // yData refers to the caller's array and is expected to hold the endi values set as
            // Points below.
            var yData = ydata;

            AppContext.File.IECStorage.Get_IEC_FlagSettings();
            // Get_IEC_FlagSettings is called before RVCFlags is read, and only flags for this
            // 1-based channel are kept.
            var flags = AppContext.File.IECFunctions.RVCFlags.Where(Flag => Flag.Channel == channel).ToArray();

            Array.Copy(timeData, starti, xData, 0, endi);
            pesgo1.PeGrid.Option.ShowYAxis = ShowAxis.All;
            // The test checks that every value is -999, the marker set as NullDataValue below. An
            // empty array also passes, because All is true when there are no elements.
            var ydataAllZeroes = yData.All(Value => (Value == -999F));
            if (ydataAllZeroes)
            {
                pesgo1.PeGrid.Option.ShowYAxis = ShowAxis.Empty;
            }
            pesgo1.PeData.Points = endi;
            pesgo1.PeGrid.Configure.ManualScaleControlY = Gigasoft.ProEssentials.Enums.ManualScaleControl.None;
            pesgo1.Size = bmpSize;
            pesgo1.PeString.YAxisLabel = unit;
            pesgo1.PeString.MainTitle = code.ToString() + " " + IECClassDetector.Detect(AppContext.File, code);
            pesgo1.PeData.DateTimeMode = true;
            pesgo1.PeData.Subsets = 1;
            pesgo1.PeData.UsingXDataii = true;
            pesgo1.PeData.DateTimeMode = true;
            pesgo1.PeString.SubTitle = "";
            pesgo1.PeString.XAxisLabel = "Time";

            pesgo1.PePlot.DataShadows = DataShadows.None;

            pesgo1.PeString.TextShadows = Gigasoft.ProEssentials.Enums.TextShadows.NoShadows;

            // -999 marks missing points on both axes, matching the value tested above.
            pesgo1.PeData.NullDataValue = (double)-999F;
            pesgo1.PeData.NullDataValueX = (double)-999F;

            pesgo1.PeConfigure.RenderEngine = Gigasoft.ProEssentials.Enums.RenderEngine.GdiPlus;

            pesgo1.PeColor.Desk = Color.White;
            pesgo1.PeConfigure.BorderTypes = Gigasoft.ProEssentials.Enums.TABorder.SingleLine;
            pesgo1.PeString.SubsetLabels[0] = channelNames[index];
            pesgo1.PePlot.SubsetLineTypes[0] = LineType.ThinSolid;
            pesgo1.PePlot.SubsetColors[0] = channelColors[index];
            pesgo1.PeLegend.SubsetsToLegend[0] = 0;

            pesgo1.PeAnnotation.Show = true;

            // The arrays are pushed through the native API and then applied by Reinitialize. The
            // annotation loop reads X values back from PeData.Xii, so it must run after this step.
            Api.PEvsetW(pesgo1.PeSpecial.HObject, DllProperties.YData, yData, yData.Length);
            Api.PEvsetW(pesgo1.PeSpecial.HObject, DllProperties.XDataII, xData, xData.Length);
            pesgo1.PeFunction.Reinitialize();

            var annotationNum = 0;
            float arrowfontsize = 1F;
            var min = pesgo1.PeGrid.Configure.ManualMinY;
            // Markers sit 82% of the way up from ManualMinY to ManualMaxY. Example: 0 and 100 give
            // a height of 82.
            var annotationY = (float)((pesgo1.PeGrid.Configure.ManualMaxY - min) * .82 + min);
            for (int arrowflagi = 0; arrowflagi < flags.Length; arrowflagi++)
            {
                // Flag record numbers become offsets from starti, and both must lie within 1 to
                // endi or the flag is skipped. Offset k maps to point k - 1, so starti 10 with
                // StartRecordNumber 15 gives offset 5 and the X of point 4.
                var start_record_number = flags[arrowflagi].StartRecordNumber - starti;
                var end_record_number = flags[arrowflagi].TimeRecordNumber - starti;
                if (start_record_number < 1 || start_record_number > endi ||
                    end_record_number < 1 || end_record_number > endi)
                    continue;
                // Each kept flag adds four black annotations at the same height, two at its start
                // point and two at its end point. annotationNum is the running slot index across
                // all flags.
                pesgo1.PeAnnotation.Graph.Text[annotationNum] = "";
                // Only the chart's first annotation carries the "RVC" text, at font size 1; every
                // other one has empty text.
                if (annotationNum == 0)
                {
                    pesgo1.PeAnnotation.Graph.Text[annotationNum] = "RVC";
                    pesgo1.PeAnnotation.Graph.FontSize[annotationNum] = arrowfontsize;
                }
                pesgo1.PeAnnotation.Graph.Type[annotationNum] = 18;
                pesgo1.PeAnnotation.Graph.X[annotationNum] = this.pesgo1.PeData.Xii[0, start_record_number - 1];
                pesgo1.PeAnnotation.Graph.Y[annotationNum] = (double)annotationY;
                pesgo1.PeAnnotation.Graph.Color[annotationNum] = Color.Black;
                annotationNum++;

                pesgo1.PeAnnotation.Graph.X[annotationNum] = this.pesgo1.PeData.Xii[0, start_record_number - 1];
                pesgo1.PeAnnotation.Graph.Y[annotationNum] = (double)annotationY;
                pesgo1.PeAnnotation.Graph.Type[annotationNum] = 38;
                pesgo1.PeAnnotation.Graph.Color[annotationNum] = Color.Black;
                pesgo1.PeAnnotation.Graph.Text[annotationNum] = "";
                annotationNum++;

                pesgo1.PeAnnotation.Graph.X[annotationNum] = this.pesgo1.PeData.Xii[0, end_record_number - 1];
                pesgo1.PeAnnotation.Graph.Y[annotationNum] = (double)annotationY;
                pesgo1.PeAnnotation.Graph.Type[annotationNum] = 45;
                pesgo1.PeAnnotation.Graph.Color[annotationNum] = Color.Black;
                pesgo1.PeAnnotation.Graph.Text[annotationNum] = "";
                annotationNum++;

                pesgo1.PeAnnotation.Graph.Type[annotationNum] = 18;
                pesgo1.PeAnnotation.Graph.X[annotationNum] = this.pesgo1.PeData.Xii[0, end_record_number - 1];
                pesgo1.PeAnnotation.Graph.Y[annotationNum] = (double)annotationY;
                pesgo1.PeAnnotation.Graph.Text[annotationNum] = "";
                pesgo1.PeAnnotation.Graph.Color[annotationNum] = Color.Black;
                annotationNum++;
            }

            // Size was set to bmpSize earlier in this call, so the bitmap comes out at half of
            // bmpSize in each dimension, for example 800 by 600 becomes 400 by 300. Because the
            // size is set again at the top of each call, the halving does not build up across
            // charts.
            pesgo1.Size = new Size(pesgo1.Width / 2, pesgo1.Height / 2);
            pesgo1.Refresh();
            return pesgo1.GetBitmap();
        }

    }
}
