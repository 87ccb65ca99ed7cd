namespace NORDABEX.UMS.Client.Forms.Customer
{
    /// <summary>
    /// The data set tables UtilityMaintenance reads and builds, by their names (ToString).
    /// </summary>
    public enum Tables
    {
        Utility,
        RateDetails,
        UtilityStatus,
        ServiceLocation,
        LocationMultiFixedItem
    }

    /// <summary>
    /// The utility table's columns UtilityMaintenance adds, by their names (ToString).
    /// </summary>
    public enum Columns
    {
        UtilityID,
        ServiceLocationID,
        DateAltered,
        CustomerID
    }

    /// <summary>
    /// The customer control panel's message keys, passed by name to Globalization.GetMessage.
    /// </summary>
    public enum MessageCatalog
    {
        UDCMandatoryMsg,
        MoveInWarningMessageValidation,
        MoveInWarningMessageValidationAddEx,
        UpdatedStatus,
        ReconnectWaitingService
    }

    /// <summary>
    /// The account details functions whose rights the customer control panel asks for: changing
    /// the account and location numbers. Activities of their own, numbered on from the last
    /// UMSActivity.
    /// </summary>
    public enum NORDABEXFunctionType
    {
        EDIT_ACCOUNT_DETAILS_CANNOT_CHANGE_ACCT_LOCATION_NO = 1047,
        EDIT_ACCOUNT_DETAILS_CANNOT_CHANGE_LOCATION_NO = 1048
    }
}

namespace NORDABEX.UMS.Client.Forms.Customer
{
    /// <summary>
    /// The deposit form's names for the base form's FormMode values (FWK.UI.FormMode).
    /// </summary>
    public static class FormModeInfo
    {
        public enum FormModes
        {
            ADD = (int)FWK.UI.FormMode.Add,
            EDIT = (int)FWK.UI.FormMode.Edit
        }
    }
}
