/*
 * Sets the assembly's descriptive metadata and declares an assembly-level attribute that carries a
 * build date as a plain string.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;

[assembly: AssemblyTitle("OwnersToLocationContactsCommon")]
[assembly: AssemblyDescription("OwnersToLocationContactsCommon")]
[assembly: AssemblyCompany("NORDABEX Software")]
[assembly: AssemblyProduct("NORDABEX.UMS.Common/OwnersToLocationContactsCommon")]
[assembly: AssemblyCopyright("NORDABEX Software 2024")]

[assembly: ComVisible(false)]
[assembly: Guid("80C8387C-483D-49F2-A1A2-358906A91A9E")]

[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]

/// <summary>
/// AllowMultiple is false, so the compiler rejects a second build-date attribute on the same
/// assembly.
/// </summary>
[System.AttributeUsage(System.AttributeTargets.Assembly, AllowMultiple = false)]
internal sealed class AssemblyBuildDateAttribute : System.Attribute
{
  public string BuildDate
  {
    get; private set;
  }
  /// <summary>
  /// The text is stored exactly as passed, with no parsing or format check.
  /// </summary>
  public AssemblyBuildDateAttribute( string date )
  {
    this.BuildDate = date;
  }
} //AssemblyBuildDateAttribute
