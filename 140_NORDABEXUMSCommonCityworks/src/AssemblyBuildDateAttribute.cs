/*
 * Assembly attribute, allowed once, holding a build date string exactly as given, without parsing
 * it.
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
