using System;

namespace PQProFramework.Communication.Responses.Common
{
    /// <summary>
    /// Values 1 to 14 come from the device; 97 and above signal transfer or decoding failures.
    /// </summary>
    public enum ErrorCode
    {
        FileNotFound = 1,			// no such file
        OutOfRange = 2,				// Parameters out of range
        NoMemoryCard = 3,			// No Memory Card is inserted
        NoFilesInCard = 4,			// No Files have been recorded in the memory card
        RecordingOnMode = 5,		// MainPanel CT Connected and Recording ON
        InvalidCommand = 6,			// Invalid operation command - Mainpanel is in P, Q or W function mode
        RecordingOffMode = 7,		// No MainPanel CT connected and Recording OFF
        InvalidCard = 8,			// Invalid Memory Card is inserted
        CardFull = 9,				// Card is full during transfer of long duration disturbance files
        CardError = 10,				// Card is not formatted properly
        CommandNotAccepted = 11,	// Cannot change the recording configuration unless recording is switched off
        EEPROMError = 12,			// Failed to store the data in EEPROM
        EventNotFound = 13,			// Event Not Found
        CalLockOn = 14,             // EP62 Calibration is locked
        /// <summary>
        /// Codes from 97 up describe link and packet conditions rather than device state.
        /// </summary>
        EndOfPipe = 97,				// End of pipe
        ReceivedC = 98,				// received 'C' string
        TimedOut = 99,				// Time Out
        Exception = 100,			// Exception
        BadPacket = 101,			// Bad Packet
        GenericError = 102			// Used by DSP to indicate Checksum error
    }
}
