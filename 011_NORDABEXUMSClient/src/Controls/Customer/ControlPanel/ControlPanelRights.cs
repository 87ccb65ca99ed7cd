using NORDABEX.UMS.FWK.UI;

namespace NORDABEX.UMS.Client.Controls.Customer.ControlPanel
{
    // The customer control panel's tabs ask the access manager for the rights of their activities
    // (UMSActivity) under names of their own. The owner (customer) tab is activity 40 and the
    // location tab 41, as OwnerControl.SetUpOwnerTab asks for them by number.

    public enum SystemRightsCode
    {
        CustomerInfoTab = (int)UMSActivity.SETUP_CUSTOMER,
        CustomerLocationsTab = (int)UMSActivity.SETUP_LOCATION
    }

    public enum ModuleType
    {
        LocationOwner = (int)UMSActivity.SETUP_CUSTOMER,
        Customer = (int)UMSActivity.SETUP_LOCATION
    }

    public enum PermissionId
    {
        Owners = (int)UMSActivity.SETUP_CUSTOMER
    }

    public enum UMSForm
    {
        OwnerDetail = (int)UMSActivity.SETUP_CUSTOMER
    }

    public enum DataAccessEnum
    {
        // The customer's phone numbers stand on the customer tab.
        CustomerPhoneNo = (int)UMSActivity.SETUP_CUSTOMER,
        CustomerPersonalInformation = (int)UMSActivity.PERSONAL_INFORMATION,
        AccountStatus = (int)UMSActivity.SETUP_ACCOUNT_STATUS
    }

    public enum PaymentManagerMenu
    {
        AllowAutomaticPayment = (int)UMSActivity.AUTO_PAYMENTS
    }

    public enum AppForms
    {
        ControlPanelData = (int)UMSActivity.CUSTOMER_CONTROL_PANEL,
        CreateArrangement = (int)UMSActivity.SETUP_PAYMENT_ARRANGEMENT
    }

    // Rights levels the tabs compare GetPermission against, as AccessPermission numbers them.

    public enum Permission2States
    {
        PartialAccess = (int)AccessPermission.View
    }

    public enum AccessType
    {
        New = (int)AccessPermission.Add
    }

    /// <summary>
    /// The customer tab's CustomerMode values (an int) under the names the personal information
    /// check gives them.
    /// </summary>
    public static class ControlPanelMode
    {
        public const int Add = (int)ControlEnumerations.CustomerMode.ADD;
        public const int Edit = (int)ControlEnumerations.CustomerMode.Modify;
    }

    /// <summary>
    /// The customer tab's names (CustomerControl) for the rights of its phone, general, business
    /// tax id and drivers license fields, the rights levels it compares them against, its modes
    /// (CustomerMode, as the matching FormMode values) and the person customer type.
    /// </summary>
    public static class Constants
    {
        public enum UMSForm
        {
            CustomerPhone = (int)UMSActivity.SETUP_CUSTOMER,
            CustomerGeneralInfo = (int)UMSActivity.SETUP_CUSTOMER,
            CustomerBusinessTaxID = (int)UMSActivity.PERSONAL_INFORMATION,
            PersonDriversLicense = (int)UMSActivity.PERSONAL_INFORMATION
        }

        public enum PermissionValue
        {
            NoAccess = (int)AccessPermission.None,
            ViewAccess = (int)AccessPermission.View,
            CreateAccess = (int)AccessPermission.Add,
            EditAccess = (int)AccessPermission.Modify,
            DeleteAccess = (int)AccessPermission.Delete
        }

        public enum FormModes
        {
            UnInitialized = (int)FormMode.NoMode,
            New = (int)FormMode.Add,
            Edit = (int)FormMode.Edit
        }

        public static class Customers
        {
            public enum CustomerTypes
            {
                Person = (int)ControlEnumerations.CustomerType.Individual
            }
        }
    }
}

namespace NORDABEX.UMS.Client.Utils
{
    /// <summary>
    /// The owner tab's activities as OwnerControl names them (Utils.Forms): its phone numbers and
    /// its personal information stand with the customer (owner) tab's rights, the location with the
    /// location tab's.
    /// </summary>
    public enum Forms
    {
        CustomerOwnerPhone = (int)NORDABEX.UMS.FWK.UI.UMSActivity.SETUP_CUSTOMER,
        CustomerOwnerPersonalInfo = (int)NORDABEX.UMS.FWK.UI.UMSActivity.PERSONAL_INFORMATION,
        CustomerLocation = (int)NORDABEX.UMS.FWK.UI.UMSActivity.SETUP_LOCATION
    }

    /// <summary>
    /// The owner's phone rows' Mode column (OwnerControl): a row left as it is (no mode), a row
    /// added (the Add mode, as the phone form marks new rows 1).
    /// </summary>
    public enum DataMode
    {
        UnChange = (int)NORDABEX.UMS.FWK.UI.FormMode.NoMode,
        New = (int)NORDABEX.UMS.FWK.UI.FormMode.Add
    }
}
