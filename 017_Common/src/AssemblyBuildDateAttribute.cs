/*
 * Assembly-level attribute, allowed once per assembly, that keeps one build date as a string.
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
