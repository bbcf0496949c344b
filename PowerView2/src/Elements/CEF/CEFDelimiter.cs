/*
 * Lists CEF delimiter choices; unlike Delimiter, None comes first here.
 */
namespace PowerView2.Elements.CEF
{
    public enum CEFDelimiter
    {
        None,
        Comma,
        Semicolon,
        Tab,
    }
}
