/*
 * Stores the program's TotalConfiguration in a binary file in the data directory and falls back to
 * built-in defaults when that file cannot be used. Callers go through the shared Standard
 * instance. Every read of Configuration reloads the file. Every write reloads it, replaces the
 * configuration and rewrites the whole file, so no in-memory copy lasts longer than one call. The
 * static helpers read or rebuild parts of that configuration through Standard, so each of them
 * touches the file as well.
 */
namespace PowerView2
{
    using System;
    using System.IO;
    using System.Windows.Forms;

    using PowerView2.Configurations;
    using PowerView2.Constants;
    using PowerView2.Styles;

    using BinaryFormatter = System.Runtime.Serialization.Formatters.Binary.BinaryFormatter;
    using FormatterAssemblyStyle = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle;
    using SerializationException = System.Runtime.Serialization.SerializationException;

    public class Preferences
    {
        /// <summary>
        /// With the Full assembly style, the stream records full assembly names, and
        /// deserialization uses those names to find the types it creates.
        /// </summary>
        private static readonly BinaryFormatter Formatter
            = new BinaryFormatter { AssemblyFormat = FormatterAssemblyStyle.Full };

        /// <summary>
        /// The constructor is private, so this is the only instance, and all helpers share it.
        /// </summary>
        public static readonly Preferences Standard = new Preferences();

        /// <summary>
        /// Path.ChangeExtension adds the extension, giving a file named Preferences.DAT inside
        /// Software.DataDirectory.
        /// </summary>
        public static readonly string DefaultsFilePath = Path.ChangeExtension(
            Path.Combine(Software.DataDirectory, "Preferences"), "DAT");

        /// <summary>
        /// This stays null until the first Load, and each Load replaces it entirely.
        /// </summary>
        private Element Value;

        public TotalConfiguration Configuration
        {
            get
            {
                // Reloading on every get picks up anything saved since the last read, at the cost
                // of one file read per access.
                this.Load();
                return this.Value.Configuration;
            }

            set
            {
                // Load runs first so that Value exists before it is assigned; on a fresh instance
                // it is still null.
                this.Load();
                this.Value.Configuration = value;
                this.Save();
            }
        }

        private Preferences()
        {
        }

        private void Load()
        {
            try
            {
                // The defaults are assigned before the file is opened. If the file is missing or
                // cannot be deserialized, the catch blocks simply return and Value still holds a
                // complete configuration.
                this.Value = Preferences.GetDefault();
                using (var stream = new FileStream(DefaultsFilePath, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    this.Value = (Element)Formatter.Deserialize(stream);
                }
            }
            catch (FileNotFoundException)
            {
            }
            catch (SerializationException)
            {
            }
            catch
            {
                // Any other failure, such as DirectoryNotFoundException (which is not a
                // FileNotFoundException) or an access error, reaches the caller. Value is left
                // holding the defaults.
                throw;
            }
        }

        private void Save()
        {
            try
            {
                // FileMode.Create truncates an existing file or creates a new one. FileShare.None
                // keeps other readers out while the file is being written.
                using (var stream = new FileStream(DefaultsFilePath, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    Formatter.Serialize(stream, this.Value);
                }
            }
            catch
            {
                throw;
            }
        }

        [Serializable]
        private class Element
        {
            /// <summary>
            /// This is the only serialized state, so the whole configuration is written and read as
            /// one object.
            /// </summary>
            public TotalConfiguration Configuration { get; set; }

            public Element()
            {
                // The argument order matches the TotalConfiguration call in SetDemandFile. The two
                // TrendConfigurations are therefore the Regular and Power defaults. The demand
                // section starts with an empty file name, Automatic mode and a rated current of 0.
                this.Configuration = (new TotalConfiguration(
                        new GraphConfiguration(
                            GraphGridStyle.Solid.Value,
                            System.Drawing.Color.Black,
                            System.Drawing.Color.LightGray,
                            System.Drawing.Color.Black,
                            new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 9),
                            false,
                            true),
                        new TrendConfiguration(
                            true,
                            System.Drawing.Color.Red,
                            PlotLineStyle.SolidThick.Value,
                            true,
                            System.Drawing.Color.Yellow,
                            PlotLineStyle.SolidThick.Value,
                            true,
                            System.Drawing.Color.Blue,
                            PlotLineStyle.SolidThick.Value,
                            true,
                            System.Drawing.Color.Green,
                            PlotLineStyle.SolidThick.Value,
                            true,
                            PlotLineStyle.Dash.Value,
                            true,
                            PlotLineStyle.Dash.Value,
                            true,
                            PlotLineStyle.SolidThick.Value),
                        new TrendConfiguration(
                            true,
                            System.Drawing.Color.Red,
                            PlotLineStyle.SolidThick.Value,
                            true,
                            System.Drawing.Color.Yellow,
                            PlotLineStyle.SolidThick.Value,
                            true,
                            System.Drawing.Color.Blue,
                            PlotLineStyle.SolidThick.Value,
                            true,
                            System.Drawing.Color.Green,
                            PlotLineStyle.SolidThick.Value,
                            true,
                            PlotLineStyle.Solid.Value,
                            true,
                            PlotLineStyle.Solid.Value,
                            true,
                            PlotLineStyle.Solid.Value),
                        new VectorConfiguration(
                            true,
                            System.Drawing.Color.Red,
                            true,
                            System.Drawing.Color.Yellow,
                            true,
                            System.Drawing.Color.Blue,
                            true,
                            System.Drawing.Color.Red,
                            true,
                            System.Drawing.Color.Yellow,
                            true,
                            System.Drawing.Color.Blue,
                            false,
                            System.Drawing.Color.DeepPink,
                            false,
                            System.Drawing.Color.Orange,
                            false,
                            System.Drawing.Color.Cyan,
                            PlotLineStyle.Solid.Value,
                            PlotLineStyle.Dash.Value,
                            PlotLineStyle.Solid.Value),
                        new LimitConfiguration(),
                        new DataboxConfiguration(
                            System.Drawing.Color.FromArgb(255, 255, 128),
                            System.Drawing.Color.Black,
                            System.Drawing.Color.Black,
                            new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 9)),
                        new DemandConfiguration(string.Empty, TDDRatedCurrentMode.Automatic, 0)));
            }
        }

        /////////////////////
        // Helper Functions
        /////////////////////
        private static Preferences.Element GetDefault()
        {
            return new Element();
        }

        public static TotalConfiguration GetDefaultConfiguration()
        {
            // A new Element is built on each call, so the returned configuration is a fresh set of
            // objects that is never linked to the stored one.
            return GetDefault().Configuration;
        }

        public static int[] GetGridSettings()
        {
            TotalConfiguration configuration = Preferences.Standard.Configuration;
            // The array holds five values in a fixed order: the grid style's index in
            // GraphGridStyle.Styles, then the ARGB values of the background, grid, databox and
            // databox line colours. Array.IndexOf gives -1 if the found style is not in Styles.
            return new int[] 
            {
                Array.IndexOf(GraphGridStyle.Styles, GraphGridStyle.FindStyle(configuration.Graph.GridStyle)),
                configuration.Graph.BackgroundColour.ToArgb(),
                configuration.Graph.GridColour.ToArgb(),
                configuration.Databox.Colour.ToArgb(),
                configuration.Databox.LineColour.ToArgb()
            };
        }

        public static float GetRatedI()
        {
            var configuration = Preferences.Standard.Configuration;
            float ratedI = 0;
            // Only Manual mode returns the stored current. Automatic, the default, and any other
            // mode give 0. For example, Manual with TDDRatedCurrent 100 returns 100f.
            switch (configuration.Demand.TDDCurrentMode)
            {
                case TDDRatedCurrentMode.Manual:
                    {
                        ratedI = (float)configuration.Demand.TDDRatedCurrent;
                    }
                    break;
            }

            return ratedI;
        }

        public static string GetDemandFile()
        {
            return Preferences.Standard.Configuration.Demand.File;
        }

        public static void SetDemandFile(string file)
        {
            var configuration = Preferences.Standard.Configuration;
            // Every section except Demand is passed through unchanged, and the demand mode and
            // rated current are kept. The setter then reloads and saves, so this call reads the
            // file twice and writes it once.
            Preferences.Standard.Configuration = new TotalConfiguration(
                        configuration.Graph,
                        configuration.Regular,
                        configuration.Power,
                        configuration.Vector,
                        configuration.Limit,
                        configuration.Databox,
                        new DemandConfiguration(file, configuration.Demand.TDDCurrentMode, configuration.Demand.TDDRatedCurrent));
        }
    }
}
