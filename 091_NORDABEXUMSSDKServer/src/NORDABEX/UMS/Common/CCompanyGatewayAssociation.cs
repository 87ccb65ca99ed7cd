/*
 * Saves or removes a company's gateway association by calling the stored procedure
 * dbo.cusip_CompanyGateway_upd. Each public operation has two forms. One opens its own SQLHelperEX
 * transaction, commits on success, and rolls back and rethrows on any failure. The other runs on
 * the caller's helper and leaves the transaction to the caller. Persist passes a gateway ID with
 * type ID 0. Delete passes a type ID with gateway ID 0 and sets the delete flag. Both reach one
 * private routine.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using NORDABEX.UMS.FCL.DAL;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Common
{
	/// <summary>
	/// The class that will handle all database related to the CompanyGatewayAssociation class
	/// </summary>
	public static class CCompanyGatewayAssociation
	{
		
		#region Public Functions

		public static void PersistCompanyGatewayAssociation(Company company, int gatewayID)
		{
			SQLHelperEX helper = new SQLHelperEX();
			//  Start the transaction
			helper.BeginTransaction();
			try
			{
				UpdateCompanyGatewayAssociation(helper, company, 0, gatewayID, false);
				//  Commit transaction
				helper.CommitTransaction();
			}
			catch
			{
				//  Rollback the transaction
				helper.RollBackTransaction();
				// Bare throw keeps the original exception and stack trace after the rollback.
				throw;
			}
		}

		/// <summary>
		/// Nothing is committed or rolled back here; the caller that owns the helper decides.
		/// </summary>
		public static void PersistCompanyGatewayAssociation(SQLHelperEX helper, Company company, int gatewayID)
		{		
			UpdateCompanyGatewayAssociation(helper, company, 0, gatewayID, false);
		}

		public static void DeleteCompanyGatewayAssociation(Company company, int gatewayTypeID)
		{
			SQLHelperEX helper = new SQLHelperEX();
			//  Start the transaction
			helper.BeginTransaction();
			try
			{
				DeleteCompanyGatewayAssociation(helper, company, gatewayTypeID);
				//  Commit transaction
				helper.CommitTransaction();
			}
			catch
			{
				//  Rollback the transaction
				helper.RollBackTransaction();
				throw;
			}
		}

		public static void DeleteCompanyGatewayAssociation(SQLHelperEX helper, Company company, int gatewayTypeID)
		{
			UpdateCompanyGatewayAssociation(helper, company, gatewayTypeID, 0, true);
		}

		private static void UpdateCompanyGatewayAssociation(SQLHelperEX helper, Company company, int gatewayTypeID, int gatewayID, bool deleteOnNullGatewayID)
		{
			// Both checks run before any parameter is built, so a null argument throws
			// ArgumentNullException without touching the database.
			if (company == null)
				throw new ArgumentNullException(nameof(company));

			if (helper == null)
				throw new ArgumentNullException(nameof(helper));

			List<SqlParameter> sqlParamsToAdd = new List<SqlParameter>();
			sqlParamsToAdd.Add("@i_CompanyID", company.CompanyID);
			// The company's RowVersion is sent as an input parameter alongside its ID.
			sqlParamsToAdd.AddRowVersionParameter(System.Data.ParameterDirection.Input, company.RowVersion);
			// Each ID carries a zero test for the extension to evaluate. Persist always passes
			// type 0, and delete always passes gateway 0.
			sqlParamsToAdd.Add("@i_GatewayTypeID", System.Data.SqlDbType.Int, gatewayTypeID, () => gatewayTypeID == 0);
			sqlParamsToAdd.Add("@i_GatewayID", System.Data.SqlDbType.Int, gatewayID, () => gatewayID == 0);
			sqlParamsToAdd.Add("@i_DeleteOnNullGatewayID", deleteOnNullGatewayID);
			System.Data.IDbDataParameter pReturnCode = sqlParamsToAdd.AddReturnCodeParameter();
			System.Data.IDbDataParameter pErrorMessage = sqlParamsToAdd.AddErrorMessageParameter(); 
			helper.ExecuteNonQuery("dbo.cusip_CompanyGateway_upd", sqlParamsToAdd.ToArray());
			// Return code 0 means success. Any other code becomes a CommonException with the
			// procedure's error text. That text is then fed through CommonException's template
			// formatting unless the code is 90001.
			int intRetCode = Convert.ToInt32(pReturnCode.Value);
			if (intRetCode != 0)
				throw new CommonException((int)intRetCode, Convert.ToString(pErrorMessage.Value));

		}

		#endregion
	}
}
