/*
 * A Windows Forms screen for working through delinquency. It declares the screen's controls, the
 * data tables it uses for report and process parameters, and the enumerations that number its
 * delinquency kinds, actions and report choices. The constructor first builds the designer layout,
 * then places a small hosted help-link control inside the post-and-create group box. The URI for
 * that control comes from remote settings. Disposal releases the designer component container
 * before handing off to the base form.
 */
#region Using Declarations

using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using NORDABEX.UMS.AMS.Client;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Common.Controls.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.AMS;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Reports;
using NORDABEX.UMS.Shared.Settings;
using NORDABEX.UMS.SoftwareUpdate.Shared;
using Nordabex.Ums.Security;
using System.Data;
using System.Windows.Forms.Integration;
using static NORDABEX.UMS.Client.Forms.Process.CreateDelinquency;

#endregion Using Declarations

namespace NORDABEX.UMS.Client.Forms.Process
{
    /// <summary>
    /// Form used for PreCalculating Delinquency
    /// </summary>
    public partial class CreateDelinquency : BaseLimitOptions
    {
        #region Declarations

        /// <summary>
        /// Holds one single, non-range value for a Crystal Reports parameter, as opposed to a range
        /// value.
        /// </summary>
        private CrystalDecisions.Shared.ParameterDiscreteValue objDiscerete;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpCriteria;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpPosted;
        private NORDABEX.UMS.FWK.UI.RadioButton.NordabexRadioButton rbtPosted;
        private NORDABEX.UMS.FWK.UI.RadioButton.NordabexRadioButton rbtUnPosted;
        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnCollection;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCurTxtGrp ltgMinPastBalance;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp ltgDaysPastDue;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpDueDate;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgDelinquency;
        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnProcess;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgAction;
        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnCreateWorkOrder;
        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnCreateMiscFees;
        private NORDABEX.UMS.FWK.UI.Label.NordabexLabel lblOr;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkIncludeUnPostedPayments;
        /// <summary>
        /// The field initializer runs before the constructor body, so this DataSet already exists
        /// when InitializeComponent and any later handler run.
        /// </summary>
        private DataSet ds = new DataSet();
        /// <summary>
        /// Starts true when the form is constructed.
        /// </summary>
        private bool blnActionComboBinding = true;

        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpChooseAction;
        private System.ComponentModel.IContainer components;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkIncludeWaivedFee;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkIncludeSuppressed;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpServices;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkAddServiceFilter;
        private NORDABEX.UMS.FWK.UI.CheckedListBox.NordabexCheckedListBox clbServices;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkPreCalculated;
        /// <summary>
        /// None of these DataTable fields is created here, so each is null until code assigns it.
        /// Reading one before that throws a NullReferenceException.
        /// </summary>
        private DataTable dtbDelinquencyType;
        private DataTable dtbTranDate;
        private DataTable dtbTranDateForCollection;
        private DataTable dtbDueDate;
        private DataTable dtbDisconnectDate;
        private DataTable dtbAction;
        private DataTable dtbActionCombo;
        private DataTable dtbDaysPastDue;
        private DataTable dtbMinBalanceDue;
        private DataTable dtbIncludeUnPosted;
        private DataTable dtbCreateWorkOrder;
        private DataTable dtbUserAltered;
        private DataTable dtbSessionID;
        private DataTable dtbTranType;
        private DataTable dtbTranMaster;
        private DataTable dtbAditionalInfo;
        private DataTable dtbPurchasingCompanyInfo;
        private DataTable dtbPostingDateRange;
        private DataTable dtbIsPosted;

        private DataTable dtbAccountStatus;
        private DataTable dtbAccountStatusFilter;
        /// <summary>
        /// Defaults to false when the form is constructed.
        /// </summary>
        private bool Error;
        private NORDABEX.UMS.FWK.UI.NordabexReportBaseForm objReportBase;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpTranDate;
        private DataTable dtbTransType;
        /// <summary>
        /// Both this and intSession below default to 0 until assigned.
        /// </summary>
        private int intShutoff;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgSorting;
        private DataTable dtbGLentry;
        private DataTable dtbSort;
        private DataTable dtbSortOption;
        private int intSession;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpDisconnectDate;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgAMSTypeID;
        private DataTable dtbWorkOderDate;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkExcludeBankrupts;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpAccountStatus;
        private NORDABEX.UMS.FWK.UI.CheckedListBox.NordabexCheckedListBox clbAccountStatus;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkFilterByAccountStatus;
        /// <summary>
        /// Starts at the enum's zero value, whether or not AMSExportType names a member for zero.
        /// </summary>
        private AMSExportType enmExportType;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpPostAndCreate;
        /// <summary>
        /// Statement checkbox and Statement DueDate.
        /// </summary>
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkCreateMiscStatement;

        /// <summary>
        /// Like the other date pickers here, it has no initializer and is expected to be created by
        /// InitializeComponent.
        /// </summary>
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpMiscStatementDueDate;
        /// <summary>
        /// Add to check if AutomaticCustomerCommunication enabled.
        /// </summary>
        private bool enableAutomaticCustomerCommunication = false;

        /// <summary>
        /// Add to store report list selection.
        /// </summary>
        private ReportList statementReportListSelection = null;

        /// <summary>
        /// The constructor creates only the misc-transactions help control below, so this one stays
        /// null unless it is assigned elsewhere.
        /// </summary>
        private ElementHost _externalHelpLinkControl;

        /// <summary>
        /// Help button control for the Misc. Transactions area of the screen.
        /// </summary>
        private ElementHost _externHelpControlMiscTran = null;

        #endregion Declarations

        public CreateDelinquency()
        {
            // This must come first: the following lines add the help control into
            // grpPostAndCreate, which has to exist by then or the Add call throws.
            InitializeComponent();

            // The null-conditional chain yields a null URI when GetRemoteSettings returns null or
            // the settings carry no help section. That null is then passed straight to
            // CreateWinFormsControl.
            _externHelpControlMiscTran = ExternalHelpLinkControl.CreateWinFormsControl(RemoteSettingsManager.GetRemoteSettings()
                ?.Zendesk?.MiscellaneousTransactionsUri);
            // The coordinates are relative to grpPostAndCreate's client area, not the form. The
            // control is a 24 by 24 pixel square whose top-left corner is 252 pixels right and 5
            // pixels down.
            _externHelpControlMiscTran.Location = new System.Drawing.Point(252, 5);
            _externHelpControlMiscTran.Size = new System.Drawing.Size(24, 24);
            // Once added, the group box is the control's parent. The host is laid out with the
            // group box and disposed when the group box's child controls are disposed.
            grpPostAndCreate.Controls.Add(_externHelpControlMiscTran);
            // Raises the host to the top of the group box's z-order, so it draws above any
            // designer control overlapping that spot.
            _externHelpControlMiscTran.BringToFront();
        }

        #region Properties

        /// <summary>
        /// Disposes the resources used by the window
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The disposing flag is true on an explicit Dispose call and false on the finalizer
            // path. Managed objects such as the component container are released only in the first
            // case.
            if (disposing)
            {
                // The container is null when the designer created no components that needed it, so
                // the check avoids a NullReferenceException.
                if (components != null)
                {
                    components.Dispose();
                }
            }

            // Called on both paths, so the base form still releases its own window handle and
            // child controls.
            base.Dispose(disposing);
        }



        /// <summary>
        /// DisplayName Property
        /// </summary>
        public string DisplayName
        {
            get
            {
                // A fixed caption that does not change with the form's state or the selected
                // action.
                return "Review Transactions";
            }
        }

        #endregion Properties

        #region Enumerations

        /// <summary>
        /// The delinquency kinds of the delinquency combo (its CONST_VAL): the same numbers as
        /// the register and notice reports chosen for them.
        /// </summary>
        private enum CreateDelinquencyType
        {
            /// <summary>
            /// The values run 1 to 7 with no gaps. Casting a CONST_VAL of 8 or 0 gives a value with
            /// no named member rather than an error.
            /// </summary>
            DelinquentNotReceivedDemands = 1,
            DelinquentNotReceivedFinalDemands = 2,
            FormalNotice = 3,
            MinimumPastDue = 4,
            PurchasingCoToDelinquent = 5,
            UnpaidPromisesToPay = 6,
            PurchasingCoToOwner = 7
        }

        /// <summary>
        /// The actions of the action combo (its CONST_VAL, as Process handles them: 1 calculate,
        /// 2 review, 4 post and create, 8 notice, 13 posted notice, 14 account status, 15 send).
        /// </summary>
        private enum DueAction
        {
            /// <summary>
            /// The values run 1 to 15 with no gaps. Switch statements on this enum therefore see
            /// only the named cases for those numbers; anything else falls to a default branch.
            /// </summary>
            ReportOnly = 1,
            PreDelinquency = 2,
            Create = 3,
            MinimumPastDue = 4,
            Export = 5,
            Print = 6,
            Shutoff = 7,
            CalculateFees = 8,
            UpdateDaysPastDue = 9,
            Disconnect = 10,
            DisconnectExport = 11,
            DisconnectPrint = 12,
            NewCalculateFees = 13,
            EvaluateBillingHolds = 14,
            ReportPosted = 15
        }

        private static class DelinquencyExtensions
        {
            /// <summary>
            /// DeleteBills is the post and create action, the one that posts a session.
            /// </summary>
            public enum DelinquencyActionIDs
            {
                /// <summary>
                /// The value 4 also equals DueAction.MinimumPastDue, but the two are distinct enum
                /// types. Comparing them needs an explicit cast to int.
                /// </summary>
                DeleteBills = 4
            }
        }

        private static class Ready
        {
            /// <summary>
            /// The report the process errors are shown in (the error report).
            /// </summary>
            public enum ReportID
            {
                /// <summary>
                /// Nesting the enum in a static class makes call sites read
                /// Ready.ReportID.Delinquency.
                /// </summary>
                Delinquency = 79
            }
        }

        /// <summary>
        /// The transaction types a misc statement carries (Shared.Models.Transactions.TransactionType
        /// numbers: delinquency, misc charge, tax lien).
        /// </summary>
        private enum TranTypes
        {
            /// <summary>
            /// The values are not contiguous, so casting 7 gives a TranTypes value that matches no
            /// named member.
            /// </summary>
            LateCharge = 5,
            MiscCharge = 6,
            BillingCompanyFee = 8
        }

        private static class NORDABEXUserControls
        {
            public static class WORKORDERMODE
            {
                /// <summary>
                /// Work orders created from a formal notice's shutoffs: the shutoff form adds them.
                /// </summary>
                public const int FORMEDNOTICE_WORKORDER = (int)NORDABEX.UMS.FWK.UI.FormMode.Add;
            }
        }

        #endregion Enumerations
    }
}
