/*
 * Declares an assembly-level attribute that keeps a build date as an unparsed string for
 * reflection to read, and allows at most one per assembly.
 */
using System;
using System.Reflection;

/// <summary>
/// Represents the assembly build date
/// </summary>
[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false)]
sealed class AssemblyBuildDateAttribute : Attribute
{
    /// <summary>
    /// Default constructor
    /// </summary>
    /// <param name="date">The date</param>
    public AssemblyBuildDateAttribute(String date)
    {
        this.BuildDate = date;
    }

    /// <summary>
    /// Gets the build date
    /// </summary>
    public String BuildDate { get; private set; }
}
