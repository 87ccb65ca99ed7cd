using System;
using System.Reflection;
using System.Resources;
using System.Runtime.InteropServices;

[assembly: AssemblyCompany("NORDABEX Software")]
[assembly: AssemblyProduct("NORDABEX UMS")]
[assembly: AssemblyVersion("6.11")]
[assembly: AssemblyFileVersion("6.11.0.0")]
[assembly: AssemblyTrademark("NORDABEX is a registered trademark of NORDABEX Software.")]
[assembly: ComVisible(false)]
[assembly: NeutralResourcesLanguage("en-US")]

#if DEBUG
[assembly: AssemblyConfiguration("Debug")]
#else
[assembly: AssemblyConfiguration("Release")]
#endif

[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false)]
sealed class AssemblyBuildDateAttribute : Attribute
{
    public AssemblyBuildDateAttribute(string date)
    {
        BuildDate = date;
    }

    public string BuildDate { get; private set; }
}
