using System;

/// <summary>
/// Only one instance is allowed per assembly, so reflection finds at most one build date; the value
/// is kept as given, unparsed.
/// </summary>
[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false)]
internal sealed class AssemblyBuildDateAttribute : Attribute
{
    /// <summary>
    /// Returns the build date of the assembly
    /// </summary>
    public string BuildDate { get; private set; }

    /// <summary>
    /// Constructor for the assembly build date
    /// </summary>
    public AssemblyBuildDateAttribute(string date)
    {
        BuildDate = date;
    }
}
