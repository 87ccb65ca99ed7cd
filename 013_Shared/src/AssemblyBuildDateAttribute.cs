/*
 * Assembly-level attribute holding one build-date string as given; AllowMultiple false permits
 * only one per assembly.
 */
using System;
using System.Reflection;

[System.AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false)]
internal sealed class AssemblyBuildDateAttribute : Attribute
{
	public AssemblyBuildDateAttribute(String date) { BuildDate = date; }
	public String BuildDate { get; private set; }
}
