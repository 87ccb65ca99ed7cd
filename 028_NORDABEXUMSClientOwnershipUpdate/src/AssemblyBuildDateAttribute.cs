/*
 * Assembly-level attribute that stores a build date string and exposes it through BuildDate.
 */
using System;
using System.Reflection;

[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false)]
sealed class AssemblyBuildDateAttribute : Attribute
{
	public AssemblyBuildDateAttribute(string date)
	{
		this.BuildDate = date;
	}
	public string BuildDate{get; private set;}
}
