/*
 * Assembly-level attribute, allowed once per assembly, that holds a build date string exactly as
 * given.
 */
using System;

[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false)]
internal sealed class AssemblyBuildDateAttribute : Attribute
{
	public string BuildDate { get; private set; }

	public AssemblyBuildDateAttribute(string date)
	{
		this.BuildDate = date;
	}
}
