/*
 * Builds PDF report sections with PdfSharp from a finished data request. One is a limits table
 * giving, per channel, the percent of samples above a maximum, below a minimum and within range,
 * with optional charts. The other is a demand section that cuts the sample array into days or
 * Sunday-based weeks and draws charts plus either a per-interval value listing or per-period
 * min/max/average tables. Both read channel selection from the shared reportChannels flags and
 * samples from result.Data.YData, which holds one contiguous block of result.NumRecords values per
 * channel. The limits method continues on the last page at the y position kept in doc.Tag and
 * writes its end position back, so successive calls stack down the page.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.ServiceProcess;
using Gigasoft.ProEssentials;
using Gigasoft.ProEssentials.Enums;
using Microsoft.Win32;
using PdfSharp;
using PdfSharp.Pdf;
using PdfSharp.Drawing;
using PowerView2.Properties;
using PowerView2.Interfaces;
using PQD_Library;
using Timer=System.Windows.Forms.Timer;

using PQProFramework;
using PQProFramework.Exceptions;
using PQProFramework.Extensions;
using PQProFramework.Data.Info;

using PowerView2.Framework;

namespace PowerView2
{
	internal partial class ReportWriter : ICancellable
	{

		#region Methods

		#region ReportWriter

		/// <summary>
		/// Draws the limits table for one quantity on the current last page, then optionally one
		/// chart per reported channel, adding pages for charts that do not fit.
		/// </summary>
		private void FileRequestCompleteLimits(DataRequestResult result, float min, float max, PdfDocument doc)
		{
			XGraphics gfx = XGraphics.FromPdfPage(doc.Pages[doc.PageCount - 1]);
			string code = result.Code.ToString();
			// Row labels come from the report table entry keyed by the code's text, and table rows
			// are matched to them by position.
			string[] channels = (file.GetReportTable()[code] as string[]);
			int numberChnls = channels.Length;
			List<String> activeChnlsList = new List<String>();
			bool isVoltage = (result.Code.Quantity == QUANTITY.LL_VOLTAGE);

			for (int i = 0; i < channels.Length; i++)
			{
				// For LL_VOLTAGE the channel digit is read from the second-to-last character of
				// the name, otherwise from the last one.
				int nameOffset = 1;
				if (isVoltage)
					nameOffset = 2;
				char chanDigit = channels[i][channels[i].Length - nameOffset];
				if (chanDigit >= '1' && chanDigit <= '5')
				{
					// A digit 1 to 5 selects reportChannels[digit - 1]; names without such a digit
					// fall back to the flag at their own position.
					if (reportChannels[Convert.ToInt16(chanDigit.ToString()) - 1])
						activeChnlsList.Add(channels[i]);
				}
				else if (reportChannels[i])
					activeChnlsList.Add(channels[i]);
			}
			// "Total" is kept only when every other channel is selected and reportChannels[3] is
			// off; with a partial selection it is dropped.
			if (channels.Contains("Total"))
			{
				if (activeChnlsList.Count == channels.Length - 1 && !reportChannels[3])
					activeChnlsList.Add("Total");
				else if (activeChnlsList.Contains("Total") && activeChnlsList.Count < channels.Length)
					activeChnlsList.Remove("Total");
			}
			// allChannels keeps the full name list because labels below are looked up by channel
			// position i, not by position in the active subset.
			string[] allChannels = channels;
			channels = activeChnlsList.ToArray();

			int roww;
			Color[] colors = { Color.Red, Color.Yellow, Color.Blue, Color.Green };
			XFont tblFont = new XFont("Courier New", 10, XFontStyleEx.Regular);
			// Row height is the font's text height plus 5; rowAdjust puts the text baseline about
			// halfway down each row.
			int chRows = (int)gfx.MeasureString("A", tblFont).Height + 5;
			int stringOffset = 15;
			double rowAdjust = (chRows/2) + 2.5;
			double charW = gfx.MeasureString("A", tblFont).Width;
			// The table is 80 characters wide and centred, so it starts 40 character widths left
			// of the page centre; for example, a width of 612 and charW of 6 give 306 - 240 = 66.
			int xStart = (int)Math.Round(((gfx.PageSize.Width / 2) - (charW*40)));

			// doc.Tag carries the y position from the previous section; a document without one
			// starts 10 units from the top.
			if (doc.Tag != null)
				roww = (int)doc.Tag;
			else
				roww = 10;
			//draw headers
			gfx.DrawRectangle(XPens.Black, xStart, roww, charW*80, chRows * (numberChnls + 1));
			// The outline just drawn has one header row plus a row for every channel, reported or
			// not, so skipped channels leave empty rows at the bottom.
			gfx.DrawString(code, tblFont, XBrushes.Black, xStart + 2, roww + rowAdjust);
			string label = "% Above " + max.ToString("0.00");
			// Header text is centred on character 30 by subtracting half its length, and that half
			// uses integer division; the other headers centre on 50 and 70.
			gfx.DrawString(label, tblFont, XBrushes.Black, xStart + ((charW * 30) - (label.Length / 2 * charW)), roww + rowAdjust);
			label = "% Below " + min.ToString("0.00");
			gfx.DrawString(label, tblFont, XBrushes.Black, xStart + ((charW * 50) - (label.Length / 2 * charW)), roww + rowAdjust);
			label = "% Within Limits";
			gfx.DrawString(label, tblFont, XBrushes.Black, xStart + ((charW * 70) - (label.Length / 2 * charW)), roww + rowAdjust);

			gfx.DrawLine(XPens.Black, xStart, roww + chRows, xStart + charW * 80, roww + chRows);
			// Column dividers at 20, 40 and 60 character widths run the full height of the
			// outline.
			gfx.DrawLine(XPens.Black, xStart + (charW * 20), roww, xStart + (charW * 20), roww + (chRows * (numberChnls + 1)));
			gfx.DrawLine(XPens.Black, xStart + (charW * 40), roww, xStart + (charW * 40), roww + (chRows * (numberChnls + 1)));
			gfx.DrawLine(XPens.Black, xStart + (charW * 60), roww, xStart + (charW * 60), roww + (chRows * (numberChnls + 1)));

			roww += chRows;

			// When the "minmax?" entry is false, ct is 1 and each channel has one block of
			// NumRecords values; when true, ct becomes 3 and each channel has three blocks, of
			// which the middle one is used.
			int ct = Convert.ToInt16(!((bool)file.GetReportTable()[code + "minmax?"]));
			if (ct == 0)
				ct = 3;

			for (int i = 0; i < numberChnls; i++)
			{
				if (reportChannels[i])
				{
					int chan;

					// Example with NumRecords 100 and ct 3: for i = 1 this gives chan = 300 + 200
					// = 500, so the loop reads 400..499, the middle block of channel 1's span
					// 300..599.
					if (ct > 1)
						chan = i * result.NumRecords * ct + result.NumRecords * 2;
					else
						chan = (i + 1) * result.NumRecords;
					int underMin = 0;
					int overMax = 0;
					for (int j = chan - result.NumRecords; j < chan; j++)
					{
						// Values equal to min or max count as within limits.
						if (result.Data.YData[j] < min)
							underMin++;
						else if (result.Data.YData[j] > max)
							overMax++;
					}
					gfx.DrawLine(XPens.Black, xStart, roww + chRows, xStart + charW * 80, roww + chRows);
					gfx.DrawString(allChannels[i], tblFont, XBrushes.Black, xStart + 2, roww + rowAdjust);
					// Percentages are taken over all NumRecords samples; for example, 10 over max
					// out of 200 gives "5.0".
					label = ((double)overMax / (double)result.NumRecords * 100).ToString("0.0");
					gfx.DrawString(label, tblFont, XBrushes.Black, xStart + (charW * (30 - (label.Length / 2))), roww + rowAdjust);
					label = ((double)underMin / (double)result.NumRecords * 100).ToString("0.0");
					gfx.DrawString(label, tblFont, XBrushes.Black, xStart + (charW * (50 - (label.Length / 2))), roww + rowAdjust);
					label = ((double)(result.NumRecords - (overMax + underMin)) / (double)result.NumRecords * 100).ToString("0.0");
					gfx.DrawString(label, tblFont, XBrushes.Black, xStart + (charW * (70 - (label.Length / 2))), roww + rowAdjust);
					// Only reported channels use up a row, so rows are packed upward in channel
					// order.
					roww += chRows;
				}
			}
			// Leaves two blank rows between the table and the charts.
			roww += chRows * 2;
			//draw graph option
			if (rf.ShowGraphs())
			{
				for (int i = 0; i < numberChnls; i++)
				{
					if (reportChannels[i])
					{
						float[] graphData = new float[result.NumRecords];

						// Copies the same block the table counted: the middle block when ct is 3,
						// otherwise the channel's only block.
						if (ct > 1)
								Array.Copy(result.Data.YData, (i * result.NumRecords * ct) + result.NumRecords, graphData, 0, result.NumRecords);
						else
							Array.Copy(result.Data.YData, i * result.NumRecords, graphData, 0, result.NumRecords);
						
						// The chart spans from the first to the last requested record's time and
						// draws the min and max lines; its colour is picked by channel position.
						Bitmap portrait = DrawPESGO(result.Code, graphData, false, allChannels[i], false, result.Unit, file.GetRecordTime(result.RecordNum).Time, file.GetRecordTime(result.RecordNum + result.NumRecords - 1).Time, colors[i], min, max);
						double curWidth = (double)gfx.PageSize.Width * 0.85;
						double scaledHeight = (double)portrait.Height / (double)portrait.Width * curWidth;
						// Each chart is scaled to 85% of the page width with its aspect ratio
						// kept; if it would run past the bottom, it goes at the top of a new page.
						if (roww + scaledHeight > (int)gfx.PageSize.Height)
						{
							gfx.Dispose();
							gfx = XGraphics.FromPdfPage(doc.AddPage());
							roww = 10;
						}
						gfx.DrawImage(portrait.ToXImage(), (gfx.PageSize.Width - curWidth) / 2, roww, curWidth, scaledHeight);
						roww += (int)scaledHeight + 15;
					}
				}
			}
			// Saves the final y position so the next section on this document continues below this
			// one.
			doc.Tag = roww;
			gfx.Dispose();
		}

		/// <summary>
		/// Renders a demand section per day (INTERVAL or DAILY) or per week (WEEKLY) from
		/// channel-major YData, always starting on a new page; any other qualifier draws nothing.
		/// </summary>
		private void FileRequestCompleteDemand(DataRequestResult result, SECOND_QUALIFIER secondQualifier, DateTime endTime, PdfDocument doc)
		{
			if (m_CancellationPending)
				return;

			bool showGraphs = rf.ShowGraphs();
			// The channel list returned here is not used.
			rf.GetChannels();
			List<Int32> activeDatChnls = new List<Int32>();
			List<float[]> graphData = new List<float[]>();

			int numberDatchnls = 0; //From HeadersInfo... so 4 for M4000
			int activeDataChannels = 0; //So far 0

			// The channel count is the current-channel count by default, the voltage-channel count
			// for LL_VOLTAGE, and 1 for 3P3W whatever the quantity.
			numberDatchnls = file.GetNumIChan();

			if (result.Code.Quantity == QUANTITY.LL_VOLTAGE)
			{
				numberDatchnls = file.GetNumVChan();
			}
			if (file.HeadersInfoBase.ConnectionType == ConnectionType._3P3W)
			{
				numberDatchnls = 1;//only 1 for delta... 4 for wye
			}

			// allChan stays true unless one of the first three channels is unselected; a fourth
			// channel does not affect it.
			bool allChan = true;
			for (int i = 0; i < numberDatchnls; i++)
			{
				if (reportChannels[i])
				{
					activeDataChannels++;
					activeDatChnls.Add(i);
				}
				else if (i < 3)
					allChan = false;
			}

			// Current and NONE never get a total column, and allChan is cleared for them so no
			// "Total" label is written.
			if (allChan && result.Code.Quantity != QUANTITY.NONE && result.Code.Quantity != QUANTITY.CURRENT) /*If all 4 channels are plotted, then plot the total*/
			{
				#region Add Total Chns to channelnames for Volts, and IQT V1-V3 calc

				if (file.HeadersInfoBase.ConnectionType != ConnectionType._3P3W)
				{
					// Example: 3 channels all selected gives numberDatchnls 4, adds index 3 and
					// raises activeDataChannels to 4. With 4 channels the count is capped at 4, so
					// index 3 stands for the total.
					numberDatchnls = Math.Min(numberDatchnls + 1, 4);
					if (!activeDatChnls.Contains(numberDatchnls - 1))
						activeDatChnls.Add(numberDatchnls - 1);  /*Add to total*/
					activeDataChannels = Math.Min(activeDataChannels + 1, 4); //add to total
				}
				#endregion
			}
			else
				allChan = false;

			int demandInterval = demandForm.getInterval();
			DateTime startTime = file.GetRecordTime(result.RecordNum).Time;

			// Widens the range to whole demand intervals, for example with 15 minutes, 10:07
			// becomes 10:00 and an end of 13:52 becomes 14:00.
			DateTime FlooredStart = startTime.FloorToTicks(TimeSpan.TicksPerMinute * demandInterval);
			DateTime CeiledEnd = endTime.CeilToTicks(TimeSpan.TicksPerMinute * demandInterval);

			// One name slot per active channel; for 3P3W no "Ch" names are written, so only a
			// "Total" label can fill a slot.
			string[] dataChanNames = new string[activeDataChannels];

			int chanindex = 0;
			#region Add channel names
			if (file.HeadersInfoBase.ConnectionType != ConnectionType._3P3W) //Added to NOT show channel names on Delta...
			{
				for (int i = 0; i < numberDatchnls; i++)
				{
					if (reportChannels[i])
					{
						dataChanNames[chanindex] = "Ch" + (i + 1);
						chanindex++;
					}
				}
			}

			// The last slot becomes "Total", replacing a "Ch4" name when that channel was
			// selected.
			if (allChan)
				dataChanNames[activeDataChannels - 1] = "Total";

			#endregion

			// INTERVAL: each day gets a new page with the charts and a table listing every
			// interval's value.
			if (secondQualifier == SECOND_QUALIFIER.INTERVAL)
			{
				DateTime currentTime = FlooredStart;
				// Integer arithmetic: an interval of 15 gives 4 * 24 = 96 samples a day.
				int samplesADay = 60 / demandInterval * 24;
				int currData = 0;

				while (currentTime < CeiledEnd)
				{
					graphData = new List<float[]>();
					int graphSize = samplesADay; //60 min * 24 hours
					//the first date may only have a portion of the 24 hours
					if (currentTime == FlooredStart && FlooredStart != FlooredStart.Date)
					{
						DateTime tomorrow = FlooredStart;
						tomorrow = tomorrow.AddDays(1);

						TimeSpan ts = tomorrow.Date - FlooredStart;
						// When the first day starts mid-day, only the intervals up to midnight are
						// taken, for example a FlooredStart of 18:00 with 96 samples a day gives
						// 0.25 day * 96 = 24.
						graphSize = (int)Math.Round(ts.TotalDays / (1.0 / samplesADay));
					}
					//in case numRecords doesnt detect the full amount channel data collected because
					//the graphing array always has 4 channels whether file has 4 channels or not
					// if the last date doesnt have the entire 24 hours
					if ((numberDatchnls - 1) * result.NumRecords + currData + graphSize > result.Data.YData.Length)
					{
						// Shrinks the slice so the highest channel's copy stays inside YData,
						// which trims the last, partial day.
						graphSize = result.Data.YData.Length - ((numberDatchnls - 1) * result.NumRecords + (currData));
					}
					foreach (int i in activeDatChnls)
					{
						float[] currGraph = new float[graphSize];

						//start, endtotal are the same only if total isnt shown, 
						int start = i * result.NumRecords + currData;
						// Channel i's samples start at i * NumRecords, and currData is how many
						// samples earlier days have used.
						Array.Copy(result.Data.YData, start, currGraph, 0, graphSize);

						graphData.Add(currGraph);
					}

					PdfPage graphPage = doc.AddPage();
					XGraphics gfx = XGraphics.FromPdfPage(graphPage);

					// Everything on demand pages is shifted 20 units right.
					gfx.TranslateTransform(20, 0);

					XFont tblFont = new XFont("Courier New", 10, XFontStyleEx.Regular);

					double nextHeight = 15;

					if (showGraphs)
					{
						Color[] colors = { Color.Red, Color.Yellow, Color.Blue, Color.Green };

						// When a total column is shown, it is always drawn green.
						if (allChan)
							colors[activeDataChannels - 1] = Color.Green;

						for (int i = 0; i < activeDataChannels; i++)
						{
							Bitmap portrait;
							// The -999 arguments are passed in place of the min and max that the
							// limits charts receive; the chart covers one day from the slice's
							// start.
							if (currData != 0)
								portrait = DrawPESGO(result.Code, graphData[i], false, dataChanNames[i], false, result.Unit, currentTime, currentTime.AddDays(1), colors[i], -999, -999);
							else
								portrait = DrawPESGO(result.Code, graphData[i], false, dataChanNames[i], false, result.Unit, FlooredStart, currentTime.AddDays(1), colors[i], -999, -999);

							double curWidth = (double)graphPage.Width * .85;
							double scaledHeight = (double)portrait.Height / (double)portrait.Width * curWidth;
							gfx.DrawImage(portrait.ToXImage(), 10, nextHeight, curWidth, scaledHeight);
							nextHeight += scaledHeight + 15;
							// Breaks to a new page when another chart of the same height would not
							// fit below.
							if (nextHeight + scaledHeight > (double)graphPage.Height)
							{
								gfx.Dispose();
								graphPage = doc.AddPage();
								gfx = XGraphics.FromPdfPage(graphPage);
								gfx.TranslateTransform(20, 0);
								nextHeight = 15;
							}
						}
					}
					#region Draw Table as is

					// Number format for this unit; extraSpace is used to centre values in their
					// cells.
					string fmt = file.GetPrecisionTable().GetPrec(result.Unit);
					int extraSpace = fmt.Length - 1;

					int tRow = (int)gfx.MeasureString("Courier", tblFont).Height + 5;
					double charW = gfx.MeasureString("A", tblFont).Width;
					int singleCol = (int)(charW * 15);
					int curCol = 0;
					double rowAdjust = nextHeight + (tRow / 2) + 5;
					// Every column is 15 characters wide, and the first extra column holds the
					// time.
					int numChans = activeDataChannels + 1;
					gfx.DrawRectangle(XPens.Black, curCol, nextHeight, singleCol * numChans, tRow);
					// Four header rows: the code, then the "Date" row that also carries the
					// channel names, then the date, then "Time".
					gfx.DrawString(result.Code.ToString(), tblFont, XBrushes.Black, curCol + singleCol / 2 - charW * result.Code.ToString().Length / 2.0, rowAdjust);
					gfx.DrawRectangle(XPens.Black, curCol, nextHeight + tRow, singleCol * numChans, tRow);
					gfx.DrawString("Date", tblFont, XBrushes.Black, curCol + singleCol / 2 - charW * 4 / 2.0, rowAdjust + tRow);
					gfx.DrawRectangle(XPens.Black, curCol, nextHeight + tRow * 2, singleCol * numChans, tRow);
					gfx.DrawString(currentTime.ToString("yyyy/MM/dd"), tblFont, XBrushes.Black, curCol + singleCol / 2 - charW * 10 / 2.0, rowAdjust + tRow * 2);
					gfx.DrawRectangle(XPens.Black, curCol, nextHeight + tRow * 3, singleCol * numChans, tRow);
					gfx.DrawString("Time", tblFont, XBrushes.Black, curCol + singleCol / 2 - charW * 4 / 2.0, rowAdjust + tRow * 3);

					for (int i = 0; i < activeDataChannels; i++)
					{
						curCol += singleCol;
						gfx.DrawString(dataChanNames[i], tblFont, XBrushes.Black, curCol + singleCol / 2 - dataChanNames[i].Length * charW / 2.0, rowAdjust + tRow);
					}
					curCol = 0;
					rowAdjust += tRow * 4;
					nextHeight += tRow * 4;
					// Each row advances currentTime by one interval and currData by one, which is
					// what moves the outer while loop on to the next day.
					for (int row = 0; row < graphSize; row++)
					{
						gfx.DrawString(currentTime.ToString("HH:mm:ss"), tblFont, XBrushes.Black, curCol + singleCol / 2 - charW * 8 / 2.0, rowAdjust);
						gfx.DrawRectangle(XPens.Black, curCol, nextHeight, singleCol * numChans, tRow);
						for (int i = 0; i < activeDataChannels; i++)
						{
							curCol += singleCol;
							string actVal;

							actVal = graphData[i][row].ToString(fmt);
							int valLength = actVal.Length;
							// Centres the value in its cell using a width estimated from its
							// length and extraSpace.
							gfx.DrawString(actVal, tblFont, XBrushes.Black, curCol + ((singleCol - (charW * (valLength + (valLength - extraSpace)))) / 2), rowAdjust);
						}
						currentTime = currentTime.AddMinutes(demandInterval);
						currData++;
						curCol = 0;
						rowAdjust += tRow;
						nextHeight += tRow;
						// Starts a new page with the header offsets reset once a row comes within
						// 20 units of the bottom.
						if (nextHeight > (double)graphPage.Height - 20) /*close to bottom of page*/
						{
							gfx.Dispose();
							graphPage = doc.AddPage();
							gfx = XGraphics.FromPdfPage(graphPage);
							gfx.TranslateTransform(20, 0);
							nextHeight = 15;
							rowAdjust = nextHeight + tRow / 2 + 5;
						}
					}
					#endregion
				}
			}
			else
			{
				// DAILY: one min/max/average table per day, with charts if enabled.
				if (secondQualifier == SECOND_QUALIFIER.DAILY)
					{
						DateTime currentTime = FlooredStart;
						int samplesADay = 60 / demandInterval * 24;
						int currData = 0;
						PdfPage graphPage = null;
						XGraphics gfx = null;
						double nextHeight = 0;
						// border records that the previous table left too little room, so the next
						// day starts on a new page.
						bool border = false;

						while (currentTime < CeiledEnd)
						{
							graphData = new List<float[]>();
							int graphSize = samplesADay; //60 min * 24 hours
							//the first date may only have a portion of the 24 hours
							if (currentTime == FlooredStart && FlooredStart != FlooredStart.Date)
							{
								DateTime tomorrow = FlooredStart;
								tomorrow = tomorrow.AddDays(1);

								TimeSpan ts = tomorrow.Date - FlooredStart;
								graphSize = (int)Math.Round(ts.TotalDays / (1.0 / samplesADay));
							}
							//in case numRecords doesnt detect the full amount channel data collected because
							//the graphing array always has 4 channels whether file has 4 channels or not
							// if the last date doesnt have the entire 24 hours
							if ((numberDatchnls - 1) * result.NumRecords + currData + graphSize > result.Data.YData.Length)
							{
								graphSize = result.Data.YData.Length - ((numberDatchnls - 1) * result.NumRecords + (currData));
							}

							// limTable is the input for DrawTable, keyed by the code text plus a
							// channel digit and a suffix.
							Hashtable limTable = new Hashtable();
							limTable[result.Code + "minmax?"] = false;
							limTable[result.Code.ToString()] = dataChanNames;
							limTable[result.Code + "unit"] = result.Unit;

							foreach (int n in activeDatChnls)
							{
								float[] currGraph = new float[graphSize];

								int start = n * result.NumRecords + currData;

								Array.Copy(result.Data.YData, start, currGraph, 0, graphSize);

								graphData.Add(currGraph);
							}

							// A new page is started for every day when charts are shown, for the
							// first day, or after a page filled up; otherwise day tables stack on
							// one page.
							if (showGraphs || graphPage == null || border)
							{
								graphPage = doc.AddPage();
								gfx = XGraphics.FromPdfPage(graphPage);
								gfx.TranslateTransform(20, 0);
								nextHeight = 15;
							}



							XFont tblFont = new XFont("Courier New", 10, XFontStyleEx.Regular);

							if (showGraphs)
							{
								Color[] colors = { Color.Red, Color.Yellow, Color.Blue, Color.Green };

								if (allChan)
									colors[activeDataChannels - 1] = Color.Green;
								for (int i = 0; i < activeDataChannels; i++)
								{
									Bitmap portrait;
									if (currData != 0)
										portrait = DrawPESGO(result.Code, graphData[i], false,
															 dataChanNames[i], false, result.Unit, currentTime,
															 currentTime.AddDays(1), colors[i], -999, -999);
									else
										portrait = DrawPESGO(result.Code, graphData[i], false,
															 dataChanNames[i], false, result.Unit, FlooredStart,
															 currentTime.AddDays(1), colors[i], -999, -999);

									double curWidth = (double)graphPage.Width * .85;
									double scaledHeight = (double)portrait.Height / (double)portrait.Width * curWidth;
									gfx.DrawImage(portrait.ToXImage(), 10, nextHeight, curWidth, scaledHeight);
									nextHeight += scaledHeight + 15;
									if (nextHeight + scaledHeight > (double)graphPage.Height)
									{
										gfx.Dispose();
										graphPage = doc.AddPage();
										gfx = XGraphics.FromPdfPage(graphPage);
										gfx.TranslateTransform(20, 0);
										nextHeight = 15;
									}
								}
							}
							//draw table
							for (int j = 0; j < activeDataChannels; j++)
							{
								// The key digit is the last character of the name, so "Total"
								// (ending in "l") is filed as channel 4.
								string chan = dataChanNames[j][dataChanNames[j].Length - 1].ToString().ToString();
								if (chan == "l") //there is an issue with total chan
									chan = "4";

								float minVal = graphData[j].Min();
								float maxVal = graphData[j].Max();
								float avgVal = graphData[j].Average();
								// IndexOf returns the first sample equal to the extreme, so ties
								// report the earliest time.
								int minValIndex = Array.IndexOf(graphData[j], minVal);
								int maxValIndex = Array.IndexOf(graphData[j], maxVal);

								limTable[result.Code + chan + "minavg"] = minVal;
								limTable[result.Code + chan + "maxavg"] = maxVal;
								limTable[result.Code + chan + "avg"] = avgVal;

								if (currData == 0)
								{
									// firstDataMarker is FlooredStart moved up to the next minute
									// that is a multiple of the interval, or FlooredStart itself
									// if it already is one.
									DateTime firstDataMarker = FlooredStart.AddMinutes(demandInterval - (FlooredStart.Minute % demandInterval));
									if (FlooredStart.Minute % demandInterval == 0) //already was on the interval
										firstDataMarker = FlooredStart;

									// When the marker moved forward, one interval is subtracted
									// from the offset; for example, with a marker at 10:00 on
									// FlooredStart, 15 minutes and index 5, the time is 11:15.
									DateTime timeMin = firstDataMarker.AddMinutes((double)demandInterval * (minValIndex - Convert.ToInt16(firstDataMarker != FlooredStart)));
									limTable[result.Code + chan + "minavgtime"] = timeMin;
									timeMin = firstDataMarker.AddMinutes((double)demandInterval * (maxValIndex - Convert.ToInt16(firstDataMarker != FlooredStart)));
									limTable[result.Code + chan + "maxavgtime"] = timeMin;
								}
								else
								{
									// Later periods start exactly at currentTime, so the sample
									// index times the interval gives the clock time.
									DateTime timeMin = currentTime.AddMinutes((double)demandInterval * minValIndex);
									limTable[result.Code + chan + "minavgtime"] = timeMin;
									timeMin = currentTime.AddMinutes((double)demandInterval * maxValIndex);
									limTable[result.Code + chan + "maxavgtime"] = timeMin;
								}
							}
							// The day table is drawn at the current y with the title "Day -
							// yyyy/MM/dd".
							DrawTable(result.Code, limTable, tblFont, gfx, (int)nextHeight, true, "Day - " + currentTime.ToString("yyyy/MM/dd"));

							// Estimated table height: one row per channel plus 3 header rows.
							int tRow = ((int)gfx.MeasureString("Courier", tblFont).Height + 5) * (activeDataChannels + 3);
							nextHeight += tRow;
							// Only without charts: if another table of this height would not fit,
							// the next period starts on a new page.
							border = showGraphs == false && nextHeight + tRow > (double)graphPage.Height;
							// Moves to the start of the next period by the number of samples used.
							currentTime = currentTime.AddMinutes(graphSize * demandInterval);
							currData += graphSize;
						}
					}

					else
						if (secondQualifier == SECOND_QUALIFIER.WEEKLY)
						{
							DateTime currentTime = FlooredStart;
							// An interval of 15 gives 96 samples a day and 672 a week.
							int samplesADay = 1440 / demandInterval;
							int samplesAWeek = 7 * samplesADay;
							int currData = 0;
							PdfPage graphPage = null;
							XGraphics gfx = null;
							double nextHeight = 0;

							DateTime actStart = FlooredStart.Date;
							// Make sure the last week is full.
							DateTime actEnd = CeiledEnd.AddMinutes(-demandInterval).Date;
							bool border = false;
							DateTime currWeekStart = default(DateTime);
							DateTime currWeekEnd = default(DateTime);

							while (currentTime < CeiledEnd)
							{
								graphData = new List<float[]>();
								int graphSize = samplesAWeek;

								// The week bounds from ObtainWeekends are clamped to the data's
								// date span and used only in the table title.
								PQProFramework.Extensions.DateTimeExtension.ObtainWeekends(currentTime, out currWeekStart, out currWeekEnd);//fisrt day of week
								if (currWeekStart < actStart)
								{
									currWeekStart = actStart;
								}
								if (currWeekEnd > actEnd)
								{
									currWeekEnd = actEnd;
								}
								
								if (currentTime == FlooredStart)
								{
									// The first week is shortened to end at Sunday midnight, for
									// example a Wednesday 06:00 start with 15 minutes gives 672 -
									// 3 * 96 - 360 / 15 = 360 samples.
									graphSize -= samplesADay * Math.Abs((int)currentTime.DayOfWeek - 0);
									// reduce more for hours /minutes  
									graphSize -= (int)Math.Abs((currentTime - currentTime.Date).TotalMinutes / demandInterval); 
								}

								if ((numberDatchnls - 1) * result.NumRecords + currData + graphSize > result.Data.YData.Length)
								{
									graphSize = result.Data.YData.Length - ((numberDatchnls - 1) * result.NumRecords + (currData));
								}
								Hashtable limTable = new Hashtable();
								limTable[result.Code + "minmax?"] = false;
								limTable[result.Code.ToString()] = dataChanNames;
								limTable[result.Code + "unit"] = result.Unit;

								foreach (int i in activeDatChnls)
								{
									float[] currGraph = new float[graphSize];

									int start = i * result.NumRecords + currData;

									Array.Copy(result.Data.YData, start, currGraph, 0, graphSize);

									graphData.Add(currGraph);
								}

								if (showGraphs || graphPage == null || border)
								{
									graphPage = doc.AddPage();
									gfx = XGraphics.FromPdfPage(graphPage);
									gfx.TranslateTransform(20, 0);
									nextHeight = 15;
								}

								XFont tblFont = new XFont("Courier New", 10, XFontStyleEx.Regular);

								if (showGraphs)
								{
									Color[] colors = { Color.Red, Color.Yellow, Color.Blue, Color.Green };

									if (allChan)
										colors[activeDataChannels - 1] = Color.Green;

									for (int i = 0; i < activeDataChannels; i++)
									{
										Bitmap portrait;
										// Weekly charts span exactly the slice length, not a fixed
										// day.
										if (currData != 0)
											portrait = DrawPESGO(result.Code, graphData[i], false,
																 dataChanNames[i], false, result.Unit, currentTime,
																 currentTime.AddMinutes(graphSize * demandInterval), colors[i], -999, -999);
										else
											portrait = DrawPESGO(result.Code, graphData[i], false,
																 dataChanNames[i], false, result.Unit, FlooredStart,
																 currentTime.AddMinutes(graphSize * demandInterval), colors[i], -999, -999);

										double curWidth = (double)graphPage.Width * .85;
										double scaledHeight = (double)portrait.Height / (double)portrait.Width * curWidth;
										gfx.DrawImage(portrait.ToXImage(), 10, nextHeight, curWidth, scaledHeight);
										nextHeight += scaledHeight + 15;
										if (nextHeight + scaledHeight > (double)graphPage.Height)
										{
											gfx.Dispose();
											graphPage = doc.AddPage();
											gfx = XGraphics.FromPdfPage(graphPage);
											gfx.TranslateTransform(20, 0);
											nextHeight = 15;
										}
									}
								}

								// draw table
								for (int j = 0; j < activeDataChannels; j++)
								{
									string chan = dataChanNames[j][dataChanNames[j].Length - 1].ToString().ToString();
									if (chan == "l")	// there is an issue with total chan
										chan = "4";

									float minVal = graphData[j].Min();
									float maxVal = graphData[j].Max();
									float avgVal = graphData[j].Average();
									int minValIndex = Array.IndexOf(graphData[j], minVal);
									int maxValIndex = Array.IndexOf(graphData[j], maxVal);

									limTable[result.Code + chan + "minavg"] = minVal;
									limTable[result.Code + chan + "maxavg"] = maxVal;
									limTable[result.Code + chan + "avg"] = avgVal;

									if (currData == 0)
									{
										DateTime firstDataMarker = FlooredStart.AddMinutes(demandInterval - (FlooredStart.Minute % demandInterval));
										if (FlooredStart.Minute % demandInterval == 0) //already was on the interval
											firstDataMarker = FlooredStart;
										
										DateTime timeMin = firstDataMarker.AddMinutes((double)demandInterval * (minValIndex - Convert.ToInt16(firstDataMarker != FlooredStart)));
										limTable[result.Code + chan + "minavgtime"] = timeMin;
										timeMin = firstDataMarker.AddMinutes((double)demandInterval * ( maxValIndex - Convert.ToInt16(firstDataMarker != FlooredStart)));
										limTable[result.Code + chan + "maxavgtime"] = timeMin;
									}
									else
									{
										DateTime timeMin = currentTime.AddMinutes((double)demandInterval * minValIndex);
										limTable[result.Code + chan + "minavgtime"] = timeMin;
										timeMin = currentTime.AddMinutes((double)demandInterval * maxValIndex);
										limTable[result.Code + chan + "maxavgtime"] = timeMin;
									}
								}
								// Passes false where the daily call passes true, with a title
								// showing the clamped week range.
								DrawTable(result.Code, limTable, tblFont, gfx, (int)nextHeight, false, "Week - " + currWeekStart.ToString("yyyy/MM/dd") + " to " + currWeekEnd.ToString("yyyy/MM/dd"));
								int tRow = ((int)gfx.MeasureString("Courier", tblFont).Height + 5) * (activeDataChannels + 3);
								nextHeight += tRow;
								border = showGraphs == false && nextHeight + tRow > (double)graphPage.Height;

								// The first, shortened week ends at Sunday midnight, so every
								// following slice starts at the beginning of a week.
								currentTime = currentTime.AddMinutes(graphSize * demandInterval);
								currData += graphSize;
							}
						}
			}
		}
		#endregion

		#endregion

	}
}
