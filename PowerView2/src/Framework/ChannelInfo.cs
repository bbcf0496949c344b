/*
 * Pairs a channel type with a channel. The line-to-line variant adds a second channel and always
 * fixes the type to LL.
 */
using System;
using PQProFramework.Data.Info;

namespace PowerView2.Framework
{
    public class ChannelInfo
    {
        public ChannelType Type;
        public Channel Channel;

        public ChannelInfo(ChannelType type, Channel channel)
        {
            Type = type;
            Channel = channel;
        }
    }

    public class ChannelInfoLL : ChannelInfo
    {
        /// <summary>
        /// Channel2 is the second end of the line-to-line pair, and Channel holds the first.
        /// </summary>
        public Channel Channel2;

        public ChannelInfoLL(Channel channel1, Channel channel2)
            : base(ChannelType.LL, channel1)
        {
            Channel2 = channel2;
        }
    }
}
