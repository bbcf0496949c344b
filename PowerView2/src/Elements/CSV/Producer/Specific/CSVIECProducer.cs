/*
 * Builds the CSV columns for an IEC 61000 result. For the first result it adds record, date, time
 * and sub-second columns built from the first entry, then one data column per entry that is shown.
 * Each entry's column header joins an interval label, scaled by the file's nominal frequency, with
 * its unit. GetRegionForOther returns an empty region.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using PowerView2.Elements.CSV.Column;
using PowerView2.Elements.CSV.Column.Specific;
using PowerView2.Elements.CSV.Details;
using PowerView2.Elements.CSV.Region;
using PowerView2.Elements.Data;
using PowerView2.Elements.Data.Enumerations;
using PowerView2.Elements.Data.Result;
using PowerView2.Files.IEC;

namespace PowerView2.Elements.CSV.Producer.Specific
{
	public class CSVIECProducer : CSVProducer
	{
		/// <summary>
		/// Passed to every leading column created for the first result.
		/// </summary>
		private const int EmptyAmount = 2;

		public CSVIECProducer(FileBase TheFile)
			: base(TheFile)
		{
		}

		private DataEntryType GetIntervalType(DataResultEntry TheEntry)
		{
			int FrequencyMultiplier;
			if (File.GetNominalFrequency() >= 55)
				FrequencyMultiplier = 12;
			else
				FrequencyMultiplier = 10;

			DataEntryType TheType;

			// The checks run in a fixed order: 10-minute wins over 150/180-cycle, which wins over
			// 10/12-cycle. An entry with none of these gets None, so its header has no interval
			// label.
			if (TheEntry.Types.Contains(DataEntryType._10Minute))
				TheType = DataEntryType._10Minute;
			else if (TheEntry.Types.Contains(DataEntryType._150_180Cycle))
				TheType = DataEntryType._150_180Cycle;
			else if (TheEntry.Types.Contains(DataEntryType._10_12Cycle))
				TheType = DataEntryType._10_12Cycle;
			else
				TheType = DataEntryType.None;

			return TheType;
		}

		private string GetIntervalText(DataEntryType TheIntervalType)
		{
			int FrequencyMultiplier;
			// A nominal frequency below 55 gives 10, otherwise 12. For example, 50 gives "150 cyc"
			// and "10 cyc", while 60 gives "180 cyc" and "12 cyc".
			if (File.GetNominalFrequency() < 55)
				FrequencyMultiplier = 10;
			else
				FrequencyMultiplier = 12;

			int ValueThree = FrequencyMultiplier * 15;
			int ValueFour = FrequencyMultiplier * 1;

			string TheInterval;

			// None yields null so that GetColumn leaves out the interval prefix; any type not
			// listed here throws.
			if (TheIntervalType == DataEntryType.None)
				TheInterval = null;
			else if (TheIntervalType == DataEntryType._10Minute)
				TheInterval = "10 min";
			else if (TheIntervalType == DataEntryType._150_180Cycle)
				TheInterval = ValueThree + " cyc";
			else if (TheIntervalType == DataEntryType._10_12Cycle)
				TheInterval = ValueFour + " cyc";
			else
				throw new NotSupportedException(string.Format("The interval type '{0}' is not supported.", TheIntervalType));

			return TheInterval;
		}

		private CSVColumn GetColumn(int TheNumber, DataEntryType TheIntervalType, DataResultEntry TheResultEntry, CSVDetails TheDetails)
		{
			string TheIntervalText = GetIntervalText(TheIntervalType);
			QuantityUUID TheCode = TheResultEntry.Code;
			string TheUnit = TheResultEntry.Unit;
			bool ShowData;
			string TheClass = IECClassDetector.Detect(File, TheCode, false);
			string TheLabel = TheResultEntry.Label;
			string UnitAndInterval = string.Empty;

			CSVColumn TheColumn = null;

			switch (TheCode.Quantity)
			{
				// Frequency, unbalance and mains-signalling quantities are always shown; all other
				// quantities depend on whether the details show this entry's number.
				case QUANTITY.POWER_FREQUENCY:
				case QUANTITY.IEC_VUNBALANCE:
				case QUANTITY.IEC_MAINSSIGNALLING:
				case QUANTITY.IEC_IUNBALANCE:
					ShowData = true;
					break;
				default:
					ShowData = TheDetails.IsNumberShown(TheNumber);
					break;
			}

			if (ShowData)
			{
				if (!string.IsNullOrEmpty(TheUnit))
					UnitAndInterval = "(" + TheUnit + ")";

				// For example, unit "V" with the 10/12-cycle type at 50 Hz gives "10 cyc (V)".
				// With no unit the result is "10 cyc " with a trailing space.
				if (TheIntervalText != null)
					UnitAndInterval = TheIntervalText + " " + UnitAndInterval;
				
				TheColumn = new CSVIECDataColumn(TheClass, TheLabel, UnitAndInterval, TheResultEntry);
			}

			// Null means the entry is hidden, and GetColumnsForResult skips it.
			return TheColumn;
		}

		public override CSVRegion GetRegionForOther(QuantityUUID TheCode, CSVDetails TheDetails)
		{
			CSVRegion Region = new CSVRegion();
			return Region;
		}

		public override CSVColumn[] GetColumnsForResult(DataResult TheResult, bool IsFirstResult, CSVDetails TheDetails)
		{
			int Start = TheDetails.Configuration.GetStartRecord();
			int Ending = TheDetails.Configuration.GetNumRecord();

			QuantityUUID Code = TheResult.Code;
			DataResultEntry[] Entries = TheResult.Entries;
			// First() throws on an empty entry array, and it runs before the tab-type check.
			DataResultEntry TheEntry = Entries.First();

			List<CSVColumn> Columns = new List<CSVColumn>();

			if (Code.TabType != TabType.IEC_61000)
				throw new ArgumentException("The tab type is incorrect.");

			if (IsFirstResult)
			{
				string TheDotNetMilliFormat = "ms";
				string TheDotNetMilliSortFormat = "fff";
				long MillisecondPosition = 10;

				// With GPS timestamps the sub-second column shows microseconds to six digits;
				// otherwise it shows milliseconds to three.
				if (File.HasGPSTimeStamps)
				{
					TheDotNetMilliFormat = "μs";
					TheDotNetMilliSortFormat = "ffffff";
				}

				Columns.Add(new CSVRecordColumn(Start, TheEntry, EmptyAmount));
				Columns.Add(new CSVDateColumn(MillisecondPosition, TheEntry, EmptyAmount));
				Columns.Add(new CSVTimeColumn(MillisecondPosition, TheEntry, EmptyAmount));
				Columns.Add(new CSVPreciseColumn(TheDotNetMilliFormat, TheDotNetMilliSortFormat, MillisecondPosition, TheEntry, EmptyAmount));
			}

			// Data columns follow the leading columns in the same order as the entries.
			foreach (DataResultEntry ResultEntry in Entries)
			{
				int TheNumber = GetNumber(ResultEntry);
				DataEntryType TheIntervalType = GetIntervalType(ResultEntry);

				CSVColumn TheColumn = GetColumn(TheNumber, TheIntervalType, ResultEntry, TheDetails);

				if (TheColumn != null)
					Columns.Add(TheColumn);
			}

			return Columns.ToArray();
		}
	}
}
