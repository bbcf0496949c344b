/*
 * Holds a serializable selection of calculated events as groups keyed by QUANTITY. Each group
 * carries a checked flag, a label, threshold and event text lines, and an array of numbered
 * entries with checked and visible flags. All values are set once through constructors and exposed
 * read-only, so a selection is built bottom-up: entries, then groups, then the dictionary.
 */
using System;
using System.Collections.Generic;

namespace PowerView2.Elements.PQS.Selection
{
    [Serializable]
    public class PQSCalculatedEventSelection
    {
        public const string Separator = "|";

        /// <summary>
        /// The dictionary is kept as passed, not copied, so changes the caller makes to it
        /// afterwards show through here.
        /// </summary>
        public Dictionary<QUANTITY, Group> Groups { get; private set; }

        public PQSCalculatedEventSelection(Dictionary<QUANTITY, Group> TheGroups)
        {
            Groups = TheGroups;
        }

        #region INNER CLASS | ENTRY

        [Serializable]
        public class Entry
        {
            public int Number { get; private set; }
            public bool Checked { get; private set; }
            public bool Visible { get; private set; }

            public Entry(int TheNumber, bool IsChecked, bool IsVisible)
            {
                Number = TheNumber;
                Checked = IsChecked;
                Visible = IsVisible;
            }
        }

        #endregion

        #region INNER CLASS | GROUP

        [Serializable]
        public class Group
        {
            public bool Checked { get; private set; }

            public string Label { get; private set; }
            public string[] ThresholdLines { get; private set; }
            public string[] EventLines { get; private set; }

            public Entry[] Entries { get; private set; }

            public Group(bool IsChecked, string TheLabel, string[] TheThresholdLines, string[] TheEventLines, Entry[] TheEntries)
            {
                Checked = IsChecked;

                Label = TheLabel;
                ThresholdLines = TheThresholdLines;
                EventLines = TheEventLines;

                Entries = TheEntries;
            }
        }

        #endregion

    }
}
