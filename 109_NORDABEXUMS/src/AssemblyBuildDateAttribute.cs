/*
 * Defines an assembly-level attribute, allowed once per assembly, that stores a build date as the
 * exact string given to its constructor and exposes it through the read-only BuildDate property.
 */
using System;

/// <summary>
/// Attribute that holds additional metadata about an assembly
/// </summary>
[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false)]
// ReSharper disable once InconsistentNaming
#pragma warning disable S101 // Types should be named in PascalCase
internal sealed class AssemblyBuildDateAttribute : Attribute
#pragma warning restore S101 // Types should be named in PascalCase
{
    /// <summary>
    /// Gets the build date of the assembly.
    /// </summary>
    /// <value>
    /// The build date.
    /// </value>
    // ReSharper disable once PropertyCanBeMadeInitOnly.Global
    // ReSharper disable once UnusedAutoPropertyAccessor.Global
    public string BuildDate { get; private set; }

    /// <summary>
    /// Initializes a new instance of the <see cref="AssemblyBuildDateAttribute"/> class.
    /// </summary>
    /// <param name="date">The date.</param>
    public AssemblyBuildDateAttribute(string date)
    {
        // The value is stored as given, with no parsing or validation, so any format or a null is
        // kept unchanged.
        BuildDate = date;
    }
}
