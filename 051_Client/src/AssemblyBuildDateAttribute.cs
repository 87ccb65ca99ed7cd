/*
 * Assembly-level attribute that holds one build date string, set only through its constructor.
 */
using System;

[System.AttributeUsage(System.AttributeTargets.Assembly, AllowMultiple = false)]
sealed class AssemblyBuildDateAttribute : System.Attribute
{
	public string BuildDate { get; private set; }

	public AssemblyBuildDateAttribute(string date)
	{
		BuildDate = date;
	}
}
