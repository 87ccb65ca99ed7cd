using System;

/// <summary>
/// Holds the build date of the assembly
/// </summary>
[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false)]
internal sealed class AssemblyBuildDateAttribute : Attribute
{
    public string BuildDate { get; private set; }

    /// <summary>
    /// The date is kept as the string given, without parsing or checking.
    /// </summary>
    public AssemblyBuildDateAttribute(string date)
    {
        BuildDate = date;
    }
}
