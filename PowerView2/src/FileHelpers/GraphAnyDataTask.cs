/*
 * Reads every selected channel from the open file and packs them into one flat float array, one
 * block per channel. Cancel forwards to the open file so that a running read can be stopped.
 */
using PowerView2.Framework;
using AppContext = PowerView2.Framework.AppContext;
using System;
using System.Text;

namespace PowerView2.FileHelpers
{
    public class GraphAnyDataTask : ICancellable
    {
        bool m_CancellationPending;

        public float[] GraphAnyData(GraphAnyDataForm gad, Action<int> onProgress)
        {
            int NumChanSelected = gad.GetNumChan();
            int NumRec = AppContext.File.GetNumRecord();

            // Channel i fills the range [i*NumRec, (i+1)*NumRec). For example, with 3 channels and
            // 100 records, the second channel lands in 100..199.
            float[] TheData = new float[NumRec * NumChanSelected];
            for (int i = 0; i < NumChanSelected; i++)
            {
                // The form's getters are 1-based, hence i + 1. The returned array must hold at
                // least NumRec values, or Array.Copy throws.
                Array.Copy(
                    AppContext.File.GetAnyData(gad.GetOffset(i + 1),
                    (float)gad.GetScale(i + 1),
                    gad.GetBytes(i + 1),
                    gad.GetIfSigned(i + 1),
                    gad.GetLittleEndian(i + 1),
                    onProgress),
                    0,
                    TheData,
                    i * NumRec,
                    NumRec);
            }

            return TheData;
        }

        public void Cancel()
        {
            m_CancellationPending = true;
            AppContext.File.Cancel();
        }
    }
}
