/*
 * Holds a single build-date string for an assembly, stored exactly as passed to the constructor.
 */
using System;

[System.AttributeUsage(System.AttributeTargets.Assembly, AllowMultiple = false)]
sealed class AssemblyBuildDateAttribute : Attribute
{
    public string BuildDate { get; private set; }

    public AssemblyBuildDateAttribute(string date)
    {
        this.BuildDate = date;
    }
}
