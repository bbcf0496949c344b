/*
 * Abstract base for producers that turn a file's data into CSV pieces. Subclasses give a region
 * for quantities handled outside results and the columns for each data result. GetNumber reads an
 * entry's channel number by checking types _1 to _4 in order: the first one found wins, and it
 * returns 0 when none is present.
 */
using PowerView2.Elements.CSV.Column;
using PowerView2.Elements.CSV.Details;
using PowerView2.Elements.CSV.Region;
using PowerView2.Elements.Data;
using PowerView2.Elements.Data.Enumerations;
using PowerView2.Elements.Data.Result;

namespace PowerView2.Elements.CSV.Producer
{
    public abstract class CSVProducer
    {
        // Properties
        protected FileBase File { get; private set; }

        // Constructors
        public CSVProducer(FileBase TheFile)
        {
            File = TheFile;
        }

        // Methods
        public abstract CSVRegion GetRegionForOther(QuantityUUID TheCode, CSVDetails TheDetails);
        public abstract CSVColumn[] GetColumnsForResult(DataResult TheResult, bool IsFirstResult, CSVDetails TheDetails);

        // Methods
        protected int GetNumber(DataResultEntry TheEntry)
        {
            // Variables
            int Number = 0;

            // Switch between the number
            if (TheEntry.Types.Contains(DataEntryType._1))
                Number = 1;
            else if (TheEntry.Types.Contains(DataEntryType._2))
                Number = 2;
            else if (TheEntry.Types.Contains(DataEntryType._3))
                Number = 3;
            else if (TheEntry.Types.Contains(DataEntryType._4))
                Number = 4;

            // Return the number
            return Number;
        }
    }
}
