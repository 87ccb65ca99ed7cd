/*
 * Exposes document management provider lookups and saves as a WCF service, registered under the
 * contract and name given in its export attribute. Each operation creates a new
 * DocMgmtServiceUtils and passes its arguments on unchanged, so no state is kept between calls.
 */
using System;
using System.ServiceModel;
using NORDABEX.UMS.SDK.Common.Wcf;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.DocMgmtProviders;
using NORDABEX.UMS.Server.Services.Common;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.SDK.Common.Wcf.Serialization;

namespace NORDABEX.UMS.SDK.Server.ExternalInterfaces.DocMgmt
{
	[SerializationSurrogate]
	[WcfServiceExport(typeof(IDocMgmtService), "docmgmtservice")]
	public class DocMgmtService : MarshalByRefObject, NORDABEX.UMS.Common.WcfServices.Interfaces.IWcfService, IDocMgmtService
	{
		#region IDocMgmtService Implementation

		/// <summary>
		/// Returns null when the company has no provider row, as the helper does.
		/// </summary>
		public IDocMgmtProvider GetCompanyDocMgmtProvider(int companyid)
		{
			DocMgmtServiceUtils utils = new DocMgmtServiceUtils();
			return utils.GetCompanyDocMgmtProvider(companyid);
		}

		public void SaveDocMgmtProvider(IDocMgmtProvider provider, int userAltered)
		{
			DocMgmtServiceUtils utils = new DocMgmtServiceUtils();
			utils.SaveDocMgmtProvider(provider, userAltered);
		}

		public ModelCollection<IDocMgmtProvider> GetDocMgmtProviders(int companyid)
		{
			DocMgmtServiceUtils utils = new DocMgmtServiceUtils();
			return utils.GetDocMgmtProviders(companyid);
		}

        #endregion
    }
}
