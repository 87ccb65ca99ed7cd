using System.Reflection;
using System.Runtime.InteropServices;

// General Information about an assembly is controlled through the following
// set of attributes. Change these attribute values to modify the information
// associated with an assembly.
[assembly: AssemblyTitle("NORDABEX.ASR.UMS.Shared.Models")]
[assembly: AssemblyDescription("Used In AMI, WMS, EBS, CIS, EMS ")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("Example Software Inc.")]
[assembly: AssemblyProduct("NORDABEX.ASR.UMS.Shared.Models")]
[assembly: AssemblyCopyright("Copyright © Example Software Inc. 2017 All Rights Reserved")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]
[assembly: Guid("06759f02-e999-4d0d-b54a-1bfbfd0290d6")]
