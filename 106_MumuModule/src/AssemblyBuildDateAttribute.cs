/*
 * Assembly-level attribute holding a single build date string, exposed as BuildDate.
 */
using System;

[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false)]
sealed class AssemblyBuildDateAttribute : Attribute {
    public string BuildDate { get; private set; }
    public AssemblyBuildDateAttribute(string date) {
        BuildDate = date;
    }
}
