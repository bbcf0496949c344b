/*
 * Captures chosen application tabs as images, with optional min/avg/max tables, and turns each
 * capture into a custom report page. SetTabs must run before Add because it fills Tabs. Add reads
 * Tabs.Length even before it checks Layout.Customs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

using PdfSharp.Drawing;
using PowerView2.Configurations;
using PowerView2.Elements.Data.Result;
using PowerView2.Elements.PQS.Details;
using PowerView2.Elements.PQS.Details.Detailed;
using PowerView2.Elements.PQS.Page.Specific;
using PowerView2.Elements.PQS.Table;
using PowerView2.Elements.PQS.Tab;
using PowerView2.Helpers;
using PowerView2.Tabs;

namespace PowerView2.Elements.PQS.Adder.Specific {
	public class PQSCustomsAdder : PQSAdder {

		/// <summary>
		/// Filled by SetTabs in TabIndices order; Add makes one page per entry.
		/// </summary>
		private PQSTab[] Tabs;

		public PQSCustomsAdder(FileBase TheFile, TabControl TheTabControl) : base(TheFile, TheTabControl) { }

		/// <summary>
		/// Returns a copy that keeps the four channel settings and the MIN, MAX and AVG line
		/// styles. It passes true in place of the three flags before those styles, so those flags
		/// are always on in the configuration used for the table.
		/// </summary>
		private TrendConfiguration AdjustConfiguration(TrendConfiguration TheConfiguration) {
			return new TrendConfiguration(
				TheConfiguration.CH1Selected,
				TheConfiguration.CH1Colour,
				TheConfiguration.CH1LineStyle,
				TheConfiguration.CH2Selected,
				TheConfiguration.CH2Colour,
				TheConfiguration.CH2LineStyle,
				TheConfiguration.CH3Selected,
				TheConfiguration.CH3Colour,
				TheConfiguration.CH3LineStyle,
				TheConfiguration.CH4Selected,
				TheConfiguration.CH4Colour,
				TheConfiguration.CH4LineStyle,
				true,
				TheConfiguration.MINLineStyle,
				true,
				TheConfiguration.MAXLineStyle,
				true,
				TheConfiguration.AVGLineStyle
			);
		}

		public void SetTabs(PQSDetails TheDetails) {
			PQSCustomDetails Details = TheDetails.Custom;
			Int32[] TabIndices = Details.TabIndices;
			Int32 Discard;
			List<PQSTab> TabsT = new List<PQSTab>();

			Thread.Sleep(250); // We need to delay the project so that all of the graphs have been ensured to be complete.
			// The loop below changes SelectedIndex to each chosen tab, so the current selection is
			// saved here and restored at the end.
			Discard = TabControl.SelectedIndex;

			foreach (Int32 TabIndex in TabIndices) {
				TabControl.SelectedIndex = TabIndex;
				// Each index must refer to a MyTab page, or this cast throws.
				MyTab Tab = (MyTab)TabControl.SelectedTab;
				RMSTab RMSTab = Tab as RMSTab;

				PQSTable MAMTableA = null;
				PQSTable MAMTableB = null;

				// Only RMS tabs get tables, and only when requested. Table A comes from
				// GetResult(false) and table B from GetResult(true); each is skipped if its result
				// is missing or has no MAM table.
				if (RMSTab != null && Details.MinAvgMaxTable) {
					DataResult ResultA = RMSTab.GetResult(false);
					if (ResultA != null && ResultA.HasMAMTable()) {
						TrendConfiguration ConfigurationA = AdjustConfiguration(RMSTab.GetTrendConfiguration(false));
						MAMTableA = PQSTable.CreateMAMTable(ResultA.GetMAMTable(ConfigurationA), ResultA.WaveformTime, Details.MinMaxTimes);
					}

					DataResult ResultB = RMSTab.GetResult(true);
					if (ResultB != null && ResultB.HasMAMTable()) {
						TrendConfiguration ConfigurationB = AdjustConfiguration(RMSTab.GetTrendConfiguration(true));
						MAMTableB = PQSTable.CreateMAMTable(ResultB.GetMAMTable(ConfigurationB), ResultB.WaveformTime, Details.MinMaxTimes);
					}
				}

				TabsT.Add(new PQSTab(Tab.GetTabType(), Tab.Text, Tab.GetBMP().ToXImage(), MAMTableA, MAMTableB));
			}

			TabControl.SelectedIndex = Discard;
			Tabs = TabsT.ToArray();
		}

		public override void Add(PQSCreator TheCreator, PQSDetails TheDetails, XImage TheLogo, Action<Int32> Report) {
			PQSLayoutDetails Layout = TheDetails.Layout;
			PQSTitleDetails Title = TheDetails.Title;
			Int32 Index = 0, Amount = Tabs.Length;

			if (Layout.Customs) {
				foreach (PQSTab Tab in Tabs) {
					PQSCustomPage Page = PQSCustomPage.Create(TheLogo, Title.Title, Layout.PageNumbers, Tab);
					TheCreator.Pages.Add(Page);
					ProgressHelper.ReportProgress(Index, Amount, Report);
					Index++;
				}
			}
		}

	}

}
