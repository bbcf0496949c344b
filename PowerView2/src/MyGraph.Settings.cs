/*
 * This part of the MyGraph chart passes most settings reads and writes through to gs. It builds
 * the short subset labels that data boxes show. It saves data-box positions to DataBoxInfo arrays
 * and restores them, and it formats power-factor and date axis labels. ResetSettings reapplies gs
 * to the chart, raises the harmonics and settings-changed events, and recolours data boxes.
 * SetDataBoxes needs dbSubs to be built first by DodbSubs.
 */
using Gigasoft.ProEssentials;
using Gigasoft.ProEssentials.Enums;
using Gigasoft.ProEssentials.EventArg;
using PowerView2.Configurations;
using PowerView2.Constants;
using PowerView2.Controls;
using PowerView2.Extensions;
using PowerView2.Framework;
using AppContext = PowerView2.Framework.AppContext;
using PowerView2.Organizers;
using PowerView2.Settings;
using PQProFramework.Extensions;
using PQProFramework.Helpers;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace PowerView2
{
	public partial class MyGraph : Pesgo
	{
		/// <summary>
		/// Makes the time window unbounded. UpdateHarmonicCycleRange reads minTime and maxTime as
		/// seconds from its offset.
		/// </summary>
		public void ResetMinMaxTimes()
		{
			minTime = double.NegativeInfinity;
			maxTime = double.PositiveInfinity;
		}

		/// <summary>
		/// Clears the grab state on every data box and on the delta-time markers, so that no drag
		/// is left active.
		/// </summary>
		public void ClearGrabbedState()
		{
			using (List<DataBox>.Enumerator enumerator = dataBoxes.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					DataBox current = enumerator.Current;
					current.ClearGrabbedState();
				}
			}
			MainDeltaTimeOrganizer.ClearDeltaTimeGrabbedStates();
		}

		/// <summary>
		/// Converts the seconds window to day offsets by dividing by 60, 60 and 24, then to a start
		/// cycle and a whole cycle count. The start is then clamped so that the range fits under
		/// cycleOffset plus the cycle limit.
		/// </summary>
		public void UpdateHarmonicCycleRange()
		{
			double daysOffset = 0.0;
			double cycleOffset = 0.0;
			// Waveform tabs are measured from the start record's sample time, and their cycles
			// from waves per record times the start record. Event tabs are measured from the
			// trigger time with a cycle offset of 0. Any other mode uses 0 for both.
			switch (mode)
			{
			case TabType.WAVEFORM:
				daysOffset = AppContext.File.GetRecordSampleTime(WaveformStartRecord, 0).Time.ToDaysOffset();
				cycleOffset = AppContext.File.NumWavesPerRecord() * WaveformStartRecord;
				break;
			case TabType.CURRENT_INRUSH:
			case TabType.VOLTAGE_SPIKE:
			case TabType.VOLTAGE_UO:
			case TabType.CW_CURRENT_INRUSH:
			case TabType.CW_VOLTAGE_SPIKE:
			case TabType.CW_VOLTAGE_UO:
				daysOffset = GetEventRecord().GetEventTriggerTime().ToDaysOffset();
				break;
			}
			double startDays = daysOffset + minTime / 60.0 / 60.0 / 24.0;
			double endDays = daysOffset + maxTime / 60.0 / 60.0 / 24.0;
			double cycleLimit = xaxis.GetCycleLimit();
			double startCycle = xaxis.ConvertStartTimeToStartCycle(startDays);
			int cycleCount = (int)Math.Ceiling(xaxis.ConvertTimeRangeToCycleAmount(startDays, endDays));
			// Example: cycleOffset 0, limit 100, count 30 and startCycle 80 give a start of
			// min(80, 70) = 70, so the range ends at cycle 100.
			startHarmWave = Math.Min(startCycle, cycleOffset + cycleLimit - cycleCount);
			numHarmWave = cycleCount;
		}

		/// <summary>
		/// Keeps one angle array per side. The true flag selects the right side.
		/// </summary>
		public void SetHarmAngles(float[] angles, bool right)
		{
			if (right)
			{
				harmAnglesR = angles;
				return;
			}
			harmAnglesL = angles;
		}

		/// <summary>
		/// Rebuilds dbSubs with one short label for each legend subset whose label is not empty. It
		/// strips each label down to a channel or harmonic suffix, prefixes that suffix with the
		/// side's short name, and applies that side's I4 mode formatting.
		/// </summary>
		public void DodbSubs()
		{
			dbSubs = new List<string>();
			int channelIndex = 0;
			int firstSubset = 0;
			// When only the right side shows harmonics outside Trend, the first `channels` subsets
			// are skipped. channelIndex starts at `channels`, so every remaining subset is treated
			// as right.
			if (mode != TabType.TREND && rightSide.Qualifier == QUALIFIER.HARMONICS && leftSide.Qualifier != QUALIFIER.HARMONICS)
			{
				channelIndex = channels;
				firstSubset = channels;
			}
			int subsetIndex = firstSubset;
			while (subsetIndex < base.PeLegend.SubsetsToLegend.Length())
			{
				string label = base.PeString.SubsetLabels[base.PeLegend.SubsetsToLegend[subsetIndex]];
				if (label.Length > 0)
				{
					// A subset is left while fewer than `channels` subsets have been passed.
					// Skipped empty labels still advance both counters.
					bool isLeft = channelIndex < channels;
					I4Mode leftMode = GetI4Mode(false);
					bool leftModeEnabled = I4Mode.IsComboBoxEnabled(AppContext.File, leftSide);
					bool isRight = !isLeft;
					I4Mode rightMode = GetI4Mode(true);
					bool rightModeEnabled = I4Mode.IsComboBoxEnabled(AppContext.File, rightSide);
					// The I4 mode formatting is removed before stripping, and it is put back on
					// the final label at the end.
					if (isLeft && leftModeEnabled)
					{
						label = leftMode.UnformatLabel(label);
					}
					else if (isRight && rightModeEnabled)
					{
						label = rightMode.UnformatLabel(label);
					}
					label = label.Replace(" Harmonics", "");
					if (label.Contains("Harm "))
					{
						// Keeps the text after "m ". For example, "Harm 3" gives "3".
						label = label.Substring(label.IndexOf("m ") + 2);
					}
					else if ((isLeft && shortL == "LLV") || (!isLeft && shortR == "LLV"))
					{
						// For LLV the last two characters are kept as the suffix.
						label = label.Substring(label.Length - 2);
					}
					else if (label.Contains("V-H") || label.Contains("I-H"))
					{
						label = label.Substring(7, label.Length - 7);
					}
					else if (label.Contains("V-IH") || label.Contains("I-IH"))
					{
						label = label.Substring(8, label.Length - 8);
					}
					else if (label.Contains(" H"))
					{
						label = label.Substring(label.IndexOf('H') + 1);
					}
					else if (label != "RVC FLAG")
					{
						// The fallback keeps only the last character. "RVC FLAG" is left whole.
						label = label.Substring(label.Length - 1);
					}
					string shortLabel;
					// A suffix starting with a digit or 'T' is joined to the side's short name.
					// Any other suffix maps to a fixed name instead.
					if (('0' <= label[0] && label[0] <= '9') || label[0] == 'T')
					{
						if (isLeft)
						{
							if (shortL.EndsWith("5H"))
							{
								// For a "5H" name the label is the name's first letter, then the
								// 1-based subset index, then "H", then the suffix. For example,
								// "V5H" at subset 0 with suffix "1" gives "V1H1".
								shortLabel = shortL[0] + (subsetIndex + 1).ToString() + "H" + label;
							}
							else if (shortL.EndsWith("H"))
							{
								shortLabel = shortL + label;
							}
							else if (shortL.Contains("Total"))
							{
								shortLabel = "Ch" + label;
							}
							else
							{
								shortLabel = shortL + label;
							}
						}
						else if (shortR.EndsWith("5H"))
						{
							// On the right side, `channels` is subtracted from the subset index so
							// that right-side numbering starts again at 1.
							shortLabel = shortR[0] + (subsetIndex - channels + 1).ToString() + "H" + label;
						}
						else if (shortR.EndsWith("H"))
						{
							shortLabel = shortR + label;
						}
						else if (shortR.Contains("Total"))
						{
							shortLabel = "Ch" + label;
						}
						else
						{
							shortLabel = shortR + label;
						}
					}
					else if (isLeft)
					{
						if (shortL == "PF")
						{
							shortLabel = "PFT";
						}
						else if (shortL == "IEC V-MAG")
						{
							// IEC V-MAG subsets, and suffixes equal to "g", keep the full subset
							// label.
							shortLabel = base.PeString.SubsetLabels[base.PeLegend.SubsetsToLegend[subsetIndex]];
						}
						else if (label == "g")
						{
							shortLabel = base.PeString.SubsetLabels[base.PeLegend.SubsetsToLegend[subsetIndex]];
						}
						else if (label == "RVC FLAG")
						{
							shortLabel = label;
						}
						else if (shortL != "Ch")
						{
							shortLabel = shortL;
						}
						else
						{
							shortLabel = "Total";
						}
					}
					else if (shortR == "PF")
					{
						shortLabel = "PFT";
					}
					else if (shortR == "IEC MAG")
					{
						shortLabel = base.PeString.SubsetLabels[base.PeLegend.SubsetsToLegend[subsetIndex]];
					}
					else if (label == "g")
					{
						shortLabel = base.PeString.SubsetLabels[base.PeLegend.SubsetsToLegend[subsetIndex]];
					}
					else if (label == "RVC FLAG")
					{
						shortLabel = label;
					}
					else if (shortR != "Ch")
					{
						shortLabel = shortR;
					}
					else
					{
						shortLabel = "Total";
					}
					if (isLeft && leftModeEnabled)
					{
						shortLabel = leftMode.FormatLabel(shortLabel);
					}
					else if (isRight && rightModeEnabled)
					{
						shortLabel = rightMode.FormatLabel(shortLabel);
					}
					dbSubs.Add(shortLabel);
				}
				channelIndex++;
				subsetIndex++;
			}
		}

		/// <summary>
		/// For a power-factor quantity on the left axis (type 0) or the right axis (type 1), a
		/// plotted value v is shown as 1 - |v|. For example, 0.25 is shown as "0.75". The four
		/// listed values give the same results but are written with one decimal, such as "1.0"
		/// instead of "1".
		/// </summary>
		private void MyGraph_PeCustomGridNumber(object sender, CustomGridNumberEventArgs e)
		{
			if ((e.AxisType == 0 && (leftSide.Quantity == QUANTITY.POWER_FACTOR || leftSide.Quantity == QUANTITY.PF_CH4)) || (e.AxisType == 1 && (rightSide.Quantity == QUANTITY.POWER_FACTOR || rightSide.Quantity == QUANTITY.PF_CH4)))
			{
				if (e.NumberValue == -1.0)
				{
					e.NumberString = "0.0";
					return;
				}
				if (e.NumberValue == 0.0)
				{
					e.NumberString = "1.0";
					return;
				}
				if (e.NumberValue == -0.5)
				{
					e.NumberString = "0.5";
					return;
				}
				if (e.NumberValue == 1.0)
				{
					e.NumberString = "0.0";
					return;
				}
				e.NumberString = (1.0 - Math.Abs(e.NumberValue)).ToString();
				return;
			}
			else if (e.AxisType == 2 && e.NumberValue % 1.0 == 0.0)
			{
				e.NumberString = TimeHelper.FromDaysOffset(e.NumberValue).ToString("MMM dd yyyy");
			}
		}

		public DateTime GetLastModified()
		{
			return lastModified;
		}

		/// <summary>
		/// Subset colours come in groups of minmax for each channel, and the channel number is
		/// 1-based. For example, with minmax 3, channel 2 reads colour index 3.
		/// </summary>
		public Color getChannelColor(int channel)
		{
			return base.PeColor.SubsetColors[(channel - 1) * minmax];
		}

		/// <summary>
		/// The members from here to SetLineTypes read and write gs directly and add no logic of
		/// their own.
		/// </summary>
		public int[] GetArgbColor()
		{
			return gs.GetArgbColor();
		}

		public void SetArgbColor(int[] cols)
		{
			gs.SetArgbColor(cols);
		}

		public short[] GetLineTypes()
		{
			return gs.GetLineTypes();
		}

		public void SetGridSettings(int[] settings)
		{
			gs.SetGridSettings(settings);
		}

		public int[] GetGridSettings()
		{
			return gs.GetGridSettings();
		}

		/// <summary>
		/// The file supplies the samples per cycle and the IEC flag settings along with the
		/// harmonic settings.
		/// </summary>
		public void SetHarmSettings(CompleteHarmonicSettings settings, QuantityUUID TheLCode, QuantityUUID TheRCode)
		{
			gs.SetHarmSettings(settings, AppContext.File.GetNumSamplesPerCycle(), AppContext.File.IECStorage.Get_IEC_FlagSettings(), TheLCode, TheRCode);
		}

		public void SetI4ModeSettings(I4ModeSettings settings)
		{
			gs.SetI4ModeSettings(settings);
		}

		public CompleteHarmonicSettings GetHarmSettings()
		{
			return gs.GetHarmSettings();
		}

		public I4ModeSettings GetI4ModeSettings()
		{
			return gs.GetI4ModeSettings();
		}

		public void SetLineTypes(short[] types)
		{
			gs.SetLineTypes(types);
		}

		public TrendConfiguration GetTrendConfiguration(bool Right)
		{
			return gs.GetTrendConfiguration(Right);
		}

		public void SetTrendConfiguration()
		{
			// Takes the regular and power configurations from the standard preferences, along with
			// UseChannelSelections.
			gs.SetTrendConfiguration(Preferences.Standard.Configuration.Regular, Preferences.Standard.Configuration.Power, UseChannelSelections);
		}

		public void SetDeltaTimeConfiguration()
		{
			// The configuration must be set before the backgrounds are updated, because the update
			// reads the new configuration.
			MainDeltaTimeOrganizer.SetConfiguration(Preferences.Standard.Configuration.Databox);
			MainDeltaTimeOrganizer.UpdateDeltaTimesBackgrounds();
		}

		/// <summary>
		/// Each of these per-side getters returns the left value when right is false and the right
		/// value when it is true.
		/// </summary>
		public I4Mode GetI4Mode(bool right)
		{
			if (!right)
			{
				return gs.I4Mode;
			}
			return gs.I4ModeR;
		}

		public int GetNumTrendHarmWave(bool right)
		{
			if (!right)
			{
				return gs.numHarmWaveL;
			}
			return gs.numHarmWaveR;
		}

		public bool GetInterharmonics(bool right)
		{
			if (!right)
			{
				return gs.interharmonics;
			}
			return gs.interharmonicsR;
		}

		public AggregationPeriod GetAggregationPeriod(bool right)
		{
			if (!right)
			{
				return gs.period;
			}
			return gs.periodR;
		}

		public GraphSettings.Harmonics GetHarmonicsState()
		{
			return gs.GetHarmonicsState();
		}

		/// <summary>
		/// Reapplies gs to the chart. It refreshes the left labels only when a file is open, then
		/// sets fonts, stamps lastModified and notifies listeners. After that it copies the grid
		/// and colours, redraws annotations, and recolours data boxes when their colours changed.
		/// </summary>
		public void ResetSettings()
		{
			if (AppContext.File != null)
			{
				changeLeftSubs();
			}
			SetFonts(gs.databoxFont, gs.graphFont, dataBoxFontColor, base.PeColor.Text);
			lastModified = DateTime.Now;
			// Harmonics listeners are notified only in Trend and IEC 61000 tabs.
			if (harmChange != null && (mode == TabType.TREND || mode == TabType.IEC_61000))
			{
				HarmonicsChangeArgs hc = new HarmonicsChangeArgs(gs.harmsL, gs.harmsR, gs.leftHarmChannel, gs.rightHarmChannel, gs.interharmonics, gs.interharmonicsR, gs.resolution, gs.resolutionR, gs.period, gs.periodR);
				harmChange(this, hc);
			}
			GraphSettingsChanged?.Invoke(this, EventArgs.Empty);
			base.PeGrid.LineControl = GridLineControl.Both;
			base.PeGrid.Style = gs.gridStyle.Value;
			base.PeColor.GraphBackground = gs.backColor;
			base.PeColor.GraphForeground = gs.gridColor;
			if (gs.leftAnnote != null)
			{
				makeAnnotations();
			}
			// Demand and cost graphs recolour their subsets. Every other graph clears demandOne,
			// so SetDataBoxes places boxes without demandBarOffset.
			if (leftSide.Qualifier == QUALIFIER.DEMAND || leftSide.Qualifier == QUALIFIER.COST)
			{
				SetSubsetColours(true);
				Invalidate();
			}
			else
			{
				demandOne = false;
			}
			if (gs.dataBoxColor != tipper1.BackColor || gs.annoteColor != tipper1.BorderColor)
			{
				tipper1.BackColor = gs.dataBoxColor;
				tipper1.BorderColor = gs.annoteColor;
				// Annotation line slots start at 1 and follow the order of dataBoxes, which
				// matches the slot that SetDataBoxes assigns to each box.
				int annotationIndex = 1;
				foreach (DataBox dataBox in dataBoxes)
				{
					dataBox.BackColor = gs.dataBoxColor;
					dataBox.BorderColor = gs.annoteColor;
					base.PeAnnotation.Line.XAxisColor[annotationIndex] = gs.annoteColor;
					annotationIndex++;
				}
				dataBoxColorChanged(this, EventArgs.Empty);
			}
			makeFlagAnnotations(leftSide, rightSide);
		}

		/// <summary>
		/// RecordNumber is 1-based. Only boxes whose 0-based record lies in [min, max] are
		/// returned, with positions measured from min.
		/// </summary>
		public DataBoxInfo[] GetDataBoxes(int min, int max)
		{
			List<DataBoxInfo> list = new List<DataBoxInfo>();
			foreach (DataBox dataBox in dataBoxes)
			{
				if (dataBox.RecordNumber - 1 >= min && dataBox.RecordNumber - 1 <= max)
				{
					if (mode != TabType.TREND && (leftSide.Qualifier == QUALIFIER.HARMONICS ^ rightSide.Qualifier == QUALIFIER.HARMONICS))
					{
						// When exactly one side is harmonics outside Trend, positions are doubled.
						// For example, RecordNumber 5 with min 2 gives 7, while the plain case
						// gives 2.
						list.Add(new DataBoxInfo(dataBox.RecordNumber * 2 - min - 1, dataBox.YLocPercent));
					}
					else
					{
						list.Add(new DataBoxInfo(dataBox.RecordNumber - min - 1, dataBox.YLocPercent));
					}
				}
			}
			return list.ToArray();
		}

		public DataBoxInfo[] GetDataBoxes()
		{
			List<DataBoxInfo> list = new List<DataBoxInfo>();
			foreach (DataBox dataBox in dataBoxes)
			{
				if (mode != TabType.TREND && (leftSide.Qualifier == QUALIFIER.HARMONICS ^ rightSide.Qualifier == QUALIFIER.HARMONICS))
				{
					// Convert.ToInt16(!dcHarm) is 1 when dcHarm is false. So with one harmonics
					// side, record 3 is saved as 5, or as 6 when dcHarm is true.
					list.Add(new DataBoxInfo(dataBox.RecordNumber * 2 - Convert.ToInt16(!dcHarm), dataBox.YLocPercent));
				}
				else if (mode != TabType.TREND && leftSide.Qualifier == QUALIFIER.HARMONICS && rightSide.Qualifier == QUALIFIER.HARMONICS)
				{
					list.Add(new DataBoxInfo(dataBox.RecordNumber - Convert.ToInt16(!dcHarm), dataBox.YLocPercent));
				}
				else
				{
					list.Add(new DataBoxInfo(dataBox.RecordNumber - 1, dataBox.YLocPercent));
				}
			}
			return list.ToArray();
		}

		/// <summary>
		/// Recreates data boxes from saved positions. Each box is placed at the x of its record and
		/// at its stored height percent. Each one gets a layout, labels from dbSubs and values, and
		/// it claims the next annotation line slot. Null or empty input changes nothing.
		/// </summary>
		public void SetDataBoxes(DataBoxInfo[] dbs)
		{
			if (dbs == null || dbs.Length == 0)
			{
				return;
			}
			tipper1.SetLayout(leftSide, rightSide, gs.subsets, channels, channelsR);
			for (int i = 0; i < dbs.Length; i++)
			{
				int recordIndex;
				// Continuous waveforms outside harmonics mode, and calculated events, subtract
				// Shift from the saved record.
				if ((mode == TabType.WAVEFORM && AppContext.File.IsContinuous() && !harmMode) || mode == TabType.CALCULATED_EVENTS)
				{
					recordIndex = dbs[i].RecordNumber - Shift;
				}
				else
				{
					recordIndex = dbs[i].RecordNumber;
				}
				DataBox dataBox = new DataBox(base.PeData.Xii[0, recordIndex], true, dataBoxFont)
				{
					BackColor = tipper1.BackColor
				};
				dataBox.ChangeFont(dataBoxFont, dataBoxFontColor);
				if (!demandOne)
				{
					// The y position is a percent of the control height. For example, 25% of 400
					// pixels gives 100.
					dataBox.Location = new Point(NewXLocation(dataBox.GetX()), (int)Math.Round(dbs[i].YPercent / 100.0 * Height));
				}
				else
				{
					dataBox.Location = new Point(NewXLocation(dataBox.GetX() + demandBarOffset), (int)Math.Round(dbs[i].YPercent / 100.0 * Height));
				}
				Controls.Add(dataBox);
				dataBox.BringToFront();
				if (harmMode)
				{
					// Example: recordIndex 5, dcHarm false and numWave 2 give (5 + 1) / 2 / 2 =
					// 1.5.
					currHarm = ((double)recordIndex + Convert.ToInt16(!dcHarm)) / 2.0 / numWave;
					currFX = recordIndex;
					dataBox.SetLayout(leftSide, rightSide, gs.subsets, channels, channelsR);
				}
				else
				{
					dataBox.SetLayout(leftSide, rightSide, gs.subsets, channels, channelsR);
				}
				dataBox.SetSubsetLabels(dbSubs.ToArray());
				SetDataBoxValues(dataBox, recordIndex);
				dataBoxes.Add(dataBox);
				dataBox.MouseDown += db_MouseDown;
				// The box was just added, so Count is its 1-based annotation slot.
				base.PeAnnotation.Line.XAxis[dataBoxes.Count] = dataBox.GetX();
				base.PeAnnotation.Line.XAxisColor[dataBoxes.Count] = gs.annoteColor;
				base.PeAnnotation.Line.XAxisInFront[dataBoxes.Count] = AnnotationInFront.InFront;
			}
			tipper1.Visible = false;
			Invalidate();
		}

		/// <summary>
		/// The loop stops only because CloseDB removes the box from dataBoxes.
		/// </summary>
		public void RemoveDataBoxes()
		{
			while (dataBoxes.Count > 0)
			{
				CloseDB(dataBoxes[0]);
			}
		}

		/// <summary>
		/// Element 0 of each annotation array is tested as a flag. When both flags are 0 the result
		/// is null. Otherwise elements 1 and 2 are returned, the left pair first and then the right
		/// pair.
		/// </summary>
		public double[] GetRegions()
		{
			if (gs.leftAnnote[0] == 0.0 && gs.rightAnnote[0] == 0.0)
			{
				return null;
			}
			return new double[]
			{
				gs.leftAnnote[1],
				gs.leftAnnote[2],
				gs.rightAnnote[1],
				gs.rightAnnote[2]
			};
		}

		public void SetAxisSettings(MyGraphSettings settings)
		{
			base.PeGrid.Configure.ManualMinY = settings.MinY;
			base.PeGrid.Configure.ManualMaxY = settings.MaxY;
			base.PeGrid.Configure.ManualMinRY = settings.MinRY;
			base.PeGrid.Configure.ManualMaxRY = settings.MaxRY;
			base.PeGrid.Configure.ManualMinX = settings.MinX;
			base.PeGrid.Configure.ManualMaxX = settings.MaxX;
			CheckManualScale();
		}

		/// <summary>
		/// Same as SetAxisSettings except that the manual X range is left as it is.
		/// </summary>
		public void SetAxisTemplate(MyGraphSettings settings)
		{
			base.PeGrid.Configure.ManualMinY = settings.MinY;
			base.PeGrid.Configure.ManualMaxY = settings.MaxY;
			base.PeGrid.Configure.ManualMinRY = settings.MinRY;
			base.PeGrid.Configure.ManualMaxRY = settings.MaxRY;
			CheckManualScale();
		}

		public MyGraphSettings GetSettings(double minX, double maxX)
		{
			MyGraphSettings myGraphSettings = new MyGraphSettings();
			// Bit i is set for each shown subset. For example, shown subsets 0 and 2 give 1 + 4 =
			// 5. A single subset gives int.MaxValue instead.
			int channelMask = 0;
			if (base.PeData.Subsets > 1)
			{
				for (int i = 0; i < base.PeData.Subsets; i++)
				{
					if (base.PeData.SubsetsToShow[i] > 0)
					{
						channelMask += (int)Math.Pow(2.0, i);
					}
				}
			}
			else
			{
				channelMask = int.MaxValue;
			}
			myGraphSettings.Subsets = base.PeData.Subsets;
			myGraphSettings.ChannelsToShow = channelMask;
			myGraphSettings.MinY = base.PeGrid.Configure.ManualMinY;
			myGraphSettings.MaxY = base.PeGrid.Configure.ManualMaxY;
			myGraphSettings.MinRY = base.PeGrid.Configure.ManualMinRY;
			myGraphSettings.MaxRY = base.PeGrid.Configure.ManualMaxRY;
			myGraphSettings.MinX = minX;
			myGraphSettings.MaxX = maxX;
			myGraphSettings.LineColors = GetArgbColor();
			myGraphSettings.LineTypes = GetLineTypes();
			myGraphSettings.GridSettings = GetGridSettings();
			myGraphSettings.HarmSettings = GetHarmSettings();
			myGraphSettings.I4ModeSettings = GetI4ModeSettings();
			return myGraphSettings;
		}

		/// <summary>
		/// The sides must be assigned before ShowDataBoxes and SetHarmSettings run, because both
		/// receive the new codes.
		/// </summary>
		public void SetSettings(MyGraphSettings settings, QuantityUUID TheLCode, QuantityUUID TheRCode)
		{
			leftSide = TheLCode;
			rightSide = TheRCode;
			ShowDataBoxes();
			base.PeData.Subsets = settings.Subsets;
			SetGridSettings(settings.GridSettings);
			SetHarmSettings(settings.HarmSettings, TheLCode, TheRCode);
			SetI4ModeSettings(settings.I4ModeSettings);
		}

		/// <summary>
		/// Has the same body as SetSettings.
		/// </summary>
		public void SetTemplate(MyGraphSettings settings, QuantityUUID TheLCode, QuantityUUID TheRCode)
		{
			leftSide = TheLCode;
			rightSide = TheRCode;
			ShowDataBoxes();
			base.PeData.Subsets = settings.Subsets;
			SetGridSettings(settings.GridSettings);
			SetHarmSettings(settings.HarmSettings, TheLCode, TheRCode);
			SetI4ModeSettings(settings.I4ModeSettings);
		}

		public delegate void HarmonicsChanged(object sender, HarmonicsChangeArgs hc);

		private delegate void MoveBoxes();

		public delegate void OneChannelHandler(object sender, OneChannelArgs oc);

		public delegate void UnitChangeHandler(object sender, UnitChangeArgs e);

		public delegate void WantsStartTimes(object sender, EventArgs e);

		public delegate void XAxisChangedHandler(object sender, XAxisChangedArgs xa);
	}
}
