/*
 * Sets the assembly's product, company, version and description metadata, and stamps a build time
 * through a custom attribute that keeps the given text unparsed in BuildDate for reading by
 * reflection.
 */
using System;

using System.Reflection;




[assembly: AssemblyProduct("UMS")]

[assembly: AssemblyConfiguration("")]

[assembly: AssemblyCompany("NORDABEX")]

[assembly: AssemblyTrademark("")]

[assembly: AssemblyCulture("")]

[assembly: AssemblyVersion("6.11.0.0")]

[assembly: AssemblyFileVersion("6.11.0.0")]

[assembly: AssemblyDescription("RUBS Report Module")]

[assembly: AssemblyBuildDate("2025/09/27 23:00:01")]

/// <summary>
/// AllowMultiple = false makes the compiler reject a second AssemblyBuildDate on the same assembly.
/// </summary>
[System.AttributeUsage(System.AttributeTargets.Assembly, AllowMultiple = false)]
sealed class AssemblyBuildDateAttribute : Attribute
{
    public AssemblyBuildDateAttribute(string date)
    {
        this.BuildDate = date;
    }

    public string BuildDate { get; private set; }
}
