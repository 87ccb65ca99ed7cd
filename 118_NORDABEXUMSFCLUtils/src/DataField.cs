/*
 * Collects the column names used with the data layer as string constants on a single struct. Code
 * can then name a column through a compile-checked member instead of repeating the text. Each
 * constant's text is the same as its member name, except for the two adjustment-reason entries.
 */
namespace NORDABEX.UMS.FCL.Utils
{
	/// <summary>
	/// The struct has only const members, so an instance holds no data. Callers read the values as
	/// DataField.Name, and the compiler inlines them.
	/// </summary>
	public struct DataField
	{
		public const string AccountNo = "AccountNo";
		public const string BatchID = "BatchID";
		public const string BillStatusID = "BillStatusID";
		public const string CompanyID = "CompanyID";
		public const string CustomerID = "CustomerID";
		public const string CustomerLocationID = "CustomerLocationID";
		public const string CustomerUDCID = "CustomerUDCID";
		public const string CycleID = "CycleID";
		public const string DateServiceOn = "DateServiceOn";
		public const string DepositTranMasterID = "DepositTranMasterID";
		public const string DepositTranMasterTypeID = "DepositTranMasterTypeID";
		public const string LocationID = "LocationID";
		public const string LocationNo = "LocationNo";
		public const string LocationUDCID = "LocationUDCID";
		public const string PropertyID = "PropertyID";
		public const string RateID = "RateID";
		public const string RevenueClassID = "RevenueClassID";
		public const string RouteID = "RouteID";
		public const string ServiceID = "ServiceID";
		public const string ServiceLocationID = "ServiceLocationID";
		public const string TranDate = "TranDate";
		public const string TranID = "TranID";
		public const string TranMasterID = "TranMasterID";
		public const string TranTypeID = "TranTypeID";
		public const string UserAltered = "UserAltered";
		public const string UserCreated = "UserCreated";
		/// <summary>
		/// UDCID and UDCValID keep their abbreviated spelling, both as member names and as column
		/// text.
		/// </summary>
		public const string UDCID = "UDCID";
		public const string UDCValID = "UDCValID";
		public const string UserIDNo = "UserIDNo";
		public const string UtilityID = "UtilityID";
		public const string UtilityStatusID = "UtilityStatusID";
		public const string SessionID = "SessionID";
		public const string DepositID = "DepositID";
		public const string DepositTypeID = "DepositTypeID";
		public const string LedgerMasterID = "LedgerMasterID";
		public const string IsExport = "IsExport";
		public const string PostDate = "PostDate";
		public const string ApertureID = "ApertureID";
		public const string MeterSizeID = "MeterSizeID";
		public const string ManufacturerID = "ManufacturerID";
		public const string StreetName = "StreetName";
		public const string WillEmailBill = "WillEmailBill";
		public const string IsActive = "IsActive";
		public const string EffectiveDate = "EffectiveDate";
		public const string Manufacturer = "Manufacturer";
		public const string InventoryItemTypeID = "InventoryItemTypeID";
		public const string InventoryItemType = "InventoryItemType";
		public const string InventoryModelID = "InventoryModelID";
		public const string ModelNo = "ModelNo";
		public const string ModelDesc = "ModelDesc";
		public const string ManufacturerModelNo = "ManufacturerModelNo";
		public const string InventoryItemID = "InventoryItemID";
		public const string SerialNo = "SerialNo";
		public const string ManufacturerSerialNo = "ManufacturerSerialNo";
		public const string IsDisplay = "IsDisplay";
		public const string CommunicationActivityID = "CommunicationActivityID";
		public const string CommunicationTypeID = "CommunicationTypeID";
		public const string AccountStatusID = "AccountStatusID";
		/// <summary>
		/// The member name is spelled out, but the column text uses the short form "AdjReasonID". A
		/// search for the column name therefore finds the value, not the member.
		/// </summary>
		public const string AdjustmentReasonID = "AdjReasonID";
		/// <summary>
		/// Like AdjustmentReasonID, the member name is spelled out while the text is
		/// "AdjReasonCode", the short column name.
		/// </summary>
		public const string AdjustmentReasonCode = "AdjReasonCode";
		public const string TransferDate = "TransferDate";
		public const string ArrangementStatusID = "ArrangementStatusID";
		public const string PayMasterID = "PayMasterID";
		/// <summary>
		/// Each constant's text matches a column name exactly and is compared as written, so a case
		/// or spelling change here changes which column the caller addresses.
		/// </summary>
		public const string TestResultID = "TestResultID";
	}
}
