/*
 * Holds identifier and product-name strings with matching serial prefixes. Two prefixes reuse
 * their name constants; the third has its own literal.
 */
using System;

namespace PowerView2
{
    public static class CompanySpecificConstants
    {
        public const String Identifier = "Drarino";
        public const String PQProName = "PQPro";
        public const String EP600iName = "EP600i";
        public const String EPSDName = "EPsd";
        public const String PQProSerialPrefix = PQProName;
        public const String EP600iSerialPrefix = "EP600";
        public const String EPSDSerialPrefix = EPSDName;
    }
}
