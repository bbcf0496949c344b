/*
 * Holds a packed record of a connection change: a flag, the old connection type, the old voltage
 * connection type and the new connection type. The three values are stored as internal UDF enums.
 * Get and Set methods translate between these and the PQProFramework.Data.Info enums by matching
 * members of the same name one at a time. Getters return -1 when nothing matches, and setters
 * leave the field unchanged.
 */
using System.Runtime.InteropServices;

namespace PQProFramework.Elements.UDF.Connection_Type_Change
{
    /// <summary>
    /// Contains UDF - Connection Type Change section.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct UDFConnectionTypeChangeSection
    {
        /// <summary>
        /// The size includes the stored enums, so it depends on their underlying types.
        /// </summary>
        public static readonly int Length = Marshal.SizeOf(typeof(UDFConnectionTypeChangeSection));

        /// <summary>
        /// True if UDF - Connection Type Change section is filled or available.
        /// Otherwise, false.
        /// </summary>
        public bool Available;

        /// <summary>
        /// Testing input connection type before change.
        /// </summary>
        internal UDFConnectionType OLDConnectionType;

        /// <summary>
        /// Testing input voltage connection type before change.
        /// </summary>
        internal UDFVoltageConnectionType OLDVoltageConnectionType;

        /// <summary>
        /// Testing input connection type after change.
        /// </summary>
        internal UDFConnectionType ConnectionType;

        /// <summary>
        /// Convert item OLDConnectionType to
        /// PQProFramework.Data.Info.ConnectionType.
        /// </summary>
        public PQProFramework.Data.Info.ConnectionType GetOLDConnectionType()
        {
            // Starts from -1 cast to the enum and overwrites it only on a match. A stored value
            // outside the five listed members therefore comes back as -1, which callers can test
            // for.
            var TheConnectionType = (PQProFramework.Data.Info.ConnectionType)(-1);
            if (this.OLDConnectionType == UDFConnectionType._1P2W)
                TheConnectionType = PQProFramework.Data.Info.ConnectionType._1P2W;
            if (this.OLDConnectionType == UDFConnectionType._1P3W)
                TheConnectionType = PQProFramework.Data.Info.ConnectionType._1P3W;
            if (this.OLDConnectionType == UDFConnectionType._25E)
                TheConnectionType = PQProFramework.Data.Info.ConnectionType._25E;
            if (this.OLDConnectionType == UDFConnectionType._3P3W)
                TheConnectionType = PQProFramework.Data.Info.ConnectionType._3P3W;
            if (this.OLDConnectionType == UDFConnectionType._3P4W)
                TheConnectionType = PQProFramework.Data.Info.ConnectionType._3P4W;
            return TheConnectionType;
        }

        /// <summary>
        /// Convert item OLDVoltageConnectionType to
        /// PQProFramework.Data.Info.VoltageConnectionType.
        /// </summary>
        public PQProFramework.Data.Info.VoltageConnectionType GetOLDVoltageConnectionType()
        {
            // Same -1 approach as above, with only LineToLine and LineToNeutral mapped.
            var TheVoltageConnectionType = (PQProFramework.Data.Info.VoltageConnectionType)(-1);
            if (this.OLDVoltageConnectionType == UDFVoltageConnectionType.LineToLine)
                TheVoltageConnectionType = PQProFramework.Data.Info.VoltageConnectionType.LineToLine;
            if (this.OLDVoltageConnectionType == UDFVoltageConnectionType.LineToNeutral)
                TheVoltageConnectionType = PQProFramework.Data.Info.VoltageConnectionType.LineToNeutral;
            return TheVoltageConnectionType;
        }

        /// <summary>
        /// Convert item ConnectionType to
        /// PQProFramework.Data.Info.ConnectionType.
        /// </summary>
        public PQProFramework.Data.Info.ConnectionType GetConnectionType()
        {
            // Mirrors GetOLDConnectionType but reads the new ConnectionType field.
            var TheConnectionType = (PQProFramework.Data.Info.ConnectionType)(-1);
            if (this.ConnectionType == UDFConnectionType._1P2W)
                TheConnectionType = PQProFramework.Data.Info.ConnectionType._1P2W;
            if (this.ConnectionType == UDFConnectionType._1P3W)
                TheConnectionType = PQProFramework.Data.Info.ConnectionType._1P3W;
            if (this.ConnectionType == UDFConnectionType._25E)
                TheConnectionType = PQProFramework.Data.Info.ConnectionType._25E;
            if (this.ConnectionType == UDFConnectionType._3P3W)
                TheConnectionType = PQProFramework.Data.Info.ConnectionType._3P3W;
            if (this.ConnectionType == UDFConnectionType._3P4W)
                TheConnectionType = PQProFramework.Data.Info.ConnectionType._3P4W;
            return TheConnectionType;
        }

        /// <summary>
        /// Convert item PQProFramework.Data.Info.ConnectionType to
        /// OLDConnectionType.
        /// </summary>
        public void SetOLDConnectionType(PQProFramework.Data.Info.ConnectionType TheConnectionType)
        {
            // An input outside the five members assigns nothing. Passing back the -1 from a getter
            // leaves OLDConnectionType unchanged rather than clearing it.
            if (TheConnectionType == PQProFramework.Data.Info.ConnectionType._1P2W)
                this.OLDConnectionType = UDFConnectionType._1P2W;
            if (TheConnectionType == PQProFramework.Data.Info.ConnectionType._1P3W)
                this.OLDConnectionType = UDFConnectionType._1P3W;
            if (TheConnectionType == PQProFramework.Data.Info.ConnectionType._25E)
                this.OLDConnectionType = UDFConnectionType._25E;
            if (TheConnectionType == PQProFramework.Data.Info.ConnectionType._3P3W)
                this.OLDConnectionType = UDFConnectionType._3P3W;
            if (TheConnectionType == PQProFramework.Data.Info.ConnectionType._3P4W)
                this.OLDConnectionType = UDFConnectionType._3P4W;
        }

        /// <summary>
        /// Convert item
        /// PQProFramework.Data.Info.VoltageConnectionType to
        /// OLDVoltageConnectionType.
        /// </summary>
        /// <param name="TheVoltageConnectionType"></param>
        public void SetOLDVoltageConnectionType(PQProFramework.Data.Info.VoltageConnectionType TheVoltageConnectionType)
        {
            // As with the other setters, a value other than the two listed members leaves the
            // field unchanged.
            if (TheVoltageConnectionType == PQProFramework.Data.Info.VoltageConnectionType.LineToLine)
                this.OLDVoltageConnectionType = UDFVoltageConnectionType.LineToLine;
            if (TheVoltageConnectionType == PQProFramework.Data.Info.VoltageConnectionType.LineToNeutral)
                this.OLDVoltageConnectionType = UDFVoltageConnectionType.LineToNeutral;
        }

        /// <summary>
        /// Convert item PQProFramework.Data.Info.ConnectionType to
        /// ConnectionType.
        /// </summary>
        /// <param name="TheConnectionType"></param>
        public void SetConnectionType(PQProFramework.Data.Info.ConnectionType TheConnectionType)
        {
            // Writes the new connection type; an unmatched input leaves the previous value in
            // place.
            if (TheConnectionType == PQProFramework.Data.Info.ConnectionType._1P2W)
                this.ConnectionType = UDFConnectionType._1P2W;
            if (TheConnectionType == PQProFramework.Data.Info.ConnectionType._1P3W)
                this.ConnectionType = UDFConnectionType._1P3W;
            if (TheConnectionType == PQProFramework.Data.Info.ConnectionType._25E)
                this.ConnectionType = UDFConnectionType._25E;
            if (TheConnectionType == PQProFramework.Data.Info.ConnectionType._3P3W)
                this.ConnectionType = UDFConnectionType._3P3W;
            if (TheConnectionType == PQProFramework.Data.Info.ConnectionType._3P4W)
                this.ConnectionType = UDFConnectionType._3P4W;
        }
    }
}
