/*
 * Options read by CFFGenerator.Write: the records to export, the data-file type given to the
 * creators, and the I4 mode for waveform requests.
 */
using System;
using PowerView2.Constants;
using PowerView2.Elements.CFF.Selection;

namespace PowerView2.Elements.CFF.Details
{
    public sealed class CFFDetails
    {
        public CFFRecordSelection Records { get; set; }

        public String DataType { get; set; }

        public I4Mode I4Mode { get; set; }

        public CFFDetails()
        { }
    }
}
