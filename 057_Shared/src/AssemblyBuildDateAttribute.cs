/*
 * Defines an assembly-level attribute that stores one build date string, set once through its
 * constructor.
 */
using System;

[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false)]
internal sealed class AssemblyBuildDateAttribute : Attribute {
    public string BuildDate { get; private set; }

    public AssemblyBuildDateAttribute(string date) {
        BuildDate = date;
    }
}
