namespace PowerView2.Files.IEC
{
    using System;

    /// <summary>
    /// Represents an IEC RVC Flag.
    /// </summary>
    [Serializable]
    public class IECRVCFlag
    {
        /// <summary>
        /// The channel.
        /// </summary>
        public int Channel { get; private set; }
        /// <summary>
        /// The starting record number.
        /// </summary>
        public int StartRecordNumber { get; private set; }
        /// <summary>
        /// The starting record sample number, typically 0 to 127.
        /// </summary>
        public int StartRecordSampleNumber { get; private set; }
        /// <summary>
        /// The starting PPS number, typically 0 to 7.
        /// </summary>
        public int StartPPSValue { get; private set; }
        /// <summary>
        /// The maximum delta. Note that this value is scaled.
        /// </summary>
        public float DeltaUMax { get; private set; }
        /// <summary>
        /// The steady state delta that happened right before the rapid change.
        /// </summary>
        public float DeltaUSS { get; private set; }
        /// <summary>
        /// The record number of the sample with the maximum deltaU.
        /// </summary>
        public int TimeRecordNumber { get; private set; }
        /// <summary>
        /// The record sample number of the sample with the maximum deltaU.
        /// </summary>
        public int TimeRecordSampleNumber { get; private set; }
        /// <summary>
        /// The PPS value of the sample with the maximum deltaU.
        /// </summary>
        public int TimePPSValue { get; private set; }
        /// <summary>
        /// The finishing record number.
        /// </summary>
        public int FinishRecordNumber { get; private set; }
        /// <summary>
        /// The finishing record sample number, typically 0 to 127.
        /// </summary>
        public int FinishRecordSampleNumber { get; private set; }
        /// <summary>
        /// The finishing PPS number, typically 0 to 7.
        /// </summary>
        public int FinishPPSValue { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="IECRVCFlag"/> class.
        /// </summary>
        /// <param name="TheChannel">The channel where it occurred.</param>
        /// <param name="TheStartRecordNumber">The starting record number.</param>
        /// <param name="TheStartRecordSampleNumber">The starting record sample number, typically 0 to 127.</param>
        /// <param name="TheStartPPSValue">The starting PPS number, typically 0 to 7.</param>
        /// <param name="TheDeltaUMax">The maximum delta. Note that this value is scaled.</param>
        /// <param name="TheDeltaUSS">The steady state delta that happened right before the rapid change.</param>
        /// <param name="TheTimeRecordNumber">The record number of the sample with the maximum deltaU.</param>
        /// <param name="TheTimeRecordSampleNumber">The record sample number of the sample with the maximum deltaU.</param>
        /// <param name="TheTimePPSValue">The PPS value of the sample with the maximum deltaU.</param>
        /// <param name="TheFinishRecordNumber">The finishing record number.</param>
        /// <param name="TheFinishRecordSampleNumber">The finishing record sample number, typically 0 to 127.</param>
        /// <param name="TheFinishPPSValue">The finishing PPS number, typically 0 to 7.</param>
        public IECRVCFlag(int TheChannel,
            int TheStartRecordNumber, 
            int TheStartRecordSampleNumber, 
            int TheStartPPSValue,
            float TheDeltaUMax,
            float TheDeltaUSS,
            int TheTimeRecordNumber, 
            int TheTimeRecordSampleNumber, 
            int TheTimePPSValue,
            int TheFinishRecordNumber, 
            int TheFinishRecordSampleNumber, 
            int TheFinishPPSValue
        ) {
            // All fields are set once here; the private setters make the flag unchangeable after
            // construction apart from serialization.
            Channel = TheChannel;
            StartRecordNumber = TheStartRecordNumber;
            StartRecordSampleNumber = TheStartRecordSampleNumber;
            StartPPSValue = TheStartPPSValue;
            DeltaUMax = TheDeltaUMax;
            DeltaUSS = TheDeltaUSS;
            TimeRecordNumber = TheTimeRecordNumber;
            TimeRecordSampleNumber = TheTimeRecordSampleNumber;
            TimePPSValue = TheTimePPSValue;
            FinishRecordNumber = TheFinishRecordNumber;
            FinishRecordSampleNumber = TheFinishRecordSampleNumber;
            FinishPPSValue = TheFinishPPSValue;
        }
    }
}
