/*
 * Computes identity values once from the executing assembly: its company attribute, its version,
 * and a folder named after the company under the user's Personal folder.
 */
using System.Reflection;
using System.IO;
using System;

namespace PQProFramework.Constants
{
    public static class Library
    {
        private static string GetCompany()
        {
            var assemblyCompanyAttribute = (AssemblyCompanyAttribute)Assembly.GetCustomAttributes(typeof(AssemblyCompanyAttribute), true)[0];
            return assemblyCompanyAttribute.Company;
        }

        /// <summary>
        /// Declared before Company because static fields initialize in text order and GetCompany
        /// reads this field.
        /// </summary>
        public static readonly Assembly Assembly = Assembly.GetExecutingAssembly();
        public static readonly string Company = GetCompany();
        public static readonly string Website = "www.drarino.com";
        public static readonly Version Version = Assembly.GetName().Version;
        public static readonly string CompanyDirectory = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), Company);
    }
}
