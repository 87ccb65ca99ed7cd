/*
 * Assembly-level attribute that keeps one build date string, exactly as passed to its constructor.
 */
using System;

[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false)]
sealed class AssemblyBuildDateAttribute : Attribute
{
    public AssemblyBuildDateAttribute(string date)
    {
        BuildDate = date;
    }

    public string BuildDate { get; private set; }
}
