/*
 * Declares the assembly version and an assembly-level attribute that holds a single build-date
 * string, set once through its constructor.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;

[assembly: AssemblyVersion("6.11.00000.0")]

[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false)]
internal sealed class AssemblyBuildDateAttribute : Attribute
{
    public AssemblyBuildDateAttribute(string date)
    {
        BuildDate = date;
    }

    public string BuildDate { get; private set; }
}
