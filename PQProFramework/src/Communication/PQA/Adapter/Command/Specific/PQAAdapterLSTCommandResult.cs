/*
 * Parses the LST reply payload into a sorted array of serial numbers and hands out copies of it.
 */
using System;
using System.Text;

using PQProFramework.Communication.PQA.Constant;

namespace PQProFramework.Communication.PQA.Adapter.Command.Specific
{
    internal class PQAAdapterLSTCommandResult
        : PQAAdapterCommandResult
    {
        private static readonly Encoding Encoding = PQAConstants.AdapterEncoding;

        private string[] SerialNumbers;

        public PQAAdapterLSTCommandResult(byte[] TheBytes)
        {
            // Text ends at the first zero byte, or at the array end if there is none; "B2,A1"
            // followed by zeros decodes as "B2,A1".
            var Index = Array.IndexOf<byte>(TheBytes, 0);

            if (Index < 0)
            {
                Index = TheBytes.Length;
            }

            var String = Encoding.GetString(TheBytes, 0, Index);

            // An empty payload still yields one empty entry. "B2,A1" splits and then sorts to A1,
            // B2.
            SerialNumbers = String.Split(',');

            Array.Sort<string>(SerialNumbers);
        }

        public override string ToString()
        {
            return "( " + string.Join(", ", SerialNumbers) + " )";
        }

        public string[] GetSerialNumbers()
        {
            // Returns a copy so callers cannot reorder or overwrite the stored list.
            return (string[])SerialNumbers.Clone();
        }
    }
}
