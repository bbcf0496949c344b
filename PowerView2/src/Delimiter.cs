/*
 * Lists delimiter choices: tab, semicolon or comma, with None last.
 */
namespace PowerView2
{
    public enum Delimiter
    {
        Tab,
        Semicolon,
        Comma,
        None,
    }
}
