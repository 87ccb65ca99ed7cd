// General Information about an assembly is controlled through the following
// set of attributes. Change these attribute values to modify the information
// associated with an assembly.
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using NORDABEX.UMS.Common.Addin.MassAddDocumentsNotesContacts.Resources;

[assembly: AssemblyTitle(nameof(NORDABEX.UMS.Common.Addin.MassAddDocumentsNotesContacts))]

[assembly: AssemblyConfiguration("")]

[assembly: AssemblyCompany("Example Corp.")]
[assembly: AssemblyProduct(nameof(NORDABEX.UMS.Common.Addin.MassAddDocumentsNotesContacts))]
[assembly: AssemblyCopyright("Copyright © Example Corp. 2017")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]

// Setting ComVisible to false makes the types in this assembly not visible
// to COM components.  If you need to access a type in this assembly from
// COM, set the ComVisible attribute to true on that type.
[assembly: ComVisible(false)]

// The following GUID is for the ID of the typelib if this project is exposed to COM.
[assembly: Guid("71BBCA9B-AA6C-4191-B40F-B3EB34ECC393")]

// Information about this assembly is defined by the following attributes.
// Change them to the values specific to your project.
[assembly: AssemblyVersion("6.11.0.0")]
[assembly: AssemblyFileVersion("6.11.0.0")]

[assembly: AssemblyBuildDate("3/25/2026 12:50:45 PM")]

[assembly: TargetFramework(".NETFramework,Version=v4.7.2", FrameworkDisplayName = ".NET Framework 4.7.2")]

[global::System.AttributeUsage(global::System.AttributeTargets.Assembly, AllowMultiple = false)]
internal sealed class AssemblyBuildDateAttribute : global::System.Attribute
{
    public string BuildDate { get; private set; }

    public AssemblyBuildDateAttribute(string date)
    {
        BuildDate = date;
    }
}
