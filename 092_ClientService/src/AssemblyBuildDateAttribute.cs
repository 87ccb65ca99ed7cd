/*
 * Declares a single assembly-level attribute that holds a build date string.
 */
using System;
using System.Reflection;

[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false)]
internal sealed class AssemblyBuildDateAttribute : Attribute
{
    public string BuildDate { get; private set; }
    /// <summary>
    /// Stored as given, without parsing, so any string is kept.
    /// </summary>
    public AssemblyBuildDateAttribute(string date)
    {
        BuildDate = date;
    }
}
