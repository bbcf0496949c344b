/*
 * Builds per-channel summary statistics for trend and IEC quantities in the shared reportTable
 * dictionary. It also turns interval power readings into running energy totals stored in Energies,
 * and computes harmonic spectra with an optional DC term. UpdateReportTable picks a channel count
 * and labels from the quantity's short form, then slices YData into per-channel blocks. From each
 * block it writes minimum, maximum, average and record times under keys built from the code, a
 * channel number and a statistic name. A value of -999 marks a missing sample throughout.
 * GetHarmonics passes the spectrum work to MathHelper.CalcHarmonics and shares the harmAngles and
 * fundAngles fields with it by reference.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PowerView2.Files.FileHelpers;
using PowerView2.Framework;
using PowerView2.Storages;
using PowerView2.Constants;
using PQProFramework.Helpers;

namespace PowerView2
{
	public abstract partial class FileBase : ICancellable
	{
		/// <summary>
		/// Updates the report table.
		/// </summary>
		/// <param name="code">The code.</param>
		/// <param name="YData">The y data.</param>
		/// <param name="startRecord">The start record.</param>
		/// <param name="numRecords">The num records.</param>
		/// <param name="unit">The unit.</param>
		public void UpdateReportTable (QuantityUUID code, float[] YData, int startRecord, int numRecords, string unit)
		{
			// Only trend and IEC tabs are summarised; other tabs, and energy or transient-summary
			// qualifiers, leave reportTable untouched.
			if (code.TabType == TabType.TREND || code.TabType == TabType.IEC_61000) {
				//if code isnt of type energy add it to the whole of report table directly
				if (code.Qualifier != QUALIFIER.ENERGY && code.Qualifier != QUALIFIER.TRANSIENTSUMMARY) {
					CODE_SHORT_FORM codeShortForm = QuantityUUID.GetCodeShortForm (code);
					bool havePosiNegaZero = false;
					// The current-channel count is the default for any short form not matched
					// below, so a new short form gets that count unless it is given its own
					// branch.
					int numChans = HeadersInfoBase.numIChan;
					if (codeShortForm == CODE_SHORT_FORM.VAC
                        || codeShortForm == CODE_SHORT_FORM.VDC
                        || codeShortForm == CODE_SHORT_FORM.THDV) {
						numChans = HeadersInfoBase.numVChan;
					} else if (codeShortForm == CODE_SHORT_FORM.VHRMS
                        || codeShortForm == CODE_SHORT_FORM.IHRMS
                        || codeShortForm == CODE_SHORT_FORM.VZERO
						|| codeShortForm == CODE_SHORT_FORM.VPOSITIVE
						|| codeShortForm == CODE_SHORT_FORM.VNEGATIVE
						|| codeShortForm == CODE_SHORT_FORM.IZERO
						|| codeShortForm == CODE_SHORT_FORM.IPOSITIVE
						|| codeShortForm == CODE_SHORT_FORM.INEGATIVE) {
						// For harmonic and sequence quantities, the channel count comes from the
						// data width rather than the header. For example, 400 values over 100
						// records gives 4 channels.
						numChans = YData.Length / numRecords;
					} else if (codeShortForm == CODE_SHORT_FORM.FRQ //No whole report for frequency.
                        || codeShortForm == CODE_SHORT_FORM.VUB || codeShortForm == CODE_SHORT_FORM.IUB) {
						numChans = 1;
					} else if (codeShortForm == CODE_SHORT_FORM.Ch || codeShortForm == CODE_SHORT_FORM.Var
                        || codeShortForm == CODE_SHORT_FORM.VA || codeShortForm == CODE_SHORT_FORM.PF) {
						if (code.Qualifier == QUALIFIER.DC) {
							numChans = HeadersInfoBase.numIChan;
						} else {
							if (code.Quantity == QUANTITY.CYC) {
								numChans = HeadersInfoBase.numVChan;
							} else {
								if (code.Quantity == QUANTITY.CURRENT) {
									numChans = HeadersInfoBase.numIChan;
								} else {
									// For power-type codes, one extra channel up to a total of
									// four is added for a summed column labelled "Total". For
									// example, 3 current channels become 4.
									if (numChans < 4) {
										numChans++;
									}
									// A three-phase three-wire connection reports only one
									// channel, and havePosiNegaZero then relabels that single
									// channel as "Total".
									if (HeadersInfoBase.ConnectionType == PQProFramework.Data.Info.ConnectionType._3P3W) {
										numChans = 1;
									}
									havePosiNegaZero = true;
								}
							}
						}
					} else if (codeShortForm == CODE_SHORT_FORM.Ch4) {
						numChans = 1;
					} else if (codeShortForm == CODE_SHORT_FORM.VLL) {
						// These connection types get a single V12 column; all others get three
						// line-to-line columns.
						if (HeadersInfoBase.ConnectionType == PQProFramework.Data.Info.ConnectionType._3P4W
							|| HeadersInfoBase.ConnectionType == PQProFramework.Data.Info.ConnectionType._1P2W
							|| HeadersInfoBase.ConnectionType == PQProFramework.Data.Info.ConnectionType._1P3W) {
							numChans = 1;
						} else {
							numChans = 3;
						}
					}
					else if (codeShortForm == CODE_SHORT_FORM.PST
						|| codeShortForm == CODE_SHORT_FORM.PLT
						|| codeShortForm == CODE_SHORT_FORM.PSTi) {
						numChans = Math.Min(HeadersInfoBase.numVChan, 3);
					}
					else if (codeShortForm == CODE_SHORT_FORM.VANG) {
						numChans = Math.Min(HeadersInfoBase.numVChan, 3);
					}
					else if (codeShortForm == CODE_SHORT_FORM.IANG) {
						numChans = Math.Min(HeadersInfoBase.numIChan, 3);
					}
					else if (codeShortForm == CODE_SHORT_FORM.PFREQ) {
						numChans = 1;
					}
					else if (codeShortForm == CODE_SHORT_FORM.IEC_MAG) {
						numChans = Math.Min(HeadersInfoBase.numVChan, 3);
					}
					else if (codeShortForm == CODE_SHORT_FORM.IEC_VUNBAL) {
						numChans = 2;
					}
					else if (codeShortForm == CODE_SHORT_FORM.IEC_RVC) {
						numChans = Math.Min(HeadersInfoBase.numVChan, 3);
					}
					else if (codeShortForm == CODE_SHORT_FORM.IEC_FLK ||
						codeShortForm == CODE_SHORT_FORM.IEC_FLK_PINST ||
						codeShortForm == CODE_SHORT_FORM.IEC_FLK_PST ||
						codeShortForm == CODE_SHORT_FORM.IEC_FLK_PLT) {
						numChans = HeadersInfoBase.numVChan;
						if (numChans > 3) {
							numChans = 3;
						}
					}
					else if (codeShortForm == CODE_SHORT_FORM.IEC_THDV) {
						numChans = Math.Min(HeadersInfoBase.numVChan, 3);
					}
					else if (codeShortForm == CODE_SHORT_FORM.IEC_THDI) {
						numChans = Math.Min(HeadersInfoBase.numIChan, 3);
					}
					else if (codeShortForm == CODE_SHORT_FORM.IEC_HARM) {
						// IEC harmonic data holds three series per record, so the width is divided
						// by 3 as well. For example, 2400 values over 100 records gives 8
						// channels.
						numChans = YData.Length / 3 / numRecords;
					}
					else if (codeShortForm == CODE_SHORT_FORM.IEC_IHARM) {
						numChans = YData.Length / 3 / numRecords;
					}
					else if (codeShortForm == CODE_SHORT_FORM.IEC_MSV) {
						numChans = 1;
					}
					else if (codeShortForm == CODE_SHORT_FORM.IEC_CURR_MAG) {
						numChans = Math.Min(HeadersInfoBase.numIChan, 3);
					}
					else if (codeShortForm == CODE_SHORT_FORM.IEC_IUNBAL) {
						numChans = 2;
					}
					else if (codeShortForm == CODE_SHORT_FORM.IEC_CURR_HARM) {
						numChans = YData.Length / 3 / numRecords;
					}
					else if (codeShortForm == CODE_SHORT_FORM.IEC_CURR_IHARM) {
						numChans = YData.Length / 3 / numRecords;
					}

					string[] chan = new string[numChans];
					int oneChanLength = 0;
					int temp = 0;
					// True when each record carries more values than channels, meaning each
					// channel holds three series. For example, 3 channels, 100 records and 900
					// values gives 9 values per record, so the flag is true.
					bool useMinMaxAtOneCycle = (YData.Length / numRecords) > numChans;
					// Each channel owns a contiguous block of oneChanLength values, split into
					// three sub-blocks of temp values each. With 900 values and 3 channels,
					// channel 2 spans 300 to 599 and its sub-blocks start at 300, 400 and 500.
					oneChanLength = YData.Length / numChans;
					temp = oneChanLength / 3;
					// The flag is written under the code plus "minmax?" and uses the value
					// computed from the data width.
					reportTable[code.ToString() + "minmax?"] = useMinMaxAtOneCycle;
                    if (codeShortForm == CODE_SHORT_FORM.Ch4)
					{
						chan [0] = "Ch4";
						// Ch4 treats the whole of YData as one channel.
						oneChanLength = YData.Length;
						temp = 0;
                    } else if (codeShortForm == CODE_SHORT_FORM.VLL)
                    {
                        chan[0] = "V12";
                        // Only the three-channel case has room for the second and third
                        // line-to-line labels.
                        if (chan.Length > 1)
                        {
                            chan[1] = "V23";
                            chan[2] = "V31";
                        }
                    } else if (codeShortForm == CODE_SHORT_FORM.PFREQ) {
						// IEC frequency is a single series per record, so the three-way split is
						// turned off.
						useMinMaxAtOneCycle = false;
						temp = 1;
						chan[0] = "IEC Freq";
						oneChanLength = YData.Length;
					}
					else if (codeShortForm == CODE_SHORT_FORM.IEC_RVC) {
						useMinMaxAtOneCycle = false;
						// With the split turned off, RVC falls through to the single-series loop
						// below, which reads whole oneChanLength blocks.
						temp = 1;
						for (int i = 0; i < numChans; i++) {
							chan[i] = "IEC RVC" + (i + 1).ToString();
						}
					}
					else if (codeShortForm == CODE_SHORT_FORM.IEC_FLK) {
						for (int i = 0; i < numChans; i++) {
							chan[i] = "IEC FLK" + (i + 1).ToString();
						}
					}
					else {
						for (int i = 1; i <= numChans; i++) {
							// Default labels join the short form and a one-based index, for
							// example VAC1, VAC2, VAC3.
							chan[i - 1] = codeShortForm.ToString() + i.ToString();
						}
						oneChanLength = YData.Length / numChans;
						temp = oneChanLength / 3;
					}
					//Following postive,negative, zero channel totals: sum of the 3 channels
					if (havePosiNegaZero){
						// The last slot, which is the extra channel added for power codes, is
						// relabelled as the total.
						chan[chan.Length - 1] = "Total";
					}
					// The label array is what readers of the table use to learn how many numbered
					// keys exist for this code.
					reportTable[code.ToString()] = chan;
					if (codeShortForm == CODE_SHORT_FORM.PFREQ) {
						List<float> freq10secs = new List<float>();
						List<int> freqPairs = new List<int>();
						// The 10-second interval index array is supplied by IECStorage and is not
						// derived from YData.
						int[] indexArr = IECStorage.GET_10sec_array();
						// indexArr holds pairs per 10-second interval: the one-based record where it
						// starts, then a flag value; the interval's value sits at that record, which is
						// YData[record - 1 - startRecord]. The loop stops before the final pair and
						// once an index runs past the data; intervals starting before startRecord are
						// skipped. freqPairs keeps each collected value's pair position.
						for (int i = 0; i < indexArr.Length - 2 && indexArr[i] - 1 - startRecord < YData.Length; i += 2) {
							if (indexArr[i] - 1 >= startRecord && YData[indexArr[i] - 1 - startRecord] != -999f) {
								freq10secs.Add(YData[indexArr[i] - 1 - startRecord]);
								freqPairs.Add(i);
							}
						}
						// A recording without a whole 10-second interval has no value: the statistics
						// are -999, as for the other IEC quantities.
						float[] freqs = freq10secs.DefaultIfEmpty(-999f).ToArray();
						// The fallback 0 keeps pairs the same length as freqs. With no data, the
						// -999 statistic therefore looks up the first pair in indexArr for its
						// time.
						int[] pairs = freqPairs.DefaultIfEmpty(0).ToArray();
						// Counts every 10-second interval in the index array, including those
						// skipped above for holding -999 or lying outside YData, so it can exceed
						// the number of collected frequencies.
						int num10secs = (indexArr.Length - 2) / 2;
						reportTable[code + "1num10sec"] = num10secs;

						//min
						float possibleMinValue = freqs.Min();
						// Array.IndexOf returns the first match, so when the minimum repeats the
						// earliest 10-second interval supplies the time; pairs maps back to the
						// pair in indexArr.
						int indexOfMin = Array.IndexOf(freqs, possibleMinValue);
						// The pair's first entry is the interval's starting record and the second
						// is its flag; both are passed to the IEC time helper.
						int min10secFromIdx = indexArr[pairs[indexOfMin]];
						int min10secFlag = indexArr[pairs[indexOfMin] + 1];

						DateTime mint = Files.IEC.Helpers.IECTimeHelper.GetSampleTime(this, min10secFromIdx, min10secFlag-1);
						reportTable[code + "1mininst"] = possibleMinValue;
						reportTable[code + "1mininsttime"] = mint;
						// A 10-second frequency has one value per interval, so the instant and
						// average extremes share the same value and time.
						reportTable[code + "1minavg"] = possibleMinValue;
						reportTable[code + "1minavgtime"] = mint;

						float possibleMaxValue = freqs.Max();
						int indexOfMax = Array.IndexOf(freqs, possibleMaxValue);
						int max10secFromIdx = indexArr[pairs[indexOfMax]];
						int max10secFlag = indexArr[pairs[indexOfMax] + 1];

						DateTime maxt = Files.IEC.Helpers.IECTimeHelper.GetSampleTime(this, max10secFromIdx, max10secFlag-1);

						reportTable[code + "1maxinst"] = possibleMaxValue;
						reportTable[code + "1maxinsttime"] = maxt;
						reportTable[code + "1maxavg"] = possibleMaxValue;
						reportTable[code + "1maxavgtime"] = maxt;

						float possibleAvgValue = freqs.Average();
						reportTable[code + "1avg"] = possibleAvgValue;

						//Std dev, Population Standard Deviation==https://en.wikipedia.org/wiki/Population_Standard_Deviation
						float std_dev = 0;  //standard deviation
						int n = freqs.Length;
						for (int i = 0; i < freqs.Length; i++) {
							std_dev += (freqs[i] - possibleAvgValue) * (freqs[i] - possibleAvgValue);
						}
						// Dividing by n rather than n - 1 gives the population deviation. When
						// only the -999 fallback is present, n is 1 and the result is 0.
						std_dev /= n;
						std_dev = (float)Math.Sqrt(std_dev);
						reportTable[code + "1stdev"] = std_dev;
					}
					else if (codeShortForm == CODE_SHORT_FORM.IEC_MAG
						|| codeShortForm == CODE_SHORT_FORM.IEC_CURR_MAG
						|| codeShortForm == CODE_SHORT_FORM.IEC_THDV
						|| codeShortForm == CODE_SHORT_FORM.IEC_HARM
						|| codeShortForm == CODE_SHORT_FORM.IEC_IHARM
						|| codeShortForm == CODE_SHORT_FORM.IEC_CURR_HARM
						|| codeShortForm == CODE_SHORT_FORM.IEC_CURR_IHARM
						|| codeShortForm == CODE_SHORT_FORM.IEC_THDI
						|| codeShortForm == CODE_SHORT_FORM.IEC_VUNBAL
						|| codeShortForm == CODE_SHORT_FORM.IEC_IUNBAL) {
						// IEC blocks are ordered min, max, avg within each channel, unlike trend
						// blocks, which are ordered min, avg, max.
						for (int i = 1; i <= numChans; i++) {
							int j = i - 1;
							float[] minA = new float[temp];
							Array.Copy(YData, j * oneChanLength, minA, 0, temp);
							float[] maxA = new float[temp];
							Array.Copy(YData, j * oneChanLength + temp, maxA, 0, temp);
							float[] avgA = new float[temp];
							Array.Copy(YData, j * oneChanLength + temp * 2, avgA, 0, temp);
							float value;
							// A series whose maximum is -999 holds only missing samples, so -999
							// is reported. Its time is then that of the first record in the
							// series.
							if (minA.Max() == -999) {
								value = -999;
							}
							else {
								value = minA.Where(f => f != -999).Min();
							}
							// A position in the series plus startRecord gives the absolute record.
							// For example, startRecord 50 and position 7 give RecordTimes[57].
							DateTime theMinTime = RecordTimes[Array.IndexOf(minA, value) + startRecord].Time;
							reportTable[code.ToString() + i.ToString() + "min10min"] = value;
							reportTable[code.ToString() + i.ToString() + "min10mintime"] = theMinTime;
							// A maximum other than -999 means at least one real sample exists, so
							// Max needs no filtering.
							if (minA.Max() != -999) {
								value = minA.Max();
							}
							else {
								value = -999;
							}
							// Array.IndexOf returns the first matching position, so a repeated
							// extreme is timed at its earliest record.
							theMinTime = RecordTimes[Array.IndexOf(minA, value) + startRecord].Time;
							reportTable[code.ToString() + i.ToString() + "max10min"] = value;
							reportTable[code.ToString() + i.ToString() + "max10mintime"] = theMinTime;
							if (minA.Max() != -999) {
								value = minA.Where(f => f != -999).Average();
							}
							else {
								value = -999;
							}
							reportTable[code.ToString() + i.ToString() + "avg10min"] = value;
							if (maxA.Max() != -999) {
								value = maxA.Where(f => f != -999).Min();
							}
							else {
								value = -999;
							}
							// The minimum and maximum of the max series are stored under the 12cyc
							// keys, and those of the avg series under the 180cyc keys, below.
							theMinTime = RecordTimes[Array.IndexOf(maxA, value) + startRecord].Time;
							reportTable[code.ToString() + i.ToString() + "min12cyc"] = value;
							reportTable[code.ToString() + i.ToString() + "min12cyctime"] = theMinTime;
							if (maxA.Max() != -999) {
								value = maxA.Max();
							}
							else {
								value = -999;
							}
							theMinTime = RecordTimes[Array.IndexOf(maxA, value) + startRecord].Time;
							reportTable[code.ToString() + i.ToString() + "max12cyc"] = value;
							reportTable[code.ToString() + i.ToString() + "max12cyctime"] = theMinTime;
							if (maxA.Max() != -999) {
								value = maxA.Where(f => f != -999).Average();
							}
							else {
								value = -999;
							}
							reportTable[code.ToString() + i.ToString() + "avg12cyc"] = value;
							if (avgA.Max() != -999) {
								value = avgA.Where(f => f != -999).Min();
							}
							else {
								value = -999;
							}
							theMinTime = RecordTimes[Array.IndexOf(avgA, value) + startRecord].Time;
							reportTable[code.ToString() + i.ToString() + "min180cyc"] = value;
							reportTable[code.ToString() + i.ToString() + "min180cyctime"] = theMinTime;
							if (avgA.Max() != -999) {
								value = avgA.Max();
							}
							else {
								value = -999;
							}
							theMinTime = RecordTimes[Array.IndexOf(avgA, value) + startRecord].Time;
							reportTable[code.ToString() + i.ToString() + "max180cyc"] = value;
							reportTable[code.ToString() + i.ToString() + "max180cyctime"] = theMinTime;
							if (avgA.Max() != -999) {
								value = avgA.Where(f => f != -999).Average();
							}
							else {
								value = -999;
							}
							reportTable[code.ToString() + i.ToString() + "avg180cyc"] = value;
						}
					}
					else {
						// Trend data: each channel holds three series (min, avg, max) when
						// useMinMaxAtOneCycle is true, and one series otherwise.
						for (int i = 1; i <= numChans; i++) {
							int j = i - 1;
							if (useMinMaxAtOneCycle) {
								float[] minA = new float[temp];
								Array.Copy(YData, j * oneChanLength, minA, 0, temp);
								float[] avgA = new float[temp];
								Array.Copy(YData, j * oneChanLength + temp, avgA, 0, temp);
								float[] maxA = new float[temp];
								Array.Copy(YData, j * oneChanLength + temp * 2, maxA, 0, temp);
								float value;
								if (minA.Max() == -999) {
									value = -999;
								} else {
									value = minA.Where(f => f != -999).Min();
								}
								DateTime theMinTime = RecordTimes[Array.IndexOf(minA, value) + startRecord].Time;
								reportTable[code.ToString() + i.ToString() + "mininst"] = value;
								reportTable[code.ToString() + i.ToString() + "mininsttime"] = theMinTime;
								// The maximum is taken unfiltered; a series of only -999 values
								// yields -999 and the time of its first record.
								value = maxA.Max();
								theMinTime = RecordTimes[Array.IndexOf(maxA, value) + startRecord].Time;
								reportTable[code.ToString() + i.ToString() + "maxinst"] = value;
								reportTable[code.ToString() + i.ToString() + "maxinsttime"] = theMinTime;
								// The minimum of the avg series excludes missing samples in the
								// same way as the minimum of the min series.
								if (avgA.Max() == -999) {
									value = -999;
								} else {
									value = avgA.Where(f => f != -999).Min();
								}
								theMinTime = RecordTimes[Array.IndexOf(avgA, value) + startRecord].Time;
								reportTable[code.ToString() + i.ToString() + "minavg"] = value;
								reportTable[code.ToString() + i.ToString() + "minavgtime"] = theMinTime;
								value = avgA.Max();
								theMinTime = RecordTimes[Array.IndexOf(avgA, value) + startRecord].Time;
								reportTable[code.ToString() + i.ToString() + "maxavg"] = value;
								reportTable[code.ToString() + i.ToString() + "maxavgtime"] = theMinTime;
								// Like the minimum above, an average of only missing values is -999.
								reportTable[code.ToString() + i.ToString() + "avg"] = avgA.Where(f => f != -999).DefaultIfEmpty(-999f).Average();
							} else {
								// With one series per channel, it supplies both the minimum and
								// the maximum average.
								float[] minA = new float[oneChanLength];
								Array.Copy(YData, oneChanLength * j, minA, 0, oneChanLength);
								float value;
								if (minA.Max() == -999) {
									value = -999;
								} else {
									value = minA.Where(f => f != -999).Min();
								}
								DateTime theMinTime = RecordTimes[Array.IndexOf(minA, value) + startRecord].Time;
								reportTable[code.ToString() + i.ToString() + "minavg"] = value;
								reportTable[code.ToString() + i.ToString() + "minavgtime"] = theMinTime;
								value = minA.Max();
								theMinTime = RecordTimes[Array.IndexOf(minA, value) + startRecord].Time;
								reportTable[code.ToString() + i.ToString() + "maxavg"] = value;
								reportTable[code.ToString() + i.ToString() + "maxavgtime"] = theMinTime;
								if (minA.Max() != -999) {
									reportTable[code.ToString() + i.ToString() + "avg"] = minA.Where(f => f != -999).Average();
								} else {
									// Here value already holds the unfiltered maximum, which is
									// -999 in this branch.
									reportTable[code.ToString() + i.ToString() + "avg"] = value;
								}
							}
						}
					}
					// The unit is kept per code so report output can label every channel's values.
					reportTable[code.ToString() + "unit"] = unit;
				}
			}
		}

		/// <summary>
		/// Turns interval power readings into running energy totals per channel. It also totals
		/// imported and exported energy into an EnergyDetails object stored in Energies under the
		/// code's quantity.
		/// </summary>
		private float[] GetEnergyYData(DataRequest TheRequest, DataRequestResult TheRequestResult)
		{
			var code = TheRequest.Args.Code;
			var data = TheRequestResult.Data.YData;
			int records = TheRequestResult.NumRecords;
			// YData is channel-major: channel k's record j sits at records * k + j, and the same
			// index is used for the output.
			int channels = data.Length / records;
			// GetApproximateInterval is scaled by 10,000,000 ticks per second, so it is treated as
			// seconds. An interval of 600 gives a 10-minute span.
			TimeSpan span = new TimeSpan((long)Math.Round(10000000 * GetApproximateInterval()));
			int i;
			float pwr;
			EnergyDetails details = new EnergyDetails(channels);
			EnergyDetails.Channel detailChannel;

			float[] results = new float[records * channels];
			float[] currents = new float[channels];
			float value;

			for (int j = 0; j < records; j++)
			{
				for (int k = 0; k < channels; k++)
				{
					i = (records * k) + j;
				
					pwr = data[i];

					// A missing reading stays -999 in the output and leaves that channel's running
					// total unchanged.
					value = -999;
				
					if (pwr != -999)
					{
						// Power times interval hours gives the energy for one interval. For
						// example, 1200 over a 10-minute span gives 200.
						pwr = (float)(pwr * span.TotalHours);

						detailChannel = details.Channels[k];

						// Positive energy adds to Import and negative energy to Export, so Export
						// stays zero or negative; a zero reading changes neither.
						if (pwr > 0)
							detailChannel.Import += pwr;
						else if (pwr < 0)
							detailChannel.Export += pwr;

						// The output is cumulative: after readings of 200 and 100, the second
						// record shows 300.
						value = currents[k] + pwr;

						currents[k] = value;
					}
					

					results[i] = value;
				}
			}

			Energies[code.Quantity] = details;

			return results;
		}

		/// <summary>
		/// Returns the DC term as the absolute mean of the samples times MathHelper.ROOT2. PQD and
		/// PQDIF files always get 0. An empty array produces NaN, because the float sum is divided
		/// by zero.
		/// </summary>
		private float CalculateDCHarmonic(float[] Data)
		{
			if (HeadersInfoBase.FileType == PQProFramework.Data.Info.FileType.PQD || HeadersInfoBase.FileType == PQProFramework.Data.Info.FileType.PQDIF)
				return 0;
			else
				return Math.Abs(Data.Sum() / Data.Length) * MathHelper.ROOT2;
		}

		/// <summary>
		/// Computes harmonics for every channel in waveData. When showDC is set and the range
		/// starts at 0, it prepends a DC value to each channel's group.
		/// </summary>
		protected float[] GetHarmonics(double minHarm, double maxHarm, int numWave, int numSamples, List<float[]> waveData, float[] channel1Voltage, float[] RMSs, bool wantInterharmonics, bool showDC, SECOND_QUALIFIER mode, Func<int, int, bool> Progress = null)
		{
			float[] divisor = null;
			int minHarmInt, maxHarmInt;
			bool good = true;
			MathHelper.HarmonicsValue calcMode = MathHelper.HarmonicsValue.RMS;

			if (mode == SECOND_QUALIFIER.PERCENT_RMS)
				calcMode = MathHelper.HarmonicsValue.PERCENT_V1;
			else if (mode == SECOND_QUALIFIER.PERCENT_FUN)
				calcMode = MathHelper.HarmonicsValue.PERCENT_FUNDAMENTAL;

			// A non-zero minimum harmonic becomes a spectral-line index one below harmonic times
			// numWave. For example, 2 with 10 waves gives 19.
			if (minHarm == 0)
				minHarmInt = 0;
			else
				minHarmInt = (int)Math.Floor(minHarm * numWave) - 1;

			// The upper bound is rounded up. For example, 50 with 10 waves gives 500.
			maxHarmInt = (int)Math.Ceiling(maxHarm * numWave);

			// divisor starts null. The percent-of-fundamental DC step below indexes it, so it
			// depends on CalcHarmonics setting it through the ref argument.
			var results = MathHelper.CalcHarmonics(minHarmInt, maxHarmInt, numWave, numSamples, waveData, channel1Voltage, RMSs, calcMode, wantInterharmonics, ref harmAngles, ref fundAngles, ref divisor, Progress);

			if (showDC && minHarm == 0)
			{
				int channelCount = waveData.Count;
				// Group length is measured before any insertion, so every channel is assumed to
				// return the same number of values.
				int arrayGroupLen = results.Length / channelCount;

				for (int i = 0; i < channelCount; i++)
				{
					float value = 0;
					value = CalculateDCHarmonic(waveData[i]);

					if (mode == SECOND_QUALIFIER.PERCENT_FUN)
						value = value / divisor[i] * 100f;
					else if (mode == SECOND_QUALIFIER.PERCENT_RMS)
						value = value / RMSs[i] * 100;

					var list = results.ToList();
					// Each earlier insertion shifts later groups by one, so group i starts at
					// arrayGroupLen * i + i. With groups of 50, channel 1's DC value goes to index
					// 51.
					list.Insert(arrayGroupLen * i + i, value);
					results = list.ToArray();
				}
			}


			foreach (float[] val in waveData)
			{
				// A single -999 sample in any channel marks the whole set as unusable.
				if (Array.Exists(val, Number => Number == -999 ))
				{
					good = false;
				}   
			}

			if (!good)
			{
				// Unusable input zeroes every result, including DC values, rather than returning
				// -999.
				Array.Clear(results, 0, results.Length);
			}
			return results;
		}

		/// <summary>
		/// Gets the DC harms.
		/// </summary>
		/// <param name="record">The record.</param>
		/// <param name="volt">if set to <c>true</c> [volt].</param>
		/// <param name="i4Mode"></param>
		/// <returns></returns>
		public float[] GetDCHarm(int record, bool volt, I4Mode i4Mode)
		{
			// An out-of-range record number falls back to the first record instead of throwing.
			if (record < 0 || record >= HeadersInfoBase.NumberOfRecords)
				record = 0;

			var rmsRecord = GetRMSRecord(record, true);
			float scale, scale4;
			int numChans;

			// The flag selects the voltage or current scale pair and channel count. The
			// fourth-channel scale is passed separately along with i4Mode.
			if (volt)
			{
				scale = vScale;
				scale4 = v4Scale;
				numChans = HeadersInfoBase.numVChan;
			}
			else
			{
				scale = iScale;
				scale4 = i4Scale;
				numChans = HeadersInfoBase.numIChan;
			}

			return rmsRecord.ReadDCHarmonic(scale, scale4, numChans, volt, i4Mode);
		}
	}
}
