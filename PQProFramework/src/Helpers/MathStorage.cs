/*
 * Caches one table of cosine and sine values for N equally spaced angles. The table is reused
 * while callers keep asking for the same N and is rebuilt whenever N changes.
 */
namespace PQProFramework.Helpers
{
    internal class MathStorage
    {
        private int StoredN;
        private CosSinEntry StoredEntry;

        public CosSinEntry GetCosSinEntry(int TheN)
        {
            // StoredN starts at 0, so a request for 0 returns StoredEntry while it is still null.
            if (TheN == StoredN)
            {
                return StoredEntry;
            }
            else
            {
                var Return = new CosSinEntry(TheN);
                for (int i = 0; i < TheN; i++)
                {
                    // The angles step in the negative direction from 0: with N = 4 they are 0,
                    // -90, -180 and -270 degrees.
                    float Deg = -(360.0f * i / TheN);
                    Return.Cos[i] = MathHelper.Cos(Deg);
                    Return.Sin[i] = MathHelper.Sin(Deg);
                }
                StoredN = TheN;
                StoredEntry = Return;
                return Return;
            }
        }

        public class CosSinEntry
        {
            public float[] Cos { get; private set; }
            public float[] Sin { get; private set; }

            public CosSinEntry(int TheN)
            {
                Cos = new float[TheN];
                Sin = new float[TheN];
            }
        }
    }
}
