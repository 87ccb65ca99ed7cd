/*
 * Declares an assembly-level attribute, allowed once per assembly, that stores a build date string
 * unchanged.
 */
using System;

// ReSharper disable once CheckNamespace
[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false)]
internal sealed class AssemblyBuildDateAttribute : Attribute
{
    public string BuildDate { get; private set; }

    public AssemblyBuildDateAttribute(string date)
    {
        this.BuildDate = date;
    }
}
