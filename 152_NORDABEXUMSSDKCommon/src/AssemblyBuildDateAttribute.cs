/*
 * Assembly-level attribute, allowed once per assembly, holding a build date string set at
 * construction.
 */
using System;
[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false)]
internal sealed class AssemblyBuildDateAttribute : Attribute
{
    public AssemblyBuildDateAttribute(string date)
    {
        this.BuildDate = date; 
    }

    public string BuildDate 
    {
        get;
        private set; 
    }
}
