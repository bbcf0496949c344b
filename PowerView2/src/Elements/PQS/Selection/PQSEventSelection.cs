/*
 * Holds a serializable selection for three event types: spike, inrush and sag/swell. Each type is
 * a group with a checked flag, a label, threshold and event text lines, and numbered entries.
 * Values are fixed by the constructors and read through the properties or through the EventType
 * indexer. The nested Entry and Group are distinct types from the like-named ones in
 * PQSCalculatedEventSelection, so instances cannot be passed between the two.
 */
using System;

using PQProFramework.Data.Info.TSQ;

namespace PowerView2.Elements.PQS.Selection
{
    [Serializable]
    public class PQSEventSelection
    {
        public const string Separator = "|";

        public Group Spike { get; private set; }
        public Group Inrush { get; private set; }
        public Group SagSwell { get; private set; }

        /// <summary>
        /// Maps an EventType to its group; any other EventType value yields null.
        /// </summary>
        public Group this[EventType TheType]
        {
            get
            {
                Group toReturn = null;

                if (TheType == EventType.Spike)
                {
                    toReturn = Spike;
                }
                if (TheType == EventType.Inrush)
                {
                    toReturn = Inrush;
                }
                if (TheType == EventType.SagSwell)
                {
                    toReturn = SagSwell;
                }

                return toReturn;
            }
        }

        /// <summary>
        /// No argument is checked, so a null group here makes the indexer return null for that
        /// type.
        /// </summary>
        public PQSEventSelection(Group TheSpike, Group TheInrush, Group TheSagSwell)
        {
            Spike = TheSpike;
            Inrush = TheInrush;
            SagSwell = TheSagSwell;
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
                // Arrays are stored by reference, not copied, so the group and its creator share
                // the same elements.
                ThresholdLines = TheThresholdLines;
                EventLines = TheEventLines;

                Entries = TheEntries;
            }
        }

        #endregion

    }
}
