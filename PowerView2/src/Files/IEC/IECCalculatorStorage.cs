namespace PowerView2.Files.IEC
{
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using PQProFramework.Generators;
    using System;

    /// <summary>
    /// Stores results used in an <see cref="IECCalculator"/>.
    /// </summary>
    public class IECCalculatorStorage
    {
        /// <summary>
        /// Cache of cos/sin tables keyed by k and N; entries are never removed, so it grows with
        /// each distinct pair requested.
        /// </summary>
        private Dictionary<kNPair, CosSinEntry> CosSinStorage = new Dictionary<kNPair, CosSinEntry>();

        /// <summary>
        /// Gets the <see cref="CosSinEntry"/> for a specified <see cref="kNPair"/>.
        /// </summary>
        public CosSinEntry GetCosSinEntry(int k, int N)
        {
            kNPair Pair = new kNPair(k, N);
            CosSinEntry used;

            if (CosSinStorage.ContainsKey(Pair))
            {
                used = CosSinStorage[Pair];
            }
            else
            {
                used = new CosSinEntry(N);

                double currentArgument;
                for (int n = 0; n < N; n++)
                {
                    // The negative sign matches the forward DFT kernel e^(-j2πkn/N).
                    currentArgument = -(2 * Math.PI * k * n) / N;
                    used.Cos[n] = Math.Cos(currentArgument);
                    used.Sin[n] = Math.Sin(currentArgument);
                }

                CosSinStorage[Pair] = used;
            }

            return used;
        }

        /// <summary>
        /// Represents a k and N pair.
        /// </summary>
        public struct kNPair
        {
            private readonly int _k;
            private readonly int _N;
            /// <summary>
            /// 1 to N/2
            /// </summary>
            public int k { get { return _k; } }
            /// <summary>
            /// The number of samples per cycle.
            /// </summary>
            public int N { get { return _N; } }

            /// <summary>
            /// Initializes a new instance of the <see cref="kNPair"/> struct.
            /// </summary>
            /// <param name="Thek">1 to N/2</param>
            /// <param name="TheN">The number of samples per cycle.</param>
            public kNPair(int Thek, int TheN)
            {
                this._k = Thek;
                this._N = TheN;
            }

            /// <summary>
            /// Generates a unique hash code given the provided arguments.
            /// </summary>
            /// <returns>The hash code.</returns>
            public override int GetHashCode()
            {
                return HashCodeGenerator.Generate(k, N);
            }
        }

        /// <summary>
        /// Represents a cos and sin entry.
        /// </summary>
        public class CosSinEntry
        {
            /// <summary>
            /// Gets the cos array.
            /// </summary>
            public double[] Cos { get; private set; }
            /// <summary>
            /// Gets the sin array.
            /// </summary>
            public double[] Sin { get; private set; }

            /// <summary>
            /// Initializes the <see cref="CosSinEntry"/> class.
            /// </summary>
            /// <param name="TheN">The number of samples per cycle.</param>
            public CosSinEntry(int TheN)
            {
                Cos = new double[TheN];
                Sin = new double[TheN];
            }
        }
    }
}
