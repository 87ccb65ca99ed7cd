/*
 * Assembly-level attribute, allowed once per assembly, that keeps the build date string passed to
 * its constructor unparsed.
 */
using System;

[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false)]
internal sealed class AssemblyBuildDateAttribute : Attribute
{
    #region Constructors.
    public AssemblyBuildDateAttribute(string date)
    {
        BuildDate = date;
    } // AssemblyBuildDateAttribute
    #endregion Constructors.

    #region Properties.
    public string BuildDate { get; private set; }
    #endregion Properties.
}
