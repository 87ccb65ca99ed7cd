using NORDABEX.UMS.Common.BLL;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Windows;

[assembly: SuppressMessage("Microsoft.Design", "CA1060:MovePInvokesToNativeMethodsClass", Justification = "Original code.")]
[assembly: SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Metadata", Justification = "Naming matches package.")]
[assembly: SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "Comes with an exception handler in the caller.")]
[assembly: SuppressMessage("Microsoft.Usage", "CA2237:MarkISerializableTypesWithSerializable", Justification = "Its all handled.")]
[assembly: SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "We want to show the error.")]
[assembly: SuppressMessage("Reliability", "CA2000:Dispose objects before losing scope", Justification = "False postive that has no resolution.")]
[assembly: SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly", Justification = "No unmanaged resources.")]
[assembly: SuppressMessage("Microsoft.Design", "CA2230:UseCDataSectionForEmbeddedMarkup", Justification = "Entity references here are appropriate.")]
[assembly: SuppressMessage("Reliability", "CA2000:Dispose objects before losing scope", Justification = "Disposed through a different mechanism.")]
[assembly: SuppressMessage("Usage", "CA2213:Disposable fields should be disposed", Justification = "Disposed through a different mechanism.")]
[assembly: SuppressMessage("Reliability", "CA2007:Consider calling ConfigureAwait on the awaited task", Justification = "Not a library.")]
[assembly: SuppressMessage("Design", "CA1030:Use events where appropriate", Justification = "No events; it's just a respond to request model.")]
[assembly: SuppressMessage("Design", "CA1054:Uri parameters should not be strings", Justification = "Strings are appropriate for URIs here.")]
[assembly: SuppressMessage("Design", "CA1056:Uri properties should not be strings", Justification = "Strings are appropriate for URIs here.")]
[assembly: SuppressMessage("Usage", "CA2254:Template should be a static expression", Justification = "Template is unavoidable.")]
[assembly: SuppressMessage("UmsVersion", "1.0.0", Justification = "Duplication in code possible for some small classes.")]
[assembly: SuppressMessage("UmsVersion", "1.0.1", Justification = "Generic exception handling for non-specific application process.")]
[assembly: SuppressMessage("UmsVersion", "1.0.2", Justification = "XML comments do not exist here.")]
[assembly: CLSCompliant(false)]
[assembly: ComVisible(false)]
[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]
[assembly: AssemblyBuildDate(UmsAssembly.BuildNumber)]
