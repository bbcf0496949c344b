// Stand-in for the external PQDIFNet component (PQDIFNet.dll) that PQD_Library loads by
// reflection from the program's folder. It keeps the records it is given in memory and writes
// them as an uncompressed IEEE 1159.3 PQDIF file: record headers with the record signature,
// record type tag and link to the next record, then each record body as a tagged collection of
// collections, scalars and vectors. Only the members that 004's CPQDIFNet calls are here.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace PQDIFNet
{
    /// <summary>
    /// A PQDIF timestamp as the callers build it: whole days since 1899-12-30 and the seconds
    /// within that day.
    /// </summary>
    public class CPQDIFTimeStamp
    {
        public int day;
        public double sec;

        public double ToOADate()
        {
            return day + sec / 86400d;
        }
    }

    /// <summary>
    /// One PQDIF file in memory: New starts it, the Record*, DataSource*, Settings* and
    /// Observation* calls fill it, WriteNew writes it to FlatFileName.
    /// </summary>
    public class CPQDIFNet
    {
        #region Tags

        // Record signature of the physical format.
        private static readonly Guid Signature = new Guid("4a111440-e49f-11cf-9900-505144494600");

        // Record types and element tags (the values of PowerView2.PQDIF_Tags).
        private static readonly Guid tagContainer = new Guid("89738606-f1c3-11cf-9d89-0080c72e70a3");
        private static readonly Guid tagRecDataSource = new Guid("89738619-f1c3-11cf-9d89-0080c72e70a3");
        private static readonly Guid tagRecMonitorSettings = new Guid("b48d858c-f5f5-11cf-9d89-0080c72e70a3");
        private static readonly Guid tagRecObservation = new Guid("8973861a-f1c3-11cf-9d89-0080c72e70a3");
        private static readonly Guid tagVersionInfo = new Guid("89738607-f1c3-11cf-9d89-0080c72e70a3");
        private static readonly Guid tagFileName = new Guid("89738608-f1c3-11cf-9d89-0080c72e70a3");
        private static readonly Guid tagCreation = new Guid("89738609-f1c3-11cf-9d89-0080c72e70a3");
        private static readonly Guid tagCompressionStyleID = new Guid("8973861b-f1c3-11cf-9d89-0080c72e70a3");
        private static readonly Guid tagCompressionAlgorithmID = new Guid("8973861c-f1c3-11cf-9d89-0080c72e70a3");
        private static readonly Guid tagDataSourceTypeID = new Guid("b48d8581-f5f5-11cf-9d89-0080c72e70a3");
        private static readonly Guid tagVendorID = new Guid("b48d8582-f5f5-11cf-9d89-0080c72e70a3");
        private static readonly Guid tagEquipmentID = new Guid("b48d8583-f5f5-11cf-9d89-0080c72e70a3");
        private static readonly Guid tagSerialNumberDS = new Guid("b48d8585-f5f5-11cf-9d89-0080c72e70a3");
        private static readonly Guid tagVersionDS = new Guid("b48d8586-f5f5-11cf-9d89-0080c72e70a3");
        private static readonly Guid tagNameDS = new Guid("b48d8587-f5f5-11cf-9d89-0080c72e70a3");
        private static readonly Guid tagOwnerDS = new Guid("b48d8588-f5f5-11cf-9d89-0080c72e70a3");
        private static readonly Guid tagLocationDS = new Guid("b48d8589-f5f5-11cf-9d89-0080c72e70a3");
        private static readonly Guid tagTimeZoneDS = new Guid("b48d858a-f5f5-11cf-9d89-0080c72e70a3");
        private static readonly Guid tagChannelDefns = new Guid("b48d858d-f5f5-11cf-9d89-0080c72e70a3");
        private static readonly Guid tagOneChannelDefn = new Guid("b48d858e-f5f5-11cf-9d89-0080c72e70a3");
        private static readonly Guid tagChannelName = new Guid("b48d8590-f5f5-11cf-9d89-0080c72e70a3");
        private static readonly Guid tagPhaseID = new Guid("b48d8591-f5f5-11cf-9d89-0080c72e70a3");
        private static readonly Guid tagQuantityTypeID = new Guid("b48d8592-f5f5-11cf-9d89-0080c72e70a3");
        private static readonly Guid tagQuantityMeasuredID = new Guid("c690e872-f755-11cf-9d89-0080c72e70a3");
        private static readonly Guid tagSeriesDefns = new Guid("b48d8598-f5f5-11cf-9d89-0080c72e70a3");
        private static readonly Guid tagOneSeriesDefn = new Guid("b48d859a-f5f5-11cf-9d89-0080c72e70a3");
        private static readonly Guid tagValueTypeID = new Guid("b48d859c-f5f5-11cf-9d89-0080c72e70a3");
        private static readonly Guid tagQuantityUnitsID = new Guid("b48d859b-f5f5-11cf-9d89-0080c72e70a3");
        private static readonly Guid tagQuantityCharacteristicID = new Guid("3d786f9e-f76e-11cf-9d89-0080c72e70a3");
        private static readonly Guid tagStorageMethodID = new Guid("b48d85a1-f5f5-11cf-9d89-0080c72e70a3");
        private static readonly Guid tagSeriesNominalQuantity = new Guid("0fa118c8-cb4a-11d2-b30b-fe25cb9a1760");
        private static readonly Guid tagEffective = new Guid("62f28183-f9c4-11cf-9d89-0080c72e70a3");
        private static readonly Guid tagTimeInstalled = new Guid("3d786f85-f76e-11cf-9d89-0080c72e70a3");
        private static readonly Guid tagUseCalibration = new Guid("62f28180-f9c4-11cf-9d89-0080c72e70a3");
        private static readonly Guid tagUseTransducer = new Guid("62f28181-f9c4-11cf-9d89-0080c72e70a3");
        private static readonly Guid tagChannelSettingsArray = new Guid("62f28182-f9c4-11cf-9d89-0080c72e70a3");
        private static readonly Guid tagNominalFrequency = new Guid("0fa118c3-cb4a-11d2-b30b-fe25cb9a1760");
        private static readonly Guid tagSettingPhysicalConnection = new Guid("9f256ee0-803b-11d3-b92f-0050da2b1f4d");
        private static readonly Guid tagOneChannelSetting = new Guid("3d786f9a-f76e-11cf-9d89-0080c72e70a3");
        private static readonly Guid tagChannelDefnIdx = new Guid("b48d858f-f5f5-11cf-9d89-0080c72e70a3");
        private static readonly Guid tagTriggerTypeID = new Guid("62f28184-f9c4-11cf-9d89-0080c72e70a3");
        private static readonly Guid tagTriggerHigh = new Guid("62f28186-f9c4-11cf-9d89-0080c72e70a3");
        private static readonly Guid tagTriggerLow = new Guid("62f28185-f9c4-11cf-9d89-0080c72e70a3");
        private static readonly Guid tagObservationName = new Guid("3d786f8a-f76e-11cf-9d89-0080c72e70a3");
        private static readonly Guid tagTimeCreate = new Guid("3d786f8b-f76e-11cf-9d89-0080c72e70a3");
        private static readonly Guid tagTimeStart = new Guid("3d786f8c-f76e-11cf-9d89-0080c72e70a3");
        private static readonly Guid tagTriggerMethodID = new Guid("3d786f8d-f76e-11cf-9d89-0080c72e70a3");
        private static readonly Guid tagTimeTriggered = new Guid("3d786f8e-f76e-11cf-9d89-0080c72e70a3");
        private static readonly Guid tagChannelTriggerIdx = new Guid("3d786f8f-f76e-11cf-9d89-0080c72e70a3");
        private static readonly Guid tagChannelInstances = new Guid("3d786f91-f76e-11cf-9d89-0080c72e70a3");
        private static readonly Guid tagOneChannelInst = new Guid("3d786f92-f76e-11cf-9d89-0080c72e70a3");
        private static readonly Guid tagChannelFrequency = new Guid("2747d442-2bd0-11d2-ae42-0060083a2628");
        private static readonly Guid tagSeriesInstances = new Guid("3d786f93-f76e-11cf-9d89-0080c72e70a3");
        private static readonly Guid tagOneSeriesInstance = new Guid("3d786f94-f76e-11cf-9d89-0080c72e70a3");
        private static readonly Guid tagSeriesValues = new Guid("3d786f99-f76e-11cf-9d89-0080c72e70a3");

        #endregion

        #region Types

        // Element types and physical types of the format.
        private const byte Collection = 1, Scalar = 2, Vector = 3;
        private const byte Bool4 = 3, Char1 = 10, Integer4 = 22, UnsInteger4 = 32, Real8 = 41, TimeStamp = 50, GuidType = 60;

        /// <summary>
        /// One tagged element: a collection of elements, or a scalar or vector of raw values.
        /// </summary>
        private class Element
        {
            public Guid Tag;
            public byte Type;
            public byte Physical;
            public int Count;
            public byte[] Value;
            public List<Element> Items = new List<Element>();

            /// <summary>
            /// The element under this collection with the given tag; a collection is added when
            /// there is none.
            /// </summary>
            public Element Get(Guid TheTag)
            {
                Element Found = Items.Find(E => E.Tag == TheTag);
                if (Found == null)
                {
                    Found = new Element { Tag = TheTag, Type = Collection };
                    Items.Add(Found);
                }
                return Found;
            }

            /// <summary>
            /// Puts a value element under this collection, in place of one with the same tag.
            /// </summary>
            public void Set(Element TheElement)
            {
                int Index = Items.FindIndex(E => E.Tag == TheElement.Tag);
                if (Index < 0)
                {
                    Items.Add(TheElement);
                }
                else
                {
                    Items[Index] = TheElement;
                }
            }

            /// <summary>
            /// Adds a collection with the given tag and returns its index among those with that tag.
            /// </summary>
            public int Add(Guid TheTag, params Element[] TheItems)
            {
                Element Added = new Element { Tag = TheTag, Type = Collection };
                Added.Items.AddRange(TheItems);
                Items.Add(Added);
                return Items.FindAll(E => E.Tag == TheTag).Count - 1;
            }

            public Element At(Guid TheTag, int TheIndex)
            {
                return Items.FindAll(E => E.Tag == TheTag)[TheIndex];
            }
        }

        private class Record
        {
            public ulong Handle;
            public Guid Type;
            public Element Body = new Element { Type = Collection };
        }

        #endregion

        #region Fields

        private List<Record> m_Records = new List<Record>();
        private Dictionary<ulong, Record> m_Handles = new Dictionary<ulong, Record>();
        private ulong m_NextHandle = 1;

        #endregion

        #region Properties

        public string FlatFileName { get; set; }

        #endregion

        #region File

        public bool New()
        {
            m_Records.Clear();
            m_Handles.Clear();
            return true;
        }

        public bool Close()
        {
            return New();
        }

        public bool WriteIncremental()
        {
            return WriteNew();
        }

        /// <summary>
        /// Writes every record: a 64-byte header (signature, record type, header and body sizes,
        /// offset of the next record or 0 for the last, Adler-32 of the body, reserved), then the
        /// body, whose links are offsets from the start of that body.
        /// </summary>
        public bool WriteNew()
        {
            using (BinaryWriter Writer = new BinaryWriter(File.Create(FlatFileName)))
            {
                for (int i = 0; i < m_Records.Count; i++)
                {
                    MemoryStream Body = new MemoryStream();
                    WriteCollection(new BinaryWriter(Body), m_Records[i].Body);
                    byte[] Data = Body.ToArray();
                    long Next = Writer.BaseStream.Position + 64 + Data.Length;

                    Writer.Write(Signature.ToByteArray());
                    Writer.Write(m_Records[i].Type.ToByteArray());
                    Writer.Write(64);
                    Writer.Write(Data.Length);
                    Writer.Write(i + 1 < m_Records.Count ? (int)Next : 0);
                    Writer.Write(Adler32(Data));
                    Writer.Write(new byte[16]);
                    Writer.Write(Data);
                }
            }
            return true;
        }

        #endregion

        #region Records

        public int RecordCreateContainer3(string fileName, double dtCreate, int lMajor, int lMinor, int lCompatMajor, int lCompatMinor)
        {
            Record Container = Insert(0, tagContainer);
            Container.Body.Set(Integers(tagVersionInfo, UnsInteger4, lMajor, lMinor, lCompatMajor, lCompatMinor));
            Container.Body.Set(Text(tagFileName, fileName));
            Container.Body.Set(Time(tagCreation, dtCreate));
            Container.Body.Set(Number(tagCompressionStyleID, UnsInteger4, 0));
            Container.Body.Set(Number(tagCompressionAlgorithmID, UnsInteger4, 0));
            return 0;
        }

        public int RecordCreateDataSource2(int indexInsert, Guid idDataSourceType, Guid idVendor, Guid idEquipment, string serialNumberDS, string versionDS, string nameDS, string ownerDS, string locationDS, string timeZoneDS)
        {
            Element Body = Insert(indexInsert, tagRecDataSource).Body;
            Body.Set(Id(tagDataSourceTypeID, idDataSourceType));
            Body.Set(Id(tagVendorID, idVendor));
            Body.Set(Id(tagEquipmentID, idEquipment));
            Body.Set(Text(tagSerialNumberDS, serialNumberDS));
            Body.Set(Text(tagVersionDS, versionDS));
            Body.Set(Text(tagNameDS, nameDS));
            Body.Set(Text(tagOwnerDS, ownerDS));
            Body.Set(Text(tagLocationDS, locationDS));
            Body.Set(Text(tagTimeZoneDS, timeZoneDS));
            Body.Get(tagChannelDefns);
            return indexInsert;
        }

        public int RecordCreateSettings2(int indexInsert)
        {
            Insert(indexInsert, tagRecMonitorSettings).Body.Get(tagChannelSettingsArray);
            return indexInsert;
        }

        public int RecordCreateObservation2(int indexInsert, string name, double timeCreate, double timeStart, int idTriggerMethod, double timeTriggered, uint[] aidxChannelTrigger)
        {
            Element Body = Insert(indexInsert, tagRecObservation).Body;
            Body.Set(Text(tagObservationName, name));
            Body.Set(Time(tagTimeCreate, timeCreate));
            Body.Set(Time(tagTimeStart, timeStart));
            Body.Set(Number(tagTriggerMethodID, UnsInteger4, idTriggerMethod));
            Body.Set(Time(tagTimeTriggered, timeTriggered));
            if (aidxChannelTrigger.Length > 0)
            {
                Body.Set(Integers(tagChannelTriggerIdx, UnsInteger4, Array.ConvertAll(aidxChannelTrigger, I => (int)I)));
            }
            Body.Get(tagChannelInstances);
            return indexInsert;
        }

        public bool RecordRequestDataSource2(int index, ref ulong hRecordDS)
        {
            return Request(index, tagRecDataSource, ref hRecordDS);
        }

        public bool RecordRequestSettings2(int idxRecord, ref ulong hRecordSettings)
        {
            return Request(idxRecord, tagRecMonitorSettings, ref hRecordSettings);
        }

        public bool RecordRequestObservation2(int index, ref ulong hRecordObserv)
        {
            return Request(index, tagRecObservation, ref hRecordObserv);
        }

        #endregion

        #region Data source

        public bool DataSourceSetEffective(ulong hRecordDS, double dtVal)
        {
            m_Handles[hRecordDS].Body.Set(Time(tagEffective, dtVal));
            return true;
        }

        public int DataSourceAddChannelDefn3(ulong hRecordDS, string name, int idPhase, int idQM, Guid idQuantityType)
        {
            return m_Handles[hRecordDS].Body.Get(tagChannelDefns).Add(tagOneChannelDefn,
                Text(tagChannelName, name),
                Number(tagPhaseID, UnsInteger4, idPhase),
                Id(tagQuantityTypeID, idQuantityType),
                Number(tagQuantityMeasuredID, UnsInteger4, idQM),
                new Element { Tag = tagSeriesDefns, Type = Collection });
        }

        public int DataSourceAddSeriesDefn2(ulong hRecordDS, int idxChannelDefn, int idQuantityUnits, Guid idValueType, Guid idCharacteristicType, int idStorageMethod)
        {
            return ChannelDefinition(hRecordDS, idxChannelDefn).Get(tagSeriesDefns).Add(tagOneSeriesDefn,
                Id(tagValueTypeID, idValueType),
                Number(tagQuantityUnitsID, UnsInteger4, idQuantityUnits),
                Id(tagQuantityCharacteristicID, idCharacteristicType),
                Number(tagStorageMethodID, Integer4, idStorageMethod));
        }

        public bool DataSourceSetSeriesDefnNominal(ulong hRecordDS, int idxChannel, int idxSeries, double value)
        {
            ChannelDefinition(hRecordDS, idxChannel).Get(tagSeriesDefns).At(tagOneSeriesDefn, idxSeries).Set(Real(tagSeriesNominalQuantity, value));
            return true;
        }

        #endregion

        #region Monitor settings

        public bool SettingsSetEffective(ulong hRecordSettings, double dtVal)
        {
            m_Handles[hRecordSettings].Body.Set(Time(tagEffective, dtVal));
            return true;
        }

        public bool SettingsSetInstalled(ulong hRecordSettings, double dtVal)
        {
            m_Handles[hRecordSettings].Body.Set(Time(tagTimeInstalled, dtVal));
            return true;
        }

        public bool SettingsSetConnectType(ulong hRecordSettings, uint connectionType)
        {
            m_Handles[hRecordSettings].Body.Set(Number(tagSettingPhysicalConnection, UnsInteger4, (int)connectionType));
            return true;
        }

        public bool SettingsSetUseCalibration(ulong hRecordSettings, bool value)
        {
            m_Handles[hRecordSettings].Body.Set(Number(tagUseCalibration, Bool4, value ? 1 : 0));
            return true;
        }

        public bool SettingsSetUseTransducer(ulong hRecordSettings, bool value)
        {
            m_Handles[hRecordSettings].Body.Set(Number(tagUseTransducer, Bool4, value ? 1 : 0));
            return true;
        }

        public bool SettingsSetNominalFrequency(ulong hRecordSettings, double dblValue)
        {
            m_Handles[hRecordSettings].Body.Set(Real(tagNominalFrequency, dblValue));
            return true;
        }

        /// <summary>
        /// Adds the settings of one channel definition, or sets the trigger type of the ones it
        /// has, and returns their index in the channel settings.
        /// </summary>
        public int SettingsAddChannel2(ulong hRecordSettings, int idxChannelDefn, int idTriggerType)
        {
            ChannelSetting(hRecordSettings, idxChannelDefn).Set(Number(tagTriggerTypeID, UnsInteger4, idTriggerType));
            return m_Handles[hRecordSettings].Body.Get(tagChannelSettingsArray).Items.FindIndex(S => ChannelOf(S) == idxChannelDefn);
        }

        public bool SettingsSetTriggerHigh(ulong hRecordSettings, int idxChannel, double dblValue)
        {
            ChannelSetting(hRecordSettings, idxChannel).Set(Real(tagTriggerHigh, dblValue));
            return true;
        }

        public bool SettingsSetTriggerLow(ulong hRecordSettings, int idxChannel, double dblValue)
        {
            ChannelSetting(hRecordSettings, idxChannel).Set(Real(tagTriggerLow, dblValue));
            return true;
        }

        #endregion

        #region Observation

        public int ObservationAddChannel2(ulong hRecordObserv, int idxChannelDefn)
        {
            return m_Handles[hRecordObserv].Body.Get(tagChannelInstances).Add(tagOneChannelInst,
                Number(tagChannelDefnIdx, UnsInteger4, idxChannelDefn),
                new Element { Tag = tagSeriesInstances, Type = Collection });
        }

        public bool ObservationSetChannelFreq(ulong hRecordObs, int idxChannel, double freq)
        {
            m_Handles[hRecordObs].Body.Get(tagChannelInstances).At(tagOneChannelInst, idxChannel).Set(Real(tagChannelFrequency, freq));
            return true;
        }

        /// <summary>
        /// Adds a series instance holding the values (as REAL8) to a channel instance and returns
        /// its index within that channel.
        /// </summary>
        public int ObservationAddSeriesData(ulong hRecordObserv, int idxChannel, Array arValues)
        {
            byte[] Values = new byte[arValues.Length * 8];
            for (int i = 0; i < arValues.Length; i++)
            {
                BitConverter.GetBytes(Convert.ToDouble(arValues.GetValue(i))).CopyTo(Values, i * 8);
            }
            return m_Handles[hRecordObserv].Body.Get(tagChannelInstances).At(tagOneChannelInst, idxChannel).Get(tagSeriesInstances).Add(tagOneSeriesInstance,
                new Element { Tag = tagSeriesValues, Type = Vector, Physical = Real8, Count = arValues.Length, Value = Values });
        }

        #endregion

        #region Helpers

        private Record Insert(int TheIndex, Guid TheType)
        {
            Record Added = new Record { Handle = m_NextHandle++, Type = TheType };
            m_Records.Insert(Math.Min(TheIndex, m_Records.Count), Added);
            m_Handles[Added.Handle] = Added;
            return Added;
        }

        private bool Request(int TheIndex, Guid TheType, ref ulong TheHandle)
        {
            if (TheIndex < 0 || TheIndex >= m_Records.Count || m_Records[TheIndex].Type != TheType)
            {
                return false;
            }
            TheHandle = m_Records[TheIndex].Handle;
            return true;
        }

        private Element ChannelDefinition(ulong TheHandle, int TheIndex)
        {
            return m_Handles[TheHandle].Body.Get(tagChannelDefns).At(tagOneChannelDefn, TheIndex);
        }

        private static int ChannelOf(Element TheSetting)
        {
            return BitConverter.ToInt32(TheSetting.Items.Find(E => E.Tag == tagChannelDefnIdx).Value, 0);
        }

        private Element ChannelSetting(ulong TheHandle, int TheChannelDefn)
        {
            Element Settings = m_Handles[TheHandle].Body.Get(tagChannelSettingsArray);
            Element Setting = Settings.Items.Find(S => ChannelOf(S) == TheChannelDefn);
            if (Setting == null)
            {
                Setting = Settings.At(tagOneChannelSetting, Settings.Add(tagOneChannelSetting, Number(tagChannelDefnIdx, UnsInteger4, TheChannelDefn)));
            }
            return Setting;
        }

        private static Element Number(Guid TheTag, byte ThePhysical, int TheValue)
        {
            return new Element { Tag = TheTag, Type = Scalar, Physical = ThePhysical, Value = BitConverter.GetBytes(TheValue) };
        }

        private static Element Real(Guid TheTag, double TheValue)
        {
            return new Element { Tag = TheTag, Type = Scalar, Physical = Real8, Value = BitConverter.GetBytes(TheValue) };
        }

        private static Element Id(Guid TheTag, Guid TheValue)
        {
            return new Element { Tag = TheTag, Type = Scalar, Physical = GuidType, Value = TheValue.ToByteArray() };
        }

        /// <summary>
        /// A PQDIF timestamp from an OLE automation date: whole days since 1900-01-01 (UINT4) and
        /// the seconds within that day (REAL8).
        /// </summary>
        private static Element Time(Guid TheTag, double TheOADate)
        {
            double Days = Math.Floor(TheOADate);
            byte[] Value = new byte[12];
            BitConverter.GetBytes((uint)(Days - 2)).CopyTo(Value, 0);
            BitConverter.GetBytes((TheOADate - Days) * 86400d).CopyTo(Value, 4);
            return new Element { Tag = TheTag, Type = Scalar, Physical = TimeStamp, Value = Value };
        }

        /// <summary>
        /// A CHAR1 vector holding the text and its terminating zero.
        /// </summary>
        private static Element Text(Guid TheTag, string TheValue)
        {
            byte[] Value = Encoding.ASCII.GetBytes((TheValue ?? string.Empty) + "\0");
            return new Element { Tag = TheTag, Type = Vector, Physical = Char1, Count = Value.Length, Value = Value };
        }

        private static Element Integers(Guid TheTag, byte ThePhysical, params int[] TheValues)
        {
            byte[] Value = new byte[TheValues.Length * 4];
            Buffer.BlockCopy(TheValues, 0, Value, 0, Value.Length);
            return new Element { Tag = TheTag, Type = Vector, Physical = ThePhysical, Count = TheValues.Length, Value = Value };
        }

        /// <summary>
        /// Writes a collection: its count and one 28-byte entry per element (tag, element type,
        /// physical type, embedded flag, reserved byte, then the value itself when a scalar fits in
        /// 8 bytes, else the link and size of the element's data, which follows on a 4-byte
        /// boundary).
        /// </summary>
        private static void WriteCollection(BinaryWriter TheWriter, Element TheCollection)
        {
            Stream Body = TheWriter.BaseStream;
            TheWriter.Write(TheCollection.Items.Count);
            long Table = Body.Position;
            TheWriter.Write(new byte[28 * TheCollection.Items.Count]);

            for (int i = 0; i < TheCollection.Items.Count; i++)
            {
                Element Item = TheCollection.Items[i];
                bool Embedded = Item.Type == Scalar && Item.Value.Length <= 8;
                byte[] Entry = new byte[8];

                if (Embedded)
                {
                    Item.Value.CopyTo(Entry, 0);
                }
                else
                {
                    TheWriter.Write(new byte[(4 - Body.Position % 4) % 4]);
                    long Start = Body.Position;
                    if (Item.Type == Collection)
                    {
                        WriteCollection(TheWriter, Item);
                    }
                    else
                    {
                        if (Item.Type == Vector)
                        {
                            TheWriter.Write(Item.Count);
                        }
                        TheWriter.Write(Item.Value);
                    }
                    BitConverter.GetBytes((int)Start).CopyTo(Entry, 0);
                    BitConverter.GetBytes((int)(Body.Position - Start)).CopyTo(Entry, 4);
                }

                long End = Body.Position;
                Body.Position = Table + 28 * i;
                TheWriter.Write(Item.Tag.ToByteArray());
                TheWriter.Write(new byte[] { Item.Type, Item.Physical, (byte)(Embedded ? 1 : 0), 0 });
                TheWriter.Write(Entry);
                Body.Position = End;
            }
        }

        private static uint Adler32(byte[] TheData)
        {
            uint A = 1, B = 0;
            foreach (byte Byte in TheData)
            {
                A = (A + Byte) % 65521;
                B = (B + A) % 65521;
            }
            return (B << 16) | A;
        }

        #endregion
    }
}
