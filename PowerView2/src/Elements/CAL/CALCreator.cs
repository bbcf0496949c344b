/*
 * Writes comma-separated lines to a file. Values are queued with Submit. Each Write turns every
 * queued value into its ToString text, joins the texts with commas and adds the platform newline.
 * It then encodes the line as ASCII, writes it and clears the queue for the next line.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace PowerView2.Elements.CAL
{
    public class CALCreator : IDisposable
    {
        private Stream Stream;
        private List<Object> Elements = new List<Object>();

        public CALCreator(string TheFilePath)
        {
            // FileMode.Create truncates an existing file, and FileShare.None keeps others from
            // opening it until Dispose or Close releases the stream.
            Stream = new FileStream(TheFilePath, FileMode.Create, FileAccess.Write, FileShare.None);
        }

        public const string Extension = "CSV";
        public const string Separator = ",";
        public static readonly Encoding Encoding = Encoding.ASCII;

        protected virtual void Dispose(bool disposing)
        {
            if (disposing && (Stream != null))
            {
                Stream.Dispose();
                Stream = null;
            }
        }

        public void Submit(params Object[] TheElements)
        {
            Elements.AddRange(TheElements);
        }

        public void Write()
        {
            String[] result = Elements.Select((E) => E.ToString()).ToArray();

            String line = String.Join(Separator, result) + Environment.NewLine;
            // Encoding.ASCII turns any character outside 7-bit ASCII into '?'.
            Byte[] bytes = Encoding.GetBytes(line);

            Stream.Write(bytes, 0, bytes.Length);

            Elements.Clear();
        }

        public void Dispose()
        {
            Dispose(true);
        }

        public void Close()
        {
            Dispose();
        }
    }
}
