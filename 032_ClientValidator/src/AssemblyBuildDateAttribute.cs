using System;
using System.Reflection;
using System.Resources;

/// <summary>
/// Defines a custom attribute that provides the build date of an assembly.
/// </summary>
[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false)]
sealed class AssemblyBuildDateAttribute : Attribute
{
    /// <summary>
    /// Gets the build date of an assembly.
    /// </summary>
    public string BuildDate { get; private set; }

    /// <summary>
    /// Initializes a new instance of the <see cref="AssemblyBuildDateAttribute"/> class.
    /// </summary>
    /// <param name="date">The build date.</param>
    public AssemblyBuildDateAttribute(string date)
    {
        // The date is kept as the raw string passed in, so no parsing or culture check happens
        // here and any format the build supplies is stored unchanged.
        this.BuildDate = date;
    }
}
