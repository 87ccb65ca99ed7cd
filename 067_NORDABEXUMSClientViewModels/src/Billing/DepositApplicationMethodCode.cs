using NORDABEX.UMS.Shared.Models.Deposits;

namespace NORDABEX.UMS.Client.ViewModels.Billing
{
	/// <summary>
	/// The deposit application methods that the final deposit application screen treats on its own,
	/// by the IDs of the method list loaded from the server (DepositApplicationMethodType).
	/// </summary>
	public enum DepositApplicationMethodCode
	{
		/// <summary>
		/// The deposit goes to another account; the transfer targets are offered.
		/// </summary>
		TransferDeposit = DepositApplicationMethodType.Transfer,
		/// <summary>
		/// The deposit is applied toward the services the user selects.
		/// </summary>
		ApplyFinal = DepositApplicationMethodType.SelectedServices
	}
}
