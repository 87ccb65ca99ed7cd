using System;

/// <summary>
/// Adds a build date value to the assembly.
/// </summary>
[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false)]
sealed class AssemblyBuildDateAttribute : Attribute
{
    public string BuildDate { get; private set; }
    /// <summary>
    /// The date is kept exactly as the string given, with no parsing.
    /// </summary>
    public AssemblyBuildDateAttribute(string date)
    {
        BuildDate = date;
    }
}
