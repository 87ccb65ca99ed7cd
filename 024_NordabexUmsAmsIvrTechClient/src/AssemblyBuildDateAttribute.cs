/*
 * Assembly-level attribute that carries a build date as a string and may be applied at most once
 * per assembly.
 */
using System;

[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false)]
internal sealed class AssemblyBuildDateAttribute : Attribute
{
    public string BuildDate { get; private set; }
    public AssemblyBuildDateAttribute(string date)
    {
        BuildDate = date;
    }
}
