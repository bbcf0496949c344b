/*
 * Holds the numeric codes and tag slots used when handling PQDIF records, in one part of a partial
 * class. The first block is compile-time int constants, grouped by the attribute they encode; a
 * value read from or written to a record is matched against these numbers, so the number counts
 * and not its place in the list. The second block is a long run of public object fields named
 * after record tags and after data-source, vendor, equipment, quantity and disturbance codes.
 * Those fields start out null in each instance and hold whatever other code stores in them. C#
 * inlines the constants into callers at compile time, so an assembly that uses them must be
 * recompiled after a value changes.
 */
using System;

namespace PowerView2
{
    public partial class PQDIF_Tags
    {

        // ID defines for Attribute CompressionStyle
        public const int ID_COMP_STYLE_NONE = 0;
        /// <summary>
        /// RECORDLEVEL is 2 and TOTALFILE is 1, so the declared order does not follow the numeric
        /// order. Compare a value read from a record with the named constant, never with its
        /// position in this list.
        /// </summary>
        public const int ID_COMP_STYLE_RECORDLEVEL = 2;
        /// <summary>
        /// NONE is 0, which is default(int), so a style field that was never set reads as no
        /// compression. TOTALFILE and RECORDLEVEL are the only nonzero style codes in this group.
        /// </summary>
        public const int ID_COMP_STYLE_TOTALFILE = 1;

        // ID defines for Attribute CompressionAlgorithm
        public const int ID_COMP_ALG_NONE = 0;
        /// <summary>
        /// The algorithm codes are not consecutive: ZLIB is 1 and the next named code is 64. A
        /// switch over this group needs a default branch for any other number a file may carry.
        /// </summary>
        public const int ID_COMP_ALG_ZLIB = 1;
        /// <summary>
        /// 64 is a single bit (2 to the 6th), but no code here relies on that. Treat it as a plain
        /// code to compare with ==.
        /// </summary>
        public const int ID_COMP_ALG_PKZIPCL = 64;

        // ID defines for Attribute Phase
        public const int ID_PHASE_NONE = 0;
        /// <summary>
        /// AN, BN and CN take 1 to 3, and AB, BC and CA take 5 to 7. Each of the second three is
        /// exactly 4 above the matching one of the first, for example AN 1 and AB 5. NG sits
        /// between them at 4.
        /// </summary>
        public const int ID_PHASE_AN = 1;
        public const int ID_PHASE_BN = 2;
        public const int ID_PHASE_CN = 3;
        public const int ID_PHASE_NG = 4;
        public const int ID_PHASE_AB = 5;
        public const int ID_PHASE_BC = 6;
        public const int ID_PHASE_CA = 7;
        public const int ID_PHASE_RES = 8;
        public const int ID_PHASE_NET = 9;
        /// <summary>
        /// After NET at 9 the codes jump to TOTAL at 13, so 10, 11 and 12 have no name in this
        /// class. A phase value in that gap matches none of these constants.
        /// </summary>
        public const int ID_PHASE_TOTAL = 13;
        public const int ID_PHASE_LN_AVE = 14;
        public const int ID_PHASE_LL_AVE = 15;
        public const int ID_PHASE_WORST = 16;
        public const int ID_PHASE_PLUS = 17;
        public const int ID_PHASE_MINUS = 18;
        /// <summary>
        /// The sixteen GENERAL codes run without gaps from 19 to 34, so GENERAL_n equals 18 + n.
        /// For example, GENERAL_5 is 23 and GENERAL_16 is 34. The range test 19 &lt;= id &amp;&amp;
        /// id &lt;= 34 picks out the whole group.
        /// </summary>
        public const int ID_PHASE_GENERAL_1 = 19;
        public const int ID_PHASE_GENERAL_2 = 20;
        public const int ID_PHASE_GENERAL_3 = 21;
        public const int ID_PHASE_GENERAL_4 = 22;
        public const int ID_PHASE_GENERAL_5 = 23;
        public const int ID_PHASE_GENERAL_6 = 24;
        public const int ID_PHASE_GENERAL_7 = 25;
        public const int ID_PHASE_GENERAL_8 = 26;
        public const int ID_PHASE_GENERAL_9 = 27;
        public const int ID_PHASE_GENERAL_10 = 28;
        public const int ID_PHASE_GENERAL_11 = 29;
        public const int ID_PHASE_GENERAL_12 = 30;
        public const int ID_PHASE_GENERAL_13 = 31;
        public const int ID_PHASE_GENERAL_14 = 32;
        public const int ID_PHASE_GENERAL_15 = 33;
        public const int ID_PHASE_GENERAL_16 = 34;

        // ID defines for Attribute QuantityUnits
        public const int ID_QU_NONE = 0;
        /// <summary>
        /// SECONDS is 2 and TIMESTAMP is 1, listed out of numeric order. Both come before CYCLES at
        /// 3.
        /// </summary>
        public const int ID_QU_SECONDS = 2;
        public const int ID_QU_TIMESTAMP = 1;
        public const int ID_QU_CYCLES = 3;
        /// <summary>
        /// VOLTS starts at 6, so 4 and 5 have no unit name here. From 6 on, the codes run without
        /// gaps up to 39.
        /// </summary>
        public const int ID_QU_VOLTS = 6;
        public const int ID_QU_AMPS = 7;
        public const int ID_QU_VA = 8;
        public const int ID_QU_WATTS = 9;
        public const int ID_QU_VARS = 10;
        public const int ID_QU_OHMS = 11;
        public const int ID_QU_SIEMENS = 12;
        public const int ID_QU_VOLTSPERAMP = 13;
        public const int ID_QU_JOULES = 14;
        public const int ID_QU_HERTZ = 15;
        public const int ID_QU_CELCIUS = 16;
        public const int ID_QU_DEGREES = 17;
        public const int ID_QU_DB = 18;
        public const int ID_QU_PERCENT = 19;
        /// <summary>
        /// PERCENT 19 and PERUNIT 20 sit next to each other. They are separate codes from the
        /// PreferredUnits values ID_PREFER_PCT 2 and ID_PREFER_PU 3 further down, so do not compare
        /// a unit code with a preference code.
        /// </summary>
        public const int ID_QU_PERUNIT = 20;
        public const int ID_QU_SAMPLES = 21;
        public const int ID_QU_VARHOURS = 22;
        public const int ID_QU_WATTHOURS = 23;
        public const int ID_QU_VAHOURS = 24;
        public const int ID_QU_MPS = 25;
        public const int ID_QU_MPH = 26;
        public const int ID_QU_BARS = 27;
        public const int ID_QU_PASCALS = 28;
        public const int ID_QU_NEWTONS = 29;
        public const int ID_QU_NEWTONMETERS = 30;
        public const int ID_QU_RPM = 31;
        public const int ID_QU_RADPERSEC = 32;
        public const int ID_QU_METERS = 33;
        public const int ID_QU_WEBERTURNS = 34;
        public const int ID_QU_TESLAS = 35;
        public const int ID_QU_WEBERS = 36;
        /// <summary>
        /// The three ratio units take 37 to 39, the highest values in the group. With 4 and 5
        /// unnamed, 0 to 3 and 6 to 39 are the named range.
        /// </summary>
        public const int ID_QU_VOLTSPERVOLT = 37;
        public const int ID_QU_AMPSPERAMP = 38;
        public const int ID_QU_AMPSPERVOLT = 39;

        // ID defines for Attribute SeriesMethod
        public const int ID_SERIES_METHOD_VALUES = 1;
        public const int ID_SERIES_METHOD_SCALED = 2;
        /// <summary>
        /// Because the codes are separate bits, a value made by OR-ing them still comes apart. For
        /// example, SCALED | INCREMENT = 6, and (6 &amp; ID_SERIES_METHOD_INCREMENT) != 0 is true
        /// while (6 &amp; ID_SERIES_METHOD_VALUES) is 0.
        /// </summary>
        public const int ID_SERIES_METHOD_INCREMENT = 4;

        // ID defines for Attribute GreekPrefix
        public const int ID_GREEK_DONTCARE = 0;
        /// <summary>
        /// FEMTO to TERA rise one step per SI prefix, and each step is a factor of 1000. NONE at 6
        /// stands for a factor of one, so the power of ten is 3 * (code - 6). For example, KILO 7
        /// gives 10^3 and FEMTO 1 gives 10^-15. The formula does not hold for DONTCARE.
        /// </summary>
        public const int ID_GREEK_FEMTO = 1;
        public const int ID_GREEK_PICO = 2;
        public const int ID_GREEK_NANO = 3;
        public const int ID_GREEK_MICRO = 4;
        public const int ID_GREEK_MILLI = 5;
        /// <summary>
        /// NONE (6) and DONTCARE (0) are different codes. NONE means a factor of one, while 0 lies
        /// outside the prefix scale, so a "no prefix" test must name the constant it means.
        /// </summary>
        public const int ID_GREEK_NONE = 6;
        public const int ID_GREEK_KILO = 7;
        public const int ID_GREEK_MEGA = 8;
        /// <summary>
        /// TERA 10 is declared before GIGA 9. Only the values matter, and in the 3 * (code - 6)
        /// rule GIGA gives 10^9 and TERA 10^12.
        /// </summary>
        public const int ID_GREEK_TERA = 10;
        public const int ID_GREEK_GIGA = 9;

        // ID defines for Attribute PreferredUnits
        public const int ID_PREFER_ENG = 1;
        public const int ID_PREFER_PCT = 2;
        public const int ID_PREFER_PU = 3;

        // ID defines for Attribute DefaultDisplay
        public const int ID_DEFAULT_DONTCARE = 0;
        /// <summary>
        /// DONTCARE is 0 and the display forms take 1 to 5 without gaps. Any value above 5 matches
        /// no constant here.
        /// </summary>
        public const int ID_DEFAULT_MAG = 1;
        public const int ID_DEFAULT_ANG = 2;
        public const int ID_DEFAULT_REAL = 3;
        public const int ID_DEFAULT_IMAG = 4;
        public const int ID_DEFAULT_RX = 5;

        // ID defines for Attribute TriggerType
        public const int ID_TRIG_NONE = 0;
        /// <summary>
        /// LOW 1, HIGH 2, RATE 4, SHAPE 8 and OTHER 16 are separate bits, so several can be held in
        /// one int. For example, LOW | RATE = 5, and (5 &amp; ID_TRIG_RATE) != 0 tests one flag.
        /// NONE is 0, and 0 &amp; anything is 0, so compare with ID_TRIG_NONE using == and never
        /// with a mask.
        /// </summary>
        public const int ID_TRIG_LOW = 1;
        public const int ID_TRIG_HIGH = 2;
        public const int ID_TRIG_RATE = 4;
        public const int ID_TRIG_SHAPE = 8;
        /// <summary>
        /// OTHER at 16 is the highest bit, so all five flags together give 31. Any set bit above
        /// that matches no name here.
        /// </summary>
        public const int ID_TRIG_OTHER = 16;

        // ID defines for Attribute TransformerType
        public const int ID_XFORMER_TYPE_CT = 2;
        public const int ID_XFORMER_TYPE_PT = 1;

        // ID defines for Attribute TriggerMethod
        public const int ID_TRIGGER_METH_NONE = 0;
        public const int ID_TRIGGER_METH_CHANNEL = 1;
        public const int ID_TRIGGER_METH_PERIODIC = 2;
        public const int ID_TRIGGER_METH_EXTERNAL = 3;
        /// <summary>
        /// PERIODIC_STATS at 4 is the highest code. It is a separate method, not PERIODIC with an
        /// extra bit set.
        /// </summary>
        public const int ID_TRIGGER_METH_PERIODIC_STATS = 4;

        // ID defines for Attribute QuantityMeasured
        public const int ID_QM_NONE = 0;
        public const int ID_QM_VOLTAGE = 1;
        public const int ID_QM_CURRENT = 2;
        public const int ID_QM_POWER = 3;
        public const int ID_QM_ENERGY = 4;
        public const int ID_QM_TEMPERATURE = 5;
        public const int ID_QM_PRESSURE = 6;
        public const int ID_QM_CHARGE = 7;
        public const int ID_QM_EFIELD = 8;
        public const int ID_QM_MFIELD = 9;
        public const int ID_QM_VELOCITY = 10;
        public const int ID_QM_BEARING = 11;
        public const int ID_QM_FORCE = 12;
        public const int ID_QM_TORQUE = 13;
        public const int ID_QM_POSITION = 14;
        public const int ID_QM_FLUXLINKAGE = 15;
        public const int ID_QM_FLUXDENSITY = 16;
        /// <summary>
        /// This STATUS is a const int equal to 17. It is a different member from the ID_QC_STATUS
        /// object field further down, though the two names end the same way.
        /// </summary>
        public const int ID_QM_STATUS = 17;

        // ID defines for Attribute ChanTriggerType
        public const int ID_CTT_NONE = 0;
        /// <summary>
        /// Within each block the order of target levels changes. For example, the NORMAL block goes
        /// to LO, LO_LO, HI, HI_HI, while the LO_LO block goes to LO, NORMAL, HI, HI_HI. The target
        /// cannot be worked out from the offset inside the block, so compare with the named
        /// constant.
        /// </summary>
        public const int ID_CTT_NORMAL_TO_LO = 1;
        public const int ID_CTT_NORMAL_TO_LO_LO = 2;
        public const int ID_CTT_NORMAL_TO_HI = 3;
        public const int ID_CTT_NORMAL_TO_HI_HI = 4;
        public const int ID_CTT_LO_LO_TO_LO = 5;
        public const int ID_CTT_LO_LO_TO_NORMAL = 6;
        public const int ID_CTT_LO_LO_TO_HI = 7;
        public const int ID_CTT_LO_LO_TO_HI_HI = 8;
        public const int ID_CTT_LO_TO_LO_LO = 9;
        public const int ID_CTT_LO_TO_NORMAL = 10;
        public const int ID_CTT_LO_TO_HI = 11;
        public const int ID_CTT_LO_TO_HI_HI = 12;
        public const int ID_CTT_HI_TO_LO_LO = 13;
        public const int ID_CTT_HI_TO_LO = 14;
        public const int ID_CTT_HI_TO_NORMAL = 15;
        public const int ID_CTT_HI_TO_HI_HI = 16;
        public const int ID_CTT_HI_HI_TO_LO_LO = 17;
        public const int ID_CTT_HI_HI_TO_LO = 18;
        public const int ID_CTT_HI_HI_TO_NORMAL = 19;
        public const int ID_CTT_HI_HI_TO_HI = 20;
        /// <summary>
        /// From 21 on, the codes are no longer level-to-level moves. The test 1 &lt;= id &amp;&amp;
        /// id &lt;= 20 separates the transitions from the deadband, periodic, manual,
        /// cross-trigger, module and rate kinds at 21 to 28.
        /// </summary>
        public const int ID_CTT_DB_LO = 21;
        public const int ID_CTT_DB_HI = 22;
        public const int ID_CTT_PERIODIC = 23;
        public const int ID_CTT_MANUAL = 24;
        public const int ID_CTT_INT_CROSS_TRIG = 25;
        public const int ID_CTT_EXT_CROSS_TRIG = 26;
        public const int ID_CTT_MODULE = 27;
        /// <summary>
        /// RATE at 28 is the highest ChanTriggerType code, and the group has no gaps from 0 to 28.
        /// </summary>
        public const int ID_CTT_RATE = 28;

        // ID defines for Attribute MonitorSettings
        public const int ID_SINGLE_PHASE = 1;
        public const int ID_2ELEMENT_DELTA = 2;
        public const int ID_2_5ELEMENT_WYE = 3;
        public const int ID_3ELMENT_WYE = 4;
        public const int ID_3ELEMENT_DELTA = 5;
        public const int ID_SPLIT_PHASE = 6;
        public const int ID_2ELEMENT_2PHASE = 7;

        #region tag decalrations

        /// <summary>
        /// From here on every member is an instance field of type object with no initializer. Each
        /// one is null until some code assigns it, and each instance has its own copy. Unlike the
        /// constants above, they cannot appear in case labels or in other constant expressions.
        /// </summary>
        public object tagBlank;
        public object tagContainer;
        /// <summary>
        /// Each tag slot is a bare public field with no property around it, so any code holding the
        /// instance can overwrite it without any check or notice of the change.
        /// </summary>
        public object tagRecDataSource;
        public object tagRecMonitorSettings;
        public object tagRecObservation;
        public object tagVersionInfo;
        public object tagFileName;
        public object tagCreation;
        public object tagLastSaved;
        public object tagTimesSaved;
        public object tagLanguage;
        public object tagTitle;
        public object tagSubject;
        public object tagAuthor;
        public object tagKeywords;
        public object tagComments;
        public object tagLastSavedBy;
        public object tagApplication;
        public object tagSecurity;
        public object tagOwner;
        public object tagCopyright;
        public object tagTrademarks;
        public object tagNotes;
        public object tagCompressionStyleID;
        public object tagCompressionAlgorithmID;
        public object tagCompressionChecksum;
        /// <summary>
        /// Because the static type is object, == on two of these fields compares references, not
        /// contents. Two boxed ints that both hold 5 give false with == and true with Equals. Use
        /// Equals, or cast to the stored type, when comparing values.
        /// </summary>
        public object tagName;
        public object tagAddress1;
        public object tagAddress2;
        public object tagCity;
        public object tagState;
        public object tagPostalCode;
        public object tagCountry;
        public object tagPhoneVoice;
        public object tagPhoneFAX;
        public object tagEMail;
        public object tagDataSourceTypeID;
        public object tagVendorID;
        public object tagEquipmentID;
        public object tagCustomSourceInfo;
        public object tagSerialNumberDS;
        public object tagVersionDS;
        public object tagNameDS;
        public object tagOwnerDS;
        public object tagLocationDS;
        public object tagTimeZoneDS;
        public object tagCoordinatesDS;
        public object tagChannelDefns;
        public object tagInstrumentTypeID;
        public object tagInstrumentModelName;
        public object tagInstrumentModelNumber;
        public object tagOneChannelDefn;
        public object tagChannelName;
        public object tagPhaseID;
        public object tagOtherChannelIdentifier;
        public object tagGroupName;
        public object tagQuantityTypeID;
        public object tagQuantityMeasuredID;
        public object tagPhysicalChannel;
        public object tagQuantityName;
        public object tagPrimarySeriesIdx;
        public object tagSeriesDefns;
        public object tagOneSeriesDefn;
        public object tagValueTypeID;
        public object tagQuantityUnitsID;
        public object tagQuantityCharacteristicID;
        public object tagQuantitySignificantDigitsID;
        public object tagQuantityResolutionID;
        public object tagStorageMethodID;
        public object tagValueTypeName;
        public object tagHintGreekPrefixID;
        public object tagHintPreferredUnitsID;
        public object tagHintDefaultDisplayID;
        public object tagProbInterval;
        public object tagProbPercentile;
        public object tagSeriesNominalQuantity;
        public object tagEffective;
        public object tagTimeInstalled;
        public object tagTimeRemoved;
        public object tagUseCalibration;
        public object tagUseTransducer;
        public object tagChannelSettingsArray;
        public object tagNominalFrequency;
        public object tagSettingPhysicalConnection;
        public object tagOneChannelSetting;
        public object tagChannelDefnIdx;
        public object tagTriggerTypeID;
        public object tagFullScale;
        public object tagNoiseFloor;
        public object tagTriggerShapeParam;
        public object tagXDTransformerTypeID;
        public object tagXDSystemSideRatio;
        public object tagXDMonitorSideRatio;
        public object tagXDFrequencyResponse;
        public object tagCalTimeSkew;
        public object tagCalOffset;
        public object tagCalRatio;
        public object tagCalMustUseARCal;
        public object tagCalApplied;
        public object tagCalRecorded;
        public object tagTriggerHighHigh;
        public object tagTriggerHigh;
        public object tagTriggerLow;
        public object tagTriggerLowLow;
        public object tagTriggerDeadBand;
        public object tagTriggerRate;
        public object tagObservationName;
        public object tagTimeCreate;
        public object tagTimeStart;
        public object tagTriggerMethodID;
        public object tagTimeTriggered;
        public object tagChannelTriggerIdx;
        public object tagObservationSerial;
        public object tagObservationAggregationSerial;
        public object tagDisturbanceCategoryID;
        public object tagChannelInstances;
        public object tagCharactDisturbDirection;
        public object tagCharactDisturbDirectionQuality;
        public object tagOneChannelInst;
        public object tagCharactDuration;
        public object tagSeriesInstances;
        public object tagCharactMagnitude;
        public object tagCharactFrequency;
        public object tagChanTriggerModuleInfo;
        public object tagChanTriggerModuleName;
        public object tagCrossTriggerDeviceName;
        public object tagCrossTriggerChanIdx;
        public object tagChanTriggerTypeID;
        public object tagChannelFrequency;
        public object tagChannelGroupID;
        public object tagOneSeriesInstance;
        public object tagSeriesBaseQuantity;
        public object tagSeriesScale;
        public object tagSeriesOffset;
        public object tagSeriesShareChannelIdx;
        public object tagSeriesShareSeriesIdx;
        public object tagSeriesValues;
        /// <summary>
        /// The ID_DS_TYPE_ names and all the ID_ names below share their prefix with the const ints
        /// above but are object fields. They read as null per instance until set, unlike constants
        /// such as ID_QM_NONE, which are always 0.
        /// </summary>
        public object ID_DS_TYPE_MEASURE;
        public object ID_DS_TYPE_MANUAL;
        public object ID_DS_TYPE_SIMULATE;
        public object ID_DS_TYPE_BENCHMARK;
        public object ID_DS_TYPE_DEBUG;
        /// <summary>
        /// As with the tag slots, any vendor value stored in one of these fields must be compared
        /// with Equals or after a cast. A direct == between object fields tests only whether both
        /// refer to the same object.
        /// </summary>
        public object ID_VENDOR_SATEC;
        public object ID_VENDOR_WPT;
        public object ID_VENDOR_NONE;
        public object ID_VENDOR_BMI;
        public object ID_VENDOR_BPA;
        public object ID_VENDOR_CESI;
        public object ID_VENDOR_COOPER;
        public object ID_VENDOR_DCG;
        public object ID_VENDOR_DRANETZ;
        public object ID_VENDOR_EDF;
        public object ID_VENDOR_EPRI;
        public object ID_VENDOR_ELECTROTEK;
        public object ID_VENDOR_FLUKE;
        public object ID_VENDOR_HYDROQUEBEC;
        public object ID_VENDOR_IEEE;
        public object ID_VENDOR_KREISSJOHNSON;
        public object ID_VENDOR_METROSONIC;
        public object ID_VENDOR_PML;
        public object ID_VENDOR_PSI;
        public object ID_VENDOR_PTI;
        public object ID_VENDOR_PUBLICDOMAIN;
        public object ID_VENDOR_RPM;
        public object ID_VENDOR_SQUAREDPOWERLOGIC;
        public object ID_VENDOR_TELOG;
        public object ID_VENDOR_PMI;
        public object ID_VENDOR_METONE;
        public object ID_VENDOR_TRINERGI;
        public object ID_VENDOR_GE;
        public object ID_VENDOR_LEM;
        public object ID_VENDOR_ACTL;
        public object ID_VENDOR_ADVANTECH;
        public object ID_VENDOR_ELCOM;
        /// <summary>
        /// The equipment names are declared in an order that neither this class nor its constants
        /// rely on. Moving or adding a field changes no value, since each field gets its value by
        /// assignment and not by position.
        /// </summary>
        public object ID_EQUIP_WPT_5530;
        public object ID_EQUIP_WPT_5540;
        public object ID_EQUIP_BMI_3100;
        public object ID_EQUIP_BMI_7100;
        public object ID_EQUIP_BMI_8010;
        public object ID_EQUIP_BMI_8020;
        public object ID_EQUIP_BMI_9010;
        public object ID_EQUIP_COOPER_VHARM;
        public object ID_EQUIP_COOPER_VFLICKER;
        public object ID_EQUIP_DCG_EMTP;
        public object ID_EQUIP_DRANETZ_656;
        public object ID_EQUIP_DRANETZ_658;
        public object ID_EQUIP_ETK_TESTPROGRAM;
        public object ID_EQUIP_DRANETZ_8000;
        public object ID_EQUIP_ETK_PQDIFEDITOR;
        public object ID_EQUIP_ETK_PASS;
        public object ID_EQUIP_ETK_SUPERHARM;
        public object ID_EQUIP_ETK_SUPERTRAN;
        public object ID_EQUIP_ETK_TOP;
        public object ID_EQUIP_ETK_PQVIEW;
        public object ID_EQUIP_ETK_HARMONI;
        public object ID_EQUIP_FLUKE_CUR;
        public object ID_EQUIP_IEEE_COMTRADE;
        public object ID_EQUIP_FLUKE_F41;
        public object ID_EQUIP_PUBLIC_ATP;
        public object ID_EQUIP_METROSONIC_M1;
        public object ID_EQUIP_SQD_SMS;
        public object ID_EQUIP_TELOG_M1;
        public object ID_EQUIP_PML_3710;
        public object ID_EQUIP_PML_3720;
        public object ID_EQUIP_PML_3800;
        public object ID_EQUIP_PML_7300;
        public object ID_EQUIP_PML_7700;
        public object ID_EQUIP_PML_VIP;
        public object ID_EQUIP_PML_LOGSERVER;
        public object ID_EQUIP_METONE_ELT15;
        public object ID_EQUIP_PMI_SCANNER;
        public object ID_EQUIP_ADVANTECH_ADAM4017;
        public object ID_EQUIP_ETK_DSS;
        public object ID_EQUIP_ADVANTECH_ADAM4018;
        public object ID_EQUIP_ADVANTECH_ADAM4018M;
        public object ID_EQUIP_ADVANTECH_ADAM4052;
        public object ID_EQUIP_BMI_8800;
        public object ID_EQUIP_TRINERGI_PQM;
        public object ID_EQUIP_MEDCAL;
        public object ID_EQUIP_GE_KV;
        public object ID_EQUIP_GE_KV2;
        public object ID_EQUIP_ACUMENTRICS_CONTROL;
        public object ID_EQUIP_ETK_TEXTPQDIF;
        public object ID_EQUIP_ETK_PQWEB;
        public object ID_EQUIP_QWAVE_POWER_DISTRIBUTION;
        public object ID_EQUIP_QWAVE_POWER_TRANSMISSION;
        public object ID_EQUIP_QWAVE_MICRO;
        public object ID_EQUIP_QWAVE_TWIN;
        public object ID_EQUIP_QWAVE_PREMIUM;
        public object ID_EQUIP_QWAVE_LIGHT;
        public object ID_EQUIP_QWAVE_NOMAD;
        public object ID_EQUIP_EWON_4000;
        public object ID_EQUIP_QUALIMETRE;
        public object ID_EQUIP_LEM_ANALYST3Q;
        public object ID_EQUIP_LEM_ANALYST1Q;
        public object ID_EQUIP_LEM_ANALYST2050;
        public object ID_EQUIP_LEM_ANALYST2060;
        public object ID_EQUIP_LEM_MIDGET200;
        public object ID_EQUIP_LEM_MBX300;
        public object ID_EQUIP_LEM_MBX800;
        public object ID_EQUIP_LEM_MBX601;
        public object ID_EQUIP_LEM_MBX602;
        public object ID_EQUIP_LEM_MBX603;
        public object ID_EQUIP_LEM_MBX686;
        public object ID_EQUIP_LEM_PERMA701;
        public object ID_EQUIP_LEM_PERMA702;
        public object ID_EQUIP_LEM_PERMA705;
        public object ID_EQUIP_LEM_PERMA706;
        public object ID_EQUIP_LEM_QWAVEMICRO;
        public object ID_EQUIP_LEM_QWAVENOMAD;
        public object ID_EQUIP_LEM_QWAVELIGHT;
        public object ID_EQUIP_LEM_QWAVETWIN;
        public object ID_EQUIP_LEM_QWAVEPOWER_DISTRIBUTION;
        public object ID_EQUIP_LEM_QWAVEPREMIUM;
        public object ID_EQUIP_LEM_QWAVEPOWER_TRANSPORT;
        public object ID_EQUIP_LEM_TOPASLT;
        public object ID_EQUIP_LEM_TOPAS1000;
        public object ID_EQUIP_LEM_TOPAS1019;
        public object ID_EQUIP_LEM_TOPAS1020;
        public object ID_EQUIP_LEM_TOPAS1040;
        public object ID_EQUIP_LEM_BEN5000;
        public object ID_EQUIP_LEM_BEN6000;
        public object ID_EQUIP_LEM_EWAVE;
        public object ID_EQUIP_LEM_EWON4000;
        public object ID_EQUIP_WPT_5510;
        public object ID_EQUIP_WPT_5520;
        public object ID_EQUIP_WPT_5530T;
        public object ID_EQUIP_WPT_5560;
        public object ID_EQUIP_WPT_5590;
        public object ID_EQUIP_ETK_NODECENTER;
        public object ID_EQUIP_WPT_DRANVIEW;
        public object ID_EQUIP_ADVANTECH_ADAM5017;
        public object ID_EQUIP_ADVANTECH_ADAM5018;
        public object ID_EQUIP_ADVANTECH_ADAM5080;
        public object ID_EQUIP_ADVANTECH_ADAM5052;
        public object ID_EQUIP_ADVANTECH_ADAM4050;
        public object ID_EQUIP_ADVANTECH_ADAM4053;
        public object ID_EQUIP_ADVANTECH_ADAM4080;
        public object ID_EQUIP_ADVANTECH_ADAM5050;
        public object ID_EQUIP_ADVANTECH_ADAM5051;
        public object ID_EQUIP_ELCOM_BK550;
        public object ID_INSTR_TYPE_SCOPE;
        public object ID_INSTR_TYPE_FR;
        public object ID_INSTR_TYPE_PQM;
        public object ID_INSTR_TYPE_VR;
        public object ID_INSTR_TYPE_SA;
        /// <summary>
        /// ID_QT_ differs by one letter from ID_QU_ and ID_QM_, which are const int groups above,
        /// while these are object fields. Mixing up the prefixes changes both the group and the
        /// type. The compiler flags it only where the result is used where an int constant is
        /// required.
        /// </summary>
        public object ID_QT_WAVEFORM;
        public object ID_QT_VALUELOG;
        public object ID_QT_PHASOR;
        public object ID_QT_RESPONSE;
        public object ID_QT_FLASH;
        public object ID_QT_HISTOGRAM;
        public object ID_QT_HISTOGRAM3D;
        public object ID_QT_CPF;
        public object ID_QT_XY;
        public object ID_QT_MAGDUR;
        public object ID_QT_XYZ;
        public object ID_QT_MAGDURTIME;
        public object ID_QT_MAGDURCOUNT;
        /// <summary>
        /// The disturbance names nest by underscore segments: …_TRANSIENT, then
        /// …_TRANSIENT_IMPULSIVE, then …_TRANSIENT_IMPULSIVE_NANO. Nothing in this class links a
        /// child to its parent, so any grouping by prefix is left to the code that uses these
        /// fields.
        /// </summary>
        public object ID_DISTURB_1159_NONE;
        public object ID_DISTURB_1159_TRANSIENT;
        public object ID_DISTURB_1159_TRANSIENT_IMPULSIVE;
        public object ID_DISTURB_1159_TRANSIENT_IMPULSIVE_NANO;
        public object ID_DISTURB_1159_TRANSIENT_IMPULSIVE_MICRO;
        public object ID_DISTURB_1159_TRANSIENT_IMPULSIVE_MILLI;
        public object ID_DISTURB_1159_TRANSIENT_OSCILLATORY;
        public object ID_DISTURB_1159_TRANSIENT_OSCILLATORY_LOWFREQ;
        public object ID_DISTURB_1159_TRANSIENT_OSCILLATORY_MEDFREQ;
        public object ID_DISTURB_1159_TRANSIENT_OSCILLATORY_HIGHFREQ;
        public object ID_DISTURB_1159_SHORTDUR;
        public object ID_DISTURB_1159_SHORTDUR_INSTANT;
        public object ID_DISTURB_1159_SHORTDUR_INSTANT_SAG;
        public object ID_DISTURB_1159_SHORTDUR_INSTANT_SWELL;
        public object ID_DISTURB_1159_SHORTDUR_MOMENT;
        public object ID_DISTURB_1159_SHORTDUR_MOMENT_INTERRUPT;
        public object ID_DISTURB_1159_SHORTDUR_MOMENT_SAG;
        public object ID_DISTURB_1159_SHORTDUR_MOMENT_SWELL;
        public object ID_DISTURB_1159_SHORTDUR_TEMP;
        public object ID_DISTURB_1159_SHORTDUR_TEMP_INTERRUPT;
        public object ID_DISTURB_1159_SHORTDUR_TEMP_SAG;
        public object ID_DISTURB_1159_SHORTDUR_TEMP_SWELL;
        public object ID_DISTURB_1159_intDUR;
        public object ID_DISTURB_1159_intDUR_INTERRUPT;
        public object ID_DISTURB_1159_intDUR_SAG;
        public object ID_DISTURB_1159_intDUR_SWELL;
        public object ID_DISTURB_1159_IMBALANCE;
        public object ID_DISTURB_1159_POWERFREQVARIATION;
        public object ID_DISTURB_1159_VOLTAGEFLUCTUATION;
        public object ID_DISTURB_1159_WAVEDISTORT;
        public object ID_DISTURB_1159_WAVEDISTORT_DCOFFSET;
        public object ID_DISTURB_1159_WAVEDISTORT_HARMONIC;
        public object ID_DISTURB_1159_WAVEDISTORT_INTERHARMONIC;
        public object ID_DISTURB_1159_WAVEDISTORT_NOTCHING;
        public object ID_DISTURB_1159_WAVEDISTORT_NOISE;
        /// <summary>
        /// The ID_SERIES_VALUE_TYPE_ fields are objects, while ID_SERIES_METHOD_ above holds const
        /// ints 1, 2 and 4. The two groups share most of their prefix but differ in type and in how
        /// their values are set.
        /// </summary>
        public object ID_SERIES_VALUE_TYPE_VAL;
        public object ID_SERIES_VALUE_TYPE_TIME;
        public object ID_SERIES_VALUE_TYPE_MIN;
        public object ID_SERIES_VALUE_TYPE_MAX;
        public object ID_SERIES_VALUE_TYPE_AVG;
        public object ID_SERIES_VALUE_TYPE_INST;
        public object ID_SERIES_VALUE_TYPE_PHASEANGLE;
        public object ID_SERIES_VALUE_TYPE_PHASEANGLE_MIN;
        public object ID_SERIES_VALUE_TYPE_PHASEANGLE_MAX;
        public object ID_SERIES_VALUE_TYPE_PHASEANGLE_AVG;
        public object ID_SERIES_VALUE_TYPE_AREA;
        public object ID_SERIES_VALUE_TYPE_LATITUDE;
        public object ID_SERIES_VALUE_TYPE_DURATION;
        public object ID_SERIES_VALUE_TYPE_intITUDE;
        public object ID_SERIES_VALUE_TYPE_POLARITY;
        public object ID_SERIES_VALUE_TYPE_ELLIPSE;
        public object ID_SERIES_VALUE_TYPE_BINID;
        public object ID_SERIES_VALUE_TYPE_BINHIGH;
        public object ID_SERIES_VALUE_TYPE_BINLOW;
        public object ID_SERIES_VALUE_TYPE_XBINHIGH;
        public object ID_SERIES_VALUE_TYPE_XBINLOW;
        public object ID_SERIES_VALUE_TYPE_YBINHIGH;
        public object ID_SERIES_VALUE_TYPE_YBINLOW;
        public object ID_SERIES_VALUE_TYPE_COUNT;
        public object ID_SERIES_VALUE_TYPE_TRANSITION;
        public object ID_SERIES_VALUE_TYPE_PROB;
        public object ID_SERIES_VALUE_TYPE_INTERVAL;
        public object ID_SERIES_VALUE_TYPE_STATUS;
        public object ID_SERIES_VALUE_TYPE_P1;
        public object ID_SERIES_VALUE_TYPE_P5;
        public object ID_SERIES_VALUE_TYPE_P10;
        public object ID_SERIES_VALUE_TYPE_P90;
        public object ID_SERIES_VALUE_TYPE_P95;
        public object ID_SERIES_VALUE_TYPE_P99;
        public object ID_SERIES_VALUE_TYPE_FREQUENCY;
        /// <summary>
        /// ID_QC_NONE starts as null, not 0 like ID_QM_NONE and the other NONE constants above. A
        /// test for "no characteristic" that compares against this field gives a useful answer only
        /// after the field has been assigned.
        /// </summary>
        public object ID_QC_NONE;
        public object ID_QC_INSTANTANEOUS;
        public object ID_QC_SPECTRA;
        public object ID_QC_PEAK;
        public object ID_QC_RMS;
        public object ID_QC_HRMS;
        public object ID_QC_FREQUENCY;
        public object ID_QC_TOTAL_THD;
        public object ID_QC_EVEN_THD;
        public object ID_QC_ODD_THD;
        public object ID_QC_CREST_FACTOR;
        public object ID_QC_FORM_FACTOR;
        public object ID_QC_ARITH_SUM;
        public object ID_QC_S0S1;
        public object ID_QC_S2S1;
        public object ID_QC_SPOS;
        public object ID_QC_SNEG;
        public object ID_QC_SZERO;
        public object ID_QC_AVG_IMBAL;
        public object ID_QC_TOTAL_THD_RMS;
        public object ID_QC_ODD_THD_RMS;
        public object ID_QC_EVEN_THD_RMS;
        public object ID_QC_TID;
        public object ID_QC_TID_RMS;
        public object ID_QC_IHRMS;
        public object ID_QC_SPECTRA_HGROUP;
        public object ID_QC_SPECTRA_IGROUP;
        public object ID_QC_TIF;
        public object ID_QC_FLKR_MAG_AVG;
        public object ID_QC_FLKR_MAX_DVV;
        public object ID_QC_FLKR_FREQ_MAX;
        public object ID_QC_FLKR_MAG_MAX;
        public object ID_QC_FLKR_WGT_AVG;
        public object ID_QC_FLKR_SPECTRUM;
        public object ID_QC_FLKR_PST;
        public object ID_QC_FLKR_PLT;
        public object ID_QC_TIF_RMS;
        public object ID_QC_FLKR_PLTSLIDE;
        public object ID_QC_FLKR_PILPF;
        public object ID_QC_FLKR_PIMAX;
        public object ID_QC_FLKR_PIROOT;
        public object ID_QC_FLKR_PIROOTLPF;
        public object ID_QC_IT;
        public object ID_QC_RMS_DEMAND;
        public object ID_QC_ANSI_TDF;
        public object ID_QC_K_FACTOR;
        public object ID_QC_TDD;
        public object ID_QC_RMS_PEAK_DEMAND;
        public object ID_QC_P;
        public object ID_QC_Q;
        public object ID_QC_S;
        public object ID_QC_PF;
        public object ID_QC_DF;
        public object ID_QC_P_DEMAND;
        public object ID_QC_Q_DEMAND;
        public object ID_QC_S_DEMAND;
        public object ID_QC_DF_DEMAND;
        public object ID_QC_PF_DEMAND;
        public object ID_QC_P_PRED_DEMAND;
        public object ID_QC_Q_PRED_DEMAND;
        public object ID_QC_S_PRED_DEMAND;
        public object ID_QC_P_CO_Q_DEMAND;
        public object ID_QC_P_CO_S_DEMAND;
        public object ID_QC_Q_CO_P_DEMAND;
        public object ID_QC_Q_CO_S_DEMAND;
        public object ID_QC_DF_CO_S_DEMAND;
        public object ID_QC_PF_CO_S_DEMAND;
        public object ID_QC_PF_CO_P_DEMAND;
        public object ID_QC_PF_CO_Q_DEMAND;
        public object ID_QC_ANGLE_FUND;
        public object ID_QC_Q_FUND;
        public object ID_QC_PF_VECTOR;
        public object ID_QC_DF_VECTOR;
        public object ID_QC_S_VECTOR;
        public object ID_QC_S_VECTOR_FUND;
        public object ID_QC_S_FUND;
        public object ID_QC_S_CO_P_DEMAND;
        public object ID_QC_S_CO_Q_DEMAND;
        public object ID_QC_PF_ARITH;
        public object ID_QC_DF_ARITH;
        public object ID_QC_S_ARITH;
        public object ID_QC_S_ARITH_FUND;
        public object ID_QC_S_PEAK_DEMAND;
        public object ID_QC_Q_PEAK_DEMAND;
        public object ID_QC_P_PEAK_DEMAND;
        public object ID_QC_P_HARMONIC;
        public object ID_QC_P_HARMONIC_UNSIGNED;
        public object ID_QC_P_FUND;
        /// <summary>
        /// The _INTG, _IVL_INTG, _POS, _NEG and _FUND suffixes make these names differ by only one
        /// or two segments. Pairs such as ID_QC_Q_INTG_NEG_FUND and ID_QC_Q_INTG_NEG are declared
        /// next to each other and are easy to swap by mistake.
        /// </summary>
        public object ID_QC_P_INTG;
        public object ID_QC_P_INTG_POS;
        public object ID_QC_P_INTG_POS_FUND;
        public object ID_QC_P_INTG_NEG;
        public object ID_QC_P_INTG_NEG_FUND;
        public object ID_QC_Q_INTG;
        public object ID_QC_Q_INTG_POS;
        public object ID_QC_Q_INTG_POS_FUND;
        public object ID_QC_Q_INTG_NEG_FUND;
        public object ID_QC_Q_INTG_NEG;
        public object ID_QC_S_INTG;
        public object ID_QC_S_INTG_FUND;
        public object ID_QC_P_IVL_INTG;
        public object ID_QC_P_IVL_INTG_POS;
        public object ID_QC_P_IVL_INTG_POS_FUND;
        public object ID_QC_P_IVL_INTG_NEG;
        public object ID_QC_P_IVL_INTG_NEG_FUND;
        public object ID_QC_Q_IVL_INTG;
        public object ID_QC_Q_IVL_INTG_POS;
        public object ID_QC_Q_IVL_INTG_POS_FUND;
        public object ID_QC_Q_IVL_INTG_NEG_FUND;
        public object ID_QC_Q_IVL_INTG_NEG;
        public object ID_QC_S_IVL_INTG;
        public object ID_QC_S_IVL_INTG_FUND;
        public object ID_QC_DAXISFIELD;
        public object ID_QC_QAXIS;
        public object ID_QC_ROTATIONAL;
        public object ID_QC_DAXIS;
        public object ID_QC_LINEAR;
        public object ID_QC_TRANSFERFUNC;
        /// <summary>
        /// ID_QC_STATUS is an object field and so a different member from ID_QM_STATUS, the const
        /// int 17 above. The type alone tells them apart where a constant is required.
        /// </summary>
        public object ID_QC_STATUS;

        #endregion
    }
}
