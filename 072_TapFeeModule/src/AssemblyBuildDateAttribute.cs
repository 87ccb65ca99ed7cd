/*
 * Declares a single-use assembly attribute holding a build date as an unparsed string, and applies
 * it here.
 */
using System;
using System.Reflection;

[assembly: AssemblyBuildDate("2025-04-22")]
[System.AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false)]
sealed class AssemblyBuildDateAttribute : Attribute
{
    public AssemblyBuildDateAttribute(string date)
    {
        BuildDate = date;
    }
    public string BuildDate { get; private set; }
}
