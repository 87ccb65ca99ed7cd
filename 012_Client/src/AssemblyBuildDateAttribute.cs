/*
 * Assembly-level attribute, at most one per assembly, that holds a build date string given to its
 * constructor.
 */
using System;
using System.Reflection;

[global::System.AttributeUsage(System.AttributeTargets.Assembly, AllowMultiple = false)]
sealed class AssemblyBuildDateAttribute : Attribute
{
    public string BuildDate { get; private set; }

    public AssemblyBuildDateAttribute(string date)
    {
        BuildDate = date;
    }
}
