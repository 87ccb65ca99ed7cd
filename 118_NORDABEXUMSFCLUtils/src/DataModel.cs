/*
 * Maps logical entity names to database table names as string constants on a struct with no
 * instance data. Most values add a "tbl" prefix to the member name, but a few differ in prefix,
 * casing or wording.
 */
namespace NORDABEX.UMS.FCL.Utils
{
	public struct DataModel
	{
		public const string Batch = "tblBatch";
		/// <summary>
		/// The text has no "tbl" prefix, unlike most tables listed here.
		/// </summary>
		public const string BillgroupCustomer = "BillgroupCustomer";
		public const string Company = "tblCompany";
		public const string Customer = "tblCustomer";
		public const string CustomerLocation = "tblCustomerLocation";
		/// <summary>
		/// The member is cased "Udc", but the table text uses "UDC"; LocationUdc below follows the
		/// same pattern.
		/// </summary>
		public const string CustomerUdc = "tblCustomerUDC";
		public const string Cycle = "tblCycle";
		public const string DepositTranMaster = "tblDepositTranMaster";
		public const string DepositTranMasterType = "tblDepositTranMasterType";
		public const string Location = "tblLocation";
		public const string LocationUdc = "tblLocationUDC";
		public const string RevenueClass = "tblRevenueClass";
		public const string Route = "tblRoute";
		public const string Service = "tblService";
		public const string ServiceLocation = "tblServiceLocation";
		public const string Tran = "tblTran";
		public const string TranMaster = "tblTranMaster";
		public const string TranType = "tblTranType";
		public const string User = "tblUser";
		public const string Utility = "tblUtility";
		public const string Deposit = "tblDeposit";
		public const string LedgerMaster = "tblLedgerMaster";
		public const string Aperture = "tblAperture";
		public const string MeterSize = "tblMeterSize";
		public const string Manufacturer = "tblManufacturer";
		public const string DepositType = "tblDepositType";
		public const string BillStatus = "tblBillStatus";
		/// <summary>
		/// The member name says Master, but the table text is "tblRecurringItemAssociation".
		/// </summary>
		public const string RecurringItemMaster = "tblRecurringItemAssociation";
		public const string InventoryItemType = "tblInventoryItemType";
		public const string InventoryModel = "tblInventoryModel";
		public const string InventoryItem = "tblInventoryItem";
		public const string CustomerCommunicationPreference = "tblCustomerCommunicationPreference";
		public const string AccountStatus = "tblAccountStatus";
		/// <summary>
		/// The member is spelled out, but the table is the abbreviated "tblAdjReason", matching the
		/// abbreviated columns in DataField.
		/// </summary>
		public const string AdjustmentReason = "tblAdjReason";
		public const string DepositTransferHistory = "tblDepositTransferHistory";
		public const string CommunicationActivity = "tblCommunicationActivity";
		public const string CommunicationType = "tblCommunicationType";
		public const string ArrangementStatus = "tblArrangementStatus";
		public const string PayMaster = "tblPayMaster";
		public const string TestResult = "tblTestResult";
	}
}
