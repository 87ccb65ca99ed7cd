/*
 * Assembly-level attribute that holds a build date string exactly as given, readable but not
 * settable from outside.
 */
using System;

[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false)]
 sealed class AssemblyBuildDateAttribute : Attribute
{
    public string BuildDate
    {
        get;
        private set;
    }

    public AssemblyBuildDateAttribute(string date)
    {
        BuildDate = date;
    }
}
