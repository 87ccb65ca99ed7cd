/*
 * Declares the WCF operations that export a collection of ledgers with a batch date, each
 * returning an int, and inherits Exit from IExitable.
 */
using System.ServiceModel;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Interfaces.Interop32Bit
{
	[ServiceContract]
	public interface ICYMA : IExitable
	{
		[OperationContract]
		int ExportLedgers(CYMAConfiguration configuration, ModelCollection<Ledger> ledgers, System.DateTime batchDate);
		/// <summary>
		/// This needs its own name because WCF rejects two operations with the same name.
		/// </summary>
		[OperationContract]
		int ExportLedgersAuthenticated(CYMAConfiguration configuration, ModelCollection<Ledger> ledgers, System.DateTime batchDate, Credentials credentials);
	}
}
