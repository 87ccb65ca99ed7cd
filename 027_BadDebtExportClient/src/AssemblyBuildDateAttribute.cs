/*
 * Assembly-level attribute that records a build date as a string, fixed once at construction.
 */
using System;


[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false)]
sealed class AssemblyBuildDateAttribute : Attribute
{
    public string BuildDate { get; private set; }
    public AssemblyBuildDateAttribute(string date)
    {
        BuildDate = date;    
    }
}
