/*
 * Custom assembly attribute carrying a build date as a plain string, readable through BuildDate.
 */
#region Using Directives

using System;

#endregion

[AttributeUsage( AttributeTargets.Assembly, AllowMultiple = false )]
internal sealed class AssemblyBuildDateAttribute : Attribute
{
    public string BuildDate { get; private set; }

    public AssemblyBuildDateAttribute( string date )
    {
        BuildDate = date;
    }
}
