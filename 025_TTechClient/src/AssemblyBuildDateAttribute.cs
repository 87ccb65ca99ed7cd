/*
 * Marks an assembly with a build date string, stored unchanged and exposed through BuildDate.
 */
using System;

[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false)]
sealed class AssemblyBuildDateAttribute : Attribute
{
    #region Properties

    public string BuildDate { get; private set; }

    #endregion

    #region Constructor

    public AssemblyBuildDateAttribute(string date)
    {
        this.BuildDate = date;
    }

    #endregion
}
