/*
 * Assembly-level attribute holding one build date string, set through its constructor.
 */
using System;

[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false)]
internal sealed class AssemblyBuildDateAttribute : Attribute
{
	public String BuildDate { get; private set; }

	public AssemblyBuildDateAttribute(String date) { this.BuildDate = date; }
}
