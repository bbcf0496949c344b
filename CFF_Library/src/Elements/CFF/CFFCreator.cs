using System;
using System.IO;
using CFF_Library.Elements.CFF.CFG;
using CFF_Library.Elements.CFF.DAT;

namespace CFF_Library.Elements.CFF
{
    /// <summary>
    /// Represents a Common Format for Transient Data Exchange (COMTRADE) file.
    /// </summary>
    public class CFFCreator : IDisposable
    {
        /// <summary>
        /// The file name extension.
        /// </summary>
        public const string Extension = "CFF";

        /// <summary>
        /// The version.
        /// </summary>
        public const string Version = "1999";

        /// <summary>
        /// The data file format: "ascii".
        /// </summary>
        public const string ascii = "ascii";

        /// <summary>
        /// The data file format: "ASCII".
        /// </summary>
        public const string ASCII = "ASCII";

        /// <summary>
        /// The data file format: "binary".
        /// </summary>
        public const string binary = "binary";

        /// <summary>
        /// The data file format: "BINARY".
        /// </summary>
        public const string BINARY = "BINARY";

        /// <summary>
        /// The phase "primary" identifier: "p".
        /// </summary>
        public const string p = "p";

        /// <summary>
        /// The phase "primary" identifier: "P".
        /// </summary>
        public const string P = "P";

        /// <summary>
        /// The phase "secondary" identifier: "s".
        /// </summary>
        public const string s = "s";

        /// <summary>
        /// The phase "secondary" identifier: "S".
        /// </summary>
        public const string S = "S";

        /// <summary>
        /// Gets the CFG.
        /// </summary>
        public CFFCFGCreator CFG { get; private set; }

        /// <summary>
        /// Gets the DAT.
        /// </summary>
        public CFFDATCreator DAT { get; private set; }
        
        /// <summary>
        /// A value indicating whether this CFF file is disposed.
        /// </summary>
        public bool Disposed { get; private set; }

        /// <summary>
        /// Initializes this <see cref="CFFCreator"/> with the specified parameters.
        /// </summary>
        /// <param name="TheFolderPath">The folder path.</param>
        /// <param name="TheIdentifier">The identifier.</param>
        public CFFCreator(string TheFolderPath, string TheIdentifier)
        {
            // The identifier's own extension is replaced, so "REC01.TXT" yields "REC01.CFG" and
            // "REC01.DAT" in the same folder.
            string CFGFilePath = Path.Combine(TheFolderPath, Path.ChangeExtension(TheIdentifier, CFFCFGCreator.Extension));
            string DATFilePath = Path.Combine(TheFolderPath, Path.ChangeExtension(TheIdentifier, CFFDATCreator.Extension));

            // Each section constructor checks the 8.3 name and creates or truncates its file, so
            // an identifier that is not 8.3 makes construction throw here.
            CFG = new CFFCFGCreator(CFGFilePath);
            // If this constructor throws, the CFG stream opened on the line above is never
            // disposed by this object.
            DAT = new CFFDATCreator(DATFilePath);
        }
        
        /// <summary>
        /// Releases the specified value.
        /// </summary>
        /// <param name="Disposing">Whether managed code is being disposed.</param>
        protected void Dispose(bool Disposing)
        {
            // Committed to Dispose?
            if (Disposing && !Disposed)
            {
                // The Disposed guard makes repeat calls no-ops; without it the second call would
                // dereference the nulled CFG and DAT.
                CFG.Dispose();
                CFG = null;

                DAT.Dispose();
                DAT = null;
            }

            // Continued commitment to Dispose.
            Disposed = true;
        }
        
        /// <summary>
        /// Releases the specified value.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// Closes this <see cref="CFFCreator"/>.
        /// </summary>
        public void Close()
        {
            Dispose();
        }
    }
}
