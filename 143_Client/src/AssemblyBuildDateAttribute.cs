using System;

/// <summary>
/// Records the build date of the assembly.
/// </summary>
[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false)]
internal sealed class AssemblyBuildDateAttribute : Attribute
{
    /// <summary>
    /// The BuildDate value.
    /// </summary>
    public string BuildDate { get; private set; }

    /// <summary>
    /// The date is stored exactly as given, without parsing.
    /// </summary>
    public AssemblyBuildDateAttribute(string date)
    {
        this.BuildDate = date;
    }
}
