using System;
using System.Configuration;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

// General Information about an assembly is controlled through the following
// set of attributes. Change these attribute values to modify the information
// associated with an assembly.
[assembly: AssemblyTitle("NORDABEX.UMS.Cityworks.Shared")]
[assembly: AssemblyDescription("")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("Cityworks Inc")]
[assembly: AssemblyProduct("NORDABEX.UMS.Cityworks.Shared")]
[assembly: AssemblyCopyright("Copyright © 2020")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]

// Setting ComVisible to false makes the types in this assembly not visible
// to COM components.  If you need to access a type in this assembly from
// COM, set the ComVisible attribute to true on that type.
[assembly: ComVisible(false)]

// The following GUID is for the ID of the typelib if this project is exposed to COM
[assembly: Guid("5f6f374b-1512-4229-91d7-e5d3738222d4")]

// Version information for an assembly consists of the following four values:
//
//      Major Version
//      Minor Version
//      Build Number
//      Revision
//
[assembly: AssemblyVersion(VersionLocale.Version)]

//Ensure versions are runtime based.
[assembly: AssemblyFileVersion(VersionLocale.Version)]

[assembly: AssemblyBuildDate(VersionLocale.BuildDate)]

[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false)]
internal sealed class AssemblyBuildDateAttribute : Attribute
{
    public string BuildDate { get; private set; }

    public AssemblyBuildDateAttribute(string date)
    {
        this.BuildDate = date;
    }
}
