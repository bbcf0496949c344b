/*
 * Stores a threshold for one channel number, together with its value and unit. All three are set
 * once by the constructor into readonly fields and are exposed through get-only properties, so an
 * instance cannot change after it is created.
 */
namespace PowerView2.Elements.Data.Threshold
{
    public class DataEventThreshold
    {
        private readonly int _ChannelNumber;
        private readonly double _Threshold;
        private readonly string _Unit;

        public int ChannelNumber
        {
            get
            {
                return _ChannelNumber;
            }
        }

        public double Threshold
        {
            get
            {
                return _Threshold;
            }
        }

        public string Unit
        {
            get
            {
                return _Unit;
            }
        }

        public DataEventThreshold(int TheChannelNumber, double TheThreshold, string TheUnit)
        {
            _ChannelNumber = TheChannelNumber;
            _Threshold = TheThreshold;
            _Unit = TheUnit;
        }
    }
}
