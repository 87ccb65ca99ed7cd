/*
 * Declares an assembly-level attribute that holds a build date string, and allows only one per
 * assembly.
 */
using System;
using System.Reflection;

[AttributeUsage(System.AttributeTargets.Assembly, AllowMultiple = false)]
internal sealed class AssemblyBuildDateAttribute : Attribute
{
    public string BuildDate { get; private set; }

    public AssemblyBuildDateAttribute(string date)
    {
        this.BuildDate = date;
    }
}
