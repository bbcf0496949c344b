/*
 * Only the byte value 0x38 is named, marking a compressed file.
 */
namespace PQProFramework.Data.HeaderStructs.TSQ
{
	public enum CompressedFileFlag : byte
	{
		Compressed = 0x38
	}
}
