/*
 * Orders downloadable files by time, placing any file with an unknown time before every file with
 * a real time. Ties are broken by name, so two files compare as 0 only when both time and name
 * agree.
 */
using System;
using System.Collections.Generic;

namespace PowerView2.Elements
{
    public class DownloadableFileComparer : IComparer<DownloadableFile>
    {
        public int Compare(DownloadableFile FirstDownloadableFile, DownloadableFile SecondDownloadableFile)
        {
            int ComparisonResult = 0;
            
            if (FirstDownloadableFile.Time == DownloadableFile.InvalidTime && SecondDownloadableFile.Time == DownloadableFile.InvalidTime)
            {
                ComparisonResult = 0;
            }
            else if (FirstDownloadableFile.Time == DownloadableFile.InvalidTime)
            {
                ComparisonResult = -1;
            }
            else if (SecondDownloadableFile.Time == DownloadableFile.InvalidTime)
            {
                ComparisonResult = 1;
            }
            else
            {
                ComparisonResult = DateTime.Compare(FirstDownloadableFile.Time, SecondDownloadableFile.Time);
            }

            // Ties on time, including two unknown times, fall back to String.Compare on the names,
            // which uses the current culture.
            if (ComparisonResult == 0)
            {
                ComparisonResult = String.Compare(FirstDownloadableFile.Name, SecondDownloadableFile.Name);
            }

            return ComparisonResult;
        }
    }
}
