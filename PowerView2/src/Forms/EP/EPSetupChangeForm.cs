/*
 * Dialog for changing a storage rate, CT rating and connection type, where each combo box holds
 * small entry objects whose Equals compares only the wrapped value. Callers fill the lists with
 * SetStorageRates and SetCTRatings before using the properties. SetCTRatings also rebuilds the
 * connection list to suit the CT indicator. The setters select an item by building a new entry and
 * relying on that value equality. Choosing an MBA connection forces the CT rating to 200 and locks
 * the CT list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using PQProFramework.Data.HeaderStructs.TSS;

namespace PowerView2.Forms.EP
{
    public partial class EPSetupChangeForm : Form
    {
        /// <summary>
        /// The getter needs an item to be selected, because it casts SelectedItem and reads its
        /// Value. The setter finds the matching list item through StorageRateEntry.Equals.
        /// </summary>
        public int StorageRate
        {
            get
            {
                return ((StorageRateEntry)StorageRateComboBox.SelectedItem).Value;
            }
            set
            {
                StorageRateEntry storageRateEntry = new StorageRateEntry(value);
                StorageRateComboBox.SelectedItem = storageRateEntry;
            }
        }

        /// <summary>
        /// The setter selects the list item whose Value equals the given rating, for example 200
        /// selects the "200 A Clamp" entry when that entry is in the list.
        /// </summary>
        public int CTRating
        {
            get
            {
                return ((CTRatingEntry)CTComboBox.SelectedItem).Value;
            }
            set
            {
                CTRatingEntry cTRatingEntry = new CTRatingEntry(value);
                CTComboBox.SelectedItem = cTRatingEntry;
            }
        }

        /// <summary>
        /// Assigning this raises SelectedIndexChanged, so selecting an MBA type also forces and
        /// locks the CT rating.
        /// </summary>
        public ConnectionTypeTSS Connection
        {
            get
            {
                return ((ConnectionEntry)ConnectionComboBox.SelectedItem).Value;
            }
            set
            {
                ConnectionEntry connectionEntry = new ConnectionEntry(value);
                ConnectionComboBox.SelectedItem = connectionEntry;
            }
        }

        public EPSetupChangeForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Indicator F gets the five basic connection types. Any other indicator gets those five
        /// plus the three MBA types.
        /// </summary>
        private void SetConnections(TSSCTIndicator TheCTIndicator)
        {
            ConnectionTypeTSS[] flexCTConnections = 
                new ConnectionTypeTSS[]{
                    ConnectionTypeTSS._1P2W,
                    ConnectionTypeTSS._1P3W,
                    ConnectionTypeTSS._25E,
                    ConnectionTypeTSS._3P3W,
                    ConnectionTypeTSS._3P4W};
            ConnectionTypeTSS[] mbaConnections =
                new ConnectionTypeTSS[]{
                    ConnectionTypeTSS._1P2W,
                    ConnectionTypeTSS._1P3W,
                    ConnectionTypeTSS._25E,
                    ConnectionTypeTSS._3P3W,
                    ConnectionTypeTSS._3P4W,
                    ConnectionTypeTSS.MBA2S,
                    ConnectionTypeTSS.MBA12S,
                    ConnectionTypeTSS.MBA16S};

            ConnectionTypeTSS[] theConnections = (TheCTIndicator.ToString() == TSSCTIndicator.F) ?
                flexCTConnections : mbaConnections;

            ConnectionEntry[] connectionEntries = new ConnectionEntry[theConnections.Length];
            for(int i = 0; i < connectionEntries.Length; i++)
            {
                connectionEntries[i] = new ConnectionEntry(theConnections[i]);
            }
            ConnectionComboBox.Items.Clear();
            ConnectionComboBox.Items.AddRange(connectionEntries);
        }

        /// <summary>
        /// Rebuilds the list in the given order. Nothing is selected afterwards until StorageRate
        /// is assigned.
        /// </summary>
        public void SetStorageRates(int[] TheStorageRates)
        {
            StorageRateEntry[] storageRateEntries = new StorageRateEntry[TheStorageRates.Length];
            for(int i = 0; i < storageRateEntries.Length; i++)
            {
                storageRateEntries[i] = new StorageRateEntry(TheStorageRates[i]);
            }
            StorageRateComboBox.Items.Clear();
            StorageRateComboBox.Items.AddRange(storageRateEntries);
        }

        /// <summary>
        /// For indicator C, each rating becomes a clamp entry. For indicator F, the list holds the
        /// single entry 0, which displays as "WideRangeFlexCT". SetConnections runs last so the
        /// connection choices always match the CT list just built.
        /// </summary>
        public void SetCTRatings(TSSCTIndicator TheCTIndicator, int[] TheCTRatings)
        {
            CTRatingEntry[] cTRatingEntries = null;
            int i;
            if (TheCTIndicator.ToString()==TSSCTIndicator.C)
            {
                cTRatingEntries = new CTRatingEntry[TheCTRatings.Length];
                for (i = 0; i < cTRatingEntries.Length; i++)
                {
                    cTRatingEntries[i] = new CTRatingEntry(TheCTRatings[i]);
                }
            }
            if (TheCTIndicator.ToString()==TSSCTIndicator.F)
            {
                cTRatingEntries = new CTRatingEntry[1];
                cTRatingEntries[0] = new CTRatingEntry(0);
            }
            CTComboBox.Items.Clear();
            CTComboBox.Items.AddRange(cTRatingEntries);

            SetConnections(TheCTIndicator);
        }

        /// <summary>
        /// Gives the group box focus when the dialog opens.
        /// </summary>
        private void EPSetupChangeForm_Load(object sender, EventArgs e)
        {
            SetupGroupBox.Select();
        }

        /// <summary>
        /// Moves focus to the OK button as the dialog closes.
        /// </summary>
        private void EPSetupChangeForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            OKButton.Select();
        }

        /// <summary>
        /// For MBA 2S, 12S or 16S, the CT rating is set to 200 and the list is disabled so the user
        /// cannot change it. Any other connection re-enables the list but keeps the current rating.
        /// </summary>
        private void ConnectionComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ConnectionTypeTSS connection = Connection;
            if ((connection == ConnectionTypeTSS.MBA2S)|| 
                (connection == ConnectionTypeTSS.MBA12S)||
                (connection == ConnectionTypeTSS.MBA16S))
            {
                CTRating = 200;
                CTComboBox.Enabled = false;
            }
            else
            {
                CTComboBox.Enabled = true;
            }
        }

        /// <summary>
        /// Wraps a storage-rate integer so the combo box can show it with a unit and still match by
        /// value.
        /// </summary>
        public class StorageRateEntry
        {
            public int Value
            {
                get;
                private set;
            }

            public StorageRateEntry(int TheValue)
            {
                Value = TheValue;
            }

            /// <summary>
            /// Compares only Value, which lets the StorageRate setter find an existing item by
            /// using a new instance.
            /// </summary>
            public override bool Equals(object obj)
            {
                StorageRateEntry entry = obj as StorageRateEntry;
                bool result = false;
                if(entry!=null)
                {
                    result = (Value == entry.Value);
                }
                return result;
            }

            public override int GetHashCode()
            {
                return Value.GetHashCode();
            }

            /// <summary>
            /// Values under 60 print with "s". Values of 60 and above are divided by 60 with
            /// integer division and print with "m". For example, 30 gives "30 s", 90 gives "1 m"
            /// and 600 gives "10 m".
            /// </summary>
            public override string ToString()
            {
                int interval = 1;
                string intervalUnit = "s";
                if (Value >= 60)
                {
                    interval = 60;
                    intervalUnit = "m";
                }
                return (Value / interval) + " " + intervalUnit;
            }
        }

        /// <summary>
        /// Wraps a CT rating. Value 0 (EmptyValue) marks the single entry used for indicator F.
        /// </summary>
        public class CTRatingEntry
        {
            public int Value
            {
                get;
                private set;
            }
            public const int EmptyValue = 0;

            public CTRatingEntry(int TheValue)
            {
                Value = TheValue;
            }

            public override bool Equals(object obj)
            {
                CTRatingEntry entry = obj as CTRatingEntry;
                bool result = false;
                if (entry != null)
                {
                    result = (Value == entry.Value);
                }
                return result;
            }

            public override int GetHashCode()
            {
                return Value.GetHashCode();
            }

            /// <summary>
            /// A positive Value shows as amps, for example 200 gives "200 A Clamp". Zero or a
            /// negative value gives "WideRangeFlexCT".
            /// </summary>
            public override string ToString()
            {
                string entryString = "WideRangeFlexCT";
                if (Value > 0)
                {
                    entryString = Value + " A" + " Clamp";
                }

                return entryString;
            }
        }

        /// <summary>
        /// Wraps a connection type. Equality uses the enum value, so the Connection setter can
        /// match list items.
        /// </summary>
        public class ConnectionEntry
        {
            public ConnectionTypeTSS Value
            {
                get;
                private set;
            }

            public ConnectionEntry(ConnectionTypeTSS TheValue)
            {
                Value = TheValue;
            }

            public override bool Equals(object obj)
            {
                ConnectionEntry entry = obj as ConnectionEntry;
                bool result = false;
                if (entry != null)
                {
                    result = (Value == entry.Value);
                }
                return result;
            }

            public override int GetHashCode()
            {
                return Value.GetHashCode();
            }

            /// <summary>
            /// Maps each of the eight known connection types to its display text. Any other value
            /// shows "Unknown".
            /// </summary>
            public override string ToString()
            {
                string entryString = "Unknown";
                if (Value == ConnectionTypeTSS._1P2W)
                {
                    entryString = "1P2W";
                }
                if (Value == ConnectionTypeTSS._1P3W)
                {
                    entryString = "1P3W";
                }
                if (Value == ConnectionTypeTSS._25E)
                {
                    entryString = "2.5E";
                }
                if (Value == ConnectionTypeTSS._3P4W)
                {
                    entryString = "3P4W";
                }
                if (Value == ConnectionTypeTSS._3P3W)
                {
                    entryString = "3P3W";
                }
                if (Value == ConnectionTypeTSS.MBA2S)
                {
                    entryString = "MBA 2S";
                }
                if (Value == ConnectionTypeTSS.MBA12S)
                {
                    entryString = "MBA 12S";
                }
                if (Value == ConnectionTypeTSS.MBA16S)
                {
                    entryString = "MBA 16S";
                }
                return entryString;
            }
        }
    }
}
