/*
 * Describes a file by name, timestamp and number, with DateTime.MinValue marking an unknown time.
 * Equality defers to DownloadableFileComparer, so two files are equal when both name and time
 * match. The hash uses the same two fields, so Number affects neither equality nor hashing.
 */
using System;

namespace PowerView2.Elements
{
    public class DownloadableFile
    {
        public static readonly DateTime InvalidTime = DateTime.MinValue;

        public string   Name   { get; private set; }
        public DateTime Time   { get; private set; }
        public int      Number { get; private set; }

        public DownloadableFile(string TheName, DateTime TheTime, int TheNumber)
        {
            Name   = TheName;
            Time   = TheTime;
            Number = TheNumber;
        }

        public override bool Equals(object obj)
        {
            DownloadableFileComparer Comparer = new DownloadableFileComparer();
            DownloadableFile ThisDownloadableFile = obj as DownloadableFile;
            bool AreEqual = false;

            if (ThisDownloadableFile != null)
            {
                AreEqual = Comparer.Compare(this, ThisDownloadableFile) == 0;
            }

            return AreEqual;
        }

        public override int GetHashCode()
        {
            // unchecked lets the multiply-and-add wrap on overflow instead of throwing.
            unchecked
            {
                const int Prime1 = 17;
                const int Prime2 = 29;
                int Hash = Prime1;

                Hash = Hash * Prime2 + Name.GetHashCode();
                Hash = Hash * Prime2 + Time.GetHashCode();

                return Hash;
            }
        }

        public override string ToString()
        {
            string Label = Name;

            // A file with an unknown time shows only its name.
            if (Time != InvalidTime)
            {
                Label = String.Format("{0} - {1}", Name, Time.ToString("yyyy/MM/dd HH:mm:ss"));
            }

            return Label;
        }
    }
}
