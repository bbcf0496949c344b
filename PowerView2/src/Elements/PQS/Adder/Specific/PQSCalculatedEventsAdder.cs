/*
 * Adds calculated-event pages to a report. For each quantity from CalculatedEventHelper whose
 * group is checked, it takes the records shown in the calculated events tab and keeps the ones
 * whose numbers are checked. It then adds the group's table pages, then a graph page for each
 * record it formats. Formatting a record also raises Check and widens the file's stored min/max
 * for that quantity's helper code. Progress is reported once per record within each group.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using PowerView2.Constants;
using PowerView2.Elements.Data;
using PowerView2.Elements.Data.Result;
using PowerView2.Elements.PQS.Details;
using PowerView2.Elements.PQS.Details.Detailed;
using PowerView2.Elements.PQS.Page.Specific;
using PowerView2.Elements.PQS.Selection;
using PowerView2.Helpers;
using PowerView2.Records.EventRecords;
using PowerView2.Tabs;

using PdfSharp.Drawing;

namespace PowerView2.Elements.PQS.Adder.Specific {

	public class PQSCalculatedEventsAdder : PQSAdder {

		/// <summary>
		/// Add walks the quantities in this order, so it sets the order of the groups in the
		/// report.
		/// </summary>
		private static readonly QUANTITY[] Quantities = CalculatedEventHelper.Quantities;

		public PQSCalculatedEventsAdder(FileBase TheFile, TabControl TheTabControl) : base(TheFile, TheTabControl) { }

		/// <summary>
		/// Records come from the first tab page that is a MyTab of type CALCULATED_EVENTS, and they
		/// keep that tab's order. The details only decide which records stay, by matching
		/// Entry.Number against record numbers. If a number is checked twice, the set holds it
		/// once.
		/// </summary>
		private CalculatedEventRecord[] GetEventRecords(PQSDetails TheDetails, QUANTITY TheQuantity) {
			PQSCalculatedEventSelection.Entry[] Entries = TheDetails.CalculatedEvent.CalculatedEvents.Groups[TheQuantity].Entries;

			CalculatedEventsTab EventsTab = (CalculatedEventsTab)Array.Find(TabControl.TabPages.Cast<TabPage>().ToArray().Where(delegate(TabPage TabPage) {
				return TabPage is MyTab;
			}).Cast<MyTab>().ToArray(), delegate(MyTab Tab) {
				return Tab.GetTabType() == TabType.CALCULATED_EVENTS;
			});
			CalculatedEventRecord[] EventRecords = EventsTab.GetEventRecords(TheQuantity);
			HashSet<Int32> Selected = new HashSet<Int32>(Entries.Where(delegate(PQSCalculatedEventSelection.Entry Entry) {
				return Entry.Checked;
			}).Select(delegate(PQSCalculatedEventSelection.Entry Entry) {
				return Entry.Number;
			}));

			return EventRecords.Where(delegate(CalculatedEventRecord EventRecord) {
				return Selected.Contains(EventRecord.Number);
			}).ToArray();
		}

		/// <summary>
		/// Throws if the code belongs to another tab type or to a quantity other than the record's.
		/// </summary>
		private DataResult GetEventResult(QuantityUUID TheCode, PQSDetails TheDetails, CalculatedEventRecord TheEventRecord, Action<Int32> Report) {
			if (TheCode.TabType != TabType.CALCULATED_EVENTS) throw new ArgumentException("The tab type is incorrect.");
			if (TheCode.Quantity != TheEventRecord.Quantity) throw new ArgumentException("The quantity does not match.");

			ResultData ResultData = new ResultData(TheEventRecord.GetYData());
			DataRequestResult UnitRequest = new DataRequestResult {
				Code = TheCode,
				Data = ResultData,
				RatedValue = File.GetRatedValue(TheCode.Quantity)
			};

			OnCheck(EventArgs.Empty);

			// The min/max values are stored under the quantity's helper code, not under TheCode.
			QuantityUUID CodeForHelper = CalculatedEventHelper.GetCodeForHelper(TheCode.Quantity);
			File.SetMinMaxValues(CodeForHelper, ResultData.YData);

			return Formatter.FormatCalculatedEvent(File, TheCode, TheEventRecord, false, false, UnitRequest.Data.YData, UnitRequest.RatedValue);
		}

		/// <summary>
		/// Builds a graph page only to read its Discarded flag, and that page is not kept.
		/// TheResultA is the formatted result, or null if the page would be discarded, in which
		/// case Add skips the record.
		/// </summary>
		private void GetEventAResult(QuantityUUID TheCode, PQSDetails TheDetails, XImage TheLogo, CalculatedEventRecord TheEventRecord, out DataResult TheResultA) {
			PQSLayoutDetails Layout = TheDetails.Layout;
			PQSTitleDetails Title = TheDetails.Title;
			PQSCalculatedEventSelection Selection = TheDetails.CalculatedEvent.CalculatedEvents;

			DataResult UnitResultA;
			Boolean Discarded;

			List<DataResult> Results = new List<DataResult>();
			TheResultA = null;

			UnitResultA = GetEventResult(TheCode, TheDetails, TheEventRecord, delegate(Int32 Value) { });

			PQSCalculatedEventGraphsPage.Create(TheLogo, Title.Title, Layout.PageNumbers, Layout.Traces, TheEventRecord.Number, TheEventRecord.Flag, TheEventRecord.TriggerTime, TheEventRecord.ChannelNumber, UnitResultA, out Discarded);
			if (!Discarded) Results.Add(UnitResultA);

			if (Results.Count >= 1) TheResultA = Results[0];
		}

		public override void Add(PQSCreator TheCreator, PQSDetails TheDetails, XImage TheLogo, Action<Int32> Report) {
			PQSLayoutDetails Layout = TheDetails.Layout;
			PQSTitleDetails Title = TheDetails.Title;
			PQSCalculatedEventSelection Selection = TheDetails.CalculatedEvent.CalculatedEvents;

			// When this layout flag is off, the whole section is skipped and no progress is
			// reported.
			if (Layout.CalculatedEvents) {
				foreach (QUANTITY Quantity in Quantities) {
					PQSCalculatedEventSelection.Group Group = Selection.Groups[Quantity];

					if (Group.Checked) {
						CalculatedEventRecord[] EventRecords = GetEventRecords(TheDetails, Quantity);

						// All of a group's table pages go before any of its graph pages.
						PQSCalculatedEventTablesPage[] PageT = PQSCalculatedEventTablesPage.Create(TheLogo, Title.Title, Layout.PageNumbers, Group);
						TheCreator.Pages.AddRange(PageT);

						Int32 Index = 0;
						Int32 Amount = EventRecords.Length;

						foreach (CalculatedEventRecord EventRecord in EventRecords) {
							QuantityUUID Code = new QuantityUUID(TabType.CALCULATED_EVENTS, EventRecord.Quantity);
							DataResult ResultA;

							GetEventAResult(Code, TheDetails, TheLogo, EventRecord, out ResultA);

							if (ResultA != null) {
								Boolean Discarded;

								PQSCalculatedEventGraphsPage PageGA = PQSCalculatedEventGraphsPage.Create(TheLogo, Title.Title, Layout.PageNumbers, Layout.Traces, EventRecord.Number, EventRecord.Flag, EventRecord.TriggerTime, EventRecord.ChannelNumber, ResultA, out Discarded);
								TheCreator.Pages.Add(PageGA);
							}

							// Index is passed before it is incremented, so the first record
							// reports 0 and the last reports Amount-1. Amount counts only this
							// group's selected records, so progress starts over for each quantity.
							ProgressHelper.ReportProgress(Index, Amount, Report);
							Index++;
						}
					}
				}
			}
		}

	}

}
