/*
 * Reads and saves a company's document management provider through stored procedures run by
 * DataStoreHelper. Each read uses a row-reader delegate that maps result columns by name into
 * DocMgmtProvider models. SQL errors are rethrown as SDKException with a formatted message.
 * GetDocMgmtProviders copies the first non-empty row version it finds onto every provider it
 * returns. SaveDocMgmtProvider uses a non-empty row version to choose edit mode over insert mode,
 * so a provider picked from that list is saved as an edit.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using NORDABEX.UMS.FCL.DAL;
using NORDABEX.UMS.FCL.Utils;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.DocMgmtProviders;
using NORDABEX.UMS.SDK.Common.Exceptions;
using NORDABEX.UMS.SDK.Common.Models.Providers;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.SDK.Common.Wcf;

namespace NORDABEX.UMS.SDK.Server.ExternalInterfaces.DocMgmt
{
	/// <summary>
	///		Contains the implementation for methods that is called from the client side via WCF.
	/// </summary>
	public class DocMgmtServiceUtils : IDocMgmtService
	{
		/// <summary>
		///		Gets the provider associated with the company.
		/// </summary>
		/// <param name="companyid">Identity of the company.</param>
		/// <returns>Returns the <see cref="IDocMgmtProvider"/> associated with the company or null if doesn't exist.</returns>
		public IDocMgmtProvider GetCompanyDocMgmtProvider(int companyid)
		{
			IDocMgmtProvider provider = null;
			ModelCollection<NORDABEX.UMS.SDK.Common.Models.Providers.DocMgmtProvider> providers = null;

			//	Create stored procedure parameters
			IList<IDbDataParameter> parameters = DataStoreHelper.CreateParameters();
			IDbDataParameter paramCompanyId = DataStoreHelper.AddInParameter(parameters, "@i_CompanyID", DbType.Int32, companyid);

			// Maps one row, where o resolves a column name to its ordinal; Version_No is not read
			// here, so RowVersion keeps whatever default the model gives it.
			Func<IDataRecord, IDictionary<string, int>, NORDABEX.UMS.SDK.Common.Models.Providers.DocMgmtProvider> readRow = (r, o) =>
			{
				NORDABEX.UMS.SDK.Common.Models.Providers.DocMgmtProvider docMgmtProvider =
				new NORDABEX.UMS.SDK.Common.Models.Providers.DocMgmtProvider()
				{
					CompanyId = DataStoreHelper.GetNullableInt32(r, o["CompanyID"]),
					DocMgmtProviderID = r.GetInt32(o["DocMgmtProviderID"]),
					ProviderName = DataStoreHelper.GetStringOrDefault(r, o["DocMgmtProvider"]),
					ClientModuleType = DataStoreHelper.GetStringOrDefault(r, o["ClientModuleType"]),
					ServerModuleType = DataStoreHelper.GetStringOrDefault(r, o["ServerModuleType"]),
					IsManagedExternally = r.GetBoolean(o["IsManagedExternally"]),
					ProviderConfiguration = DataStoreHelper.GetStringOrDefault(r, o["ProviderConfiguration"])
				};

				return docMgmtProvider;
			};

			// Execute the stored procedure
			try
			{
				providers = new ModelCollection<NORDABEX.UMS.SDK.Common.Models.Providers.DocMgmtProvider>(
					DataStoreHelper.ExecuteReader<NORDABEX.UMS.SDK.Common.Models.Providers.DocMgmtProvider>(readRow, "[dbo].[cusip_GetCompanyDocMgmtProvider_rd]", parameters.ToArray()));
			}
			catch (System.Data.SqlClient.SqlException ex)
			{
				// Only SqlException is translated; any other exception reaches the caller
				// unchanged.
				throw new SDKException(Utilities.GetExceptionMessage(ex));
			}

			// If several rows come back, only the first is used; if none come back, the result is
			// null.
			if (providers != null && providers.Count != 0)
			{
				provider = providers.First();
			}
			return provider;
		}

		/// <summary>
		///		Saves the docMgmt provider.
		/// </summary>
		/// <param name="provider">Doc Mgmt provider</param>
		/// <param name="userAltered">User altering the provider</param>
		public void SaveDocMgmtProvider(IDocMgmtProvider provider, int userAltered)
		{
			// Mode 1 goes out for a provider whose row version is empty; RowVersion must not be
			// null, because its Length is read.
			byte mode = 1;

			//	Not a new item, change it into an edit
			if (provider.RowVersion.Length != 0)
			{
				mode = 2;
			}

			//	Create stored procedure parameters
			IList<IDbDataParameter> parameters = DataStoreHelper.CreateParameters();
			IDbDataParameter paramMode = DataStoreHelper.AddInParameter(parameters, "@i_Mode", DbType.Byte);
			paramMode.Value = mode;
			// CompanyId is nullable and .Value is read, so a provider with no company throws
			// InvalidOperationException before the procedure runs.
			IDbDataParameter paramCompanyId = DataStoreHelper.AddInParameter(parameters, "@i_CompanyID", DbType.Int32, provider.CompanyId.Value);
			IDbDataParameter paramdocmgmProviderId = DataStoreHelper.AddInParameter(parameters, "@i_DocMgmtProviderID", DbType.Int32, provider.DocMgmtProviderID);
			IDbDataParameter paramIsManagedExternally = DataStoreHelper.AddInParameter(parameters, "@i_IsManagedExternally", DbType.Boolean, provider.IsManagedExternally);
			IDbDataParameter paramConfiguration = DataStoreHelper.AddInParameter(parameters, "@i_ProviderConfiguration", DbType.Xml, provider.ProviderConfiguration);
			IDbDataParameter paramUserAltered = DataStoreHelper.AddInParameter(parameters, "@i_UserAltered", DbType.Int32, userAltered);
			// The 8 is the parameter size; the caller's row version bytes are passed so the
			// procedure receives the version that was read.
			IDbDataParameter paramVersionNo = DataStoreHelper.AddInParameter(parameters, "@i_VersionNo", DbType.Binary, 8);
			paramVersionNo.Value = provider.RowVersion;
			// The output parameters get starting values before the call, and the procedure fills
			// them in.
			IDbDataParameter paramReturn = DataStoreHelper.AddOutParameter(parameters, "@o_ReturnCode", DbType.Int32);
			paramReturn.Value = 0;
			IDbDataParameter paramError = DataStoreHelper.AddOutParameter(parameters, "@o_ErrorMsg", DbType.String, 1024);
			paramError.Value = string.Empty;

			// Execute the Command
			try
			{
				DataStoreHelper.ExecuteNonQuery(parameters, "[dbo].[cusip_AssocCompanyDocMgmtProvider_upd]");

				// Evaluate the return values
				int returnCode = DataStoreHelper.GetSafeInt32(paramReturn);

				// A non-zero code means the procedure refused the save. The code and message
				// become an SDKException, which the SqlException handler below does not catch, so
				// it reaches the caller as is.
				if (returnCode != 0)
				{
					string errMessage = Utilities.GetPrerequisiteMessage(returnCode, DataStoreHelper.GetSafeString(paramError));
					throw new SDKException(errMessage);
				}

			}
			catch (System.Data.SqlClient.SqlException ex)
			{
				throw new SDKException(Utilities.GetExceptionMessage(ex));
			}
		}

		/// <summary>
		///		Gets the Document Management providers.
		/// </summary>
		/// <param name="companyid">Identity of the company</param>
		/// <returns>Returns a <see cref="ModelCollection{i}"/> of Document management providers.</returns>
		public ModelCollection<IDocMgmtProvider> GetDocMgmtProviders(int companyid)
		{
			//	Create stored procedure parameters
			IList<IDbDataParameter> parameters = DataStoreHelper.CreateParameters();
			IDbDataParameter companyParam = DataStoreHelper.AddInParameter(parameters, "@i_CompanyID", companyid);

			// Unlike the single-provider reader, this reader also reads IsActive and Version_No,
			// and it keeps a DBNull configuration as null.
			Func<IDataRecord, IDictionary<string, int>, NORDABEX.UMS.SDK.Common.Models.Providers.DocMgmtProvider> readRow = (r, o) =>
			{
				NORDABEX.UMS.SDK.Common.Models.Providers.DocMgmtProvider docMgmtProvider = new NORDABEX.UMS.SDK.Common.Models.Providers.DocMgmtProvider()
				{
					DocMgmtProviderID = r.GetInt32(o["DocMgmtProviderID"]),
					ProviderName = DataStoreHelper.GetStringOrDefault(r, o["DocMgmtProvider"]),
					IsActive = DataStoreHelper.GetBooleanOrDefault(r, o["IsActive"]),
					ClientModuleType = DataStoreHelper.GetStringOrDefault(r, o["ClientModuleType"]),
					ServerModuleType = DataStoreHelper.GetStringOrDefault(r, o["ServerModuleType"]),
					CompanyId = DataStoreHelper.GetNullableInt32(r, o["CompanyID"]),
					RowVersion = DataStoreHelper.GetBinary(r, o["Version_No"]),
					ProviderConfiguration = r.IsDBNull(o["ProviderConfiguration"]) ? null : DataStoreHelper.GetStringOrDefault(r, o["ProviderConfiguration"])
				};

				return docMgmtProvider;
			};

			// Execute the stored procedure
			ModelCollection<NORDABEX.UMS.SDK.Common.Models.Providers.DocMgmtProvider> result =
				new ModelCollection<NORDABEX.UMS.SDK.Common.Models.Providers.DocMgmtProvider>(DataStoreHelper.ExecuteReader<NORDABEX.UMS.SDK.Common.Models.Providers.DocMgmtProvider>(
				readRow, "[dbo].[cusip_GetDocMgmtProviders_rd]", parameters.ToArray()));

			// Takes the first provider with a non-empty row version; if there is none, each
			// provider keeps its own version.
			NORDABEX.UMS.SDK.Common.Models.Providers.DocMgmtProvider associatedRowVersion =
				result.Where(d => d.RowVersion.Length != 0).FirstOrDefault();

			// An empty result is an error here rather than an empty collection, whereas
			// GetCompanyDocMgmtProvider returns null.
			if (result.Count == 0)
				throw new SDKException(95501);

			// Every provider gets that row version, so saving any of them runs in edit mode. For
			// example, if providers 1 and 2 come back and only 2 has a version, both are returned
			// with provider 2's version.
			return new ModelCollection<IDocMgmtProvider>(result.Select(dmp =>
				{
					IDocMgmtProvider innerDmp = dmp;

					if (associatedRowVersion != null)
					{
						innerDmp.RowVersion = associatedRowVersion.RowVersion;
					}

					return innerDmp;
				}));
		}
	}
}
