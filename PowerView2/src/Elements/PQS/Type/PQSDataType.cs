/*
 * Describes a selectable quantity for the report by a string identifier, a quantity code and a
 * group number, which are fixed at construction. It also carries settable Enabled and Selected
 * flags and optional extra settings. DeepCopy gives an independent copy, so edits to one object do
 * not change the other.
 */
using System;

using PowerView2.Interfaces;


namespace PowerView2.Elements.PQS.Type {

    [Serializable]
    public class PQSDataType : IDeepCopyable<PQSDataType> {
        
        public String Identifier { get; private set; }
        public QuantityUUID Code { get; private set; }
        public Int32 GroupIdentifier { get; private set; }

        public Boolean Enabled { get; set; }
        public Boolean Selected { get; set; }

        public Interface.IPQSExtra Extra { get; set; }

        public PQSDataType(String TheIdentifier, QuantityUUID TheCode, Int32 TheGroupIdentifier) {
            this.Identifier = TheIdentifier;
            this.Code = TheCode;
            this.GroupIdentifier = TheGroupIdentifier;
        }

        /// <summary>
        /// The code is duplicated through QuantityUUID's copy constructor, and Extra through its
        /// own DeepCopy. A null Extra stays null. The identifier string is shared, since strings
        /// are immutable.
        /// </summary>
        public PQSDataType DeepCopy() {
            PQSDataType Copy = new PQSDataType(this.Identifier, new QuantityUUID(this.Code), this.GroupIdentifier);
            Copy.Enabled = this.Enabled;
            Copy.Selected = this.Selected;
            if(this.Extra != null)
                Copy.Extra = this.Extra.DeepCopy();
            return Copy;
        }

    }

}
