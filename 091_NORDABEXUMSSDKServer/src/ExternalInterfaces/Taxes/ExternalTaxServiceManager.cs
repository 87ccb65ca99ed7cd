/*
 * Routes tax requests for a company to the tax provider plug-in configured for it, and reads and
 * saves that configuration through stored procedures. One shared instance, built on first use,
 * finds plug-ins with MEF in loaded assemblies that carry the external interface service
 * attribute. Each request loads the company's active provider configuration, picks the plug-in
 * whose metadata lists that provider name, and hands both to it. Geocode and batch requests throw
 * SDKException when no active provider or plug-in exists, while the online tax methods simply
 * return. The association method opens and closes its own transaction only when the caller gave
 * none.
 */
namespace NORDABEX.UMS.SDK.Server.ExternalInterfaces.Taxes
{
    using System;
    using System.Linq;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.ComponentModel.Composition.Hosting;
    using System.Data;
    using System.Xml.Linq;

    using NORDABEX.UMS.FCL.DAL;
    using NORDABEX.UMS.FCL.Utils;
    using NORDABEX.UMS.SDK.Common.Exceptions;
    using NORDABEX.UMS.SDK.Common.ExternalInterfaces;
    using NORDABEX.UMS.SDK.Common.ExternalInterfaces.Taxes;
    using NORDABEX.UMS.SDK.Common.Utils;
    using NORDABEX.UMS.Shared.Models;
    using NORDABEX.UMS.Shared.Models.Companies;

    public class ExternalTaxServiceManager
    {
        #region Private Fields

        /// <summary>
        /// Set once by Instance on first access and reused by every later call.
        /// </summary>
        private static ExternalTaxServiceManager _instance;

        #endregion

        #region Properites

        /// <summary>
        /// A reference to all the tax service providers that have been imported by MEF.
        /// </summary>
        [ImportMany(typeof(ITaxInterfaceServiceProvider))]
        private IEnumerable<Lazy<ITaxInterfaceServiceProvider, IExternalInterfaceProviderExportMetadata>> _providers;

        #endregion

        #region Constructotrs

        /// <summary>
        /// Builds the catalog from the assemblies loaded at this moment. An assembly loaded
        /// afterwards is not scanned, because the singleton is never rebuilt.
        /// </summary>
        private ExternalTaxServiceManager()
        {
            // An aggregate catalog that combines multiple catalogs.
            AggregateCatalog catalog = new AggregateCatalog(
            // Adds the parts found in all loaded assemblies
            // marked as external interface service assemblies.
                AppDomain.CurrentDomain.GetAssemblies()
                .Where(a => Attribute.IsDefined(a, typeof(ExternalInterfaceServiceAssemblyAttribute), true))
                .Select(p => new AssemblyCatalog(p)).ToArray()
            );

            // Create the CompositionContainer with the parts in the catalog.
            CompositionContainer container = new CompositionContainer(catalog);

            // Fulfills the imports of this object.
            container.ComposeParts(this);
        }

        /// <summary>
        /// Creates the manager on the first read and then always returns that same object.
        /// </summary>
        public static ExternalTaxServiceManager Instance
        {
            get
            {
                if (_instance == null)
                    _instance = new ExternalTaxServiceManager();
                return _instance;
            }
        }

        #endregion Constructors

        #region Private Methods

        /// <summary>
        /// Returns null when no plug-in lists the name. Because LINQ defers evaluation, only the
        /// first matching lazy plug-in is instantiated through Value.
        /// </summary>
        private ITaxInterfaceServiceProvider GetProvider(string providerName)
        {
            return _providers.Where(c => c.Metadata.ProviderNames.Contains(providerName)).Select(p => p.Value).FirstOrDefault();
        }

        /// <summary>
        /// Rejects both a missing configuration and one whose IsActive is false, so callers may
        /// assume the returned provider is active.
        /// </summary>
        private ExternalTaxProvider EnsureActiveProvider(int companyID)
        {
            ExternalTaxProvider p = GetActiveExternalTaxProviderConfiguration(companyID);
            if (p == null || !p.IsActive)
                throw new SDKException("There is no active tax provider defined.");

            return p;
        }

        /// <summary>
        /// Turns a configured provider name with no loaded plug-in into an SDKException that names
        /// the provider.
        /// </summary>
        private ITaxInterfaceServiceProvider EnsureTaxProvider(ExternalTaxProvider provider)
        {
            ITaxInterfaceServiceProvider tsp = GetProvider(provider.ProviderName);
            if (tsp == null)
                throw new SDKException(string.Format("Tax provider {0} not found.", provider.ProviderName));

            return tsp;
        }

        /// <summary>
        /// Chains both checks, so it throws on a missing or inactive configuration before it looks
        /// for a plug-in.
        /// </summary>
        private ITaxInterfaceServiceProvider EnsureTaxProvider(int companyID)
        {
            return EnsureTaxProvider(EnsureActiveProvider(companyID));
        }
        #endregion

        #region IExternalTaxServiceManager Members
        public bool CanGeoCode(int companyID)
        {
            return true;
        }

        /// <summary>
        /// Passes a null name with the active flag set, so the stored procedure selects by company
        /// and the flag alone.
        /// </summary>
        public ExternalTaxProvider GetActiveExternalTaxProviderConfiguration(int companyID)
        {
            return GetExternalTaxProviderConfiguration(companyID, null, true);
        }

        /// <summary>
        /// Passes the active flag as false, so the lookup goes by the given provider name.
        /// </summary>
        public ExternalTaxProvider GetExternalTaxProviderConfiguration(int companyID, string providerName)
        {
            return GetExternalTaxProviderConfiguration(companyID, providerName, false);
        }

        /// <summary>
        /// Reads the provider row together with its taxable transaction types, then loads the
        /// product codes in a second query. Returns null when the first query yields no row.
        /// </summary>
        private ExternalTaxProvider GetExternalTaxProviderConfiguration(int companyID, string providerName, bool activeProvider)
        {
            // Collects the transaction types from consecutive rows that share the current row's
            // provider ID, advancing the reader as it goes. With rows for provider 5 having types
            // 1 and 2, followed by a row for provider 7, provider 5 gets types 1 and 2 and reading
            // stops before the provider 7 row.
            Func<IPeekDataReader, IDictionary<string, int>, ModelCollection<ExternalTaxableTranType>> tranTypes = (r, o) =>
            {
                int providerID = r.GetInt32(o["ExternalTaxProviderID"]);

                ModelCollection<ExternalTaxableTranType> c = new ModelCollection<ExternalTaxableTranType>();

                do
                {
                    c.Add(new ExternalTaxableTranType()
                    {
                        ExternalTaxProviderID = providerID,
                        TranType = new TranType()
                        {
                            TranTypeID = r.GetInt32(o["TranTypeID"]),
                            TranTypeDescription = r.GetString(o["Description"])
                        }
                    });

                    // Stops when no further row exists, so the final group ends without an extra
                    // Read.
                    if (!r.Peek())
                        break;

                    // Stops at the first row of a different provider and leaves it for the next
                    // translator call.
                    if (!providerID.Equals(r.GetInt32(o["ExternalTaxProviderID"])))
                        break;

                } while (r.Read());

                return c;
            };

            // Maps one provider row; the nested type reader then consumes the rest of that
            // provider's rows.
            Func<IPeekDataReader, IDictionary<string, int>, ExternalTaxProvider> modelTranslator = 
                (r, o) =>
                {
                    ExternalTaxProvider p = new ExternalTaxProvider()
                    {
                        ExternalTaxProviderID = r.GetInt32(o["ExternalTaxProviderID"]),
                        CompanyID = r.GetInt32(o["CompanyID"]),
                        ProviderName = r.GetString(o["ProviderName"]),
                        IsActive = r.GetBoolean(o["IsActive"]),
                        IsTaxBatchOnline = r.GetBoolean(o["IsTaxBatchOnline"]),
                        ProviderConfiguration = r.GetString(o["ProviderConfiguration"]),
                        RowVersion = DataStoreHelper.GetBinary(r, o["Version_No"])
                    };
                    // Must run after the provider fields are read, because it moves the reader
                    // past the current row.
                    p.TaxableTranTypes = tranTypes(r, o);
                    return p;
                };

            IList<System.Data.IDbDataParameter> parameters = DataStoreHelper.CreateParameters();
            DataStoreHelper.AddInParameter(parameters, "@i_CompanyID", companyID);
            DataStoreHelper.AddInParameter(parameters, "@i_ProviderName", providerName);
            DataStoreHelper.AddInParameter(parameters, "@i_ActiveProvider", activeProvider);

            // Only the first provider returned is kept; any further rows are ignored.
            ExternalTaxProvider taxProvider = DataStoreHelper.ExecuteReader(modelTranslator, "[dbo].[cusip_GetExternalTaxProviderDetails_rd]", parameters).FirstOrDefault();

            // Product codes are loaded only when a provider was found, keyed by its
            // ExternalTaxProviderID.
            if (taxProvider != null)
            {
                IList<System.Data.IDbDataParameter> parameters2 = DataStoreHelper.CreateParameters();
                DataStoreHelper.AddInParameter(parameters2, "@i_ExternalTaxProviderID", taxProvider.ExternalTaxProviderID);

                Func<IPeekDataReader, IDictionary<string, int>, ExternalTaxProductCode> productCodeTranslator = (r, o) =>
                {
                    ExternalTaxProductCode pc = new ExternalTaxProductCode()
                    {
                        ExternalTaxProviderID = r.GetInt32(o["ExternalTaxProviderID"]),
                        RevenueClass = new RevenueClass()
                        {
                            RevenueClassID = r.GetInt32(o["RevenueClassID"])
                        },
                        Service = new Service()
                        {
                            ServiceID = r.GetInt32(o["ServiceID"])
                        },
                        ProductCode = r.GetString(o["ProductCode"]),
                        UserAltered = new User()
                        {
                            UserIDNo = r.GetInt32(o["UserAltered"])
                        },
                        RowVersion = DataStoreHelper.GetBinary(r, o["Version_No"])
                    };
                    return pc;
                };

                // Product codes carry only the IDs of their revenue class, service and altering
                // user, not the full objects.
                taxProvider.ProductCodes = new ModelCollection<ExternalTaxProductCode>(DataStoreHelper.ExecuteReader(productCodeTranslator, "dbo.cusip_ExternalTaxProductCode_rd", parameters2));
            }

            return taxProvider;
        }

        /// <summary>
        /// Saves the provider fields, its taxable transaction types as serialized XML and its
        /// product codes as an XML document in one procedure call. The row version is passed along
        /// with them.
        /// </summary>
        public void SaveExternalTaxProviderConfiguration(NORDABEX.UMS.Shared.Models.Companies.ExternalTaxProvider provider, NORDABEX.UMS.Shared.Models.User user)
        {
            IList<IDbDataParameter> parameters = DataStoreHelper.CreateParameters();
            DataStoreHelper.AddInParameter(parameters, "@i_CompanyID", provider.CompanyID);
            DataStoreHelper.AddInParameter(parameters, "@i_ProviderName", provider.ProviderName);
            DataStoreHelper.AddInParameter(parameters, "@i_IsActive", provider.IsActive);
            DataStoreHelper.AddInParameter(parameters, "@i_IsTaxBatchOnline", provider.IsTaxBatchOnline);
            DataStoreHelper.AddInParameter(parameters, "@i_ProviderConfiguration", provider.ProviderConfiguration);
            DataStoreHelper.AddInParameter(parameters, "@i_TaxableTranTypes", ObjectSerializer.SerializeToXml(provider.TaxableTranTypes));
            DataStoreHelper.AddInParameter(parameters, "@i_UserAltered", user.UserIDNo);
            DataStoreHelper.AddInParameter(parameters, "@i_RowVersion", provider.RowVersion);
            // GetProductCodeXml returns null for a null or empty list, so the procedure then
            // receives a null XML value.
            DataStoreHelper.AddInParameter(parameters, "@i_ExternalTaxProductCodeXML", DbType.Xml, GetProductCodeXml(provider.ProductCodes));

            IDbDataParameter ExternalTaxProviderIDOut = DataStoreHelper.AddOutParameter(parameters, "@io_ExternalTaxProviderID", provider.ExternalTaxProviderID);
            IDbDataParameter ErrorCodeOut = DataStoreHelper.AddOutParameter(parameters, "@o_ReturnCode", DbType.Int32);
            IDbDataParameter ErrorMessageOut = DataStoreHelper.AddOutParameter(parameters, "@o_ErrorMsg", DbType.String, 1024);

            DataStoreHelper.ExecuteNonQuery(parameters, "[dbo].[cusip_ExternalTaxProviderConfiguration_Persist]");

            // A non-zero return code is thrown as SDKException with the procedure's message, which
            // is read from an out parameter of up to 1024 characters.
            int tempReturningCode = DataStoreHelper.GetSafeInt32(ErrorCodeOut);
            // Did the procedure generate an exception
            if (tempReturningCode != 0)
                throw new SDKException(tempReturningCode, DataStoreHelper.GetSafeString(ErrorMessageOut));
        }

        /// <summary>
        /// Builds one ExternalTaxProductCode element under root for each code. Returns null when
        /// the input is null or empty.
        /// </summary>
        private static string GetProductCodeXml(IEnumerable<ExternalTaxProductCode> productCodes)
        {
            if (productCodes == null || !productCodes.Any())
                return null;

            var xdoc = new XDocument(
                new XElement("root"));

            foreach (var prodCode in productCodes)
            {
                XElement e = new XElement("ExternalTaxProductCode");
                // A missing revenue class or service becomes 0 and a missing product code becomes
                // empty. For RevenueClass null, ServiceID 12 and ProductCode A, this writes
                // RevenueClassID 0, ServiceID 12 and ProductCode A.
                e.Add(
                    new XElement("RevenueClassID", prodCode.RevenueClass != null ? prodCode.RevenueClass.RevenueClassID : 0),
                    new XElement("ServiceID", prodCode.Service != null ? prodCode.Service.ServiceID : 0),
                    new XElement("ProductCode", !string.IsNullOrEmpty(prodCode.ProductCode) ? prodCode.ProductCode : string.Empty)
                );
                xdoc.Root.Add(e);
            }
            return xdoc.ToString();
        }

        /// <summary>
        /// Throws SDKException before calling the plug-in when the company has no active provider
        /// or its plug-in is missing.
        /// </summary>
        public ModelCollection<Address> GeoCodeAddress(int companyID, Address adrs)
        {
            ExternalTaxProvider p = EnsureActiveProvider(companyID);
            ITaxInterfaceServiceProvider tsp = EnsureTaxProvider(p);

            return tsp.GeoCodeAddress(p, companyID, adrs);
        }

        /// <summary>
        /// Same checks as GeoCodeAddress; the returned Guid comes from the plug-in.
        /// </summary>
        public System.Guid ProcessBatch(int companyID, string limitsXml, string optionsXml, User user)
        {
            ExternalTaxProvider p = EnsureActiveProvider(companyID);
            ITaxInterfaceServiceProvider tsp = EnsureTaxProvider(p);

            return tsp.ProcessBatch(p, companyID, limitsXml, optionsXml, user);
        }

        public System.Guid PersistGeocodes(int companyID, ModelCollection<GeoCodedAddressWrapper> addresses, User user)
        {
            ExternalTaxProvider p = EnsureActiveProvider(companyID);
            ITaxInterfaceServiceProvider tsp = EnsureTaxProvider(p);

            return tsp.PersistGeocodes(p, companyID, addresses, user);
        }

        /// <summary>
        /// Looks up the active configuration itself; when there is none, the overload below returns
        /// without writing anything.
        /// </summary>
        public void AssociateExternalTaxableTransaction(int companyID, long tranMasterID, int userIDNo, IDataStore store)
        {
            ExternalTaxProvider p = GetActiveExternalTaxProviderConfiguration(companyID);

            AssociateExternalTaxableTransaction(p, companyID, tranMasterID, userIDNo, store);
        }

        /// <summary>
        /// Marks a transaction master as postable for external tax, but only when the provider is
        /// active. The caller's data store is used when one is given.
        /// </summary>
        public void AssociateExternalTaxableTransaction(ExternalTaxProvider p, int companyID, long tranMasterID, int userIDNo, IDataStore store)
        {
            // A missing or inactive provider is silently skipped rather than reported.
            if (p == null || !p.IsActive) return;

            // These flags record what this method opened, so it commits or rolls back only work it
            // owns.
            bool storeOwner = false;
            bool tranOwner = false;
            // With no store, a new store and transaction are created and owned here. A store with
            // no open transaction gets one that is owned here. A store with an open transaction is
            // left to the caller to finish.
            if (store == null)
            {
                store = DataStoreHelper.BeginTransaction();
                storeOwner = true;
            }
            else if (!store.IsTransactionOpen)
            {
                store.BeginTransaction();
                tranOwner = true;
            }

            IList<IDbDataParameter> parameters = DataStoreHelper.CreateParameters();
            DataStoreHelper.AddInParameter(parameters, InputParameter.Mode, (int)ExternalTaxableTransactionMode.Postable);
            DataStoreHelper.AddInParameter(parameters, InputParameter.CompanyID, companyID);
            DataStoreHelper.AddInParameter(parameters, InputParameter.TranMasterID, tranMasterID);
            DataStoreHelper.AddInParameter(parameters, InputParameter.UserAltered, userIDNo);

            IDbDataParameter returnCode = DataStoreHelper.AddOutParameter(parameters, OutputParameter.ReturnCode, DbType.Int32);
            IDbDataParameter errorMessage = DataStoreHelper.AddOutParameter(parameters, OutputParameter.ErrorMsg, DbType.String, 1024);

            // Commit or rollback happen inside this try so that a failed procedure call still
            // undoes a transaction this method owns.
            try
            {
                DataStoreHelper.ExecuteNonQuery(parameters, StoredProcedure.ExternalTaxableTransactionPersist, store);

                int tempReturningCode = DataStoreHelper.GetSafeInt32(returnCode);
                // Did the procedure generate an exception
                if (tempReturningCode != 0)
                    throw new SDKException(tempReturningCode, DataStoreHelper.GetSafeString(errorMessage));

                // A transaction the caller opened stays open for the caller to commit.
                if (storeOwner || tranOwner) DataStoreHelper.Commit(store);
            }
            catch
            {
                // Rolls back only what this method opened, then rethrows so the caller sees the
                // original error.
                if (storeOwner || tranOwner) DataStoreHelper.RollBack(store);
                throw;
            }
            finally
            {
                if (storeOwner) store = null;
            }
        }

        /// <summary>
        /// Does nothing for a missing or inactive provider, or for one that is not set to batch
        /// online, unless force is true. Otherwise it throws SDKException if the plug-in is
        /// missing.
        /// </summary>
        public void CalculateTaxesOnline(ExternalTaxProvider p, int companyID, long tranMasterID, int userIDNo, IDataStore store, bool force)
        {
            if (p == null || !p.IsActive) return;
            if (!p.IsTaxBatchOnline && !force) return;

            ITaxInterfaceServiceProvider tsp = EnsureTaxProvider(p);
            tsp.CalculateTaxesOnline(p, companyID, tranMasterID, userIDNo, store);
        }

        /// <summary>
        /// Passes force as false, so the provider's IsTaxBatchOnline setting decides whether
        /// anything runs.
        /// </summary>
        public void CalculateTaxesOnline(ExternalTaxProvider p, int companyID, long tranMasterID, int userIDNo, IDataStore store)
        {
            CalculateTaxesOnline(p, companyID, tranMasterID, userIDNo, store, false);
        }

        /// <summary>
        /// Same guards as CalculateTaxesOnline, applied to posting a whole session through the
        /// plug-in.
        /// </summary>
        public void PostTaxesOnlineForSession(ExternalTaxProvider p, int companyID, long sessionID, int userIDNo, IDataStore store, bool force)
        {
            if (p == null || !p.IsActive) return;
            if (!p.IsTaxBatchOnline && !force) return;

            ITaxInterfaceServiceProvider tsp = EnsureTaxProvider(p);
            tsp.PostTaxesOnlineForSession(p, companyID, sessionID, userIDNo, store);
        }

        /// <summary>
        /// The value passed as tranMasterID is forwarded as the session ID, with force false.
        /// </summary>
        public void PostTaxesOnlineForSession(ExternalTaxProvider p, int companyID, long tranMasterID, int userIDNo, IDataStore store)
        {
            PostTaxesOnlineForSession(p, companyID, tranMasterID, userIDNo, store, false);
        }

        /// <summary>
        /// Same guards as the other online methods; posting goes through the plug-in for a single
        /// master ID.
        /// </summary>
        public void PostTaxesOnlineForTranMaster(ExternalTaxProvider p, int companyID, long masterID, int userIDNo, IDataStore store, bool force)
        {
            if (p == null || !p.IsActive) return;
            if (!p.IsTaxBatchOnline && !force) return;

            ITaxInterfaceServiceProvider tsp = EnsureTaxProvider(p);
            tsp.PostTaxesOnlineForTranMaster(p, companyID, masterID, userIDNo, store);
        }

        public void PostTaxesOnlineForTranMaster(ExternalTaxProvider p, int companyID, long masterID, int userIDNo, IDataStore store)
        {
            PostTaxesOnlineForTranMaster(p, companyID, masterID, userIDNo, store, false);
        }



        /// <summary>
        /// Same guards as CalculateTaxesOnline; the plug-in recalculates taxes for an adjustment.
        /// </summary>
        public void CalculateTaxesOnAdjustmentOnline(ExternalTaxProvider p, int companyID, long tranMasterID, int userIDNo, IDataStore store, bool force)
        {
            if (p == null || !p.IsActive) return;
            if (!p.IsTaxBatchOnline && !force) return;

            ITaxInterfaceServiceProvider tsp = EnsureTaxProvider(p);
            tsp.CalculateTaxesOnAdjustmentOnline(p, companyID, tranMasterID, userIDNo, store);
        }

        /// <summary>
        /// Passes force as false, so only providers set to batch online run the adjustment
        /// calculation.
        /// </summary>
        public void CalculateTaxesOnAdjustmentOnline(ExternalTaxProvider p, int companyID, long tranMasterID, int userIDNo, IDataStore store)
        {
            CalculateTaxesOnAdjustmentOnline(p, companyID, tranMasterID, userIDNo, store, false);
        }



        #endregion
    }
}
