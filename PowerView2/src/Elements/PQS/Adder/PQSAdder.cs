/*
 * Base class for report builders that each append pages for one part of a report. It holds a
 * shared formatter, the loaded file and the tab control, and subclasses raise Check through
 * OnCheck.
 */
using System;
using System.Windows.Forms;

using PdfSharp.Drawing;
using PowerView2.Elements.Data;
using PowerView2.Elements.PQS.Details;

namespace PowerView2.Elements.PQS.Adder {

	public abstract class PQSAdder {

		protected DataFormatter Formatter { get; private set; }

		protected FileBase File { get; private set; }

		protected TabControl TabControl { get; private set; }

		public event EventHandler Check;

		public PQSAdder(FileBase TheFile, TabControl TheTabControl) {
			Formatter = new DataFormatter();
			this.File = TheFile;
			this.TabControl = TheTabControl;
		}

		protected virtual void OnCheck(EventArgs e) {
			if (Check != null) Check(this, e);
		}

		/// <summary>
		/// Each subclass appends its pages to TheCreator and passes progress values to Report.
		/// </summary>
		public abstract void Add(PQSCreator TheCreator, PQSDetails TheDetails, XImage TheLogo, Action<Int32> Report);

	}

}
