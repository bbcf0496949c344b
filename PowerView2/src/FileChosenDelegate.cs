/*
 * Parameterless callback that returns a Boolean to its invoker.
 */
using System;

namespace PowerView2
{
    public delegate Boolean FileChosenDelegate();
}
