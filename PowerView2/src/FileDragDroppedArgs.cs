/*
 * Event data for dropped files. It keeps each full path and, at the same index, the name after the
 * last backslash, so dir\a.txt yields a.txt and a path with no backslash is kept whole.
 */
using System;

namespace PowerView2
{
    public class FileDragDroppedArgs : EventArgs
    {
        public string[] files;
        public string[] shortFiles;

        public FileDragDroppedArgs(string[] filesDropped)
            : base()
        {
            files = filesDropped;
            shortFiles = new string[files.Length];
            for (int i=0;i<files.Length;i++)
            {
                shortFiles[i] = files[i].Substring(files[i].LastIndexOf(@"\") + 1);
            }
            
        }

    }
}
