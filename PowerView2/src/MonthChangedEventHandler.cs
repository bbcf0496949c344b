/*
 * Handler signature that receives the sender and MonthChangedArgs on a month change.
 */
using System;

namespace PowerView2
{
    public delegate void MonthChangedEventHandler(System.Object sender, MonthChangedArgs e);
}
