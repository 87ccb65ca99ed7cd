/*
 * Sets the descriptive and version metadata for the client deployment assembly and declares an
 * attribute that stamps a build date string onto it.
 */
[assembly: System.Reflection.AssemblyCompany("Nordabex")]
[assembly: System.Reflection.AssemblyConfiguration("Release")]
[assembly: System.Reflection.AssemblyCopyright("Copyright 2024")]
[assembly: System.Reflection.AssemblyDescription("")]
[assembly: System.Reflection.AssemblyFileVersion("6.11.03185.32026")]
[assembly: System.Reflection.AssemblyInformationalVersion("6.11.03185.32026")]
[assembly: System.Reflection.AssemblyProduct("Nordabex.Ums.Deployment.Client")]
[assembly: System.Reflection.AssemblyTitle("Nordabex.Ums.Deployment.Client")]
[assembly: System.Reflection.AssemblyVersion("6.11.0.0")]

/// <summary>
/// Only one build date attribute may be applied per assembly.
/// </summary>
[System.AttributeUsage(System.AttributeTargets.Assembly, AllowMultiple = false)]
sealed class AssemblyBuildDateAttribute : System.Attribute {
	/// <summary>
	/// The date is kept exactly as the string passed in, with no parsing or format check.
	/// </summary>
	public string BuildDate { get; private set; }

	public AssemblyBuildDateAttribute (string date)
	{
		this.BuildDate = date;
	}
}
