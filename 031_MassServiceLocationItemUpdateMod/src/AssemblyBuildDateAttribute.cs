/*
 * Assembly-level attribute, allowed once per assembly, that holds a build date string and exposes
 * it read-only as BuildDate.
 */
using System;

[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false)]
internal sealed class AssemblyBuildDateAttribute : Attribute
{
    public string BuildDate { get; private set; }
    public AssemblyBuildDateAttribute(String date)
    {
        BuildDate = date;
    }
}
