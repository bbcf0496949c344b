namespace PowerView2
{
    using System.Windows.Forms;

    /// <summary>
    /// Base result data from requesting measurement data
    /// 
    /// Custom result data classes should be named by appending "ResultData" to their class name, and it
    /// should inherit from this one
    /// </summary>
    public class ResultData
    {
        /// <summary>
        /// Public field that is null when the parameterless constructor runs. The other constructor
        /// stores the given array reference without copying it.
        /// </summary>
        public float[] YData;

        public ResultData() { }

        public ResultData(float[] yData)
        {
            this.YData = yData;
        }
    }

    /// <summary>
    /// Result data for a data request of voltage and current angle change around the fundamental frequency
    /// </summary>
    public class VectorResultData : ResultData
    {
        public System.Collections.Generic.List<float> VoltageAngles;
        public System.Collections.Generic.List<float> VoltageMags;

        public System.Collections.Generic.List<float> CurrentAngles;
        public System.Collections.Generic.List<float> CurrentMags;

        public System.Collections.Generic.List<float> LLVoltageAngles;
        public System.Collections.Generic.List<float> LLVoltageMags;

        /// <summary>
        /// Calls the parameterless base constructor, so YData stays null. The lists are stored as
        /// passed and not copied.
        /// </summary>
        public VectorResultData(
                System.Collections.Generic.List<float> voltageAngles,
                System.Collections.Generic.List<float> voltageMags,
                System.Collections.Generic.List<float> currentAngles,
                System.Collections.Generic.List<float> currentMags,
                System.Collections.Generic.List<float> llVoltageAngles,
                System.Collections.Generic.List<float> llVoltageMags)
        {
            this.VoltageAngles = voltageAngles;
            this.VoltageMags = voltageMags;

            this.CurrentAngles = currentAngles;
            this.CurrentMags = currentMags;

            this.LLVoltageAngles = llVoltageAngles;
            this.LLVoltageMags = llVoltageMags;
        }
    }

    /// <summary>
    /// Result data for the voltage and current waveforms
    /// </summary>
    public class CWEventRecordResultData : ResultData
    {
        public PowerView2.Records.EventRecords.CWEventRecord[] Events
        {
            get;
            // Private setter, so the array can only be assigned in the constructor.
            private set;
        }

        public CWEventRecordResultData(PowerView2.Records.EventRecords.CWEventRecord[] TheEvents)
        {
            this.Events = TheEvents;
        }
    }

    public class CalculatedEventRecordResultData : ResultData
    {
        public PowerView2.Records.EventRecords.CalculatedEventRecord[] EventRecords
        {
            get;
            private set;
        }

        public CalculatedEventRecordResultData(PowerView2.Records.EventRecords.CalculatedEventRecord[] TheEventRecords)
        {
            this.EventRecords = TheEventRecords;
        }

    }

    public class AggregationResultData : ResultData
    {        
        public PowerView2.Files.FileHelpers.Aggregator.AggregationSelection[] Selections
        {
            get;
            private set;
        }

        /// <summary>
        /// Unlike the other subclasses, this one forwards its array to the base constructor, so
        /// YData is set here.
        /// </summary>
        public AggregationResultData(float[] TheYData, PowerView2.Files.FileHelpers.Aggregator.AggregationSelection[] TheSelections) : base(TheYData)
        {
            this.Selections = TheSelections;
        }
    }

    public class DataRequestResult
    {
        // Used by all
        public QuantityUUID Code;
        public ResultData Data;
        public string Unit;
        public string Unit4;
        public string Precision;
        /// <summary>
        /// Zero after the parameterless constructor, as are all the other numeric fields.
        /// </summary>
        public int NumRecords;

        // Used by all except statistics and shm request
        public float RatedValue; //The rated value MUST be obtained from the result for all where it is used

        // Used by single value requests
        public int RecordNum;
        public MyTab Requestor;
        /// <summary>
        /// Zero when built with the parameterless constructor.
        /// </summary>
        public int CropStartRecord;
        public int CropNumberOfRecords;

        // Used by extra info options
        public DataRequestExtraInfo ExtraInfo;

        /// <summary>
        /// Leaves Data, ExtraInfo, Requestor and the strings null.
        /// </summary>
        public DataRequestResult() { }

        /// <summary>
        /// Several neighbouring parameters share a type: four ints and three strings. A swapped
        /// argument compiles without error, so keep call sites in this order.
        /// </summary>
        public DataRequestResult(
                ResultData data,
                QuantityUUID measurement,
                int numberRecords,
                float ratedVal,
                int record,
                string prec,
                string unit,
                string unit4,
                DataRequestExtraInfo extraInfo,
                MyTab requestor,
                int cropStartRecord,
                int cropNumberOfRecords)
        {
            this.Data = data;
            this.Code = measurement;
            this.NumRecords = numberRecords;
            this.RatedValue = ratedVal;
            this.RecordNum = record;
            this.Precision = prec;
            this.Unit = unit;
            this.Unit4 = unit4;
            this.ExtraInfo = extraInfo;
            this.Requestor = requestor;
            this.CropStartRecord = cropStartRecord;
            this.CropNumberOfRecords = cropNumberOfRecords;
        }
    }

    /// <summary>
    /// Adds no members and sets nothing. Receivers recognise a cancelled request only by this type.
    /// </summary>
    public class CancelledDataRequestResult : DataRequestResult
    {
    }
}
