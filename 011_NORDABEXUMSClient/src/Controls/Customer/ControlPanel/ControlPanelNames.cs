using NORDABEX.UMS.Client.Utils;

namespace NORDABEX.UMS.Client.Controls.Customer.ControlPanel
{
    // Values the customer tab (CustomerControl) passes to the dialogs it opens, under the names it
    // gives them.

    /// <summary>
    /// The person whose communication preferences the customer tab opens for editing: the
    /// customer (the preference setup's person type).
    /// </summary>
    public enum CommunicationPreferenceTransactionModeEnum
    {
        EditMode = (int)Enumerations.CommunicationPreferenceSetupPersonType.Customer
    }

    /// <summary>
    /// The person type the customer contact wizard is started with from the customer tab: the
    /// customer.
    /// </summary>
    public enum DialogModeEnum
    {
        PROCESS = (int)Enumerations.CommunicationPreferenceSetupPersonType.Customer
    }

    /// <summary>
    /// The country the country dialog opens on: none (0), a new country.
    /// </summary>
    public enum CodeMode
    {
        ADD = 0
    }

    /// <summary>
    /// The phone form's ButtonMode for a number opened to change it (OK and Cancel): mode 3, in
    /// which SetupCustomerPhoneNo shows the selected phone and locks its type, as the owner tab's
    /// edit passes it (mode 2, ControlPanelMode.Edit, is what both tabs' Add Phone pass).
    /// </summary>
    public static class NordabexButtonMode
    {
        public const int OkCancel = 3;
    }

    /// <summary>
    /// The person whose communication preferences the owner tab opens: the account's customer.
    /// </summary>
    public enum EntityTypes
    {
        Account = (int)Enumerations.CommunicationPreferenceSetupPersonType.Customer
    }

    // The owner tab's messages and delete title, by the numbers the customer tab asks for the same
    // ones (its phone delete prompt, its shared bank draft prompts).

    public enum CommonMessage
    {
        DeleteConfirmation = 132
    }

    public enum DeleteTitles
    {
        Phone = 47
    }

    public enum Messages
    {
        OwnerDraftUsed = 456,
        OwnerDraftChangeOptions = 457,
        OwnerDraftCanceled = 458
    }

    /// <summary>
    /// The customer's address types (AdrsTypeID) the customer tab names: the service and billing
    /// (physical) address, type 2, which a new customer starts on and which is its primary one.
    /// </summary>
    public enum CustomerAddressType
    {
        ServiceBilling = 2
    }

    /// <summary>
    /// The combo box data set's address tables, by name.
    /// </summary>
    public static class ComboEnumerations
    {
        public const string State = "State";
        public const string County = "County";
        public const string Country = "Country";
    }
}

namespace NORDABEX.UMS.SDK.Common
{
    /// <summary>
    /// The address table's primary flag column, by name.
    /// </summary>
    public static class CompanyContactAssoc
    {
        public const string IsPrimary = "IsPrimary";
    }
}
