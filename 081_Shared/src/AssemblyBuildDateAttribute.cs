/*
 * Lets an assembly carry a single build date string, which is read back through BuildDate.
 */
using System;

[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false)]
internal sealed class AssemblyBuildDateAttribute : Attribute
{
    public string BuildDate { get; private set; }
    public AssemblyBuildDateAttribute(string date)
    {
        // Stored exactly as passed, without parsing or checks.
        BuildDate = date;
    }
}
