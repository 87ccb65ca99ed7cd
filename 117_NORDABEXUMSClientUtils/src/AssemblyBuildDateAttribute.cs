using System;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;

// General Information about an assembly is controlled through the following 
// set of attributes. Change these attribute values to modify the information
// associated with an assembly.
[assembly: AssemblyTitle(@"NORDABEX.UMS.Client.Utils Dynamic Link Library")]
[assembly: AssemblyDescription(@"NORDABEX.UMS.Client.Utils Dynamic Link Library (DLL)  is a library of routines used by the UMS clients.")]
[assembly: AssemblyCompany(@"NORDABEX")]
[assembly: AssemblyProduct(@"UMS (User Monitoring System)")]
[assembly: AssemblyCopyright(@"Copyright © 2004 NORDABEX.")]
[assembly: AssemblyCulture(@"")]

// Version information for an assembly consists of the following four values:
//
//      Major Version
//      Minor Version 
//      Build Number
//      Revision
//
[assembly: AssemblyVersion(@"6.11.0.0")]
[assembly: AssemblyFileVersion(@"6.11.0.0")]
[assembly: CLSCompliant(true)]

[assembly: NeutralResourcesLanguageAttribute(@"en-US", UltimateResourceFallbackLocation.Satellite)]

/// <summary>
/// build date of this dll
/// </summary>
[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false)]
sealed class AssemblyBuildDateAttribute : System.Attribute
{

    /// <summary>
    /// Build Date for assembly
    /// </summary>
    public string BuildDate { get; private set; }


    /// <summary>
    /// constructor
    /// </summary>
    /// <param name="date"></param>
    public AssemblyBuildDateAttribute(string date)
    {
        BuildDate = date;
    }
}
