using System;
using System.IO;

namespace PowerView2
{
    /// <summary>
    /// This is a list of tags that are expected to be used in the production of a PQDIF file.
    /// The list below is a subset of the object types defined as part of the IEEE P1159.3 PQDIF
    /// standard.
    /// </summary>
    public partial class PQDIF_Tags
    {
        /// <summary>
        /// Each call builds a fresh set of arrays, so two PQDIF_Tags instances never share array
        /// references. Compare identifiers element by element across all four ints; a reference
        /// check like == only matches arrays taken from the same instance.
        /// </summary>
        public PQDIF_Tags()
        {
			// Every identifier is exactly four ints, and a match needs all four to agree. Many
			// entries share their last three ints and differ only in the first, so comparing just
			// the last elements cannot tell them apart.
			tagBlank                            = new int[] { -1988917736, 298840515, -2147448419, -1552929081 };
			// This entry and tagBlank share the same last three ints as the other file-level tags
			// below. Only the first int separates a container from a data source or observation
			// record.
			tagContainer                        = new int[] { -1988917754, 298840515, -2147448419, -1552929081 };    // Object Type ID for a generic container object, containing a collection of objects
        	// The three record-type tags (data source, monitor settings, observation) use two
        	// different tails. Match on the full array, not on a shared suffix.
        	tagRecDataSource                    = new int[] { -1988917735, 298840515, -2147448419, -1552929081 };    // Defines source of DR data
        	tagRecMonitorSettings               = new int[] { -1265793652, 298841589, -2147448419, -1552929081 };    // Defines settings for DR monitors
        	tagRecObservation                   = new int[] { -1988917734, 298840515, -2147448419, -1552929081 };    // Defines monitor acquisition settings
        	tagVersionInfo                      = new int[] { -1988917753, 298840515, -2147448419, -1552929081 };    // PQ container containing version information for PQDIF file
        	tagFileName                         = new int[] { -1988917752, 298840515, -2147448419, -1552929081 };    // PQ name of the current file
        	tagCreation                         = new int[] { -1988917751, 298840515, -2147448419, -1552929081 };    // Date and time of file creation
        	tagLastSaved                        = new int[] { -1988917750, 298840515, -2147448419, -1552929081 };    // Date and time of last file save
        	tagTimesSaved                       = new int[] { -1988917749, 298840515, -2147448419, -1552929081 };    // Number of times the file has been saved
        	tagLanguage                         = new int[] { -1988917748, 298840515, -2147448419, -1552929081 };    // Language ID in which the file is authored
        	tagTitle                            = new int[] { -1988917747, 298840515, -2147448419, -1552929081 };    // Title of the file
        	tagSubject                          = new int[] { -1988917746, 298840515, -2147448419, -1552929081 };    // Subject of the file
        	tagAuthor                           = new int[] { -1988917745, 298840515, -2147448419, -1552929081 };    // Author of the file
        	tagKeywords                         = new int[] { -1988917744, 298840515, -2147448419, -1552929081 };    // Keywords related to the file
        	tagComments                         = new int[] { -1988917743, 298840515, -2147448419, -1552929081 };    // Comments related to the file
        	tagLastSavedBy                      = new int[] { -1988917742, 298840515, -2147448419, -1552929081 };    // Entity that most recently saved this file
        	tagApplication                      = new int[] { -1988917725, 298840515, -2147448419, -1552929081 };    // File creator product (vendor name + application name)
        	tagSecurity                         = new int[] { -1988917741, 298840515, -2147448419, -1552929081 };    // Security level of the file
        	tagOwner                            = new int[] { -1988917740, 298840515, -2147448419, -1552929081 };    // Owners of the file
        	tagCopyright                        = new int[] { -1988917739, 298840515, -2147448419, -1552929081 };    // Copyright notice
        	tagTrademarks                       = new int[] { -1988917738, 298840515, -2147448419, -1552929081 };    // Trademark notices
        	tagNotes                            = new int[] { -1988917737, 298840515, -2147448419, -1552929081 };    // Miscellaneous notes and comments
        	tagCompressionStyleID               = new int[] { -1988917733, 298840515, -2147448419, -1552929081 };    // Define the style of compression used in encoding the block
        	tagCompressionAlgorithmID           = new int[] { -1988917732, 298840515, -2147448419, -1552929081 };    // Define the compression algorithm used to encode the blocks
        	tagCompressionChecksum              = new int[] { -1988917731, 298840515, -2147448419, -1552929081 };    // Checksum of the uncompressed data
        	// From here the tags switch to a different second int. A value copied from a
        	// neighbouring block needs its whole array checked, not just the first int.
        	tagName                             = new int[] { -1265793630, 298841589, -2147448419, -1552929081 };    // Name of the object
        	tagAddress1                         = new int[] { -1265793629, 298841589, -2147448419, -1552929081 };    // First address line
        	tagAddress2                         = new int[] { -1265793628, 298841589, -2147448419, -1552929081 };    // Second address line
        	tagCity                             = new int[] { -1265793627, 298841589, -2147448419, -1552929081 };    // Name of the city
        	tagState                            = new int[] { -1265793626, 298841589, -2147448419, -1552929081 };    // State (or province) abbreviation
        	tagPostalCode                       = new int[] { -1265793625, 298841589, -2147448419, -1552929081 };    // ZIP (or Postal) Code
        	tagCountry                          = new int[] { -1265793624, 298841589, -2147448419, -1552929081 };    // Name of the country
        	tagPhoneVoice                       = new int[] { -1265793623, 298841589, -2147448419, -1552929081 };    // Voice telephone number
        	// The phone-fax and e-mail tags belong to a different numeric run from the address
        	// tags above them. Related meaning does not imply adjacent values.
        	tagPhoneFAX                         = new int[] { 1031303040, 298841966, -2147448419, -1552929081 };    // FAX telephone number
        	tagEMail                            = new int[] { 1031303041, 298841966, -2147448419, -1552929081 };    // Electronic mail address
        	tagDataSourceTypeID                 = new int[] { -1265793663, 298841589, -2147448419, -1552929081 };    // Define the type of entity that produced the PQ data in this file
        	tagVendorID                         = new int[] { -1265793662, 298841589, -2147448419, -1552929081 };    // Company that manufactures the device that produced this file
        	tagEquipmentID                      = new int[] { -1265793661, 298841589, -2147448419, -1552929081 };    // Type of device hat produced this file
        	tagCustomSourceInfo                 = new int[] { -1265793660, 298841589, -2147448419, -1552929081 };    // Optional custom PQDIF information provided by vendors to file producing device
        	tagSerialNumberDS                   = new int[] { -1265793659, 298841589, -2147448419, -1552929081 };    // Serial number of data source
        	tagVersionDS                        = new int[] { -1265793658, 298841589, -2147448419, -1552929081 };    // Version number of data source
        	tagNameDS                           = new int[] { -1265793657, 298841589, -2147448419, -1552929081 };    // Name of data source
        	tagOwnerDS                          = new int[] { -1265793656, 298841589, -2147448419, -1552929081 };    // Owner of data source
        	tagLocationDS                       = new int[] { -1265793655, 298841589, -2147448419, -1552929081 };    // Name/description of the location of the data source
        	tagTimeZoneDS                       = new int[] { -1265793654, 298841589, -2147448419, -1552929081 };    // Local time zone of the data source
        	tagCoordinatesDS                    = new int[] { -1265793653, 298841589, -2147448419, -1552929081 };    // Geo coordinates (latitude, longitude, and elevation) of the data source
        	// The channel definitions collection holds tagOneChannelDefn entries.
        	// tagChannelDefnIdx in channel settings points into this collection by index, so
        	// reordering its entries changes which settings apply to which channel.
        	tagChannelDefns                     = new int[] { -1265793651, 298841589, -2147448419, -1552929081 };    // Channel definition collection.  Contains an entry for each possible input to the instrument
        	tagInstrumentTypeID                 = new int[] { 1031303042, 298841966, -2147448419, -1552929081 };    // Customized device categorization
        	tagInstrumentModelName              = new int[] { 1031303043, 298841966, -2147448419, -1552929081 };    // Name of the Instrument model
        	tagInstrumentModelNumber            = new int[] { 1031303044, 298841966, -2147448419, -1552929081 };    // Model number of the instrument
        	tagOneChannelDefn                   = new int[] { -1265793650, 298841589, -2147448419, -1552929081 };    // The definition for one physical channel.  Entry in a channel definition collection
        	tagChannelName                      = new int[] { -1265793648, 298841589, -2147448419, -1552929081 };    // Arbitrary channel identifiers
        	tagPhaseID                          = new int[] { -1265793647, 298841589, -2147448419, -1552929081 };    // Phasing of a channel
        	tagOtherChannelIdentifier           = new int[] { -1265793645, 298841589, -2147448419, -1552929081 };    // Additional channel identifiers
        	tagGroupName                        = new int[] { -1265793644, 298841589, -2147448419, -1552929081 };    // Channel grouping name
        	// The numeric order of the first ints does not follow declaration order here:
        	// tagQuantityTypeID sorts before tagOtherChannelIdentifier. Do not derive one
        	// identifier from another by adding or subtracting from the first int.
        	tagQuantityTypeID                   = new int[] { -1265793646, 298841589, -2147448419, -1552929081 };    // Type of data stored in the channel
        	tagQuantityMeasuredID               = new int[] { -963581838, 298841941, -2147448419, -1552929081 };    // Customized power quality quantity measured by instruments
        	tagPhysicalChannel                  = new int[] { -1988917726, 298840515, -2147448419, -1552929081 };    // Container for the physical model of the sampling of a DR channel.  Defines trigger condition and sampling rate
        	tagQuantityName                     = new int[] { -1265793643, 298841589, -2147448419, -1552929081 };    // Additional designation for quantity type and name
        	// This index selects one series inside the series definitions collection, so it has to
        	// stay within that collection's count.
        	tagPrimarySeriesIdx                 = new int[] { -1265793642, 298841589, -2147448419, -1552929081 };    // Defines the primary series
        	tagSeriesDefns                      = new int[] { -1265793640, 298841589, -2147448419, -1552929081 };    // Collection of series definitions
        	tagOneSeriesDefn                    = new int[] { -1265793638, 298841589, -2147448419, -1552929081 };    // The definition for one series
        	tagValueTypeID                      = new int[] { -1265793636, 298841589, -2147448419, -1552929081 };    // Class of data stored in this series
        	tagQuantityUnitsID                  = new int[] { -1265793637, 298841589, -2147448419, -1552929081 };    // Units of the data stored in the series
        	tagQuantityCharacteristicID         = new int[] { 1031303070, 298841966, -2147448419, -1552929081 };    // Characteristic of the recorded measurment
        	// These two tags use tails of their own, unlike the standard run around them. A lookup
        	// table keyed on a shared tail would miss them.
        	tagQuantitySignificantDigitsID      = new int[] { -1592593375, 299020561, 1073756059, 674049029 };    // Number of significant digits to report for a measurement
        	tagQuantityResolutionID             = new int[] { -81621280, 299039885, 1610652340, -2089700600 };    // Replaces significant digits for floating point types with given number of significant digits
        	tagStorageMethodID                  = new int[] { -1265793631, 298841589, -2147448419, -1552929081 };    // How the series data is being stored in this element
        	tagValueTypeName                    = new int[] { -1265793635, 298841589, -2147448419, -1552929081 };    // Non-standard type name
        	tagHintGreekPrefixID                = new int[] { -1265793634, 298841589, -2147448419, -1552929081 };    // Hint for the type of prefix to use
        	tagHintPreferredUnitsID             = new int[] { -1265793633, 298841589, -2147448419, -1552929081 };    // Preferred units to be used for diagnostics
        	tagHintDefaultDisplayID             = new int[] { -1265793632, 298841589, -2147448419, -1552929081 };    // Type of display to use for series values
        	// The probability interval and percentile tags share a tail that none of the
        	// standard-run tags use.
        	tagProbInterval                     = new int[] { 659018817, 298986448, 1610629806, 673593864 };    // Fixed probability interval
        	tagProbPercentile                   = new int[] { 659018816, 298986448, 1610629806, 673593864 };    // Percent probability
        	// tagSeriesNominalQuantity and tagNominalFrequency share one tail with the
        	// cross-trigger and disturbance-direction tags further down.
        	tagSeriesNominalQuantity            = new int[] { 262215880, 299027274, 637406131, 1612159691 };    // Series nominal quantity
        	tagEffective                        = new int[] { 1660060035, 298842564, -2147448419, -1552929081 };    // Effective value and bounds, if any for a series
			tagTimeInstalled                    = new int[] { 1031303045, 298841966, -2147448419, -1552929081 };    // Date/Time the instrument was made active
			tagTimeRemoved                      = new int[] { 1031303046, 298841966, -2147448419, -1552929081 };    // Date/Time the instrument was deactivated
			tagUseCalibration                   = new int[] { 1660060032, 298842564, -2147448419, -1552929081 };    // Calibration properties taken into account for the recording
			tagUseTransducer                    = new int[] { 1660060033, 298842564, -2147448419, -1552929081 };    // Transducer properties taken into account for the recording
			tagChannelSettingsArray             = new int[] { 1660060034, 298842564, -2147448419, -1552929081 };    // Collection of settings for channels
        	tagNominalFrequency                 = new int[] { 262215875, 299027274, 637406131, 1612159691 };    // Nominal system frequency
			// This tag uses yet another tail. Entries assigned further apart can still share a
			// tail, and entries next to each other need not.
			tagSettingPhysicalConnection        = new int[] { -1624936736, 299073595, 1342189497, 1293888474 };    // Details about the physical connectiosn of channels and monitor(s)
        	tagOneChannelSetting                = new int[] { 1031303066, 298841966, -2147448419, -1552929081 };    // Settings for one channel
			// Index into tagChannelDefns. The channel a setting applies to is found by position,
			// not by name.
			tagChannelDefnIdx                   = new int[] { -1265793649, 298841589, -2147448419, -1552929081 };    // Index into the channel definition table
			tagTriggerTypeID                    = new int[] { 1660060036, 298842564, -2147448419, -1552929081 };    // Method of triggering for one channel
			tagFullScale                        = new int[] { 1031303047, 298841966, -2147448419, -1552929081 };    // Full scale of the input
			tagNoiseFloor                       = new int[] { 1031303049, 298841966, -2147448419, -1552929081 };    // Noise floor of the input
			tagTriggerShapeParam                = new int[] { 1660060040, 298842564, -2147448419, -1552929081 };    // Parameters for the channel trigger waveform
			tagXDTransformerTypeID              = new int[] { 1660060041, 298842564, -2147448419, -1552929081 };    // Transducer type
			tagXDSystemSideRatio                = new int[] { 1660060042, 298842564, -2147448419, -1552929081 };    // System side ratio
			tagXDMonitorSideRatio               = new int[] { 1660060043, 298842564, -2147448419, -1552929081 };    // Monitor side ratio
			tagXDFrequencyResponse              = new int[] { 1660060044, 298842564, -2147448419, -1552929081 };    // Frequency response
			tagCalTimeSkew                      = new int[] { 1660060045, 298842564, -2147448419, -1552929081 };    // Time skew
			tagCalOffset                        = new int[] { 1660060046, 298842564, -2147448419, -1552929081 };    // Offset
			tagCalRatio                         = new int[] { 1660060047, 298842564, -2147448419, -1552929081 };    // Ratio
			tagCalMustUseARCal                  = new int[] { 1660060048, 298842564, -2147448419, -1552929081 };    // Must use A/R calibration
			tagCalApplied                       = new int[] { 1660060049, 298842564, -2147448419, -1552929081 };    // Calibration applied after data acquisition
			tagCalRecorded                      = new int[] { 1660060050, 298842564, -2147448419, -1552929081 };    // Calibration recorded instead of original ADC data
			// The high-high, low-low and dead-band trigger tags share one tail, apart from
			// tagTriggerHigh, tagTriggerLow and tagTriggerRate. Look these limits up individually.
			tagTriggerHighHigh                  = new int[] { 1527968817, 299106132, 1342204089, 1293888474 };    // Trigger high high limit
			tagTriggerHigh                      = new int[] { 1660060038, 298842564, -2147448419, -1552929081 };    // Transient and threshold high limit
			tagTriggerLow                       = new int[] { 1660060037, 298842564, -2147448419, -1552929081 };    // Threshold low limit
			tagTriggerLowLow                    = new int[] { 1527968816, 299106132, 1342204089, 1293888474 };    // Trigger low low limit
			tagTriggerDeadBand                  = new int[] { 1527968818, 299106132, 1342204089, 1293888474 };    // Trigger dead band
			tagTriggerRate                      = new int[] { 1660060039, 298842564, -2147448419, -1552929081 };    // Rate of change limit
			tagObservationName                  = new int[] { 1031303050, 298841966, -2147448419, -1552929081 };    // Descriptive name of this observation
			tagTimeCreate                       = new int[] { 1031303051, 298841966, -2147448419, -1552929081 };    // Date/Time the observation was configured
			tagTimeStart                        = new int[] { 1031303052, 298841966, -2147448419, -1552929081 };    // Date/Time of device arming
			tagTriggerMethodID                  = new int[] { 1031303053, 298841966, -2147448419, -1552929081 };    // Data capture trigger manner (manual/forced, automatic)
			tagTimeTriggered                    = new int[] { 1031303054, 298841966, -2147448419, -1552929081 };    // Time of trigger event
			tagChannelTriggerIdx                = new int[] { 1031303055, 298841966, -2147448419, -1552929081 };    // Trigger source channel
			tagObservationSerial                = new int[] { 1031303056, 298841966, -2147448419, -1552929081 };    // Data capture serial number
			tagObservationAggregationSerial     = new int[] { -1988917727, 298840515, -2147448419, -1552929081 };    // Grouping of monitors with simultaneous observation records
			tagDisturbanceCategoryID            = new int[] { -1265793641, 298841589, -2147448419, -1552929081 };    // Event category
			tagChannelInstances                 = new int[] { 1031303057, 298841966, -2147448419, -1552929081 };    // Observation results for channels
			tagCharactDisturbDirection          = new int[] { 262215872, 299027274, 637406131, 1612159691 };    // Default direction relative to monitoring device installation point
			tagCharactDisturbDirectionQuality   = new int[] { 262215873, 299027274, 637406131, 1612159691 };    // Quality of disturbance direction determination
			tagOneChannelInst                   = new int[] { 1031303058, 298841966, -2147448419, -1552929081 };    // Observation results for a channel
			tagCharactDuration                  = new int[] { 659018820, 298986448, 1610629806, 673593864 };    // Channel event duration
			tagSeriesInstances                  = new int[] { 1031303059, 298841966, -2147448419, -1552929081 };    // Results for series
			tagCharactMagnitude                 = new int[] { 659018819, 298986448, 1610629806, 673593864 };    // Channel event magnitude
			tagCharactFrequency                 = new int[] { 659018821, 298986448, 1610629806, 673593864 };    // Falling/Rising fundamental frequency
			tagChanTriggerModuleInfo            = new int[] { 262215879, 299027274, 637406131, 1612159691 };    // Add additional information that the other device may need in the cross channel tripped trigger
			// The existing comment calls this a GUID, but the value is still stored as four ints
			// like every other entry and is compared the same way.
			tagChanTriggerModuleName            = new int[] { 262215878, 299027274, 637406131, 1612159691 };    // GUID for the other device that caused this measurement.  Crosstrigger
			tagCrossTriggerDeviceName           = new int[] { 262215877, 299027274, 637406131, 1612159691 };    // Device name
			tagCrossTriggerChanIdx              = new int[] { 262215876, 299027274, 637406131, 1612159691 };    // Index of the channel from the other device that caused this measurement  Crosstrigger
			tagChanTriggerTypeID                = new int[] { 262215874, 299027274, 637406131, 1612159691 };    // Defines the types of triggers recognized by the channel
			tagChannelFrequency                 = new int[] { 659018818, 298986448, 1610629806, 673593864 };    // Measured channel frequency
			// This tag stands alone in its tail, so it matches no other entry except on all four
			// ints.
			tagChannelGroupID                   = new int[] { -116530664, 1290921595, 565220770, 1734857890 };    // Groud guid to identify the voltage and current group used for the disturbance related number
			tagOneSeriesInstance                = new int[] { 1031303060, 298841966, -2147448419, -1552929081 };    // Result for one series
			// Value reconstruction rule from the existing comments: stored series values exclude
			// base quantity, scale and offset. With scale 2 and offset 1, a stored 10 becomes 10 *
			// 2 + 1 = 21.
			tagSeriesBaseQuantity               = new int[] { 1031303061, 298841966, -2147448419, -1552929081 };    // Measured quantity times base quantity equals series value
			// Scale and offset must both be applied when reading. Applying only one gives a wrong
			// value; in the example 10 with scale 2 and offset 1 gives 20 or 11 instead of 21.
			tagSeriesScale                      = new int[] { 1031303062, 298841966, -2147448419, -1552929081 };    // Measured quantity times scale plus offset equals series value
			tagSeriesOffset                     = new int[] { 1031303063, 298841966, -2147448419, -1552929081 };    // Measured quantity times scale plus offset equals series value
		    // When this tag is absent the series uses the current channel, so a missing tag is not
		    // an error.
		    tagSeriesShareChannelIdx            = new int[] { -1988917729, 298840515, -2147448419, -1552929081 };    // Channel that the data is borrowed from.  When not present, use the current channel
        	// Absence likewise means the current series. A reader that sees only one of the two
        	// share tags combines it with the current channel or series for the other.
        	tagSeriesShareSeriesIdx             = new int[] { -1988917728, 298840515, -2147448419, -1552929081 };    // Series that the data is borrowed from.  When not present, use the current series
        	// Values stored under this tag are raw. Base quantity, scale and offset apply
        	// afterwards.
        	tagSeriesValues                     = new int[] { 1031303065, 298841966, -2147448419, -1552929081 };    // Measured quantity values, without base quantity, scale, or offset

			// The data source type identifiers follow, and their first ints run one after another.
			// A source type is found only by comparing the full array.
			ID_DS_TYPE_MEASURE                  = new int[] { -424339664, 298841927, -2147448419, -1552929081 };    // Source generated by instrument measurement
			ID_DS_TYPE_MANUAL                   = new int[] { -424339663, 298841927, -2147448419, -1552929081 };    // Source generated by manual entry of the parameters
			ID_DS_TYPE_SIMULATE                 = new int[] { -424339662, 298841927, -2147448419, -1552929081 };    // Source generated by simulated event
			ID_DS_TYPE_BENCHMARK                = new int[] { -424339661, 298841927, -2147448419, -1552929081 };    // Source generated by benchmark test data
			ID_DS_TYPE_DEBUG                    = new int[] { -424339660, 298841927, -2147448419, -1552929081 };    // Source generated by debug data captured by engineer

			// The vendor identifiers do not share one tail. Several vendors use identifiers with
			// different tails, so a vendor check must compare all four ints.
			ID_VENDOR_SATEC                     = new int[] { -489009023, 299073499, 1073756571, 674049029 };    // Satec
			ID_VENDOR_WPT                       = new int[] { -489009022, 299073499, 1073756571, 674049029 };    // Dranetz-BMI
			ID_VENDOR_NONE                      = new int[] { -424339711, 298841927, -2147448419, -1552929081 };    // None
			ID_VENDOR_BMI                       = new int[] { -424339710, 298841927, -2147448419, -1552929081 };    // BMI workbench
			ID_VENDOR_BPA                       = new int[] { -424339709, 298841927, -2147448419, -1552929081 };    // Bonneville Power Authority
			ID_VENDOR_CESI                      = new int[] { -424339708, 298841927, -2147448419, -1552929081 };    // CESI
			ID_VENDOR_COOPER                    = new int[] { -424339707, 298841927, -2147448419, -1552929081 };    // Cooper industries
			ID_VENDOR_DCG                       = new int[] { -424339706, 298841927, -2147448419, -1552929081 };    // DCG
			ID_VENDOR_DRANETZ                   = new int[] { -424339705, 298841927, -2147448419, -1552929081 };    // Dranetz
			ID_VENDOR_EDF                       = new int[] { -424339704, 298841927, -2147448419, -1552929081 };    // EDF
			ID_VENDOR_EPRI                      = new int[] { -424339703, 298841927, -2147448419, -1552929081 };    // EPRI
			ID_VENDOR_ELECTROTEK                = new int[] { -424339702, 298841927, -2147448419, -1552929081 };    // Electrotek
			ID_VENDOR_FLUKE                     = new int[] { -424339701, 298841927, -2147448419, -1552929081 };    // Fluke
			ID_VENDOR_HYDROQUEBEC               = new int[] { -424339700, 298841927, -2147448419, -1552929081 };    // Hydro Quebec
			ID_VENDOR_IEEE                      = new int[] { -424339699, 298841927, -2147448419, -1552929081 };    // IEEE
			ID_VENDOR_KREISSJOHNSON             = new int[] { -424339698, 298841927, -2147448419, -1552929081 };    // Kreisch Johnson
			ID_VENDOR_METROSONIC                = new int[] { -424339697, 298841927, -2147448419, -1552929081 };    // Metrosonic
			ID_VENDOR_PML                       = new int[] { -424339696, 298841927, -2147448419, -1552929081 };    // Power measurement
			ID_VENDOR_PSI                       = new int[] { -424339695, 298841927, -2147448419, -1552929081 };    // PSI
			ID_VENDOR_PTI                       = new int[] { -424339694, 298841927, -2147448419, -1552929081 };    // PTI
			ID_VENDOR_PUBLICDOMAIN              = new int[] { -424339693, 298841927, -2147448419, -1552929081 };    // Public domain
			ID_VENDOR_RPM                       = new int[] { -424339692, 298841927, -2147448419, -1552929081 };    // RPM
			ID_VENDOR_SQUAREDPOWERLOGIC         = new int[] { -424339691, 298841927, -2147448419, -1552929081 };    // Squared Power Logic
			ID_VENDOR_TELOG                     = new int[] { -424339690, 298841927, -2147448419, -1552929081 };    // Telog
	        ID_VENDOR_PMI                       = new int[] { 1620758208, 299145533, 1162130340, 21587 };    // Pacwill Metering, Inc
	        ID_VENDOR_METONE                    = new int[] { -1246373279, 299164385, -536815230, -1801424232 };    // MetOne
	        ID_VENDOR_TRINERGI                  = new int[] { 265659304, 299030330, 1162100396, 21587 };    // TrinerGY Inc
	        ID_VENDOR_GE                        = new int[] { 1375911168, 299181148, 1162130340, 21587 };    // GE
	        ID_VENDOR_LEM                       = new int[] { -2134595806, 299116566, 1073788042, 646801669 };    // LEM Instruments
	        ID_VENDOR_ACTL                      = new int[] { -2134595743, 299116566, 1073788042, 646801669 };    // ALTL
	        ID_VENDOR_ADVANTECH                 = new int[] { 1695520911, 1203255180, -875762246, -677735105 };    // Advantech
	        ID_VENDOR_ELCOM                     = new int[] { -135664784, 299265821, 536916892, 994382048 };    // Elcom Instruments
	        // The equipment IDs for the 5530 and 5540 share a tail with ID_VENDOR_SATEC and
	        // ID_VENDOR_WPT. Equipment and vendor identifiers can only be told apart by the full
	        // array.
	        ID_EQUIP_WPT_5530                   = new int[] { -489009021, 299073499, 1073756571, 674049029 };    // A8330 in 5530 mode
	        ID_EQUIP_WPT_5540                   = new int[] { -489009020, 299073499, 1073756571, 674049029 };    // A8330 in 5540 mode
	        ID_EQUIP_BMI_3100                   = new int[] { -239057024, 299061499, 1162100396, 21587 };    // Dranetz-BMI 3100eq power quality meter aka Opti-Power
	        // These equipment IDs continue the numeric run of the vendor identifiers above, so one
	        // list of values can hold both vendors and equipment. Check which list a field should
	        // come from.
	        ID_EQUIP_BMI_7100                   = new int[] { -424339689, 298841927, -2147448419, -1552929081 };    // Dranetz-BMI 7100 Series Real Time Disturbance Analyzer
	        ID_EQUIP_BMI_8010                   = new int[] { -424339688, 298841927, -2147448419, -1552929081 };    // Dranetz-BMI 8010 Power/Harmonics Analyzer
	        ID_EQUIP_BMI_8020                   = new int[] { -424339687, 298841927, -2147448419, -1552929081 };    // Dranetz-BMI 8020 Power Analyzer
	        ID_EQUIP_BMI_9010                   = new int[] { -424339686, 298841927, -2147448419, -1552929081 };    // Dranetz-BMI 9010 Flicker Meter
	        ID_EQUIP_COOPER_VHARM               = new int[] { -424339685, 298841927, -2147448419, -1552929081 };    // Cooper VHarm
	        ID_EQUIP_COOPER_VFLICKER            = new int[] { -424339684, 298841927, -2147448419, -1552929081 };    // Cooper VFlicker
	        ID_EQUIP_DCG_EMTP                   = new int[] { -424339683, 298841927, -2147448419, -1552929081 };    // DCG EMTP
	        ID_EQUIP_DRANETZ_656                = new int[] { -424339682, 298841927, -2147448419, -1552929081 };    // Dranetz 656
	        ID_EQUIP_DRANETZ_658                = new int[] { -424339681, 298841927, -2147448419, -1552929081 };    // Dranetz 658
	        ID_EQUIP_ETK_TESTPROGRAM            = new int[] { -424339679, 298841927, -2147448419, -1552929081 };    // ETK testprogram
	        // Declaration order and numeric order differ here: ID_EQUIP_DRANETZ_8000 has a lower
	        // first int than ID_EQUIP_ETK_TESTPROGRAM, which is assigned before it. Do not rely on
	        // order to walk the list.
	        ID_EQUIP_DRANETZ_8000               = new int[] { -424339680, 298841927, -2147448419, -1552929081 };    // Dranetz 8000
	        ID_EQUIP_ETK_PQDIFEDITOR            = new int[] { -424339678, 298841927, -2147448419, -1552929081 };    // ETK PQDIF editor
	        ID_EQUIP_ETK_PASS                   = new int[] { -424339677, 298841927, -2147448419, -1552929081 };    // ETK PASS
	        ID_EQUIP_ETK_SUPERHARM              = new int[] { -424339676, 298841927, -2147448419, -1552929081 };    // ETK SuperHarm
	        ID_EQUIP_ETK_SUPERTRAN              = new int[] { -424339675, 298841927, -2147448419, -1552929081 };    // ETK SuperTran
	        ID_EQUIP_ETK_TOP                    = new int[] { -424339674, 298841927, -2147448419, -1552929081 };    // ETK TOP
	        ID_EQUIP_ETK_PQVIEW                 = new int[] { -424339673, 298841927, -2147448419, -1552929081 };    // ETK PQview
	        ID_EQUIP_ETK_HARMONI                = new int[] { -424339672, 298841927, -2147448419, -1552929081 };    // ETK Harmoni
	        ID_EQUIP_FLUKE_CUR                  = new int[] { -424339671, 298841927, -2147448419, -1552929081 };    // Fluke current probes
	        // Same here: ID_EQUIP_IEEE_COMTRADE sorts after ID_EQUIP_FLUKE_F41 by first int.
	        ID_EQUIP_IEEE_COMTRADE              = new int[] { -424339669, 298841927, -2147448419, -1552929081 };    // IEEE Comtrade
	        ID_EQUIP_FLUKE_F41                  = new int[] { -424339670, 298841927, -2147448419, -1552929081 };    // Fluke F41
	        ID_EQUIP_PUBLIC_ATP                 = new int[] { -424339668, 298841927, -2147448419, -1552929081 };    // Public ATP format
	        ID_EQUIP_METROSONIC_M1              = new int[] { -424339667, 298841927, -2147448419, -1552929081 };    // Metrosonic M1
	        ID_EQUIP_SQD_SMS                    = new int[] { -424339666, 298841927, -2147448419, -1552929081 };    // SPL SMS
	        ID_EQUIP_TELOG_M1                   = new int[] { -424339665, 298841927, -2147448419, -1552929081 };    // Telog M1
        	ID_EQUIP_PML_3710                   = new int[] { 139929296, 298851776, -2147448419, -1552929081 };    // PML 3710
        	ID_EQUIP_PML_3720                   = new int[] { 139929297, 298851776, -2147448419, -1552929081 };    // PML 3720
        	ID_EQUIP_PML_3800                   = new int[] { 139929298, 298851776, -2147448419, -1552929081 };    // PML 3800
        	ID_EQUIP_PML_7300                   = new int[] { 139929299, 298851776, -2147448419, -1552929081 };    // PML 7300
        	ID_EQUIP_PML_7700                   = new int[] { 139929300, 298851776, -2147448419, -1552929081 };    // PML 7700
        	ID_EQUIP_PML_VIP                    = new int[] { 139929301, 298851776, -2147448419, -1552929081 };    // PML VIP database
        	ID_EQUIP_PML_LOGSERVER              = new int[] { 139929302, 298851776, -2147448419, -1552929081 };    // PML Log server database
	        ID_EQUIP_METONE_ELT15               = new int[] { -1246373278, 299164385, -536815230, -1801424232 };    // MetOne ELT-15 Flicker meter
	        ID_EQUIP_PMI_SCANNER                = new int[] { 1620758209, 299145533, 1162130340, 21587 };    // Pacwill scanner
	        ID_EQUIP_ADVANTECH_ADAM4017         = new int[] { -1833461893, 1197870082, 937283477, 397717148 };    // Advantech ADAM 4017
	        ID_EQUIP_ETK_DSS                    = new int[] { -750273946, 299164492, -536815230, -1801424232 };    // ETK DSS for Voltage Quality
	        ID_EQUIP_ADVANTECH_ADAM4018         = new int[] { 805836062, 1141187351, -1276666203, -1452865870 };    // Advantech ADAM 4018
	        ID_EQUIP_ADVANTECH_ADAM4018M        = new int[] { 974845959, 1173885767, -2114688362, -1910460730 };    // Advantech ADAM 4018M
	        ID_EQUIP_ADVANTECH_ADAM4052         = new int[] { -1950727829, 1175889900, -27684981, 1026705879 };    // Advantech ADAM 4052
	        ID_EQUIP_BMI_8800                   = new int[] { -411231615, 299176501, 268472483, -867265884 };    // Dranetz-BMI 8800
	        ID_EQUIP_TRINERGI_PQM               = new int[] { 265659306, 299030330, 1162100396, 21587 };    // TrinerGY PQM
	        ID_EQUIP_MEDCAL                     = new int[] { -205545311, 299035527, 1162100396, 21587 };    // Dranetz-BMI MEDCAL
	        ID_EQUIP_GE_KV                      = new int[] { 1375911169, 299181148, 1162130340, 21587 };    // GE.KV v.24
	        ID_EQUIP_GE_KV2                     = new int[] { 1375911171, 299181148, 1162130340, 21587 };    // GE.KV v.26
	        ID_EQUIP_ACUMENTRICS_CONTROL        = new int[] { 1375911172, 299181148, 1162130340, 21587 };    // Acumentrics UPS Control System
	        ID_EQUIP_ETK_TEXTPQDIF              = new int[] { 1375911173, 299181148, 1162130340, 21587 };    // ETK text pqdif
	        ID_EQUIP_ETK_PQWEB                  = new int[] { 1375911174, 299181148, 1162130340, 21587 };    // ETK PQWeb
	        ID_EQUIP_QWAVE_POWER_DISTRIBUTION   = new int[] { -2134595805, 299116566, 1073788042, 646801669 };    // QwaveReader Power-Distribution
	        ID_EQUIP_QWAVE_POWER_TRANSMISSION   = new int[] { -2134595803, 299116566, 1073788042, 646801669 };    // QwaveReader Power-Transmission
	        ID_EQUIP_QWAVE_MICRO                = new int[] { -2134595801, 299116566, 1073788042, 646801669 };    // QwaveReader MICRO series
	        ID_EQUIP_QWAVE_TWIN                 = new int[] { -2134595800, 299116566, 1073788042, 646801669 };    // QwaveReader TWIN series
	        ID_EQUIP_QWAVE_PREMIUM              = new int[] { -2134595799, 299116566, 1073788042, 646801669 };    // QwaveReader PREMIUM series
	        ID_EQUIP_QWAVE_LIGHT                = new int[] { -2134595798, 299116566, 1073788042, 646801669 };    // QwaveReader LIGHT series
	        ID_EQUIP_QWAVE_NOMAD                = new int[] { -2134595797, 299116566, 1073788042, 646801669 };    // QwaveReader NOMAD series
	        ID_EQUIP_EWON_4000                  = new int[] { -2134595742, 299116566, 1073788042, 646801669 };    // EWON-4000
	        ID_EQUIP_QUALIMETRE                 = new int[] { -2134595740, 299116566, 1073788042, 646801669 };    // Qualimetre
	        // From here most equipment entries have four unrelated ints, with no shared tail. Each
	        // value has to be copied exactly.
	        ID_EQUIP_LEM_ANALYST3Q              = new int[] { -714617999, 1106164928, -2060088178, 1442206485 };   // LEM Instruments Analyst 3Q
	        ID_EQUIP_LEM_ANALYST1Q              = new int[] { 1199491899, 1226150271, -1029269073, 1686618522 };   // LEM Instruments Analyst 1Q
	        ID_EQUIP_LEM_ANALYST2050            = new int[] { -1736913749, 1286383682, 1198329749, -536913119 };   // LEM Instruments Analyst 2050
	        ID_EQUIP_LEM_ANALYST2060            = new int[] { 824471970, 1226618246, 97147525, 545167941 };   // LEM Instruments Analyst 2060
	        ID_EQUIP_LEM_MIDGET200              = new int[] { -2075527495, 1084690676, 868139937, 578075022 };   // LEM Instruments Analyst
	        ID_EQUIP_LEM_MBX300                 = new int[] { -732459679, 1108926251, -245452377, -91898967 };   // LEM Instruments MBX300
	        ID_EQUIP_LEM_MBX800                 = new int[] { 471119226, 1207679525, -446694776, 1788791246 };   // LEM Instruments MBX800
	        ID_EQUIP_LEM_MBX601                 = new int[] { 524081787, 1076899041, -723283805, -770353508 };   // LEM Instruments MBX601
	        ID_EQUIP_LEM_MBX602                 = new int[] { 1242920790, 1115373898, 1985295001, 133682446 };   // LEM Instruments MBX602
	        ID_EQUIP_LEM_MBX603                 = new int[] { -139171973, 1169535607, -1285574998, -1867300461 };   // LEM Instruments MBX603
	        ID_EQUIP_LEM_MBX686                 = new int[] { 1073758822, 1234282872, -842934626, -178581645 };   // LEM Instruments MBX686
	        ID_EQUIP_LEM_PERMA701               = new int[] { -1693581923, 1100862697, -826208070, -1819291674 };   // LEM Instruments Perma701
	        ID_EQUIP_LEM_PERMA702               = new int[] { 2136826540, 1074765739, -202368331, -1430970476 };   // LEM Instruments Perma702
	        ID_EQUIP_LEM_PERMA705               = new int[] { -664802660, 1173034197, 970989443, -668268173 };   // LEM Instruments Perma705
	        ID_EQUIP_LEM_PERMA706               = new int[] { 383171580, 1290799962, -1555509375, 1342135824 };   // LEM Instruments Perma706
	        ID_EQUIP_LEM_QWAVEMICRO             = new int[] { -533197230, 1134608901, -76090209, 929003222 };   // LEM Instruments QWAVEMICRO
	        ID_EQUIP_LEM_QWAVENOMAD             = new int[] { 375329885, 1167167683, -1322018155, -1950362623 };   // LEM Instruments QWAVE NOMAD
	        ID_EQUIP_LEM_QWAVELIGHT             = new int[] { 1368968889, 1134316366, -1943945055, -1670759018 };   // LEM Instruments QWAVE LIGHT
	        ID_EQUIP_LEM_QWAVETWIN              = new int[] { 1738811949, 1109571633, -36348288, 1178263019 };   // LEM Instruments QWAVE TWIN
	        ID_EQUIP_LEM_QWAVEPOWER_DISTRIBUTION= new int[] { 604094280, 1189911986, -312615252, 1323640286 };   // LEM Instruments QWAVE DISTRIBUTION
	        ID_EQUIP_LEM_QWAVEPREMIUM           = new int[] { 1801493033, 1293699684, -271916122, -1604912492 };   // LEM Instruments QWAVE PREMIUM
	        ID_EQUIP_LEM_QWAVEPOWER_TRANSPORT   = new int[] { -733860117, 1269412301, 341690535, 403043357 };   // LEM Instruments QWAVE TRANSMISSION
	        ID_EQUIP_LEM_TOPASLT                = new int[] { -1673115590, 1298551838, 1140396188, -1976238933 };   // LEM Instruments Topas
	        ID_EQUIP_LEM_TOPAS1000              = new int[] { 1167820308, 1224435492, 1240585397, -178123539 };   // LEM Instruments Topas 1000
	        ID_EQUIP_LEM_TOPAS1019              = new int[] { 2064728203, 1081908524, 1149871492, -119793662 };   // LEM Instruments Topas 1019
	        ID_EQUIP_LEM_TOPAS1020              = new int[] { -773916803, 1213110543, -1829280095, 1269198865 };   // LEM Instruments Topas 1020
	        ID_EQUIP_LEM_TOPAS1040              = new int[] { -741597726, 1265528427, -703557459, -1567662248 };   // LEM Instruments Topas 1040
	        ID_EQUIP_LEM_BEN5000                = new int[] { -1492241743, 1162030874, -1535605594, -1154171211 };   // LEM Instruments BEN5000
	        ID_EQUIP_LEM_BEN6000                = new int[] { 94683573, 1206281857, -1584569185, 854383397 };   // LEM Instruments BEN6000
	        ID_EQUIP_LEM_EWAVE                  = new int[] { -462847531, 1210216589, -1224889705, -231064585 };   // LEM Instruments eWave
	        ID_EQUIP_LEM_EWON4000               = new int[] { -725579428, 1233255752, 1889434777, 117116632 };   // LEM Instruments
	        ID_EQUIP_WPT_5510                   = new int[] { 1965584862, 1296303491, -87707991, -1404829220 };   // WPT 5510
	        ID_EQUIP_WPT_5520                   = new int[] { 192074377, 1085830725, -826052972, 936188751 };   // WPT 5520
	        ID_EQUIP_WPT_5530T                  = new int[] { -1886852450, 1164513287, 1869957035, -316462551 };   // WPT 5530T
	        ID_EQUIP_WPT_5560                   = new int[] { 1608106239, 1102398514, 848993946, 99626170 };   // WPT 5560
	        ID_EQUIP_WPT_5590                   = new int[] { 677500362, 1246831532, -1924554587, -584704602 };   // WPT 5590
	        ID_EQUIP_ETK_NODECENTER             = new int[] { -986807200, 1327126708, -899061372, -241176769 };   // ETK Node Center
	        ID_EQUIP_WPT_DRANVIEW               = new int[] { 148470433, 299243289, 1162130340, 21587 };   // DranView
	        ID_EQUIP_ADVANTECH_ADAM5017         = new int[] { 793126460, 1192727212, 396757130, 301396861 };   // Advantech ADAM-5017
	        ID_EQUIP_ADVANTECH_ADAM5018         = new int[] { -869453241, 1303838309, 173016706, -1306847965 };   // Advantech ADAM-5018
	        ID_EQUIP_ADVANTECH_ADAM5080         = new int[] { 1815590460, 1267066736, 960967357, 1184426966 };   // Advantech ADAM-5080
	        ID_EQUIP_ADVANTECH_ADAM5052         = new int[] { -383377922, 1206074692, 154875564, -628315521 };   // Advantech ADAM-5052
	        ID_EQUIP_ADVANTECH_ADAM4050         = new int[] { -1844312467, 1199499877, -1595632193, -836408058 };   // Advantech ADAM-4050
	        ID_EQUIP_ADVANTECH_ADAM4053         = new int[] { -601245633, 1291042494, -603915341, -647142813 };   // Advantech ADAM-4053
	        ID_EQUIP_ADVANTECH_ADAM4080         = new int[] { 1694253766, 1177762960, 1613553561, 1917526360 };   // Advantech ADAM-4080
	        ID_EQUIP_ADVANTECH_ADAM5050         = new int[] { -917462301, 1141668405, -161259386, 421893905 };   // Advantech ADAM-5050
	        ID_EQUIP_ADVANTECH_ADAM5051         = new int[] { -923196620, 1213638299, 619467698, -700984975 };   // Advantech ADAM-5051
	        ID_EQUIP_ELCOM_BK550                = new int[] { -197653920, 299265821, 536916892, 994382048 };   // ELCOM BK550
	        // The instrument type identifiers mostly continue the data source and vendor run.
	        // ID_INSTR_TYPE_SA uses a different tail.
	        ID_INSTR_TYPE_SCOPE                 = new int[] { -424339659, 298841927, -2147448419, -1552929081 };    // Oscilloscope
	        ID_INSTR_TYPE_FR                    = new int[] { -424339658, 298841927, -2147448419, -1552929081 };    // Fault Recorder
	        ID_INSTR_TYPE_PQM                   = new int[] { -424339657, 298841927, -2147448419, -1552929081 };    // Power Quality Monitor
	        ID_INSTR_TYPE_VR                    = new int[] { -424339656, 298841927, -2147448419, -1552929081 };    // Voltage Recorder
	        ID_INSTR_TYPE_SA                    = new int[] { -963581839, 298841941, -2147448419, -1552929081 };    // Spectrum Analyser
	        // The first ints of the quantity type identifiers are not in declaration order; PHASOR
	        // sorts before VALUELOG. Match by full array only.
	        ID_QT_WAVEFORM                      = new int[] { 1744220032, 298841939, -2147448419, -1552929081 };    // Time series voltage or current waveforms
	        ID_QT_VALUELOG                      = new int[] { 1744220034, 298841939, -2147448419, -1552929081 };    // Continuous Monitoring Results
	        ID_QT_PHASOR                        = new int[] { 1744220033, 298841939, -2147448419, -1552929081 };    // Power flow results
	        ID_QT_RESPONSE                      = new int[] { 1744220037, 298841939, -2147448419, -1552929081 };    // Frequency response curves
	        ID_QT_FLASH                         = new int[] { 1744220035, 298841939, -2147448419, -1552929081 };    // Flicker Meter Results
	        // ID_QT_HISTOGRAM and ID_QT_HISTOGRAM3D carry the same comment but different values.
	        // They stay distinct identifiers.
	        ID_QT_HISTOGRAM                     = new int[] { 1744220039, 298841939, -2147448419, -1552929081 };    // Histogram
	        ID_QT_HISTOGRAM3D                   = new int[] { 1744220040, 298841939, -2147448419, -1552929081 };    // Histogram
	        ID_QT_CPF                           = new int[] { 1744220041, 298841939, -2147448419, -1552929081 };    // Contributable Power Flow
	        ID_QT_XY                            = new int[] { 1744220042, 298841939, -2147448419, -1552929081 };    // X/Y data format used for curves
	        ID_QT_MAGDUR                        = new int[] { 1744220043, 298841939, -2147448419, -1552929081 };    // Magnitude-Duration summation
	        ID_QT_XYZ                           = new int[] { 1744220044, 298841939, -2147448419, -1552929081 };    // X/Y/Z data format
	        ID_QT_MAGDURTIME                    = new int[] { 1744220045, 298841939, -2147448419, -1552929081 };    // Magnitude-Duration by time summation
	        ID_QT_MAGDURCOUNT                   = new int[] { 1744220046, 298841939, -2147448419, -1552929081 };    // Magnitude-Duration by count summation
			// The disturbance categories form a hierarchy in meaning, but their values do not.
			// General categories sit in one numeric run and subcategories in another, so a parent
			// cannot be computed from a child's value.
			ID_DISTURB_1159_NONE                = new int[] { 1744220047, 298841939, -2147448419, -1552929081 };    // No disturbance
			ID_DISTURB_1159_TRANSIENT           = new int[] { 1744220048, 298841939, -2147448419, -1552929081 };    // Transient disturbance, general
			// The subcategory run skips values, for example between NANO and MICRO. The run is not
			// contiguous and cannot be iterated by incrementing the first int.
			ID_DISTURB_1159_TRANSIENT_IMPULSIVE = new int[] { -581505184, 299007709, 1610615475, -1814984297 };    // Impulsive transient disturbance, general
            ID_DISTURB_1159_TRANSIENT_IMPULSIVE_NANO = new int[] { -581505183, 299007709, 1610615475, -1814984297 };    // Nanosecond - impulsive transient disturbance
            ID_DISTURB_1159_TRANSIENT_IMPULSIVE_MICRO= new int[] { -581505181, 299007709, 1610615475, -1814984297 };    // Microsecond - impulsive transient disturbance
            ID_DISTURB_1159_TRANSIENT_IMPULSIVE_MILLI= new int[] { -581505180, 299007709, 1610615475, -1814984297 };    // Millisecond - impulsive transient disturbance
            ID_DISTURB_1159_TRANSIENT_OSCILLATORY = new int[] { -581505179, 299007709, 1610615475, -1814984297 };    // Oscillatory transient disturbance, general
            ID_DISTURB_1159_TRANSIENT_OSCILLATORY_LOWFREQ = new int[] { -581505178, 299007709, 1610615475, -1814984297 };    // Low frequency oscillatory transient disturbance
            ID_DISTURB_1159_TRANSIENT_OSCILLATORY_MEDFREQ = new int[] { -581505177, 299007709, 1610615475, -1814984297 };    // Medium frequency oscillatory transient disturbance
            ID_DISTURB_1159_TRANSIENT_OSCILLATORY_HIGHFREQ = new int[] { -581505176, 299007709, 1610615475, -1814984297 };    // High frequency oscillatory transient disturbance
			ID_DISTURB_1159_SHORTDUR            = new int[] { 1744220049, 298841939, -2147448419, -1552929081 };    // Short duration variation
            ID_DISTURB_1159_SHORTDUR_INSTANT    = new int[] { -581505175, 299007709, 1610615475, -1814984297 };    // Instantaneous short duration variation
            ID_DISTURB_1159_SHORTDUR_INSTANT_SAG= new int[] { -581505174, 299007709, 1610615475, -1814984297 };    // Sag - instantaneous short duration variation
            ID_DISTURB_1159_SHORTDUR_INSTANT_SWELL = new int[] { -581505173, 299007709, 1610615475, -1814984297 };    // Swell - instantaneous short duration variation
            ID_DISTURB_1159_SHORTDUR_MOMENT     = new int[] { -581505172, 299007709, 1610615475, -1814984297 };    // Momentary short duration variation
            ID_DISTURB_1159_SHORTDUR_MOMENT_INTERRUPT = new int[] { -581505171, 299007709, 1610615475, -1814984297 };    // Interruption - momentary short duration variation
            ID_DISTURB_1159_SHORTDUR_MOMENT_SAG = new int[] { -581505170, 299007709, 1610615475, -1814984297 };    // Sag - momentary short duration variation
            ID_DISTURB_1159_SHORTDUR_MOMENT_SWELL = new int[] { -581505169, 299007709, 1610615475, -1814984297 };    // Swell - momentary short duration variation
            ID_DISTURB_1159_SHORTDUR_TEMP       = new int[] { -581505168, 299007709, 1610615475, -1814984297 };    // Temporary short duration variation
            ID_DISTURB_1159_SHORTDUR_TEMP_INTERRUPT = new int[] { -581505167, 299007709, 1610615475, -1814984297 };    // Interruption - temporary short duration variation
            ID_DISTURB_1159_SHORTDUR_TEMP_SAG   = new int[] { -581505166, 299007709, 1610615475, -1814984297 };    // Sag - temporary short duration variation
            ID_DISTURB_1159_SHORTDUR_TEMP_SWELL = new int[] { -581505165, 299007709, 1610615475, -1814984297 };    // Swell - temporary short duration variation
	        // The name ID_DISTURB_1159_intDUR is kept as it stands. Code that finds these fields
	        // by name depends on this exact spelling.
	        ID_DISTURB_1159_intDUR              = new int[] { 1744220050, 298841939, -2147448419, -1552929081 };    // Sustained Interuption
            ID_DISTURB_1159_intDUR_INTERRUPT    = new int[] { -581505164, 299007709, 1610615475, -1814984297 };    // Sustained interruption
            ID_DISTURB_1159_intDUR_SAG          = new int[] { -581505163, 299007709, 1610615475, -1814984297 };    // Undervoltage - sustained interruption
            ID_DISTURB_1159_intDUR_SWELL        = new int[] { -581505162, 299007709, 1610615475, -1814984297 };    // Overvoltage - sustained interruption
            ID_DISTURB_1159_IMBALANCE           = new int[] { -581505161, 299007709, 1610615475, -1814984297 };    // Voltage Imbalance
            // The first int of POWERFREQVARIATION jumps ahead of the waveform distortion
            // subcategories declared after it. Numeric order is unrelated to grouping.
            ID_DISTURB_1159_POWERFREQVARIATION  = new int[] { -581505154, 299007709, 1610615475, -1814984297 };    // Power Freq Variation
			ID_DISTURB_1159_VOLTAGEFLUCTUATION  = new int[] { 1744220051, 298841939, -2147448419, -1552929081 };    // Voltage Fluctuation
			ID_DISTURB_1159_WAVEDISTORT         = new int[] { 1744220052, 298841939, -2147448419, -1552929081 };    // Waveform distortion
            ID_DISTURB_1159_WAVEDISTORT_DCOFFSET= new int[] { -581505160, 299007709, 1610615475, -1814984297 };    // DC Offset
            ID_DISTURB_1159_WAVEDISTORT_HARMONIC= new int[] { -581505159, 299007709, 1610615475, -1814984297 };    // Harmonics
            ID_DISTURB_1159_WAVEDISTORT_INTERHARMONIC = new int[] { -581505158, 299007709, 1610615475, -1814984297 };    // Interharmonics
            // Notching and noise belong to the general category run, not the subcategory run used
            // by DC offset, harmonics and interharmonics.
            ID_DISTURB_1159_WAVEDISTORT_NOTCHING= new int[] { 1744220053, 298841939, -2147448419, -1552929081 };    // Notching
            ID_DISTURB_1159_WAVEDISTORT_NOISE   = new int[] { 1744220054, 298841939, -2147448419, -1552929081 };    // Noise
			// The series value type identifiers mix several tails. VAL, MIN, MAX, AVG and INST
			// share one run, TIME and the disturbance mapping axes share another, and the phase
			// angle statistics use a third.
			ID_SERIES_VALUE_TYPE_VAL            = new int[] { 1744220055, 298841939, -2147448419, -1552929081 };    // Instantaneous data point
			ID_SERIES_VALUE_TYPE_TIME           = new int[] { -963581854, 298841941, -2147448419, -1552929081 };    // Time data
			ID_SERIES_VALUE_TYPE_MIN            = new int[] { 1744220056, 298841939, -2147448419, -1552929081 };    // Minimum value in duration
			ID_SERIES_VALUE_TYPE_MAX            = new int[] { 1744220057, 298841939, -2147448419, -1552929081 };    // Maximum value in duration
			ID_SERIES_VALUE_TYPE_AVG            = new int[] { 1744220058, 298841939, -2147448419, -1552929081 };    // Average value in duration
			ID_SERIES_VALUE_TYPE_INST           = new int[] { 1744220059, 298841939, -2147448419, -1552929081 };    // Instantaneous value in duration
			ID_SERIES_VALUE_TYPE_PHASEANGLE     = new int[] { 1031303069, 298841966, -2147448419, -1552929081 };    // Phase Angle
			ID_SERIES_VALUE_TYPE_PHASEANGLE_MIN = new int[] { -596237504, 298990678, 1610630318, 673593864 };    // Minimum Phase Angle
			ID_SERIES_VALUE_TYPE_PHASEANGLE_MAX = new int[] { -596237503, 298990678, 1610630318, 673593864 };    // Maximum Phase Angle
			ID_SERIES_VALUE_TYPE_PHASEANGLE_AVG = new int[] { -596237502, 298990678, 1610630318, 673593864 };    // Average Phase Angle
	        ID_SERIES_VALUE_TYPE_AREA           = new int[] { -947757856, 299076302, 1342189497, 1293888474 };    // Energy Area
			// LATITUDE, DURATION and intITUDE are out of numeric order, and the field names are
			// kept as written.
			ID_SERIES_VALUE_TYPE_LATITUDE       = new int[] { -963581852, 298841941, -2147448419, -1552929081 };    // Time/Amplitude axis of disturbance mapping
			ID_SERIES_VALUE_TYPE_DURATION       = new int[] { -963581853, 298841941, -2147448419, -1552929081 };    // Duration axis of disturbance mapping
			ID_SERIES_VALUE_TYPE_intITUDE       = new int[] { -963581851, 298841941, -2147448419, -1552929081 };    // Magnitude axis of disturbance mapping
			ID_SERIES_VALUE_TYPE_POLARITY       = new int[] { -963581850, 298841941, -2147448419, -1552929081 };    // Polarity
			ID_SERIES_VALUE_TYPE_ELLIPSE        = new int[] { -963581849, 298841941, -2147448419, -1552929081 };    // Ellipse definition
			ID_SERIES_VALUE_TYPE_BINID          = new int[] { -963581847, 298841941, -2147448419, -1552929081 };    // Bin ID
			ID_SERIES_VALUE_TYPE_BINHIGH        = new int[] { -963581846, 298841941, -2147448419, -1552929081 };    // Bin high limit
			ID_SERIES_VALUE_TYPE_BINLOW         = new int[] { -963581845, 298841941, -2147448419, -1552929081 };    // Bin low limit
			ID_SERIES_VALUE_TYPE_XBINHIGH       = new int[] { -963581844, 298841941, -2147448419, -1552929081 };    // X bin high limit
			ID_SERIES_VALUE_TYPE_XBINLOW        = new int[] { -963581843, 298841941, -2147448419, -1552929081 };    // X bin low limit
			ID_SERIES_VALUE_TYPE_YBINHIGH       = new int[] { -963581842, 298841941, -2147448419, -1552929081 };    // Y bin high limit
			ID_SERIES_VALUE_TYPE_YBINLOW        = new int[] { -963581841, 298841941, -2147448419, -1552929081 };    // Y bin low limit
			ID_SERIES_VALUE_TYPE_COUNT          = new int[] { -963581840, 298841941, -2147448419, -1552929081 };    // Histogram value
			ID_SERIES_VALUE_TYPE_TRANSITION     = new int[] { 1399439968, 299025223, 268451730, -1316738229 };    // Series Transitions
            ID_SERIES_VALUE_TYPE_PROB           = new int[] { 1734593649, 299112406, 536878239, 599253112 };    // Statistical values
            ID_SERIES_VALUE_TYPE_INTERVAL       = new int[] { 1927817792, 299185004, 1162130340, 21587 };    // Statistical average of an interval
            ID_SERIES_VALUE_TYPE_STATUS         = new int[] { -1205117822, 299193799, 1162130340, 21587 };    // Statistical status indicator
            // The percentile value types change tail after P90: P95 and P99 continue a different
            // run. A range check over P1 to P99 by first int would not work.
            ID_SERIES_VALUE_TYPE_P1             = new int[] { 1744220060, 298841939, -2147448419, -1552929081 };    // 1% probability
            ID_SERIES_VALUE_TYPE_P5             = new int[] { 1744220061, 298841939, -2147448419, -1552929081 };    // 5% probability
            ID_SERIES_VALUE_TYPE_P10            = new int[] { 1744220062, 298841939, -2147448419, -1552929081 };    // 10% probability
            ID_SERIES_VALUE_TYPE_P90            = new int[] { 1744220063, 298841939, -2147448419, -1552929081 };    // 90% probability
            ID_SERIES_VALUE_TYPE_P95            = new int[] { -963581856, 298841941, -2147448419, -1552929081 };    // 95% probability
            ID_SERIES_VALUE_TYPE_P99            = new int[] { -963581855, 298841941, -2147448419, -1552929081 };    // 99% probability
			ID_SERIES_VALUE_TYPE_FREQUENCY      = new int[] { -963581848, 298841941, -2147448419, -1552929081 };    // Frequency
			
			// The quantity characteristic identifiers fall into several tail groups. NONE is one
			// of them and must be compared like any other value.
			ID_QC_NONE                          = new int[] { -1498211617, 298955857, 1610618798, 673593864 };    // None
			ID_QC_INSTANTANEOUS                 = new int[] { -1498211619, 298955857, 1610618798, 673593864 };    // Channel waveform data type
			// The first ints in this group are not in declaration order. SPECTRA, PEAK, RMS and
			// HRMS are scattered, so match on the full array only.
			ID_QC_SPECTRA                       = new int[] { -1498211607, 298955857, 1610618798, 673593864 };    // Spectrum quantity data type 
			ID_QC_PEAK                          = new int[] { -1498211614, 298955857, 1610618798, 673593864 };    // Peak data type
			ID_QC_RMS                           = new int[] { -1498211611, 298955857, 1610618798, 673593864 };    // Root-mean-square (RMS) statistical value
			ID_QC_HRMS                          = new int[] { -1498211620, 298955857, 1610618798, 673593864 };    // Half Cycle RMS
			ID_QC_FREQUENCY                     = new int[] { 133130415, 299016181, 1610615731, -2089700600 };    // Frequency measurement
			ID_QC_TOTAL_THD                     = new int[] { -1498211604, 298955857, 1610618798, 673593864 };    // Total harmonic distortion
			ID_QC_EVEN_THD                      = new int[] { -1498211628, 298955857, 1610618798, 673593864 };    // Even distortion
			ID_QC_ODD_THD                       = new int[] { -1498211616, 298955857, 1610618798, 673593864 };    // Odd distortion
			ID_QC_CREST_FACTOR                  = new int[] { -1498211630, 298955857, 1610618798, 673593864 };    // Crest factor
			ID_QC_FORM_FACTOR                   = new int[] { -1498211621, 298955857, 1610618798, 673593864 };    // Form factor
			ID_QC_ARITH_SUM                     = new int[] { -1498211632, 298955857, 1610618798, 673593864 };    // Arithmetic sum
			ID_QC_S0S1                          = new int[] { -1498211609, 298955857, 1610618798, 673593864 };    // S0S1 power
			ID_QC_S2S1                          = new int[] { -1498211608, 298955857, 1610618798, 673593864 };    // S2S1 power
			ID_QC_SPOS                          = new int[] { -1498211606, 298955857, 1610618798, 673593864 };    // S+ power
			// S- and S0 use a different tail from S+, even though they belong to the same power
			// family.
			ID_QC_SNEG                          = new int[] { -686142575, 299121810, 536882335, 599253112 };    // S- power
			ID_QC_SZERO                         = new int[] { -686142574, 299121810, 536882335, 599253112 };    // S0 power
			ID_QC_AVG_IMBAL                     = new int[] { -1498211631, 298955857, 1610618798, 673593864 };    // Average imbalance
			// The RMS-windowed distortion variants share a tail with each other, not with the
			// plain THD entries above.
			ID_QC_TOTAL_THD_RMS                 = new int[] { -204335392, 299182757, 1162130340, 21587 };    // Total harmonic distortion over specified number of cycles
			ID_QC_ODD_THD_RMS                   = new int[] { -204335391, 299182757, 1162130340, 21587 };    // Odd distortion over specified number of cycles
			ID_QC_EVEN_THD_RMS                  = new int[] { -204335390, 299182757, 1162130340, 21587 };    // Even distortion over specified number of cycles
			ID_QC_TID                           = new int[] { -204335389, 299182757, 1162130340, 21587 };    // Telephone influence factor
			ID_QC_TID_RMS                       = new int[] { -204335388, 299182757, 1162130340, 21587 };    // Telephone influence factor over specified number of cycles
			ID_QC_IHRMS                         = new int[] { -204335387, 299182757, 1162130340, 21587 };    // Interval half-cycle RMS
			ID_QC_SPECTRA_HGROUP                = new int[] { 1404988328, 1163593609, 316315034, -1478655098 };    // Harmonic spectrum parameter group
			ID_QC_SPECTRA_IGROUP                = new int[] { 1582424070, 1281268885, -1468231801, 237636988 };    // Interharmonic spectrum parameter group
			// ID_QC_TIF and ID_QC_TID carry the same description but different values. Both are
			// distinct identifiers and neither stands in for the other.
			ID_QC_TIF                           = new int[] { -1498211605, 298955857, 1610618798, 673593864 };    // Telephone influence factor
			ID_QC_FLKR_MAG_AVG                  = new int[] { -1498211626, 298955857, 1610618798, 673593864 };    // Flicker magnitude average
			ID_QC_FLKR_MAX_DVV                  = new int[] { -1498211624, 298955857, 1610618798, 673593864 };    // Maximum dVV flicker
			ID_QC_FLKR_FREQ_MAX                 = new int[] { -1498211627, 298955857, 1610618798, 673593864 };    // Flicker frequency at maximum magnitude
			ID_QC_FLKR_MAG_MAX                  = new int[] { -1498211625, 298955857, 1610618798, 673593864 };    // Flicker maximum magnitude
			ID_QC_FLKR_WGT_AVG                  = new int[] { -1498211622, 298955857, 1610618798, 673593864 };    // Flicker weighted average
			ID_QC_FLKR_SPECTRUM                 = new int[] { -1498211623, 298955857, 1610618798, 673593864 };    // Flicker spectrum
			ID_QC_FLKR_PST                      = new int[] { 1364980512, 299135434, 1162130340, 21587 };    // Flicker Pst
			ID_QC_FLKR_PLT                      = new int[] { 1364980513, 299135434, 1162130340, 21587 };    // Flicker Plt
			ID_QC_TIF_RMS                       = new int[] { -204335386, 299182757, 1162130340, 21587 };    // Telephone influence factor over specified number of cycles
			ID_QC_FLKR_PLTSLIDE                 = new int[] { 576187397, 1191773930, 801460, 1247104339 };    // Flicker Plt slide
			ID_QC_FLKR_PILPF                    = new int[] { 1298743020, 1160863005, 997800601, 1036408403 };    // Flicker PI LPF
			ID_QC_FLKR_PIMAX                    = new int[] { 309192220, 1293313681, 1212604303, -1807300053 };    // Flicker PI MAX
			ID_QC_FLKR_PIROOT                   = new int[] { -530205151, 1167654875, 156053651, -1232586443 };    // Flicker root PI
			ID_QC_FLKR_PIROOTLPF                = new int[] { 2098328195, 1314397415, 75100298, -1481075833 };    // Flicker root PI LPF
	        ID_QC_IT                            = new int[] { -1498211618, 298955857, 1610618798, 673593864 };    // Inductive influence factor
	        // The demand identifiers use two tails. Plain demand entries continue the run started
	        // at ID_QC_FREQUENCY; predicted and co-demand entries use another.
	        ID_QC_RMS_DEMAND                    = new int[] { 133130400, 299016181, 1610615731, -2089700600 };    // RMS electricity average demand for a measurement interval and specified number of cycles
	        ID_QC_ANSI_TDF                      = new int[] { -2021209584, 299077907, 1342189753, 1293888474 };    // ANSI telephone decay factor
	        ID_QC_K_FACTOR                      = new int[] { -2021209583, 299077907, 1342189753, 1293888474 };    // K-Factor
	        ID_QC_TDD                           = new int[] { -204335385, 299182757, 1162130340, 21587 };    // Total demand distortion
	        ID_QC_RMS_PEAK_DEMAND               = new int[] { 1927817796, 299185004, 1162130340, 21587 };    // RMS average peak demand for a measurement interval and specified number of cycles
	        ID_QC_P                             = new int[] { -1498211615, 298955857, 1610618798, 673593864 };    // Real (active) power
	        ID_QC_Q                             = new int[] { -1498211612, 298955857, 1610618798, 673593864 };    // Reactive power
	        ID_QC_S                             = new int[] { -1498211610, 298955857, 1610618798, 673593864 };    // Apparent power
	        ID_QC_PF                            = new int[] { -1498211613, 298955857, 1610618798, 673593864 };    // Power factor
	        ID_QC_DF                            = new int[] { -1498211629, 298955857, 1610618798, 673593864 };    // Displacement power factor
	        ID_QC_P_DEMAND                      = new int[] { 133130401, 299016181, 1610615731, -2089700600 };    // Real (active) power, demand
	        ID_QC_Q_DEMAND                      = new int[] { 133130402, 299016181, 1610615731, -2089700600 };    // Reactive power, demand
	        ID_QC_S_DEMAND                      = new int[] { 133130403, 299016181, 1610615731, -2089700600 };    // Apparent power, demand
	        ID_QC_DF_DEMAND                     = new int[] { 133130404, 299016181, 1610615731, -2089700600 };    // Displacement Power Factor, demand
	        ID_QC_PF_DEMAND                     = new int[] { 133130405, 299016181, 1610615731, -2089700600 };    // Power factor, demand
	        ID_QC_P_PRED_DEMAND                 = new int[] { 1731003141, 299137040, 1162130340, 21587 };    // Real (active) power predicted demand
	        ID_QC_Q_PRED_DEMAND                 = new int[] { 1731003142, 299137040, 1162130340, 21587 };    // Reactive power predicted demand
	        ID_QC_S_PRED_DEMAND                 = new int[] { 1731003143, 299137040, 1162130340, 21587 };    // Apparent power predicted demand
	        ID_QC_P_CO_Q_DEMAND                 = new int[] { 1731003146, 299137040, 1162130340, 21587 };    // Real (active) power co-demand along reactive power axis
	        ID_QC_P_CO_S_DEMAND                 = new int[] { 1731003147, 299137040, 1162130340, 21587 };    // Real (active) power co-demand along apparent power axis
	        ID_QC_Q_CO_P_DEMAND                 = new int[] { 1731003149, 299137040, 1162130340, 21587 };    // Reactive power co-demand along real (active) power axis         
	        ID_QC_Q_CO_S_DEMAND                 = new int[] { 1731003150, 299137040, 1162130340, 21587 };    // Reactive power co-demand along apparent power axis              
	        ID_QC_DF_CO_S_DEMAND                = new int[] { 133130413, 299016181, 1610615731, -2089700600 };    // Displacement power factor co-demand along apparent power axis
	        ID_QC_PF_CO_S_DEMAND                = new int[] { 133130414, 299016181, 1610615731, -2089700600 };    // Power factor co-demand along apparent power axis
	        ID_QC_PF_CO_P_DEMAND                = new int[] { 1731003144, 299137040, 1162130340, 21587 };    // Power factor co-demand along real (active) power axis
	        ID_QC_PF_CO_Q_DEMAND                = new int[] { 1731003145, 299137040, 1162130340, 21587 };    // Power factor co-demand along reactive power axis
	        ID_QC_ANGLE_FUND                    = new int[] { 1731003151, 299137040, 1162130340, 21587 };    // Angle of fundamental vector
	        ID_QC_Q_FUND                        = new int[] { 1731003152, 299137040, 1162130340, 21587 };    // Fundamental reactive power
	        ID_QC_PF_VECTOR                     = new int[] { 1731003153, 299137040, 1162130340, 21587 };    // Vector power factor
	        ID_QC_DF_VECTOR                     = new int[] { 1731003154, 299137040, 1162130340, 21587 };    // Vector displacement power factor
	        ID_QC_S_VECTOR                      = new int[] { 1731003156, 299137040, 1162130340, 21587 };    // Vector apparent power
	        ID_QC_S_VECTOR_FUND                 = new int[] { 1731003157, 299137040, 1162130340, 21587 };    // Vector apparent fundamental power
	        ID_QC_S_FUND                        = new int[] { 1731003158, 299137040, 1162130340, 21587 };    // Fundamental apparent power
	        ID_QC_S_CO_P_DEMAND                 = new int[] { 1731003159, 299137040, 1162130340, 21587 };    // Arithmetic apparent power co-demand along real (active) power co-demand axis
	        ID_QC_S_CO_Q_DEMAND                 = new int[] { 1731003160, 299137040, 1162130340, 21587 };    // Arithmetic apparent power co-demand along reactive power co-demand axis
	        ID_QC_PF_ARITH                      = new int[] { 473561856, 299148970, 1162130340, 21587 };    // Arithmetic power factor
	        ID_QC_DF_ARITH                      = new int[] { 473561857, 299148970, 1162130340, 21587 };    // Arithmetic displacement power factor
	        ID_QC_S_ARITH                       = new int[] { 473561858, 299148970, 1162130340, 21587 };    // Arithmetic apparent power
	        ID_QC_S_ARITH_FUND                  = new int[] { 473561859, 299148970, 1162130340, 21587 };    // Fundamental arithmetic apparent power
	        ID_QC_S_PEAK_DEMAND                 = new int[] { 1927817795, 299185004, 1162130340, 21587 };    // Apparent Power peak demand
	        ID_QC_Q_PEAK_DEMAND                 = new int[] { 1927817794, 299185004, 1162130340, 21587 };    // Reactive Power peak demand
	        ID_QC_P_PEAK_DEMAND                 = new int[] { 1927817793, 299185004, 1162130340, 21587 };    // Real (active) power peak demand
	        ID_QC_P_HARMONIC                    = new int[] { -1205117824, 299193799, 1162130340, 21587 };    // Real (active) power associated with the harmonic spectrum
	        ID_QC_P_HARMONIC_UNSIGNED           = new int[] { -1205117823, 299193799, 1162130340, 21587 };    // Unsigned Real (active) power associated with the harmonic spectrum
	        // This entry has four ints unrelated to its neighbours, so it cannot be derived from
	        // the nearby power identifiers.
	        ID_QC_P_FUND                        = new int[] { 484287605, 1121459899, 466651008, -1745200117 };    // Fundamental real power
	        ID_QC_P_INTG                        = new int[] { 133130406, 299016181, 1610615731, -2089700600 };    // Integrated real (active) power
	        ID_QC_P_INTG_POS                    = new int[] { 133130407, 299016181, 1610615731, -2089700600 };    // Integrated real (active) power, positive only
	        ID_QC_P_INTG_POS_FUND               = new int[] { 1731003136, 299137040, 1162130340, 21587 };    // Fundamental integrated real (active) power, positive only
	        ID_QC_P_INTG_NEG                    = new int[] { 133130408, 299016181, 1610615731, -2089700600 };    // Integrated real (active) power, negative only
	        ID_QC_P_INTG_NEG_FUND               = new int[] { 1731003137, 299137040, 1162130340, 21587 };    // Fundamental integrated real (active) power, negative only
	        ID_QC_Q_INTG                        = new int[] { 133130409, 299016181, 1610615731, -2089700600 };    // Integrated reactive power
	        ID_QC_Q_INTG_POS                    = new int[] { 133130410, 299016181, 1610615731, -2089700600 };    // Integrated reactive power, positive only
	        ID_QC_Q_INTG_POS_FUND               = new int[] { 1731003139, 299137040, 1162130340, 21587 };    // Fundamental integrated reactive power, positive only
	        // Declaration order is swapped against numeric order here and in the next line. The
	        // negative-fundamental entry has a lower first int than the plain negative one.
	        ID_QC_Q_INTG_NEG_FUND               = new int[] { 1731003140, 299137040, 1162130340, 21587 };    // Fundamental integrated reactive power, negative only
	        ID_QC_Q_INTG_NEG                    = new int[] { 133130411, 299016181, 1610615731, -2089700600 };    // Integrated reactive power, negative only
	        ID_QC_S_INTG                        = new int[] { 133130412, 299016181, 1610615731, -2089700600 };    // Integrated apparent power
	        ID_QC_S_INTG_FUND                   = new int[] { 1731003155, 299137040, 1162130340, 21587 };    // Fundamental integrated apparent power
	        // The interval-integrated entries form a contiguous run in declaration order, except
	        // that Q_IVL_INTG_NEG_FUND sorts before Q_IVL_INTG_NEG.
	        ID_QC_P_IVL_INTG                    = new int[] { -258430560, 299187940, 1162130340, 21587 };    // Real power interval double quantity
	        ID_QC_P_IVL_INTG_POS                = new int[] { -258430559, 299187940, 1162130340, 21587 };    // Real power interval double quantity positive only
	        ID_QC_P_IVL_INTG_POS_FUND           = new int[] { -258430558, 299187940, 1162130340, 21587 };    // Fundamental real power interval double quantity positive only
	        ID_QC_P_IVL_INTG_NEG                = new int[] { -258430557, 299187940, 1162130340, 21587 };    // Real power interval double quantity negative only
	        ID_QC_P_IVL_INTG_NEG_FUND           = new int[] { -258430556, 299187940, 1162130340, 21587 };    // Fundamental real power interval double quantity negative only
	        ID_QC_Q_IVL_INTG                    = new int[] { -258430555, 299187940, 1162130340, 21587 };    // Reactive power interval double quantity
	        ID_QC_Q_IVL_INTG_POS                = new int[] { -258430554, 299187940, 1162130340, 21587 };    // Reactive power interval double quantity positive only
	        ID_QC_Q_IVL_INTG_POS_FUND           = new int[] { -258430553, 299187940, 1162130340, 21587 };    // Fundamental reactive power interval double quantity positive only
	        ID_QC_Q_IVL_INTG_NEG_FUND           = new int[] { -258430552, 299187940, 1162130340, 21587 };    // Fundamental reactive power interval double quantity negative only
	        ID_QC_Q_IVL_INTG_NEG                = new int[] { -258430551, 299187940, 1162130340, 21587 };    // Reactive power interval double quantity negative only
	        ID_QC_S_IVL_INTG                    = new int[] { -258430550, 299187940, 1162130340, 21587 };    // Apparent power interval double quantity
	        ID_QC_S_IVL_INTG_FUND               = new int[] { -258430549, 299187940, 1162130340, 21587 };    // Fundamental apparent power interval double quantity
	        // The electric machinery entries run in descending first-int order as declared. As
	        // everywhere else, only the full four-int value identifies them.
	        ID_QC_DAXISFIELD                    = new int[] { -750273947, 299164492, -536815230, -1801424232 };    // Electric machinery D-Axis field current
	        ID_QC_QAXIS                         = new int[] { -750273948, 299164492, -536815230, -1801424232 };    // Electric machinery Q-Axis field current
	        ID_QC_ROTATIONAL                    = new int[] { -750273950, 299164492, -536815230, -1801424232 };    // Electric machinery rotational speed
	        ID_QC_DAXIS                         = new int[] { -750273949, 299164492, -536815230, -1801424232 };    // Electric machinery D-Axis terminal voltage
	        ID_QC_LINEAR                        = new int[] { -750273951, 299164492, -536815230, -1801424232 };    // Electric machinery Q-Axis terminal voltage
	        ID_QC_TRANSFERFUNC                  = new int[] { 1375911175, 299181148, 1162130340, 21587 };    // Transfer function
	        ID_QC_STATUS                        = new int[] { -1205117821, 299193799, 1162130340, 21587 };    // Status
        }
    }
}
