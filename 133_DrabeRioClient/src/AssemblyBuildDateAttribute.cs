/*
 * Assembly-level attribute that stores a single build-date string, readable through BuildDate.
 */
using System;

[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false)]
sealed class AssemblyBuildDateAttribute : Attribute
{
    public AssemblyBuildDateAttribute(string date) { BuildDate = date; }
    public string BuildDate { get; private set; }
}
