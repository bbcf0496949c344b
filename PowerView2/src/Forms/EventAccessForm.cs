using System;
using System.Collections.Generic;

namespace PowerView2.Forms
{
    #region Event Handler Delegates

    /// <summary>
    /// Delegate for EventDownloadRequest Events
    /// </summary>
    /// <returns>True if request handled, else False</returns>
    public delegate bool EventDownloadRequestedDelegate(List<List<Int32>> GroupedSelectedEvents);

    /// <summary>
    /// Delegate for EventDownloadCancel Events
    /// </summary>
    public delegate void EventDownloadCancelDelegate();

    /// <summary>
    /// Delegate for EventDownloadFail Events
    /// </summary>
    public delegate void EventDownloadFailDelegate();

    /// <summary>
    /// Delegate for EventDownloadSuccess Events
    /// </summary>
    public delegate void EventDownloadSuccessDelegate();
    #endregion
}
