/*
 * Converts native 802.11 enum values into the strings that WLAN profile XML uses, and converts the
 * connectionType string back into an enum. Profile generation calls the enum-to-string methods to
 * fill the secured or unsecured format, and reading a profile's BSSType calls the reverse method.
 * Each method is a single switch, and any value without a case throws NotSupportedException
 * instead of falling back to a default. So a network with an unsupported BSS type, authentication
 * or cipher cannot get a generated profile.
 */
using System;
using System.Linq;
using static WLAN_Library.Elements.WLAN.WLANImport;

namespace WLAN_Library.Elements.WLAN
{
    /// <summary>Provides translation between various types and strings.</summary>
    public static class WLANTranslator
    {
        /// <summary>Translates BSS type for profiles.</summary>
        /// <param name="TheBSSType">The BSS type (enum).</param>
        /// <returns>The BSS string (for profiles).</returns>
        public static String GetConnectionType(DOT11_BSS_TYPE TheBSSType)
        {
            String Result;

            switch (TheBSSType)
            {
                // The two cases here must stay in step with GetBSSType below; if a string changes
                // on one side only, reading BSSType back from a generated profile throws.
                case DOT11_BSS_TYPE.dot11_BSS_type_independent:
                    Result = "IBSS";
                    break;
                case DOT11_BSS_TYPE.dot11_BSS_type_infrastructure:
                    Result = "ESS";
                    break;
                default:
                    throw new NotSupportedException(String.Format("BSS type '{0}' is not supported.", TheBSSType));
            }

            return Result;
        }

        /// <summary>Translates the authentication algorithm for profiles.</summary>
        /// <param name="TheAuthAlgorithm">The algorithm (enum).</param>
        /// <returns>The algorithm text (for profiles).</returns>
        public static String GetAuthentication(DOT11_AUTH_ALGORITHM TheAuthAlgorithm)
        {
            String Result;

            switch (TheAuthAlgorithm)
            {
                case DOT11_AUTH_ALGORITHM.DOT11_AUTH_ALGO_80211_OPEN:
                    Result = "open";
                    break;
                case DOT11_AUTH_ALGORITHM.DOT11_AUTH_ALGO_80211_SHARED_KEY:
                    Result = "shared";
                    break;
                case DOT11_AUTH_ALGORITHM.DOT11_AUTH_ALGO_WPA:
                    Result = "WPA";
                    break;
                case DOT11_AUTH_ALGORITHM.DOT11_AUTH_ALGO_WPA_PSK:
                    Result = "WPAPSK";
                    break;
                // RSNA is the enum name for what profile XML calls WPA2, so the two RSNA cases map
                // to the WPA2 strings.
                case DOT11_AUTH_ALGORITHM.DOT11_AUTH_ALGO_RSNA:
                    Result = "WPA2";
                    break;
                case DOT11_AUTH_ALGORITHM.DOT11_AUTH_ALGO_RSNA_PSK:
                    Result = "WPA2PSK";
                    break;
                // Profile generation calls this before the XML exists, so an unlisted algorithm
                // makes the WLANProfile constructor throw and leaves no partial document.
                default:
                    throw new NotSupportedException(String.Format("Authentication algorithm '{0}' is not supported.", TheAuthAlgorithm));
            }

            return Result;
        }

        /// <summary>Translates the cipher algorithm for profiles.</summary>
        /// <param name="TheCipherAlgorithm">The cipher (enum).</param>
        /// <returns>The cipher text (for profiles).</returns>
        public static String GetEncryption(DOT11_CIPHER_ALGORITHM TheCipherAlgorithm)
        {
            String Result;

            switch (TheCipherAlgorithm)
            {
                case DOT11_CIPHER_ALGORITHM.DOT11_CIPHER_ALGO_NONE:
                    Result = "none";
                    break;
                // All three WEP variants collapse into one profile value, because the profile
                // stores only the cipher family.
                case DOT11_CIPHER_ALGORITHM.DOT11_CIPHER_ALGO_WEP40:
                case DOT11_CIPHER_ALGORITHM.DOT11_CIPHER_ALGO_WEP104:
                case DOT11_CIPHER_ALGORITHM.DOT11_CIPHER_ALGO_WEP:
                    Result = "WEP";
                    break;
                case DOT11_CIPHER_ALGORITHM.DOT11_CIPHER_ALGO_TKIP:
                    Result = "TKIP";
                    break;
                // CCMP is written as "AES", the name profile XML uses for this cipher.
                case DOT11_CIPHER_ALGORITHM.DOT11_CIPHER_ALGO_CCMP:
                    Result = "AES";
                    break;
                default:
                    throw new NotSupportedException(String.Format("Cipher algorithm '{0}' is not supported.", TheCipherAlgorithm));
            }

            return Result;
        }

        /// <summary>Translates the key type for profiles.</summary>
        /// <param name="TheCipherAlgorithm">The cipher (enum).</param>
        /// <param name="TheKey">The key (aka password).</param>
        /// <returns>The key text (for profiles).</returns>
        public static String GetKeyType(DOT11_CIPHER_ALGORITHM TheCipherAlgorithm, String TheKey)
        {
            String Result;

            // Profile generation calls this only when a key was supplied, so TheKey is expected to
            // be non-null; a null key reaching the TKIP/CCMP branch would fail at the Length
            // check.
            switch (TheCipherAlgorithm)
            {
                case DOT11_CIPHER_ALGORITHM.DOT11_CIPHER_ALGO_WEP40:
                case DOT11_CIPHER_ALGORITHM.DOT11_CIPHER_ALGO_WEP104:
                case DOT11_CIPHER_ALGORITHM.DOT11_CIPHER_ALGO_WEP:
                    Result = "networkKey";
                    break;
                case DOT11_CIPHER_ALGORITHM.DOT11_CIPHER_ALGO_TKIP:
                case DOT11_CIPHER_ALGORITHM.DOT11_CIPHER_ALGO_CCMP:
                    Result = "passPhrase";
                    // A key of exactly 64 characters is written as a raw networkKey, and any other
                    // length is treated as a passphrase. For example, a 10-character key gives
                    // passPhrase, while a 64-character key gives networkKey.
                    if (TheKey.Length == 64) Result = "networkKey";
                    break;
                // DOT11_CIPHER_ALGO_NONE has no case here, so supplying a key for an unencrypted
                // network throws, even though GetEncryption accepts that cipher.
                default:
                    throw new NotSupportedException(String.Format("Cipher algorithm '{0}' is not supported.", TheCipherAlgorithm));
            }

            return Result;
        }

        /// <summary>Translates BSS type from profiles.</summary>
        /// <param name="TheConnectionType">The BSS as a string.</param>
        /// <returns>The BSS type (enum).</returns>
        public static DOT11_BSS_TYPE GetBSSType(String TheConnectionType)
        {
            DOT11_BSS_TYPE Result;

            // The string switch is case-sensitive, so a connectionType of "ess" or "Ess" reaches
            // the default branch and throws.
            switch (TheConnectionType)
            {
                case "IBSS":
                    Result = DOT11_BSS_TYPE.dot11_BSS_type_independent;
                    break;
                case "ESS":
                    Result = DOT11_BSS_TYPE.dot11_BSS_type_infrastructure;
                    break;
                default:
                    throw new NotSupportedException(String.Format("Connection type '{0}' is not supported.", TheConnectionType));
            }

            return Result;
        }
    }
}
