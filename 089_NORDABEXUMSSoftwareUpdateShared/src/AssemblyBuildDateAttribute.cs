/*
 * Assembly-level attribute, allowed once per assembly, whose constructor stores a date string as
 * BuildDate.
 */
using System;
using System.Reflection;

[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false)]
internal sealed class AssemblyBuildDateAttribute : Attribute
{
    public AssemblyBuildDateAttribute(string date)
    {
        BuildDate = date;
    }

    public string BuildDate { get; private set; }
}
