namespace PowerView2
{
    #region Using Directives

    using PdfSharp.Pdf;

    #endregion

    /// <summary>
    /// Base class for extra information passed with DataRequestResult
    /// 
    /// All derived classes must be named as the type name plus "ExtraInfo" (no spaces)
    /// </summary>
    public abstract class DataRequestExtraInfo
    {
        /// <summary>
        /// Protected so only derived types can construct it. Each subclass name must be the request
        /// type name plus "ExtraInfo", so renaming a subclass breaks that pairing.
        /// </summary>
        protected DataRequestExtraInfo() { }
    }

    /// <summary>
    /// Extra information for request made by RMS
    /// </summary>
    public class RMSExtraInfo : DataRequestExtraInfo
    {
        /// <summary>
        /// Defaults to 0 when the request does not set it.
        /// </summary>
        public float RatedI
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Extra information for request made by CSV
    /// </summary>
    public class CSVExtraInfo : DataRequestExtraInfo
    {
        public float TDDI
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Extra information for request made by CustomCSV
    /// </summary>
    public class CustomCSVExtraInfo : DataRequestExtraInfo
    {
        public bool Cost
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Extra information for request made by PQDiff
    /// </summary>
    public class PQDiffExtraInfo : DataRequestExtraInfo
    {
        public int Channel
        {
            get;
            set;
        }

        public int Something
        {
            get;
            set;
        }

        public int OBSHandle
        {
            get;
            set;
        }

        public int PQChannel
        {
            get;
            set;
        }

        public bool NotOneMiddle
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Extra information for request made by Report
    /// </summary>
    public class ReportExtraInfo : DataRequestExtraInfo
    {
        public bool FirstBoolean
        {
            get;
            set;
        }

        public bool Daily
        {
            get;
            set;
        }

        /// <summary>
        /// Holds a reference to the caller's document, not a copy, so anything written through it
        /// lands in that same document.
        /// </summary>
        public PdfDocument Doc
        {
            get;
            set;
        }

        public bool[] Channels
        {
            get;
            set;
        }

        public bool ShowGraph
        {
            get;
            set;
        }

        /// <summary>
        /// Left unset, this is DateTime.MinValue.
        /// </summary>
        public System.DateTime EndTime
        {
            get;
            set;
        }

        /// <summary>
        /// Defaults to 0 when not set.
        /// </summary>
        public int NumRec
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Extra information for request made by ReportDemand
    /// </summary>
    public class ReportDemandExtraInfo : DataRequestExtraInfo
    {
        /// <summary>
        /// Nothing here requires Min to be no greater than Max. Both are plain values set by the
        /// request.
        /// </summary>
        public float Min
        {
            get;
            set;
        }

        public float Max
        {
            get;
            set;
        }

        /// <summary>
        /// Stores the document reference as given, like ReportExtraInfo.Doc.
        /// </summary>
        public PdfSharp.Pdf.PdfDocument Doc
        {
            get;
            set;
        }

        public float TDDI
        {
            get;
            set;
        }

        public bool ShowGraphs
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Extra informatoin for request made by ReportVoltageEvent
    /// </summary>
    public class ReportVoltageEventExtraInfo : DataRequestExtraInfo
    {
        public int Channel
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Extra information for request made by ReportLimits
    /// </summary>
    public class ReportLimitsExtraInfo : DataRequestExtraInfo
    {
        /// <summary>
        /// No ordering between Min and Max is enforced in this class.
        /// </summary>
        public float Min
        {
            get;
            set;
        }

        public float Max
        {
            get;
            set;
        }

        public PdfSharp.Pdf.PdfDocument Doc
        {
            get;
            set;
        }

        public float TDDI
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Extra information for request made by ReportCosting
    /// </summary>
    public class ReportCostingExtraInfo : DataRequestExtraInfo
    {
    }
}
