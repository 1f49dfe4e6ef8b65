/*
 * Stamps the assembly with VersionTable.Version for all three version attributes. It also declares
 * a static field of the Soneta.Types FromTo type, set to its default.
 */
using System.Reflection;
using Soneta.Types;

[assembly: AssemblyVersion(Soneta.Types.VersionTable.Version)]
[assembly: AssemblyFileVersion(Soneta.Types.VersionTable.Version)]
[assembly: AssemblyInformationalVersion(Soneta.Types.VersionTable.Version)]

namespace dorbenor.webcon.core.UI
{
    public static class EnsureSonetaTypesReferenceClass
    {
        static readonly FromTo EnsureSonetaTypesReferenceVariable = default;
    }
}
