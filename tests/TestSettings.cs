using System.IO;
using System.Runtime.CompilerServices;
using PowerView2.Constants;
using Xunit;

// Windows Forms and GDI+ under Mono are not safe to use from several threads at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// What the program's start does before it builds its window, done once when the tests load.
    /// </summary>
    internal static class TestSettings
    {
        [ModuleInitializer]
        internal static void Start()
        {
            Directory.CreateDirectory(Software.AlternateDataDirectory);
        }
    }
}

namespace System.Runtime.CompilerServices
{
    /// <summary>net48 has no ModuleInitializerAttribute; the compiler takes one declared here.</summary>
    internal sealed class ModuleInitializerAttribute : System.Attribute
    {
    }
}
