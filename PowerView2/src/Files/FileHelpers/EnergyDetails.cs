/*
 * Holds per-channel energy totals, as one Channel object per channel, each carrying an Import
 * figure and an Export figure.
 */
namespace PowerView2.Files.FileHelpers
{
    public class EnergyDetails
    {

        /***********************************************************************/
        /******* PUBLIC PROPERTIES *************************************/
        /***********************************************************************/

        public Channel[] Channels { get; private set; }


        /***********************************************************************/
        /******* CONSTRUCTORS ******************************************/
        /***********************************************************************/

        public EnergyDetails(
            int TheChannelAmount)
        {
            // Every slot is filled at construction, so callers can add to Channels[C].Import
            // without null checks, and both totals start at zero.
            Channels = new Channel[TheChannelAmount];
            for (int C = 0; C < Channels.Length; C++)
            {
                Channels[C] = new Channel();
            }
        }


        /***********************************************************************/
        /******* PUBLIC CLASSES ***************************************/
        /***********************************************************************/

        public class Channel
        {

            /// <summary>
            /// InstantaneousEnergyHelper adds the positive energy increments here.
            /// </summary>
            public float Import { get; set; }

            /// <summary>
            /// This receives the negative increments, so it stays at zero or below when
            /// InstantaneousEnergyHelper fills it.
            /// </summary>
            public float Export { get; set; }

        }


    }

}
