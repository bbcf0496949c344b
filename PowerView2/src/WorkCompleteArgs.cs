using System;

namespace PowerView2
{
    /// <summary>
    /// Event data for the WorkCompleteHandler delegate of File, carrying the result of a finished
    /// read.
    /// </summary>
    public class WorkCompleteArgs : EventArgs
    {
        /// <summary>
        /// This constructor should really only be used in the createYData1 method because it creates its own
        /// WorkComplete CLASS eventargs to set the YData. 
        /// The consequence is that file object will not contain the YData, instead the YData will exist in the
        /// eventArgs class instance and when it is returned in the event WorkCompleted the YData can be found here.
        /// </summary>
        /// <remarks>
        /// To use the above alternative constructor be sure to catch the EventArg class returned from WorkCompleted and
        /// set the YData equal to your File instance.
        /// YData = wc.YData;
        /// Or Something similar.
        /// </remarks>
        /// <param name="ydata">Will be null unlessprompted with the above alternative method</param>
        /// <param name="measurement">Represents the quantity type see QUANTITY</param>
        /// <param name="numberRecords">Represents the length of the yData array</param>
        /// <param name="ratedVal">Represents the nominal or rated System value</param>
        /// <param name="record">Mostly for overlaps, but valid in all quantities. If you want whole file set this to -1</param>
        /// <param name="prec">Respected precision value for this data</param>
        /// <param name="Unit">The unit (ex. V) that is represented by this YData</param>
        /// <param name="Unit4">The unit that is represented by the channel 4 data</param>
        /// <param name="info">Will be null except in quantities that will have extra values. (ex. FlickerHist)</param>
        public WorkCompleteArgs(float[] ydata, QuantityUUID measurement, int numberRecords, float ratedVal,
            int record, string prec, string Unit, string Unit4, object info, bool ch4IsOn, int Channel) {
            // Every argument is copied into a public field of the same meaning; ydata may be null.
            YData = ydata;
            code = measurement;
            numRecords = numberRecords;
            ratedValue = ratedVal;
            recordNum = record;
            precision = prec;
            unit = Unit;
            unit4 = Unit4;
            extraInfo = info;
            showCh4 = ch4IsOn;
            channel = Channel;
        }

        /// <summary>
        /// THis is the standard constructor that should be used in most cases.
        /// </summary>
        /// <remarks>YData will be null unless the other alternative constructor is used.</remarks>
        /// <param name="quant"></param>
        public WorkCompleteArgs(PowerView2.QUANTITY quant) {
            // Only the quantity code is set here, so YData, the unit strings and extraInfo stay
            // null and the numeric fields stay 0.
            code = new QuantityUUID(quant);
        }

        public float[] YData;
        public string unit;
        public string unit4;
        public string precision;
        public QuantityUUID code;
        public int numRecords;
        public float ratedValue;
        public int recordNum;
        public int channel;
        public Object extraInfo;
        public bool showCh4;
    } //public class WorkCompleteArgs : EventArgs
}
