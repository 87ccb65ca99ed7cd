using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using NORDABEX.UMS.FWK.UI.Label;
using NORDABEX.UMS.Skins.Interfaces;
using NORDABEX.UMS.Shared.Models.UI;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Reports;
using NORDABEX.UMS.Shared.Models.Search;
using System.Collections.Generic;
using CrystalDecisions.CrystalReports.Engine;
using NORDABEX.UMS.SDK.Common;
using NORDABEX.UMS.FWK.UI.Controllers;

namespace NORDABEX.UMS.FWK.UI
{
    /// <summary>
    /// Pairs a UI element with the activity and the minimum permission level needed to reach it.
    /// </summary>
    public interface IAccessManagement
    {
        UMSActivity Activity { get; set; }
        AccessPermission MinPermission { get; set; }
    }

    /// <summary>
    /// Interface for the NordabexWindow
    /// </summary>
    public interface INordabexWindow : ISkinnable, IDisposable
    {
        /// <summary>
        /// Combines skinning with disposal for the application's window types.
        /// </summary>
        bool IsModal { get; }
        IWin32Window OwnerForm { get; set; }
    }

    public interface ISkinnable
    {
        void SetSkin(ISkinHolder holder);
        void ApplySkin();
    }

    /// <summary>
    /// Interface for any form that has a custom name.
    /// </summary>
    public interface ICustomNameForm : IWin32Window
    {
        string CustomName { get; }
    }

    /// <summary>
    /// Interface to display the validation message in the status bar
    /// </summary>
    public interface IValidator
    {
        void ValidateData();
        bool IsValid { get; }
    }

    /// <summary>
    /// Interface to Move the data within the grid
    /// </summary>
    public interface IListSort : IPropertyCompare
    {
        /// <summary>
        /// BeginListSort is raised before items are moved and ListSorted after, with
        /// PropertyCompare inherited for comparing items.
        /// </summary>
        event EventHandler<BeginListSortEventArgs> BeginListSort; 
        event EventHandler ListSorted;
    }

    /// <summary>
    /// Typed version that adds a per-item sorting callback for lists of T.
    /// </summary>
    public interface IListSort<T> : IListSort
    {
        event SortingEventHandler<T> ListSorting;
    }

    /// <summary>
    /// Entry points that let library screens open application dialogs without referring to their
    /// types.
    /// </summary>
    public interface IUmsExtendedMethods
    {
        /// <summary>
        /// Shows a new payment dialog
        /// </summary>
        /// <param name="Owner">The parent form that is shown as an owner of the payment dialog</param>
        /// <param name="PaymentViewModel">A payment viewmodel that contains the new payment details (account, location, payment amounts, etc.)</param>
        void ShowNewPaymentDialog(IWin32Window Owner, object PaymentViewModel);

        /// <summary>
        /// Creates a payment view model using only a batch id. Mainly used by other applications that reference d2sp.
        /// </summary>
        /// <param name="Owner">The parent form that is shown as an owner of the payment dialog</param>
        /// <param name="batchID">Batch ID for the new payment</param>
        void ShowNewPaymentDialog(IWin32Window Owner, int batchID);

        /// <summary>
        /// Shows the Customer Control Panel form without passing a parent owner window
        /// </summary>
        /// <param name="account">The account of the customer"</param>
        void ShowCustomerControlPanel(Account account);

        /// <summary>
        /// The flag controls whether the service order tab is selected once the panel is shown.
        /// </summary>
        void ShowCustomerControlPanel(Account account, bool showServiceOrderTabOnShown);

        /// <summary>
        /// Shows the Customer CntrolPanel given a particular customer account
        /// </summary>
        /// <param name="account">The account of the customer</param>
        /// <param name="activity">The activity name used to check permissions on the window</param>
        /// <param name="Owner">Specifies the owner of the shown Customer Control Panel</param>
        void ShowCustomerControlPanel(Account account, UMSActivity Activity, IWin32Window Owner);

        /// <summary>
        /// Shows the Customer Control Panel given a particular customer account and allows the operator to specify the Window Type
        /// </summary>
        /// <param name="account">The account of the customer</param>
        /// <param name="activity">The activity name used to check permissions on the window</param>
        /// <param name="windowStyle">Specifies the window type of the shown Customer Control Panel</param>
        /// <param name="ownerWindow">Specifies the owner of the shown window that the CntrolPanel is a child of</param>
        void ShowCustomerControlPanel(Account account, UMSActivity activity, ShowWindowStyle windowStyle, IWin32Window ownerWindow);

        /// <summary>
        /// Opens the EnterMeterReadings screen with the specified account preloaded
        /// </summary>
        /// <param name="account">The account</param>
        /// <param name="Owner"></param>
        void ShowEnterMeterReadings(Account account, IWin32Window Owner);

        /// <summary>
        /// Shows the ApplyLocationTemplate form which applies a location template to an existing location.
        /// </summary>
        /// <param name="locationTemplate">The location template</param>
        /// <param name="owner">The owner of the form</param>
        /// <param name="newLocationID">The new active location ID if the account changed location</param>
        /// <param name="newLocationNo">The new active location Number if the account changed location</param>
        /// <param name="showNewLocation">True if the location ID and location No has changed. Indicates the new active location after applying the template.</param>
        /// <returns>True if the template is successfully applied. Otherwise, False.</returns>
        bool ShowApplyLocationTemplate(LocationTemplate locationTemplate, IWin32Window owner, out int newLocationID, out string newLocationNo, out bool showNewLocation);

        /// <summary>
        /// Shows the EditCompanyStockClass Form
        /// </summary>
        /// <param name="mode">The company stock class mode</param>
        void ShowEditCompanyStockClass(FormMode mode);

        /// <summary>
        /// When the last flag is false, the search form may not open for a value that already
        /// resolves; returns the matching rows.
        /// </summary>
        DataTable GetSearchResult(SearchType enmSearchType, string searchValue, IWin32Window parentForm, bool blnLoadSearchFormAlways);

        StockCertificateModel ShowLocationStockHistory(int locationID);

        /// <summary>
        /// Overload that takes a Form as the owner instead of an IWin32Window.
        /// </summary>
        void ShowCustomerControlPanel(Form form, Account account);

        /// <summary>
        /// Returns null when no UDC record is produced, for example when the window is cancelled.
        /// </summary>
        int? ShowUDCWindow(IWin32Window form, NORDABEX.UMS.Shared.Models.Inventory.InventoryItem inventoryItem);

        int? ShowEditUDCWindow(IWin32Window form, int inventoryItemUDCID);

        void ShowGatewayReconciliationSettings(IWin32Window form);
    }

    /// <summary>
    /// Report selection and loading backed by Crystal Reports ReportDocument.
    /// </summary>
    public interface IReportManager
    {
        ReportList GetReportInfoViaReportSelectorForm(ReportTypeEnum ReportType);
        /// <summary>
        /// The report is identified by a DataTable rather than a string.
        /// </summary>
        ReportDocument GetReportDocument(DataTable reportName);
        ReportDocument GetReportDocument(DataTable reportName, Form owner);
        /// <summary>
        /// Query and list IDs refer to the most recent report selection.
        /// </summary>
        int GetReportQueryID();
        int GetReportListId();
    }

    /// <summary>
    /// The main window of Nordabex
    /// </summary>
    public interface ICUSIMDI : IWin32Window, ISynchronizeInvoke
    {
        /// <summary>
        /// Members mirror those of System.Windows.Forms.Form, so the main form can implement them
        /// without extra code.
        /// </summary>
        string Text { get; }    // text of the main form

        string StatusBarMessage { get; set; }

        /// <summary>
        /// Lets callers put off work until the main window has finished its first load.
        /// </summary>
        bool HasLoadedOnce { get; }

        bool InfoPaneVisible { get; set; }

        event EventHandler InfoPaneVisibleChanged;

        IUmsExtendedMethods UmsExtendedMethods { get; }

        #region Properties

        //Gets the currently active MDI child window
        Form ActiveMdiChild { get; }

        /// <summary>
        /// Gets the MDI container and the MDI children displayed in it
        /// </summary>
        MdiClient MdiClient { get; }

        /// <summary>
        /// Gets an array of type Form that represents all forms 
        /// that are MDI children of this form
        /// </summary>
        Form[] MdiChildren { get; }

        #endregion

        #region Events

        // Occurs when an MDI child window is activated or closed within an application.
        event EventHandler MdiChildActivate;
        /// <summary>
        /// Raised with the child form carried in the event args.
        /// </summary>
        event EventHandler<SDK.Common.EventArgs<Form>> MdiChildLoaded;
        event EventHandler<SDK.Common.EventArgs<Form>> MdiChildClosed;

        // Occurs when a new control is added to a Control.ControlCollection.
        event ControlEventHandler ControlAdded;

        // Occurs when a control is removed from a Control.ControlCollection.
        event ControlEventHandler ControlRemoved;

        event EventHandler MenuReloaded;

        #endregion

        #region Methods

        //Activates an MDI child window.
        void ActivateChild(Form Form);
        /// <summary>
        /// Refresh and Close match the Form methods that have the same signatures.
        /// </summary>
        void Refresh();

        // Converts the specified Point coordinates to screen coordinates.
        System.Drawing.Point PointToScreen(System.Drawing.Point p);

        /// <summary>
        /// Shows the form set by the developer. The window that's going to be used is based on what was set to the Activity and it's ShowWindow property
        /// </summary>
        /// <param name="Form">The form you want to display</param>
        void ShowForm(System.Windows.Forms.Form Form);

        /// <summary>
        /// Shows the form set by the developer. The window that's going to be used is based on what was set to the Activity and it's ShowWindow property
        /// </summary>
        /// <param name="Form">The form you want to display</param>
        /// <param name="AllowMultipleInstances"></param>
        void ShowForm(System.Windows.Forms.Form Form, bool AllowMultipleInstances);

        /// <summary>
        /// Shows the form set by the developer. The window style is overridden by the ShowWindowStyle parameter
        /// </summary>
        /// <remarks>
        /// Use this overload to set the window style manually. 
        /// 
        /// If the window style is omitted, the method will check the value set in the Activity class. 
        /// The method will return an exception when the window style is not specified both in the parameter
        /// and in the value set in Activity class specified in the Activity property of the Form
        /// </remarks>
        /// <param name="Form">The form you want to display</param>
        /// <param name="ShowWindowStyle">Overrides the ShowWindow property on the activity tagged to the last opened window. Search for the SetWindowStyle method for more details</param>
        void ShowForm(System.Windows.Forms.Form Form, ShowWindowStyle ShowWindowStyle);

        /// <summary>
        /// Shows the form set by the first developer
        /// </summary>
        /// <remarks>
        /// Use this overload when you want to open a window with a particular ID name and specify which form/window you want to open 
        /// by instatiating it or tagging it  to the Activity. 
        /// 
        /// By using this, you can open the window with a specific activity name instead of tagging the Window to the Forms Activity propert in design-time. 
        /// The window that's going to be used is based on what was set to the Activity and it's ShowWindow property
        /// </remarks>
        /// <param name="Form">The form you want to display</param>
        /// <param name="FormActivityID">The Activity Id name you want to place on the MDICONTAINER. Note: If the activityname does not exists on the security grid on the tool, it will display an error.</param>
        void ShowForm(System.Windows.Forms.Form Form, UMSActivity FormActivityID);

        /// <summary>
        /// Shows the form set by the first developer
        /// </summary>
        /// <remarks>
        /// Use this overload when you want to open a window with a particular ID name and specify which form/window you want to open 
        /// by instatiating it or tagging it  to the Activity and Override the Window Style property manually. 
        /// 
        /// If the window style is omitted, the method will check the value set in the Activity class. 
        /// The method will return an exception when the window style is not specified both in the parameter and in the value set in Activity class specified in the Activity property of the Form
        /// </remarks>
        /// <param name="Form">The form you want to display</param>
        /// <param name="FormActivityID">The Activity Id name you want to place on the MDICONTAINER. Note: If the activityname does not exists on the security grid on the tool, it will display an error.</param>
        /// <param name="ShowWindowStyle">Overrides the ShowWindow property on the activity tagged to the last opened window. Search for the SetWindowStyle method for more details</param>
        void ShowForm(System.Windows.Forms.Form Form, UMSActivity FormActivityID, ShowWindowStyle ShowWindowStyle);

        /// <summary>
        /// Shows the form set by the first developer
        /// </summary>
        /// <remarks>
        /// Use this overload when you want to open a window with a particular ID name and specify which form/window you want to open 
        /// by instatiating it or tagging it  to the Activity and Override the Window Style property manually. 
        /// 
        /// By using this, you can open the window with a specific activity name instead of tagging the Window to the Forms Activity propert in design-time. 
        /// If the window style is omitted, the method will check the value set in the Activity class. The method will return an exception when the window style is not specified both in the parameter and in the value set in Activity class specified in the Activity property of the Form
        /// </remarks>
        /// <param name="Form">The form you want to display</param>
        /// <param name="FormActivityID">The Activity Id name you want to place on the MDICONTAINER. Note: If the activityname does not exists on the security grid on the tool, it will display an error.</param>
        /// <param name="ShowWindowStyle">Overrides the ShowWindow property on the activity tagged to the last opened window. Search for the SetWindowStyle method for more details</param>
        void ShowForm(System.Windows.Forms.Form Form, UMSActivity FormActivityID, ShowWindowStyle ShowWindowStyle, IWin32Window DialogOwner);

        /// <summary>
        /// Generic variants create the form of type T; InitializeAction runs on the new instance
        /// before it is shown.
        /// </summary>
        void ShowFormEx<T>(UMSActivity FormActivityID) where T : Form;

        void ShowFormEx<T>(UMSActivity FormActivityID, Action<T> InitializeAction) where T : Form;

        void ShowFormEx<T>(ShowWindowStyle ShowWindowStyle) where T : Form;

        void ShowFormEx<T>(UMSActivity FormActivityID, ShowWindowStyle ShowWindowStyle) where T : Form;

        void ShowFormEx<T>(UMSActivity FormActivityID, ShowWindowStyle ShowWindowStyle, Action<T> InitializeAction) where T : Form;

        void ShowFormEx<T>(UMSActivity FormActivityID, ShowWindowStyle ShowWindowStyle, IWin32Window DialogOwner) where T : Form;

        /// <summary>
        /// Overloads that take an instance controller, which decides how an instance of T is
        /// obtained.
        /// </summary>
        void ShowFormEx<T>(IFormInstanceController<T> InstanceController, UMSActivity FormActivityID) where T : Form;

        void ShowFormEx<T>(IFormInstanceController<T> InstanceController, ShowWindowStyle ShowWindowStyle) where T : Form;

        void ShowFormEx<T>(IFormInstanceController<T> InstanceController, UMSActivity FormActivityID, ShowWindowStyle ShowWindowStyle) where T : Form;

        void ShowFormEx<T>(IFormInstanceController<T> InstanceController, UMSActivity FormActivityID, ShowWindowStyle ShowWindowStyle, IWin32Window DialogOwner) where T : Form;

        /// <summary>
        /// Returns the position at which a window of the given size should be placed.
        /// </summary>
        System.Drawing.Point GetWindowLocation(System.Drawing.Size size);

        void ReloadMenu();

        void ReloadBackgroundImage();

        void Close();

        void ShowReport(ReportDocument report, IWin32Window owner, bool modal);

        #endregion

        /// <summary>
        /// Color is passed by name, so an unknown name depends on how the implementation resolves
        /// it.
        /// </summary>
        void ChangeMenuStripColor(string colorName);
    }

    /// <summary>
    /// Interface that will hold the text of the control to be tagged as the Label in the StatusBar
    /// </summary>
    public interface ILabelText
    {
        string LabelText { get; set; }
    }

    /// <summary>
    /// LabeledInput interface for the dynamic positioning of the NordabexLabel depending on the type of the
    /// control and the height (for TextBox)
    /// </summary>
    public interface ILabeledInput
    {
        /// <summary>
        /// Setting IsMandatory is expected to toggle MandatoryLabel next to Label.
        /// </summary>
        bool IsMandatory { get; set; }

        NordabexLabel MandatoryLabel { get; }

        NordabexLabel Label { get; }

        Control Input { get; }
    }

    /// <summary>
    /// Button Click(), Enable() and IsDefault event handlers
    /// </summary>
    public interface INordabexButtonControl : IButtonControl, IAccessManagement
    {
        bool SelectNextWhenDisabled { get; set; }

        /// <summary>
        /// Hides the inherited Enabled so disabling can move focus on to the next control when
        /// SelectNextWhenDisabled is set.
        /// </summary>
        new bool Enabled { get; set; }

        /// <summary>
        /// Redeclared Click so the button can route clicks through its own access checks.
        /// </summary>
        new event EventHandler Click;
    }

    /// <summary>
    /// TextBox Text
    /// </summary>
    public interface INordabexTextBoxBase
    {
        bool Focus();
        String Text { get; set; }
    }

    /// <summary>
    /// The interface that is implemented by the Changed() methods that are used in the UserControl/Form
    /// </summary>
    public interface IStateController : IResourceLabel
    {
        /// <summary>
        /// Subscribers are told that the control's state has changed.
        /// </summary>
        void NotifyStateChange();

        /// <summary>
        /// Changes the viewstate of the control to OnView/OnEditState/OnDesign
        /// based on the current mode and the enable flag pass to it
        /// </summary>
        /// <param name="isEnabled">Enable flag</param>
        void EnableControl(bool isEnabled);

        /// <summary>
        /// Changes the viewstate of the control to OnView/OnEditState/OnDesign
        /// based on the current mode and the enable flag pass to it
        /// </summary>
        /// <param name="isEnabled">Enable flag</param>
        void EnableControl(bool isEnabled, bool includeGrid);

        /// <summary>
        /// Sets the Message in the info pane of the forms
        /// </summary>
        /// <param name="sender">The control sending the message</param>
        void SetMessage(Control sender);

        /// <summary>
        /// Sets the ToolTip for a specified control
        /// </summary>
        /// <param name="ctl">The target control</param>
        /// <param name="strToolTip">The tool-tip message</param>
        void SetToolTip(Control ctl, string strToolTip);

        /// <summary>
        /// Resets the message in the info pane of the forms
        /// </summary>
        void ResetMessage();
    }

    /// <summary>
    /// Indicates whether label text comes from resources rather than being set directly.
    /// </summary>
    public interface IResourceLabel
    {
        bool IsLabelFromResource { get; set; }
    }

    public interface ILoginHelper
    {
        /// <summary>
        /// Returns a specific LoginResultType rather than a simple pass or fail.
        /// </summary>
        LoginResultType VerifyUserStatus(User UserDetails);
    }

    public interface IUmsCommandManager
    {
        /// <summary>
        /// Commands are keyed by menu entry type; Initialize is expected to fill them before
        /// FindCommand is used.
        /// </summary>
        IDictionary<MenuItemEntryType, System.Windows.Input.ICommand> Commands { get; }

        void Initialize();

        System.Windows.Input.ICommand FindCommand(MenuItemEntryType menuItemEntryType);
    }

    public interface IPrintable
    {
        /// <summary>
        /// Returns whether the print, copy or save for the chosen option succeeded.
        /// </summary>
        bool PrintScreen(PrintScreenOptions printScreenOptions);
    }

    public interface IPropertyCompare
    {
        event PropertyCompareEventHandler PropertyCompare;
    }

    public interface IReportInstance
    {
        /// <summary>
        /// Read-only data a report needs; the title and preview owner can be changed before Show or
        /// ShowDialog.
        /// </summary>
        ControlEnumerations.ReportAction ReportAction { get; }
        DataSet ReportData { get; }
        DataTable ReportName { get; }
        DataSet ReportFilterData { get; }
        /// <summary>
        /// Discrete parameter values are passed to the report by parameter name.
        /// </summary>
        IDictionary<string, object> DiscreteParameterValues { get; }
        string ReportTitle { get; set; }
        IWin32Window PreviewOwnerForm { get; set; }

        void Show();
        void ShowDialog();
    }

    #region Account Limit UI

    /// <summary>
    /// Account Limit Options and Selection Change Type
    /// </summary>
    public enum LimitOptionChangeType
    {
        
        /// <summary>
        /// Account No Limit Option Radio Button change indicator
        /// </summary>
        LimitOption = 1,
        
        /// <summary>
        /// Account No Selection Change indicator
        /// </summary>
        AccountNo = 2,
        
        /// <summary>
        /// Location No Selection Change indicator
        /// </summary>
        LocationNo = 3,

        /// <summary>
        /// Cycle Selection Change indicator
        /// </summary>
        Cycle = 4,

        /// <summary>
        /// Route Selection Change indicator
        /// </summary>
        Route = 5,

        /// <summary>
        /// Bill Group Selection Change indicator
        /// </summary>
        BillGroup = 6,

        /// <summary>
        /// Code Filter Selection Change indicator
        /// </summary>
        CodeFilter = 7,

        /// <summary>
        /// Community Change indicator
        /// </summary>
        Community = 8,

        /// <summary>
        /// The limit button set the communities; the same change as Community
        /// </summary>
        LimitButtonClick = Community,

        /// <summary>
        /// Community limits removed indicator
        /// </summary>
        RemoveCommunityLimits = 9
    }

    #endregion

    #region Workflow

    /// <summary>
    /// Indicates the current status of the user.
    /// This is more specific than simply saying "Validation Failed."
    /// </summary>
    public enum LoginResultType
    {
        /// <summary>
        /// Validation is type not shown to the user.
        /// Used as a placeholder to check status of the validation.
        /// </summary>
        None,
        
        /// <summary>
        /// None is the first member and therefore the default value, so an unset result never reads
        /// as Success.
        /// </summary>
        Success,

        ValidationFailed,

        ActiveDirectoryDisabled,

        InactiveUser,

        NoPermission,

        NoCommunityAssociation,

        RequirePasswordChange,

        LockedOut,

        FieldServiceTechsNotAllowed,

        UsersDisabledCompanyOperation,

        CustomerUserPortalNotEnabled,

        ForceLogIn,

        NoAccount,

        AccountIsClosed,

        TrainingOnly,

        AccessGranted = Success,

        UserIsNotValid = ValidationFailed,

        UserIsInactive = InactiveUser,

        UserIsLocked = LockedOut,

        UserIsFailed = NoPermission,

        Valid = Success,

        Invalid = ValidationFailed,

        InvalidLogin = ValidationFailed,

        AccountIsDisabled = InactiveUser,

        AccountIsLockedOut = LockedOut,

        MustChangePassword = RequirePasswordChange,

        ChangePassword = RequirePasswordChange,

        VendorsNotAllowedLogin = FieldServiceTechsNotAllowed
    }

    #endregion
}
