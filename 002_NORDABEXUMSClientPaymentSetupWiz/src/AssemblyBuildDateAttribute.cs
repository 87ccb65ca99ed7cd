using System;

/// <summary>
/// Holds the build date of the assembly.
/// </summary>
[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false)]
internal sealed class AssemblyBuildDateAttribute : Attribute
{
    /// <summary>
    /// Gets the build date.
    /// </summary>
    public string BuildDate { get; private set; }

    /// <summary>
    /// Initializes a new instance of the <see cref="AssemblyBuildDateAttribute"/> class.
    /// </summary>
    /// <param name="date">The build date.</param>
    public AssemblyBuildDateAttribute(string date)
    {
        // The date is kept as the string given, unparsed, so any format passed to the attribute is
        // returned as is.
        BuildDate = date;
    }
}
