/*
 * Declares the three values a ChannelType may take; no behaviour is attached.
 */
namespace PowerView2.Framework
{
    public enum ChannelType
    {
        V,
        I,
        LL
    }
}
