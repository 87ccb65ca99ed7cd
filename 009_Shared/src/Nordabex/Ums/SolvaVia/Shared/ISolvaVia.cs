using System;
using System.Collections.Generic;
using System.ServiceModel;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using NORDABEX.Shared.WcfExtensions.ExceptionHandling;


namespace Nordabex.Ums.SolvaVia.Shared
{
	/// <summary>
	/// Web Service for passing data to the SolvaVia system for account creation.
	/// </summary>
	[ServiceContract(Namespace = "NORDABEX.UMS.Interfaces")]
	[WcfServicePath("SolvaVia")]
	[NORDABEX.Shared.WcfExtensions.ExceptionHandling.WcfExtensions.ExceptionMarshallingBehavior]
	[ServiceKnownType(typeof(List<CustomerError>))]
	[ServiceKnownType(typeof(CustomerError))]
	public interface ISolvaVia : NORDABEX.UMS.Interfaces.IProcessBase
	{
		/// <summary>
		/// Method that takes in a list of customers and uploades the new account information to SolvaVia
		/// </summary>
		[OperationContract]
		Guid SaveData(List<CustomerDataModel> data);
	}
}
