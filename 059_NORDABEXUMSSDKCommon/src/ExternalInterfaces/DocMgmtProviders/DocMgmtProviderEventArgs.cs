/*
 * Event data naming a customer by ID and account number, with a DocMgmtProviderCredential
 * attached.
 */
using System;

namespace NORDABEX.UMS.SDK.Common.ExternalInterfaces.DocMgmtProviders
{
	public class DocMgmtProviderEventArgs: EventArgs
	{
		public int CustomerID {get;set;}
		public string AccountNo {get;set;}
		public DocMgmtProviderCredential CurrentDocMgmtCred {get;set;}
	}
}
