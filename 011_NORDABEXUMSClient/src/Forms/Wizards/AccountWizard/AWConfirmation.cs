/*
 * Builds a read-only text summary of a new account and prints it as a report, working from the
 * wizard's shared DataSet (WizardSource). Each time the page becomes active, FormatCustomerInfo
 * rebuilds the summary from that DataSet, plus several remote lookups, into the multiline box. The
 * confirmation checkbox decides which wizard buttons are enabled, and a click on it can first
 * offer to remove a bill-group association. Finish is relabelled as print: OnWizardFinish copies
 * the DataSet, adds decrypted and derived columns and a meter table, and passes the copy to a
 * report form whose SetParameters callback fills in the communication-preferences parameter. The
 * _isPrintingReport flag is set by Finish and cleared by Back/Next, and it decides whether leaving
 * the page restores the Finish button.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using Nordabex.Ums.Security.Cryptography;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Properties;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels.Rubs;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.CheckBox;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Deposits;
using NORDABEX.UMS.Shared.Models.Reports;
using NORDABEX.UMS.Shared.Models.Transactions;
using NORDABEX.UMS.FWK.UI.Label;
using NORDABEX.UMS.FWK.UI.TextBox;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;

namespace NORDABEX.UMS.Client.Forms.Wizards.AccountWizard
{
    using Common = NORDABEX.UMS.Client.Common;
    using Customer = NORDABEX.UMS.Shared.Models.Customer;
    /// <summary>
    /// Wizard page hosted by an AccWizPage; every member that touches Wizard assumes the host
    /// really is one.
    /// </summary>
    public class AWConfirmation : WizardPage
    {
        #region Private Data Members

        /// <summary>
        /// Decrypts the byte[] columns PersonDLNo, PersonSSN and BusinessTaxNo; the same instance
        /// serves both the on-screen summary and the print copy.
        /// </summary>
        private TripleDesCryptography objTripleEncrypt = new TripleDesCryptography();
        /// <summary>
        /// Created on the first print and reused afterwards, so the SetParameters handler is
        /// attached only once.
        /// </summary>
        private NordabexReportBaseForm objReportBase;
        /// <summary>
        /// True from OnWizardFinish until the next Back or Next; while it is true, OnKillActive
        /// leaves the Finish button as it is.
        /// </summary>
        private bool _isPrintingReport = false;
        /// <summary>
        /// Report loaded by the most recent print; ObjReportBaseSetParameters reads it, and it
        /// stays null until the first print.
        /// </summary>
        private ReportDocument _reportDocument;

        #endregion
        #region Controls

        /// <summary>
        /// Gate for the Finish button; only its Click event is wired, so setting Checked in code
        /// does not run the bill-group prompt.
        /// </summary>
        private NordabexCheckBox chkConfirmation;
        /// <summary>
        /// Multiline, read-only box with a vertical scroll bar that shows the text built by
        /// FormatCustomerInfo.
        /// </summary>
        private NordabexLblStrTxtGrp ltgConfirmationBox;
        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnPrint;
        private System.ComponentModel.IContainer components;

        #endregion

        public AWConfirmation()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Designer layout: the summary box at the top, the checkbox below it, and a print button
        /// that starts hidden and has no handler attached.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ltgConfirmationBox = new NordabexLblStrTxtGrp();
            this.chkConfirmation = new NordabexCheckBox(this.components);
            this.btnPrint = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.SuspendLayout();
            // 
            // ltgConfirmationBox
            // 
            this.ltgConfirmationBox.Expression = "";
            this.ltgConfirmationBox.IsMandatory = false;
            this.ltgConfirmationBox.IsRequired = false;
            this.ltgConfirmationBox.LabelAlign = NordabexLblStrTxtGrp.LabelAlignment.Top;
            this.ltgConfirmationBox.LabelTabIndex = 0;
            this.ltgConfirmationBox.LabelText = "";
            this.ltgConfirmationBox.LabelWidth = 0;
            this.ltgConfirmationBox.Length = 0;
            this.ltgConfirmationBox.Location = new System.Drawing.Point(8, 8);
            this.ltgConfirmationBox.Name = "ltgConfirmationBox";
            this.ltgConfirmationBox.Size = new System.Drawing.Size(560, 280);
            this.ltgConfirmationBox.TabIndex = 10;
            this.ltgConfirmationBox.Tag = "ltgConfirmationBox";
            this.ltgConfirmationBox.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgConfirmationBox.TextBoxCausesValidation = true;
            this.ltgConfirmationBox.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgConfirmationBox.TextBoxEnabled = true;
            this.ltgConfirmationBox.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgConfirmationBox.TextBoxHeight = 265;
            this.ltgConfirmationBox.TextBoxMaxLength = 32767;
            this.ltgConfirmationBox.TextBoxMultiline = true;
            this.ltgConfirmationBox.TextBoxPasswordChar = '\0';
            this.ltgConfirmationBox.TextBoxReadOnly = true;
            this.ltgConfirmationBox.TextBoxScrollBar = System.Windows.Forms.ScrollBars.Vertical;
            this.ltgConfirmationBox.TextBoxTabIndex = 2;
            this.ltgConfirmationBox.TextBoxText = "";
            this.ltgConfirmationBox.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgConfirmationBox.TextBoxWidth = 540;
            this.ltgConfirmationBox.Type = StringValidationExpression.None;
            this.ltgConfirmationBox.ViewEnabled = false;
            // 
            // chkConfirmation
            // 
            this.chkConfirmation.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkConfirmation.Location = new System.Drawing.Point(8, 296);
            this.chkConfirmation.Name = "chkConfirmation";
            this.chkConfirmation.Size = new System.Drawing.Size(406, 16);
            this.chkConfirmation.TabIndex = 20;
            this.chkConfirmation.Text = "Confirmation.";
            this.chkConfirmation.Click += new System.EventHandler(this.chkConfirmation_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnPrint.Image = null;
            this.btnPrint.Location = new System.Drawing.Point(326, 334);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.SelectNextWhenDisabled = true;
            this.btnPrint.Size = new System.Drawing.Size(75, 23);
            this.btnPrint.TabIndex = 30;
            this.btnPrint.Tag = "btnPrint";
            this.btnPrint.Text = "Add...";
            this.btnPrint.Visible = false;
            // 
            // AWConfirmation
            // 
            this.Controls.Add(this.ltgConfirmationBox);
            this.Controls.Add(this.chkConfirmation);
            this.Controls.Add(this.btnPrint);
            this.Name = "AWConfirmation";
            this.ResumeLayout(false);
        }

        #endregion

        public override string PageTitle
        {
            get { return "Final Confirmation"; }
        }

        public override string PageCheckListTitle =>
            "Confirmation";

        /// <summary>
        /// Set by FormLoad to Wizard.WizardSource; it holds a reference, so edits made through it
        /// land in the wizard's own DataSet.
        /// </summary>
        private System.Data.DataSet dsCustInfoConfirmation;
        /// <summary>
        /// The as-cast yields null when the host is some other wizard type, and every Wizard access
        /// on this page would then throw.
        /// </summary>
        protected AccWizPage Wizard
        {
            get { return base.Wizard as AccWizPage; }
        }

        #region Wizard Overrides

        /// <summary>
        /// Clearing the flag lets the following OnKillActive restore the Finish button's normal
        /// label.
        /// </summary>
        public override string OnWizardNext()
        {
            _isPrintingReport = false;
            return base.OnWizardNext();
        }
        /// <summary>
        /// When the base allows activation, this relabels Finish, sets the buttons from the
        /// checkbox state and rebuilds the summary, so edits made on earlier pages appear on every
        /// visit.
        /// </summary>
        public override bool OnSetActive()
        {
            if (!base.OnSetActive())
                return false;
            // While this page is active, Finish doubles as the print button; ResetFinishButton in
            // OnKillActive undoes the relabel.
            Wizard.btnFinish.Text = ResourceHolder.GetString("btnPrint");
            // The checkbox keeps its state between visits until PreLoadData clears it, so
            // returning to a confirmed page leaves Finish enabled.
            if (chkConfirmation.Checked)
            {
                Wizard.SetWizardButtons(WizardButton.Back | WizardButton.Cancel | WizardButton.Finish);
            }
            else
            {
                // Only DisabledNext is passed, so Back, Cancel and Finish are left out of the
                // enabled set.
                Wizard.SetWizardButtons(WizardButton.DisabledNext);
            }
            FormLoad();
            return true;
        }

       
        /// <summary>
        /// The Finish button is reset only when the base allows leaving and no print has just
        /// started, so after a print it keeps the print label.
        /// </summary>
        protected internal override bool OnKillActive()
        {
            var result = base.OnKillActive();
            if (result && _isPrintingReport == false)  // Reset Print button
            {
                Wizard.ResetFinishButton();
            }

            return result;
        }

        /// <summary>
        /// Same reset as OnWizardNext, so leaving backwards restores the Finish button.
        /// </summary>
        protected internal override string OnWizardBack()
        {
            _isPrintingReport = false;
            return base.OnWizardBack();
        }

        #endregion
        #region Control Events

        /// <summary>
        /// Runs on every click, whether the box is being checked or unchecked, and refreshes the
        /// buttons from the new Checked value after any bill-group handling.
        /// </summary>
        private void chkConfirmation_Click(object sender, EventArgs e)
        {

            // The prompt needs a BillGroup permission level of at least 7 and a non-empty owner
            // name; BillGroupOwner is not changed here, so the prompt can come back on a later
            // click.
            if (AccessManager.GetPermission(UMSActivity.BillGroup) >= 7 && !string.IsNullOrEmpty(Wizard.BillGroupOwner.CustomerName))
            {
                if (MessageBox.Show(Resources.BillGroupOwnerIssAssociatedWith + Wizard.BillGroupOwner.CustomerName +
                    Resources.RemoveAssociationQuestion,
                    Resources.BillGroupMembership, MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // On Yes, a remote ILocation call deletes the bill-group link, sending only
                    // the location owner ID and the owner's customer ID.
                    RemoteObjects.Invoke<Interfaces.ILocation>(
                        delegate (Interfaces.ILocation LocationObject)
                        {
                            LocationObject.DeleteBillGroupCustomerInfo(
                new LocationOwner
                {
                    LocationOwnerID = Wizard.LocationOwnerID,
                    Owner = new Customer
                    {
                        CustomerID = Wizard.BillGroupOwner.CustomerID
                    }
                });
                        });
                }
            }


            // Same button rule as OnSetActive: checked gives Back, Cancel and Finish; unchecked
            // gives DisabledNext only.
            if (chkConfirmation.Checked)
            {
                Wizard.SetWizardButtons(WizardButton.Back | WizardButton.Cancel | WizardButton.Finish);
            }
            else
            {
                Wizard.SetWizardButtons(WizardButton.DisabledNext);
            }
        }

        #endregion
        #region FormLoad

        /// <summary>
        /// Called from OnSetActive; FormatCustomerInfo also writes MiscCode values back into this
        /// same DataSet.
        /// </summary>
        private void FormLoad()
        {
            dsCustInfoConfirmation = Wizard.WizardSource;
            FormatCustomerInfo(dsCustInfoConfirmation);
        }
        #region FormatCustomerInfo

        /// <summary>
        /// Reads row 0 of Customer, LocServices and LocationInfo, the primary address and every
        /// phone row. A missing table or row throws inside the try, and the error goes to a message
        /// box while the text box keeps its earlier text.
        /// </summary>
        private void FormatCustomerInfo(DataSet dsCust)
        {
            try
            {
                StringBuilder strTemp = new StringBuilder();
                // A null DataSet shows a single space, while a Customer table with zero rows
                // leaves the box unchanged, for example empty after PreLoadData.
                if (dsCust != null)
                {
                    if (dsCust.Tables["Customer"].Rows.Count > 0)
                    {
                        // Customer
                        strTemp.Append("Customer:" + Environment.NewLine);
                        strTemp.Append("Utility Status: ");
                        // An empty DataRow cell holds DBNull.Value, not null, so the != null tests
                        // always pass; the trimmed-length test is what screens out empty values,
                        // because DBNull's ToString() returns an empty string.
                        if (dsCust.Tables["LocServices"].Rows.Count > 0 && dsCust.Tables["LocServices"].Rows[0]["UtilityStatusID"] != null)// Update the status text
                        {
                            if (dsCust.Tables["LocServices"].Rows[0]["UtilityStatusID"] != null && dsCust.Tables["LocServices"].Rows[0]["UtilityStatusID"].ToString().Trim().Length > 0)
                            {
                                // A remote lookup for Wizard.LocationID: no rows gives "Current"
                                // and any rows gives "Waiting". With an empty status ID no line
                                // break is added, so "Customer Name:" follows on the same line.
                                var checkCustomerLocationNoStatus = RemoteObjects.Invoke<Interfaces.ICustomerUtils, DataTable>(objCustomerUtils => objCustomerUtils.GetCurrentCustLoc(Wizard.LocationID));

                                if (checkCustomerLocationNoStatus.Rows.Count == 0)
                                    strTemp.Append("Current" + Environment.NewLine);
                                else
                                    strTemp.Append("Waiting" + Environment.NewLine);
                            }
                        }


                        // A non-blank first name selects the person form and otherwise the
                        // business name is used. For example, title "Dr", first "Ann", last "Lee"
                        // gives "Dr. Ann Lee ", and each name part carries a trailing space.
                        strTemp.Append("Customer Name: ");
                        if (dsCust.Tables["Customer"].Rows[0]["PersonFName"] != null && dsCust.Tables["Customer"].Rows[0]["PersonFName"].ToString().Trim().Length > 0)
                        {
                            if (dsCust.Tables["Customer"].Rows[0]["title"] != null && dsCust.Tables["Customer"].Rows[0]["title"].ToString().Trim().Length > 0)
                                strTemp.Append((dsCust.Tables["Customer"].Rows[0]["title"] != null ? dsCust.Tables["Customer"].Rows[0]["title"].ToString() : "") + ". ");
                            if (dsCust.Tables["Customer"].Rows[0]["PersonFName"] != null && dsCust.Tables["Customer"].Rows[0]["PersonFName"].ToString().Trim().Length > 0)
                                strTemp.Append((dsCust.Tables["Customer"].Rows[0]["PersonFName"] != null ? dsCust.Tables["Customer"].Rows[0]["PersonFName"].ToString() : "") + " ");
                            if (dsCust.Tables["Customer"].Rows[0]["PersonMName"] != null && dsCust.Tables["Customer"].Rows[0]["PersonMName"].ToString().Trim().Length > 0)
                                strTemp.Append((dsCust.Tables["Customer"].Rows[0]["PersonMName"] != null ? dsCust.Tables["Customer"].Rows[0]["PersonMName"].ToString() : "") + " ");
                            if (dsCust.Tables["Customer"].Rows[0]["PersonLName"] != null && dsCust.Tables["Customer"].Rows[0]["PersonLName"].ToString().Trim().Length > 0)
                                strTemp.Append((dsCust.Tables["Customer"].Rows[0]["PersonLName"] != null ? dsCust.Tables["Customer"].Rows[0]["PersonLName"].ToString() : "") + " ");
                            // The suffix is added only for CustomerTypeID "1" and gets no
                            // separator after it.
                            if (dsCust.Tables["Customer"].Rows[0]["CustomerTypeID"] != null && dsCust.Tables["Customer"].Rows[0]["CustomerTypeID"].ToString() == "1")
                            {
                                if (dsCust.Tables["Customer"].Rows[0]["PersonSfx"] != null && dsCust.Tables["Customer"].Rows[0]["PersonSfx"].ToString().Trim().Length > 0)
                                    strTemp.Append((dsCust.Tables["Customer"].Rows[0]["PersonSfx"]));

                            }
                        }
                        else if (dsCust.Tables["Customer"].Rows[0]["BusinessName"] != null && dsCust.Tables["Customer"].Rows[0]["BusinessName"].ToString().Trim().Length > 0)
                        {
                            strTemp.Append(dsCust.Tables["Customer"].Rows[0]["BusinessName"]);
                        }
                        strTemp.Append(Environment.NewLine);

                        // Customer Address

                        strTemp.Append("Customer Address: ");
                        // The DataTable.Select filter keeps only primary addresses and the first
                        // match is shown; with none, the label is followed by an empty line.
                        DataRow[] rows = dsCust.Tables["CustomerAddress"].Select("IsPrimary = 1 ");
                        if (rows.Length > 0)
                        {
                            // The care-of line is written as "C/O." followed directly by the name.
                            if (rows[0]["CareOf"] != null && rows[0]["CareOf"].ToString().Trim().Length > 0)
                                strTemp.Append("C/O." + (rows[0]["CareOf"] != null ? rows[0]["CareOf"].ToString() : "") + Environment.NewLine);
                            if (rows[0]["CustomerAdrs1"] != null && rows[0]["CustomerAdrs1"].ToString().Trim().Length > 0)
                                strTemp.Append((rows[0]["CustomerAdrs1"] != null ? rows[0]["CustomerAdrs1"].ToString() : "") + Environment.NewLine);
                            if (rows[0]["CustomerAdrs2"] != null && rows[0]["CustomerAdrs2"].ToString().Trim().Length > 0)
                                strTemp.Append((rows[0]["CustomerAdrs2"] != null ? rows[0]["CustomerAdrs2"].ToString() : "") + Environment.NewLine);
                            if (rows[0]["CustomerAdrs3"] != null && rows[0]["CustomerAdrs3"].ToString().Trim().Length > 0)
                                strTemp.Append((rows[0]["CustomerAdrs3"] != null ? rows[0]["CustomerAdrs3"].ToString() : "") + Environment.NewLine);

                            // For example, city "Springfield", state "IL" and ZIP "62701" give
                            // "Springfield, IL 62701". Without a ZIP the state ends the line. The
                            // ZIP and county tests do not trim, so a value made only of spaces
                            // still counts.
                            if (rows[0]["CustomerCity"] != null && rows[0]["CustomerCity"].ToString().Trim().Length > 0)
                                strTemp.Append((rows[0]["CustomerCity"] != null ? rows[0]["CustomerCity"].ToString() : "") + ", ");
                            if (rows[0]["ZIPCode"] != null && rows[0]["ZIPCode"].ToString().Length > 0)
                            {
                                strTemp.Append((rows[0]["StateAbv"] != null ? rows[0]["StateAbv"].ToString() : "") + " ");
                                strTemp.Append((rows[0]["ZIPCode"] != null ? rows[0]["ZIPCode"].ToString() : "") + Environment.NewLine);
                            }
                            else
                            {
                                strTemp.Append((rows[0]["StateAbv"] != null ? rows[0]["StateAbv"].ToString() : "") + Environment.NewLine);
                            }
                            if (rows[0]["CountyName"] != null && rows[0]["CountyName"].ToString().Length > 0)
                                strTemp.Append((rows[0]["CountyName"] != null ? rows[0]["CountyName"].ToString() : "") + Environment.NewLine);
                            // The country is appended with no emptiness test, so an empty value
                            // still produces a line break.
                            strTemp.Append((rows[0]["CountryName"] != null ? rows[0]["CountryName"].ToString() : "") + Environment.NewLine);
                        }
                        strTemp.AppendLine();

                        /*Customer Phones*/
                        strTemp.Append("Customer Phone: ");
                        strTemp.AppendLine();
                        // Phones are ordered primary first, then by PhoneType; each line reads
                        // "Type:  Area Number [ext]", with two spaces after the colon because ": "
                        // and " " are both appended.
                        DataTable customerPhones = dsCust.Tables["CustomerPhone"];
                        foreach (
                            var phone in
                            from o in customerPhones.Rows.Cast<DataRow>()
                            orderby o.GetValue<bool>("IsPrimary") descending, o.GetValue<string>("PhoneType")
                            select o)
                        {
                            strTemp.Append(phone.GetValue<string>("PhoneType"));
                            strTemp.Append(": ");
                            strTemp.Append(" ");
                            strTemp.Append(phone.GetValue<string>("AreaCode"));
                            strTemp.Append(" "); strTemp.Append(phone.GetValue<string>("PhoneNo"));
                            // The column name is read as "Extention" and must match the DataSet
                            // column exactly.
                            var extension = phone.GetValue<string>("Extention");

                            if (!string.IsNullOrEmpty(extension))
                            {
                                strTemp.Append(" ");
                                strTemp.Append(extension);
                            }

                            // The primary marker text comes from the resource
                            // AWWizard.PrimaryPhone, in parentheses.
                            if (phone.GetValue<bool>("IsPrimary"))
                            {
                                strTemp.Append(" (");
                                strTemp.Append(ResourceHolder.GetString("AWWizard.PrimaryPhone"));
                                strTemp.Append(")");
                            }

                            strTemp.AppendLine();
                        }
                        strTemp.AppendLine();

                        // For CustomerTypeID "1", identity details appear only when the permission
                        // for activity 29 exceeds 1. Any other customer type goes to the tax-ID
                        // branch instead, so a type-1 customer without that permission shows
                        // neither.
                        if (dsCust.Tables["Customer"].Rows[0]["CustomerTypeID"] != null && dsCust.Tables["Customer"].Rows[0]["CustomerTypeID"].ToString() == "1")
                        {
                            if (AccessManager.GetPermission(29) > 1)
                            {
                                strTemp.Append("Date of Birth:");
                                if (dsCust.Tables["Customer"].Rows[0]["PersonDOB"] != null && dsCust.Tables["Customer"].Rows[0]["PersonDOB"].ToString().Length > 0)
                                {
                                    // The cast requires PersonDOB to hold a DateTime whenever its
                                    // text is non-empty.
                                    DateTime dobDate = (DateTime)dsCust.Tables["Customer"].Rows[0]["PersonDOB"];
                                    strTemp.Append(dobDate.ToShortDateString());
                                }
                                strTemp.Append(Environment.NewLine);
                                // The decrypted value keeps only its last four characters, so
                                // "123456789" shows "6789"; values shorter than four characters
                                // are left out.
                                if (dsCust.Tables["Customer"].Rows[0]["PersonDLNo"] != DBNull.Value
                                    && dsCust.Tables["Customer"].Rows[0]["PersonDLNo"] != null
                                    && dsCust.Tables["Customer"].Rows[0]["PersonDLNo"].ToString().Length > 0)
                                {
                                    string driverLicense = objTripleEncrypt.Decrypt((byte[])dsCust.Tables["Customer"].Rows[0]["PersonDLNo"]);
                                    if (driverLicense.Length >= 4)
                                        strTemp.Append("Last 4 Driver License Number:" + driverLicense.Substring(driverLicense.Length - 4) + Environment.NewLine);
                                }
                                if (dsCust.Tables["Customer"].Rows[0]["PersonSSN"] != null && dsCust.Tables["Customer"].Rows[0]["PersonSSN"].ToString().Length > 0)
                                {
                                    string socialSecurtity = objTripleEncrypt.Decrypt((byte[])dsCust.Tables["Customer"].Rows[0]["PersonSSN"]);
                                    if (socialSecurtity.Length >= 4)
                                        strTemp.Append("Last 4 SSN:" + socialSecurtity.Substring(socialSecurtity.Length - 4) + Environment.NewLine);

                                }
                            }
                        }
                        else if (dsCust.Tables["Customer"].Rows[0]["BusinessTaxNo"] != null && dsCust.Tables["Customer"].Rows[0]["BusinessTaxNo"].ToString().Trim().Length > 0)
                        {
                            // This branch runs without the permission test applied to the personal
                            // fields, and it also keeps only the last four characters of the
                            // decrypted value.
                            string taxNo = objTripleEncrypt.Decrypt((byte[])dsCust.Tables["Customer"].Rows[0]["BusinessTaxNo"]);
                            if (taxNo.Length >= 4)
                                strTemp.Append("Last 4 Tax ID:" + taxNo.Substring(taxNo.Length - 4) + Environment.NewLine);
                        }

                        // A null preference collection makes the ?. expression null, which is not
                        // equal to true, so the section is skipped; it is also skipped when the
                        // joined text is blank.
                        if (Wizard.CommunicationPreferences?.Any(preference => preference.IsSelected) == true)
                        {
                            var communicationPreferencesString = Wizard.CommunicationPreferences.GetSelectedPreferencesString();
                            if (!string.IsNullOrWhiteSpace(communicationPreferencesString))
                            {
                                strTemp.AppendInNewLine("Communication Preferences:");
                                strTemp.AppendInNewLine(communicationPreferencesString);
                                strTemp.AppendLine();
                            }
                        }

                        strTemp.Append(Environment.NewLine);

                        // Location Info.
                        strTemp.Append("Location: " + Environment.NewLine);
                        // The location block reads LocationInfo row 0 as "No Name Suffix"; when
                        // the suffix is empty the street name ends the line.
                        if (dsCust.Tables["LocationInfo"].Rows[0]["StreetNo"] != null && dsCust.Tables["LocationInfo"].Rows[0]["StreetNo"].ToString().Length > 0)
                            strTemp.Append((dsCust.Tables["LocationInfo"].Rows[0]["StreetNo"] != null ? dsCust.Tables["LocationInfo"].Rows[0]["StreetNo"].ToString() : "") + " ");
                        if (dsCust.Tables["LocationInfo"].Rows[0]["StreetSuffix"] != null && dsCust.Tables["LocationInfo"].Rows[0]["StreetSuffix"].ToString().Length > 0)
                        {
                            strTemp.Append((dsCust.Tables["LocationInfo"].Rows[0]["StreetName"] != null ? dsCust.Tables["LocationInfo"].Rows[0]["StreetName"].ToString() : "") + " ");
                            strTemp.Append((dsCust.Tables["LocationInfo"].Rows[0]["StreetSuffix"] != null ? dsCust.Tables["LocationInfo"].Rows[0]["StreetSuffix"].ToString() : "") + Environment.NewLine);
                        }
                        else
                        {
                            strTemp.Append((dsCust.Tables["LocationInfo"].Rows[0]["StreetName"] != null ? dsCust.Tables["LocationInfo"].Rows[0]["StreetName"].ToString() : "") + Environment.NewLine);
                        }
                        // Building and unit numbers are each followed by ", " and stay on the
                        // current line, which the next address or city text continues.
                        if (dsCust.Tables["LocationInfo"].Rows[0]["BuildingNo"] != null && dsCust.Tables["LocationInfo"].Rows[0]["BuildingNo"].ToString().Length > 0)
                            strTemp.Append((dsCust.Tables["LocationInfo"].Rows[0]["BuildingNo"] != null ? dsCust.Tables["LocationInfo"].Rows[0]["BuildingNo"].ToString() : "") + ", ");
                        if (dsCust.Tables["LocationInfo"].Rows[0]["UnitNo"] != null && dsCust.Tables["LocationInfo"].Rows[0]["UnitNo"].ToString().Length > 0)
                            strTemp.Append((dsCust.Tables["LocationInfo"].Rows[0]["UnitNo"] != null ? dsCust.Tables["LocationInfo"].Rows[0]["UnitNo"].ToString() : "") + ", ");
                        if (dsCust.Tables["LocationInfo"].Rows[0]["LocationAdrs2"] != null && dsCust.Tables["LocationInfo"].Rows[0]["LocationAdrs2"].ToString().Length > 0)
                            strTemp.Append((dsCust.Tables["LocationInfo"].Rows[0]["LocationAdrs2"] != null ? dsCust.Tables["LocationInfo"].Rows[0]["LocationAdrs2"].ToString() : "") + Environment.NewLine);
                        if (dsCust.Tables["LocationInfo"].Rows[0]["LocationAdrs3"] != null && dsCust.Tables["LocationInfo"].Rows[0]["LocationAdrs3"].ToString().Length > 0)
                            strTemp.Append((dsCust.Tables["LocationInfo"].Rows[0]["LocationAdrs3"] != null ? dsCust.Tables["LocationInfo"].Rows[0]["LocationAdrs3"].ToString() : "") + Environment.NewLine);
                        // City, state and ZIP print only when the city is non-empty; with no
                        // state, the city stands alone, for example "Springfield".
                        if (dsCust.Tables["LocationInfo"].Rows[0]["City"] != null && dsCust.Tables["LocationInfo"].Rows[0]["City"].ToString().Length > 0)
                        {
                            if (dsCust.Tables["LocationInfo"].Rows[0]["StateAbv"] != null && dsCust.Tables["LocationInfo"].Rows[0]["StateAbv"].ToString().Length > 0)
                            {
                                strTemp.Append((dsCust.Tables["LocationInfo"].Rows[0]["City"] != null ? dsCust.Tables["LocationInfo"].Rows[0]["City"].ToString() : "") + ", ");
                                if (dsCust.Tables["LocationInfo"].Rows[0]["ZIPCode"] != null && dsCust.Tables["LocationInfo"].Rows[0]["ZIPCode"].ToString().Length > 0)
                                {
                                    strTemp.Append((dsCust.Tables["LocationInfo"].Rows[0]["StateAbv"] != null ? dsCust.Tables["LocationInfo"].Rows[0]["StateAbv"].ToString() : "") + " ");
                                    strTemp.Append((dsCust.Tables["LocationInfo"].Rows[0]["ZIPCode"] != null ? dsCust.Tables["LocationInfo"].Rows[0]["ZIPCode"].ToString() : "") + Environment.NewLine);
                                }
                                else
                                {
                                    strTemp.Append((dsCust.Tables["LocationInfo"].Rows[0]["StateAbv"] != null ? dsCust.Tables["LocationInfo"].Rows[0]["StateAbv"].ToString() : "") + Environment.NewLine);
                                }
                            }
                            else
                            {
                                strTemp.Append((dsCust.Tables["LocationInfo"].Rows[0]["City"] != null ? dsCust.Tables["LocationInfo"].Rows[0]["City"].ToString() : "") + Environment.NewLine);
                            }

                        }
                        if (dsCust.Tables["LocationInfo"].Rows[0]["CountyName"] != null && dsCust.Tables["LocationInfo"].Rows[0]["CountyName"].ToString().Length > 0)
                            strTemp.Append((dsCust.Tables["LocationInfo"].Rows[0]["CountyName"] != null ? dsCust.Tables["LocationInfo"].Rows[0]["CountyName"].ToString() : "") + Environment.NewLine);
                        if (dsCust.Tables["LocationInfo"].Rows[0]["CountryAbv"] != null && dsCust.Tables["LocationInfo"].Rows[0]["CountryAbv"].ToString().Length > 0)
                            strTemp.Append((dsCust.Tables["LocationInfo"].Rows[0]["CountryAbv"] != null ? dsCust.Tables["LocationInfo"].Rows[0]["CountryAbv"].ToString() : "") + Environment.NewLine);
                        strTemp.Append(Environment.NewLine);



                        // Revenue Class Info.
                        strTemp.Append("Revenue Class: ");
                        // An empty revenue class leaves the label with no line break of its own,
                        // and the following blank line ends it.
                        if (dsCust.Tables["LocationInfo"].Rows[0]["RevenueClass"] != null && dsCust.Tables["LocationInfo"].Rows[0]["RevenueClass"].ToString().Length > 0)
                            strTemp.Append((dsCust.Tables["LocationInfo"].Rows[0]["RevenueClass"] != null ? dsCust.Tables["LocationInfo"].Rows[0]["RevenueClass"].ToString() : "") + Environment.NewLine);
                        strTemp.Append(Environment.NewLine);



                        // Services
                        strTemp.Append("Services:" + Environment.NewLine);
                        strTemp.Append("Move In Date:");
                        // With no DateServiceOn, no line break is added after the label, so the
                        // first selected service prints on the same line.
                        if (dsCust.Tables["LocServices"].Rows[0]["DateServiceOn"] != null && dsCust.Tables["LocServices"].Rows[0]["DateServiceOn"].ToString().Length > 0)
                        {
                            DateTime serviceOnDate = (DateTime)dsCust.Tables["LocServices"].Rows[0]["DateServiceOn"];
                            strTemp.Append(serviceOnDate.ToShortDateString() + Environment.NewLine);
                        }
                        // Only LocServices rows with Selected = 1 are listed as "Service: Rate";
                        // the rate is printed through ToString with no currency formatting.
                        foreach (var result in dsCust.Tables["LocServices"].Select("Selected = 1"))
                        {
                            if (result["Service"] != null)
                                strTemp.Append((result["Service"] != null ? result["Service"].ToString() : "") + ": " + (result["Rate"] != null ? result["Rate"].ToString() : "") + Environment.NewLine);
                        }

                        strTemp.Append(Environment.NewLine);


                        // Both branches work on Wizard.WizardSource, the same object as dsCust
                        // when called from FormLoad, so the table exists and holds fresh rows
                        // before the read below.
                        if (dsCust.Tables["LocationMFIs"] == null)
                            GenerateLocationMFIsTable();
                        else
                            PopulateLocationMFIsTable();

                        strTemp.Append("Multi-fixed items:" + Environment.NewLine);
                        // Each multi-fixed item is written as three lines: the name, its quantity
                        // and its cost per unit.
                        if (dsCust.Tables["LocationMFIs"].Rows.Count > 0)
                        {
                            foreach (var result in dsCust.Tables["LocationMFIs"].Select())
                            {
                                strTemp.Append("- " + result["MFItem"] + Environment.NewLine + " - Quantity: " + result["Quantity"] + Environment.NewLine + " - Cost per unit: " + result["CostPerUnit"] + Environment.NewLine);
                            }
                        }
                        strTemp.Append(Environment.NewLine);

                        // A null collection leaves out the whole section, while an empty one
                        // prints only the heading; {2:c} formats the amount in the current
                        // culture's currency.
                        if (AccountWizard.DepositMasters != null)
                        {
                            strTemp.Append("Deposits:" + Environment.NewLine);
                            foreach (DepositMasterEx deposit in AccountWizard.DepositMasters)
                            {
                                strTemp.AppendFormat("{0}:{1} {2:c}{3}", deposit.DepositCode.Code, deposit.DepositNo, deposit.InitialDepositAmount, Environment.NewLine);
                            }
                            strTemp.Append(Environment.NewLine);
                        }

                        strTemp.Append("Meter Serial Numbers:" + Environment.NewLine);
                        // Installations are fetched remotely on every visit; items without an
                        // InventoryItem are skipped, and a null serial number gives an empty line.
                        ModelCollection<Shared.Models.Inventory.Installation> MeterInstallations = RemoteObjects.Invoke<Interfaces.IInventory, ModelCollection<Shared.Models.Inventory.Installation>>(i => i.ListInstallations(Wizard.LocationID));
                        if (MeterInstallations != null)
                        {
                            foreach (var item in MeterInstallations)
                            {
                                if (item.InventoryItem != null)
                                    strTemp.Append((item.InventoryItem.SerialNo != null ? item.InventoryItem.SerialNo : "") + Environment.NewLine);
                            }
                        }


                        // The demographics text already ends each entry with a line break, and one
                        // more is added here.
                        string demographicsText = GetDemographicsText();
                        if (!string.IsNullOrEmpty(demographicsText))
                        {
                            strTemp.Append(demographicsText);
                            strTemp.AppendLine();
                        }

                        // Rows count only when MiscCodeID is neither DBNull nor "0" and
                        // TotalAmount is not DBNull.
                        strTemp.Append(Environment.NewLine + "Misc Fees:" + Environment.NewLine);
                        if (dsCust.Tables.Contains("MiscFeeDetails"))
                        {
                            foreach (DataRow dr in dsCust.Tables["MiscFeeDetails"].Rows)
                            {
                                if (dr["Service"] != null &&
                                    dr["MiscCodeID"] != null
                                    && dr["MiscCodeID"].ToString() != "0" && dr["MiscCodeID"] != DBNull.Value &&
                                    dr["TotalAmount"] != DBNull.Value)
                                {
                                    // The company's misc-code list is fetched again for every
                                    // qualifying row.
                                    var miscCodeTaxResult = RemoteObjects.Invoke<Interfaces.ITransaction, DataTable>(objTransactions => objTransactions.ListMiscFeeCodeAmount(NORDABEXInit.CompanyID));

                                    RemoteObjects.Invoke<Interfaces.ITransaction, DataTable>(
                                    objTransactions =>
                                        objTransactions.FetchMiscCodeTaxWizard(Convert.ToInt32(dr["MiscCodeID"]), Convert.ToDecimal(dr["TotalAmount"]),
                                            Convert.ToInt32(dr["LocationID"]), Convert.ToInt32(dr["CustomerID"]), Convert.ToInt32(dr["ServiceID"])));

                                    var amt = Convert.ToDecimal(dr["TotalAmount"]);

                                    // The filter is built as text, for example "MiscCodeID = 12".
                                    // When no code matches, indexing [0] throws, the outer catch
                                    // reports it, and the summary is not shown.
                                    var miscFeeCodeResult = miscCodeTaxResult.Select("MiscCodeID = " + dr["MiscCodeID"]);

                                    strTemp.AppendFormat("{0}:{1} {2}{3}", dr["Service"], miscFeeCodeResult[0]["MiscCode"],
                                        amt.ToString("c"), Environment.NewLine);
                                    // Writes the looked-up code back into the shared WizardSource
                                    // row, where later readers such as the print copy pick it up.
                                    dr["MiscCode"] = miscFeeCodeResult[0]["MiscCode"];
                                }
                            }
                        }
                        
                        
                        // The text box is only written after every section succeeds, so an
                        // exception leaves the previous summary in place.
                        ltgConfirmationBox.TextBoxText = strTemp.ToString();
                    }
                }
                else
                {
                    ltgConfirmationBox.TextBoxText = " ";
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Returns null when the wizard has no demographics. Otherwise each entry reads
        /// "Description: multiplier" with five decimals, so 1.5 shows as "1.50000", followed by its
        /// variances on separate lines, each indented by one space.
        /// </summary>
        private string GetDemographicsText()
        {
            Dictionary<CustomerLocationDemographicViewModel, List<DemographicVarianceViewModel>> demographics = Wizard.Demographics;
            if (demographics == null || demographics.Count == 0)
            {
                return null;
            }

            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.AppendLine("Demographics:");
            foreach (var demographic in demographics)
            {
                StringBuilder varianceString = new StringBuilder();
                varianceString.Append(demographic.Key.DemographicItemDescription);
                varianceString.Append(": ");
                varianceString.Append(demographic.Key.Multiplier.ToString("f5"));
                if (demographic.Value.Any())
                {
                    foreach (DemographicVarianceViewModel variance in demographic.Value)
                    {
                        varianceString.AppendLine();
                        varianceString.Append(" ");
                        varianceString.Append(variance.DisplayName);
                        varianceString.Append(": ");
                        varianceString.Append(variance.Amount.ToString("f5"));
                    }
                }

                // AppendLine ends each entry, and FormatCustomerInfo adds one more line break
                // after the whole block.
                stringBuilder.AppendLine(varianceString.ToString());
            }

            return stringBuilder.ToString();
        }

        #endregion
        #endregion
        #region Wizard Button Events

        /// <summary>
        /// Sets the printing flag before building the report, so the Finish label survives
        /// OnKillActive; errors are shown in a message box and the method returns true either way.
        /// </summary>
        public override bool OnWizardFinish()
        {
            try
            {
                _isPrintingReport = true;
                //Loads report
                PrepareReport(ReportView.Default);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            return true;
        }

        #endregion
        #region PrepareReport, LoadReport

        /// <summary>
        /// Makes sure the misc-transaction, misc-fee and MFI tables exist in WizardSource, then
        /// builds the report from a copy so the added columns and decrypted values never reach the
        /// wizard's DataSet.
        /// </summary>
        private void PrepareReport(ReportView reportView)
        {
            #region Add the MiscTran DataTable to the WizardSource
            if (!Wizard.WizardSource.Tables.Contains("TranMaster"))
            {
                Wizard.MiscellaneousFeesPage.AddMiscTranDataTable();

            }
            #endregion
            #region Add the MiscFeeDetails DataTable to the WizardSource
            if (!Wizard.WizardSource.Tables.Contains("MiscFeeDetails"))
            {
                Wizard.MiscellaneousFeesPage.SetupMiscFeeDataTable();

            }

            #endregion
            #region Add the LocationMFIs DataTable to the WizardSource
            if (!Wizard.WizardSource.Tables.Contains("LocationMFIs"))
                GenerateLocationMFIsTable();
            else
                PopulateLocationMFIsTable();
            #endregion

            // DataSet.Copy duplicates both schema and rows, so the changes below affect only
            // printDataSet.
            var printDataSet = Wizard.WizardSource.Copy();

            // Columns are added only when missing, because the copy carries whatever columns
            // WizardSource already holds.
            if (!printDataSet.Tables["Customer"].Columns.Contains("DLNO"))
                printDataSet.Tables["Customer"].Columns.Add("DLNO", typeof(string));

            if (!printDataSet.Tables["Customer"].Columns.Contains("SSNO"))
                printDataSet.Tables["Customer"].Columns.Add("SSNO", typeof(string));

            if (!printDataSet.Tables["LocServices"].Columns.Contains("StatusID"))
                printDataSet.Tables["LocServices"].Columns.Add("StatusID", typeof(int));

            if (!printDataSet.Tables["Customer"].Columns.Contains("TaxID"))
                printDataSet.Tables["Customer"].Columns.Add("TaxID", typeof(string));

            // A new Meters table with a single SerialNo column is filled from a remote
            // installation lookup; a DataSet already holding a table named Meters would make
            // Tables.Add throw.
            printDataSet.Tables.Add("Meters");
            printDataSet.Tables["Meters"].Columns.Add("SerialNo");
            foreach (var result in RemoteObjects.Invoke<Interfaces.IInventory, ModelCollection<Shared.Models.Inventory.Installation>>(i => i.ListInstallations(Wizard.LocationID)))
            {
                printDataSet.Tables["Meters"].Rows.Add();
                printDataSet.Tables["Meters"].Rows[printDataSet.Tables["Meters"].Rows.Count - 1]["SerialNo"] = result.InventoryItem.SerialNo;
            }

            // With the permission for activity 29 above 1 the report gets the full decrypted
            // values; otherwise those columns receive empty strings.
            var allowedEditDemographicData = AccessManager.GetPermission(29) > 1;
            if (printDataSet.Tables["Customer"].Rows[0]["PersonDLNo"] != null && printDataSet.Tables["Customer"].Rows[0]["PersonDLNo"].ToString().Length > 0)
            {
                printDataSet.Tables["Customer"].Rows[0]["DLNO"] = allowedEditDemographicData ? objTripleEncrypt.Decrypt((byte[])printDataSet.Tables["Customer"].Rows[0]["PersonDLNo"]) : string.Empty;
            }

            if (printDataSet.Tables["Customer"].Rows[0]["PersonSSN"] != null && printDataSet.Tables["Customer"].Rows[0]["PersonSSN"].ToString().Length > 0)
            {
                printDataSet.Tables["Customer"].Rows[0]["SSNO"] = allowedEditDemographicData ? objTripleEncrypt.Decrypt((byte[])printDataSet.Tables["Customer"].Rows[0]["PersonSSN"]) : string.Empty;
            }
            if (printDataSet.Tables["Customer"].Rows[0]["BusinessTaxNo"] != null && printDataSet.Tables["Customer"].Rows[0]["BusinessTaxNo"].ToString().Length > 0)
            {
                printDataSet.Tables["Customer"].Rows[0]["TaxID"] = allowedEditDemographicData ? objTripleEncrypt.Decrypt((byte[])printDataSet.Tables["Customer"].Rows[0]["BusinessTaxNo"]) : string.Empty;
            }

            // Mirrors the summary's status: StatusID 1 when the customer-location lookup returns
            // no rows, 2 otherwise, always written to LocServices row 0.
            var checkCustomerLocationNoStatus = RemoteObjects.Invoke<Interfaces.ICustomerUtils, DataTable>(objCustomerUtils => objCustomerUtils.GetCurrentCustLoc(Wizard.LocationID));
            if (checkCustomerLocationNoStatus.Rows.Count == 0)
                printDataSet.Tables["LocServices"].Rows[0]["StatusID"] = 1;
            else
                printDataSet.Tables["LocServices"].Rows[0]["StatusID"] = 2;
            // AcceptChanges marks every row in the copy as Unchanged before it is handed to the
            // report.
            printDataSet.AcceptChanges();


            int intReportTypeID = -1;
            // The form is created once and its SetParameters handler attached once; OpenForm and
            // the title are set again on every print.
            if (objReportBase == null)
            {
                objReportBase = new NordabexReportBaseForm(true);
                objReportBase.SetParameters += ObjReportBaseSetParameters;
            }
            objReportBase.OpenForm = Wizard;
            objReportBase.Text = "Confirmation";


            // Fixed report type ID, used both for the report-settings lookup and for loading the
            // report document.
            intReportTypeID = 135;

            if (intReportTypeID != -1)
            {
                //Load report setting.
                DataTable dtReportSettings = RemoteObjects.Invoke<Interfaces.IReport, DataTable>(objReport => objReport.GetReportListDetail(intReportTypeID));
                if (dtReportSettings.Rows.Count > 0)
                {
                    var reportType = (int)dtReportSettings.Rows[0]["ReportQueryID"];
                }
                if (printDataSet.Tables.Count > 0)
                {
                    // The document is kept in a field so that ObjReportBaseSetParameters, raised
                    // by the report form, can set its parameters.
                    _reportDocument = Common.Utilities.GetReportDocument(intReportTypeID, NORDABEXInit.CompanyID, 0);
                    objReportBase.GenerateReport(ReportAction.None, printDataSet, _reportDocument, printDataSet);
                }
            }
        }

        #endregion
        #region ObjReportBaseSetParameters

        /// <summary>
        /// Handler for the report form's SetParameters event. It returns without changes when the
        /// preferences are null or empty, no report is loaded, or the report has no
        /// prmCommunicationPreferences parameter.
        /// </summary>
        private void ObjReportBaseSetParameters()
        {

            // Any() tests for any preference at all, not a selected one, so the value passed on
            // can be the text for an empty selection.
            if (Wizard?.CommunicationPreferences == null || !Wizard.CommunicationPreferences.Any() || _reportDocument == null)
            {
                return;
            }

            ParameterField _prmPPP = _reportDocument.ParameterFields?.Find("prmCommunicationPreferences", null);

            if (_prmPPP == null)
            {
                return;
            }

            // Existing values are cleared first, so the parameter ends up holding exactly one
            // discrete value.
            _prmPPP.CurrentValues.Clear();
            ParameterDiscreteValue _dscPPP = new ParameterDiscreteValue();
            _dscPPP.Value = Wizard.CommunicationPreferences.GetSelectedPreferencesString();
            _prmPPP.CurrentValues.Add(_dscPPP);
        }
        #endregion

        /// <summary>
        /// Resets the page for a fresh wizard run; setting Checked in code does not raise Click, so
        /// the bill-group prompt does not run.
        /// </summary>
        public override bool PreLoadData()
        {
            ltgConfirmationBox.TextBoxText = "";
            chkConfirmation.Checked = false;

            return true;
        }

        private AccWizPage AccountWizard => Wizard;

        /// <summary>
        /// Builds an XML string such as
        /// &lt;MiscCode&gt;&lt;MiscCodeID&gt;5&lt;/MiscCodeID&gt;&lt;Amount&gt;10&lt;/Amount&gt;…&lt;/MiscCode&gt;,
        /// with child elements in the order of the parameters; InnerText escapes markup characters.
        /// </summary>
        private string GetMiscCodeXML(string miscCodeID, string amount, string locationID, string customerID, string serviceID)
        {
            System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
            xmlDoc.LoadXml("<MiscCode></MiscCode>");
            System.Xml.XmlElement root = xmlDoc.DocumentElement;

            System.Xml.XmlElement newElement = (System.Xml.XmlElement)xmlDoc.CreateNode(
                        System.Xml.XmlNodeType.Element, "MiscCodeID", null);
            newElement.InnerText = miscCodeID;
            root.AppendChild(newElement);

            newElement = (System.Xml.XmlElement)xmlDoc.CreateNode(
                        System.Xml.XmlNodeType.Element, "Amount", null);
            newElement.InnerText = amount;
            root.AppendChild(newElement);

            newElement = (System.Xml.XmlElement)xmlDoc.CreateNode(
                        System.Xml.XmlNodeType.Element, "LocationID", null);
            newElement.InnerText = locationID;
            root.AppendChild(newElement);

            newElement = (System.Xml.XmlElement)xmlDoc.CreateNode(
                        System.Xml.XmlNodeType.Element, "CustomerID", null);
            newElement.InnerText = customerID;
            root.AppendChild(newElement);

            newElement = (System.Xml.XmlElement)xmlDoc.CreateNode(
                        System.Xml.XmlNodeType.Element, "ServiceID", null);
            newElement.InnerText = serviceID;
            root.AppendChild(newElement);

            return xmlDoc.OuterXml;
        }
        /// <summary>
        /// Defines four columns. A missing LocationMFIs table is added as a copy of this schema,
        /// while an existing one is removed, so GenerateLocationMFIsTable calls it only when the
        /// table is absent.
        /// </summary>
        private void AddLocationMFIsTable()
        {
            DataTable locationMfisdt = new DataTable("LocationMFIs");
            try
            {
                locationMfisdt.Columns.Add("ServiceLocationID", typeof(int));
                locationMfisdt.Columns.Add("MFItem", typeof(string));
                locationMfisdt.Columns.Add("Quantity", typeof(decimal));
                locationMfisdt.Columns.Add("CostPerUnit", typeof(decimal));
                if (!Wizard.WizardSource.Tables.Contains("LocationMFIs"))
                {
                    Wizard.WizardSource.Tables.Add(locationMfisdt.Copy());
                }
                else
                {
                    Wizard.WizardSource.Tables.Remove("LocationMFIs");
                }
                Wizard.WizardSource.AcceptChanges();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Clears the table, then for each selected row of SelService fetches that
        /// ServiceLocationID's multi-fixed items remotely and adds one row per item. If the table
        /// is absent, Clear throws and the catch shows the message.
        /// </summary>
        private void PopulateLocationMFIsTable()
        {
            try
            {
                Wizard.WizardSource.Tables["LocationMFIs"].Clear();
                if (Wizard.SelService != null && Wizard.SelService.Rows.Count > 0)
                {

                    // The cast requires ServiceLocationID in SelService to hold an int.
                    foreach (var serviceLocationID in Wizard.SelService.Select("Selected = 1").Select(s => (int)s["ServiceLocationID"]))
                    {
                        var results = RemoteObjects.Invoke<Interfaces.ILocation, DataTable>(objLocation => objLocation.ListServiceLocationMFI(serviceLocationID)).AsEnumerable()
                                    .Select(m => new
                                    {
                                        MFItem = m["MFItem"],
                                        Quantity = m["Quantity"],
                                        CostPerUnit = m["CostPerUnit"]
                                    });

                        foreach (var result in results)
                        {
                            var newMfiItemRow = Wizard.WizardSource.Tables["LocationMFIs"].NewRow();
                            newMfiItemRow["ServiceLocationID"] = serviceLocationID;
                            newMfiItemRow["MFItem"] = result.MFItem;
                            newMfiItemRow["Quantity"] = result.Quantity;
                            newMfiItemRow["CostPerUnit"] = result.CostPerUnit;
                            Wizard.WizardSource.Tables["LocationMFIs"].Rows.Add(newMfiItemRow);
                            // Accepting after each added row keeps every row in the Unchanged
                            // state.
                            Wizard.WizardSource.Tables["LocationMFIs"].AcceptChanges();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Called only when LocationMFIs is missing: AddLocationMFIsTable creates it, then
        /// PopulateLocationMFIsTable fills it.
        /// </summary>
        private void GenerateLocationMFIsTable()
        {
            AddLocationMFIsTable();
            PopulateLocationMFIsTable();
        }
    }
}
