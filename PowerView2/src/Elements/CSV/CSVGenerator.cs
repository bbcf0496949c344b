/*
 * Writes one CSV file by opening a CSVTable at the given path, setting its separator from the
 * details' configuration, and letting a CSVAdder fill it while it reports progress. Cancel sets a
 * volatile flag from any thread. The adder raises its Check event, and Adder_Check turns the flag
 * into an OperationCanceledException inside the adder. On any failure the file is deleted. A
 * cancellation then ends quietly, while other exceptions are rethrown.
 */
using System;
using System.IO;

using PowerView2.Elements.Data.Result;
using PowerView2.Elements.CSV.Adder;
using PowerView2.Elements.CSV.Details;
using PowerView2.Elements.CSV.Table;
using PowerView2.Framework;

namespace PowerView2.Elements.CSV
{
    public class CSVGenerator : ICancellable
    {
        // Variables
        private volatile bool Cancelling;
        private FileBase File;

        // Constructors
        public CSVGenerator(FileBase TheFile)
        {
            File = TheFile;
        }

        // Methods
        private void Check()
        {
            if (Cancelling)
                throw new OperationCanceledException();
        }

        // Methods
        public void Write(string TheFilePath, CSVDetails TheDetails, Action<int> Report)
        {
            // A new adder is made on each call, so the handler added below is attached only for
            // this write.
            CSVAdder TheAdder = new CSVAdder(File);

            // Reset the cancellation
            Cancelling = false;

            try
            {
                // The using block disposes the table before the catch runs, so the file is closed
                // by the time it is deleted.
                using (CSVTable TheTable = new CSVTable(TheFilePath))
                {
                    // Apply the correct parameters
                    TheTable.SetDelimiter(TheDetails.Configuration.GetSelectedDelimiter());
                    TheAdder.Check += Adder_Check;

                    // Add the table to the CSV table
                    TheAdder.AddToTable(TheTable, TheDetails, Report);
                }
            }
            catch (Exception E)
            {
                // Delete the file
                System.IO.File.Delete(TheFilePath);

                // Throw the exception
                if (!(E is OperationCanceledException))
                    throw;
            }
        }

        // Methods
        public void Cancel()
        {
            // Perform the cancellation
            Cancelling = true;
        }

        // Events
        private void Adder_Check(object sender, EventArgs e)
        {
            // Check for cancellation
            Check();
        }
    }
}
