using System.Windows.Forms;
using System.IO;
using System.Resources;

//Process the PQDFile

namespace PowerView2
{
	public partial class File
	{
        /// <summary>
        /// Occurs when progress is reported for work done in this class
        /// </summary>
        /// <remarks>
        /// This only occurs in certain methods. Such the DefaultMini method. See the documentation for thta method.
        /// </remarks>
        /// <param name="sender">the File instance that this client has subscribed to</param>
        /// <param name="ps">This class will only contain the progress made</param>
        public delegate void ReportProgressHandler(object sender, ProgressArgs ps);

        /// <summary>
        /// Occurs when work has been completed for work done in this class
        /// </summary>
        /// <remarks>
        /// <para>WorkCompleteArgs class has two constructors. One of which creates an empty instance that will
        /// be valid if any OTHER data other than yData is desired.</para>
        /// <para>ex. DefaultMini will only return basic info such as measurement quantity, unit, precision</para>
        /// </remarks>
        /// <param name="sender">the File instance that this client has subscribed to</param>
        /// <param name="wc">This class contains the yData and some other useful fields</param>
        public delegate void WorkCompleteHandler(object sender, WorkCompleteArgs wc);

        /// <summary>
        /// Changes the respective scalar value of vScale, iScale, and powScale,  based on two param because those are all
        /// internal states that cannot change otherwise
        /// </summary>
        /// <param name="unit">Represents type of unit that is wanted. should always be base unit (V or W) and not kV or MV or etc.</param>
        /// <param name="precision">Will replace the existing precision and unit string for this quantity</param>
        /// <param name="ch4">Should be true if this quantity is for channel4 not abc123. Will be true often for device3, false always for 1 and 2</param>
        public void ChangePrecisionTable(string unit, string precision, bool ch4) {
            //Finds the readable string and adds the new precision and unit strings to the Precision Table
            if (!ch4) {
                // Adds the new precision and unit strings to the table for channels 1-3; channel 4
                // entries go through Add4 instead.
                h1.precision.Add(unit, precision);
            } else {
                h1.precision.Add4(unit, precision);
            }
            
            // The multiplier is 1/1000 when the new unit is a kilo unit and 1000 otherwise, and the
            // scale field it applies to is multiplied in place.
            float scalar;
            if (h1.precision.isKilo(unit)) {
				scalar = 1f / 1000; 
			} else {
                scalar = 1000;
            }
            // The switch matches on the base string returned here, so a base that is none of the
            // listed strings leaves every scale unchanged.
            string vip = h1.precision.GetBase(unit);
            // Only channels 1-3 touch vScale, iScale and powScale; a channel 4 call updates the
            // precision table and nothing else.
            if (!ch4) {
                switch (vip) {
				    case "V" :
					    vScale *= scalar;
					    break;
				    case "A" :
					    iScale *= scalar;
					    break;
				    case "kW":
				    case "kVA":
				    case "kVAR":
					    powScale *= scalar;
					    break;
			    }
            }
		}
        
        /// <summary>
        /// This is needed to equate the difference between number records that are concatenated and not concatenated. 
        /// </summary>
        /// <remarks>
        /// This is only to be used on a not-Flicker quantity because the \numRecord attribute will be meaningless.
        /// The true meaning of this method is to return n such that n * numCycPerRec = the total duration of this quantity
        /// </remarks>
        /// <returns>The max record defining the END of a quantity</returns>
        public int GetNumberOfRealRecords() {
            // A file that is not concatenated stores its record count directly in the header.
            if(h1.concatenated == 0) {
				return h1.numRecord;
			}

			// concatRecords holds pairs, and only the even slots are summed as record counts. For
			// example {10, x, 5, y} gives 15.
			int answer = 0;
            for(int i = 0; i < concatRecords.Length; i += 2) {
				answer += concatRecords[i];
			}

			return answer;
		}

	} // public class File
}
