/*
 * Assembly-level attribute that stores a build date string, exposed read-only as BuildDate.
 */
using System;

[AttributeUsage(AttributeTargets.Assembly)]
internal sealed class AssemblyBuildDateAttribute : Attribute
{
  public string BuildDate { get; private set; }

  public AssemblyBuildDateAttribute(string date)
  {
    BuildDate = date;
  }
}
