/*
 * Static helpers that connect AMS messaging to the database through stored procedures. They read
 * message templates, merge fields, providers and customer rows, and write template assignments and
 * broadcast status back. Inbound requests arrive as XML strings: ProcessRequest reads the
 * RequestType element and routes to the template readers or to PreLoadData, which joins the
 * provider list with the customer rows LoadProcessData selects from the LimitOptions filter and
 * optional flag elements. Row mapping goes through callback factories that take a record plus a
 * column-name-to-ordinal map. Template saves share one transaction and check every procedure's
 * return code. Extension methods turn customer DataRows into BroadcastDetail objects and
 * merge-field values, and test provider capability flags.
 */
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FCL.DAL;
using NORDABEX.UMS.FCL.Utils;
using static NORDABEX.UMS.FCL.Utils.Enumerations;
using NORDABEX.UMS.SDK.Common;
using NORDABEX.UMS.SDK.Common.Exceptions;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.AMS;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.AMS;
using NORDABEX.UMS.Shared.Models.Common;
using NORDABEX.UMS.Shared.Models.Notifications;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.XPath;

namespace NORDABEX.UMS.SDK.Server.ExternalInterfaces.AMS
{
    /// <summary>
    /// Holds no state of its own; every member either runs a stored procedure through
    /// DataStoreHelper or transforms objects it is given, so members can be called independently
    /// and in any order, apart from the save pair that shares a data store.
    /// </summary>
    public static class AmsHelper
    {
        /// <summary>
        /// Returns every merge field the read procedure yields, mapped by
        /// MessageTemplateMergeFieldCallback. Any failure comes back as a FacadeException, so
        /// callers only need to catch that one type.
        /// </summary>
        public static ModelCollection<MessageTemplateMergeField> GetMessageMergeFields()
        {
            try
            {
                // The procedure takes no inputs, but the helper still needs a parameter list, so
                // an empty one is passed.
                IList<IDbDataParameter> param = DataStoreHelper.CreateParameters();
                // The callback factory is invoked here to get a fresh mapping delegate, and the
                // reader's results are gathered into a ModelCollection before returning.
                return DataStoreHelper.ExecuteReader(MessageTemplateMergeFieldCallback(), StoredProcedure.MessageTemplateMergeFieldsRd, param).ToModelCollection();
            }
            catch (SqlException sqlExp)
            {
                // SQL errors go through Utilities.GetExceptionMessage to build the text; the
                // original exception is not passed on as an inner exception.
                throw new FacadeException(Utilities.GetExceptionMessage(sqlExp));
            }
            catch (Exception exp)
            {
                // Any other error keeps only its Message text in the new FacadeException; its type
                // and stack trace are dropped.
                throw new FacadeException(exp.Message);
            }
        }

        /// <summary>
        /// Same mapping and error translation as GetMessageMergeFields, but the procedure is
        /// narrowed to the merge fields linked to one communication activity, sent as its single
        /// input parameter.
        /// </summary>
        public static ModelCollection<MessageTemplateMergeField> GetMessageTemplateMergeFieldsForCommActivity(int communicationActivityID)
        {
            try
            {
                var param = DataStoreHelper.CreateParameters();
                DataStoreHelper.AddInParameter(param, InputParameter.CommunicationActivityID, communicationActivityID);
                return DataStoreHelper.ExecuteReader(MessageTemplateMergeFieldCallback(), StoredProcedure.MessageTemplateMergeFieldsForCommunicationActivityRd, param).ToModelCollection();
            }
            catch (SqlException sqlExp)
            {
                throw new FacadeException(Utilities.GetExceptionMessage(sqlExp));
            }
            catch (Exception exp)
            {
                throw new FacadeException(exp.Message);
            }
        }

        /// <summary>
        /// Builds the customer selection for a run. The filter and sort clauses are produced by
        /// CFilter from the LimitOptions XML, and optional flag elements each add one typed
        /// parameter to the AmsRd call. Returns null when inObj is not a string, and throws
        /// SDKException when no LimitOptions element exists anywhere in the document.
        /// </summary>
        public static DataTable LoadProcessData(object inObj, AMSType enmAMSType)
        {
            // A non-string payload, including null, yields null rather than an exception;
            // PreLoadData relies on ProcessRequest having already made this check.
            var xmlObj = inObj as string;
            if (xmlObj == null) return null;

            IList<IDbDataParameter> paramList = DataStoreHelper.CreateParameters();
            var xDoc = new XmlDocument();
            // The XmlDocument is used only to pull out the raw LimitOptions markup. The scalar
            // flags are read later through a separate XPathDocument built from the same string.
            xDoc.LoadXml(xmlObj);
            // The leading // makes the path match a LimitOptions element at any depth, not only
            // directly under the root.
            var xNode = xDoc.SelectSingleNode("//LimitOptions");
            if (xNode == null) throw new SDKException();
            // InnerXml passes the child markup without the LimitOptions wrapper tag itself, and
            // that fragment is what both CFilter calls receive.
            string limitOptionsXmlstr = xNode.InnerXml;
            var reader = new StringReader(xmlObj);
            // The second parse ignores any DTD and has no resolver, so no external entities or
            // schemas are fetched while reading the flag values.
            var doc = new XPathDocument(XmlReader.Create(reader, new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null }));
            XPathNavigator nav = doc.CreateNavigator();
            var common = new Utilities();
            var filter = new CFilter();
            // GenerateFilter and SortByCondition both read the same LimitOptions fragment; their
            // strings become the Params and OrderBy inputs below.
            string paramStr = filter.GenerateFilter(limitOptionsXmlstr);
            string orderByStr = filter.SortByCondition(limitOptionsXmlstr);
            // IsBillGroup is converted with Convert.ToByte, so its text must be a whole number
            // from 0 to 255. For example "1" becomes 1, "300" throws OverflowException and "yes"
            // throws FormatException.
            string tstr = common.GetXMLValue(nav, "//IsBillGroup");
            // The null-and-length test is repeated for every optional element: an element that is
            // absent or empty adds no parameter at all, leaving that input to the procedure's own
            // default.
            if (tstr != null && tstr.Length > 0)
                DataStoreHelper.AddInParameter(paramList, InputParameter.LimitOption, DbType.Byte).Value = Convert.ToByte(tstr);

            // Params, OrderBy and the AMS type are the only parameters added on every call;
            // everything after this point is optional.
            DataStoreHelper.AddInParameter(paramList, InputParameter.Params, DbType.String).Value = paramStr;
            DataStoreHelper.AddInParameter(paramList, InputParameter.OrderBy, DbType.String).Value = orderByStr;
            // The enum travels as its underlying integer value, so the procedure's type IDs must
            // line up with the AMSType enum values.
            DataStoreHelper.AddInParameter(paramList, InputParameter.AMSTypeID, DbType.Int32).Value = (int)enmAMSType;

            // Convert.ToBoolean on a string accepts only "true" or "false" in any letter case,
            // with surrounding spaces allowed; "1" or "yes" throws FormatException, so XML
            // booleans written as digits fail here.
            tstr = common.GetXMLValue(nav, "//IncludeEmail");
            if (tstr != null && tstr.Length > 0)
                DataStoreHelper.AddInParameter(paramList, InputParameter.IncludeEmail, DbType.Boolean).Value =
                    Convert.ToBoolean(tstr);

            tstr = common.GetXMLValue(nav, "//IncludeAllPhoneNo");
            if (tstr != null && tstr.Length > 0)
                DataStoreHelper.AddInParameter(paramList, InputParameter.IncludeAllPhoneNo, DbType.Boolean).Value =
                    Convert.ToBoolean(tstr);

            tstr = common.GetXMLValue(nav, "//AMSExportTypeID");
            if (tstr != null && tstr.Length > 0)
                DataStoreHelper.AddInParameter(paramList, InputParameter.AMSExportTypeID, DbType.Int32).Value =
                    Convert.ToInt32(tstr);
            // Date elements go through the navigator's GetDateTime extension instead of
            // GetXMLValue; a null result is treated as "not supplied" and adds no parameter.
            DateTime? dt = nav.GetDateTime("//ChargeDueBefore");
            if (dt != null)
                DataStoreHelper.AddInParameter(paramList, InputParameter.ChargeDueBefore, DbType.DateTime).Value =
                    dt.Value;

            dt = nav.GetDateTime("//TranMasterDate");
            if (dt != null)
                DataStoreHelper.AddInParameter(paramList, InputParameter.TranMasterDate, DbType.DateTime).Value =
                    dt.Value;

            dt = nav.GetDateTime("//DisconnectDate");
            if (dt != null)
                DataStoreHelper.AddInParameter(paramList, InputParameter.DisconnectDate, DbType.DateTime).Value =
                    dt.Value;

            // IncludeUnposted, CreditBalance, ZeroBalance, AutoPayment, IncludeEBill and
            // IncludeSuppressed all follow the same optional boolean pattern as IncludeEmail.
            tstr = common.GetXMLValue(nav, "//IncludeUnposted");
            if (tstr != null && tstr.Length > 0)
                DataStoreHelper.AddInParameter(paramList, InputParameter.IncludeUnposted, DbType.Boolean).Value =
                    Convert.ToBoolean(tstr);

            dt = nav.GetDateTime("//TranMasterFromDate");
            if (dt != null)
                DataStoreHelper.AddInParameter(paramList, InputParameter.TranMasterFromDate, DbType.DateTime).Value =
                    dt.Value;
            tstr = common.GetXMLValue(nav, "//CreditBalance");
            if (tstr != null && tstr.Length > 0)
                DataStoreHelper.AddInParameter(paramList, InputParameter.CreditBalance, DbType.Boolean).Value =
                    Convert.ToBoolean(tstr);
            tstr = common.GetXMLValue(nav, "//ZeroBalance");
            if (tstr != null && tstr.Length > 0)
                DataStoreHelper.AddInParameter(paramList, InputParameter.ZeroBalance, DbType.Boolean).Value =
                    Convert.ToBoolean(tstr);
            tstr = common.GetXMLValue(nav, "//AutoPayment");
            if (tstr != null && tstr.Length > 0)
                DataStoreHelper.AddInParameter(paramList, InputParameter.AutoPayment, DbType.Boolean).Value =
                    Convert.ToBoolean(tstr);
            tstr = common.GetXMLValue(nav, "//IncludeEBill");
            if (tstr != null && tstr.Length > 0)
                DataStoreHelper.AddInParameter(paramList, InputParameter.IncludeEBill, DbType.Boolean).Value =
                    Convert.ToBoolean(tstr);
            // FromDate and ToDate are independent: either one can be sent without the other, and
            // the code does not check that FromDate is earlier than ToDate.
            dt = nav.GetDateTime("//FromDate");
            if (dt != null)
                DataStoreHelper.AddInParameter(paramList, InputParameter.FromDate, DbType.DateTime).Value = dt.Value;
            dt = nav.GetDateTime("//ToDate");
            if (dt != null)
                DataStoreHelper.AddInParameter(paramList, InputParameter.ToDate, DbType.DateTime).Value = dt.Value;

            tstr = common.GetXMLValue(nav, "//IncludeSuppressed");
            if (tstr != null && tstr.Length > 0)
                DataStoreHelper.AddInParameter(paramList, InputParameter.IncludeSuppressed, DbType.Boolean).Value =
                    Convert.ToBoolean(tstr);

            // The accumulated parameters run AmsRd, and its single result comes back as a
            // DataTable; PreLoadData renames it before adding it to its DataSet.
            return DataStoreHelper.ExecuteDataTable(paramList, StoredProcedure.AmsRd);
        }

        /// <summary>
        /// Routes an XML request by the text of its RequestType element. The return type depends on
        /// the request: a DataSet for PreLoadData, a DataTable for GetMessageTemplates, and a
        /// ModelCollection for GetMessageTemplateModels. Callers must check the type they get back.
        /// </summary>
        public static object ProcessRequest(int companyID, object inObj, AMSType amsType)
        {
            var xmlObj = inObj as string;
            // A non-string payload or a document without a RequestType element yields null, the
            // same result as an unknown request.
            if (xmlObj == null) return null;
            var xDoc = new XmlDocument();
            xDoc.LoadXml(xmlObj);
            var xNode = xDoc.SelectSingleNode("//RequestType");
            if (xNode == null) return null;

            // InnerText is compared exactly as written, so surrounding whitespace inside the
            // element or a different letter case fails every case below.
            string requestType = xNode.InnerText;

            // The C# string switch is an ordinal, case-sensitive match: "preloaddata" does not
            // reach PreLoadData and falls through to the null return.
            switch (requestType)
            {
                case "PreLoadData":
                    // The original object is passed on rather than the parsed document, because
                    // LoadProcessData parses the XML string again itself.
                    return PreLoadData(companyID, inObj, amsType);

                case "GetMessageTemplates":
                    return GetMessageTemplates(companyID);

                case "GetMessageTemplateModels":
                    return GetMessageTemplateModels(companyID);
            }

            // Reached for any RequestType text that matches none of the three cases.
            return null;
        }

        /// <summary>
        /// Builds a DataSet with two tables: "Providers", filled from the provider procedure, and
        /// "AffectedCustomers", the table LoadProcessData returns.
        /// </summary>
        private static DataSet PreLoadData(int companyID, object inObj, AMSType amsType)
        {
            var ds = new DataSet();
            // FillDataset is given the table name "Providers", so consumers can find that result
            // by name instead of by position.
            DataStoreHelper.FillDataset(ds, StoredProcedure.GetAmsProvidersRd, new[] {"Providers"});
            // When called from ProcessRequest, inObj is already known to be a string, so
            // LoadProcessData either returns a table or throws; it does not return null on this
            // path.
            DataTable dtAc = LoadProcessData(inObj, amsType);
            // The table has to be renamed before Tables.Add so that consumers can look it up by
            // this name.
            dtAc.TableName = "AffectedCustomers";
            ds.Tables.Add(dtAc);
            return ds;
        }

        /// <summary>
        /// Raw DataTable form of the company's message templates; it calls the same procedure name
        /// as GetMessageTemplateModels but skips model mapping.
        /// </summary>
        public static DataTable GetMessageTemplates(int companyID)
        {
            DataTable MessageTemplatesDT =
                DataStoreHelper.ExecuteDataTable(
                    DataStoreHelper.CreateParameter(InputParameter.CompanyID, companyID), "cusip_MessageTemplate_rd");
            return MessageTemplatesDT;
        }

        /// <summary>
        /// Typed form of GetMessageTemplates: the same procedure and parameter, with each row
        /// mapped by MessageTemplateCallback.
        /// </summary>
        public static ModelCollection<MessageTemplate> GetMessageTemplateModels(int companyID)
        {
            return
                DataStoreHelper.ExecuteReader(MessageTemplateCallback(), "cusip_MessageTemplate_rd",
                    DataStoreHelper.CreateParameter(InputParameter.CompanyID, companyID)).ToModelCollection();
        }

        /// <summary>
        /// Reads template assignments for a company, optionally narrowed to a property or a single
        /// template, and returns them with each activity's merge-field links and merge fields
        /// attached. The propertyID and messageTemplateID inputs are passed along even when null.
        /// </summary>
        public static ModelCollection<CommunicationPreferenceMessageTemplate> GetCommunicationPreferenceMessageTemplateModels(int companyID, int? propertyID = null, bool includeForAllProperties = false, int? messageTemplateID = null)
        {
            
            IList<IDbDataParameter> param = DataStoreHelper.CreateParameters();
            DataStoreHelper.AddInParameter(param, InputParameter.CompanyID, companyID);
            DataStoreHelper.AddInParameter(param, InputParameter.PropertyID, propertyID);
            DataStoreHelper.AddInParameter(param, InputParameter.IncludeForAllProperties, includeForAllProperties);
            DataStoreHelper.AddInParameter(param, InputParameter.MessageTemplateID, messageTemplateID);

            // One procedure returns three kinds of rows, so three mappers are supplied, listed in
            // the order template assignments, activity-to-field links, then merge fields.
            IList<Func<IDataRecord, IDictionary<string, int>, ModelBase>> callbacks = new List<Func<IDataRecord, IDictionary<string, int>, ModelBase>>
            {
                CommunicationPreferenceMessageTemplateCallback(),
                MessageTemplateMergeFieldCommunicationActivityCallback(),
                MessageTemplateMergeFieldCallback()
            };

            // The rows from every result set end up in one flat collection of ModelBase; the code
            // below separates them again by runtime type with OfType, not by position.
            ModelCollection<ModelBase> results = DataStoreHelper.ExecuteMultiResultReader(callbacks, StoredProcedure.MessageTemplateMergeFieldCommActivityInfoRd, param).ToModelCollection();

            // Each assignment is returned as the same object the reader built, after its Activity
            // has been filled in; ToModelCollection forces the lazy Select to run here, once.
            ModelCollection<CommunicationPreferenceMessageTemplate> ret = results.OfType<CommunicationPreferenceMessageTemplate>().Select(cpmt =>
            {
                // Links are matched on CommunicationActivityID. For example, if the assignment's
                // activity is 5 and the link rows are (5, field 10), (5, field 12) and (7, field
                // 10), the activity receives the first two links. Assignments that share an
                // activity ID receive the same link objects.
                cpmt.Activity.MessageTemplateMergeFieldCommunicationActivities = results.OfType<MessageTemplateMergeFieldCommunicationActivity>().Where(mtmfca => mtmfca.CommunicationActivityID == cpmt.Activity.CommunicationActivityID).Select(mtmfca =>
                {
                    // Each link gets the merge field whose ID matches its
                    // MessageTemplateMergeFieldID. If no merge-field row carries that ID,
                    // FirstOrDefault leaves the property null.
                    mtmfca.MessageTemplateMergeField = results.OfType<MessageTemplateMergeField>().FirstOrDefault(mtmf => mtmf.MessageTemplateMergeFieldID == mtmfca.MessageTemplateMergeFieldID);
                    return mtmfca;
                }).ToModelCollection();
                return cpmt;
            }).ToModelCollection();
            return ret;
        }

        /// <summary>
        /// The returned delegate reads columns by name through the ordinal map o. Indexing the map
        /// with a column the procedure did not return throws KeyNotFoundException, and the plain
        /// Get calls expect non-null values; the timing and retry fields go through the nullable
        /// helpers.
        /// </summary>
        private static Func<IDataRecord, IDictionary<string, int>, MessageTemplate> MessageTemplateCallback()
        {
            Func<IDataRecord, IDictionary<string, int>, MessageTemplate> ret = (IDataRecord r, IDictionary<string, int> o) => new MessageTemplate
            {
                MessageTemplateID = r.GetInt32(o[ColumnMapping.MessageTemplateID]),
                CompanyID = r.GetInt32(o[ColumnMapping.CompanyID]),
                Code = r.GetString(o[ColumnMapping.MessageTemplateCode]),
                Description = r.GetString(o[ColumnMapping.MessageTemplateDescription]),
                Text = r.GetString(o[ColumnMapping.MessageText]),
                DateAltered = r.GetDateTime(o[ColumnMapping.DateAltered]),
                UserAltered = r.GetInt32(o[ColumnMapping.UserAltered]),
                RowVersion = DataStoreHelper.GetBinary(r, o[ColumnMapping.Version_No]),
                IsOverrideRetry = r.GetBoolean(o[ColumnMapping.IsOverrideRetry]),
                IsOverrideTime = r.GetBoolean(o[ColumnMapping.IsOverrideTime]),
                DailyStartTime = DataStoreHelper.GetNullableDateTime(r, o[ColumnMapping.DailyStartTime]),
                DailyEndTime = DataStoreHelper.GetNullableDateTime(r, o[ColumnMapping.DailyEndTime]),
                MaxRetries = DataStoreHelper.GetNullableInt32(r, o[ColumnMapping.MaxRetries]),
                MinRetryDuration = DataStoreHelper.GetNullableInt32(r, o[ColumnMapping.MinRetryDuration]),
                IsEmail = DataStoreHelper.GetBooleanOrDefault(r, o[ColumnMapping.IsEmail])
            };
            return ret;
        }

        /// <summary>
        /// Maps one assignment row into three nested objects: the template, the activity and the
        /// communication type. IsEnabled is always set to true for rows read here. AskEachTime goes
        /// through the OrDefault helper, while IsAutomatic and SupportsAutomaticTrigger are read
        /// directly with GetBoolean.
        /// </summary>
        private static Func<IDataRecord, IDictionary<string, int>, CommunicationPreferenceMessageTemplate> CommunicationPreferenceMessageTemplateCallback()
        {
            Func<IDataRecord, IDictionary<string, int>, CommunicationPreferenceMessageTemplate> ret = (IDataRecord r, IDictionary<string, int> o) => new CommunicationPreferenceMessageTemplate()
            {
                MessageTemplate = new MessageTemplate
                {
                    MessageTemplateID = r.GetInt32(o[ColumnMapping.MessageTemplateID]),
                    CompanyID = r.GetInt32(o[ColumnMapping.CompanyID]),
                    Code = r.GetString(o[ColumnMapping.MessageTemplateCode]),
                    Description = r.GetString(o[ColumnMapping.MessageTemplateDescription]),
                    Text = r.GetString(o[ColumnMapping.MessageText]),
                    DateAltered = r.GetDateTime(o[ColumnMapping.DateAltered]),
                    UserAltered = r.GetInt32(o[ColumnMapping.UserAltered]),
                    RowVersion = DataStoreHelper.GetBinary(r, o[ColumnMapping.Version_No]),
                    IsOverrideRetry = r.GetBoolean(o[ColumnMapping.IsOverrideRetry]),
                    IsOverrideTime = r.GetBoolean(o[ColumnMapping.IsOverrideTime]),
                    DailyStartTime = DataStoreHelper.GetNullableDateTime(r, o[ColumnMapping.DailyStartTime]),
                    DailyEndTime = DataStoreHelper.GetNullableDateTime(r, o[ColumnMapping.DailyEndTime]),
                    MaxRetries = DataStoreHelper.GetNullableInt32(r, o[ColumnMapping.MaxRetries]),
                    MinRetryDuration = DataStoreHelper.GetNullableInt32(r, o[ColumnMapping.MinRetryDuration]),
                    IsEmail = DataStoreHelper.GetBooleanOrDefault(r, o[ColumnMapping.IsEmail]),
                },
                Activity = new CommunicationPreferenceActivity()
                {
                    CommunicationActivityID = r.GetInt32(o[ColumnMapping.CommunicationActivityID]),
                    CommunicationActivityDesc = r.GetString(o[ColumnMapping.CommunicationActivity]),
                    SupportsAutomaticTrigger = r.GetBoolean(o[ColumnMapping.SupportsAutomaticTrigger])
                },
                Type = new CommunicationPreferenceType()
                {
                    CommunicationTypeID = r.GetInt32(o[ColumnMapping.CommunicationTypeID]),
                    CommunicationTypeDesc = r.GetString(o[ColumnMapping.CommunicationType])
                },
                IsEnabled = true,
                AskEachTime = DataStoreHelper.GetBooleanOrDefault(r, o[ColumnMapping.AskEachTime]),
                IsAutomatic = r.GetBoolean(o[ColumnMapping.IsAutomatic]),
            };
            return ret;
        }

        /// <summary>
        /// Maps a link row holding only the two IDs;
        /// GetCommunicationPreferenceMessageTemplateModels later uses them to join activities to
        /// merge fields.
        /// </summary>
        private static Func<IDataRecord, IDictionary<string, int>, MessageTemplateMergeFieldCommunicationActivity> MessageTemplateMergeFieldCommunicationActivityCallback()
        {
            Func<IDataRecord, IDictionary<string, int>, MessageTemplateMergeFieldCommunicationActivity> ret = (IDataRecord r, IDictionary<string, int> o) => new MessageTemplateMergeFieldCommunicationActivity
            {
                CommunicationActivityID = r.GetInt32(o[ColumnMapping.CommunicationActivityID]),
                MessageTemplateMergeFieldID = r.GetInt32(o[ColumnMapping.MessageTemplateMergeFieldID]),
            };
            return ret;
        }

        /// <summary>
        /// Shared by both merge-field readers and by the multi-result read. Apart from the ID,
        /// every column goes through a helper that tolerates nulls, so only
        /// MessageTemplateMergeFieldID must be present and non-null.
        /// </summary>
        private static Func<IDataRecord, IDictionary<string, int>, MessageTemplateMergeField> MessageTemplateMergeFieldCallback()
        {
            Func<IDataRecord, IDictionary<string, int>, MessageTemplateMergeField> ret = (IDataRecord r, IDictionary<string, int> o) => new MessageTemplateMergeField
            {
                MessageTemplateMergeFieldID = r.GetInt32(o[ColumnMapping.MessageTemplateMergeFieldID]),
                FieldName = DataStoreHelper.GetStringOrDefault(r, o[ColumnMapping.FieldName]),
                ColumnName = DataStoreHelper.GetStringOrDefault(r, o[ColumnMapping.ColumnName]),
                AssocMessageTemplateMergeFieldCoreID = DataStoreHelper.GetNullableInt32(r, o[ColumnMapping.AssocMessageTemplateMergeFieldCoreID]),
                IsConditional = DataStoreHelper.GetBooleanOrDefault(r, o[ColumnMapping.IsConditional])
            };
            return ret;
        }

        /// <summary>
        /// Saves every template assignment in one transaction, then, for company-level saves only,
        /// writes the automatic-trigger setting once per activity. Any failure rolls back
        /// everything already written in this call.
        /// </summary>
        public static void SaveCommunicationPreferenceMessageTemplates(ModelCollection<CommunicationPreferenceMessageTemplate> templates, int userAltered, int? companyID = null, int? propertyID = null)
        {
            // Every later call receives this same data store, so the individual saves and the
            // availability updates commit or roll back together.
            IDataStore dataStore = DataStoreHelper.BeginTransaction();
            try
            {
                // Templates are saved in collection order. The first one whose procedure returns a
                // non-zero code throws, and the remaining templates are not attempted.
                templates.ForEach(t => t.Save(userAltered, companyID, propertyID, dataStore));
                // A company ID without a property ID marks a company-wide save; property-level
                // saves leave activity availability untouched.
                if (companyID.HasValue && !propertyID.HasValue)
                {
                    SaveCommunicationActivityAvailability(templates, companyID, dataStore);
                }
                DataStoreHelper.Commit(dataStore);
            }
            catch
            {
                // The catch has no filter, so the rollback runs for any exception type, including
                // the CommonException raised by a non-zero return code.
                DataStoreHelper.RollBack(dataStore);
                // A bare throw rethrows the original exception with its stack trace intact.
                throw;
            }
        }

        /// <summary>
        /// Extension that inserts or updates one assignment through AssocCommMessageTemplateUpd.
        /// When no dataStore is given, null is passed to the helper, so the call is not tied to a
        /// transaction opened by this class.
        /// </summary>
        public static void Save(this CommunicationPreferenceMessageTemplate template, int userAltered, int? companyID = null, int? propertyID = null, IDataStore dataStore = null)
        {
            var parameters = DataStoreHelper.CreateParameters();

            // A template ID of 0 marks a template not yet stored, so the mode is Insert; any other
            // ID is Update.
            FormMode mode = template.MessageTemplate.MessageTemplateID == 0 ? FormMode.Insert : FormMode.Update;

            DataStoreHelper.AddInParameter(parameters, InputParameter.Mode, mode);
            DataStoreHelper.AddInParameter(parameters, InputParameter.CompanyID, companyID);
            DataStoreHelper.AddInParameter(parameters, InputParameter.PropertyID, propertyID);
            DataStoreHelper.AddInParameter(parameters, InputParameter.CommunicationTypeID, template.Type.CommunicationTypeID);
            DataStoreHelper.AddInParameter(parameters, InputParameter.CommunicationActivityID, template.Activity.CommunicationActivityID);
            DataStoreHelper.AddInParameter(parameters, InputParameter.MessageTemplateID, template.MessageTemplate.MessageTemplateID);

            // The "No default" code picks the extra flag. With AskEachTime false, RemoveDefault=1
            // is sent; with AskEachTime true, AddTempTemplate=1 is sent. Any other code sends
            // neither flag. The comparison is ordinal and case-sensitive.
            if (string.Equals(template.MessageTemplate.Code, "No default") && !template.AskEachTime)
            {
                DataStoreHelper.AddInParameter(parameters, InputParameter.RemoveDefault, 1);
            }
            else if (string.Equals(template.MessageTemplate.Code, "No default") && template.AskEachTime)
            {
                DataStoreHelper.AddInParameter(parameters, InputParameter.AddTempTemplate, 1);
            }

            // The return-code and error-message parameters have to be added before execution so
            // the procedure can fill them in.
            IDbDataParameter returnValue = parameters.AddReturnCodeParameter();
            IDbDataParameter errorMessage = parameters.AddErrorMessageParameter();

            DataStoreHelper.ExecuteNonQuery(parameters, StoredProcedure.AssocCommMessageTemplateUpd, dataStore);

            // GetSafeInt32 reads the return value. Zero means success; any other value becomes the
            // code of a CommonException whose text comes from the procedure's error message.
            int safeReturnValue = DataStoreHelper.GetSafeInt32(returnValue);
            if (safeReturnValue != 0)
            {
                throw new NORDABEX.UMS.Common.CommonException(safeReturnValue, DataStoreHelper.GetSafeString(errorMessage));
            }
        }

        /// <summary>
        /// Sends one CommActivityAvailabilityUpd call per distinct activity, carrying that
        /// activity's IsAutomatic setting. It runs inside the caller's transaction.
        /// </summary>
        private static void SaveCommunicationActivityAvailability(ModelCollection<CommunicationPreferenceMessageTemplate> templates, int? companyID = null, IDataStore dataStore = null)
        {
            // Grouping uses the equality CommunicationPreferenceActivity provides, and only the
            // first template of each group is kept. If templates for the same activity disagree on
            // IsAutomatic, the one earliest in the collection wins.
            IEnumerable<CommunicationPreferenceMessageTemplate> groupedTemplates = templates.GroupBy(template => template.Activity).Select(template => template.First());
            foreach (CommunicationPreferenceMessageTemplate template in groupedTemplates)
            {
                var parameters = DataStoreHelper.CreateParameters();
                DataStoreHelper.AddInParameter(parameters, InputParameter.CompanyID, companyID);
                DataStoreHelper.AddInParameter(parameters, InputParameter.CommunicationActivityID, template.Activity.CommunicationActivityID);
                DataStoreHelper.AddInParameter(parameters, InputParameter.IsAutomatic, template.IsAutomatic);

                IDbDataParameter returnValue = parameters.AddReturnCodeParameter();
                IDbDataParameter errorMessage = parameters.AddErrorMessageParameter();

                // Passing the caller's data store keeps this write in the same transaction as the
                // template saves that preceded it.
                DataStoreHelper.ExecuteNonQuery(parameters, StoredProcedure.CommActivityAvailabilityUpd, dataStore);

                // A non-zero code stops the loop at this activity and throws; the caller's catch
                // then rolls back the whole batch.
                int safeReturnValue = DataStoreHelper.GetSafeInt32(returnValue);
                
                if (safeReturnValue != 0)
                {
                    throw new NORDABEX.UMS.Common.CommonException(safeReturnValue, DataStoreHelper.GetSafeString(errorMessage));
                }
            }
        }

        /// <summary>
        /// Asks the provider for its capability flags for this AMS type, then checks them with the
        /// flag overload below.
        /// </summary>
        public static bool HasCapabilities(this IAMSServiceProvider provider, AMSType amsType, AmsProviderCapabilities caps)
        {
            return provider.GetProviderCapabilities(amsType).HasCapabilities(caps);
        }

        /// <summary>
        /// Bit-flag subset test: true only when every bit in required is also set in available.
        /// </summary>
        public static bool HasCapabilities(this AmsProviderCapabilities available, AmsProviderCapabilities required)
        {
            // Example: available 0b011 and required 0b010 gives 0b011 & 0b010 = 0b010, which
            // equals required, so the result is true; required 0b101 gives 0b001, so it is false.
            // A required value of zero is always satisfied.
            return (available & required) == required;
        }

        /// <summary>
        /// The scalar result is cast straight to string; a null result casts to null, while a
        /// DBNull or a non-string value makes the cast throw InvalidCastException.
        /// </summary>
        public static string GetCompanyCallerID(int companyID)
        {
            return (string) DataStoreHelper.ExecuteScalar(DataStoreHelper.CreateParameter(InputParameter.CompanyID, companyID), StoredProcedure.GetCompanyCallerIdRd);
        }

        /// <summary>
        /// Returns the first row mapped by MessageTemplateCallback, or null when the procedure
        /// returns no row for this ID.
        /// </summary>
        public static MessageTemplate GetMessageTemplateFromDb(int messageTemplateID)
        {
            return DataStoreHelper.ExecuteReader(MessageTemplateCallback(), StoredProcedure.MessageTemplateRd, DataStoreHelper.CreateParameter(InputParameter.MessageTemplateID, messageTemplateID)).FirstOrDefault();
        }

        /// <summary>
        /// Read-modify-write of a broadcast's status: the record is loaded by its message-system ID
        /// and AMS type, its status is replaced, and it is saved with the same store. Passing a
        /// transactional store keeps both steps inside the caller's transaction. The return value
        /// is whatever CBroadcast.Save returns.
        /// </summary>
        public static int UpdateBroadcastStatus(int msgSystemBroadcastID, AMSType amsType, BroadcastStatus status, int userAltered, IDataStore store = null)
        {
            BroadcastData data = CBroadcast.GetByMsgSystemBroadcastID(msgSystemBroadcastID, amsType, store);
            data.BroadcastStatus = status;
            return CBroadcast.Save(data, userAltered, store);
        }

        public static AmsProvider GetActiveIvrProvider()
        {
            // Keeps the procedure's row order and returns the first active provider whose type is
            // IvrTech or PayByWeb; null when none qualifies.
            return GetAMSProviders().Where(x => x.IsActive && (x.AmsTypeID == (int) AMSType.IvrTech || x.AmsTypeID == (int) AMSType.PayByWeb)).FirstOrDefault();
        }

        /// <summary>
        /// Loads every provider row through AMSProviderCallback; this call takes no parameters and
        /// applies no filter.
        /// </summary>
        public static ModelCollection<AmsProvider> GetAMSProviders()
        {
            IList<IDbDataParameter> param = DataStoreHelper.CreateParameters();
            Func<IDataRecord, IDictionary<string, int>, AmsProvider> callback = AMSProviderCallback();
            // The procedure is named by a literal string here instead of a StoredProcedure
            // constant.
            return DataStoreHelper.ExecuteReader(callback, "[dbo].[cusip_GetAMSProviders_rd]", param).ToModelCollection();
        }

        /// <summary>
        /// Builds a new BroadcastDetail from the individual values and saves it with
        /// CBroadcastDetail.Save. No data store is passed, so this call is not enlisted in any
        /// transaction a caller may hold.
        /// </summary>
        public static void UpdateBroadcastDetail(int companyID, int broadcastID, string accountNo, BroadcastDetailStatus result, DateTime? broadcastDate, byte attempts, int seconds, string phoneNo, int userAltered)
        {
            var detail = new BroadcastDetail
            {
                CompanyID = companyID,
                BroadcastID = broadcastID,
                AccountNumber = accountNo,
                BroadcastDetailStatus = result,
                BroadcastDate = broadcastDate,
                Attempts = attempts,
                Seconds = seconds,
                PhoneNumber = phoneNo,
            };
            CBroadcastDetail.Save(detail, userAltered);
        }

        /// <summary>
        /// Public so other readers can reuse the same provider mapping. Only AmsTypeID is read with
        /// a plain GetInt32; every other column goes through an OrDefault helper.
        /// </summary>
        public static Func<IDataRecord, IDictionary<string, int>, AmsProvider> AMSProviderCallback()
        {
            return (IDataRecord r, IDictionary<string, int> d) =>
            {
                return new AmsProvider
                {
                    AmsTypeID = r.GetInt32(d[ColumnMapping.AMSTypeID]),
                    ProviderName = DataStoreHelper.GetStringOrDefault(r, d[ColumnMapping.AMSType]),
                    MessageTypeID = DataStoreHelper.GetInt32OrDefault(r, d[ColumnMapping.MessageTypeID]),
                    ApplicationName = DataStoreHelper.GetStringOrDefault(r, d[ColumnMapping.ApplicationName]),
                    ConfigFilePath = DataStoreHelper.GetStringOrDefault(r, d[ColumnMapping.ConfigFilePath]),
                    ServerModuleType = DataStoreHelper.GetStringOrDefault(r, d[ColumnMapping.ServerModuleType]),
                    ClientModuleType = DataStoreHelper.GetStringOrDefault(r, d[ColumnMapping.ClientModuleType]),
                    IsActive = DataStoreHelper.GetBooleanOrDefault(r, d[ColumnMapping.IsActive]),
                    IsManagedExternally = DataStoreHelper.GetBooleanOrDefault(r, d[ColumnMapping.IsManagedExternally])
                };
            };
        }

        #region utility extensions

        /// <summary>
        /// Copies each known column only when the row's table has it and its value is not null, so
        /// one method serves result sets of different shapes; absent columns leave the
        /// BroadcastDetail property at its default. Field&lt;T&gt; requires the column's stored
        /// type to match T exactly, so a money column stored as double would throw
        /// InvalidCastException.
        /// </summary>
        public static BroadcastDetail ToBroadcastDetail(this DataRow row)
        {
            var detail = new BroadcastDetail();
            // HasColumn is tested before IsNull because DataRow.IsNull throws on a column name the
            // table does not contain.
            if (row.HasColumn(ColumnMapping.AccountNo) && !row.IsNull(ColumnMapping.AccountNo))
            {
                detail.AccountNumber = row.Field<string>(ColumnMapping.AccountNo);
            }

            if (row.HasColumn(ColumnMapping.LocationNo) && !row.IsNull(ColumnMapping.LocationNo))
            {
                detail.LocationNumber = row.Field<string>(ColumnMapping.LocationNo);
            }

            if (row.HasColumn(ColumnMapping.PersonFName) && !row.IsNull(ColumnMapping.PersonFName))
            {
                detail.FirstName = row.Field<string>(ColumnMapping.PersonFName);
            }

            if (row.HasColumn(ColumnMapping.PersonLName) && !row.IsNull(ColumnMapping.PersonLName))
            {
                detail.LastName = row.Field<string>(ColumnMapping.PersonLName);
            }

            if (row.HasColumn(ColumnMapping.StreetNo) && !row.IsNull(ColumnMapping.StreetNo))
            {
                detail.StreetNumber = row.Field<string>(ColumnMapping.StreetNo);
            }

            if (row.HasColumn(ColumnMapping.StreetName) && !row.IsNull(ColumnMapping.StreetName))
            {
                detail.StreetName = row.Field<string>(ColumnMapping.StreetName);
            }

            if (row.HasColumn(ColumnMapping.ServiceAddress) && !row.IsNull(ColumnMapping.ServiceAddress))
            {
                detail.ServiceAddress = row.Field<string>(ColumnMapping.ServiceAddress);
            }

            if (row.HasColumn(ColumnMapping.LocationAddress) && !row.IsNull(ColumnMapping.LocationAddress))
            {
                detail.LocationAddress = row.Field<string>(ColumnMapping.LocationAddress);
            }

            if (row.HasColumn(ColumnMapping.BuildingNo) && !row.IsNull(ColumnMapping.BuildingNo))
            {
                detail.BuildingNumber = row.Field<string>(ColumnMapping.BuildingNo);
            }

            if (row.HasColumn(ColumnMapping.UnitNo) && !row.IsNull(ColumnMapping.UnitNo))
            {
                detail.UnitNumber = row.Field<string>(ColumnMapping.UnitNo);
            }

            if (row.HasColumn(ColumnMapping.LocationAdrs2) && !row.IsNull(ColumnMapping.LocationAdrs2))
            {
                detail.LocationAddress2 = row.Field<string>(ColumnMapping.LocationAdrs2);
            }

            if (row.HasColumn(ColumnMapping.LocationAdrs3) && !row.IsNull(ColumnMapping.LocationAdrs3))
            {
                detail.LocationAddress3 = row.Field<string>(ColumnMapping.LocationAdrs3);
            }

            if (row.HasColumn(ColumnMapping.City) && !row.IsNull(ColumnMapping.City))
            {
                detail.City = row.Field<string>(ColumnMapping.City);
            }

            if (row.HasColumn(ColumnMapping.StateAbv) && !row.IsNull(ColumnMapping.StateAbv))
            {
                detail.StateAbbreviation = row.Field<string>(ColumnMapping.StateAbv);
            }

            if (row.HasColumn(ColumnMapping.ZIPCode) && !row.IsNull(ColumnMapping.ZIPCode))
            {
                detail.ZIPCode = row.Field<string>(ColumnMapping.ZIPCode);
            }

            if (row.HasColumn(ColumnMapping.CountryName) && !row.IsNull(ColumnMapping.CountryName))
            {
                detail.CountryName = row.Field<string>(ColumnMapping.CountryName);
            }

            if (row.HasColumn(ColumnMapping.EmailAdrs) && !row.IsNull(ColumnMapping.EmailAdrs))
            {
                detail.EmailAddress = row.Field<string>(ColumnMapping.EmailAdrs);
            }

            // PastDue, AmountDue, AccountBalance and the other money columns are read as decimal,
            // while the date columns are read as DateTime.
            if (row.HasColumn(ColumnMapping.PastDue) && !row.IsNull(ColumnMapping.PastDue))
            {
                detail.PastDue = row.Field<decimal>(ColumnMapping.PastDue);
            }

            if (row.HasColumn(ColumnMapping.AmountDue) && !row.IsNull(ColumnMapping.AmountDue))
            {
                detail.AmountDue = row.Field<decimal>(ColumnMapping.AmountDue);
            }

            if (row.HasColumn(ColumnMapping.AccountBalance) && !row.IsNull(ColumnMapping.AccountBalance))
            {
                detail.AccountBalance = row.Field<decimal>(ColumnMapping.AccountBalance);
            }

            if (row.HasColumn(ColumnMapping.DueBeforeDate) && !row.IsNull(ColumnMapping.DueBeforeDate))
            {
                detail.DueBeforeDate = row.Field<DateTime>(ColumnMapping.DueBeforeDate);
            }

            if (row.HasColumn(ColumnMapping.DisconnectDate) && !row.IsNull(ColumnMapping.DisconnectDate))
            {
                detail.DisconnectDate = row.Field<DateTime>(ColumnMapping.DisconnectDate);
            }

            if (row.HasColumn(ColumnMapping.Company) && !row.IsNull(ColumnMapping.Company))
            {
                detail.CompanyName = row.Field<string>(ColumnMapping.Company);
            }

            // The phone number fills both PhoneNumber and SMSPhoneNumber, so both channels start
            // out with the same value.
            if (row.HasColumn(ColumnMapping.PhoneNo) && !row.IsNull(ColumnMapping.PhoneNo))
            {
                detail.PhoneNumber = row.Field<string>(ColumnMapping.PhoneNo);
                detail.SMSPhoneNumber = detail.PhoneNumber;
            }

            if (row.HasColumn(ColumnMapping.StatementAmountDue) && !row.IsNull(ColumnMapping.StatementAmountDue))
            {
                detail.StatementAmountDue = row.Field<decimal>(ColumnMapping.StatementAmountDue);
            }

            if (row.HasColumn(ColumnMapping.PaymentAmount) && !row.IsNull(ColumnMapping.PaymentAmount))
            {
                detail.PaymentAmount = row.Field<decimal>(ColumnMapping.PaymentAmount);
            }

            if (row.HasColumn(ColumnMapping.PaymentDate) && !row.IsNull(ColumnMapping.PaymentDate))
            {
                detail.PaymentDate = row.Field<DateTime>(ColumnMapping.PaymentDate);
            }

            if (row.HasColumn(ColumnMapping.CustomerName) && !row.IsNull(ColumnMapping.CustomerName))
            {
                detail.CustomerName = row.Field<string>(ColumnMapping.CustomerName);
            }

            if (row.HasColumn(ColumnMapping.DueDate) && !row.IsNull(ColumnMapping.DueDate))
            {
                detail.DueDate = row.Field<DateTime>(ColumnMapping.DueDate);
            }

            // This check runs after the AmountDue one and writes to the same property, so when a
            // row carries both columns, AmountDue ends up with the PastDueAmount value.
            if (row.HasColumn(ColumnMapping.PastDueAmount) && !row.IsNull(ColumnMapping.PastDueAmount))
            {
                detail.AmountDue = row.Field<decimal>(ColumnMapping.PastDueAmount);
            }

            if (row.HasColumn(ColumnMapping.BillingURL) && !row.IsNull(ColumnMapping.BillingURL))
            {
                detail.BillPaymentURL = row.Field<string>(ColumnMapping.BillingURL);
            }

            if (row.HasColumn(ColumnMapping.CompanyPhone) && !row.IsNull(ColumnMapping.CompanyPhone))
            {
                detail.CompanyPhoneNo = row.Field<string>(ColumnMapping.CompanyPhone);
            }

            if (row.HasColumn(ColumnMapping.EBillPasswordType) && !row.IsNull(ColumnMapping.EBillPasswordType))
            {
                detail.PasswordFormat = row.Field<string>(ColumnMapping.EBillPasswordType);
            }

            if (row.HasColumn(ColumnMapping.CustomerNameFirstLast) && !row.IsNull(ColumnMapping.CustomerNameFirstLast))
            {
                detail.CustomerNameFirstLast = row.Field<string>(ColumnMapping.CustomerNameFirstLast);
            }

            if (row.HasColumn(ColumnMapping.CustomerNameFLast) && !row.IsNull(ColumnMapping.CustomerNameFLast))
            {
                detail.CustomerNameFLast = row.Field<string>(ColumnMapping.CustomerNameFLast);
            }

            if (row.HasColumn(ColumnMapping.CustomerNameLastF) && !row.IsNull(ColumnMapping.CustomerNameLastF))
            {
                detail.CustomerNameLastF = row.Field<string>(ColumnMapping.CustomerNameLastF);
            }

            if (row.HasColumn(ColumnMapping.CustomerNameLastFirst) && !row.IsNull(ColumnMapping.CustomerNameLastFirst))
            {
                detail.CustomerNameLastFirst = row.Field<string>(ColumnMapping.CustomerNameLastFirst);
            }

            if (row.HasColumn(ColumnMapping.CustomerNameLastFirstMSuffix) && !row.IsNull(ColumnMapping.CustomerNameLastFirstMSuffix))
            {
                detail.CustomerNameLastFirstMSuffix = row.Field<string>(ColumnMapping.CustomerNameLastFirstMSuffix);
            }

            if (row.HasColumn(ColumnMapping.CustomerNameTitleFirstMLastSuffix) && !row.IsNull(ColumnMapping.CustomerNameTitleFirstMLastSuffix))
            {
                detail.CustomerNameTitleFirstMLastSuffix = row.Field<string>(ColumnMapping.CustomerNameTitleFirstMLastSuffix);
            }

            // The two IDs go through Convert.ToInt32 instead of Field<int>, so any numeric column
            // type is accepted; for example a decimal 42 becomes 42, and fractions round to the
            // nearest even number.
            if (row.HasColumn(ColumnMapping.LocationID) && !row.IsNull(ColumnMapping.LocationID))
            {
                detail.LocationID = Convert.ToInt32(row[ColumnMapping.LocationID]);
            }

            if (row.HasColumn(ColumnMapping.CustomerID) && !row.IsNull(ColumnMapping.CustomerID))
            {
                detail.CustomerID = Convert.ToInt32(row[ColumnMapping.CustomerID]);
            }

            return detail;
        }

        /// <summary>
        /// Cut-down mapping used for error records: only the account number, location number and
        /// phone number are copied, using the same presence and null tests as ToBroadcastDetail.
        /// </summary>
        public static BroadcastDetail ToBroadcastDetailForError(this DataRow row)
        {
            var detail = new BroadcastDetail();
            if (row.HasColumn(ColumnMapping.AccountNo) && !row.IsNull(ColumnMapping.AccountNo))
            {
                detail.AccountNumber = row.Field<string>(ColumnMapping.AccountNo);
            }

            if (row.HasColumn(ColumnMapping.LocationNo) && !row.IsNull(ColumnMapping.LocationNo))
            {
                detail.LocationNumber = row.Field<string>(ColumnMapping.LocationNo);
            }

            // Unlike ToBroadcastDetail, this does not copy the phone number into SMSPhoneNumber.
            if (row.HasColumn(ColumnMapping.PhoneNo) && !row.IsNull(ColumnMapping.PhoneNo))
            {
                detail.PhoneNumber = row.Field<string>(ColumnMapping.PhoneNo);
            }
            return detail;
        }

        /// <summary>
        /// Returns whatever provider the AmsServiceManager singleton has registered for this AMS
        /// type; the choice is made there, not here.
        /// </summary>
        public static IAMSServiceProvider GetActiveServiceProvider(AMSType amsType)
        {
            return AmsServiceManager.Instance.GetProvider(amsType);
        }

        /// <summary>
        /// Returns the procedure's scalar as a bool, saying whether the activity is set to trigger
        /// automatically for the company.
        /// </summary>
        public static bool GetAutomaticCommActivity(int companyID, int activityID)
        {
            IList<IDbDataParameter> param = DataStoreHelper.CreateParameters();
            DataStoreHelper.AddInParameter(param, InputParameter.CompanyID, companyID);
            DataStoreHelper.AddInParameter(param, InputParameter.CommunicationActivityID, activityID);
            return DataStoreHelper.ExecuteScalar<bool>(param, StoredProcedure.GetAutomaticCommActivity);
        }

        /// <summary>
        /// Same pattern as GetAutomaticCommActivity, but also sends propertyID, which may be null
        /// for a company-level check.
        /// </summary>
        public static bool CheckAskEachTimeByActivity(int activityID, int companyID, int? propertyID = null)
        {
            var paramList = DataStoreHelper.CreateParameters();
            DataStoreHelper.AddInParameter(paramList, InputParameter.CompanyID, companyID);
            DataStoreHelper.AddInParameter(paramList, InputParameter.PropertyID, propertyID);
            DataStoreHelper.AddInParameter(paramList, InputParameter.CommunicationActivityID, activityID);
            return DataStoreHelper.ExecuteScalar<bool>(paramList, StoredProcedure.CheckAskEachTimeByActivity);
        }

        /// <summary>
        /// Builds merge-field values from the detail's due date and disconnect date. Each date
        /// produces one entry, keyed by the descriptive text of its MergeField value, and only when
        /// the date is set.
        /// </summary>
        public static Dictionary<string, string> GetMergeFields(this BroadcastDetail detail)
        {
            // A null detail returns an empty dictionary instead of throwing, so callers can merge
            // the result without a null check.
            if (detail == null)
            {
                return new Dictionary<string, string>();
            }

            Dictionary<string, string> mergeFieldDict = new Dictionary<string, string>();
            if (detail.DueDate != null)
            {
                // ToShortDateString formats with the current thread culture, so the same date can
                // produce different text on servers set to different cultures.
                mergeFieldDict.Add(Common.Utils.DescriptiveEnum<MergeField>.Entries[MergeField.DueDate], detail.DueDate.Value.ToShortDateString());
            }

            if (detail.DisconnectDate != null)
            {
                mergeFieldDict.Add(Common.Utils.DescriptiveEnum<MergeField>.Entries[MergeField.DisconnectDate], detail.DisconnectDate.Value.ToShortDateString());
            }

            return mergeFieldDict;
        }
        #endregion
    }
}
