/*
 * Exception carrying an adapter error number, with a message of E plus at least two digits: error
 * 7 with text "Busy" reads "E07:Busy".
 */
using System;

namespace PQProFramework.Communication.PQA.Adapter.XMODEM
{
    internal class PQAXMODEMException 
        : Exception
    {
        public int ErrorNumber { get; }

        public PQAXMODEMException(
            int TheErrorNumber
            , string TheErrorMessage
            )
            : base("E" + TheErrorNumber.ToString("00") + ":" + TheErrorMessage)
        {
            ErrorNumber = TheErrorNumber;
        }
    }
}
