/*
 * Represents a template made of a settings block followed by PQT content in the same stream.
 * Loading reads the settings first and then the PQT from the same stream, and Save writes them in
 * that same order, so the two sides must stay in step. VerifyCompatibilityWith compares the
 * template's recorded file setup with an opened data file. When they differ, it throws with a
 * readable description of both.
 */
using PowerView2.Elements.PQT;
using PowerView2.Settings;
using System;
using System.IO;
using System.Runtime.Serialization;
using PQProFramework.Data.Info;

namespace PowerView2.Elements.PVT
{
    public class PVTContent
    {
        public const string Extension = "PVT";

        public PVIISettings Settings { get; private set; }
        public PQTContent PQT { get; private set; }

        public PVTContent(Stream TheStream)
        {
            // The stream is not disposed here, so the caller keeps ownership of it.
            Load(TheStream);
        }

        public PVTContent(string TheFilePath)
        {
            // Read access with FileShare.Read lets other readers open the file at the same time.
            using (FileStream Stream = new FileStream(TheFilePath, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                Load(Stream);
            }
        }

        public PVTContent(PVIISettings TheSettings, PQTContent ThePQT)
        {
            Settings = TheSettings;
            PQT      = ThePQT;
        }

        private void Load(Stream TheStream)
        {
            try
            {
                Settings = PVIISettings.FromStream(TheStream);
                // Reads from wherever the settings read left the stream, so the PQT data must
                // directly follow the settings.
                PQT      = new PQTContent(TheStream);
            }
            catch (SerializationException TheException)
            {
                // Any serialization failure is reported as a version mismatch, with the original
                // error kept as the inner exception.
                throw new SerializationException("The template provided is not compatible with this version of the software.", TheException);
            }
        }

        public void VerifyCompatibilityWith(FileBase TheFile)
        {
            FileType          currentFileType         = TheFile.GetFileType();
            bool              currentIsContinuous     = TheFile.IsContinuous();
            int               currentVAmount          = TheFile.GetNumVChan();
            int               currentIAmount          = TheFile.GetNumIChan();
            ConnectionType    currentConnectionType   = TheFile.HeadersInfoBase.ConnectionType;
            FileSettings      templateFileSettings    = Settings.FileSettings;
            string            message                 = "The template is for '{0}' files." + Environment.NewLine +
                                                        "This file is '{1}'.";

            // Describing both setups happens before any check, so an unsupported file type on
            // either side throws NotSupportedException before anything is compared.
            string templateDescription = DescribeSetup(templateFileSettings.FileType, templateFileSettings.IsContinuous,
                templateFileSettings.VAmount, templateFileSettings.IAmount, templateFileSettings.ConnectionType);
            string currentDescription = DescribeSetup(currentFileType, currentIsContinuous, currentVAmount, currentIAmount,
                currentConnectionType);

            // Every mismatch below throws this same message, which shows both setups whichever
            // field differed.
            string exceptionMessage = string.Format(message, templateDescription, currentDescription);

            if (templateFileSettings.FileType != currentFileType)
                throw new Exception(exceptionMessage);

            if (templateFileSettings.IsContinuous != currentIsContinuous)
                throw new Exception(exceptionMessage);

            // Continuous setups must match channel counts, and non-continuous ones must match the
            // connection type instead; in each case the other field is not compared.
            if (templateFileSettings.IsContinuous)
            {
                if (templateFileSettings.VAmount != currentVAmount)
                    throw new Exception(exceptionMessage);

                if (templateFileSettings.IAmount != currentIAmount)
                    throw new Exception(exceptionMessage);
            }
            else
            {
                if (templateFileSettings.ConnectionType != currentConnectionType)
                    throw new Exception(exceptionMessage);
            }
        }

        public void Save(string TheFilePath)
        {
            // FileMode.Create replaces any existing file at the path.
            using (FileStream TheStream = new FileStream(TheFilePath, FileMode.Create, FileAccess.Write, FileShare.None))
            {
                Settings.WriteTo(TheStream);
                PQT.Save(TheStream);
            }
        }

        private static string ToFileTypeText(FileType TheFileType)
        {
            string TheText;

            if (TheFileType == FileType.PQPro)
            {
                TheText = "PQPro";
            }
            else if (TheFileType == FileType.EP600i)
            {
                TheText = "EP600i";
            }
            else if (TheFileType == FileType.EPSD)
            {
                TheText = "EPsd";
            }
            else
            {
                // Any file type other than the three listed throws.
                throw new NotSupportedException(String.Format("The file type '{0}' is not supported.", TheFileType));
            }

            return TheText;
        }

        private static string ToIsContinuousText(bool IsContinuous)
        {
            return IsContinuous ? "CW" : "N-CW";
        }

        private static string ToConnectionTypeText(ConnectionType TheConnectionType)
        {
            // The underscore-prefixed enum names become display text by trimming the prefix; _25E
            // is mapped by hand because its name cannot carry the dot.
            string TheText = TheConnectionType.ToString().TrimStart('_');

            if (TheConnectionType == ConnectionType._25E)
            {
                TheText = "2.5E";
            }

            return TheText;
        }

        private static string DescribeSetup(FileType TheFileType, bool IsContinuous, int TheVAmount, int TheIAmount, ConnectionType TheConnectionType)
        {
            string Description;
            string FileType       = ToFileTypeText(TheFileType);
            string ContinuousText = ToIsContinuousText(IsContinuous);
            string SystemType     = ToConnectionTypeText(TheConnectionType);

            // Example: continuous PQPro with VAmount 4 and IAmount 4 reads "PQPro CW 4V/4I", while
            // a non-continuous file shows only file type and connection type.
            if (IsContinuous)
            {
                Description = String.Format("{0} {1} {2}V/{3}I", FileType, ContinuousText, TheVAmount, TheIAmount);
            }
            else
            {
                Description = String.Format("{0} {1}", FileType, SystemType);
            }

            return Description;
        }
    }
}
