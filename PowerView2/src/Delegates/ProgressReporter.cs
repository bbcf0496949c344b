/*
 * Callback that takes a message string and returns a Boolean result.
 */
using System;

namespace PowerView2.Delegates
{
    public delegate Boolean ProgressReporter(String TheMessage);
}
