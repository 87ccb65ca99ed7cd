/*
 * Assembly-level attribute that holds a single build date string, given to the constructor and not
 * settable from outside.
 */
using System;
using System.Reflection;

[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false)]
internal sealed class AssemblyBuildDateAttribute : Attribute
{
    #region Public properties

    public string BuildDate { get; private set; }

    #endregion

    #region Constructor

    public AssemblyBuildDateAttribute(string date)
    {
        BuildDate = date;
    }

    #endregion
}
