/*
 * Assembly-level attribute that holds a single build-date string, set once through its
 * constructor.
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
        this.BuildDate = date;
    }
}
