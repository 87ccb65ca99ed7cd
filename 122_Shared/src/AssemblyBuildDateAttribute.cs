/*
 * Declares an assembly-level attribute, allowed at most once per assembly, that stores a build
 * date as a plain string.
 */
using System;
using System.Reflection;
using System.Reflection.Emit;

#region Attributes
[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false)]
sealed class AssemblyBuildDateAttribute : Attribute 
{
    public string BuildDate { get; private set; }
    public AssemblyBuildDateAttribute(string date)
    {
        BuildDate = date;
    }
}
#endregion
