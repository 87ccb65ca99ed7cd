using global::NORDABEX.UMS.Common.Addin.MassAddDocumentsNotesContacts;
using global::System.Reflection;
using global::System.Runtime.CompilerServices;
using global::System.Runtime.InteropServices;
using global::System.Runtime.Versioning;
using global::NORDABEX.UMS.Common.Addin.MassAddDocumentsNotesContacts.Resources;

// General Information about an assembly is controlled through the following
// set of attributes. Change these attribute values to modify the information
// associated with an assembly.
[assembly: AssemblyTitle(nameof(NORDABEX.UMS.Common.Addin.MassAddDocumentsNotesContacts))]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("Example Corp.")]
[assembly: AssemblyProduct(nameof(NORDABEX.UMS.Common.Addin.MassAddDocumentsNotesContacts))]
[assembly: AssemblyCopyright("Copyright © Example Corp. 2017")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]
[assembly: AssemblyVersion("6.11.0.0")]

// Setting ComVisible to false makes the types in this assembly not visible
// to COM components.  If you need to access a type in this assembly from
// COM, set the ComVisible attribute to true on that type.
[assembly: ComVisible(false)]

// The following GUID is for the ID of the typelib if this project is exposed to COM.
[assembly: Guid("71BBCA9B-AA6C-4191-B40F-B3EB34ECC393" )]

// Information about this assembly is defined by the following attributes.
// Change them to the values specific to your project.
[assembly: AssemblyFileVersion("6.11.0.0" )]

[assembly: TargetFramework(".NETFramework,Version=v4.7.2", FrameworkDisplayName = ".NET Framework 4.7.2")]
