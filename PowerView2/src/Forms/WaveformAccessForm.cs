using System;

namespace PowerView2.Forms
{
    #region Event Handler Delegates

    /// <summary>
    /// Delegate for RMSDownloadRequest Events
    /// </summary>
    /// <param name="StartRecord"></param>
    /// <param name="NumberOfRecords"></param>
    /// <param name="IncludeWaveforms"></param>
    /// <returns>True if request handled, else False</returns>
    public delegate bool RMSDownloadRequestedDelegate(int StartRecord, int NumberOfRecords, bool IncludeWaveforms);

    /// <summary>
    /// Delegate for RMSDownloadCancel Events
    /// </summary>
    public delegate void RMSDownloadCancelDelegate();

    /// <summary>
    /// Delegate for RMSDownloadFail Events
    /// </summary>
    public delegate void RMSDownloadFailDelegate();

    /// <summary>
    /// Delegate for RMSDownloadSuccess Events
    /// </summary>
    /// <param name="DownloadedStartTime"></param>
    /// <param name="DownloadedFinishTime"></param>
    public delegate void RMSDownloadSuccessDelegate(DateTime DownloadedStartTime, DateTime DownloadedFinishTime);
    #endregion
}
