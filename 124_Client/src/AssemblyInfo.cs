#region Using Directives

using System;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

#endregion

[assembly: AssemblyBuildDate( "2/7/2023 15:32:08" )]
[assembly: ComVisible( false ), CLSCompliant( false )]
// The following GUID is for the ID of the typelib if this project is exposed to COM
[assembly: Guid( "b47c265f-a0ff-4830-8156-31f26e20d808" )]
[assembly: NeutralResourcesLanguage( "" )]
