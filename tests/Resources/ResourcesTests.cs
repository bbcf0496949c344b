/*
 * Checks that the embedded resources of the program and the WLAN library load: strings, 16 by 16
 * images and a form's entry, some read directly and some through reflection. Each WLAN profile
 * template, formatted with sample values, must parse as XML with the given profile name. Only the
 * secured template may carry the key.
 */
using System;
using System.Drawing;
using System.Net;
using System.Reflection;
using System.Resources;
using System.Xml;
using PowerView2;
using PowerView2.Properties;
using Xunit;

namespace Tests.Resources
{
    public class ResourcesTests
    {
        // Translations, English and WLAN_Library's Resources are internal: their generated
        // properties are read by reflection.
        static object Read(Assembly TheAssembly, string TheClass, string TheProperty)
        {
            // GetType with true throws if the class is absent rather than returning null. The
            // flags reach both public and internal static getters, so null is passed as the
            // target.
            return TheAssembly.GetType(TheClass, true).GetProperty(TheProperty, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).GetValue(null);
        }

        [Fact]
        public void ProgramReadsItsStringsAndImages()
        {
            Assembly Program = typeof(PowerView2.Properties.Resources).Assembly;

            Assert.Equal("Memory card was\nRemoved During Download. Not All Files Could Be Saved!", PowerView2.Properties.Resources.MemCardRemoved);
            Assert.Equal(new Size(16, 16), PowerView2.Properties.Resources.csv.Size);
            Assert.NotNull(PowerView2.Properties.Resources.pvii);
            Assert.Equal(new Size(16, 16), ImageResources.zoomin.Size);
            Assert.Equal("Export Formats...", Read(Program, "PowerView2.Properties.Translations", "ExportMenu"));
            Assert.Equal("3P 2W:", Read(Program, "PowerView2.English", "_1P2W"));

            // The forms read their own entries through a ComponentResourceManager.
            Assert.NotNull(new CostTable());
            // The form's entry is stored as an IPAddress object, not a string, and is compared
            // with IPAddress.Any.
            Assert.Equal(IPAddress.Any, new ResourceManager("PowerView2.Forms.WiFiForm", Program).GetObject("PQProIPAddressTextBox.Value"));
        }

        [Theory]
        [InlineData("SecureProfile")]
        [InlineData("UnsecureProfile")]
        public void ProfileTemplatesFormatIntoProfileXml(string TheTemplate)
        {
            // WLANProfile formats the templates with name, SSID, connection type, authentication,
            // encryption and, for the secured one, key type and key.
            string Format = (string)Read(typeof(WLAN_Library.Elements.WLAN.WLANImport).Assembly, "WLAN_Library.Properties.Resources", TheTemplate);
            XmlDocument Document = new XmlDocument();
            // Seven arguments fill the template's placeholders. The unsecured template leaves out
            // the key, so the key text does not appear in its output.
            Document.LoadXml(string.Format(Format, "PQPro-WiFi", "PQPro-WiFi", "ESS", "WPA2PSK", "AES", "passPhrase", "secret"));

            // Matching on local-name() finds the elements in whatever XML namespace the template
            // declares, with no namespace manager.
            Assert.Equal("PQPro-WiFi", Document.SelectSingleNode("/*[local-name()='WLANProfile']/*[local-name()='name']").InnerText);
            // The key element must appear exactly when the template is SecureProfile.
            Assert.Equal(TheTemplate == "SecureProfile", Document.InnerXml.Contains("<keyMaterial>secret</keyMaterial>"));
        }
    }
}
