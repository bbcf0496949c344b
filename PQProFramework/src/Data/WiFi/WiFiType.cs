/*
 * Defines a closed set of WiFi security types, each pairing a one-byte code with a display name,
 * and finds a type by its code.
 */
using System;

namespace PQProFramework.Data.WiFi
{
    public class WiFiType
    {
        /// <summary>
        /// The codes are the ASCII digit characters '0' to '4', so the byte values run from 48 to
        /// 52.
        /// </summary>
        public enum Identifier : byte
        {
            NoSecurity = (byte)'0',
            WEP64 = (byte)'1',
            WEP128 = (byte)'2',
            WPAPSK = (byte)'3',
            WPA2PSK = (byte)'4'
        }

        public static readonly WiFiType NoSecurity
            = new WiFiType(Identifier.NoSecurity, "No Security");

        public static readonly WiFiType WEP64
            = new WiFiType(Identifier.WEP64, "WEP64");

        public static readonly WiFiType WEP128
            = new WiFiType(Identifier.WEP128, "WEP128");

        public static readonly WiFiType WPAPSK
            = new WiFiType(Identifier.WPAPSK, "WPA PSK");

        public static readonly WiFiType WPA2PSK
            = new WiFiType(Identifier.WPA2PSK, "WPA2 PSK");

        /// <summary>
        /// Static initializers run in textual order, so this array must stay below the five fields
        /// it lists, or it would hold nulls.
        /// </summary>
        public static readonly WiFiType[] Types
            = new WiFiType[]
            {
                NoSecurity,
                WEP64,
                WEP128,
                WPAPSK,
                WPA2PSK
            };

        private readonly Identifier _ID;
        private readonly string _Name;

        public Identifier ID
        {
            get
            {
                return _ID;
            }
        }

        public string Name
        {
            get
            {
                return _Name;
            }
        }

        /// <summary>
        /// Private, so the five static instances are the only ones that exist.
        /// </summary>
        private WiFiType(Identifier TheID, string TheName)
        {
            _ID = TheID;
            _Name = TheName;
        }

        /// <summary>
        /// The hash depends only on ID.
        /// </summary>
        public override int GetHashCode()
        {
            return ID.GetHashCode();
        }

        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Linear search over Types; a code with no match returns null.
        /// </summary>
        public static WiFiType Find(Identifier ID)
        {
            return Array.Find<WiFiType>(Types, Type => Type.ID == ID);
        }
    }
}
