/*
 * Serializable handler signature that carries the sender and SelectedDateChangedEventArgs.
 */
using System;

namespace PowerView2
{
    [Serializable]
    public delegate void SelectedDateChangedEventHandler(Object sender, SelectedDateChangedEventArgs e);
}
