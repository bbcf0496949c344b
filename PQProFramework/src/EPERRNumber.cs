/*
 * Error codes stored as a byte, numbered from 0 (None) through 11 (DownloadCancelled), so each
 * code fits in a single byte.
 */
namespace PQProFramework
{
	namespace Elements
	{
		namespace EP
		{
			namespace Transmitter
			{
				namespace Helper
				{
					public enum EPERRNumber : byte
					{
						None=0,
						ChecksumError = 1,
						InvalidCommand = 2,
						RecordingOnMode = 3,
						LowBatteryMode = 4,
						InsertSDCard = 5,
						FormatSDCard = 6,
						NoFilesOnSDCard = 7,
						CommandError = 8,
						TransmissionError = 9,
						ErrorInCommand = 10,
						DownloadCancelled = 11

					}
				}
			}
		}
	}
}
