/*
 * Declares an assembly-level attribute, allowed at most once, that stores a build-date string as
 * given.
 */
using System;

[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false)]
sealed class AssemblyBuildDateAttribute : Attribute
{
    public string BuildDate { get; private set; }
    public AssemblyBuildDateAttribute(string date)
    {
        this.BuildDate = date;
    }
}
