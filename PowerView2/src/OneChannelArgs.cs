/*
 * Event data that holds one channel number in a public field.
 */
using System;

namespace PowerView2
{
	public class OneChannelArgs : EventArgs
	{
		public OneChannelArgs(int chan)
		{
			channelNum = chan;
		}

		public int channelNum;
	}
}
