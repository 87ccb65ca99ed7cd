/*
 * String constants shared across the module: the WCF service path, stored procedure names, their
 * parameter names and result column names. Callers refer to these constants so the same spelling
 * is used in attributes, procedure calls and result reading.
 */
namespace NORDABEX.UMS.Common.MUMUCommon
{
	public static class MUMUModuleConstants
	{
	    #region Endpoint

		/// <summary>
		/// IMUMUService's WcfServicePath attribute uses this value, so it must stay a compile-time
		/// constant.
		/// </summary>
		public const string EndPointSite = "MassUtilityMultiplierUpdater";

	    #endregion

        #region Proc Parameters

		public const string PAR_INP_BASEMULTIPLIER = "@i_BaseMultiplier";
		public const string PAR_INP_ALLOWANCES = "@i_Allowances";
		public const string PAR_INP_APARTMENTS = "@i_Apartments";

		public const string PAR_INP_NEWVERSIONNO = "@o_NewVersionNo";

	    #endregion

        #region Stored Procedures

		public const string SP_CUSIP_SERVICELOCATIONMULTIPLIER_UPD = "[dbo].[cusip_ServiceLocationMultiplier_upd]";
		/// <summary>
		/// Unlike the other two procedure names, this one is written without the schema prefix or
		/// brackets.
		/// </summary>
		public const string SP_CUSIP_GETSERVICEBYUSERTYPE_RD = "cusip_GetServiceByUserType_rd";
		public const string SP_CUSIP_GETSERVICELOCATIONSFORRATE_RD = "[dbo].[cusip_GetServiceLocationsForRate_rd]"; 

        #endregion

        #region Column names

		public const string COL_SERVICEADDRESS = "ServiceAddress";
		public const string COL_SERVICEADDRESSCITY = "ServiceAddressCity";
		public const string COL_SERVICEADDRESSSTATE = "ServiceAddressState";
		public const string COL_SERVICEADDRESSZIPCODE = "ServiceAddressZipCode";
		public const string COL_CUSTOMERNAME = "CustomerName";
		/// <summary>
		/// These column spellings differ from the ServiceLocationMultiplier property names
		/// (AllowancesMultiplier, ConsumptionTiersMultiplier), so look fields up through these
		/// constants, not by property name.
		/// </summary>
		public const string COL_ALLOWANCES_MULTIPLIER = "AllowanceMultiplier";
		public const string COL_CONSUMPTIONTIER_MULTIPLIER = "ConsumptionTierMultiplier";
		public const string COL_SERVICELOCATION_VERSIONNO = "ServiceLocationVersionNo";
		public const string COL_RATECODE = "RateCode";

	    #endregion

    }
}
