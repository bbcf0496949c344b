/*
 * Serializable, read-only bundle of seven configuration sections, set once by the constructor.
 * Regular and Power share the TrendConfiguration type, so only their parameter position tells them
 * apart.
 */
using System;

namespace PowerView2.Configurations
{
    [Serializable]
    public class TotalConfiguration
    {
        public GraphConfiguration Graph { get; private set; }
        public TrendConfiguration Regular { get; private set; }
        public TrendConfiguration Power { get; private set;}
        public VectorConfiguration Vector { get; private set;}
        public LimitConfiguration Limit { get; private set; }
        public DataboxConfiguration Databox { get; private set; }
        public DemandConfiguration Demand { get; private set; }

        /// <summary>
        /// Arguments are stored as given, with no null checks, so any section may be null if it was
        /// passed as null.
        /// </summary>
        public TotalConfiguration(GraphConfiguration TheGraph,
                                  TrendConfiguration TheRegular,
                                  TrendConfiguration ThePower,
                                  VectorConfiguration TheVector,
                                  LimitConfiguration TheLimit,
                                  DataboxConfiguration TheDatabox,
                                  DemandConfiguration TheDemand)
        {
            Graph = TheGraph;
            Regular = TheRegular;
            Power = ThePower;
            Vector = TheVector;
            Limit = TheLimit;
            Databox = TheDatabox;
            Demand = TheDemand;
        }
    }
}
