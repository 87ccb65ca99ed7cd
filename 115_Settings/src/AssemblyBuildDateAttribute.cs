/*
 * Defines an assembly attribute that holds a build date string, and stamps this assembly with it
 * plus description, version and title metadata.
 */
using System.Reflection;

[assembly: AssemblyBuildDate("20111111")]

[assembly: AssemblyDescription("CYLAVEL")]
[assembly: AssemblyInformationalVersion("6.0")]
[assembly: AssemblyTitle("CYLAVEL.Server.Settings")]
[System.AttributeUsage(System.AttributeTargets.Assembly, AllowMultiple = false)]
#pragma warning disable IDE1006
internal sealed class AssemblyBuildDateAttribute : System.Attribute
#pragma warning restore IDE1006
{
    public AssemblyBuildDateAttribute(string date)
    {
        BuildDate = date;
    }

    /// <summary>
    /// Only the constructor sets this, and the string is kept as given, without parsing.
    /// </summary>
    public string BuildDate { get; private set; }
}
