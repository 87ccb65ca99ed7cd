using System;

/// <summary>
/// Define assembly build date at compile time.
/// </summary>
[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false)]
internal sealed class AssemblyBuildDateAttribute : Attribute
{
    /// <summary>
    /// Holds the date string exactly as passed to the attribute; it is not parsed or validated.
    /// </summary>
    public string BuildDate { get; private set; }

    public AssemblyBuildDateAttribute(string date)
    {
        BuildDate = date;
    }
}
