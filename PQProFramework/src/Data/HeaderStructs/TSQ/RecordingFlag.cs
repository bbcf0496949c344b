namespace PQProFramework.Data.HeaderStructs.TSQ
{
    /// <summary>
    /// Each value is written as half its shown numerator, giving 1 and 4.
    /// </summary>
    public enum RecordingFlag : byte
    {
        // >>> DO NOT REFACTOR THIS ENUM UNLESS YOU REALLY KNOW WHAT YOU ARE DOING!!! <<<

        RecordingOn = 2 / 2,        //1
        RecordDelay = 8 / 2         //4
    }
}
