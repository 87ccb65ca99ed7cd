/*
 * Sets the assembly's identity metadata and declares an attribute, allowed once per assembly, that
 * records a build date.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;

[assembly: AssemblyTitle("NORDABEX.UMS.Client.Settings")]
[assembly: AssemblyDescription("")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("Example Billing Systems, Inc.")]
[assembly: AssemblyProduct("NORDABEX.UMS.Client.Settings")]
[assembly: ComVisible(false)]
[assembly: Guid("a128f176-6af3-4df9-9bba-6851d8f17811")]
[assembly: AssemblyVersion("6.11.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]

[System.AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false)]
internal sealed class AssemblyBuildDateAttribute : Attribute
{
	public string BuildDate { get; private set; }

	/// <summary>
	/// The date string is stored as given, with no parsing or format check, and BuildDate cannot be
	/// set from outside the class afterwards.
	/// </summary>
	public AssemblyBuildDateAttribute(String date)
	{
		BuildDate = date;
	}
}
