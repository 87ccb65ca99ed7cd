/*
 * Assembly-level attribute, at most one per assembly, that stores the build date string exactly as
 * passed.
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
