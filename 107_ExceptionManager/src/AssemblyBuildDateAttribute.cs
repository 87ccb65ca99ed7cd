using System;

/// <summary>
/// Adds the assembly build date to the release.
/// </summary>
[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false)]
sealed class AssemblyBuildDateAttribute : Attribute
{
    public string BuildDate { get; private set; }

    /// <summary>
    /// The date is stored exactly as passed in, and nothing here checks or parses its format.
    /// </summary>
    public AssemblyBuildDateAttribute(string date) {
        BuildDate = date;
    }
}
