/*
 * Checks the language menu on a newly built MainWindow. Clicking the Español item turns the File,
 * Setup and About captions into Spanish text, and clicking English turns the File caption back.
 */
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;
using PowerView2;
using Xunit;

namespace Tests.PowerView
{
    public class LanguageTests
    {
        private static ToolStripMenuItem Item(MainWindow Main, string TheName)
        {
            // The menu items are private instance fields of the form, so they are read by field
            // name through reflection. A wrong name makes GetField return null, and the GetValue
            // call then throws.
            return (ToolStripMenuItem)typeof(MainWindow).GetField(TheName, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Main);
        }

        [Fact]
        public void EspanolSwitchesTheCaptionsAndEnglishSwitchesThemBack()
        {
            // As the start does before it builds the window.
            Application.CurrentCulture = CultureInfo.InvariantCulture;
            // The program starts with no file open; an earlier test may have left one.
            PowerView2.Framework.AppContext.File = null;
            using (MainWindow Main = new MainWindow())
            {
                // PerformClick runs the item's click handlers even though the window is never
                // shown.
                Item(Main, "españolToolStripMenuItem").PerformClick();
                Assert.Equal(new[] { "Archivo", "Configuración", "Acerca de..." }, new[] { Item(Main, "fileToolStripMenuItem").Text, Item(Main, "setupToolStripMenuItem").Text, Item(Main, "aboutToolStripMenuItem").Text });

                Item(Main, "englishToolStripMenuItem").PerformClick();
                Assert.Equal("File", Item(Main, "fileToolStripMenuItem").Text);
            }
        }
    }
}
