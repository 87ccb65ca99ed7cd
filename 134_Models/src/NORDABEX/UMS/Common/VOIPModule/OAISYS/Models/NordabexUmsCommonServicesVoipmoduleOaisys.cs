/*
 * Declares the data shapes and the WCF service contract for the OAISYS module's configuration.
 * GetConfiguration returns an OAISYSConfiguration, and SaveConfiguration takes one back.
 * OAISYSConfigurationPrepopulate returns a separate model that holds companies and document-type
 * collections. The interface is registered under OaisysConstants.ServicePath and has
 * ExceptionMarshallingBehavior applied.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using System.ServiceModel;

using NORDABEX.UMS.Common.VOIPModule.OAISYS.Models;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Companies;

using Nordabex.Ums.Wcf.Infrastructure.Shared;

using NORDABEX.Shared.WcfExtensions.ExceptionHandling.WcfExtensions;

namespace NORDABEX.UMS.Common.VOIPModule.OAISYS.Models
{
	[Serializable]
	[DataContract]
	public class OAISYSConfiguration : ModelBase
	{
		public OAISYSConfiguration()
		{}

		[DataMember]
		public Uri ServerAddress { get; set; }

		[DataMember]
		public bool ChangePassword { get; set; }

		[DataMember]
		public string UserName { get; set; }

		[DataMember]
		public byte[] Password { get; set; }
		
		[DataMember]
		public ModelCollection<CompanyDocumentType> CompanyDocumentTypes { get; set; }
	}

	[Serializable]
	[DataContract]
	public class OAISYSConfigurationPrepopulate : ModelBase
	{
		[DataMember]
		public ModelCollection<Company> Companies { get; set; }

		/// <summary>
		/// Maps each int key to its own collection of DocumentType. By contrast,
		/// OAISYSConfiguration.CompanyDocumentTypes is a single flat collection of
		/// CompanyDocumentType.
		/// </summary>
		[DataMember]
		public Dictionary<int, ModelCollection<DocumentType>> CompanyDocumentTypes { get; set; }
	}
}

namespace NORDABEX.UMS.Common.VOIPModule.OAISYS
{
	[SuppressMessage("Microsoft.Design", "CA1053:StaticHolderTypesShouldNotHaveConstructors", Justification = "Has to be this way because some resources are used in the server assemblies and some in the client")]
	[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Breaking down into smaller coherent chunks would add to the maintenance cost")]
	public static class OaisysConstants
	{
		/// <summary>
		/// This has to stay a const, because attribute arguments such as WcfServicePath on
		/// IOAISYSModule must be compile-time constants.
		/// </summary>
		public const string ServicePath = "oaisysmodule";
	}
}

namespace NORDABEX.UMS.Common.VOIPModule.OAISYS.Interfaces
{
	[ServiceContract(Namespace = "NORDABEX.UMS.Interfaces")]
	[WcfServicePath(OaisysConstants.ServicePath)]
	[ExceptionMarshallingBehavior]
	public interface IOAISYSModule
	{
		[OperationContract]
		OAISYSConfigurationPrepopulate OAISYSConfigurationPrepopulate();

		[OperationContract]
		OAISYSConfiguration GetConfiguration();

		[OperationContract]
		void SaveConfiguration(OAISYSConfiguration configuration);
	}
}
