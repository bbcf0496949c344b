/*
 * Records a sample span as a start and a finish position, each given as a record number plus a
 * sample index within that record; values are set once in the constructor and nothing checks their
 * order or range.
 */
using System;

namespace PowerView2.Elements.PQS.Selection
{
    [Serializable]
    public class PQSSampleSelection
    {
        public int StartRecord { get; private set; }
        public int StartRecordSample { get; private set; }
        public int FinishRecord { get; private set; }
        public int FinishRecordSample { get; private set; }

        public PQSSampleSelection(int TheStartRecord, int TheStartRecordSample,
            int TheFinishRecord, int TheFinishRecordSample)
        {
            StartRecord = TheStartRecord;
            StartRecordSample = TheStartRecordSample;

            FinishRecord = TheFinishRecord;
            FinishRecordSample = TheFinishRecordSample;
        }
    }
}
