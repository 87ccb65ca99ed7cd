using System;

// Mark the assembly so another assembly may interrogate this one for a build value at runtime
[AttributeUsage(AttributeTargets.Assembly,
                AllowMultiple = false)]
internal sealed class AssemblyBuildDateAttribute : Attribute {
	public string BuildDate { get; private set; }
	
	/// <summary>
	/// The date string is stored as given; no parsing or format check is done here.
	/// </summary>
	public AssemblyBuildDateAttribute( string date ) {
		BuildDate = date;
	}
}
