using System;

/// <summary>
/// Assembly attribute that carries the build date, so that other code can retrieve this info.
/// </summary>
[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false)]
internal sealed class AssemblyBuildDateAttribute : Attribute
{
    /// <summary>
    /// Gets the BuildDate.
    /// </summary>
    public string BuildDate { get; private set; }

    // This is a positional argument

    /// <summary>
    /// Initializes a new instance of the <see cref="AssemblyBuildDateAttribute"/> class.
    /// </summary>
    /// <param name="date">The date.</param>
    public AssemblyBuildDateAttribute(string date)
    {
        // Stored exactly as passed; the attribute does not parse or check the date, so readers get
        // back the same text that was written.
        BuildDate = date;
    }
}
