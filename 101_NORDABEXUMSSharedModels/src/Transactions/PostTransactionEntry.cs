/*
 * A flat record for one transaction to post: master ID, type and amount, deposit flag, company,
 * account and location numbers, customer name, email and an optional property ID. Unlike most
 * models here, it carries no serialization attributes.
 */
namespace NORDABEX.UMS.Shared.Models.Transactions
{
	public class PostTransactionEntry
    {
		public long MasterID { get; set; }

		public bool IsDeposit { get; set; }

		public int CompanyID { get; set; }

		public string EmailAdrs { get; set; } 

		public string MasterType { get; set; } 

		public int MasterTypeID { get; set; } 

		public decimal MasterAmount { get; set; }

		public string AccountNo { get; set; }

		public string LocationNo { get; set; } 

		public string CustomerName { get; set; }

		public int? PropertyID { get; set; }

	}
}
