/*
 * Serializable settings for a 3D harmonics tab, split into one small read-only class per section:
 * graph view, channel, colours, time range, harmonic range and magnitude scale. Each section class
 * copies its constructor arguments into private fields exposed through getter-only properties, so
 * values cannot change after construction. Harm3DTabSettings gathers one instance of each section
 * with the selected quantity index and harmonic options, and passes only the name to TabSettings.
 */
using PowerView2.Tabs;
using PowerView2.Elements;

namespace PowerView2.Settings
{
    /// <summary>
    /// Each class in this file is marked serializable, so every type it holds, such as QuantityUUID
    /// and ColouredHarmonicChannel, must be serializable too for the whole settings object to be
    /// written.
    /// </summary>
    [System.Serializable()]
    public class _3DHarmonicsGraphSettings
    {
        /// <summary>
        /// Stored as given; no range check is applied to the height or the rotation.
        /// </summary>
        private int _ViewingHeight;
        private int _DegreeOfRotation;
        public int ViewingHeight { get { return _ViewingHeight; } }
        public int DegreeOfRotation { get { return _DegreeOfRotation; } }

        public _3DHarmonicsGraphSettings(int TheViewingHeight, int TheDegreeOfRotation)
        {
            _ViewingHeight = TheViewingHeight;
            _DegreeOfRotation = TheDegreeOfRotation;
        }
    }

    [System.Serializable()]
    public class _3DHarmonicsChannelsSettings
    {
        /// <summary>
        /// A single channel number, kept as a plain int rather than a channel enum.
        /// </summary>
        private int _Channel;
        public int Channel { get { return _Channel; } }

        public _3DHarmonicsChannelsSettings(int TheChannel)
        {
            _Channel = TheChannel;
        }
    }

    [System.Serializable()]
    public class _3DHarmonicsColoursSettings
    {
        /// <summary>
        /// The caller's array is kept rather than copied, so later edits to it show through this
        /// property.
        /// </summary>
        private ColouredHarmonicChannel[] _ColouredHarmonicChannels;
        public ColouredHarmonicChannel[] ColouredHarmonicChannels { get { return _ColouredHarmonicChannels; } }

        public _3DHarmonicsColoursSettings(ColouredHarmonicChannel[] TheColouredHarmonicChannels)
        {
            _ColouredHarmonicChannels = TheColouredHarmonicChannels;
        }
    }

    [System.Serializable()]
    public class _3DHarmonicsTimesSettings
    {
        private double _StartTime;
        private double _EndTime;
        /// <summary>
        /// Besides the time span, the start record and record count are kept separately; nothing
        /// here keeps them consistent with StartTime and EndTime.
        /// </summary>
        private int _StartRecord;
        private int _NumberOfRecords;
        public double StartTime { get { return _StartTime; } }
        public double EndTime { get { return _EndTime; } }
        public int StartRecord { get { return _StartRecord; } }
        public int NumberOfRecords { get { return _NumberOfRecords; } }

        public _3DHarmonicsTimesSettings(double TheStartTime, double TheEndTime, int TheStartRecord, int TheNumberOfRecords)
        {
            _StartTime = TheStartTime;
            _EndTime = TheEndTime;
            _StartRecord = TheStartRecord;
            _NumberOfRecords = TheNumberOfRecords;
        }
    }

    [System.Serializable()]
    public class _3DHarmonicsHarmonicsSettings
    {
        /// <summary>
        /// Nothing here checks that MinimumHarmonic is below MaximumHarmonic or that NumberOfWaves
        /// is positive.
        /// </summary>
        private double _StartWave;
        private int _NumberOfWaves;
        private double _MinimumHarmonic;
        private double _MaximumHarmonic;
        public double StartWave { get { return _StartWave; } }
        public int NumberOfWaves { get { return _NumberOfWaves; } }
        public double MinimumHarmonic { get { return _MinimumHarmonic; } }
        public double MaximumHarmonic { get { return _MaximumHarmonic; } }

        public _3DHarmonicsHarmonicsSettings(double TheStartWave, int TheNumberOfWaves, double TheMinimumHarmonic, double TheMaximumHarmonic)
        {
            _StartWave = TheStartWave;
            _NumberOfWaves = TheNumberOfWaves;
            _MinimumHarmonic = TheMinimumHarmonic;
            _MaximumHarmonic = TheMaximumHarmonic;
        }
    }

    /// <summary>
    /// Groups the quantity shown on the magnitude axis with its Y range and unit.
    /// </summary>
    [System.Serializable()]
    public class _3DHarmonicsMagnitudesSettings
    {
        private QuantityUUID _Quantity;
        /// <summary>
        /// MinimumY and MaximumY are stored whatever Auto is set to; deciding which applies is left
        /// to whoever reads these settings.
        /// </summary>
        private bool _Auto;
        private double _MinimumY;
        private double _MaximumY;
        private string _Unit;
        public QuantityUUID Quantity { get { return _Quantity; } }
        public bool Auto { get { return _Auto; } }
        public double MinimumY { get { return _MinimumY; } }
        public double MaximumY { get { return _MaximumY; } }
        public string Unit { get { return _Unit; } }

        public _3DHarmonicsMagnitudesSettings(QuantityUUID TheQuantity, bool TheAuto, double TheMinimumY, double TheMaximumY, string TheUnit)
        {
            _Quantity = TheQuantity;
            _Auto = TheAuto;
            _MinimumY = TheMinimumY;
            _MaximumY = TheMaximumY;
            _Unit = TheUnit;
        }
    }

    [System.Serializable()]
    public class Harm3DTabSettings : TabSettings
    {
        private int _SelectedQuantityIndex;
        /// <summary>
        /// The section objects below are held by reference and may be null; the constructor passes
        /// them through without checks.
        /// </summary>
        private SECOND_QUALIFIER _HarmonicsModifier;
        private bool _HarmonicNumbers;
        private _3DHarmonicsGraphSettings _GraphSettings;
        private _3DHarmonicsChannelsSettings _ChannelsSettings;
        private _3DHarmonicsColoursSettings _ColoursSettings;
        private _3DHarmonicsTimesSettings _TimesSettings;
        private _3DHarmonicsHarmonicsSettings _HarmonicsSettings;
        private _3DHarmonicsMagnitudesSettings _MagnitudesSettings;
        public int SelectedQuantityIndex { get { return _SelectedQuantityIndex; } }
        public SECOND_QUALIFIER HarmonicsModifier { get { return _HarmonicsModifier; } }
        public bool HarmonicNumbers { get { return _HarmonicNumbers; } }
        public _3DHarmonicsGraphSettings GraphSettings { get { return _GraphSettings; } }
        public _3DHarmonicsChannelsSettings ChannelsSettings { get { return _ChannelsSettings; } }
        public _3DHarmonicsColoursSettings ColoursSettings { get { return _ColoursSettings; } }
        public _3DHarmonicsTimesSettings TimesSettings { get { return _TimesSettings; } }
        public _3DHarmonicsHarmonicsSettings HarmonicsSettings { get { return _HarmonicsSettings; } }
        public _3DHarmonicsMagnitudesSettings MagnitudesSettings { get { return _MagnitudesSettings; } }

        /// <summary>
        /// Only the name goes to TabSettings; every other argument is stored here unchanged, in the
        /// same order as the fields.
        /// </summary>
        public Harm3DTabSettings(string TheName, int TheSelectedQuantityIndex, SECOND_QUALIFIER TheHarmonicsModifier, bool TheHarmonicNumbers, _3DHarmonicsGraphSettings TheGraphSettings, _3DHarmonicsChannelsSettings TheChannelsSettings, _3DHarmonicsColoursSettings TheColoursSettings, _3DHarmonicsTimesSettings TheTimesSettings, _3DHarmonicsHarmonicsSettings TheHarmonicsSettings, _3DHarmonicsMagnitudesSettings TheMagnitudesSettings) : base(TheName)
        {
            _SelectedQuantityIndex = TheSelectedQuantityIndex;
            _HarmonicsModifier = TheHarmonicsModifier;
            _HarmonicNumbers = TheHarmonicNumbers;
            _GraphSettings = TheGraphSettings;
            _ChannelsSettings = TheChannelsSettings;
            _ColoursSettings = TheColoursSettings;
            _TimesSettings = TheTimesSettings;
            _HarmonicsSettings = TheHarmonicsSettings;
            _MagnitudesSettings = TheMagnitudesSettings;
        }
    }
}
