/*
 * Defines an assembly-level attribute, allowed once per assembly, that stores a build date as a
 * plain string.
 */
using System;

[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false)]
sealed class AssemblyBuildDateAttribute : Attribute
{
    public AssemblyBuildDateAttribute(string date)
    {
        BuildDate = date;
    }

    public string BuildDate { get; private set; }
}
