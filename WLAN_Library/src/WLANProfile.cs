using System;
using System.Security;
using System.Text;
using System.Xml;
using static WLAN_Library.Elements.WLAN.WLANImport;

namespace WLAN_Library.Elements.WLAN
{
    /// <summary>Represents a WLAN profile.</summary>
    public class WLANProfile
    {
        /// <summary>Returns the permanent unsecured profile format.</summary>
        private static readonly String UnsecureFormat = Properties.Resources.UnsecureProfile;
        /// <summary>Returns the permanent secured profile format.</summary>
        private static readonly String SecureFormat = Properties.Resources.SecureProfile;

        /// <summary>Returns the profile XML document.</summary>
        public XmlDocument Document { get; private set; }
        /// <summary>Returns the flags.</summary>
        public WLAN_PROFILE_FLAGS Flags { get; private set; }
        /// <summary>Returns the profile name.</summary>
        public String Name
        {
            get
            {
                // The profile XML has a default namespace, so the local-name XPath is used; a
                // plain path would match nothing, and a missing node throws a
                // NullReferenceException.
                XmlNode theNode = Document.SelectSingleNode(GetXPath("WLANProfile/name"));
                return theNode.InnerText;
            }
        }
        /// <summary>Returns the networks SSID.</summary>
        public String SSID
        {
            get
            {
                XmlNode theNode = Document.SelectSingleNode(GetXPath("WLANProfile/SSIDConfig/SSID/name"));
                return theNode.InnerText;
            }
        }
        /// <summary>Returns the BSS Type.</summary>
        public DOT11_BSS_TYPE BSSType
        {
            get
            {
                XmlNode theNode = Document.SelectSingleNode(GetXPath("WLANProfile/connectionType"));
                // Throws NotSupportedException for any connection type other than IBSS or ESS.
                return WLANTranslator.GetBSSType(theNode.InnerText);
            }
        }

        /// <summary>Creates a new instance of the <see cref="WLANProfile"/> class.</summary>
        /// <param name="TheXML">The profile XML to use.</param>
        public WLANProfile(String TheXML, WLAN_PROFILE_FLAGS TheFlags)
        {
            Document = new XmlDocument();

            // Throws an XmlException if the text is not well-formed XML.
            Document.LoadXml(TheXML);

            Flags = TheFlags;
        }

        /// <summary>Creates a new instance of the <see cref="WLANProfile"/> class.</summary>
        /// <param name="TheNetwork">The network the profile should be for.</param>
        /// <param name="TheKey">The password (if any).</param>
        public WLANProfile(WLANNetwork TheNetwork, String TheKey, WLAN_PROFILE_FLAGS TheFlags)
        {
            // The SSID is also used as the profile name, so a later connect wait matches on the
            // SSID.
            String XML = GetXML(TheNetwork.SSID, TheNetwork.SSID, TheNetwork.BSSType, TheNetwork.DefaultAuthAlgorithm, TheNetwork.DefaultCipherAlgorithm, TheKey);

            Document = new XmlDocument();

            Document.LoadXml(XML);

            Flags = TheFlags;
        }

        /// <summary>Creates a new unsecured, all-user instance of the <see cref="WLANProfile"/> class.</summary>
        /// <param name="TheNetwork">The network the profile should be for.</param>
        public WLANProfile(WLANNetwork TheNetwork) : this(TheNetwork, null, 0)
        {
        }

        /// <summary>Returns the profile XML.</summary>
        /// <param name="TheName">The name to use.</param>
        /// <param name="TheSSID">The SSID to use.</param>
        /// <param name="TheBSSType">The BSS type of the network.</param>
        /// <param name="TheAuthAlgorithm">The authentication algorithm.</param>
        /// <param name="TheCipherAlgorithm">The cipher algorithm.</param>
        /// <param name="TheKey">The password (if any).</param>
        /// <returns>The XML of the profile.</returns>
        private static String GetXML(String TheName, String TheSSID, DOT11_BSS_TYPE TheBSSType, DOT11_AUTH_ALGORITHM TheAuthAlgorithm, DOT11_CIPHER_ALGORITHM TheCipherAlgorithm, String TheKey)
        {
            String Result;

            // A null key selects the unsecured template, while an empty key still selects the
            // secured one. Values are escaped so XML characters in an SSID or key cannot break the
            // document. Unsupported algorithms throw NotSupportedException before any formatting
            // is done.
            if (TheKey == null) Result = String.Format(UnsecureFormat, SecurityElement.Escape(TheName), SecurityElement.Escape(TheSSID), WLANTranslator.GetConnectionType(TheBSSType), WLANTranslator.GetAuthentication(TheAuthAlgorithm), WLANTranslator.GetEncryption(TheCipherAlgorithm));
            else Result = String.Format(SecureFormat, SecurityElement.Escape(TheName), SecurityElement.Escape(TheSSID), WLANTranslator.GetConnectionType(TheBSSType), WLANTranslator.GetAuthentication(TheAuthAlgorithm), WLANTranslator.GetEncryption(TheCipherAlgorithm), WLANTranslator.GetKeyType(TheCipherAlgorithm, TheKey), SecurityElement.Escape(TheKey));

            return Result;
        }

        /// <summary>Allows ignoring XML namespace for HttPNode.SelectSingleNode.</summary>
        /// <param name="ThePath">XML path without XML namespace</param>
        /// <returns>XPath that ignores XML namespace.</returns>
        private static String GetXPath(String ThePath)
        {
            // Use as follows: XPath = 'WLANProfile/hexString'; Namespace = 'http://www.microsoft.com/networking/WLAN/profile/v1';
            String[] Buffer = ThePath.Split('/');
            StringBuilder Builder = new StringBuilder();

            foreach (String Element in Buffer)
            {
                Builder.Append(String.Format("/*[local-name()='{0}']", Element));
            }

            return Builder.ToString();
        }
    }
}
