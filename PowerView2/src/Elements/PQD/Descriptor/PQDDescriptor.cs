/*
 * Splits a result's entries into channel groups by entry type and builds one channel descriptor
 * per group. Parse is the shared grouping step that PQDData.Create also uses, so descriptors and
 * data line up by index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PowerView2.Elements.Data.Enumerations;
using PowerView2.Elements.Data.Result;
using PQD_Library.Elements.PQD.Record.Specific;

namespace PowerView2.Elements.PQD.Descriptor
{
    public class PQDDescriptor
    {
        public List<PQDChannelDescriptor> ChannelDescriptors { get; private set; }

        public PQDDescriptor()
        {
            ChannelDescriptors = new List<PQDChannelDescriptor>();
        }

        /// <summary>
        /// Registers the channels in list order.
        /// </summary>
        public void AddTo(PQDDataSource TheDataSource)
        {
            foreach (PQDChannelDescriptor ChannelDescriptor in ChannelDescriptors)
            {
                ChannelDescriptor.AddTo(TheDataSource);
            }
        }

        /// <summary>
        /// Unbalance quantities are grouped by NEG and ZERO; every other quantity by _1 to _4. Each
        /// group keeps entries in their original order, and an entry tagged with several types
        /// lands in each of their groups. Empty groups are skipped, so entries tagged only _1 and
        /// _3 give two callbacks, in that order.
        /// </summary>
        public static void Parse(DataResult TheResult, Action<DataResultEntry[]> TheCallback)
        {
            QuantityUUID Code = TheResult.Code;
            DataEntryType[] Types = new DataEntryType[] { DataEntryType._1, DataEntryType._2, DataEntryType._3, DataEntryType._4 };
            DataEntryType[] UnbalanceTypes = new DataEntryType[] { DataEntryType.NEG, DataEntryType.ZERO };
            DataEntryType[] TheTypes = Types;
            if(Code.Quantity == QUANTITY.IEC_VUNBALANCE || Code.Quantity == QUANTITY.IEC_IUNBALANCE)
            {
                TheTypes = UnbalanceTypes;
            }

            foreach(DataEntryType Type in TheTypes)
            {
                DataResultEntry[] Entries = TheResult.Entries.Where((Value) => { return Value.Types.Contains(Type); }).ToArray();
                if(Entries.Length > 0)
                {
                    TheCallback(Entries);
                }
            }
        }

        /// <summary>
        /// Adds one channel descriptor, built by the caller's function, for each non-empty group.
        /// </summary>
        public static PQDDescriptor Create(DataResult TheResult, Func<DataResultEntry[], PQDChannelDescriptor> GetChannelDescriptor)
        {
            PQDDescriptor Descriptor = new PQDDescriptor();

            Parse(TheResult, (Entries) =>
            {
                Descriptor.ChannelDescriptors.Add(GetChannelDescriptor(Entries));
            });

            return Descriptor;
        }
    }
}
