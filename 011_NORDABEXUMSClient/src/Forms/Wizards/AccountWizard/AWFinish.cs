/*
 * Final page of the account wizard. When it becomes active it puts the Finish button in the Next
 * button's place, totals what the account owes, and sets the option checkboxes from that total,
 * from licences and from permissions. On finish, Save normalises the tables in the wizard's shared
 * DataSet (Wizard.WizardSource), builds a separate posting-parameter XML in CreateTables, and
 * sends both to the remote customer service to create or edit the account. The reply string
 * carries the account number and posting session IDs separated by '!', and these drive the
 * follow-up steps. A duplicate-deposit failure sends Back to the deposits page through
 * _validationErrorPage, which OnWizardBack consumes once.
 */
using CrystalDecisions.CrystalReports.Engine;
using NORDABEX.UMS.AMS.Client;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Common.ViewModels.WaterConservation;
using NORDABEX.UMS.Client.Common.Windows.WaterConservation;
using NORDABEX.UMS.Client.Forms.Common;
using NORDABEX.UMS.Client.Forms.Customer;
using NORDABEX.UMS.Client.Forms.Payments;
using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.Client.Presentation.Windows;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Client.ViewModels.Common.Contact;
using NORDABEX.UMS.Client.ViewModels.Customers;
using NORDABEX.UMS.Client.ViewModels.Locations;
using NORDABEX.UMS.Client.ViewModels.Rubs;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.CheckBox;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.Label;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.WorkOrder;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Common.Limits;
using NORDABEX.UMS.Shared.Models.Deposits;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Xml.XPath;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.SDK.Client.ExternalInterfaces.WorkOrder;
using NORDABEX.UMS.SDK.Common.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;

using Nordabex.Ums.Wcf.Infrastructure.Shared;

namespace NORDABEX.UMS.Client.Forms.Wizards.AccountWizard
{
    using Common = NORDABEX.UMS.Client.Common;
    using Company = NORDABEX.UMS.Shared.Models.Company;
    using Customer = NORDABEX.UMS.Shared.Models.Customer;
    using Location = NORDABEX.UMS.Shared.Models.Location;
    /// <summary>
    /// Wizard page that overrides the WizardPage hooks for activation, leaving, finishing, going
    /// back and preloading. Every other member reaches the host through the Wizard property, and
    /// most of the state it reads and writes lives on that host, including WizardSource,
    /// CustomerID, AccountNo, LocationNo and FormMode.
    /// </summary>
    public class AWFinish : WizardPage
    {
        private NordabexCheckBox chkPayment;
        private NordabexCheckBox chkServiceOrder;
        private NordabexCheckBox chkCalculateConservationAllocation;
        /// <summary>
        /// Container that owns the checkboxes and labels created in InitializeComponent, so that
        /// Dispose can release them together.
        /// </summary>
        private IContainer components;
        private NordabexLblStrTxtGrp ltgAmountDue;
        private NordabexLabel lblAccWizFinAcc;
        private NordabexLabel lblAccWizFinAcc1;
        private NordabexLabel lblAccWizFinCancel;
        private NordabexLabel lblAccWizFinPayment;

        /// <summary>
        /// Copied from NORDABEXInit in FormLoad.
        /// </summary>
        private int intCompanyID;
        /// <summary>
        /// Copied from the wizard in FormLoad. A value of 0 means a new customer. After a create,
        /// Save replaces it with the ID it fetches by the returned account number, so that the
        /// later steps work on the stored customer.
        /// </summary>
        private int intCustomerID;
        private int intLocationID;
        /// <summary>
        /// Set at the start of Save: 1 when the location has no current customer row, otherwise 2.
        /// It is then written to every selected LocServices row.
        /// </summary>
        private int intUtilitystatusID;
        /// <summary>
        /// Refreshed from NORDABEXInit.AutoGenerateAccountNo in Save. It decides whether the
        /// server-returned number or Wizard.AccountNo is shown and passed on.
        /// </summary>
        private bool blnAutoAccountNo;
        /// <summary>
        /// Holds the first '!'-separated segment of the server reply. CreateTables also reads it,
        /// but only once it is non-null, for example on a later Save attempt.
        /// </summary>
        private string strAccountNo;
        /// <summary>
        /// Save replaces this with Wizard.WizardSource itself, so the columns and values added
        /// through it land in the wizard's own DataSet.
        /// </summary>
        private DataSet dsCustomerUtility = new DataSet();
        private string strLocationNo = string.Empty;
        private NordabexLabel lblAccWizFinPayment1;
        private NordabexLabel lblAccWizFinish;
        private NordabexCheckBox chkPostingTotals;
        /// <summary>
        /// Name of the page that the next Back press should jump to. It is set only for a duplicate
        /// deposit number and cleared by OnWizardBack on first use.
        /// </summary>
        private string _validationErrorPage;
        /// <summary>
        /// Designer position of the conservation checkbox, kept so FormLoad can move the checkbox
        /// back after moving it up into the posting-totals slot.
        /// </summary>
        private readonly Point _calculateConservationCheckBoxLocation;

        public AWFinish()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because the checkbox only exists once that method
            // has run.
            _calculateConservationCheckBoxLocation = this.chkCalculateConservationAllocation.Location;
        }

        protected override void Dispose(bool disposing)
        {
            // Only a disposing call releases the container; a finalizer call skips straight to the
            // base class.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The options stack at x=144: service order at y=288, payment at y=308,
        /// posting totals at y=331 and conservation at y=355. FormLoad may move the conservation
        /// box to y=331 when posting totals is hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.chkPayment = new NordabexCheckBox(this.components);
            this.chkCalculateConservationAllocation = new NordabexCheckBox(this.components);
            this.chkServiceOrder = new NordabexCheckBox(this.components);
            this.ltgAmountDue = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.lblAccWizFinAcc = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.lblAccWizFinAcc1 = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.lblAccWizFinCancel = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.lblAccWizFinPayment = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.lblAccWizFinPayment1 = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.lblAccWizFinish = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.chkPostingTotals = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.SuspendLayout();
            // 
            // chkPayment
            // 
            this.chkPayment.AutoSize = true;
            this.chkPayment.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkPayment.Location = new System.Drawing.Point(144, 308);
            this.chkPayment.Name = "chkPayment";
            this.chkPayment.Size = new System.Drawing.Size(133, 18);
            this.chkPayment.TabIndex = 8;
            this.chkPayment.Text = "Make payments now ";
            this.chkPayment.UseVisualStyleBackColor = false;
            // 
            // chkCalculateConservationAllocation
            // 
            this.chkCalculateConservationAllocation.AutoSize = true;
            this.chkCalculateConservationAllocation.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkCalculateConservationAllocation.Location = new System.Drawing.Point(144, 355);
            this.chkCalculateConservationAllocation.Name = "chkCalculateConservationAllocation";
            this.chkCalculateConservationAllocation.Size = new System.Drawing.Size(188, 18);
            this.chkCalculateConservationAllocation.TabIndex = 10;
            this.chkCalculateConservationAllocation.Text = "Calculate conservation allocation";
            this.chkCalculateConservationAllocation.UseVisualStyleBackColor = false;
            // 
            // chkServiceOrder
            // 
            this.chkServiceOrder.AutoSize = true;
            this.chkServiceOrder.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkServiceOrder.Location = new System.Drawing.Point(144, 288);
            this.chkServiceOrder.Name = "chkServiceOrder";
            this.chkServiceOrder.Size = new System.Drawing.Size(153, 18);
            this.chkServiceOrder.TabIndex = 7;
            this.chkServiceOrder.Text = "Create service order now.";
            this.chkServiceOrder.UseVisualStyleBackColor = false;
            // 
            // ltgAmountDue
            // 
            this.ltgAmountDue.LabelText = "Amount due:";
            this.ltgAmountDue.Location = new System.Drawing.Point(144, 240);
            this.ltgAmountDue.Name = "ltgAmountDue";
            this.ltgAmountDue.Size = new System.Drawing.Size(120, 36);
            this.ltgAmountDue.TabIndex = 6;
            this.ltgAmountDue.TabStop = false;
            this.ltgAmountDue.Tag = "ltgAmountDue";
            this.ltgAmountDue.TextBoxEnabled = false;
            this.ltgAmountDue.TextBoxMaxLength = 25;
            this.ltgAmountDue.TextBoxTabIndex = 1;
            this.ltgAmountDue.TextBoxTabStop = false;
            // 
            // lblAccWizFinAcc
            // 
            this.lblAccWizFinAcc.IsLabelFromResource = true;
            this.lblAccWizFinAcc.Location = new System.Drawing.Point(8, 80);
            this.lblAccWizFinAcc.Name = "lblAccWizFinAcc";
            this.lblAccWizFinAcc.Size = new System.Drawing.Size(315, 13);
            this.lblAccWizFinAcc.TabIndex = 1;
            this.lblAccWizFinAcc.Tag = "lblAccWizFinAcc";
            this.lblAccWizFinAcc.Text = "Clicking finish will setup the customer at the location and post any";
            // 
            // lblAccWizFinAcc1
            // 
            this.lblAccWizFinAcc1.IsLabelFromResource = true;
            this.lblAccWizFinAcc1.Location = new System.Drawing.Point(8, 96);
            this.lblAccWizFinAcc1.Name = "lblAccWizFinAcc1";
            this.lblAccWizFinAcc1.Size = new System.Drawing.Size(156, 13);
            this.lblAccWizFinAcc1.TabIndex = 2;
            this.lblAccWizFinAcc1.Tag = "lblAccWizFinAcc1";
            this.lblAccWizFinAcc1.Text = "fees or deposits to the account.";
            // 
            // lblAccWizFinCancel
            // 
            this.lblAccWizFinCancel.IsLabelFromResource = true;
            this.lblAccWizFinCancel.Location = new System.Drawing.Point(8, 136);
            this.lblAccWizFinCancel.Name = "lblAccWizFinCancel";
            this.lblAccWizFinCancel.Size = new System.Drawing.Size(222, 13);
            this.lblAccWizFinCancel.TabIndex = 3;
            this.lblAccWizFinCancel.Tag = "lblAccWizFinCancel";
            this.lblAccWizFinCancel.Text = "To cancel the account changes click cancel.";
            // 
            // lblAccWizFinPayment
            // 
            this.lblAccWizFinPayment.IsLabelFromResource = true;
            this.lblAccWizFinPayment.Location = new System.Drawing.Point(8, 176);
            this.lblAccWizFinPayment.Name = "lblAccWizFinPayment";
            this.lblAccWizFinPayment.Size = new System.Drawing.Size(325, 13);
            this.lblAccWizFinPayment.TabIndex = 4;
            this.lblAccWizFinPayment.Tag = "lblAccWizFinPayment";
            this.lblAccWizFinPayment.Text = "The payment window will be displayed after the save is complete so";
            // 
            // lblAccWizFinPayment1
            // 
            this.lblAccWizFinPayment1.IsLabelFromResource = true;
            this.lblAccWizFinPayment1.Location = new System.Drawing.Point(9, 192);
            this.lblAccWizFinPayment1.Name = "lblAccWizFinPayment1";
            this.lblAccWizFinPayment1.Size = new System.Drawing.Size(143, 13);
            this.lblAccWizFinPayment1.TabIndex = 5;
            this.lblAccWizFinPayment1.Tag = "lblAccWizFinPayment1";
            this.lblAccWizFinPayment1.Text = "the payment can be entered.";
            // 
            // lblAccWizFinish
            // 
            this.lblAccWizFinish.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAccWizFinish.IsLabelFromResource = true;
            this.lblAccWizFinish.Location = new System.Drawing.Point(10, 18);
            this.lblAccWizFinish.Name = "lblAccWizFinish";
            this.lblAccWizFinish.Size = new System.Drawing.Size(204, 21);
            this.lblAccWizFinish.TabIndex = 0;
            this.lblAccWizFinish.Tag = "lblAccWizFinish";
            this.lblAccWizFinish.Text = "Account Wizard Finish";
            // 
            // chkPostingTotals
            // 
            this.chkPostingTotals.AutoSize = true;
            this.chkPostingTotals.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkPostingTotals.Location = new System.Drawing.Point(144, 331);
            this.chkPostingTotals.Name = "chkPostingTotals";
            this.chkPostingTotals.Size = new System.Drawing.Size(123, 18);
            this.chkPostingTotals.TabIndex = 9;
            this.chkPostingTotals.Tag = "chkPostingTotals";
            this.chkPostingTotals.Text = "Print Posting Totals";
            this.chkPostingTotals.UseVisualStyleBackColor = true;
            // 
            // AWFinish
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.chkPostingTotals);
            this.Controls.Add(this.lblAccWizFinish);
            this.Controls.Add(this.lblAccWizFinPayment1);
            this.Controls.Add(this.ltgAmountDue);
            this.Controls.Add(this.chkServiceOrder);
            this.Controls.Add(this.chkPayment);
            this.Controls.Add(this.chkCalculateConservationAllocation);
            this.Controls.Add(this.lblAccWizFinAcc);
            this.Controls.Add(this.lblAccWizFinAcc1);
            this.Controls.Add(this.lblAccWizFinCancel);
            this.Controls.Add(this.lblAccWizFinPayment);
            this.Name = "AWFinish";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Heading shown for this page by the wizard host.
        /// </summary>
        public override string PageTitle
        {
            get
            {
                return "Account Wizard Finish";
            }
        }

        /// <summary>
        /// Shorter title used for this page's entry in the wizard's checklist.
        /// </summary>
        public override string PageCheckListTitle
        {
            get
            {
                return "Wizard Finish";
            }
        }

        /// <summary>
        /// The cast with 'as' gives null when the host is not an AccWizPage. Only OnKillActive
        /// checks for that; every other member dereferences Wizard directly.
        /// </summary>
        protected AccWizPage Wizard
        {
            get
            {
                return base.Wizard as AccWizPage;
            }
        }

        /// <summary>
        /// Activation fails without any changes if the base class refuses. Otherwise the Finish
        /// button is shown in Next's place and the page contents are recomputed.
        /// </summary>
        public override bool OnSetActive()
        {
            if (!base.OnSetActive())
                return false;
            // Next is hidden, and Finish takes over its location and tab index, so Finish sits
            // where the user last clicked. OnKillActive reverses this through ResetFinishButton.
            Wizard.btnNext.Visible = false;
            Wizard.btnFinish.Location = Wizard.btnNext.Location;
            Wizard.btnFinish.TabIndex = Wizard.btnNext.TabIndex;
            Wizard.SetWizardButtons(WizardButton.DisabledNext);
            Wizard.SetTitleVisibility(false);
            // Runs on every activation, so going Back, changing fees or deposits, and returning
            // here recalculates the amount due and the checkbox states.
            this.FormLoad();
            return true;
        }

        /// <summary>
        /// Undoes the button and title changes from OnSetActive, but only when the base class lets
        /// the page be left and a host is present.
        /// </summary>
        protected internal override bool OnKillActive()
        {
            bool b = base.OnKillActive();
            if (b && Wizard != null)
            {
                Wizard.ResetFinishButton();
                Wizard.btnNext.Visible = true;
                Wizard.SetTitleVisibility(true);
            }
            return b;
        }

        /// <summary>
        /// Loads the IDs from the wizard, then sets the checkboxes. The order matters: AmountDue
        /// must run first because the conservation checkbox placement depends on the posting-totals
        /// state that AmountDue sets.
        /// </summary>
        private void FormLoad()
        {
            intCompanyID = NORDABEXInit.CompanyID;
            intCustomerID = Wizard.CustomerID;
            intLocationID = Wizard.LocationID;
            strLocationNo = Wizard.LocationNo;
            AmountDue();
            // One value drives both visibility and the checked state. The option appears already
            // ticked only when water conservation is licensed and the wizard allows allocation
            // calculation; otherwise it is hidden and unticked.
            chkCalculateConservationAllocation.Visible = chkCalculateConservationAllocation.Checked = LicensingManager.Instance.IsWaterConservationLicensed && Wizard.CanCalculateConservationAllocations;
            if (chkCalculateConservationAllocation.Checked)
            {
                // When posting totals is unchecked, AmountDue has also hidden it, so the
                // conservation box moves up into its slot (144,331). Otherwise it goes back to the
                // saved designer position (144,355).
                if (!chkPostingTotals.Checked)
                {
                    chkCalculateConservationAllocation.Location = this.chkPostingTotals.Location;
                }
                else
                {
                    chkCalculateConservationAllocation.Location = this._calculateConservationCheckBoxLocation;
                }
            }
            // The service order option can be changed only when permission 185 is above 1. The
            // Checked state is left as it was.
            chkServiceOrder.Enabled = (AccessManager.GetPermission(185) > 1);
        }

        /// <summary>
        /// Returns false on any failure that Save handles, except the account-number-exists path,
        /// which reports success after showing its messages.
        /// </summary>
        public override bool OnWizardFinish()
        {
            return Save();
        }

        /// <summary>
        /// Runs the whole finish sequence in a fixed order. It prepares the wizard tables, builds
        /// the posting XML, sends create or edit, and parses the reply. Then it handles the service
        /// order, payment, posting report, bad debts, documents, demographics, contacts,
        /// conservation, communication preferences and the final display or close. Later steps need
        /// the customer ID that is resolved after the create.
        /// </summary>
        private bool Save()
        {
            // Stays empty when neither create nor edit is sent. "".Split('!') then yields one
            // empty segment, so the account number and session IDs are left as they were.
            string strMsg = string.Empty;
            string strPostingTotalsSessionIDs = string.Empty;

            try
            {
                #region Updating Customer and Address Changed Date

                //Check for Customer And Location exists already before
                DataTable dtCurrCustLoc = RemoteObjects.Invoke<Interfaces.ICustomerUtils, DataTable>(obj => obj.GetCurrentCustLoc(Wizard.LocationID));
                // GetCurrentCustLoc returning no rows for the location gives status 1. Any rows
                // give status 2. The value is applied to the selected LocServices rows below.
                if (dtCurrCustLoc.Rows.Count == 0)
                {
                    intUtilitystatusID = 1;
                }
                else
                {
                    intUtilitystatusID = 2;
                }

                #endregion Updating Customer and Address Changed Date

                #region Customer

                // Row 0 is indexed directly, so when the Customer table is present it must hold at
                // least one row.
                if (Wizard.WizardSource.Tables.Contains("Customer"))
                {
                    // When the wizard holds communication preferences, the customer row carries
                    // UpdateCommunicationPreferences = false. The preferences themselves are saved
                    // separately near the end of Save. A column added without a type is a string
                    // column.
                    if (Wizard.CommunicationPreferences?.Any() == true)
                    {
                        if (!Wizard.WizardSource.Tables["Customer"].Columns.Contains("UpdateCommunicationPreferences"))
                        {
                            Wizard.WizardSource.Tables["Customer"].Columns.Add("UpdateCommunicationPreferences");
                        }

                        Wizard.WizardSource.Tables["Customer"].Rows[0]["UpdateCommunicationPreferences"] = false;
                    }

                    Wizard.WizardSource.Tables["Customer"].Rows[0]["CompanyID"] = NORDABEXInit.CompanyID;
                    Wizard.WizardSource.Tables["Customer"].Rows[0]["IsActive"] = true;
                    // An insert sends CustomerID 0 so the server assigns a new ID. Any other mode
                    // sends the wizard's existing customer ID.
                    if (Wizard.FormMode == (int)ControlEnumerations.FormMode.Insert)
                    {
                        Wizard.WizardSource.Tables["Customer"].Rows[0]["CustomerID"] = 0;
                    }
                    else
                    {
                        Wizard.WizardSource.Tables["Customer"].Rows[0]["CustomerID"] = Wizard.CustomerID;
                    }
                    // Commits the edits so every row is Unchanged before the DataSet is serialised
                    // with GetXml further down.
                    Wizard.WizardSource.Tables["Customer"].AcceptChanges();
                    Wizard.WizardSource.AcceptChanges();
                }

                #endregion Customer

                #region CustomerAddress

                if (Wizard.WizardSource.Tables.Contains("CustomerAddress"))
                {
                    // Only the first address row is touched. In insert mode it gets CustomerID 0
                    // and Mode 1. The IsPrimary column is added if missing, but no value is
                    // assigned here.
                    if (Wizard.FormMode == (int)ControlEnumerations.FormMode.Insert)
                    {
                        Wizard.WizardSource.Tables["CustomerAddress"].Rows[0]["CustomerID"] = 0;

                        if (!Wizard.WizardSource.Tables["CustomerAddress"].Columns.Contains("Mode"))
                        {
                            Wizard.WizardSource.Tables["CustomerAddress"].Columns.Add("Mode", typeof(System.Int32));
                        }
                        Wizard.WizardSource.Tables["CustomerAddress"].Rows[0]["Mode"] = 1;

                        if (!Wizard.WizardSource.Tables["CustomerAddress"].Columns.Contains("IsPrimary"))
                        {
                            Wizard.WizardSource.Tables["CustomerAddress"].Columns.Add("IsPrimary", typeof(System.Boolean));
                        }
                    }
                    Wizard.WizardSource.Tables["CustomerAddress"].AcceptChanges();
                    Wizard.WizardSource.AcceptChanges();
                }

                #endregion CustomerAddress

                #region Customer Phone

                // Unlike the address block, both branches check Rows.Count first, so an empty
                // phone table passes through untouched.
                if (Wizard.WizardSource.Tables.Contains("CustomerPhone"))
                {
                    if (Wizard.FormMode == (int)ControlEnumerations.FormMode.Insert)
                    {
                        if (Wizard.WizardSource.Tables["CustomerPhone"].Rows.Count > 0)
                        {
                            Wizard.WizardSource.Tables["CustomerPhone"].Rows[0]["CustomerID"] = 0;

                            if (!Wizard.WizardSource.Tables["CustomerPhone"].Columns.Contains("Mode"))
                            {
                                Wizard.WizardSource.Tables["CustomerPhone"].Columns.Add("Mode", typeof(System.Int32));
                            }
                            Wizard.WizardSource.Tables["CustomerPhone"].Rows[0]["Mode"] = 1;

                            if (!Wizard.WizardSource.Tables["CustomerPhone"].Columns.Contains("IsPrimary"))
                            {
                                Wizard.WizardSource.Tables["CustomerPhone"].Columns.Add("IsPrimary", typeof(System.Boolean));
                            }

                            // On insert, the first phone row is marked primary. The other rows
                            // keep whatever IsPrimary value they already have.
                            Wizard.WizardSource.Tables["CustomerPhone"].Rows[0]["IsPrimary"] = true;
                        }
                    }
                    else
                    {
                        if (Wizard.WizardSource.Tables["CustomerPhone"].Rows.Count > 0)
                            Wizard.WizardSource.Tables["CustomerPhone"].Rows[0]["CustomerID"] = Wizard.CustomerID;
                    }
                    Wizard.WizardSource.Tables["CustomerPhone"].AcceptChanges();
                    Wizard.WizardSource.AcceptChanges();
                }

                #endregion Customer Phone

                #region MiscFeeDetails

                // Every misc fee row gets the current time as DateAltered and the wizard's
                // transaction date as TranDate. The column is added first if the table lacks it.
                if (Wizard.WizardSource.Tables.Contains("MiscFeeDetails"))
                {
                    if (Wizard.WizardSource.Tables["MiscFeeDetails"].Columns.Contains("DateAltered"))
                    {
                    }
                    else
                    {
                        Wizard.WizardSource.Tables["MiscFeeDetails"].Columns.Add("DateAltered", typeof(System.DateTime));
                    }

                    for (int i = 0; i < Wizard.WizardSource.Tables["MiscFeeDetails"].Rows.Count; i++)
                    {
                        // This is DateTime.Now, with the time of day. The LocServices rows below
                        // get DateTime.Today, which is midnight.
                        Wizard.WizardSource.Tables["MiscFeeDetails"].Rows[i]["DateAltered"] = DateTime.Now;
                        Wizard.WizardSource.Tables["MiscFeeDetails"].Rows[i]["TranDate"] = Wizard.TranDate;
                    }
                }

                #endregion MiscFeeDetails

                #region LocServices

                // Adds each column that later code writes, each with an explicit type, before any
                // value is assigned. Columns that already exist keep their type. UtilityStatusID,
                // MiscCodeID, DepositID and DepositTypeID are not added here, so they must already
                // be in the table for the row loop to work.
                if (Wizard.WizardSource.Tables.Contains("LocServices"))
                {
                    if (Wizard.WizardSource.Tables["LocServices"].Columns.Contains("DateAltered"))
                    {
                    }
                    else
                    {
                        Wizard.WizardSource.Tables["LocServices"].Columns.Add("DateAltered", typeof(System.DateTime));
                    }

                    if (Wizard.WizardSource.Tables["LocServices"].Columns.Contains("UserAltered"))
                    {
                    }
                    else
                    {
                        Wizard.WizardSource.Tables["LocServices"].Columns.Add("UserAltered", typeof(System.Int32));
                    }

                    if (Wizard.WizardSource.Tables["LocServices"].Columns.Contains("SessionID"))
                    {
                    }
                    else
                    {
                        Wizard.WizardSource.Tables["LocServices"].Columns.Add("SessionID", typeof(System.Int32));
                    }

                    if (Wizard.WizardSource.Tables["LocServices"].Columns.Contains("CustomerID"))
                    {
                    }
                    else
                    {
                        Wizard.WizardSource.Tables["LocServices"].Columns.Add("CustomerID", typeof(System.Int32));
                    }

                    if (Wizard.WizardSource.Tables["LocServices"].Columns.Contains("LocationID"))
                    {
                    }
                    else
                    {
                        Wizard.WizardSource.Tables["LocServices"].Columns.Add("LocationID", typeof(System.Int32));
                    }

                    if (Wizard.WizardSource.Tables["LocServices"].Columns.Contains("TranDate"))
                    {
                    }
                    else
                    {
                        Wizard.WizardSource.Tables["LocServices"].Columns.Add("TranDate", typeof(System.DateTime));
                    }

                    if (Wizard.WizardSource.Tables["LocServices"].Columns.Contains("Comment"))
                    {
                    }
                    else
                    {
                        Wizard.WizardSource.Tables["LocServices"].Columns.Add("Comment", typeof(System.String));
                    }

                    if (Wizard.WizardSource.Tables["LocServices"].Columns.Contains("TransIdentifier"))
                    {
                    }
                    else
                    {
                        Wizard.WizardSource.Tables["LocServices"].Columns.Add("TransIdentifier", typeof(System.Int32));
                    }

                    if (Wizard.WizardSource.Tables["LocServices"].Columns.Contains("TranTypeID"))
                    {
                    }
                    else
                    {
                        Wizard.WizardSource.Tables["LocServices"].Columns.Add("TranTypeID", typeof(System.Int32));
                    }

                    if (Wizard.WizardSource.Tables["LocServices"].Columns.Contains("TranID"))
                    {
                    }
                    else
                    {
                        Wizard.WizardSource.Tables["LocServices"].Columns.Add("TranID", typeof(System.Int32));
                    }

                    if (Wizard.WizardSource.Tables["LocServices"].Columns.Contains("Tax"))
                    {
                    }
                    else
                    {
                        Wizard.WizardSource.Tables["LocServices"].Columns.Add("Tax", typeof(System.Int32));
                    }

                    if (Wizard.WizardSource.Tables["LocServices"].Columns.Contains("IsActive"))
                    {
                    }
                    else
                    {
                        Wizard.WizardSource.Tables["LocServices"].Columns.Add("IsActive", typeof(System.Boolean));
                    }

                    if (Wizard.WizardSource.Tables["LocServices"].Columns.Contains("DepositNo"))
                    {
                    }
                    else
                    {
                        Wizard.WizardSource.Tables["LocServices"].Columns.Add("DepositNo", typeof(System.Int32));
                    }

                    if (Wizard.WizardSource.Tables["LocServices"].Columns.Contains("UtilityID"))
                    {
                    }
                    else
                    {
                        Wizard.WizardSource.Tables["LocServices"].Columns.Add("UtilityID", typeof(System.Int32));
                    }

                    Wizard.WizardSource.Tables["LocServices"].AcceptChanges();

                    #region Setting Deposit Type ID

                    // The company's deposit setup is used to look up each selected service's
                    // deposit type by DepositID.
                    DataTable dtDeposit = new DataTable();
                    dtDeposit = RemoteObjects.Invoke<Interfaces.ICompany, DataTable>(objSetupDeposit => objSetupDeposit.ListDeposit(NORDABEXInit.CompanyID));
                    // Only rows with Selected = 1 are stamped. Unselected rows are left as they
                    // were, but they are still serialised and read by CreateTables.
                    DataRow[] drLocService = Wizard.WizardSource.Tables["LocServices"].Select("Selected = 1");
                    if (drLocService.Length > 0)
                    {
                        foreach (DataRow drow in drLocService)
                        {
                            drow["UtilityStatusID"] = intUtilitystatusID;
                            drow["DateAltered"] = DateTime.Today;
                            // Each selected row is tagged with the user, session, customer and
                            // location. TransIdentifier copies MiscCodeID, TranTypeID is 6, and
                            // UtilityID is 0.
                            drow["UserAltered"] = NORDABEXInit.UserIDNo; ;
                            drow["SessionID"] = NORDABEXInit.SessionID;
                            drow["CustomerID"] = Wizard.CustomerID;
                            drow["LocationID"] = Wizard.LocationID;
                            drow["Comment"] = "";
                            drow["TransIdentifier"] = drow["MiscCodeID"];
                            drow["TranTypeID"] = 6;
                            drow["IsActive"] = true;
                            drow["UtilityID"] = 0;
                            if (drow["DepositID"] != DBNull.Value)
                            {
                                int iDepositID = Convert.ToInt32(drow["DepositID"]);
                                int iDepositType = 0;
                                // The last matching deposit row wins. For example, DepositID 12
                                // found with DepositTypeID 3 sets DepositTypeID = 3. With no
                                // match, the row's DepositTypeID is left unchanged. Rows whose
                                // DepositID is DBNull are skipped.
                                DataRow[] drDepositType = dtDeposit.Select("DepositID = " + iDepositID);
                                if (drDepositType.Length > 0)
                                {
                                    foreach (DataRow drow1 in drDepositType)
                                    {
                                        iDepositType = Convert.ToInt32(drow1["DepositTypeID"]);
                                    }
                                    drow["DepositTypeID"] = iDepositType;
                                }
                            }
                            // Commits the table after each row, so every stamped row is Unchanged
                            // before the whole DataSet is committed.
                            Wizard.WizardSource.Tables["LocServices"].AcceptChanges();
                        }
                    }

                    #endregion Setting Deposit Type ID

                    Wizard.WizardSource.AcceptChanges();
                }

                #endregion LocServices

                // Built after the LocServices columns are ensured, because CreateTables reads
                // TranDate, DateDeposit and InstallmentCount from every LocServices row. The false
                // argument makes its CustomerID row come from Wizard.CustomerID.
                string XMLForPosting = CreateTables(false);
                dsCustomerUtility = Wizard.WizardSource;

                // Every table in the wizard's DataSet gets a UserAltered column if it lacks one,
                // and every row is set to the current user before serialisation.
                foreach (DataTable dt in dsCustomerUtility.Tables)
                {
                    if (!dt.Columns.Contains("UserAltered"))
                    {
                        dt.Columns.Add("UserAltered", typeof(int));
                    }

                    foreach (DataRow dr in dt.Rows)
                    {
                        dr["UserAltered"] = NORDABEXInit.UserIDNo;
                    }
                }

                // The whole DataSet, with all the columns added above, becomes the payload for the
                // duplicate check and for the create or edit call.
                string strCustUtility = dsCustomerUtility.GetXml();
                // Only a new customer, with ID 0, is checked for existing matches. If the user
                // answers Yes, the Search dialog lists the duplicates and Save returns false
                // without creating anything. If the user answers No, the account is created
                // anyway.
                if (intCustomerID == 0)
                {
                    DataTable dtDuplicates = RemoteObjects.Invoke<Interfaces.ICustomer, DataTable>(objCustomer => objCustomer.ListExistingCustomer(strCustUtility));
                    if (dtDuplicates != null && dtDuplicates.Rows.Count > 0)
                    {
                        string strAcctExist = Globalization.GetMessage(ClientExceptionName.AcctExist);
                        if (MessageBox.Show(this, strAcctExist, "Account Wizard", MessageBoxButtons.YesNo,
                                    MessageBoxIcon.Warning) == DialogResult.Yes)
                        {
                            using (Search oSearch = new Search())
                            {
                                oSearch.DuplicateCheck = 1;
                                // Customer type 1 labels the duplicates table
                                // "IndividualCustomer". Any other type labels it
                                // "BussinessCustomer". The Search form receives the table with
                                // that name.
                                if (Wizard.CustomerTypeID == 1)
                                {
                                    dtDuplicates.TableName = "IndividualCustomer";
                                }
                                else
                                {
                                    dtDuplicates.TableName = "BussinessCustomer";
                                }
                                oSearch.SearchExist = dtDuplicates;
                                oSearch.StartPosition = FormStartPosition.CenterParent;
                                oSearch.ShowDialog(this);

                                return false;
                            }
                        }
                        else
                        {
                            if (intCustomerID == 0 && Wizard.FormMode == (int)ControlEnumerations.FormMode.Insert)
                            {
                                strMsg = RemoteObjects.Invoke<Interfaces.ICustomer, string>(objCustomer => objCustomer.CreateAccountWizardInfo2(strCustUtility, XMLForPosting,
                                        Wizard.DepositMasters,
                                        AccessManager.User));
                            }
                        }
                    }
                    else if (intCustomerID == 0 && Wizard.FormMode == (int)ControlEnumerations.FormMode.Insert)
                    {
                        strMsg = RemoteObjects.Invoke<Interfaces.ICustomer, string>(objCustomer => objCustomer.CreateAccountWizardInfo2(strCustUtility, XMLForPosting,
                                Wizard.DepositMasters,
                                AccessManager.User));
                    }
                }
                // An edit is sent only for an existing customer (ID above 0) in Update mode. The
                // administrator flag, public flag, deposit masters and user go along with the
                // payload.
                if (intCustomerID > 0 && Wizard.FormMode == (int)ControlEnumerations.FormMode.Update)
                {
                    strMsg = RemoteObjects.Invoke<Interfaces.ICustomer, string>(objCustomer => objCustomer.EditAccountWizardInfo2(strCustUtility, XMLForPosting, NORDABEXInit.IsAdmin,
                            Wizard.IsPublic,
                            Wizard.DepositMasters, AccessManager.User));
                }

                // The reply is split on '!'. For example, "000123!4567!4568" gives account number
                // "000123" and first session ID "4567". The posting report later reads every
                // segment after the first. The account number is not trimmed here, only where it
                // is displayed.
                if (strMsg.Split('!')[0].Trim().Length > 0)
                {
                    strAccountNo = strMsg.Split('!')[0];
                }

                if (strMsg.Split('!').Length > 1)
                {
                    strPostingTotalsSessionIDs = strMsg.Split('!')[1].Trim();
                }

                blnAutoAccountNo = NORDABEXInit.AutoGenerateAccountNo;
                // Tells the user the generated number only for an insert with automatic numbering
                // and a non-empty returned number.
                if ((Wizard.FormMode == (int)ControlEnumerations.FormMode.Insert) && blnAutoAccountNo.Equals(true) && (strAccountNo.Length > 0))
                {
                    string message = Globalization.GetMessage(ClientExceptionName.AccCreatedAutoGenerateAccountNo);
                    message = CustomMessage.Get(message, strAccountNo.Trim());
                    MessageBox.Show(Wizard, message, Wizard.Text, MessageBoxButtons.OK,
                                               MessageBoxIcon.Information);
                }

                #region Service order

                // After a create, the new customer is looked up by the returned account number.
                // Its ID is pushed to both this page and the wizard, so the service order, bad
                // debts, documents, demographics, contacts and preferences use the stored ID. If
                // no row comes back, the ID stays 0.
                if (intCustomerID <= 0)
                {
                    DataTable dtCustomer = RemoteObjects.Invoke<Interfaces.ICustomer, DataTable>(c => c.FetchCustomer(strAccountNo, NORDABEXInit.CompanyID));
                    if (dtCustomer != null && dtCustomer.Rows.Count > 0)
                    {
                        intCustomerID = Convert.ToInt32(dtCustomer.Rows[0]["CustomerID"]);
                        Wizard.CustomerID = intCustomerID;
                        Wizard.AccountNo = strAccountNo;
                    }
                }

                
                if (chkServiceOrder.Checked)
                {
                    // With the work-order interface licence, the provider may be external.
                    // OpenWorkOrderUsingInterface itself falls back to the built-in editor when
                    // the provider is not managed externally.
                    if (Common.NORDABEXInit.IsLicensed(Common.NORDABEXInit.WorkOrderInterfaceLicense))
                    {
                        OpenWorkOrderUsingInterface();
                    }
                    else
                    {
                        OpenEditAWorkOrder();
                    }
                }

                #endregion Service order

                #region Payment Entry

                if (chkPayment.Checked)
                {
                    // This local variable hides the field of the same name, which is why the field
                    // is reached through "this." below.
                    string strAccountNo;
                    if ((Wizard.FormMode == (int)ControlEnumerations.FormMode.Insert) && (blnAutoAccountNo) &&
                        (!string.IsNullOrEmpty(this.strAccountNo)))
                    {
                        // Numbers are left-padded with '0' to the configured length. For example,
                        // "123" with AccountNoLength 6 becomes "000123". The server number is used
                        // only for an auto-numbered insert; otherwise the wizard's number is used.
                        strAccountNo = this.strAccountNo.Trim().PadLeft(NORDABEXInit.AccountNoLength, '0');
                    }
                    else
                    {
                        strAccountNo = Wizard.AccountNo.Trim().PadLeft(NORDABEXInit.AccountNoLength, '0');

                    }
                    string locationNo = Wizard.LocationNo;
                    // A modal wizard opens the payment window as a dialog. Otherwise the payment
                    // window opens as a page window.
                    if (this.Wizard.Modal)
                    {
                        NewPaymentController.ShowDialog(this, strAccountNo, locationNo);
                    }
                    else
                    {
                        NewPaymentController.Show(this, ShowWindowStyle.Page, strAccountNo, locationNo);

                    }
                }

                #endregion Payment Entry

                #region Posting Totals Report

                // The report needs both the checkbox and at least one session ID from the server
                // reply. With an empty reply there is nothing to report, so the step is skipped.
                if (chkPostingTotals.Checked && strPostingTotalsSessionIDs != null && strPostingTotalsSessionIDs.Trim().Length > 0)
                {
                    NordabexReportBaseForm rptPostingTotals = new NORDABEX.UMS.FWK.UI.NordabexReportBaseForm();
                    rptPostingTotals.FormID = 929;
                    rptPostingTotals.OpenForm = Application.OpenForms["CUSIMDI"];
                    rptPostingTotals.MdiParent = rptPostingTotals.OpenForm;
                    rptPostingTotals.ShowModal = true;
                    DataSet dsParentTable = new DataSet();
                    // The table is newly built, so both checks below take their first branch,
                    // giving one row with the parsed session ID. A non-numeric segment makes
                    // Int32.Parse throw, and the outer catch then reports the error and returns
                    // false.
                    DataTable dtSessionID = new DataTable("tblTranMaster");

                    if (dtSessionID.Columns.Count == 0)
                    {
                        if (!dtSessionID.Columns.Contains("SessionID"))
                            dtSessionID.Columns.Add("SessionID", typeof(System.Int32));
                    }

                    if (dtSessionID.Rows.Count == 0)
                    {
                        DataRow drSessionID = dtSessionID.NewRow();
                        drSessionID["SessionID"] = Int32.Parse(strPostingTotalsSessionIDs);
                        dtSessionID.Rows.Add(drSessionID);
                    }
                    else
                    {
                        dtSessionID.Rows[0]["SessionID"] = Int32.Parse(strPostingTotalsSessionIDs);
                    }

                    dsParentTable.Tables.Add(dtSessionID);

                    // SessionID holds the first session. SessionIDs collects every segment after
                    // the account number, so "000123!4567!4568" gives the list 4567, 4568.
                    var limits = new PostingTotalsLimitOption();
                    limits.PostingTotalsOption = PostingTotalsOption.AccountWizard;
                    limits.TransactionOption = TransactionOptions.All;
                    limits.SessionID = long.Parse(strPostingTotalsSessionIDs); ;
                    if (limits.Company == null)
                        limits.Company = new Company() { CompanyID = NORDABEXInit.CompanyID };

                    var sessions = strMsg.Split('!');
                    if (sessions.Length > 1)
                    {
                        limits.SessionIDs = new List<long>();
                        for (int i = 1; i < sessions.Length; i++)
                        {
                            limits.SessionIDs.Add(long.Parse(strMsg.Split('!')[i].Trim()));
                        }
                    }
                    ReportDocument rptDoc = new ReportDocument();
                    // A report document and its data are fetched separately. The preview opens
                    // only when both exist and the first data table has at least one row.
                    rptDoc = Utilities.GetReportDocument(33, NORDABEXInit.CompanyID, 2);
                    var rptData = RemoteObjects.Invoke<Interfaces.IReport, DataSet>(objReport => objReport.GetReportDataForPostingTotals(33, NORDABEXInit.CompanyID, Common.Utilities.ReportQueryID,
                                                      limits));
                    if (rptDoc != null && rptData != null && rptData.Tables.Count > 0 && rptData.Tables[0].Rows.Count > 0)
                    {
                        rptPostingTotals.GenerateReport(ControlEnumerations.ReportAction.Preview, rptData, rptDoc,
                                                         dsParentTable);
                    }
                }

                #endregion Posting Totals Report

                // Uses the customer ID as resolved after the create. Any rows returned open the
                // bad-debt reinstatement dialog for this customer and location.
                DataSet dsBadDebt = new DataSet();
                dsBadDebt = RemoteObjects.Invoke<Interfaces.ITransactionUtils, DataSet>(objTranUtils => objTranUtils.FetchBadDebtDetails(intCustomerID));
                if (dsBadDebt.Tables.Count > 0 && dsBadDebt.Tables[0].Rows.Count > 0)
                {
                    using (NORDABEX.UMS.Client.Forms.Customer.ReinstateBadDebts reinstateBadDebtsForm = new NORDABEX.UMS.Client.Forms.Customer.ReinstateBadDebts())
                    {
                        reinstateBadDebtsForm.BaddebtDetails = dsBadDebt;
                        reinstateBadDebtsForm.CustomerID = intCustomerID;
                        reinstateBadDebtsForm.LocationID = intLocationID;
                        // A modal wizard owns the dialog directly. A non-modal MDI child hands
                        // ownership to its MDI parent, and any other wizard owns it itself.
                        if (Wizard.Modal)
                        {
                            reinstateBadDebtsForm.ShowDialog(Wizard);
                        }
                        else if (Wizard.IsMdiChild)
                        {
                            reinstateBadDebtsForm.ShowDialog(Wizard.MdiParent);
                        }
                        else
                        {
                            reinstateBadDebtsForm.ShowDialog(Wizard);
                        }
                    }
                }

                #region Documents

                // Documents gathered during the wizard are sent only now, because their XML must
                // carry the customer ID. The first CustomerID element anywhere in each document is
                // overwritten with the ID, formatted in the invariant culture.
                var newCustomerDocuments = Wizard.NewCustomerDocuments;
                if (newCustomerDocuments.Count() > 0)
                {
                    foreach (var item in newCustomerDocuments)
                    {
                        XDocument documentModel = XDocument.Parse(item.DocumentXML);
                        documentModel.XPathSelectElement("//CustomerID").Value = intCustomerID.ToString(CultureInfo.InvariantCulture);

                        RemoteObjects.Invoke<Interfaces.ICustomer>(o => o.CreateCustomerDocument(documentModel.ToString(), item.FileContents, AccessManager.CompanyID));
                        
                    }
                }
                #endregion Documents

                #region CreateDemographicsAndVariances

                // Demographics and variances are stored against the resolved customer and location
                // IDs.
                SaveDemographics(intCustomerID, intLocationID);

                #endregion CreateDemographicsAndVariances

                // Contacts are saved next. The conservation calculation runs only when its
                // checkbox is still ticked, and it opens a modal window.
                SaveContacts(intCustomerID, intLocationID);
                if (chkCalculateConservationAllocation.Checked == true)
                    CalculateConservationAllocation(intCustomerID, intLocationID);
                #region Communication Preferences

                // Only preferences that are mandatory, selected or already stored (a non-empty
                // RowVersion) are sent. Each one is given the wizard's customer ID as PersonID. A
                // failure here shows a message and is published, but it does not fail Save.
                if (Wizard.CommunicationPreferences?.Any() == true)
                {
                    try
                    {
                        IEnumerable<CommunicationPreferenceViewModel> communicationsPreferences =
                            Wizard.CommunicationPreferences.Where(preference =>
                            (preference.IsMandatory ||
                             preference.IsSelected ||
                             (preference.RowVersion != null && preference.RowVersion.Length != 0)
                             ));

                        if (communicationsPreferences.Any())
                        {
                            var communicationPreferences = new ModelCollection<NORDABEX.UMS.Shared.Models.Common.CommunicationPreference>();

                            foreach (var communicationPreference in communicationsPreferences)
                            {
                                communicationPreference.PersonID = Wizard.CustomerID;
                                communicationPreferences.Add(communicationPreference.ToModel());
                            }

                            WcfFactoryController.Invoke<Interfaces.ICommonUtils>(c => c.SaveCommunicationPreferences(communicationPreferences, AccessManager.User, (int)CommunicationPreferenceSetupPersonType.Customer));
                        }
                    }

                    catch (Exception ex)
                    {
                        //warn the user that the communications preferences couldnt be saved
                        MessageBox.Show(Wizard, NORDABEX.UMS.Client.Utils.Globalization.GetMessage(NORDABEX.UMS.Client.Utils.Enumerations.ClientExceptionName.PersonCommunicationPreferencesNotSaved),
                                        Wizard.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        NORDABEX.UMS.ExceptionManager.Publisher.Publish(ex);
                    }
                }
                #endregion Communication Preferences

                // When permissions 40 and 41 are both at least 1, DisplayCustomerInformation
                // offers the customer panel and closes the wizard itself. Otherwise the wizard
                // closes straight away. FinishFormClosing is set before Close in both paths.
                if (AccessManager.GetPermission(40) >= 1
                    && AccessManager.GetPermission(41) >= 1)
                {
                    DisplayCustomerInformation();
                }
                else
                {
                    Wizard.FinishFormClosing = true;
                    Wizard.Close();
                }
            }
            catch (NORDABEX.UMS.ExceptionManager.FacadeException exMgr)
            {
                // The account-number-exists failure takes the customer ID and, under automatic
                // numbering, the account number from the first problem record. It shows the access
                // message, then opens the panel or closes the wizard. Control then falls through
                // to Publish, and Save still returns true.
                if (exMgr.ErrorCode == ((int)ExceptionType.AccountNoExist))
                {
                    blnAutoAccountNo = NORDABEXInit.AutoGenerateAccountNo;;
                    DataTable dt = exMgr.ProblemRecords;
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        Wizard.CustomerID = System.Convert.ToInt32(dt.Rows[0]["CustomerID"]);
                    }
                    if (blnAutoAccountNo)
                    {
                        if (dt != null && dt.Rows.Count > 0)
                        {
                            strAccountNo = dt.Rows[0]["AccountNo"].ToString();
                        }
                        if ((Wizard.FormMode == (int)ControlEnumerations.FormMode.Insert) && blnAutoAccountNo.Equals(true) && (strAccountNo.Length > 0))
                        {
                            string message = Globalization.GetMessage(ClientExceptionName.AccCreatedAutoGenerateAccountNo);
                            message = CustomMessage.Get(message, strAccountNo.Trim());
                            MessageBox.Show(Wizard, message, Wizard.Text, MessageBoxButtons.OK,
                                                       MessageBoxIcon.Information);
                        }
                    }
                    MessageBox.Show(Wizard, Globalization.GetMessage(ClientExceptionName.AccessRestricted), Wizard.Text, MessageBoxButtons.OK,
                                               MessageBoxIcon.Error);

                    if ((Wizard.CustomerID > 0) && AccessManager.GetPermission(40) >= 1
                                            && AccessManager.GetPermission(41) >= 1)
                    {
                        DisplayCustomerInformation();
                    }
                    else
                    {
                        Wizard.FinishFormClosing = true;
                        Wizard.Close();
                    }
                }
                else
                {
                    // A duplicate DepositNo from the server is pushed into the deposits page's
                    // view model, and Back is clicked for the user. _validationErrorPage is set
                    // only when DepositNo is the only offending column, so OnWizardBack then jumps
                    // straight to that page.
                    if (this.AccountWizard.DepositMasters != null && exMgr.ErrorCode == (int)ExceptionType.DuplicateValue
                        && exMgr.ListColumns != null && exMgr.ListColumns.ContainsKey("DepositNo"))
                    {
                        MessageBox.Show(Wizard, "Duplicate Deposit Number. Please change the duplicate and try again.", Wizard.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        if (exMgr.ListColumns.Keys.Count == 1)
                        {
                            _validationErrorPage = nameof(AWDeposits);
                        }
                        this.AccountWizard.Controls.OfType<AWDeposits>().First().DepositController.ViewModel.NotifyExceptions(exMgr.ListColumns);
                        this.AccountWizard.btnBack.PerformClick();
                    }
                    else
                    {
                        // Other server failures are shown through CustomMessage with the wizard's
                        // validation provider and then published. Save returns false.
                        MessageBox.Show(Wizard, Common.CustomMessage.Get(exMgr, Wizard.eprValidate, this.Wizard), Wizard.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    NORDABEX.UMS.ExceptionManager.Publisher.Publish(exMgr);
                    return false;
                }
                NORDABEX.UMS.ExceptionManager.Publisher.Publish(exMgr);
            }
            catch (Exception ex)
            {
                // Any other exception is shown as a general error and is not published. Save
                // returns false.
                MessageBox.Show(Wizard, Common.CustomMessage.Get(ex, ErrorType.NotSpecified)
                    , "Account Wizard", MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return false;
            }
            return true;
        }


        /// <summary>
        /// Nothing happens when the wizard collected no demographics. Otherwise each entry, pairing
        /// a demographic with its variance list, is saved against view models that wrap just the
        /// given IDs.
        /// </summary>
        private void SaveDemographics(int customerID, int locationID)
        {
            var personDemographics = Wizard.Demographics;
            if (personDemographics == null || personDemographics.Count == 0) return;

            var customer = new CustomerViewModel(new Customer { CustomerID = customerID });
            var location = new LocationViewModel(new Location { LocationID = locationID });
            foreach (var item in personDemographics)
            {
                SaveDemographics(customer, location, item.Key, item.Value);
            }
        }

        /// <summary>
        /// Processes one demographic and its variances according to RecordOperation. For an insert
        /// or update, the demographic is persisted first so that its returned ID is on the model
        /// before the variances reference it. For a delete, the variances go first and then the
        /// demographic. Any other operation only processes the variances against the existing
        /// model.
        /// </summary>
        private void SaveDemographics(CustomerViewModel customer, LocationViewModel location, CustomerLocationDemographicViewModel demographic, List<DemographicVarianceViewModel> variances)
        {
            if (demographic == null) throw new ArgumentNullException(nameof(demographic));
            if (variances == null) throw new ArgumentNullException(nameof(variances));
            if (customer == null) throw new ArgumentNullException(nameof(customer));
            if (location == null) throw new ArgumentNullException(nameof(location));

            // In every branch, only variances with a positive DemographicVarianceID are deleted. A
            // variance with ID 0 was never stored, so there is nothing to remove on the server.
            switch (demographic.RecordOperation)
            {
                case ControlEnumerations.FormMode.Insert:
                case ControlEnumerations.FormMode.Update:
                    demographic.Customer = customer;
                    demographic.Location = location;

                    //insert the demographic and add the ID
                    demographic.Model.CustLocDemographicID = RemoteObjects.Invoke<Interfaces.IRUBS, int>(RubsObject => RubsObject.PersistCustomerLocationDemographic(demographic.Model));

                    //Insert or update variances
                    foreach (var variance in variances.Where(o => o.RecordOperation == ControlEnumerations.FormMode.Insert || o.RecordOperation == ControlEnumerations.FormMode.Update))
                    {
                        variance.Model.CustomerLocationDemographic = demographic.Model;
                        RemoteObjects.Invoke<Interfaces.IWaterConservation, int>(WaterConservationObject => WaterConservationObject.PersistDemographicVariance(variance.Model));
                    }

                    //delete variances tagged for deletion
                    foreach (var variance in variances.Where(o => o.RecordOperation == ControlEnumerations.FormMode.Delete && o.DemographicVarianceID > 0))
                    {
                        RemoteObjects.Invoke<Interfaces.IWaterConservation>(WaterConservationObject => WaterConservationObject.DeleteDemographicVariance(variance.Model));
                    }

                    break;

                // Deleting the demographic removes all of its stored variances, whatever their own
                // RecordOperation is. The demographic record is deleted only if it was already
                // stored, meaning its ID is positive.
                case ControlEnumerations.FormMode.Delete:

                    //delete all variances
                    foreach (var variance in variances.Where(o => o.DemographicVarianceID > 0))
                    {
                        RemoteObjects.Invoke<Interfaces.IWaterConservation>(WaterConservationObject => WaterConservationObject.DeleteDemographicVariance(variance.Model));
                    }

                    //delete cust loc demo
                    if (demographic.CustLocDemographicID > 0)
                    {
                        RemoteObjects.Invoke<Interfaces.IRUBS>(RubsObject => RubsObject.DeleteCustomerLocationDemographic(demographic.Model));
                    }
                    break;

                default:

                    //Insert or update variances
                    foreach (var variance in variances.Where(o => o.RecordOperation == ControlEnumerations.FormMode.Insert || o.RecordOperation == ControlEnumerations.FormMode.Update))
                    {
                        variance.Model.CustomerLocationDemographic = demographic.Model;
                        RemoteObjects.Invoke<Interfaces.IWaterConservation, int>(WaterConservationObject => WaterConservationObject.PersistDemographicVariance(variance.Model));
                    }

                    //delete variances tagged for deletion
                    foreach (var variance in variances.Where(o => o.RecordOperation == ControlEnumerations.FormMode.Delete && o.DemographicVarianceID > 0))
                    {
                        RemoteObjects.Invoke<Interfaces.IWaterConservation>(WaterConservationObject => WaterConservationObject.DeleteDemographicVariance(variance.Model));
                    }
                    break;
            }
        }

        /// <summary>
        /// Each contact first gets the customer and location IDs through
        /// SetCustomerLocationIdsBasedOnEntity. A contact pending deletion is deleted; every other
        /// contact is sent to SaveContact, whether or not it changed.
        /// </summary>
        private void SaveContacts(int customerID, int locationID)
        {
            var personContacts = Wizard.Contacts;
            if (personContacts == null || personContacts.Count() == 0) return;

            foreach (var contact in personContacts)
            {
                contact.SetCustomerLocationIdsBasedOnEntity(customerID, locationID);

                if (contact.IsPendingDeletion)
                {
                    RemoteObjects.Invoke<Interfaces.ICommonUtils>(x => x.DeleteContact(contact.Model, AccessManager.UserIDNo));
                }
                else
                {
                    RemoteObjects.Invoke<Interfaces.ICommonUtils>(x => x.SaveContact(contact.Model, AccessManager.UserIDNo));
                }
            }

        }
        /// <summary>
        /// Shows the allocation calculation window modally, centred on this page. OwnerForm is
        /// cleared in finally even if ShowDialog throws, and the using blocks dispose both the view
        /// model and the window.
        /// </summary>
        private void CalculateConservationAllocation(Int32 customerID, Int32 locationID)
        {
            using (var oViewModel = CalculateUtilityConservationAllocationsViewModel.CreateCalculateCustomerLocation(customerID, locationID))
            using (var oWindow = new CalculateUtilityConservationAllocationsWindow())
            {
                oWindow.OwnerForm = this;
                try
                {
                    oWindow.ViewModel = oViewModel;
                    oWindow.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
                    oWindow.ShowDialog();
                }
                finally
                {
                    oWindow.OwnerForm = null;
                }
            }
        }
        /// <summary>
        /// Asks the server for the company's active work-order provider. An externally managed
        /// provider gets a client created from its ClientModule type name, plus an Account built
        /// from the wizard's location, company and customer. Any other provider uses the built-in
        /// editor.
        /// </summary>
        private void OpenWorkOrderUsingInterface()
        {
            //Open Work Order screen
            
                WorkOrderProvider<object> wos = RemoteObjects.Invoke<IWorkOrderService, WorkOrderProvider<Object>>(obj => obj.GetActiveProviderForCompany(AccessManager.CompanyID));

                if (wos.IsManagedExternally)
                {
                    var clientProvider = ExternalInterfaceFactory.CreateInterfaceFromTypeName<IWorkOrderClientProvider>(wos.ClientModule);
                    var acc = new Account()
                    {
                        Location = new Location
                        {
                            LocationID = Wizard.LocationID,
                            LocationNo = Wizard.LocationNo,
                            Company = new Company
                            {
                                CompanyID = NORDABEX.UMS.Client.Common.NORDABEXInit.CompanyID
                            }
                        },
                        Customer = new Customer
                        {
                            CustomerID = Wizard.CustomerID,
                            AccountNo = Wizard.AccountNo
                        }
                    };
                    clientProvider.AddServiceOrder(this, wos, acc);
                    
                }
                else
                {
                    OpenEditAWorkOrder();
                }
           
              
        }
        /// <summary>
        /// Always targets the CloudSoftware provider. The 'as' cast yields null when the service
        /// returns a different type, and that value is passed on to AddServiceOrder as it is.
        /// </summary>
        private void OpenEditAWorkOrder()
        {
            var provider = WcfFactoryController.Invoke<IWorkOrderService, object>(w => w.GetThisActiveProviderForCompany(AccessManager.CompanyID, (int)ServiceOrderProvider.CloudSoftware)) as WorkOrderProvider<Object>;
            var client = ServiceOrderClientManager.Instance.GetProvider(ServiceOrderProvider.CloudSoftware);
            var acc = new Account()
            {
                Location = new Location
                {
                    LocationID = Wizard.LocationID,
                    LocationNo = Wizard.LocationNo,
                    Company = new Company
                    {
                        CompanyID = NORDABEX.UMS.Client.Common.NORDABEXInit.CompanyID
                    }
                },

                Customer = new Customer
                {
                    CustomerID = Wizard.CustomerID,
                    AccountNo = Wizard.AccountNo
                }
            };
            client.AddServiceOrder(this, provider, acc);
        }

        /// <summary>
        /// Offers to show the customer. Whatever the answer, the method ends by setting
        /// FinishFormClosing and closing the wizard.
        /// </summary>
        private void DisplayCustomerInformation()
        {
            string strMsg = Globalization.GetMessage(ClientExceptionName.DispCustomerInformation);

            if (MessageBox.Show(Wizard, strMsg, "Account Wizard", MessageBoxButtons.YesNo,
                            MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // A wizard that was not opened from a CustomerControlPanel gets a new panel, shown
                // as a child of the open form named "CUSIMDI". If CreateInstance returns null,
                // nothing is shown. A wizard opened from a panel updates that panel instead and
                // sets DisplayMovedInCustomer.
                if (Wizard.FormParent == null || Wizard.FormParent.GetType() != typeof(NORDABEX.UMS.Client.Forms.Customer.CustomerControlPanel))
                {
                    NORDABEX.UMS.Client.Forms.Customer.CustomerControlPanel CCP = CustomerControlPanel.CreateInstance();
                    if (CCP != null)
                    {
                        // An auto-numbered insert passes the server's number as returned, neither
                        // trimmed nor padded. Otherwise the wizard's number is passed, trimmed and
                        // zero-padded to AccountNoLength.
                        if ((blnAutoAccountNo.Equals(true)) && (Wizard.FormMode == (int)ControlEnumerations.FormMode.Insert) &&
                            (strAccountNo.Length > 0))
                        {
                            CCP.AccountNumber = strAccountNo;
                        }
                        else
                        {
                            CCP.AccountNumber = Wizard.AccountNo.Trim().PadLeft(NORDABEXInit.AccountNoLength, '0');
                        }
                        CCP.CustomerID = Wizard.CustomerID;
                        CCP.LocationNumber = Wizard.LocationNo;
                        CCP.LocationID = Wizard.LocationID;
                        CCP.FormID = 40;
                        CCP.IsFromWizard = true;
                        CCP.StartPosition = FormStartPosition.WindowsDefaultLocation;
                        CCP.MdiParent = Application.OpenForms["CUSIMDI"];
                        CCP.Show();
                    }
                }
                else
                {
                    ((NORDABEX.UMS.Client.Forms.Customer.CustomerControlPanel)Wizard.FormParent).CustomerID = Wizard.CustomerID;
                    if ((blnAutoAccountNo.Equals(true)) && (Wizard.FormMode == (int)ControlEnumerations.FormMode.Insert) &&
                        (strAccountNo.Length > 0))
                    {
                        ((NORDABEX.UMS.Client.Forms.Customer.CustomerControlPanel)Wizard.FormParent).AccountNumber = strAccountNo;
                    }
                    else
                    {
                        ((NORDABEX.UMS.Client.Forms.Customer.CustomerControlPanel)Wizard.FormParent).AccountNumber = Wizard.AccountNo.Trim().PadLeft(NORDABEXInit.AccountNoLength, '0');
                    }
                    ((NORDABEX.UMS.Client.Forms.Customer.CustomerControlPanel)Wizard.FormParent).DisplayMovedInCustomer = true;
                }
            }

            Wizard.FinishFormClosing = true;
            Wizard.Close();
        }

        /// <summary>
        /// Builds the posting-parameter DataSet as single-row or few-row tables and returns it as
        /// XML. Each table name becomes an element name in that XML, so names such as
        /// "AditionalInfo" and "tblTranMaster" must stay exactly as written. Save passes idk =
        /// false.
        /// </summary>
        private string CreateTables(bool idk)
        {
            DataSet ds = new DataSet();
            DataTable dtCustomerID = new DataTable("CustomerID");
            dtCustomerID.Columns.Add("CustomerID", typeof(System.Int32));

            DataTable dtLocationID = new DataTable("LocationID");
            dtLocationID.Columns.Add("LocationID", typeof(System.Int32));

            DataTable dtSessionID = new DataTable("SessionID");
            dtSessionID.Columns.Add("SessionID", typeof(System.Int32));

            DataTable dtAltered = new DataTable("Altered");
            // Added without a type, so this is a string column holding the user ID as text.
            dtAltered.Columns.Add("UserAltered");

            DataTable dtTran = new DataTable("Tran");
            dtTran.Columns.Add("TranTypeID", typeof(System.String));

            DataTable dtTranDate = new DataTable("tblTranMaster");
            dtTranDate.Columns.Add("TranDateFrom", typeof(System.DateTime));
            dtTranDate.Columns.Add("TranDateThrough", typeof(System.DateTime));

            DataTable dtAction = new DataTable("Action");

            DataTable dtAdditionalInfo = new DataTable("AditionalInfo");
            dtAdditionalInfo.Columns.Add("UserAltered", typeof(System.Int32));
            dtAdditionalInfo.Columns.Add("CreateGlEntry", typeof(System.Int32));

            DataTable dtIsBillGroup = new DataTable("BillGroup");
            dtIsBillGroup.Columns.Add("IsBillGroup", typeof(System.Byte));

            DataTable dtTransType = new DataTable("TransType");
            dtTransType.Columns.Add("TransType", typeof(System.Int32));

            DataTable dtCompanyID = new DataTable("Company");
            dtCompanyID.Columns.Add("CompanyID", typeof(System.Int32));
            DataRow drCompanyID = dtCompanyID.NewRow();
            drCompanyID["CompanyID"] = NORDABEXInit.CompanyID;
            dtCompanyID.Rows.Add(drCompanyID);

            #region Get the CustomerID

            DataRow drCustomerDetails = null;
            int idd = 0;
            // The customer is fetched only when an account number is already known, for example
            // from an earlier Save attempt. The fetched ID is used only when idk is true and the
            // ID is non-zero; otherwise the wizard's customer ID goes into the row.
            if (strAccountNo != null)
            {
                drCustomerDetails =
                    RemoteObjects.Invoke<Interfaces.ICustomer, DataTable>(objCustomer => objCustomer.FetchCustomer(strAccountNo, NORDABEXInit.CompanyID)).Rows[0];
            }

            if (drCustomerDetails != null)
            {
                idd = drCustomerDetails.GetValue<int>("CustomerID");
            }

            DataRow dr1 = dtCustomerID.NewRow();
            if (idk && idd != 0)
            {
                dr1["CustomerID"] = idd;
            }
            else
            {
                dr1["CustomerID"] = Wizard.CustomerID;
            }

            #endregion Get the CustomerID

            dtCustomerID.Rows.Add(dr1);

            DataRow dr2 = dtLocationID.NewRow();
            dr2["LocationID"] = Wizard.LocationID;
            dtLocationID.Rows.Add(dr2);

            DataRow dr3 = dtSessionID.NewRow();
            // The session is always sent as 1.
            dr3["SessionID"] = 1;
            dtSessionID.Rows.Add(dr3);

            DataRow dr4 = dtAltered.NewRow();
            dr4["UserAltered"] = NORDABEXInit.UserIDNo;
            dtAltered.Rows.Add(dr4);

            DataRow dr5 = dtTran.NewRow();
            // Three rows give the charge, payment and adjustment transaction types, each stored as
            // the text of its enum value.
            dr5["TranTypeID"] = ((int)TransactionType.Charge).ToString();
            dtTran.Rows.Add(dr5);
            dr5 = dtTran.NewRow();
            dr5["TranTypeID"] = ((int)TransactionType.Payment).ToString();
            dtTran.Rows.Add(dr5);
            dr5 = dtTran.NewRow();
            dr5["TranTypeID"] = ((int)TransactionType.Adjustment).ToString();
            dtTran.Rows.Add(dr5);
            dtTran.AcceptChanges();

            #region Getting earliest Tran Date

            // TranDateFrom is the earliest date among Wizard.TranDate and every row's TranDate and
            // DateDeposit. For example, with the wizard on day 10 and a row with TranDate day 12
            // and DateDeposit day 5, it becomes day 5.
            DateTime dtTrandate1 = Wizard.TranDate;
            foreach (DataRow dr in Wizard.WizardSource.Tables["LocServices"].Rows)
            {
                DateTime dTranDate = Convert.ToDateTime(dr["TranDate"]);
                DateTime dtDepositDate = Convert.ToDateTime(dr["DateDeposit"]);
                DateTime dtEarliestDate = dTranDate > dtDepositDate ? dtDepositDate : dTranDate;
                if (dtTrandate1 > dtEarliestDate)
                {
                    dtTrandate1 = dtEarliestDate;
                }
            }

            #endregion Getting earliest Tran Date

            #region Getting latest Tran Date

            // TranDateThrough starts at Wizard.TranDate and takes the latest useful date across
            // all rows. A row with InstallmentCount above 1 contributes DateDeposit plus that many
            // months, so 3 installments from a deposit on day 1 give day 1 three months on. Other
            // rows contribute the later of TranDate and DateDeposit.
            int i1 = 1;
            DateTime dtTrandate2 = Wizard.TranDate;
            foreach (DataRow dr in Wizard.WizardSource.Tables["LocServices"].Rows)
            {
                DateTime dTranDate = Convert.ToDateTime(dr["TranDate"]);
                DateTime dtDepositDate = Convert.ToDateTime(dr["DateDeposit"]);
                i1 = Convert.ToInt32(dr["InstallmentCount"]);

                DateTime dtUsefulDate = i1 > 1 ? dtDepositDate.AddMonths(i1)
                                                : dTranDate >= dtDepositDate ? dTranDate : dtDepositDate;
                if (dtTrandate2 <= dtUsefulDate)
                {
                    dtTrandate2 = dtUsefulDate;
                }
            }

            #endregion Getting latest Tran Date

            DataRow drTranDate = dtTranDate.NewRow();
            drTranDate["TranDateFrom"] = dtTrandate1;
            drTranDate["TranDateThrough"] = dtTrandate2;
            dtTranDate.Rows.Add(drTranDate);

            dtAction.Columns.Add("ActionID", typeof(System.Int32));
            DataRow drAction = dtAction.NewRow();
            // A single action row requests the Connect service action.
            drAction[0] = (int)ServiceAction.Connect;
            dtAction.Rows.Add(drAction);

            DataRow drAdditionalInfo = dtAdditionalInfo.NewRow();
            drAdditionalInfo["UserAltered"] = NORDABEXInit.UserIDNo;
            // A GL entry is requested (1) only when the accounting interface is licensed and not
            // expired. In every other case it is 0.
            drAdditionalInfo["CreateGlEntry"] = NORDABEXInit.AccountingInterface.IsLicensed && !NORDABEXInit.AccountingInterface.IsExpired ? 1 : 0;
            dtAdditionalInfo.Rows.Add(drAdditionalInfo);

            DataRow drBillGroup = dtIsBillGroup.NewRow();
            drBillGroup["IsBillGroup"] = Wizard.IsBillGroup;
            dtIsBillGroup.Rows.Add(drBillGroup);

            DataRow drTransType = dtTransType.NewRow();
            // The transaction type filter is always sent as -1.
            drTransType["TransType"] = -1;
            dtTransType.Rows.Add(drTransType);

            ds.Tables.Add(dtCustomerID);
            ds.Tables.Add(dtLocationID);
            ds.Tables.Add(dtSessionID);
            ds.Tables.Add(dtAltered);
            ds.Tables.Add(dtTran);
            ds.Tables.Add(dtTranDate);
            ds.Tables.Add(dtAction);
            ds.Tables.Add(dtAdditionalInfo);
            ds.Tables.Add(dtIsBillGroup);
            ds.Tables.Add(dtTransType);
            ds.Tables.Add(dtCompanyID);

            return ds.GetXml();
        }

        /// <summary>
        /// Total due is the deposit masters' InitialDepositAmount sum plus the Amount sum of
        /// LocServices rows with MiscCodeID &lt;&gt; 0, plus the TotalAmount sum of matching misc
        /// fee rows. For example, deposits 100 plus services 25.50 plus fees 10 show 135.50 in the
        /// current culture's currency format. Compute returns DBNull when no rows match, and that
        /// sum is then skipped.
        /// </summary>
        private void AmountDue()
        {
            try
            {
                DataSet dsAccWiz = new DataSet();
                dsAccWiz = Wizard.WizardSource;
                decimal decAmount = 0.00M;
                decimal decSizeDeposits = 0.00M;
                decimal decTaxDetails = 0.00M;
                if (this.AccountWizard.DepositMasters != null)
                {
                    decSizeDeposits += this.AccountWizard.DepositMasters.Sum(p=>p.InitialDepositAmount);
                }
                object objAmount = dsAccWiz.Tables["LocServices"].Compute("SUM (Amount)",
                                                                                                 "MiscCodeID <> 0");
                if (objAmount != DBNull.Value)
                {
                    decAmount = Convert.ToDecimal(objAmount);
                }
                if (dsAccWiz.Tables.Contains("MiscFeeDetails"))
                {
                    object objMisc = dsAccWiz.Tables["MiscFeeDetails"].Compute("SUM (TotalAmount)", "MiscCodeID <> 0");
                    if (objMisc != DBNull.Value)
                    {
                        decAmount = decAmount + Convert.ToDecimal(objMisc);
                    }
                    object objTax = dsAccWiz.Tables["MiscFeeDetails"].Compute("SUM (Tax)", "MiscCodeID <> 0");
                    if (objTax != DBNull.Value)
                    {
                        decTaxDetails = decTaxDetails + Convert.ToDecimal(objTax);
                    }
                }

                decimal decTotalAmount = 0.00M;
                decTotalAmount = decSizeDeposits + decAmount;
                // A positive total ticks payment and enables it only with permission 157 above 1,
                // and it ticks, enables and shows posting totals. A total of zero or less unticks,
                // disables and hides both options.
                if (decTotalAmount > 0.00M)
                {
                    chkPayment.Checked = AccessManager.GetPermission(157) > 1;
                    chkPayment.Enabled = (AccessManager.GetPermission(157) > 1);
                    chkPostingTotals.Checked = true;
                    chkPostingTotals.Enabled = true;
                    chkPostingTotals.Visible = true;
                }
                else
                {
                    chkPayment.Checked = false;
                    chkPayment.Enabled = false;
                    chkPostingTotals.Checked = false;
                    chkPostingTotals.Enabled = false;
                    chkPostingTotals.Visible = false;
                }
                ltgAmountDue.TextBoxText = decTotalAmount.ToString("c");
            }
            catch (Exception ex)
            {
                // A calculation error shows only its message and leaves the checkboxes as they
                // were. Tab stop and focus are still applied afterwards.
                MessageBox.Show(ex.Message);
            }
            this.TabStop = true;
            chkServiceOrder.Focus();
        }


        /// <summary>
        /// Clears the amount shown before data loads. AmountDue fills it again on activation.
        /// </summary>
        public override bool PreLoadData()
        {
            ltgAmountDue.TextBoxText = "";
            return true;
        }

        /// <summary>
        /// Second name for the same host, used by the deposit-related code.
        /// </summary>
        private AccWizPage AccountWizard
        {
            get
            {
                return this.Wizard;
            }
        }

        /// <summary>
        /// A pending validation page is returned once and then cleared. For example, after a
        /// duplicate deposit, Back goes to AWDeposits, and later Back presses follow the base
        /// behaviour again.
        /// </summary>
        protected internal override string OnWizardBack()
        {
            string page = _validationErrorPage;
            if (!string.IsNullOrEmpty(page))
            {
                this._validationErrorPage = null;
                return page;
            }
            return base.OnWizardBack();
        }
    }
}
