/*
 * Callback that takes a file name string and returns a Boolean result.
 */
using System;

namespace PowerView2
{
    public delegate Boolean FileOpenRequestedDelegate(String FileName);
}
