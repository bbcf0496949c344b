/*
 * Three-valued result code, with None as the zero default of an unset value.
 */
namespace PQProFramework.Communication.PQA
{
    internal enum PQACode
    {
        None = 0,
        Positive = 1,
        Negative = 2
    }
}
