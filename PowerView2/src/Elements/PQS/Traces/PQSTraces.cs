/*
 * Pairs two trend configurations, one for regular traces and one for power traces, set only
 * through the constructor and serializable.
 */
using PowerView2.Configurations;


namespace PowerView2.Elements.PQS.Traces {
    
    [System.Serializable]
    public class PQSTraces {

        public TrendConfiguration Regular { get; private set; }
        public TrendConfiguration Power { get; private set; }

        public PQSTraces(TrendConfiguration TheRegular, TrendConfiguration ThePower) {
            this.Regular = TheRegular;
            this.Power = ThePower;
        }

    }

}
