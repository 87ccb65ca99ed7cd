/*
 * Sets the assembly's title, description and COM visibility, and declares an attribute that
 * carries a build-date string for the assembly.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

// Information on this assembly is exposed via the following set of attributes.
[assembly: AssemblyTitle("Nordabex.Ums.CreditReview.Wudb.Client")]
[assembly: AssemblyDescription("NORDABEX UMS Wudb Credit Review Client")]
[assembly: System.Runtime.InteropServices.ComVisible(false)]

/// <summary>
/// Only one instance is allowed per assembly, and it can be applied only at assembly level.
/// </summary>
[System.AttributeUsage(System.AttributeTargets.Assembly, AllowMultiple = false)]
internal sealed class AssemblyBuildDateAttribute : System.Attribute
{
	public string BuildDate { get; private set; }
	public AssemblyBuildDateAttribute(string date)
	{
		BuildDate = date;
	}
}
