/*
 * Defines an assembly-only attribute, allowed once per assembly, that holds a build date string.
 */
using System;

[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false)]
sealed class AssemblyBuildDateAttribute : Attribute
{
    public string BuildDate { get; private set; }
    public AssemblyBuildDateAttribute(String date)
    {
        BuildDate = date;
    }
}
