/*
 * Holds the session's shared static state and applies access rights and resource captions to
 * forms. That state is the current user, the permissions table and its per-activity cache, the
 * remote flags, the main window and the application font, with company values read live from
 * CompanyOptions. RefreshPermissions fetches access rights, user info and additional info from the
 * administration service under one lock, resets the cache and then raises PermissionsChanged.
 * GetPermission(UMSActivity) answers from an administrator rule, then the cache, then the table.
 * GetPermission for a form computes its PermissionID and a view-mode flag, then builds a
 * short-lived instance that walks the control tree to set captions, button states, tab pages and
 * grid rights. The static constructor forwards the CompanyOptions events and refetches permissions
 * when the company changes while a user is loaded.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.ServiceModel;
using System.Windows.Forms;
using NORDABEX.UMS.FWK.UI.Button;
using NORDABEX.UMS.FWK.UI.CheckedListBox;
using NORDABEX.UMS.FWK.UI.ComboBox;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.FWK.UI.DateTimePicker;
using NORDABEX.UMS.FWK.UI.Label;
using NORDABEX.UMS.FWK.UI.LinkLabel;
using NORDABEX.UMS.FWK.UI.ListBox;
using NORDABEX.UMS.FWK.UI.RichTextBox;
using NORDABEX.UMS.FWK.UI.TabPage;
using NORDABEX.UMS.FWK.UI.TextBox;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using FontFamilyCtrl = System.Drawing.FontFamily;
using User = NORDABEX.UMS.Shared.Models.User;
using UserType = NORDABEX.UMS.Shared.Models.UserTypeType;

namespace NORDABEX.UMS.FWK.UI
{
    /// <summary>
    /// Static members carry state for the whole session. An instance exists only for one pass over
    /// one form, started by GetPermission(NordabexBaseForm).
    /// </summary>
    public class AccessManager
    {
        #region Private Member

        /// <summary>
        /// Comes from the addForm value computed in GetPermission(NordabexBaseForm). When true,
        /// GetCaptions disables the form's controls if the form is in View mode or has View
        /// permission, and grids in View-mode forms are made read-only.
        /// </summary>
        bool blnViewMode;
        /// <summary>
        /// The form being processed. Every instance method reads its FormID, FormMode, PermissionID
        /// and FormParent.
        /// </summary>
        NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseForm form;

        #endregion

        #region Constructor

        /// <summary>
        /// Runs once, before any static member is first used, so these subscriptions last for the
        /// whole process. On a company change the permissions are refetched before CompanyIDChanged
        /// is raised, so listeners already see rights for the new company. A failed refetch is
        /// reported by TryRefreshPermissions and does not stop the event.
        /// </summary>
        static AccessManager()
        {
            CompanyOptions.CompanyIDChanged += (s, e) =>
            {
                // With no user loaded, UserIDNo would be 0, so no fetch is attempted until someone
                // has signed in.
                if (User != null)
                    TryRefreshPermissions();
                Events.RaiseEvent(null, CompanyIDChanged);
            };
            CompanyOptions.IsCompanySelectedChanged += (s, e) =>
            {
                Events.RaiseEvent(null, IsCompanySelectedChanged);
            };
            CompanyOptions.DefaultMenuColorChanged += (s, e) =>
            {
                Events.RaiseEvent(null, DefaultColorChanged);
            };
        }

        /// <summary>
        /// Only stores its arguments. No permission or caption work happens until GetCaptions is
        /// called.
        /// </summary>
        public AccessManager(NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseForm frm,
                             bool isViewMode)
        {
            form = frm;
            blnViewMode = isViewMode;
        }

        #endregion

        #region Constants

        /// <summary>
        /// Resource key for the grid edit button's caption when the effective permission is View or
        /// ListSelect, used in place of the grid's own edit tag.
        /// </summary>
        public const string CONST_VIEW_BTN_KEY = "NordabexViewBtn";
        public const string CONST_CLOSE_BTN_KEY = "btnClose";

        #endregion

        #region Fields

        /// <summary>
        /// Default family and 8-point font, shared by the whole application. Replacing
        /// AppFontFamily does not rebuild AppFont, because each setter changes only its own field.
        /// </summary>
        private static FontFamilyCtrl ffyAppFly =
            new FontFamilyCtrl("Tahoma");
        private static Font fntAppFont = new Font(ffyAppFly, 8);

        /// <summary>
        /// Filled by RefreshPermissions from the service's additional-info call and exposed through
        /// AdditionalInfo.
        /// </summary>
        private static DataTable dtbAdditionalInfo;
        #endregion

        #region Properties

        public static event EventHandler IsRemoteControlledChanged;
        public static event EventHandler IsRemoteSessionChanged;

        public static bool IsRemoteControlled
        {
            get
            {
                return _IsRemoteControlled;
            }
            set
            {
                // Returns early on an unchanged value, so IsRemoteControlledChanged fires only on
                // a real change. IsRemoteSession below follows the same rule.
                if (_IsRemoteControlled == value) return;
                _IsRemoteControlled = value;
                Events.RaiseEvent(null, IsRemoteControlledChanged);
            }
        }
        static bool _IsRemoteControlled;
        
        public static bool IsRemoteSession
        {
            get
            {
                return _IsRemoteSession;
            }
            set
            {
                if (_IsRemoteSession == value) return;
                _IsRemoteSession = value;
                Events.RaiseEvent(null, IsRemoteSessionChanged);
            }
        }
        static bool _IsRemoteSession;
        
        /// <summary>
        /// Factory hook that the host must assign before CreateLoginHelper is called. Each call
        /// runs the factory again, so callers get whatever it returns each time.
        /// </summary>
        public static Func<ILoginHelper> CreateLoginHelperFunc { get; set; }

        public static ILoginHelper CreateLoginHelper()
        {
            // Read once into a local so that a concurrent reset to null between the check and the
            // call can't throw a NullReferenceException.
            Func<ILoginHelper> createLoginHelperFunc1 = AccessManager.CreateLoginHelperFunc;
            if (createLoginHelperFunc1 == null)
                throw new InvalidOperationException("CreateLoginHelperFunc undefined.");
            return createLoginHelperFunc1();
        }

        /// <summary>
        /// TryRefreshPermissions uses this window as the owner of its error box and its Text as the
        /// caption. Assigning it raises CUSIMDIChanged with the old and new values, but only when
        /// the reference differs.
        /// </summary>
        public static ICUSIMDI CUSIMDI
        {
            get
            {
                return _CUSIMDI;
            }
            set
            {
                if (_CUSIMDI == value) return;
                ICUSIMDI oldValue = _CUSIMDI;
                _CUSIMDI = value;
                RaiseCUSIMDIChanged(oldValue, value);
            }
        }
        static ICUSIMDI _CUSIMDI;
        static void RaiseCUSIMDIChanged(ICUSIMDI OldValue, ICUSIMDI NewValue)
        {
            // Copying the delegate before the null check keeps an unsubscribe on another thread
            // from leaving a null delegate to be invoked.
            EventHandler<ChangingEventArgs<ICUSIMDI>> recalculateRequiredChanged = CUSIMDIChanged;
            if (recalculateRequiredChanged != null)
                recalculateRequiredChanged(null, new ChangingEventArgs<ICUSIMDI>(OldValue, NewValue));
        }
        public static event EventHandler<ChangingEventArgs<ICUSIMDI>> CUSIMDIChanged;

        public static IReportManager ReportManager { get; set; }

        public static bool IsActiveDirectory { get; set; }

        /// <summary>
        /// Read live from CompanyOptions on each access. GetPermission(UMSActivity) checks it for
        /// administrators outside the fixed setup activities.
        /// </summary>
        public static bool IsCompanySelected
        {
            get
            {
                return CompanyOptions.Instance.IsCompanySelected;
            }
        }
        public static event EventHandler IsCompanySelectedChanged;
        #endregion

        #region Permission Methods
        /// <summary>
        /// Rows are matched by an ActivityID column and read from a PermissionID column. The setter
        /// raises no event: PermissionsChanged comes from RefreshPermissions, which also resets the
        /// cache.
        /// </summary>
        public static DataTable Permissions
        {
            get
            {
                return _Permissions;
            }
            set
            {
                if (_Permissions == value) return;
                _Permissions = value;
            }
        }
        static DataTable _Permissions;

        /// <summary>
        /// Maps an activity to its resolved permission number. It is replaced by an empty
        /// dictionary on each refresh, so results from an older table are dropped. It stays null
        /// until the first refresh, and until then lookups go straight to the table.
        /// </summary>
        static Dictionary<UMSActivity, int> PermissionsCache;

        /// <summary>
        /// Catches any failure of the refresh, publishes it and shows it to the user instead of
        /// rethrowing. Callers such as the company-change handler carry on regardless.
        /// </summary>
        public static void TryRefreshPermissions()
        {
            try
            {
                RefreshPermissions();
            }
            catch (Exception ex)
            {
                ExceptionManager.Publisher.Publish(ex);
                // CUSIMDI must be set by the time a refresh fails, since its Text is read here for
                // the box caption.
                MessageBox.Show((IWin32Window)CUSIMDI, ex.Message, CUSIMDI.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        public static void RefreshPermissions()
        {
            // Uses the currently loaded user and company. With no user, UserIDNo gives 0.
            RefreshPermissions(UserIDNo, CompanyOptions.Instance.CompanyID);
        }

        /// <summary>
        /// Serializes refreshes so that the table, cache, user and additional info are replaced by
        /// one sequence of service calls at a time. Readers do not take this lock.
        /// </summary>
        static readonly object RefreshLock = new object();
        
        static void RefreshPermissions(int userIDNo, int companyID)
        {
            // The old table is captured before the lock, and the event is raised after the lock is
            // released, so handlers never run while the lock is held.
            var oldValue = Permissions;
            DataTable newValue;
            lock (RefreshLock)
            {
                newValue =
                    WcfFactoryController.Invoke(
                        (IAdministration admin) => admin.FetchAccessRights(userIDNo, companyID));
                Permissions = newValue;
                PermissionsCache = new Dictionary<UMSActivity, int>();
                // Assigning User raises UserChanged from inside the lock. It must come before the
                // next call, because UserIDNo and UserType there are read from this newly fetched
                // user, and CompanyID is read live rather than taken from the parameter.
                User =
                    WcfFactoryController.Invoke(
                        (IAdministration admin) => admin.FetchUserInfo(userIDNo));
                AdditionalInfo =
                    WcfFactoryController.Invoke(
                        (IAdministration admin) => admin.GetAdditionalInfo(UserIDNo, (int)UserType, CompanyID));
            }
            RaisePermissionsChanged(oldValue, newValue);
        }

        static void RaisePermissionsChanged(DataTable OldValue, DataTable NewValue)
        {
            EventHandler<ChangingEventArgs<DataTable>> localHandler = PermissionsChanged;
            if (localHandler != null) localHandler(null, new ChangingEventArgs<DataTable>(OldValue, NewValue));
        }

        public static event EventHandler<ChangingEventArgs<DataTable>> PermissionsChanged;

        /// <summary>
        /// Queries the service on every call for an arbitrary user, bypassing Permissions, the
        /// cache and the administrator rule, and uses the current CompanyID. The first row matching
        /// the activity decides the result, and no matching row gives None.
        /// </summary>
        public static AccessPermission GetPermission(UMSActivity activity, int userIdNo)
        {
            if (activity == UMSActivity.UNDEFINED)
                return AccessPermission.Delete;
            AccessPermission retVal;
            var permission =
                WcfFactoryController.Invoke(
                    (IAdministration admin) => admin.FetchAccessRights(userIdNo, CompanyID))
                    .Select(" ActivityID = " + (int)activity);
            if (permission != null && permission.Length != 0)
                retVal = (AccessPermission)permission[0]["PermissionID"];
            else
                retVal = AccessPermission.None;
            return retVal;
        }

        /// <summary>
        /// Casts the form id straight to UMSActivity with no range check, then resolves it like any
        /// activity.
        /// </summary>
        public static int GetPermission(int formID)
        {
            return GetPermission((UMSActivity)formID);
        }

        /// <summary>
        /// Resolves in this order: UNDEFINED gives Delete; an administrator gets 15 for the listed
        /// setup activities, and 15 for any other activity only when a company is selected, else 0;
        /// anyone else is served from the cache or the table. For example, an administrator with no
        /// company selected gets 15 for SETUP_STATE but 0 for any unlisted activity.
        /// </summary>
        public static int GetPermission(UMSActivity activity)
        {
            if (activity == UMSActivity.UNDEFINED)
                return (int)AccessPermission.Delete;

            if (IsAdmin)
            {
                switch (activity)
                {
                    case UMSActivity.SETUP_COMPANY:
                    case UMSActivity.SETUP_COUNTRY_REGIONS:
                    case UMSActivity.SETUP_COUNTIES:
                    case UMSActivity.SETUP_LOCATION_REVENUE_CLASS:
                    case UMSActivity.SETUP_METER_SIZE_TYPES:
                    case UMSActivity.SETUP_UNIT_OF_MEASUREMENT_TYPES:
                    case UMSActivity.SETUP_STATE:
                    case UMSActivity.APPLICATION_SETUP_NOTES:
                    case UMSActivity.APPLICATION_SETUP:
                    case UMSActivity.APPLICATION_SETUP_DOCUMENTS:
                        return 15;
                    default:
                        if (IsCompanySelected)
                            return 15;
                        return 0;
                }
            }

            // Each shared field is read once into a local, so the rest of the method works on one
            // table even if a refresh replaces the fields meanwhile.
            DataTable data = Permissions;
            var cache = PermissionsCache;
            // No permissions are loaded yet, for example before the first refresh, so nothing is
            // granted.
            if (data == null)
                return 0;
            if (cache != null)
            {
                // Callers can arrive from several threads, and Dictionary is not safe for a
                // concurrent Add, so lookup and insert share a lock on the dictionary itself.
                lock (cache)
                {
                    int retVal;
                    if (!cache.TryGetValue(activity, out retVal))
                    {
                        // Cache miss.
                        retVal = GetPermissionID(data, activity);
                        cache.Add(activity, retVal);
                    }
                    return retVal;
                }
            }
            return GetPermissionID(data, activity);
        }

        /// <summary>
        /// Takes the PermissionID of the first row with a matching ActivityID, and gives 0 when
        /// there is no table or no row. Convert.ToInt32 accepts whatever numeric type the column
        /// holds.
        /// </summary>
        static int GetPermissionID(DataTable permissionsData, UMSActivity activity)
        {
            if (permissionsData == null)
            {
                return 0;
            }
            var permissions = permissionsData.Select(string.Format("ActivityID = {0}", (int)activity));
            if (permissions.Length == 0)
            {
                return 0;
            }
            int retVal = Convert.ToInt32(permissions[0]["PermissionID"]);
            // Because && binds tighter than ||, this reads as: in the range, or TRANSFER_BALANCE.
            // Those activities collapse to all or nothing, so a stored 0 or 1 becomes 0 and a
            // stored 3 becomes 15. The range depends on the declared order of the UMSActivity
            // members between its two bounds.
            if (activity >= UMSActivity.ADMINISTRATION_USERS_CUSTOMERS &&
                activity <= UMSActivity.ADMINISTRATION_USERS_REMOTE_REQUESTS ||
                activity == UMSActivity.TRANSFER_BALANCE)
                retVal = retVal <= 1 ? 0 : 15;
            return retVal;
        }
        #endregion


        /// <summary>
        /// Sets the form's PermissionID, works out whether it should be shown as view-only, and
        /// then applies captions. A form with FormID 0 or less skips all permission logic and gets
        /// captions only, with the flag false. Values 0 and 1 set the flag, 3 sets it only for a
        /// restricted recall, and 2, 7, 15 or any other value leave it false.
        /// </summary>
        public static void GetPermission(NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseForm baseForm)
        {
            bool addForm = false;
            bool primaryForm = true;

            if (baseForm.FormID > 0)
            {
                baseForm.PermissionID = AccessManager.GetPermission(baseForm.FormID);
                if (baseForm.FormParent != null && baseForm.FormID == baseForm.FormParent.FormID)
                {
                    // A form reopened from a parent with the same FormID is a recall. It is
                    // restricted unless the parent is a top-level setup form, that is, a
                    // NordabexBaseSetupForm with no parent of its own.
                    if (!(baseForm.FormParent is NordabexBaseSetupForm) || baseForm.FormParent.FormParent != null)
                    { 
                        // if recall form then restrict to readonly
                        if (baseForm.FormParent.PermissionID > (int)AccessPermission.View)
                            primaryForm = false;
                    }
                }

                switch (baseForm.PermissionID)
                {
                    case 0:
                        {
                            addForm = true;
                            break;
                        }

                    case 1:
                        {
                            addForm = true;
                            break;
                        }

                    case 2:
                        {
                            break;
                        }

                    case 3:
                        {
                            addForm = !primaryForm;
                            break;
                        }

                    case 7:
                        {
                            break;
                        }

                    case 15:
                        {
                            break;
                        }
                }

                // A child setup form with no mode of its own takes its parent's mode before the
                // checks below, so a child of a View-mode parent is treated as View.
                if (baseForm.FormMode == (int)FormMode.Undefined && baseForm is NordabexBaseSetupForm && baseForm.FormParent != null)
                    baseForm.FormMode = baseForm.FormParent.FormMode;

                // Example: with PermissionID 3 on a restricted recall, addForm is true; in View
                // mode with PrevFormMode Undefined, PermissionID is lowered to View. If the
                // previous mode differs from the current one, the stored permission stays as it
                // is.
                if (baseForm.FormMode == (int)FormMode.View)
                {
                    if (addForm)
                    {
                        if (baseForm.PrevFormMode == (int)FormMode.Undefined || baseForm.FormMode == baseForm.PrevFormMode)
                            baseForm.PermissionID = (int)AccessPermission.View;
                    }
                }
                // Lock mode overrides everything above, forcing View permission and the view-only
                // flag whatever the stored rights are.
                if (baseForm.FormMode == (int)FormMode.Lock)
                {
                    addForm = true;
                    baseForm.PermissionID = (int)AccessPermission.View;
                }
            }

            // addForm becomes the instance's view-mode flag for this one pass.
            var f = new AccessManager(baseForm, addForm);
            f.GetCaptions();
        }

        /// <summary>
        /// Captions are set first, then the form title, then the controls are disabled and the edit
        /// buttons set, so each later step sees the captions already in place.
        /// </summary>
        private void GetCaptions()
        {
            // set captions of controls
            foreach (Control ctl in (form).Controls)
                GetControlCaptions(ctl);

            if (form.IsLabelFromResource)
            {
                // The mode is passed so that an Edit-mode form picks the second part of a
                // '^'-split caption.
                string caption = GetFormText(form.Name, form.FormMode.ToEnum<FormMode>());
                if (caption != null)
                    form.Text = caption;
            }

            if (((blnViewMode) && form.FormMode == (int)FormMode.View)
                || ((blnViewMode) && form.PermissionID == (int)AccessPermission.View))
            {
                // Setup forms are left enabled here even in view-only cases. Their grids and
                // buttons are still limited by the per-control rules.
                if (!(form is NordabexBaseSetupForm))
                    form.EnableControl(false, false);
            }

            // This matches only forms whose immediate base type is NordabexBaseEditForm. Deeper
            // subclasses don't get their buttons set here.
            if (form.GetType().BaseType == typeof(NordabexBaseEditForm))
            {
                NordabexBaseEditForm frm = (NordabexBaseEditForm)form;

                if (((blnViewMode) && frm.FormMode == (int)FormMode.View)
                    || ((blnViewMode) && frm.PermissionID == (int)AccessPermission.View))
                {
                    frm.SetButtonStatus(false);
                }
                else
                {
                    frm.SetButtonStatus(true);
                }
            }
        }

        /// <summary>
        /// The caption of a form that has no Edit mode: the first title of its resource caption.
        /// </summary>
        public static string GetFormText(string FormName)
        {
            return GetFormText(FormName, FormMode.NoMode);
        }

        /// <summary>
        /// Splits the resource caption on '^': Edit mode takes the second part and any other mode
        /// the first. For example, "Customer^Edit Customer" gives "Edit Customer" in Edit mode and
        /// "Customer" otherwise. Text without '^' is returned whole, a missing or empty resource
        /// gives null, and parts after the second are ignored.
        /// </summary>
        public static string GetFormText(string FormName, FormMode FormMode)
        {
            string caption = GetString(FormName);
            if (string.IsNullOrEmpty(caption)) return null;
            string[] captionsplit = caption.Split('^');
            if (captionsplit.Length < 2) return caption;
            if (FormMode == FormMode.Edit)
                return captionsplit[1];
            else
                return captionsplit[0];
        }

        /// <summary>
        /// The resource key is the control's Tag text if it has one, else its Name. Most branches
        /// compare exact types, so subclasses of these groups fall through to the generic branch at
        /// the end. The label-group branches set LabelText only when a resource value exists, and
        /// they don't recurse into their children.
        /// </summary>
        private void GetControlCaptions(Control ctl)
        {
            string strText = (ctl.Tag == null ? ctl.Name : ctl.Tag.ToString());
            ContextMenuStrip cms = ctl.ContextMenuStrip;
            // A control's context menu is captioned first, whichever branch its type then takes.
            if (cms != null)
                SetToolStripItemCaptions(cms.Items);
            if (ctl.GetType() == typeof(NordabexLblCmbGrp))
            {
                if (((NordabexLblCmbGrp)ctl).IsLabelFromResource)
                {
                    string str = GetString(strText);
                    if (str != null) ((NordabexLblCmbGrp)ctl).LabelText = str;
                }
            }
            else if (ctl.GetType() == typeof(NordabexLblComboGrp))
            {
                if (((NordabexLblComboGrp)ctl).IsLabelFromResource)
                {
                    string str = GetString(strText);
                    if (str != null) ((NordabexLblComboGrp)ctl).LabelText = str;
                }
            }
            else if (ctl.GetType() == typeof(NordabexLblTxtGrp))
            {
                if (((NordabexLblTxtGrp)ctl).IsLabelFromResource)
                {
                    string str = GetString(strText);
                    if (str != null) ((NordabexLblTxtGrp)ctl).LabelText = str;
                }
            }
            else if (ctl.GetType() == typeof(NordabexLblIntTxtGrp))
            {
                if (((NordabexLblIntTxtGrp)ctl).IsLabelFromResource)
                {
                    string str = GetString(strText);
                    if (str != null) ((NordabexLblIntTxtGrp)ctl).LabelText = str;
                }
            }
            else if (ctl.GetType() == typeof(NordabexLblStrTxtGrp))
            {
                // These two names register the group's inner text box on the form whether or not
                // the label comes from resources.
                if (ctl.Name == "ltgAccountNo")
                    form.AccountNoTextBox = ((NordabexLblStrTxtGrp)ctl).NordabexTextBox;
                else if (ctl.Name == "ltgLocationNo")
                    form.LocationNoTextBox = ((NordabexLblStrTxtGrp)ctl).NordabexTextBox;

                if (((NordabexLblStrTxtGrp)ctl).IsLabelFromResource)
                {
                    string str = GetString(strText);
                    if (str != null) ((NordabexLblStrTxtGrp)ctl).LabelText = str;
                }
            }
            else if (ctl.GetType() == typeof(NordabexLblDecTxtGrp))
            {
                if (((NordabexLblDecTxtGrp)ctl).IsLabelFromResource)
                {
                    string str = GetString(strText);
                    if (str != null) ((NordabexLblDecTxtGrp)ctl).LabelText = str;
                }
            }
            else if (ctl.GetType() == typeof(NordabexLblPrcTxtGrp))
            {
                if (((NordabexLblPrcTxtGrp)ctl).IsLabelFromResource)
                {
                    string str = GetString(strText);
                    if (str != null) ((NordabexLblPrcTxtGrp)ctl).LabelText = str;
                }
            }
            else if (ctl.GetType() == typeof(NordabexLblCurTxtGrp))
            {
                if (((NordabexLblCurTxtGrp)ctl).IsLabelFromResource)
                {
                    string str = GetString(strText);
                    if (str != null) ((NordabexLblCurTxtGrp)ctl).LabelText = str;
                }
            }
            else if (ctl.GetType() == typeof(NordabexLblDatePicker))
            {
                if (((NordabexLblDatePicker)ctl).IsLabelFromResource)
                {
                    string str = GetString(strText);
                    if (str != null) ((NordabexLblDatePicker)ctl).LabelText = str;
                }
            }
            else if (ctl.GetType() == typeof(NordabexLblDatePickerControl))
            {
                if (((NordabexLblDatePickerControl)ctl).IsLabelFromResource)
                {
                    string str = GetString(strText);
                    if (str != null) ((NordabexLblDatePickerControl)ctl).LabelText = str;
                }
            }
            else if (ctl is NordabexOpenFileDialog)
            {
                var oFileDiag = (NordabexOpenFileDialog)ctl;
                if (oFileDiag.IsLabelFromResource)
                {
                    var str = GetString(strText);
                    if (str != null)
                    {
                        oFileDiag.HeaderLabelText = str;
                    }
                    // The browse button's Tag must be set here, or ToString throws before any
                    // caption is applied.
                    str = GetString(oFileDiag.btnBrowse.Tag.ToString());
                    if (str != null)
                    {
                        oFileDiag.BrowseButtonText = str;
                    }
                }
            }
            else if (ctl.GetType() == typeof(NordabexDataGridTbg))
            {
                // This grid type gets its button states and captions from GetGridRights rather
                // than a caption from its own key.
                GetGridRights((NordabexDataGridTbg)ctl);
            }
            else if (ctl is System.Windows.Forms.DataGrid)
            {
                var grid = (System.Windows.Forms.DataGrid)ctl;
                if (!grid.ReadOnly)
                {
                    // A plain DataGrid can only be made read-only here, never made writable, and
                    // only in a View-mode pass flagged view-only.
                    if (blnViewMode && form.FormMode == (int)FormMode.View)
                        grid.ReadOnly = true;
                }
            }
            else if (ctl is System.Windows.Forms.ToolStrip)
            {
                // Tool strip items get captions recursively, including nested drop-downs.
                SetToolStripItemCaptions(((System.Windows.Forms.ToolStrip)ctl).Items);
            }
            else if (ctl.GetType() == typeof(CurrencyTextBox) ||
                ctl.GetType() == typeof(NordabexTextBox) ||
                ctl.GetType() == typeof(NordabexTextBoxBase) ||
                ctl.GetType() == typeof(DecimalTextBox) ||
                ctl.GetType() == typeof(IntegerTextBox) ||
                ctl.GetType() == typeof(PercentageTextBox) ||
                ctl.GetType() == typeof(StringTextBox) ||
                ctl.GetType() == typeof(System.Windows.Forms.TextBox) ||
                ctl.GetType() == typeof(NordabexCombo) ||
                ctl.GetType() == typeof(NordabexComboBox) ||
                ctl.GetType() == typeof(NordabexCheckedListBox) ||
                ctl.GetType() == typeof(NordabexDatePicker) ||
                ctl.GetType() == typeof(NordabexDateTimePicker) ||
                ctl.GetType() == typeof(NordabexListBox) ||
                ctl.GetType() == typeof(NordabexRichTextBox))
            {
                //do nothing
            }
            else
            {
                // The generic branch disables a tab page whose activity is defined and whose
                // permission is below the page's MinPermission. It then recurses into the children
                // and finally sets this control's own caption, unless one of the early returns
                // below applies.
                if (ctl is NordabexTabPage)
                {
                    NordabexTabPage tabpage = ctl as NordabexTabPage;
                    if (tabpage.Activity != UMSActivity.UNDEFINED)
                    {
                        if (AccessManager.GetPermission((int)tabpage.Activity) < (int)tabpage.MinPermission)
                            tabpage.EnableControl(false);
                    }
                }

                // Children are handled before the early returns, so skipping a control's own
                // caption never skips its children.
                foreach (Control subctl in ctl.Controls)
                    GetControlCaptions(subctl);

                if (ctl is NordabexLabel && !((NordabexLabel)ctl).IsValueFromResource)
                    return;
                else if (ctl is NordabexLinkLabel && !((NordabexLinkLabel)ctl).IsLabelFromResource)
                    return;
                else if (ctl is NordabexButtonBase)
                {
                    UMSActivity actB = ((NordabexButtonBase)ctl).ActivityForm;
                    if (actB != UMSActivity.UNDEFINED)
                    {
                        int perm = AccessManager.GetPermission((int)actB);
                        // The result is ANDed with the current Enabled value, so permissions can
                        // disable a button but never re-enable one already disabled.
                        ctl.Enabled = (ctl.Enabled && (perm >= (int)((NordabexButtonBase)ctl).MinPermission));
                    }
                    // Buttons are cast to IStateController here, so every NordabexButtonBase is
                    // expected to implement it.
                    if (!((IStateController)ctl).IsLabelFromResource) return;
                }
                else if (ctl is WebBrowser)
                {
                    return;
                }
                else if ((ctl is IStateController) && !((IStateController)ctl).IsLabelFromResource)
                    return;

                string captionValue = GetString(strText);
                // A non-empty resource value replaces the text. A control with empty Text takes
                // the lookup result even when that is null or empty. A control that already has
                // text keeps it when no resource exists.
                if (string.IsNullOrEmpty(ctl.Text) || !string.IsNullOrEmpty(captionValue))
                    ctl.Text = captionValue;
            }
        }

        /// <summary>
        /// Only items that are IResourceLabel with the flag set are captioned, keyed by Tag or else
        /// Name. The tooltip gets the caption with '&amp;' mnemonic markers removed. A null
        /// collection throws.
        /// </summary>
        private void SetToolStripItemCaptions(ToolStripItemCollection toolStripItemCollection)
        {
            if (toolStripItemCollection == null)
                throw new ArgumentNullException("toolStripItemCollection");

            foreach (ToolStripItem item in toolStripItemCollection)
            {
                if (item is IResourceLabel && ((IResourceLabel)item).IsLabelFromResource)
                {
                    string caption = GetString(item.Tag == null ? item.Name : item.Tag.ToString());
                    if (!string.IsNullOrEmpty(caption))
                    {
                        item.Text = caption;
                        item.ToolTipText = caption.Replace("&", string.Empty);
                        // eg. "Quote&Works" -> "QuoteWorks"
                    }
                }
                // Drop-down children are visited even when the parent item itself isn't captioned
                // from resources.
                if (item is ToolStripDropDownItem)
                {
                    SetToolStripItemCaptions(((ToolStripDropDownItem)item).DropDownItems);
                }
            }
        }

        /// <summary>
        /// Walks up from the grid's parent and stops at the first NordabexBaseForm. It returns the
        /// nearest tab page with a defined Activity, skipping pages whose Activity is UNDEFINED,
        /// and gives null if none is found below the form.
        /// </summary>
        private NordabexTabPage GridParent(NordabexDataGridTbg grdTbg)
        {
            Control ctl = grdTbg.Parent;
            while (ctl != null && !(ctl is NordabexForms.NordabexBaseForm))
            {
                if (ctl is NordabexTabPage)
                {
                    var tp = ctl as NordabexTabPage;
                    if (tp.Activity != UMSActivity.UNDEFINED)
                        return tp;
                }

                ctl = ctl.Parent;
            }
            return null;
        }

        /// <summary>
        /// Starts from the form's permission and FormID, and an enclosing tab page replaces both
        /// with its own. A grid whose positive FormId differs from that activity gets a fresh
        /// lookup for its FormId. Add needs more than View, Edit needs at least View, and Delete
        /// needs exactly Delete, so View gives an edit button labeled with the view caption and no
        /// add or delete.
        /// </summary>
        private void GetGridRights(NordabexDataGridTbg grdTbg)
        {
            int intPermission = form.PermissionID;
            int intActivity = form.FormID;
            NordabexTabPage tp = GridParent(grdTbg);
            if (tp != null)
            {
                intPermission = (int)tp.Permission;
                intActivity = (int)tp.Activity;
            }
            if (grdTbg.FormId > 0 && intActivity != grdTbg.FormId)
            {
                intPermission = AccessManager.GetPermission(grdTbg.FormId);
            }
            else
            {
                // With no tab page and more than View, the grid is raised to Delete for a recalled
                // form or for any form that is not a setup form, while a top-level setup form
                // keeps its own permission. Within a tab page, Delete is granted only when the
                // page moved into Edit from a different defined mode and the page's activity
                // resolves above View.
                if (tp == null && intPermission > (int)AccessPermission.View)
                {
                    if ((form.FormParent != null && form.FormID == form.FormParent.FormID)
                        || !(form is NordabexBaseSetupForm))
                        intPermission = (int)AccessPermission.Delete;
                }
                else if (tp != null && tp.Mode == FormMode.Edit && tp.PrevMode != FormMode.Undefined && tp.Mode != tp.PrevMode && AccessManager.GetPermission((int)tp.Activity) > (int)AccessPermission.View)
                    intPermission = (int)AccessPermission.Delete;
            }
            grdTbg.AddBtnEnable = (intPermission > (int)AccessPermission.View);
            grdTbg.EditBtnEnable = (intPermission >= (int)AccessPermission.View);
            grdTbg.DeleteBtnEnable = (intPermission == (int)AccessPermission.Delete);

            // AddBtnTag, EditBtnTag and DeleteBtnTag must be set, since each is converted with
            // ToString. The captions are set before Refresh so the redraw shows them.
            grdTbg.AddBtnText = GetString(grdTbg.AddBtnTag.ToString());

            if (intPermission == (int)AccessPermission.View || intPermission == (int)AccessPermission.ListSelect)
                grdTbg.EditBtnText = GetString(AccessManager.CONST_VIEW_BTN_KEY);
            else
                grdTbg.EditBtnText = GetString(grdTbg.EditBtnTag.ToString());

            grdTbg.DeleteBtnText = GetString(grdTbg.DeleteBtnTag.ToString());

            grdTbg.Refresh();

            if (!grdTbg.ReadOnly)
            {
                // In View mode ReadOnly takes the view-only flag, so a writable grid becomes
                // read-only only when that flag is true.
                if (form.FormMode == (int)FormMode.View)
                    grdTbg.ReadOnly = blnViewMode;
            }
        }

        /// <summary>
        /// Applies the grid rules for a single tab page, using the page's own Permission and
        /// Activity as the starting point, with none of the form-level recall or setup-form rules.
        /// </summary>
        public static void GetPermission(NordabexTabPage page)
        {
            GetControlRecursive(page, page);
        }

        static void GetControlRecursive(Control ctl, NordabexTabPage page)
        {
            // Recursion stops at a grid and does not descend into its children. Any other control
            // has its children searched for grids.
            if (ctl is NordabexDataGridTbg)
            {
                var grdTbg = ctl as NordabexDataGridTbg;

                int intPermission = (int)page.Permission;
                int intActivity = (int)page.Activity;
                // Same override as for forms: a grid naming a different positive FormId is judged
                // by that id. Otherwise Delete is granted only for a page that moved into Edit
                // from a different defined mode and resolves above View.
                if (grdTbg.FormId > 0 && intActivity != grdTbg.FormId)
                {
                    intPermission = AccessManager.GetPermission(grdTbg.FormId);
                }
                else if (page != null && page.Mode == FormMode.Edit && page.PrevMode != FormMode.Undefined && page.Mode != page.PrevMode && AccessManager.GetPermission((int)page.Activity) > (int)AccessPermission.View)
                    intPermission = (int)AccessPermission.Delete;
                grdTbg.AddBtnEnable = (intPermission > (int)AccessPermission.View);
                grdTbg.EditBtnEnable = (intPermission >= (int)AccessPermission.View);
                grdTbg.DeleteBtnEnable = (intPermission == (int)AccessPermission.Delete);

                grdTbg.AddBtnText = GetString(grdTbg.AddBtnTag.ToString());

                if (intPermission == (int)AccessPermission.View || intPermission == (int)AccessPermission.ListSelect)
                    grdTbg.EditBtnText = GetString(AccessManager.CONST_VIEW_BTN_KEY);
                else
                    grdTbg.EditBtnText = GetString(grdTbg.EditBtnTag.ToString());

                grdTbg.DeleteBtnText = GetString(grdTbg.DeleteBtnTag.ToString());
                grdTbg.Refresh();

                if (!grdTbg.ReadOnly)
                {
                    // Read-only here depends on the page's permission being View, not on the form
                    // mode or any view-only flag.
                    if (page.Permission == AccessPermission.View)
                        grdTbg.ReadOnly = true;
                }
            }
            else foreach (Control subctl in ctl.Controls)
                    GetControlRecursive(subctl, page);
        }

        #region GetString()

        /// <summary>
        /// Every caption lookup in this class goes through here. Callers treat null or empty as "no
        /// resource value" and keep what the control already shows.
        /// </summary>
        private static string GetString(string key)
        {
            return ResourceHolder.GetString(key);
        }

        #endregion

        #region AppFont Property

        /// <summary>
        /// Shared font for the whole application. The setter just replaces the reference and raises
        /// no event.
        /// </summary>
        public static Font AppFont
        {
            get { return fntAppFont; }
            set { fntAppFont = value; }
        }

        #endregion

        #region AppFontFamily Property

        public static FontFamilyCtrl AppFontFamily
        {
            get { return ffyAppFly; }
            set { ffyAppFly = value; }
        }

        #endregion

        #region CompanyLogo Methods

        /// <summary>
        /// The logo members pass straight through to CompanyOptions.Instance, so each read reflects
        /// the current company.
        /// </summary>
        public static DataSet CompanyLogo
        {
            get
            {
                return CompanyOptions.Instance.CompanyLogo;
            }
        }

        public static byte[] GetCompanyLogoBytes()
        {
            return CompanyOptions.Instance.GetCompanyLogoBytes();
        }

        public static Image GetCompanyLogoImage()
        {
            return CompanyOptions.Instance.GetCompanyLogoImage();
        }
        #endregion

        #region MachineName Property
        public static event EventHandler MachineNameChanged;
        public static string MachineName
        {
            get
            {
                return _MachineName;
            }
            set
            {
                // The string comparison is by value, so assigning equal text raises no
                // MachineNameChanged.
                if (_MachineName == value) return;
                _MachineName = value;
                Events.RaiseEvent(null, MachineNameChanged);
            }
        }
        private static string _MachineName;

        /// <summary>
        /// MachineID is a plain value with no change event, unlike MachineName.
        /// </summary>
        public static int MachineID { get; set; }

        #endregion

        #region NORDABEXUser Property
        public static event EventHandler UserChanged;
        /// <summary>
        /// RefreshPermissions sets this on each run. The derived properties below read it once into
        /// a local, so the null check and the use see the same user.
        /// </summary>
        public static User User
        {
            get
            {
                return _User;
            }
            set
            {
                if (_User == value) return;
                _User = value;
                Events.RaiseEvent(null, UserChanged);
            }
        }
        static User _User;

        public static UserType UserType
        {
            get
            {
                var currentUser = User;
                if (currentUser == null || currentUser.UserType == null) return UserType.None;
                // Gives None when no user or user type is loaded. Otherwise UserTypeID is
                // converted with ToEnum, and IsAdmin depends on this result.
                return currentUser.UserType.UserTypeID.ToEnum<UserType>();
            }
        }

        public static int UserIDNo
        {
            get
            {
                var currentUser = User;
                // RefreshPermissions passes this value, so with no user it fetches for id 0.
                if (currentUser == null) return 0;
                return currentUser.UserIDNo;
            }
        }

        public static string UserID
        {
            get
            {
                var currentUser = User;
                if (currentUser == null) return null;
                return currentUser.UserID;
            }
        }

        public static string UserMI
        {
            get
            {
                var currentUser = User;
                if (currentUser == null) return null;
                return currentUser.MiddleName;
            }
        }

        public static string UserNameFirst
        {
            get
            {
                var currentUser = User;
                if (currentUser == null) return null;
                return currentUser.FirstName;
            }
        }

        public static string UserNameLast
        {
            get
            {
                var currentUser = User;
                if (currentUser == null) return null;
                return currentUser.LastName;
            }
        }

        public static bool IsAdmin
        {
            get { return UserType == UserType.Administrator; }
        }

        public static bool IsActive
        {
            get
            {
                var currentUser = User;
                if (currentUser == null) return false;
                return currentUser.IsActive;
            }
        }

        /// <summary>
        /// Replaced on each RefreshPermissions run and writable directly. No event is raised either
        /// way.
        /// </summary>
        public static DataTable AdditionalInfo
        {
            get { return dtbAdditionalInfo; }
            set { dtbAdditionalInfo = value; }
        }
        #endregion

        #region CompanyID Property
        /// <summary>
        /// Raised by the static constructor's handler after permissions have been refetched for the
        /// new company.
        /// </summary>
        public static event EventHandler CompanyIDChanged;
        /// <summary>
        /// Read live from CompanyOptions. RefreshPermissions and the service-backed GetPermission
        /// overload both use it.
        /// </summary>
        public static int CompanyID
        {
            get
            {
                return CompanyOptions.Instance.CompanyID;
            }
        }

        public static string Company
        {
            get
            {
                return CompanyOptions.Instance.CompanyName;
            }
        }

        public static string CompanyDefaultMenuColor
        {
            get
            {
                return CompanyOptions.Instance.DefaultMenuColor;
            }
        }

        /// <summary>
        /// Forwarded from CompanyOptions.DefaultMenuColorChanged by the static constructor. The
        /// color itself is read through CompanyDefaultMenuColor.
        /// </summary>
        public static event EventHandler DefaultColorChanged;

        /// <summary>
        /// This and the lengths and date range below are read-only pass-throughs to
        /// CompanyOptions.Instance with no caching.
        /// </summary>
        public static int AccountNoLength
        {
            get
            {
                return CompanyOptions.Instance.AccountNoLength;
            }
        }

        public static int LocationNoLength
        {
            get
            {
                return CompanyOptions.Instance.LocationNoLength;
            }
        }

        public static DateTime DateRangeInitial
        {
            get
            {
                return CompanyOptions.Instance.DateRangeInitial;
            }
        }

        public static DateTime DateRangeFinal
        {
            get
            {
                return CompanyOptions.Instance.DateRangeFinal;
            }
        }
        #endregion

        #region RefreshFormPage Command Compatability
        public static event EventHandler CommandCompatabilityChanged;

        /// <summary>
        /// Carries no state; it only raises CommandCompatabilityChanged with a null sender so that
        /// subscribers re-evaluate.
        /// </summary>
        public static void RefreshCommandManagers()
        {
            Events.RaiseEvent(null, CommandCompatabilityChanged);
        }
        #endregion

        #region Rate ids
        // The rate ids the service dependent rate form (rates) names through this class.

        /// <summary>The rate detail kinds: the minimum-and-consumption lists and the service dependent tiers.</summary>
        public enum RDNames
        {
            /// <summary>
            /// The values are explicit and leave gaps, so renumbering a member would change what it
            /// means wherever it is cast to or from an int.
            /// </summary>
            IndividualMinimumConsumption = 1,
            SordidCreditLevelOne = 2,
            SordidCreditLevelTwo = 4,
            // The service dependent tiers' RDTypeID.
            SalesTax = 7
        }

        public enum RateType
        {
            /// <summary>
            /// A single explicit value. Comparisons against a stored type id depend on it staying
            /// 7.
            /// </summary>
            ServiceDependent = 7
        }

        /// <summary>A rate's RateChangeMethodID: 1 when its prorate-change box is checked.</summary>
        public enum RateChangeMethodType
        {
            ApplyAtBillDate = 0,
            ProratedAtEffectiveDate = 1
        }

        public enum BillDateType
        {
            /// <summary>
            /// Explicit values starting at 1, so a stored 0 matches neither member.
            /// </summary>
            CurBillDate = 1,
            PrimaryServiceBillDate = 2
        }
        #endregion
    }
}
