/*
 * Assembly-level attribute, allowed once per assembly, that keeps the build date string exactly as
 * it was passed.
 */
using System;

#pragma warning disable 618
[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false)]
internal sealed class AssemblyBuildDateAttribute : Attribute
#pragma warning restore 618
{
    public String BuildDate { get; private set; }

    public AssemblyBuildDateAttribute(String date)
    {
        this.BuildDate = date;
    }
}
