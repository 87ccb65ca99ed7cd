/*
 * Supplies fixed parameter-name strings for stored-procedure calls, and a small holder for a query
 * name and its parameter names. OutputParameter and InOutParameter are structs whose members are
 * static get-only values, so they are never instantiated and every read returns the same literal.
 * OutputParameter's literals mostly use the "@o_" prefix, and InOutParameter's mostly use "@io_".
 * Query keeps its parameter list as a single comma-joined string and rebuilds an array on each
 * read, so the list goes through a Join and then a Split.
 */
#region using statements

using System.Data.SqlTypes;


using System.Data.SqlClient;
using System.Configuration;

#endregion

namespace NORDABEX.UMS.FCL.Utils
{
    /// <summary>
    /// Each member returns a constant literal that is used as a parameter name. Changing a value
    /// changes which procedure parameter it binds to, so an edit here has to match the database
    /// side.
    /// </summary>
    public struct OutputParameter
    {
        public static string ReturnCode
        {
            get { return "@o_ReturnCode"; }
        }

        public static string ErrorMsg
        {
            get { return "@o_ErrorMsg"; }
        }

        public static string TranMasterID
        {
            get { return "@o_TranMasterID"; }
        }

        public static string NsfMasterID
        {
            get { return "@o_NsfMasterID"; }
        }

        public static string Return_Code
        {
            get { return "@o_return_code"; }
        }

        public static string Error_Msg
        {
            get { return "@o_error_msg"; }
        }

        public static string DepositTranMasterID
        {
            get { return "@o_DepositTranMasterID"; }
        }

        public static string CheckID
        {
            get { return "@o_CheckID"; }
        }

        public static string SessionID
        {
            get { return "@o_SessionID"; }
        }

        public static string PrimaryReversalTranMasterID
        {
            get { return "@o_PrimaryReversalTranMasterID"; }
        }

        public static string TaxAmount
        {
            get { return "@o_TaxAmount"; }
        }

        public static string RegisterReadID
        {
            get { return "@o_RegisterReadID"; }
        }

        public static string InventoryItemID
        {
            get { return "@o_InventoryItemID"; }
        }

        public static string Regenerate
        {
            get { return "@o_Regenerate"; }
        }

        public static string MeterID
        {
            get { return "@o_MeterID"; }
        }

        public static string RouteID
        {
            get { return "@o_RouteID"; }
        }

        public static string HasUnpostedTransactions
        {
            get { return "@o_HasUnpostedTransactions"; }
        }


        public static string CreatedTranMastersXML
        {
            get { return "@o_CreatedTranMastersXML"; }
        }

        public static string DepositChargeTranMasterID
        {
            get { return "@o_DepositChargeTranMasterID"; }
        }

        public static string MsgSystemBroadcastID
        {
            get { return "@o_MsgSystemBroadcastID"; }
        }

        public static string StatementID
        {
            get { return "@o_StatementID"; }
        }

        /// <summary>
        /// From here on, members mix block getters with "get =&gt;" and expression-bodied forms.
        /// All of these are get-only static properties, so the difference in style has no effect on
        /// callers.
        /// </summary>
        public static string IsEligible
        {
            get => "@o_IsEligible";
        }

        public static string IsDuplicate
        {
            get { return "@o_IsDuplicate"; }
        }

        public static string ContactID
        {
            get => "@o_ContactID";
        }

        public static string ProcessBillLogID
        {
            get => "@o_ProcessBillLogID";
        }

        public static string CustomerID
        {
            get => "@o_CustomerID";
        }

        public static string Average=>
            "@o_Average";

        public static string ReturnValue=>
        "@ReturnValue";

        public static string SoftwareUpdateScheduleID => "@o_SoftwareUpdateScheduleID";
      
        public static string Count => "@o_Count";
        
        public static string Setting=>"@o_Setting";
    }

    public struct InOutParameter
    {
        /// <summary>
        /// This struct pairs ErrorCode with ErrorMsg. OutputParameter has no ErrorCode, and its
        /// nearest counterpart there is ReturnCode.
        /// </summary>
        public static string ErrorCode
        {
            get { return "@io_ErrorCode"; }
        }

        public static string ErrorMsg
        {
            get { return "@io_ErrorMsg"; }
        }

        public static string WorkOrderID
        {
            get { return "@io_WorkOrderID"; }
        }

        public static string WorkOrderNo
        {
            get { return "@io_WorkOrderNo"; }
        }

        public static string TranMasterID
        {
            get { return "@io_TranMasterID"; }
        }
        public static string DepositID
        {
            get { return "@io_DepositID"; }
        }
        public static string DepositNo
        {
            get { return "@io_DepositNo"; }
        }
        public static string DepositMasterID
        {
            get { return "@io_DepositMasterID"; }
        }
        public static string RegisterInstallationUsageOverrideID
        {
            get { return "@io_RegisterInstallationUsageOverrideID"; }
        }

        public static string ServiceLocationItemID
        {
            get { return "@io_ServiceLocationItemID"; }
        }

        public static string InventoryItemTypeID
        {
            get { return "@io_InventoryItemTypeID"; }
        }


        public static string MeterSizeID
        {
            get { return "@io_MeterSizeID"; }
        }

        public static string ReadMeasurementTypeID
        {
            get { return "@io_ReadMeasurementTypeID"; }
        }

        public static string ManufacturerID
        {
            get { return "@io_ManufacturerID"; }
        }

        public static string InventoryItemID
        {
            get { return "@io_InventoryItemID"; }
        }

        public static string InventoryItemMeterRegisterID
        {
            get { return "@io_InventoryItemMeterRegisterID"; }
        }

        public static string InventoryItemBackflowID
        {
            get { return "@io_InventoryItemBackflowID"; }
        }

        public static string InventoryItemTransmitterID
        {
            get { return "@io_InventoryItemTransmitterID"; }
        }

        public static string NoteID
        {
            get { return "@io_NoteID"; }
        }

        public static string UDCID
        {
            get { return "@io_UDCID"; }
        }
        public static string UDCValID
        {
            get { return "@io_UDCValID"; }
        }

        public static string RowVersion
        {
            get { return "@io_RowVersion"; }
        }

        public static string InventoryItemNoteID
        {
            get { return "@io_InventoryItemNoteID"; }
        }

        public static string InventoryItemUDCID
        {
            get { return "@io_InventoryItemUDCID"; }
        }

        public static string InventoryModelID
        {
            get { return "@io_InventoryModelID"; }
        }

        public static string InventoryBackflowModelID
        {
            get { return "@io_InventoryBackflowModelID"; }
        }

        public static string InventoryTransmitterModelID
        {
            get { return "@io_InventoryTransmitterModelID"; }
        }

        public static string InventoryMeterModelID
        {
            get { return "@io_InventoryMeterModelID"; }
        }

        public static string InventoryMeterModelRegisterID
        {
            get { return "@io_InventoryMeterModelRegisterID"; }
        }

        public static string CurrentReadID
        {
            get { return "@io_CurrentReadID"; }
        }

        public static string InventoryLocationID
        {
            get { return "@io_InventoryLocationID"; }
        }

        public static string InstallationID
        {
            get { return "@io_InstallationID"; }
        }

        public static string RegisterInstallationID
        {
            get { return "@io_RegisterInstallationID"; }
        }
        public static string RegisterUtilizationID
        {
            get { return "@io_RegisterUtilizationID"; }
        }

        public static string HazardLevelID
        {
            get { return "@io_HazardLevelID"; }
        }

        public static string IsolationConditionID
        {
            get { return "@io_IsolationConditionID"; }
        }

        public static string RemovalReasonID
        {
            get { return "@io_RemovalReasonID"; }
        }

        public static string RateID
        {
            get { return "@io_RateID"; }
        }

        public static string UnbilledUsageID
        {
            get { return "@io_UnbilledUsageID"; }
        }

        public static string StartReadID
        {
            get { return "@io_StartReadID"; }
        }

        public static string EndReadID
        {
            get { return "@io_EndReadID"; }
        }

        public static string ServiceLocationID
        {
            get { return "@io_ServiceLocationID"; }
        }

        public static string RegisterReadID
        {
            get { return "@io_RegisterReadID"; }
        }

        public static string PrimaryTranMasterID
        {
            get { return "@io_PrimaryTranMasterID"; }
        }
        public static string DateAltered
        {
            get { return "@io_DateAltered"; }
        }
        public static string MessageTemplateID
        {
            get { return "@io_MessageTemplateID"; }
        }
        public static string BroadcastID
        {
            get { return "@io_BroadcastID"; }
        } 
        public static string RateVariableID
        {
            get { return "@io_RateVariableID"; }
        } 
        public static string VariableDetailID
        {
            get { return "@io_VariableDetailID"; }
        }  
        public static string VariableID
        {
            get { return "@io_VariableID"; }
        }  
        public static string FormulaID
        {
            get { return "@io_FormulaID"; }
        }  
        public static string FormulaItemID
        {
            get { return "@io_FormulaItemID"; }
        }  
        public static string RateEstimateID
        {
            get { return "@io_RateEstimateID"; }
        }  
        public static string UserIDNo
        {
            get { return "@io_UserIDNo"; }
        }  
        public static string RelayServerID
        {
            get { return "@io_RelayServerID"; }
        }  
        public static string CompanySMSConfigurationID
        {
            get { return "@i_CompanySMSConfigurationID"; }
        }  
        public static string BroadcastDetailID
        {
            get { return "@io_BroadcastDetailID"; }
        }
        public static string UtilityID
        {
            get { return "@io_UtilityID"; }
        }  
        public static string EmailTemplateID
        {
            get { return "@io_EmailTemplateID"; }
        }

        public static string CompanyEbillEmailTemplateID
        {
            get { return "@io_CompanyEbillEmailTemplateID"; }
        }

        public static string PropertyEbillEmailTemplateID
        {
            get { return "@io_PropertyEbillEmailTemplateID"; }
        }


        public static string FileExchangeID
        {
            get { return "@io_FileExchangeID"; }
        }
        public static string FileConfigID
        {
            get { return "@io_FileConfigID"; }
        }
        public static string FileConfigSectionID
        {
            get { return "@io_FileConfigSectionID"; }
        }
        public static string FileConfigFieldID
        {
            get { return "@io_FileConfigFieldID"; }
        }
        public static string AmrFileConfigID
        {
            get { return "@io_AmrFileConfigID"; }
        }
        public static string ConfigPreprocessorID
        {
            get { return "@io_ConfigPreprocessorID"; }
        }
        public static string ACHID
        {
            get { return "@io_ACHID"; }
        }
        public static string PhoneTypeID
        {
            get { return "@io_PhoneTypeID"; }
        }


        public static string ScheduledBroadcastID
        {
            get { return "@io_ScheduledBroadcastID"; }
        }

        public static string VarianceID
        {
            get => "@io_VarianceID";
        }

        public static string PersonID
        {
            get => "@io_PersonID";
        }

        public static string AddressID
        {
            get => "@io_AddressID";
        }

        public static string PersonAddressID
        {
            get => "@io_PersonAddressID";
        }

        public static string PersonPhoneID
        {
            get => "@io_PersonPhoneID";
        }

        public static string PersonEmailID
        {
            get => "@io_PersonEmailID";
        }

        public static string PhoneID
        {
            get => "@io_PhoneID";
        }

        public static string EmailID
        {
            get => "@io_EmailID";
        }

        public static string PropertyID
        {
            get => "@io_PropertyID";
        }

        /// <summary>
        /// The property name and the literal differ: RateStudyID yields the usage-grouping
        /// parameter name. No member named UsageGroupingID exists in this struct, so this is the
        /// only way to reach that name here.
        /// </summary>
        public static string RateStudyID
        {
            get => "@io_UsageGroupingID";
        }

        public static string TranID {
            get  { 
                return "@io_TranID";
            }
        }

        public static string UserReportID => "@io_UserReportID";
        
        public static string SoftwareUpdateConfigurationID => "@io_SoftwareUpdateConfigurationID";

        public static string DocumentID => "@io_DocumentID";

        public static string TestingResultID => "@io_TestingResultID";

        public static string InventoryItemTestingResultID => "@io_InventoryItemTestingResultID";

        public static string InventoryModelTestingID => "@io_InventoryModelTestingID";
        
        /// <summary>
        /// Unlike every other member of either struct, this is a static field initialised with its
        /// literal rather than a property, and its name carries an "_InOut" suffix. Callers read it
        /// the same way as the properties.
        /// </summary>
        public static string QBOConfigID_InOut = "@io_QBOConfigID";
    }

    /// <summary>
    /// Holds a query name and its parameter names. The parameters are stored as one comma-joined
    /// string rather than an array, so every write goes through string.Join and every read goes
    /// through Split.
    /// </summary>
    public class Query
    {
        /// <summary>
        /// Leaves both fields null. QueryName then reads null, and QueryParams reads an array
        /// holding one null element rather than an empty array.
        /// </summary>
        public Query()
        {
        }

        public Query(string QueryName, string[] QueryParams)
        {
            strQueryName = QueryName;
            // The round trip through a single string can change the list. An element containing a
            // comma, such as "@a,b", comes back as two elements, "@a" and "b". An empty array is
            // stored as "" and reads back as [""], which has one element.
            strQueryParams = string.Join(",", QueryParams);
        }

        private string strQueryName;
        /// <summary>
        /// Holds only the joined form of the parameters. It stays null until a constructor with
        /// arguments or the QueryParams setter assigns it, which is what the getter's null check
        /// tests for.
        /// </summary>
        private string strQueryParams;

        /// <summary>
        /// The name of a query.
        /// </summary>
        public string QueryName
        {
            get { return strQueryName; }
            // No checking is done, so null or empty names are stored as given and read back
            // unchanged.
            set { strQueryName = value; }
        }

        /// <summary>
        /// The parameters of a query.
        /// </summary>
        public string[] QueryParams
        {
            // Returns a new array made by splitting the joined string on ",", so ["@a","@b"] set
            // earlier reads back as ["@a","@b"]. Changing the returned array leaves the stored value
            // unchanged.
            get { return strQueryParams == null ? new string[] { null } : strQueryParams.Split(','); }
            // Uses the same join as the constructor, so it has the same rule that the array must
            // not be null. It loses commas and null elements in the same way. No array is kept
            // between calls, so each read splits this string again.
            set { strQueryParams = string.Join(",", value); }
        }
    }
}
