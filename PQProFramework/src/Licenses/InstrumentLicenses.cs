/*
 * Holds two groups of fixed strings as static readonly fields: four unlimited-license names and
 * four two-letter prefixes. Nothing in this file reads, compares or checks them.
 */
namespace PQProFramework.Licenses
{
    public static class InstrumentLicenses
    {
        public static readonly string UNLIMITED_POWER_PRO = "Unlimited PowerPro";
        public static readonly string UNLIMITED_ENERGY_PRO = "Unlimited EnergyPro";
        public static readonly string UNLIMITED_BLUETOOTH = "Unlimited BlueTooth";
        public static readonly string UNLIMITED_PQ_PRO = "Unlimited PQPro";

        public static readonly string POWER_PRO_PREFIX = "PP";
        public static readonly string PQ_PRO_PREFIX = "PQ";
        public static readonly string ENERGY_PRO_PREFIX = "EP";
        public static readonly string BLUETOOTH_PREFIX = "BT";
    }
}
