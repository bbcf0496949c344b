using System;

using PowerView2.Framework;


namespace PowerView2.Forms
{
    #region Event Handler Delegates

    /// <summary>
    /// Delegate for UpdateOptionsRequested Events
    /// </summary>
    /// <returns>True if request handled, else False</returns>
    public delegate bool UpdateOptionsRequestedDelegate(PQProFramework.Data.Option Options);

    #endregion
}
