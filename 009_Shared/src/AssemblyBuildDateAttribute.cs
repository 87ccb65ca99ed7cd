/*
 * Assembly-level attribute that holds a build date string, fixed when the attribute is
 * constructed.
 */
using System;

[AttributeUsage(validOn: AttributeTargets.Assembly)]
sealed class AssemblyBuildDateAttribute: Attribute
{
  public string BuildDate { get; private set; }

  public AssemblyBuildDateAttribute(string date)
  {
    BuildDate = date;
  }
}
