/*
 * Marks an assembly with one build date string, readable through the read-only BuildDate property.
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
