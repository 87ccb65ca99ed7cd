/*
 * Serves as the first page of an account wizard, where the user picks a location by typing its
 * number or through a lookup search, and the page loads that location's address and ownership
 * details into the shared Wizard object. Typing only raises a change flag; leaving the field runs
 * PopulateLocationInfo, which queries remote services, builds the address text and, when the
 * location differs from the wizard's current one, resets the wizard first. OnSetActive refuses
 * entry while today lies outside the company's posting date range. OnWizardNext stays on this page
 * for unknown or inactive locations, and otherwise copies the location table into the wizard's
 * DataSet once.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Client.Properties;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.Button;
using NORDABEX.UMS.FWK.UI.Label;
using NORDABEX.UMS.Shared.Models.Search.CustomerLocation;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.SDK.Client;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.Forms.Wizards.AccountWizard
{
    using Common = NORDABEX.UMS.Client.Common;
    using Customer = NORDABEX.UMS.Shared.Models.Customer;
    public class AWWelcome : WizardPage
    {
        #region Declaration
        private NordabexLblStrTxtGrp ltgLocationNo;
        private NordabexButtonBase btnLocationLookUp;
        private NordabexLblStrTxtGrp ltgLocationAddress;
        /// <summary>
        /// Holds the last location query result; it starts as an empty table so OnWizardNext can
        /// call AcceptChanges and Copy on it even before any lookup has run.
        /// </summary>
        private DataTable dtbLocInfo = new DataTable();
        private NordabexLabel lblAccWizInfo;
        private IContainer components;
        /// <summary>
        /// Written by the lookup button and by PopulateLocationInfo, and set back to 0 when a typed
        /// number matches nothing; the LocationID property reads it, so OnWizardNext checks
        /// whichever location was chosen last.
        /// </summary>
        private int intLocationId;
        private int intCustomerId;
        /// <summary>
        /// Raised by every text change and cleared only after PopulateLocationInfo returns without
        /// throwing, so leaving the field without edits skips the remote query, while a failed
        /// query is retried on the next leave.
        /// </summary>
        bool blnLocationNoChanged = false;
        /// <summary>
        /// Refreshed from NORDABEXInit.CompanyID on every leave, before the change check, and
        /// passed to ListLocationInfo.
        /// </summary>
        int intCompanyID;
        #endregion

        private NordabexLabel lblAccWizInfoCust;
        private NordabexLabel lblAccWizInfoProcess;
        private NordabexLabel lblWelcome;

        #region Constructor
        public AWWelcome()
        {
            InitializeComponent();
        }
        #endregion

        #region IDisposable
        /// <summary>
        /// Disposes the designer container, which the four labels were constructed with, and then
        /// lets the base class release everything else.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Methods
        /// <summary>
        /// Lays out the editable location number field with the small lookup button beside it, the
        /// disabled address field below them, and the static welcome text; the number field's Leave
        /// and TextBoxTextChanged events drive the whole lookup flow.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ltgLocationAddress = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.btnLocationLookUp = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.ltgLocationNo = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.lblWelcome = new NordabexLabel(this.components);
            this.lblAccWizInfo = new NordabexLabel(this.components);
            this.lblAccWizInfoCust = new NordabexLabel(this.components);
            this.lblAccWizInfoProcess = new NordabexLabel(this.components);
            this.SuspendLayout();
            // 
            // ltgLocationAddress
            // 
            this.ltgLocationAddress.Expression = "";
            this.ltgLocationAddress.IsMandatory = false;
            this.ltgLocationAddress.IsRequired = false;
            this.ltgLocationAddress.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp.LabelAlignment.Left;
            this.ltgLocationAddress.LabelTabIndex = 0;
            this.ltgLocationAddress.LabelText = "Location Address";
            this.ltgLocationAddress.LabelWidth = 92;
            this.ltgLocationAddress.Length = 0;
            this.ltgLocationAddress.Location = new System.Drawing.Point(8, 240);
            this.ltgLocationAddress.Name = "ltgLocationAddress";
            this.ltgLocationAddress.Size = new System.Drawing.Size(400, 36);
            this.ltgLocationAddress.TabIndex = 30;
            this.ltgLocationAddress.TabStop = false;
            this.ltgLocationAddress.Tag = "ltgLocationAddress";
            this.ltgLocationAddress.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgLocationAddress.TextBoxCausesValidation = true;
            this.ltgLocationAddress.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgLocationAddress.TextBoxEnabled = false;
            this.ltgLocationAddress.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgLocationAddress.TextBoxHeight = 20;
            this.ltgLocationAddress.TextBoxMaxLength = 32767;
            this.ltgLocationAddress.TextBoxMultiline = false;
            this.ltgLocationAddress.TextBoxPasswordChar = '\0';
            this.ltgLocationAddress.TextBoxReadOnly = false;
            this.ltgLocationAddress.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgLocationAddress.TextBoxTabIndex = 2;
            this.ltgLocationAddress.TextBoxText = "";
            this.ltgLocationAddress.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgLocationAddress.TextBoxWidth = 400;
            this.ltgLocationAddress.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.Custom;
            this.ltgLocationAddress.ViewEnabled = false;
            // 
            // btnLocationLookUp
            // 
            this.btnLocationLookUp.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnLocationLookUp.Image = null;
            this.btnLocationLookUp.Location = new System.Drawing.Point(272, 208);
            this.btnLocationLookUp.Name = "btnLocationLookUp";
            this.btnLocationLookUp.SelectNextWhenDisabled = true;
            this.btnLocationLookUp.Size = new System.Drawing.Size(20, 20);
            this.btnLocationLookUp.TabIndex = 20;
            this.btnLocationLookUp.Tag = "btnLookUp";
            this.btnLocationLookUp.Text = "...";
            this.btnLocationLookUp.Click += new System.EventHandler(this.btnLocationLookUp_Click);
            // 
            // ltgLocationNo
            // 
            this.ltgLocationNo.Expression = "";
            this.ltgLocationNo.IsMandatory = true;
            this.ltgLocationNo.IsRequired = false;
            this.ltgLocationNo.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp.LabelAlignment.Left;
            this.ltgLocationNo.LabelTabIndex = 0;
            this.ltgLocationNo.LabelText = "Location No";
            this.ltgLocationNo.LabelWidth = 65;
            this.ltgLocationNo.Length = 0;
            this.ltgLocationNo.Location = new System.Drawing.Point(8, 192);
            this.ltgLocationNo.Name = "ltgLocationNo";
            this.ltgLocationNo.Size = new System.Drawing.Size(256, 36);
            this.ltgLocationNo.TabIndex = 10;
            this.ltgLocationNo.Tag = "ltgLocationNo";
            this.ltgLocationNo.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgLocationNo.TextBoxCausesValidation = true;
            this.ltgLocationNo.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgLocationNo.TextBoxEnabled = true;
            this.ltgLocationNo.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgLocationNo.TextBoxHeight = 20;
            this.ltgLocationNo.TextBoxMaxLength = 32767;
            this.ltgLocationNo.TextBoxMultiline = false;
            this.ltgLocationNo.TextBoxPasswordChar = '\0';
            this.ltgLocationNo.TextBoxReadOnly = false;
            this.ltgLocationNo.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgLocationNo.TextBoxTabIndex = 2;
            this.ltgLocationNo.TextBoxText = "";
            this.ltgLocationNo.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgLocationNo.TextBoxWidth = 256;
            this.ltgLocationNo.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.Custom;
            this.ltgLocationNo.ViewEnabled = false;
            this.ltgLocationNo.Leave += new System.EventHandler(this.ltgLocationNo_Leave);
            this.ltgLocationNo.TextBoxTextChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.TextBoxTextChangedHandler(this.ltgLocationNo_TextBoxTextChanged);
            // 
            // lblWelcome
            // 
            this.lblWelcome.AutoSize = true;
            this.lblWelcome.BackColor = System.Drawing.Color.White;
            this.lblWelcome.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblWelcome.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblWelcome.IsValueFromResource = true;
            this.lblWelcome.Location = new System.Drawing.Point(10, 18);
            this.lblWelcome.Name = "lblWelcome";
            this.lblWelcome.Size = new System.Drawing.Size(0, 23);
            this.lblWelcome.TabIndex = 0;

            this.lblAccWizInfo.AutoSize = true;
            this.lblAccWizInfo.BackColor = System.Drawing.Color.White;
            this.lblAccWizInfo.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblAccWizInfo.IsValueFromResource = true;
            this.lblAccWizInfo.Location = new System.Drawing.Point(8, 96);
            this.lblAccWizInfo.Name = "lblAccWizInfo";
            this.lblAccWizInfo.Size = new System.Drawing.Size(419, 18);
            this.lblAccWizInfo.TabIndex = 40;
            this.lblAccWizInfo.Tag = "lblAccWizInfo";
            this.lblAccWizInfo.Text = "This wizard will guide you through the required and optional customer ";

            this.lblAccWizInfoCust.AutoSize = true;
            this.lblAccWizInfoCust.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblAccWizInfoCust.IsValueFromResource = true;
            this.lblAccWizInfoCust.Location = new System.Drawing.Point(8, 112);
            this.lblAccWizInfoCust.Name = "lblAccWizInfoCust";
            this.lblAccWizInfoCust.Size = new System.Drawing.Size(312, 18);
            this.lblAccWizInfoCust.TabIndex = 40;
            this.lblAccWizInfoCust.Tag = "lblAccWizInfoCust";
            this.lblAccWizInfoCust.Text = "information necessary for creating a UMS Customer";

            this.lblAccWizInfoProcess.AutoSize = true;
            this.lblAccWizInfoProcess.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblAccWizInfoProcess.IsValueFromResource = true;
            this.lblAccWizInfoProcess.Location = new System.Drawing.Point(8, 152);
            this.lblAccWizInfoProcess.Name = "lblAccWizInfoProcess";
            this.lblAccWizInfoProcess.Size = new System.Drawing.Size(255, 18);
            this.lblAccWizInfoProcess.TabIndex = 40;
            this.lblAccWizInfoProcess.Tag = "lblAccWizInfoProcess";
            this.lblAccWizInfoProcess.Text = "To begin the process click the next button.";
            // 
            // AWWelcome
            // 
            this.Controls.Add(this.lblWelcome);
            this.Controls.Add(this.ltgLocationAddress);
            this.Controls.Add(this.btnLocationLookUp);
            this.Controls.Add(this.ltgLocationNo);
            this.Controls.Add(this.lblAccWizInfo);
            this.Controls.Add(this.lblAccWizInfoCust);
            this.Controls.Add(this.lblAccWizInfoProcess);
            this.Name = "AWWelcome";
            this.TabIndex = 0;
            this.ResumeLayout(false);
        }

        #endregion

        #region Properties
        public override string PageTitle
        {
            get
            {
                return "Welcome to the Account Wizard";
            }
        }

        public override string PageCheckListTitle
        {
            get
            {
                return "Welcome";
            }
        }

        #endregion

        #region Override
        #region WizardPage Overrides
        /// <summary>
        /// Does its work only when base activation succeeds: it shows just the Next button, hides
        /// the parent wizard's title for this page, and applies upper-case input if that is
        /// configured.
        /// </summary>
        public override bool OnSetActive()
        {
            if (base.OnSetActive())
            {
                Wizard.SetWizardButtons(WizardButton.Next);

                AccWizPage parentWizard = Wizard as AccWizPage;
                if (parentWizard != null)
                {
                    parentWizard.SetTitleVisibility(false);
                }

                DisplayTextInUpperCase();

                // Fetches the current company; the bounds of the posting range are read from the
                // first row of its Company table.
                DataSet dsCompany = RemoteObjects.Invoke((ICompany objCompany) =>
                {
                    return objCompany.FetchCompany(NORDABEXInit.CompanyID);
                });

                DateTime dteStartDate = (DateTime)dsCompany.Tables["Company"].Rows[0]["DateRangeInitial"];
                DateTime dteEndDate = (DateTime)dsCompany.Tables["Company"].Rows[0]["DateRangeFinal"];
                DateTime today = DateTime.Today;
                // Both bounds are inclusive, because only a day strictly before the start or
                // strictly after the end fails.
                if (today < dteStartDate || today > dteEndDate)
                {
                    //Call the shown event for WizardForm and close there.
                    MessageBox.Show(this, "The current date is not within the company's posting date range " +
                        "and the posting date range must be modified to include the current date prior to using the account wizard.",
                        "Account Wizard", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    // FinishFormClosing is set before the close is queued on the wizard's Shown
                    // event, and returning false reports this activation as failed.
                    Wizard.FinishFormClosing = true;
                    Wizard.Shown += (s, e) => Wizard.Close();
                    return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Restores the title hidden by OnSetActive, but only when the base class lets the page be
        /// left.
        /// </summary>
        protected internal override bool OnKillActive()
        {
            bool blnKillActive = base.OnKillActive();
            if (blnKillActive)
            {
                AccWizPage parentWizard = Wizard as AccWizPage;
                if (parentWizard != null)
                {
                    parentWizard.SetTitleVisibility(true);
                }
            }
            return blnKillActive;
        }
        #endregion
        #endregion

        #region Properties
        /// <summary>
        /// Shares its backing field with PopulateLocationInfo and the lookup handler, so callers
        /// see the location set by either path.
        /// </summary>
        public int LocationID
        {
            get { return intLocationId; }
            set { intLocationId = value; }
        }

        public int CustomerID
        {
            get { return intCustomerId; }
            set { intCustomerId = value; }
        }
        #endregion

        #region Events

        /// <summary>
        /// Opens a location search seeded with the trimmed current number, or with an empty string;
        /// when nothing is picked the page stays unchanged, and any error appears in a message box.
        /// </summary>
        private void btnLocationLookUp_Click(object sender, EventArgs e)
        {
            try
            {
                CustomerLocationResult customerLocationResult = Common.Utilities.SearchCustomerLocation(Shared.Models.Search.SearchType.Location, 
                    !string.IsNullOrEmpty(ltgLocationNo.TextBoxText) ? ltgLocationNo.TextBoxText.Trim() : string.Empty, 
                    FindForm());
                if (customerLocationResult != null)
                {
                    ltgLocationNo.TextBoxText = customerLocationResult.LocationNo;
                    LocationID = customerLocationResult.LocationID;
                    // Calls the leave handler directly so the address and wizard fields load
                    // without the user leaving the number field.
                    ltgLocationNo_Leave(ltgLocationNo, EventArgs.Empty);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex),
                        this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private bool CheckServiceAtLocation()
        {
            try
            {
                DataTable dtbService = new DataTable();
                dtbService = RemoteObjects.Invoke((ILocation objLocation) =>
                {
                    return objLocation.ListServiceLocation(intLocationId);
                });
                if (dtbService.Rows.Count == 0)
                {
                    ltgLocationAddress.TextBoxText = "";
                    ltgLocationNo.TextBoxText = "";
                    MessageBox.Show(this, "The selected location does not have any service, please select a location that has service", "Account Wizard", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
            }
            catch (NORDABEX.UMS.ExceptionManager.FacadeException exception)
            {
                MessageBox.Show(this, exception.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception exception)
            {
                MessageBox.Show(this, CustomMessage.Get(exception),
                       this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return true;
        }

        private void ltgLocationNo_TextBoxTextChanged()
        {
            blnLocationNoChanged = true;
        }

        /// <summary>
        /// Errors from the remote calls are shown here rather than passed on, which leaves the
        /// change flag set for a later retry.
        /// </summary>
        private void ltgLocationNo_Leave(object sender, EventArgs e)
        {
            try
            {
                intCompanyID = NORDABEXInit.CompanyID;

                if (!blnLocationNoChanged)
                    return;
                PopulateLocationInfo();
                blnLocationNoChanged = false;
            }
            catch (NORDABEX.UMS.ExceptionManager.FacadeException exception)
            {
                MessageBox.Show(this, exception.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception exception)
            {
                MessageBox.Show(this, CustomMessage.Get(exception),
                       this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// PopulateLocationInfo
        /// </summary>
        private void PopulateLocationInfo()
        {
            // Does nothing for a blank or whitespace number; otherwise the untrimmed text goes to
            // ListLocationInfo together with the cached company ID.
            DataTable dtbLocationBasicInfo = null;
            if (ltgLocationNo.TextBoxText.Trim().Length > 0)
            {
                dtbLocInfo = RemoteObjects.Invoke((ICustomer objCustomer) =>
                {
                    return objCustomer.ListLocationInfo(ltgLocationNo.TextBoxText, intCompanyID);
                });
                if (dtbLocInfo != null)
                {
                    if (dtbLocInfo.Rows.Count > 0)
                    {
                        // Only the first row is used; when it names a location other than the one
                        // the wizard holds, ClearDetails resets the wizard before the new values
                        // are written below.
                        intLocationId = Convert.ToInt32(dtbLocInfo.Rows[0]["LocationID"]);
                        if (Wizard.LocationID != intLocationId)
                        {
                            ClearDetails();
                        }
                        // LocAddress is added on demand so that FormatLocationAddress has a column
                        // to write into; AcceptChanges then marks the row unchanged before the
                        // table is shown and later copied.
                        if (!dtbLocInfo.Columns.Contains("LocAddress"))
                        {
                            dtbLocInfo.Columns.Add("LocAddress");
                        }
                        FormatLocationAddress(dtbLocInfo.Rows[0]);
                        dtbLocInfo.AcceptChanges();
                        ltgLocationAddress.TextBoxText = dtbLocInfo.Rows[0]["LocAddress"].ToString();
                        // The wizard's ID, number and property are all taken from the same first
                        // row.
                        Wizard.LocationID = (int)dtbLocInfo.Rows[0]["LocationID"];
                        Wizard.LocationNo = dtbLocInfo.Rows[0]["LocationNo"].ToString();
                        Wizard.PropertyID = dtbLocInfo.Rows[0].GetValue<int>("PropertyID");

                        //#97180 fixed null reference exception caused by GetLocationBasicInfo response carrying no records
                        ltgLocationNo.TextBoxText = Wizard.LocationNo;
                        // Fetches owner details for the chosen location; an empty answer raises an
                        // exception carrying a resource message, which the leave handler then
                        // shows.
                        dtbLocationBasicInfo = RemoteObjects.Invoke<ILocationUtils, DataTable>(objLocation => objLocation.GetLocationBasicInfo(Wizard.LocationID));
                        if(dtbLocationBasicInfo == null || dtbLocationBasicInfo.Rows.Count == 0)
                        {
                            throw new Exception(Resources.LocationInfoIndeterminate);
                        }
                        DataRow dtRow = dtbLocationBasicInfo.Rows[0];
                        // The bill group owner and the location owner both come from the first
                        // basic-info row.
                        Wizard.BillGroupOwner = new Customer
                        {
                            CustomerID = dtRow.GetValue<int>("BillGroupOwnerID"),
                            CustomerName = dtRow.GetValue<string>("BillGroupOwnerName")
                        };
                        Wizard.LocationOwnerID = dtRow.GetValue<int>("LocationOwnerID");

                        // Any CustInfoData table left from an earlier pass is removed, so it does
                        // not carry over to the newly loaded location.
                        if (Wizard.WizardSource.Tables.Contains("CustInfoData"))
                        {
                            Wizard.WizardSource.Tables.Remove("CustInfoData");
                        }
                    }
                    else
                    {
                        // When nothing matches, the ID is zeroed, a message is shown and both
                        // fields are cleared; the wizard's own location values stay as they were.
                        intLocationId = 0;
                        MessageBox.Show(this, Globalization.GetMessage(NORDABEX.UMS.Client.Utils.Enumerations.ClientExceptionName.LocationIDCheck), "Account Wizard", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        ltgLocationAddress.TextBoxText = "";
                        ltgLocationNo.TextBoxText = "";
                    }
                }
            }
        }

        /// <summary>
        /// FormatLocationAddress
        /// </summary>
        private void FormatLocationAddress(DataRow drAddress)
        {
            // Builds the text in the order number, name, suffix, building, unit, putting a space
            // before the name and suffix only when text already exists; for example, StreetNo 12,
            // StreetName Oak, StreetSuffix St, no BuildingNo column and UnitNo 4 give "12 Oak St
            // UNIT 4".
            StringBuilder strAddress = new StringBuilder();
            if (drAddress["StreetNo"] != null && drAddress["StreetNo"].ToString().Length > 0)
            {
                strAddress.Append(drAddress["StreetNo"]);
            }
            if (!string.IsNullOrWhiteSpace(strAddress.ToString()))
            {
                strAddress.Append(" ");
            }
            strAddress.Append(drAddress["StreetName"]);
            if (drAddress["StreetSuffix"] != null && drAddress["StreetSuffix"].ToString().Length > 0)
            {
                if(!string.IsNullOrWhiteSpace(strAddress.ToString()))
                {
                    strAddress.Append(" ");
                }
                strAddress.Append(drAddress["StreetSuffix"]);
            }
            // BuildingNo and UnitNo are optional columns, so each is first checked for presence
            // and then for non-blank text.
            if (drAddress.Table.Columns.Contains("BuildingNo")
                && drAddress["BuildingNo"] != null && drAddress["BuildingNo"].ToString().Trim().Length > 0)
            {
                strAddress.Append(" BLDG " + drAddress["BuildingNo"]?.ToString());
            }
            if (drAddress.Table.Columns.Contains("UnitNo")
                && drAddress["UnitNo"] != null && drAddress["UnitNo"].ToString().Trim().Length > 0)
            {
                strAddress.Append(" UNIT " + drAddress["UnitNo"]?.ToString());
            }
            drAddress["LocAddress"] = strAddress;
        }

        /// <summary>
        /// Rechecks the location on the server each time Next is pressed, returning the page's own
        /// name in place of the base result when the location is unknown or inactive.
        /// </summary>
        public override string OnWizardNext()
        {

            var locationBasicInfo = RemoteObjects.Invoke<ILocationUtils, DataTable>(objLocation => objLocation.GetLocationBasicInfo(LocationID));

            if (locationBasicInfo == null || locationBasicInfo.Rows.Count == 0)
                return nameof(AWWelcome);

            var locationIsActive = locationBasicInfo.Rows[0].GetValue<bool>("IsActive");

            if (locationIsActive.Equals(false))
            {
                MessageBox.Show(this, Globalization.GetMessage(NORDABEX.UMS.Client.Utils.Enumerations.ClientExceptionName.SearchInactiveLocationError),
                    this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return nameof(AWWelcome);
            }

            // A copy is added only when the DataSet has no LocationInfo table yet; copying matters
            // because a DataTable can belong to only one DataSet, and the page keeps its own
            // table.
            if (!Wizard.WizardSource.Tables.Contains("LocationInfo"))
            {
                dtbLocInfo.AcceptChanges();
                Wizard.WizardSource.Tables.Add(dtbLocInfo.Copy());
                Wizard.WizardSource.AcceptChanges();
            }

            return base.OnWizardNext();
        }

        /// <summary>
        /// Acts only when the global upper-case setting is on, casting each group's inner control
        /// to TextBox to set its casing.
        /// </summary>
        private void DisplayTextInUpperCase()
        {
            if (NORDABEXInit.IsTextUpperCase)
            {
                ((TextBox)ltgLocationNo.NordabexTextBox).CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
                ((TextBox)this.ltgLocationAddress.NordabexTextBox).CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            }
        }

        /// <summary>
        /// Sets the number field's maximum length from configuration and clears both fields; it
        /// returns false only when an exception is caught and shown.
        /// </summary>
        public override bool PreLoadData()
        {
            try
            {
                ltgLocationNo.TextBoxMaxLength = NORDABEXInit.LocationNoLength;
                if (dtbLocInfo != null)
                {
                    ltgLocationNo.TextBoxText = "";
                    ltgLocationAddress.TextBoxText = "";
                }

                // When the wizard already carries a location number, it is loaded through the
                // leave handler and the number field, address field and lookup button are locked
                // so it can't be changed.
                if (!string.IsNullOrEmpty(Wizard.LocationNo))
                {
                    ltgLocationNo.TextBoxText = Wizard.LocationNo;
                    ltgLocationNo_Leave(ltgLocationNo, EventArgs.Empty);
                    ltgLocationNo.EnableControl(false);
                    ltgLocationAddress.EnableControl(false);
                    btnLocationLookUp.Enabled = false;
                }

                return true;
            }
            catch (NORDABEX.UMS.ExceptionManager.FacadeException exception)
            {
                MessageBox.Show(this, exception.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (Exception exception)
            {
                MessageBox.Show(this, CustomMessage.Get(exception),
                       this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Acts only when the wizard DataSet already holds tables: it zeroes the wizard's customer
        /// and location and reruns the wizard's PreLoadData, after which PopulateLocationInfo
        /// writes the new location back; any error is shown in a plain message box.
        /// </summary>
        private void ClearDetails()
        {
            try
            {
                //If WizardSource holds tables clear details in wizard form
                if (Wizard.WizardSource != null && Wizard.WizardSource.Tables.Count > 0)
                {
                    Wizard.CustomerID = 0;
                    Wizard.LocationID = 0;
                    Wizard.PreLoadData();
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message);
            }
        }
        #endregion

    }
}
