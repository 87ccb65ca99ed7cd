/*
 * Assembly-level attribute, at most one per assembly, that holds a build date string as given.
 */
using System;

[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false)]
internal sealed class AssemblyBuildDateAttribute : Attribute
{
    public AssemblyBuildDateAttribute(string date)
    {
        this.BuildDate = date;
    }

    public string BuildDate { get; private set; }
}
