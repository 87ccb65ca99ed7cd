/*
 * Assembly-level attribute holding a build date string, set only by its constructor; one per
 * assembly.
 */
using System;
using System.Reflection;

[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false)]
internal sealed class AssemblyBuildDateAttribute : System.Attribute
{
    public AssemblyBuildDateAttribute(string date) { BuildDate = date; }
    public string BuildDate { get; private set; }
}
