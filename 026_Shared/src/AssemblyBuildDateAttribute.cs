/*
 * Assembly-level attribute that stores one build date as an unparsed string, at most once per
 * assembly.
 */
using System;

[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false)]
sealed class AssemblyBuildDateAttribute
    : Attribute
{
    public string BuildDate { get; private set; }
    public AssemblyBuildDateAttribute(string date)
        : base()
    {
        BuildDate = date;
    }
}
