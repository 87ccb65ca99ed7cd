using System.Reflection;
using System;

[assembly:CLSCompliant(true)]

//! Information about this assembly is defined by the following
//! attributes. 
//! 
//! change them to the information which is associated with the assembly
//! you compile.
[assembly: AssemblyTitle("NORDABEX.UMS.Client.ConfigSettings")]
[assembly: AssemblyDescription("")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("Example Systems Inc.")]
[assembly: AssemblyProduct("NORDABEX.UMS.Client.ConfigSettings")]
[assembly: AssemblyCopyright("Copyright by Example Systems Inc. @ 2014")]
[assembly: AssemblyTrademark("Universal Ballot System / An Example Product ")]
[assembly: AssemblyCulture("")]		
[assembly: AssemblyVersion("6.11.0.0")]
[assembly: AssemblyInformationalVersion("6.11.0.20250121")]
//! The following attributes specify the key for the sign of your assembly. See the
//! .NET Framework documentation for more information about signing.
[assembly: AssemblyDelaySign(false)]
/// Date on which this assembly was compiled
[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false)]
internal sealed class AssemblyBuildDateAttribute : Attribute 
{
	public string BuildDate {
		get;
		private set;
	}
	/// Constructor
	public AssemblyBuildDateAttribute(string date)
	{
	    this.BuildDate = date;
	}
}
