/*
 * Lets an assembly carry one build date string, stored as given without parsing.
 */
using System;

[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false)]
sealed class AssemblyBuildDateAttribute : Attribute
{
    public string BuildDate {get; private set;}

    public AssemblyBuildDateAttribute(string date)
    {
        BuildDate = date;
    }

}
