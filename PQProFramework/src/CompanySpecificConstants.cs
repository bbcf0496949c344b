namespace PQProFramework
{
    /// <summary>
    /// Names and serial prefixes shown to users and used to tell products apart. A product's
    /// display name and serial prefix can differ; for example, EP600i uses prefix "EP600".
    /// </summary>
    public static class CompanySpecificConstants
    {
        /// <summary>
        /// The unique identifier of this "Company" with respect
        /// to the build.
        /// </summary>
        public const string Identifier = "Drarino";

        /// <summary>
        /// The name of the (tranversible) power quality recorder.
        /// </summary>
        public const string PQProName = "PQPro";

        /// <summary>
        /// The name of the (portable) power quality recorder.
        /// </summary>
        public const string EP600iName = "EP600i";

        /// <summary>
        /// The name of the (portable) alarm.
        /// </summary>
        public const string EPSDName = "EPsd";

        /// <summary>
        /// Serial number prefix for (transversible) power quality recorder.
        /// </summary>
        public const string PQProSerialPrefix = "PQPro";

        /// <summary>
        /// Serial number prefix for (portable) power quality recorder.
        /// </summary>
        public const string EP600iSerialPrefix = "EP600";

        /// <summary>
        /// Serial number prefix for (portable) alarm.
        /// </summary>
        public const string EPSDSerialPrefix = "EPsd";

        /// <summary>
        /// The length of the serial number associated with a particular product.
        /// </summary>
        public const int PQProSerialNumberLength = 11;
    }
}
