/*
 * Carries the parameters of one data request and the callbacks that receive its outcome.
 * DataRequestArgs holds the selection (quantity code, record range, harmonic limits, mode, period,
 * event arguments), and DataRequest pairs one such argument set with progress, completion and
 * missing-data callbacks.
 */
using PowerView2.Constants;
using PowerView2.Events.Arguments;
using PowerView2.Records.EventRecords;
using System;

namespace PowerView2
{
    public class DataRequestArgs
    {
        public QuantityUUID Code { get; set; }

        public double[] Harmonics { get; set; }

        public int HarmChannel { get; set; }

        public int NumRecord { get; set; }

        public int RecordsToShow { get; set; }

        public int StartRecord { get; set; }

        public double MaxHarm { get; set; }

        public double MinHarm { get; set; }

        public double StartCycle { get; set; }

        public bool WantInterharmonics { get; set; }

        public bool ShowDC { get; set; }

        public I4Mode I4Mode { get; set; }

        public Framework.ChannelInfo[] VectorChannels { get; set; }

        public DataRequestExtraInfo ExtraInfo { get; set; }

        /// <summary>
        /// Public field rather than property, like CropNumberOfRecords below; both stay 0 unless
        /// the requester sets them.
        /// </summary>
        public int CropStartRecord;

        public int CropNumberOfRecords;

        public bool Right { get; set; }

        public float RatedI { get; set; }

        public MyTab Requestor { get; set; }

        public int IntegrationPeriodMinutes { get; set; }

        public bool UseZeroRefAngle { get; set; }

        public HarmonicMode Mode { get; set; }

        public AggregationPeriod Period { get; set; }

        public bool AllowAggregationMinMax { get; set; }

        public bool ShowImportExport { get; set; }

        public UpdateCWInrushesEventArgs UpdateCWInrushesArgument { get; set; }

        public UpdateCWSpikesEventArgs UpdateCWSpikesArgument { get; set; }

        public UpdateCWSagSwellsEventArgs UpdateCWSagSwellsArgument { get; set; }

        public CWEventRecord CWEventRecord;

        public UpdateCalculatedEventsEventArgs UpdateCalculatedEventsArgument { get; set; }

        public CalculatedEventRecord CalculatedEventRecord { get; set; }

        /// <summary>
        /// Every member keeps its type default except WantInterharmonics, which starts true, so a
        /// requester must clear it explicitly to exclude interharmonics.
        /// </summary>
        public DataRequestArgs()
        {
            WantInterharmonics = true;
        }
    }

    public class DataRequest
    {
        public DataRequestArgs Args;

        public Action<DataRequestResult> OnComplete;

        public Action<int> OnProgress;

        public Action OnMissing;

        /// <summary>
        /// The constructor does not set this callback, so it stays null unless assigned after
        /// construction.
        /// </summary>
        public Func<int, int, string, bool> OnDetailedProgress;

        /// <summary>
        /// Stores the arguments and three callbacks as given, with no null checks.
        /// </summary>
        public DataRequest(DataRequestArgs args, Action<int> onProgress, Action<DataRequestResult> onComplete, Action onMissing)
        {
            Args = args;
            OnProgress = onProgress;
            OnComplete = onComplete;
            OnMissing = onMissing;
        }
    }
}
