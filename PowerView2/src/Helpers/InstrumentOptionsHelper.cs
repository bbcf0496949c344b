/*
 * Draws a TSQ file's name, serial number, firmware revision and the installed state of four
 * instrument options as rows of text on a white bitmap. BitmapPageDrawer lays the rows out from
 * the top of a fixed 600 by 1000 canvas. The result is then cropped to the height the drawer
 * reports it has used.
 */
using PowerView2.Files;
using System.Drawing;
using PowerView2.Helpers.DrawingHelpers;
using PQProFramework.Data;
using PQProFramework.Data.Info.TSQ;

namespace PowerView2.Helpers
{
    /// <summary>
    /// Gets Instrument Option information.
    /// </summary>
    public static class InstrumentOptionsHelper
    {
        #region CONSTANTS

        /// <summary>
        /// Margins are passed to BitmapPageDrawer. The canvas size bounds how many rows can be
        /// drawn before the crop.
        /// </summary>
        private const int PAGE_MARGIN = 5;
        private const int TEXT_MARGIN = 3;
        private const int IMG_WIDTH = 600;
        private const int IMG_HEIGHT = 1000;

        #endregion

        #region METHODS

        #region Private Methods

        private static string DetermineOptionInstalled(Option InstalledOptions, Option InterestedOption)
        {
            // Tests the flag bits with a bitwise AND. If InterestedOption has several bits, any
            // one of them being set reports Installed.
            return ((InstalledOptions & InterestedOption) > 0) ? @"Installed" : @"Not Installed";
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Gets the image of instrument options from the file.
        /// </summary>
        /// <param name="file">The file.</param>
        /// <returns>An image of instrument options.</returns>
        public static Bitmap GetInstrumentOptionsImage(FileBase file)
        {  
            TSQFile TSQFile = file as TSQFile;
            // A non-TSQ file gets no option bits, but in that case nothing is drawn and these bits
            // are never used.
            Option InstalledOptions = (TSQFile != null) ? TSQFile.HeadersInfo.Options : 0;
            Font regFont, boldFont;
            Bitmap resultBitmap;
            Bitmap img = null;

            if (TSQFile != null)
            {
                regFont = new Font("Courier New", 10, FontStyle.Regular);
                boldFont = new Font("Courier New", 10, FontStyle.Bold);
                resultBitmap = new Bitmap(IMG_WIDTH, IMG_HEIGHT);
                Graphics g = Graphics.FromImage(resultBitmap);
                BitmapPageDrawer pageDrawer = new BitmapPageDrawer(g, resultBitmap.Width, resultBitmap.Height, PAGE_MARGIN, TEXT_MARGIN);

                g.Clear(Color.White);
                pageDrawer.DrawGridRow(TSQFile.Filename, boldFont, true);
                pageDrawer.DrawSplitGridRow(Properties.Resources.SerialNum, TSQFile.SerialNumber, regFont, regFont);
                pageDrawer.DrawSplitGridRow(Properties.Resources.FirmwareRevision, TSQFile.FirmwareVersion, regFont, regFont);
                pageDrawer.DrawGridRow("Options", boldFont, true);
                pageDrawer.DrawSplitGridRow("Bluetooth", DetermineOptionInstalled(InstalledOptions, Option.Bluetooth), regFont, regFont);
                pageDrawer.DrawSplitGridRow("GPS", DetermineOptionInstalled(InstalledOptions, Option.GPS), regFont, regFont);
                pageDrawer.DrawSplitGridRow("MIV", DetermineOptionInstalled(InstalledOptions, Option.MIV), regFont, regFont);
                pageDrawer.DrawSplitGridRow("Continuous Waveform", DetermineOptionInstalled(InstalledOptions, Option.CW), regFont, regFont);

                // The crop keeps the full width and only the height reached by the drawn rows.
                img = resultBitmap.Clone(new Rectangle(0, 0, IMG_WIDTH, pageDrawer.GetTotalHeight()), resultBitmap.PixelFormat);
            }

            // Null means the file was not a TSQ file.
            return img;
        }

        #endregion

        #endregion
    }
}
