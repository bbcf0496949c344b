/*
 * Serializable pair of a record number and a vertical percent, both stored as whole numbers.
 */
using System;

namespace PowerView2
{
    [Serializable]
    public class DataBoxInfo
    {
        public int RecordNumber;
        public int YPercent;

        public DataBoxInfo(int recordNumber, int yPercent)
        {
            RecordNumber = recordNumber;
            YPercent = yPercent;
        }
    }
}
