/*
 * Marks the assembly with title, description, product and a build-date string, and defines the
 * assembly-only, single-use attribute that stores that string exactly as passed.
 */
using System;
using System.Reflection;
[assembly: AssemblyTitle("ShoreTel Addin")]
[assembly: AssemblyDescription("ShoreTel Addin for PhoneBar")]
[assembly: AssemblyProduct("ShoreTel Addin")]
[assembly: AssemblyBuildDate("$BUILD_DATE$")]
[System.AttributeUsage(System.AttributeTargets.Assembly, AllowMultiple = false)]
sealed class AssemblyBuildDateAttribute : System.Attribute
{
  public string BuildDate { get; private set; }
  public AssemblyBuildDateAttribute(string date)
  {
    BuildDate = date;
  }
}
