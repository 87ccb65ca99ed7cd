/*
 * Marks an assembly with a build-date string given once at construction and read through
 * BuildDate; the text is stored unparsed.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;

[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false)]
internal sealed class AssemblyBuildDateAttribute : Attribute
{
    #region Constructors

    public AssemblyBuildDateAttribute(String date)
    {
        BuildDate = date;
    }

    #endregion

    #region Public Properties

    public String BuildDate { get; private set; }

    #endregion
}
