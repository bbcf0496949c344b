/*
 * Lists CEF CT type choices; None is first and is the default.
 */
namespace PowerView2.Elements.CEF
{
    public enum CEFCTType
    {
        None,
        Clamp,
        Flex,
    }
}
