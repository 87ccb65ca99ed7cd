using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Common.Limits
{
	[DataContract]
	[Serializable]
	public enum ActiveServicesMissingMeterOption
	{
		[EnumMember]
		InActive = 0,
		
		[EnumMember]
		Active = 1,
		
		[EnumMember]
		Both = 2,

		[EnumMember]
		NONE = 3
	}

	[DataContract]
	[Serializable]
	public enum ActiveServicesOption
	{
		[EnumMember]
		InActive = 0,
		
		[EnumMember]
		Active = 1,
		
		[EnumMember]
		Both = 2,
		// The entries above under the names their callers use.
		Inactive = InActive
	}

	/// <summary>
	/// Flags: All is 3, that is Customer | Contacts, so it equals both bits set rather than a
	/// separate option.
	/// </summary>
	[DataContract]
	[Serializable]
	[Flags]
	public enum AddressesToInclude : byte
	{
		[EnumMember]
		None = 0,
		
		[EnumMember]
		Customer = 1,
		
		[EnumMember]
		Contacts = 2,
		
		[EnumMember]
		All = 3,
		// The entries above under the names their callers use.
		CustomerAddress = Customer,
		ContactAddress = Contacts
	}

	/// <summary>
	/// Not a data contract. Values 0-4 are process steps; 29, 93, 123 and 142 are the values of the
	/// report actions and are kept as they stand, so they must not be renumbered.
	/// </summary>
	public enum BillingProcessAction : byte
    {
		None = 0,
		
		Calculate = 1,
		
		Review = 2,

		Post = 3,

		PostAndCreateStatements = 4,

		ExceptionsReport = 29,

		EditListReport = 93,

		EditListReport2 = 123,

		ChargeEditListReport = 142,

		// The final bill form's bill-company action.
		BillCompany = 143,
		// The entries above under the names their callers use.
		PostingOnly = Post,
		PostCharges = Post,
		PostingAndPrinting = PostAndCreateStatements,
		PostAndCreate = PostAndCreateStatements,
		PostBillsAndCreateStatements = PostAndCreateStatements,
		GenerateAndPostStatements = PostAndCreateStatements,
		// The final bill wizard's two billing actions, as the final bill form's.
		Bill = PostAndCreateStatements,
		Bill2 = BillCompany
	}

	/// <summary>
	/// Flags with no zero member and no Serializable attribute; Both is 3, that is CurrentBalance |
	/// ZeroBalance, so a default value of 0 matches no named option.
	/// </summary>
	[DataContract]
	[Flags]
	public enum DepositRegisterBalanceOptions : byte
	{
		[EnumMember]
		CurrentBalance = 1,

		[EnumMember]
		ZeroBalance = 2,

		[EnumMember]
		Both = 3
	}

	/// <summary>
	/// Last is 0, so a default-initialised value selects Last, not Next.
	/// </summary>
	[DataContract]
	[Serializable]
	public enum DeviceTestingScheduleDateOption
	{
		[EnumMember]
		Next = 1,
		
		[EnumMember]
		Last = 0
	}

	/// <summary>
	/// Both is 3, that is NotExported | Exported.
	/// </summary>
	[DataContract]
	[Serializable]
	[Flags]
	public enum GeneralLedgerIncludeOptions : byte
	{
		[EnumMember]
		None = 0,

		[EnumMember]
		NotExported = 1,

		[EnumMember]
		Exported = 2,

		[EnumMember]
		Both = 3,
		// The entries above under the names their callers use.
		TransactionsExported = Exported,
		TransactionsNotExported = NotExported
	}

	[DataContract]
	[Serializable]
	public enum GeneralLedgerReportOption : byte
	{
		[EnumMember]
		TransactionDate = 1,

		[EnumMember]
		SessionNo = 2,
		// The entries above under the names their callers use.
		Date = TransactionDate
	}

	[DataContract]
	[Serializable]
	public enum InventorySearchFilter : byte
	{
		[EnumMember]
		None = 0,

		[EnumMember]
		AllRecords = 1,

		[EnumMember]
		Manufacturer = 2,

		[EnumMember]
		ItemType = 3,

		[EnumMember]
		ModelNo = 4,

		[EnumMember]
		ModelDesc = 5,

		[EnumMember]
		SerialNo = 6,

		[EnumMember]
		ManufacturerModelNo = 7,

		[EnumMember]
		ManufacturerSerialNo = 8
	}

	[DataContract]
	[Serializable]
	public enum LimitType
	{
		[EnumMember]
		None = 0,

		[EnumMember]
		ActiveCompany = 1,

		[EnumMember]
		CustomerLocation = 2,

		[EnumMember]
		Route = 3,

		[EnumMember]
		Cycle = 4,

		[EnumMember]
		Billgroup = 5,

		[EnumMember]
		Community = 6,

		[EnumMember]
		Report = 7,

		[EnumMember]
		CustomerContactWizard = 8,

		// One account's final bill.
		[EnumMember]
		FinalBill = 9,
		// The inventory setup screen's item search.
		[EnumMember]
		SetupInventory = 10,
		// The entries above under the names their callers use.
		BillGroup = Billgroup,
		Company = ActiveCompany,
		// The posting form's one-customer/location limit.
		SingleLocation = CustomerLocation,
		// The mass add deposit wizard's review: the whole company, filtered to the deposit
		// transactions it created.
		Filter = ActiveCompany
	}

	/// <summary>
	/// Starts at 1, so 0 matches neither Credit nor Charge.
	/// </summary>
	[DataContract]
	[Serializable]
	public enum MiscellaneousTransactionOption
	{
		[EnumMember]
		Credit = 1,
		
		[EnumMember]
		Charge = 2,

		// Credits and charges alike, the wizard's default filter.
		[EnumMember]
		Both = 3
	}

	[DataContract]
	[Serializable]
	public enum PostingTotalsOption
	{
		[EnumMember]
		SessionNo = 1,
		
		[EnumMember]
		DateRange = 2,

		// The account wizard's own posting totals.
		[EnumMember]
		AccountWizard = 3,
		// The entries above under the names their callers use.
		Session = SessionNo,
		Date = DateRange,
		// The deposit process's posting totals for the session it posted.
		Selected = SessionNo,
		// The posting form's totals for the session it posted.
		ShowTransactionTotals = SessionNo
	}

	/// <summary>
	/// Both is 3, that is BillingTransaction | DepositTransaction; not a byte enum, unlike the
	/// other flag sets in this file.
	/// </summary>
	[DataContract]
	[Serializable]
	[Flags]
	public enum TransactionOptions
	{
		[EnumMember]
		None = 0,

		[EnumMember]
		BillingTransaction = 1,

		[EnumMember]
		DepositTransaction = 2,

		[EnumMember]
		Both = 3,

		/// <summary>
		/// Limits the run to the transaction types the caller lists in TranTypes.
		/// </summary>
		[EnumMember]
		SpecificTransactionType = 4,

		/// <summary>
		/// Limits the run to the deposit types the caller lists; combined with OR.
		/// </summary>
		[EnumMember]
		SpecificDepositType = 8,

		/// <summary>
		/// Limits the run to the transactions the caller lists in TranMasters (SetupAdjustment
		/// posts the listed adjustments, EditAMiscellaneousFee bills its one fee).
		/// </summary>
		[EnumMember]
		Selected = 16,

		/// <summary>
		/// Limits the run to the transactions dated from FromDate to ToDate (TransferBalance's
		/// statement for the moved balance).
		/// </summary>
		[EnumMember]
		RestrictToDate = 32,

		// The entries above under the names their callers use.
		ApplyManualMiscRevenue = SpecificDepositType,
		Billing = BillingTransaction,
		Tran = BillingTransaction,
		Deposit = DepositTransaction,
		Deposits = DepositTransaction,
		Withdrawal = BillingTransaction,
		All = Both,
		AllTransactions = Both,
		SelectedTransactions = SpecificTransactionType,
		CertainTransactions = SpecificTransactionType,
		TransactionTotalReceiptType = SpecificTransactionType,
		RefundType = SpecificTransactionType,
		DepositStatus = SpecificDepositType,
		Single = Selected,
		// The deposit process posts the deposit types it lists; the delinquency process the
		// transaction types it lists.
		SpecifiedLocationOrCustomerAccount = SpecificDepositType,
		PostThenCreate = SpecificTransactionType,
		// The delinquency process's miscellaneous statement, dated from FromDate to ToDate.
		DateRange = RestrictToDate,
		// The auto-payment draft page posts the batch's transactions dated on the batch date.
		ByTranDate = RestrictToDate
	}

	[DataContract]
	[Serializable]
	public enum TransactionReversalOption
	{
		[EnumMember]
		SessionNo = 1,
		
		[EnumMember]
		TranMasterID = 2,

		[EnumMember]
		OtherLimit = 3,
		// The entries above under the names their callers use.
		BySessionNo = SessionNo,
		Sessions = SessionNo,
		ByTranNo = TranMasterID,
		TransactionNumber = TranMasterID
	}
}
