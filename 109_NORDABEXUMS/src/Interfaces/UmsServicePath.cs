/*
 * Lists the lowercase path names of the UMS services as string constants, which attributes such as
 * WcfServicePath on IWorkOrderInterface2 use to name a contract's path.
 */
namespace NORDABEX.UMS.Interfaces
{
	/// <summary>
	/// Every member is a const, so its value is copied at compile time into each assembly that uses
	/// it; a changed value takes effect there only after that assembly is rebuilt.
	/// </summary>
	public struct UmsServicePath
	{
		public const string Administration = "administration";
		public const string Billing = "billing";
		public const string BillingUtils = "billingutils";
		public const string CodeLibrary = "codelibrary";
		public const string CodeLibraryUtils = "codelibraryutils";
		public const string CommonUtils = "commonutils";
		public const string Company = "company";
		public const string CompanyUtils = "companyutils";
		public const string ExternalInterfaceUtils = "externalinterfaceutils";
		/// <summary>
		/// Unlike every other member, this value is not simply the member name in lowercase.
		/// </summary>
		public const string CustomReports = "creports";
		public const string Customer = "customer";
		public const string CustomerUtils = "customerutils";
		public const string Device = "device";
		public const string DeviceUtils = "deviceutils";
		public const string Inventory = "inventory";
		public const string InventoryUtils = "inventoryutils";
		public const string Location = "location";
		public const string LocationUtils = "locationutils";
		public const string Payment = "payment";
		public const string PaymentGateway = "paymentgateway";
		public const string PaymentUtils = "paymentutils";
		public const string Process = "process";
		public const string ProcessUtils = "processutils";
		public const string Property = "property";
		public const string PropertyUtils = "propertyutils";
		public const string Rates = "rates";
		public const string RatesUtils = "ratesutils";
		public const string Report = "report";
		public const string ReportUtilsWeb = "reportutilsweb";
		public const string Rubs = "rubs";
		public const string RubsUtils = "rubsutils";
		public const string Settings = "settings";
		public const string Shared = "shared";
		public const string Transaction = "transaction";
		public const string TransactionUtils = "transactionutils";
		public const string VoipModule = "voipmodule";
		public const string WaterConservation = "waterconservation";
		public const string WebCustomer = "webcustomer";
		public const string WebInterface = "webinterface";
		public const string WebProperty = "webproperty";
		public const string WorkOrder = "workorder";
		/// <summary>
		/// Each value here is distinct; this one is the path IWorkOrderInterface2 is published
		/// under.
		/// </summary>
		public const string WorkOrderInterface = "workorderinterface";
		public const string ServerLicense = "serverlicense";
		public const string Updater = "updater";
	}
}
