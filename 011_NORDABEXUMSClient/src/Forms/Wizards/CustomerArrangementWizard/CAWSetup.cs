/*
 * Drives one wizard page where the user ticks services of a customer location and sets up a
 * payment arrangement: amount, number of payments, frequency or billing cycle, and start date.
 * When the page loads, it fetches the company's payment limit, the frequency list and per-service
 * balances from remote objects, then fills the balance, amount and count fields. Leaving the
 * amount or count field, or changing the grid, recomputes the remaining balance and the
 * per-payment amount from the currency text in the fields. On Next, IsValidData checks the inputs;
 * CommitChanges then replaces the AccountService, SelectedService, CustomerArrangement,
 * AccountBalance and Frequency tables in Wizard.WizardSource. The flags blIsValid and
 * blIsServiceSelected are shared by the grid handler, the validation and the navigation overrides.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.Client.Forms.Reports;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.Common;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Interfaces;
namespace NORDABEX.UMS.Client.Forms.Wizards.CustomerArrangementWizard
{
    public class CAWSetup : WizardPage
    {
        /// <summary>
        /// Attached to this page, but every error in the methods below is raised and cleared
        /// through Wizard.SetError and Wizard.ClearError, not through this provider.
        /// </summary>
        private ErrorProvider eprValidator;
        /// <summary>
        /// Outcome of the latest check. IsValidData resets it to true and failed checks clear it.
        /// The grid handler clears it when no service is ticked, and CommitChanges clears it on any
        /// exception. OnWizardNext reads it again after committing.
        /// </summary>
        private bool blIsValid = true;
        /// <summary>
        /// Set false only by the grid handler when no row is ticked. While it is false, IsValidData
        /// fails and shows the selection message.
        /// </summary>
        private bool blIsServiceSelected = true;
        /// <summary>
        /// Becomes true when PrePopulateCombo starts, so later PopulateDetails runs keep the bound
        /// frequency list and the current choice instead of rebinding.
        /// </summary>
        private bool blIsPrepopulatedCombo=false;
        /// <summary>
        /// Company-wide limit read from the first row of FetchCompanyArrangement. It stays 0 when
        /// that call returns null.
        /// </summary>
        private int intMaxNoOfPayments;//For task 5680 Payment Arrangements

        /// <summary>
        /// Captured when the page is built. PopulateDetails and CommitChanges parse with it, while
        /// the calculation methods read CultureInfo.CurrentCulture afresh each time.
        /// </summary>
        CultureInfo cuInfo = CultureInfo.CurrentCulture;
        #region Declaration
        private System.ComponentModel.IContainer components;
        private FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgDescription;
        private FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp ltgNoOfPayments;
        private FWK.UI.NordabexBtnGrp.NordabexLblDecTxtGrp ltgPaymentAmount;
        private FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgFrequencyID;
        private FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpStartDate;
        private FWK.UI.NordabexBtnGrp.NordabexLblCurTxtGrp ltgAccountBalance;
        private FWK.UI.NordabexBtnGrp.NordabexLblCurTxtGrp ltgArrangementAmount;
        private FWK.UI.NordabexBtnGrp.NordabexLblCurTxtGrp ltgRemainingBalance;
        private FWK.UI.CheckBox.NordabexCheckBox chkIsDueWithRegularBill;
        private FWK.UI.DataGrid.NordabexDataGridTbg grdAccountService;
        /// <summary>
        /// Working values written by CalculateRemainingBalance and CalculateInstallmentAmount. They
        /// are parsed from the field text on every call rather than kept in step with it.
        /// </summary>
        private decimal decRemainingBalance, decAccountBalance, decArrangementAmount;
        /// <summary>
        /// One row per service, with the Selected, Service, Balance, Mode and ServiceID columns
        /// used below. The same table object is bound to the grid and later added to WizardSource,
        /// so checkbox edits land directly in it.
        /// </summary>
        private DataTable dtbServiceBalance;
        private FWK.UI.Button.NordabexButtonBase btnViewHistory;
        /// <summary>
        /// Frequency rows read by ArrangementFrequencyID, with NoOfDays used by
        /// MaximumPayArrangements. The same object is handed to WizardSource in CommitChanges.
        /// </summary>
        private DataTable dtbFrequency;
        /// <summary>
        /// Only the MaxPayments column of its first row is used.
        /// </summary>
        private DataTable dtbCompany;
        #endregion Declaration 
        /// <summary>
        /// Only builds the controls; all remote data is loaded later, from the Load event.
        /// </summary>
        public CAWSetup()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.eprValidator = new ErrorProvider(this.components);
            this.ltgDescription = new FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgPaymentAmount = new FWK.UI.NordabexBtnGrp.NordabexLblDecTxtGrp();
            this.ltgNoOfPayments = new FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp();
            this.lcgFrequencyID = new FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.ldpStartDate = new FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.ltgAccountBalance = new FWK.UI.NordabexBtnGrp.NordabexLblCurTxtGrp();
            this.ltgArrangementAmount = new FWK.UI.NordabexBtnGrp.NordabexLblCurTxtGrp();
            this.ltgRemainingBalance = new FWK.UI.NordabexBtnGrp.NordabexLblCurTxtGrp();
            this.chkIsDueWithRegularBill = new FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.grdAccountService = new FWK.UI.DataGrid.NordabexDataGridTbg();
            this.btnViewHistory = new FWK.UI.Button.NordabexButtonBase();
            ((System.ComponentModel.ISupportInitialize)(this.eprValidator)).BeginInit();
            this.SuspendLayout();
            // 
            // eprValidator
            // 
            this.eprValidator.ContainerControl = this;
            // 
            // ltgDescription
            // 
            this.ltgDescription.Expression = "";
            this.ltgDescription.IsMandatory = true;
            this.ltgDescription.IsRequired = true;
            this.ltgDescription.LabelAlign = FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp.LabelAlignment.Right;
            this.ltgDescription.LabelTabIndex = 0;
            this.ltgDescription.LabelText = "Description:";
            this.ltgDescription.LabelWidth = 63;
            this.ltgDescription.Length = 50;
            this.ltgDescription.Location = new System.Drawing.Point(7, 1);
            this.ltgDescription.Name = "ltgDescription";
            this.ltgDescription.Size = new System.Drawing.Size(405, 36);
            this.ltgDescription.TabIndex = 0;
            this.ltgDescription.Tag = "ltgDescription";
            this.ltgDescription.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgDescription.TextBoxCausesValidation = true;
            this.ltgDescription.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgDescription.TextBoxEnabled = true;
            this.ltgDescription.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgDescription.TextBoxHeight = 20;
            this.ltgDescription.TextBoxMaxLength = 50;
            this.ltgDescription.TextBoxMultiline = false;
            this.ltgDescription.TextBoxPasswordChar = '\0';
            this.ltgDescription.TextBoxReadOnly = false;
            this.ltgDescription.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgDescription.TextBoxTabIndex = 2;
            this.ltgDescription.TextBoxText = "";
            this.ltgDescription.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgDescription.TextBoxWidth = 400;
            this.ltgDescription.Type = FWK.UI.StringValidationExpression.Email_Address;
            this.ltgDescription.ViewEnabled = false;
            // 
            // ltgPaymentAmount
            // 
            this.ltgPaymentAmount.AllowNegative = true;
            this.ltgPaymentAmount.compareValidation = false;
            this.ltgPaymentAmount.ControlToCompare = null;
            this.ltgPaymentAmount.IsMandatory = false;
            this.ltgPaymentAmount.IsRequired = false;
            this.ltgPaymentAmount.LabelTabIndex = 0;
            this.ltgPaymentAmount.LabelText = "Payment Amount:";
            this.ltgPaymentAmount.LabelWidth = 90;
            this.ltgPaymentAmount.Location = new System.Drawing.Point(144, 209);
            this.ltgPaymentAmount.MaximumValue = new decimal(new int[] { -1, -1, -1, 0 });
            this.ltgPaymentAmount.MinimumValue = new decimal(new int[] { -1, -1, -1, -2147483648 });
            this.ltgPaymentAmount.Name = "ltgPaymentAmount";
            this.ltgPaymentAmount.Precision = ((byte)(12));
            this.ltgPaymentAmount.Scale = ((byte)(2));
            this.ltgPaymentAmount.Size = new System.Drawing.Size(124, 36);
            this.ltgPaymentAmount.TabIndex = 0;
            this.ltgPaymentAmount.Tag = "ltgPaymentAmount";
            this.ltgPaymentAmount.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgPaymentAmount.TextBoxCausesValidation = true;
            this.ltgPaymentAmount.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgPaymentAmount.TextBoxEnabled = true;
            this.ltgPaymentAmount.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgPaymentAmount.TextBoxHeight = 20;
            this.ltgPaymentAmount.TextBoxMaxLength = 32767;
            this.ltgPaymentAmount.TextBoxMultiline = false;
            this.ltgPaymentAmount.TextBoxPasswordChar = '\0';
            this.ltgPaymentAmount.TextBoxReadOnly = false;
            this.ltgPaymentAmount.TextBoxTabIndex = 2;
            this.ltgPaymentAmount.TextBoxText = "";
            this.ltgPaymentAmount.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ltgPaymentAmount.TextBoxWidth = 120;
            this.ltgPaymentAmount.ValueToCompare = null;
            // 
            // ltgNoOfPayments
            // 
            this.ltgNoOfPayments.AllowLeadingZero = false;
            this.ltgNoOfPayments.AllowNegative = true;
            this.ltgNoOfPayments.compareValidation = true;
            this.ltgNoOfPayments.ControlToCompare = null;
            this.ltgNoOfPayments.IsMandatory = true;
            this.ltgNoOfPayments.IsRequired = true;
            this.ltgNoOfPayments.LabelAlign = FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp.LabelAlignment.Right;
            this.ltgNoOfPayments.LabelTabIndex = 50;
            this.ltgNoOfPayments.LabelText = "No Of Payments:";
            this.ltgNoOfPayments.LabelWidth = 87;
            this.ltgNoOfPayments.Location = new System.Drawing.Point(7, 209);
            this.ltgNoOfPayments.MaximumValue = 9223372036854775807L;
            this.ltgNoOfPayments.MinimumValue = 1;
            this.ltgNoOfPayments.Name = "ltgNoOfPayments";
            this.ltgNoOfPayments.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.Greater_Than_Equal;
            this.ltgNoOfPayments.Size = new System.Drawing.Size(124, 36);
            this.ltgNoOfPayments.TabIndex = 20;
            this.ltgNoOfPayments.Tag = "ltgNoOfPayments";
            this.ltgNoOfPayments.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgNoOfPayments.TextBoxCausesValidation = true;
            this.ltgNoOfPayments.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgNoOfPayments.TextBoxEnabled = true;
            this.ltgNoOfPayments.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgNoOfPayments.TextBoxHeight = 20;
            this.ltgNoOfPayments.TextBoxMaxLength = 32767;
            this.ltgNoOfPayments.TextBoxMultiline = false;
            this.ltgNoOfPayments.TextBoxPasswordChar = '\0';
            this.ltgNoOfPayments.TextBoxReadOnly = false;
            this.ltgNoOfPayments.TextBoxTabIndex = 2;
            this.ltgNoOfPayments.TextBoxText = "";
            this.ltgNoOfPayments.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ltgNoOfPayments.TextBoxWidth = 120;
            this.ltgNoOfPayments.ValueToCompare = "0";
            this.ltgNoOfPayments.ViewEnabled = false;
            this.ltgNoOfPayments.TextBoxLeave += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.TextBoxLeaveHandler(ltgNoOfPayments_TextBoxTextChanged);
            // 
            // lcgFrequencyID
            // 
            this.lcgFrequencyID.AddBlankRow = false;
            this.lcgFrequencyID.ComboBoxCausesValidation = true;
            this.lcgFrequencyID.ComboBoxDataSource = null;
            this.lcgFrequencyID.ComboBoxDescriptionMember = "";
            this.lcgFrequencyID.ComboBoxDisplayMember = "";
            this.lcgFrequencyID.ComboBoxEnabled = true;
            this.lcgFrequencyID.ComboBoxItemHeight = 13;
            this.lcgFrequencyID.ComboBoxMaxDropDownItems = 8;
            this.lcgFrequencyID.ComboBoxMaxLength = 0;
            this.lcgFrequencyID.ComboBoxSelectedIndex = -1;
            this.lcgFrequencyID.ComboBoxSelectedItem = null;
            this.lcgFrequencyID.ComboBoxSelectedText = "";
            this.lcgFrequencyID.ComboBoxSelectedValue = null;
            this.lcgFrequencyID.ComboBoxShowDescription = false;
            this.lcgFrequencyID.ComboBoxSorted = false;
            this.lcgFrequencyID.ComboBoxTabIndex = 2;
            this.lcgFrequencyID.ComboBoxText = "";
            this.lcgFrequencyID.ComboBoxValueMember = "";
            this.lcgFrequencyID.ComboBoxWidth = 120;
            this.lcgFrequencyID.IsRequired = false;
            this.lcgFrequencyID.LabelAlign = FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Right;
            this.lcgFrequencyID.LabelTabIndex = 0;
            this.lcgFrequencyID.LabelText = "Frequency:";
            this.lcgFrequencyID.LabelWidth = 60;
            this.lcgFrequencyID.Location = new System.Drawing.Point(145, 279);
            this.lcgFrequencyID.Name = "lcgFrequencyID";
            this.lcgFrequencyID.Size = new System.Drawing.Size(124, 37);
            this.lcgFrequencyID.TabIndex = 40;
            this.lcgFrequencyID.Tag = "lcgFrequency";
            this.lcgFrequencyID.ViewEnabled = false;
            // 
            // ldpStartDate
            // 
            this.ldpStartDate.CompareWith = null;
            this.ldpStartDate.DatePickerCausesValidation = true;
            this.ldpStartDate.DatePickerEnabled = true;
            this.ldpStartDate.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ldpStartDate.DatePickerMaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            this.ldpStartDate.DatePickerMinDate = System.DateTime.Now;
            this.ldpStartDate.DatePickerValue = System.DateTime.Now;
            this.ldpStartDate.DatePickerWidth = 90;
            this.ldpStartDate.IsMandatory = false;
            this.ldpStartDate.IsRequired = false;
            this.ldpStartDate.LabelText = "Start date:";
            this.ldpStartDate.LabelWidth = 58;
            this.ldpStartDate.Location = new System.Drawing.Point(7, 279);
            this.ldpStartDate.Name = "ldpDateStart";
            this.ldpStartDate.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.Greater_Than;
            this.ldpStartDate.ShowUpDown = false;
            this.ldpStartDate.Size = new System.Drawing.Size(124, 36);
            this.ldpStartDate.TabIndex = 50;
            this.ldpStartDate.Tag = "ldpDateStart";
            this.ldpStartDate.ValueToCompare = null;
            // 
            // ltgAccountBalance
            // 
            this.ltgAccountBalance.AllowNegative = true;
            this.ltgAccountBalance.compareValidation = false;
            this.ltgAccountBalance.ControlToCompare = null;
            this.ltgAccountBalance.IsMandatory = false;
            this.ltgAccountBalance.IsRequired = false;
            this.ltgAccountBalance.LabelAlign = FWK.UI.NordabexBtnGrp.NordabexLblCurTxtGrp.LabelAlignment.Right;
            this.ltgAccountBalance.LabelTabIndex = 0;
            this.ltgAccountBalance.LabelText = "Account Balance:";
            this.ltgAccountBalance.LabelWidth = 92;
            this.ltgAccountBalance.Location = new System.Drawing.Point(7, 167);
            this.ltgAccountBalance.MaximumValue = new decimal(new int[] { -1, -1, -1, 0 });
            this.ltgAccountBalance.MinimumValue = new decimal(new int[] { -1, -1, -1, -2147483648 });
            this.ltgAccountBalance.Name = "ltgAccountBalance";
            this.ltgAccountBalance.Precision = ((byte)(0));
            this.ltgAccountBalance.Scale = ((byte)(0));
            this.ltgAccountBalance.Size = new System.Drawing.Size(121, 36);
            this.ltgAccountBalance.TabIndex = 0;
            this.ltgAccountBalance.Tag = "ltgAccountBalance";
            this.ltgAccountBalance.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgAccountBalance.TextBoxCausesValidation = true;
            this.ltgAccountBalance.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgAccountBalance.TextBoxEnabled = true;
            this.ltgAccountBalance.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgAccountBalance.TextBoxHeight = 20;
            this.ltgAccountBalance.TextBoxMaxLength = 9;
            this.ltgAccountBalance.TextBoxMultiline = false;
            this.ltgAccountBalance.TextBoxPasswordChar = '\0';
            this.ltgAccountBalance.TextBoxReadOnly = false;
            this.ltgAccountBalance.TextBoxTabIndex = 2;
            this.ltgAccountBalance.TextBoxText = "";
            this.ltgAccountBalance.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ltgAccountBalance.TextBoxWidth = 120;
            this.ltgAccountBalance.ValueToCompare = null;
            // 
            // ltgArrangementAmount
            // 
            this.ltgArrangementAmount.AllowNegative = true;
            this.ltgArrangementAmount.compareValidation = true;
            this.ltgArrangementAmount.ControlToCompare = null;
            this.ltgArrangementAmount.IsMandatory = true;
            this.ltgArrangementAmount.IsRequired = true;
            this.ltgArrangementAmount.LabelAlign = FWK.UI.NordabexBtnGrp.NordabexLblCurTxtGrp.LabelAlignment.Right;
            this.ltgArrangementAmount.LabelTabIndex = 35;
            this.ltgArrangementAmount.LabelText = "Arrangement Amount:";
            this.ltgArrangementAmount.LabelWidth = 109;
            this.ltgArrangementAmount.Location = new System.Drawing.Point(145, 167);
            this.ltgArrangementAmount.MaximumValue = new decimal(new int[] { -1, -1, -1, 0 });
            this.ltgArrangementAmount.MinimumValue = new decimal(new int[] { -1, -1, -1, -2147483648 });
            this.ltgArrangementAmount.Name = "ltgArrangementAmount";
            this.ltgArrangementAmount.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.Greater_Than_Equal;
            this.ltgArrangementAmount.Precision = ((byte)(12));
            this.ltgArrangementAmount.Scale = ((byte)(2));
            this.ltgArrangementAmount.Size = new System.Drawing.Size(124, 36);
            this.ltgArrangementAmount.TabIndex = 10;
            this.ltgArrangementAmount.Tag = "ltgArrangementAmount";
            this.ltgArrangementAmount.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgArrangementAmount.TextBoxCausesValidation = true;
            this.ltgArrangementAmount.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgArrangementAmount.TextBoxEnabled = true;
            this.ltgArrangementAmount.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgArrangementAmount.TextBoxHeight = 20;
            this.ltgArrangementAmount.TextBoxMaxLength = 32767;
            this.ltgArrangementAmount.TextBoxMultiline = false;
            this.ltgArrangementAmount.TextBoxPasswordChar = '\0';
            this.ltgArrangementAmount.TextBoxReadOnly = false;
            this.ltgArrangementAmount.TextBoxTabIndex = 2;
            this.ltgArrangementAmount.TextBoxText = "";
            this.ltgArrangementAmount.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ltgArrangementAmount.TextBoxWidth = 120;
            this.ltgArrangementAmount.ValueToCompare = "0";
            this.ltgArrangementAmount.TextBoxLeave += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.TextBoxLeaveHandler(CalculateRemainingBalance);
            // 
            // ltgRemainingBalance
            // 
            this.ltgRemainingBalance.AllowNegative = true;
            this.ltgRemainingBalance.compareValidation = false;
            this.ltgRemainingBalance.ControlToCompare = null;
            this.ltgRemainingBalance.IsMandatory = false;
            this.ltgRemainingBalance.IsRequired = false;
            this.ltgRemainingBalance.LabelAlign = FWK.UI.NordabexBtnGrp.NordabexLblCurTxtGrp.LabelAlignment.Right;
            this.ltgRemainingBalance.LabelTabIndex = 45;
            this.ltgRemainingBalance.LabelText = "Remaining Balance:";
            this.ltgRemainingBalance.LabelWidth = 102;
            this.ltgRemainingBalance.Location = new System.Drawing.Point(284, 167);
            this.ltgRemainingBalance.MaximumValue = new decimal(new int[] { -1, -1, -1, 0 });
            this.ltgRemainingBalance.MinimumValue = new decimal(new int[] { -1, -1, -1, -2147483648 });
            this.ltgRemainingBalance.Name = "ltgRemainingBalance";
            this.ltgRemainingBalance.Precision = ((byte)(0));
            this.ltgRemainingBalance.Scale = ((byte)(0));
            this.ltgRemainingBalance.Size = new System.Drawing.Size(124, 36);
            this.ltgRemainingBalance.TabIndex = 0;
            this.ltgRemainingBalance.Tag = "ltgRemainingBalance";
            this.ltgRemainingBalance.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgRemainingBalance.TextBoxCausesValidation = true;
            this.ltgRemainingBalance.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgRemainingBalance.TextBoxEnabled = true;
            this.ltgRemainingBalance.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgRemainingBalance.TextBoxHeight = 20;
            this.ltgRemainingBalance.TextBoxMaxLength = 9;
            this.ltgRemainingBalance.TextBoxMultiline = false;
            this.ltgRemainingBalance.TextBoxPasswordChar = '\0';
            this.ltgRemainingBalance.TextBoxReadOnly = false;
            this.ltgRemainingBalance.TextBoxTabIndex = 2;
            this.ltgRemainingBalance.TextBoxText = "";
            this.ltgRemainingBalance.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ltgRemainingBalance.TextBoxWidth = 120;
            this.ltgRemainingBalance.ValueToCompare = null;
            // 
            // chkIsDueWithRegularBill
            // 
            this.chkIsDueWithRegularBill.AutoSize = true;
            this.chkIsDueWithRegularBill.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIsDueWithRegularBill.Location = new System.Drawing.Point(7, 255);
            this.chkIsDueWithRegularBill.Name = "chkIsDueWithRegularBill";
            this.chkIsDueWithRegularBill.Size = new System.Drawing.Size(138, 18);
            this.chkIsDueWithRegularBill.TabIndex = 30;
            this.chkIsDueWithRegularBill.Tag = "chkIsDueWithRegularBill";
            this.chkIsDueWithRegularBill.Text = "Due with regular billing";
            this.chkIsDueWithRegularBill.UseVisualStyleBackColor = true;
            this.chkIsDueWithRegularBill.CheckedChanged += new System.EventHandler(this.chkIsDueWithRegularBill_CheckedChanged);
            // 
            // grdAccountService
            // 
            this.grdAccountService.AddBtnEnable = false;
            this.grdAccountService.AddBtnTag = "NordabexAddBtn";
            this.grdAccountService.AddBtnText = "";
            this.grdAccountService.AddBtnVisible = false;
            this.grdAccountService.AllowNavigation = true;
            this.grdAccountService.DataMember = "";
            this.grdAccountService.DataSource = null;
            this.grdAccountService.DeleteBtnEnable = false;
            this.grdAccountService.DeleteBtnTag = "NordabexDeleteBtn";
            this.grdAccountService.DeleteBtnText = "";
            this.grdAccountService.DeleteBtnVisible = false;
            this.grdAccountService.DeleteDialogResult = System.Windows.Forms.DialogResult.None;
            this.grdAccountService.DeleteTitleID = 0;
            this.grdAccountService.DialogButtons = System.Windows.Forms.MessageBoxButtons.YesNo;
            this.grdAccountService.DialogDefaultButton = System.Windows.Forms.MessageBoxDefaultButton.Button1;
            this.grdAccountService.DialogIcon = System.Windows.Forms.MessageBoxIcon.Question;
            this.grdAccountService.EditBtnEnable = false;
            this.grdAccountService.EditBtnTag = "NordabexEditBtn";
            this.grdAccountService.EditBtnText = "";
            this.grdAccountService.EditBtnVisible = false;
            this.grdAccountService.EnableAddBtn = false;
            this.grdAccountService.EnableDeleteBtn = false;
            this.grdAccountService.EnableEditBtn = false;
            this.grdAccountService.EnableMultipleSelection = false;
            this.grdAccountService.FlatMode = false;
            this.grdAccountService.FormId = 0;
            this.grdAccountService.GridSize = new System.Drawing.Size(400, 100);
            this.grdAccountService.HeaderKey = "CAWSetup.grdAccountService";
            this.grdAccountService.HeaderTextID = 0;
            this.grdAccountService.IsColumnResized = false;
            this.grdAccountService.Location = new System.Drawing.Point(7, 43);
            this.grdAccountService.MessageID = 132;
            this.grdAccountService.Name = "grdAccountService";
            this.grdAccountService.Position = -1;
            this.grdAccountService.PrimaryKey = null;
            this.grdAccountService.ReadOnly = false;
            this.grdAccountService.SelectionMode = FWK.UI.GridSelectionMode.Row_Selection;
            this.grdAccountService.Size = new System.Drawing.Size(405, 118);
            this.grdAccountService.TabIndex = 5;
            this.grdAccountService.TableName = "AccountService";
            this.grdAccountService.Tag = "grdAccountService";
            this.grdAccountService.TriBtnLocation = new System.Drawing.Point(100, 100);
            this.grdAccountService.TriButtonAlignment = NORDABEX.UMS.FWK.UI.ButtonAlignment.Left;
            this.grdAccountService.WillNotifyStateChange = false;
            this.grdAccountService.SelectedRowChanged += new FWK.UI.DataGrid.SelectedRowChangedHandler(this.grdAccountService_SelectedRowChanged);
            // 
            // btnViewHistory
            // 
            this.btnViewHistory.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            this.btnViewHistory.ForeColor = System.Drawing.Color.Yellow;
            this.btnViewHistory.Location = new System.Drawing.Point(333, 292);
            this.btnViewHistory.Name = "btnViewHistory";
            this.btnViewHistory.Size = new System.Drawing.Size(75, 23);
            this.btnViewHistory.TabIndex = 60;
            this.btnViewHistory.Tag = "btnViewHistory";
            this.btnViewHistory.Text = "View History";
            this.btnViewHistory.Click += new System.EventHandler(this.btvViewHistory_Click);
            // 
            // CAWSetup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.btnViewHistory);
            this.Controls.Add(this.grdAccountService);
            this.Controls.Add(this.chkIsDueWithRegularBill);
            this.Controls.Add(this.ltgRemainingBalance);
            this.Controls.Add(this.ltgArrangementAmount);
            this.Controls.Add(this.ltgAccountBalance);
            this.Controls.Add(this.ldpStartDate);
            this.Controls.Add(this.lcgFrequencyID);
            this.Controls.Add(this.ltgNoOfPayments);
            this.Controls.Add(this.ltgPaymentAmount);
            this.Controls.Add(this.ltgDescription);
            this.Location = new System.Drawing.Point(175, 75);
            this.Name = "CAWSetup";
            this.Size = new System.Drawing.Size(425, 328);
            this.Load += new System.EventHandler(this.CAWSetup_Load);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidator)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        /// <summary>
        /// Gets and sets the Max No of Payments for
        /// a Payment Arrangements WizardPage.
        /// </summary>
        /// <remarks>
        /// For Customer Maintenance v3.0.46.0 Task:-5680 Payment Arrangements 
        /// </remarks>
        public int MaxNoOfPayments
        {
            get
            {
                return intMaxNoOfPayments;
            }
            set
            {
                intMaxNoOfPayments = value;
            }
        }
        /// <summary>
        /// The text for the PageTitle property. 
        /// To be used in displaying the title of a Page.
        /// </summary>
        /// <returns> Returns the text for the PageTitle property.</returns>
        public override string PageTitle
        {
            get
            {
                return "Enter arrangement details";
            }
        }
        /// <summary>
        /// Called when the wizard page is displayed
        /// </summary> 
        /// <returns>Boolean : True</returns>
        public override bool OnSetActive()
        {
            // Passes only WizardButton.Cancel to SetWizardButtons each time the page becomes
            // active.
            this.Wizard.SetWizardButtons(WizardButton.Cancel);
            return true;
        }
        /// <summary>
        /// To handle the Load event on CAWSetup page
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        private void CAWSetup_Load(object sender, System.EventArgs e)
        {
            // Fields are filled first, then the three computed fields are disabled so the user can
            // only read them.
            this.PopulateDetails();
            this.ltgAccountBalance.EnableControl(false);
            this.ltgRemainingBalance.EnableControl(false);
            this.ltgPaymentAmount.EnableControl(false);
        }
        /// <summary>
        /// To fill values in the datagrid and PopulateValues Method 
        /// for ltgNoOfPayments.TextBoxText, dropdown for Frequency and date
        /// </summary>
        private void PopulateDetails()
        {
            // Assumes a non-null result has at least one row, because Rows[0] is read without a
            // count check.
            dtbCompany = RemoteObjects.Invoke<ICompany, DataTable>(objCompany => objCompany.FetchCompanyArrangement(NORDABEXInit.CompanyID));
            //For Customer Maintenance v3.0.46.0 Task:-5680 Payment Arrangements 
            if (dtbCompany != null)
            {
                // This value is both the validation limit and the default shown in the payment
                // count field.
                this.MaxNoOfPayments = Convert.ToInt32(dtbCompany.Rows[0]["MaxPayments"]);//For Customer Maintenance v3.0.46.0 Task:-5680 Payment Arrangements 
            }
            // Set here so the field has a value even if the balance fetch below fails; it is set
            // again after the grid loads.
            this.ltgNoOfPayments.TextBoxText = this.MaxNoOfPayments.ToString();
            //For Customer Maintenance v3.0.0.0-1566(Against NTM v3.0.0.0-1200) Payment Arrangements - Edit
            //blIsPrepopulatedCombo added to considerate the previous settings for combos while navigating to accounts service (previous ).
            //This is required for scenarios while processing Edit and Arrange operation.
            if (!blIsPrepopulatedCombo)
            {
                // Runs only on the first call; see the flag's declaration.
                this.PrePopulateCombo();
            }
            try
            {
                // TableName must be "AccountService" to match the grid's TableName, the style
                // MappingName in ApplyGridStyle and the key CommitChanges uses in WizardSource.
                dtbServiceBalance = RemoteObjects.Invoke<ICustomer, DataTable>(objCustomer => objCustomer.GetBalanceOnServices(Wizard.CustomerID, Wizard.LocationID));
                dtbServiceBalance.TableName = "AccountService";
                this.grdAccountService.DataSource = dtbServiceBalance;
                // Stops the grid from offering a blank new row, which would lack a Balance and a
                // Selected value.
                dtbServiceBalance.DefaultView.AllowNew = false;
                this.ApplyGridStyle();
                // The filter "1 = 1" matches every row, so this totals all services whether ticked
                // or not. For example, balances 40.00 and 60.50 give 100.50. This local shadows
                // the field of the same name, which is left unchanged here.
                decimal decAccountBalance = Convert.ToDecimal(dtbServiceBalance.Compute("Sum(Balance)", "1 = 1"));
                NumberFormatInfo cultureinfo = this.cuInfo.NumberFormat;
                // The total is turned into text and parsed back, then written in the culture's
                // currency format, e.g. 100.50 shows as "$100.50" under en-US. Account balance and
                // arrangement amount start equal, so the remaining balance starts at zero.
                decimal decAccountBal = decimal.Parse(decAccountBalance.ToString(), NumberStyles.Currency, cultureinfo);
                this.ltgAccountBalance.TextBoxText = decimal.Parse(decAccountBal.ToString()).ToString("c");
                this.ltgArrangementAmount.TextBoxText = decimal.Parse(decAccountBal.ToString()).ToString("c");
                this.ltgNoOfPayments.TextBoxText = this.MaxNoOfPayments.ToString();
                // CalculateRemainingBalance already calls CalculateInstallmentAmount when both
                // fields have text, so the next call repeats that step.
                CalculateRemainingBalance();
                CalculateInstallmentAmount();
            }
            catch (NORDABEX.UMS.ExceptionManager.FacadeException fexObj)
            {
                // Only FacadeException is caught here; any other exception leaves this method.
                MessageBox.Show(Wizard, fexObj.Message, this.Wizard.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// To PrePopulate combobox for Frequency
        /// </summary>
        private void PrePopulateCombo()
        {
            try
            {
                //For Customer Maintenance v3.0.0.0-1566(Against NTM v3.0.0.0-1200) Payment Arrangements - Edit
                //blIsPrepopulatedCombo added to considerate the previous settings for combos while navigating to accounts service (previous ).
                //This is required for scenarios while processing Edit and Arrange operation.
                blIsPrepopulatedCombo = true;
                // The flag above is already true when this call runs, so a failed fetch is not
                // retried by later PopulateDetails calls.
                dtbFrequency = RemoteObjects.Invoke<ICustomer, DataTable>(objCustomer => objCustomer.GetArrangementFrequency());
                dtbFrequency.TableName = "Frequency";
                // The selected value is later read as an ArrangementFrequencyID by CommitChanges
                // and MaximumPayArrangements.
                this.lcgFrequencyID.Bind(dtbFrequency, "Frequency", "ArrangementFrequencyID");
            }
            catch (NORDABEX.UMS.ExceptionManager.FacadeException fexObj)
            {
                MessageBox.Show(Wizard, fexObj.Message, this.Wizard.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(Wizard, CustomMessage.Get(ex), Wizard.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Applies a style to the grid
        /// </summary>
        private void ApplyGridStyle()
        {
            // A DataGrid applies a table style only when its MappingName equals the bound table's
            // TableName, here "AccountService".
            DataGridTableStyle DtStyle = new DataGridTableStyle();
            DtStyle.RowHeadersVisible = false;
            DtStyle.MappingName = "AccountService";
            DtStyle.ReadOnly = false;
            // Set up a check box column style. 

            FWK.UI.DataGridColumnStyles.DataGridCheckBoxColumn colStyleSelectCheckBox = new UMS.FWK.UI.DataGridColumnStyles.DataGridCheckBoxColumn();
            // Selected is the only editable column. Its values feed the totals in
            // grdAccountService_SelectedRowChanged and the rows of SelectedService in
            // CommitChanges.
            colStyleSelectCheckBox.MappingName = "Selected";
            colStyleSelectCheckBox.HeaderText = "";
            colStyleSelectCheckBox.Alignment = HorizontalAlignment.Center;
            colStyleSelectCheckBox.Width = 50;
            colStyleSelectCheckBox.ReadOnly = false;
            DtStyle.GridColumnStyles.Add(colStyleSelectCheckBox);

            FWK.UI.DataGridColumnStyles.DataGridStringColumn colStyleServiceName = new UMS.FWK.UI.DataGridColumnStyles.DataGridStringColumn();
            colStyleServiceName.MappingName = "Service";
            colStyleServiceName.HeaderText = "";
            colStyleServiceName.NullText = "";
            colStyleServiceName.ReadOnly = true;
            colStyleServiceName.Width = 195;
            DtStyle.GridColumnStyles.Add(colStyleServiceName);

            FWK.UI.DataGridColumnStyles.DataGridCurrencyColumn colStyleBalance = new UMS.FWK.UI.DataGridColumnStyles.DataGridCurrencyColumn();
            colStyleBalance.MappingName = "Balance";
            colStyleBalance.HeaderText = "";
            colStyleBalance.NullText = "";
            colStyleBalance.Width = 150;
            colStyleBalance.ReadOnly = true;
            DtStyle.GridColumnStyles.Add(colStyleBalance);

            //Added for Customer maintenance v.3.0.40.0 service arrange/edit feature
            FWK.UI.DataGridColumnStyles.DataGridIntegerColumn colStyleMode = new UMS.FWK.UI.DataGridColumnStyles.DataGridIntegerColumn();
            colStyleMode.MappingName = "Mode";
            colStyleMode.NullText = "";
            colStyleMode.ReadOnly = true;
            // A width of zero keeps Mode in the style while hiding it from view.
            colStyleMode.Width = 0;
            DtStyle.GridColumnStyles.Add(colStyleMode);

            // The styles are cleared first because the collection rejects a second style with the
            // same MappingName, which would happen if PopulateDetails ran again.
            if (this.grdAccountService.TableStyles.Count > 0)
            {
                this.grdAccountService.TableStyles.Clear();
            }
            this.grdAccountService.TableStyles.Add(DtStyle);
        }
        /// <summary>
        /// Overrides the base page's OnWizardBack() method 
        /// </summary>
        protected internal override string OnWizardBack()
        {
            // Going back is also gated by validation. On failure the method returns this page's
            // own Name, "CAWSetup", instead of the previous page.
            if (IsValidData())
            {
                return base.OnWizardBack();
            }
            return "CAWSetup";
        }
        /// <summary>
        /// Overrides the base page's OnWizardNext() method
        /// so that the wizard will behave as required.
        /// </summary>
        public override string OnWizardNext()
        {
            // Validation comes before committing. blIsValid is tested again afterwards because
            // CommitChanges sets it false when any step throws.
            if (IsValidData())
            {
                this.CommitChanges();
                if (this.blIsValid)
                {
                    return base.OnWizardNext();
                }
            }
            return "CAWSetup";
        }
        /// <summary>
        /// Commits the changes of the underlying controls
        /// by binding the values with a data table and adding
        /// it to the wizard's datasource ready to be persisted
        /// on finish.
        /// </summary>
        private void CommitChanges()
        {
            try
            {
                
                // A DataSet refuses two tables with one name, so any earlier copy is removed
                // before the current service table is added.
                if (Wizard.WizardSource.Tables.Contains("AccountService"))
                {
                    Wizard.WizardSource.Tables.Remove("AccountService");
                }
                Wizard.WizardSource.Tables.Add(this.dtbServiceBalance);
                // Marks all rows unchanged, including the Selected edits the user made in the
                // grid.
                Wizard.WizardSource.Tables["AccountService"].AcceptChanges();

                if (Wizard.WizardSource.Tables.Contains("SelectedService"))
                {
                    Wizard.WizardSource.Tables.Remove("SelectedService");
                }

                DataTable dtbSelectedTable = new DataTable("SelectedService");
                DataColumn dtcCSID = new DataColumn("ServiceID", typeof(string));
                dtbSelectedTable.Columns.Add(dtcCSID);

                // Convert.ToBoolean of the text needs "True" or "False". A null Selected becomes
                // "", which throws and lands in the catch below, marking the page invalid.
                for (int intIndex = 0; intIndex < this.dtbServiceBalance.Rows.Count; intIndex++)
                {
                    if (Convert.ToBoolean(this.dtbServiceBalance.Rows[intIndex]["Selected"].ToString()))
                    {
                        DataRow drnewrow = dtbSelectedTable.NewRow();
                        // The ServiceID column is string-typed, so the value is stored as text.
                        drnewrow["ServiceID"] = this.dtbServiceBalance.Rows[intIndex]["ServiceID"];
                        dtbSelectedTable.Rows.Add(drnewrow);
                    }
                }
                //add the new datatable
                Wizard.WizardSource.Tables.Add(dtbSelectedTable);

                if (Wizard.WizardSource.Tables.Contains("CustomerArrangement"))
                {
                    Wizard.WizardSource.Tables.Remove("CustomerArrangement");
                }

                DataTable dtbCustomerArrangementTable = new DataTable("CustomerArrangement");
                DataColumn dtcCustomerLocationID = new DataColumn("CustomerLocationID", typeof(int));
                DataColumn dtcDescription = new DataColumn("Description", typeof(string));
                DataColumn dtcArrangementAmount = new DataColumn("ArrangementAmount", typeof(decimal));
                DataColumn dtcNoOfPayments = new DataColumn("NoOfPayments", typeof(int));
                DataColumn dtcIsDueWithRegularBill = new DataColumn("IsDueWithRegularBill", typeof(bool));
                DataColumn dtcArrangementFrequencyID = new DataColumn("ArrangementFrequencyID", typeof(int));
                DataColumn dtcArrangementDate = new DataColumn("ArrangementDate", typeof(string));
                DataColumn dtcStartDate = new DataColumn("StartDate", typeof(string));
                DataColumn dtcUser = new DataColumn("UserAltered", typeof(int));
                //NORDABEX.UMS.1615
                DataColumn dtcArrangementNo = new DataColumn("ArrangementNo", typeof(string));

                dtbCustomerArrangementTable.Columns.Add(dtcCustomerLocationID);
                dtbCustomerArrangementTable.Columns.Add(dtcDescription);
                dtbCustomerArrangementTable.Columns.Add(dtcArrangementAmount);
                dtbCustomerArrangementTable.Columns.Add(dtcNoOfPayments);
                dtbCustomerArrangementTable.Columns.Add(dtcIsDueWithRegularBill);
                dtbCustomerArrangementTable.Columns.Add(dtcArrangementFrequencyID);
                dtbCustomerArrangementTable.Columns.Add(dtcArrangementDate);
                dtbCustomerArrangementTable.Columns.Add(dtcStartDate);
                dtbCustomerArrangementTable.Columns.Add(dtcUser);
                //NORDABEX.UMS.1615
                dtbCustomerArrangementTable.Columns.Add(dtcArrangementNo);

                //Getting Customer Location
                DataRow drCusomer = dtbCustomerArrangementTable.NewRow();
                NumberFormatInfo cultureinfo = this.cuInfo.NumberFormat;
                // The remote call maps the wizard's customer and location to a single key for the
                // arrangement row.
                drCusomer["CustomerLocationID"] = RemoteObjects.Invoke<ICustomerUtils, int>(objCustUtils => objCustUtils.GetCustomerLocationID(Wizard.CustomerID, Wizard.LocationID));                          
                drCusomer["Description"] = this.ltgDescription.TextBoxText;

                // Reads back the currency text, e.g. "$40.00" becomes 40.00. The payment count is
                // stored as text, which the int column converts; non-numeric text throws into the
                // catch.
                decimal amount = decimal.Parse(this.ltgArrangementAmount.TextBoxText, NumberStyles.Currency, cultureinfo);
                drCusomer["ArrangementAmount"] = amount;
                drCusomer["NoOfPayments"] = this.ltgNoOfPayments.TextBoxText;
                // The frequency is still written even when the combo is hidden because the
                // payments are due with regular billing.
                drCusomer["ArrangementFrequencyID"] = this.lcgFrequencyID.ComboBoxSelectedValue;
                drCusomer["IsDueWithRegularBill"] = this.chkIsDueWithRegularBill.Checked;
                // Both dates are stored as short-date strings in the current culture, not as
                // DateTime values.
                drCusomer["ArrangementDate"] = DateTime.Now.ToShortDateString();

                drCusomer["StartDate"] = this.ldpStartDate.DatePickerValue.Date.ToShortDateString();
                drCusomer["UserAltered"] = NORDABEXInit.UserIDNo;

                dtbCustomerArrangementTable.Rows.Add(drCusomer);

                //add the new datatable
                Wizard.WizardSource.Tables.Add(dtbCustomerArrangementTable);
                Wizard.WizardSource.Tables["CustomerArrangement"].AcceptChanges();

                if (Wizard.WizardSource.Tables.Contains("AccountBalance"))
                {
                    Wizard.WizardSource.Tables.Remove("AccountBalance");
                }

                DataTable dtbAccountBalance = new DataTable("AccountBalance");
                DataColumn dtcAccountBalance = new DataColumn("AccountBalance", typeof(decimal));
                dtbAccountBalance.Columns.Add(dtcAccountBalance);

                DataRow drNewAccountBalance = dtbAccountBalance.NewRow();

                // After a grid change this field holds only the total of the ticked services, not
                // the whole account.
                decimal decAccntBalance = decimal.Parse(ltgAccountBalance.TextBoxText, NumberStyles.Currency, cultureinfo);
                drNewAccountBalance["AccountBalance"] = decAccntBalance;

                dtbAccountBalance.Rows.Add(drNewAccountBalance);

                //add the new datatable
                Wizard.WizardSource.Tables.Add(dtbAccountBalance);
                Wizard.WizardSource.Tables["AccountBalance"].AcceptChanges();
                //NORDABEX.UMS.1017
                //Added to remove duplicate table that was created
                if (Wizard.WizardSource.Tables.Contains("Frequency"))
                {
                    Wizard.WizardSource.Tables.Remove("Frequency");
                }                
                // The frequency list goes to WizardSource as well; the earlier copy is removed
                // above to avoid a duplicate name.
                Wizard.WizardSource.Tables.Add(dtbFrequency);

                // Marks every table in the wizard's data set unchanged.
                Wizard.WizardSource.AcceptChanges();
            }
            catch (Exception ex)
            {
                // Tables replaced before the failing step stay replaced; only the flag and the
                // message show the failure.
                this.blIsValid = false;
                MessageBox.Show(Wizard, CustomMessage.Get(ex), this.Wizard.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Hides the frequency when the arrangement is due with regular billing
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkIsDueWithRegularBill_CheckedChanged(object sender, System.EventArgs e)
        {
            // When checked, the frequency combo is hidden and MaximumPayArrangements uses the
            // location's billing-period days instead.
            if (this.chkIsDueWithRegularBill.Checked)
                this.lcgFrequencyID.Visible = false;
            else
                this.lcgFrequencyID.Visible = true;
        }
        /// <summary>
        /// This Method will Trigger when there is change in Checkbox value.  
        /// </summary>
        private void grdAccountService_SelectedRowChanged()
        {
            // Recomputes the account balance as the sum of Balance over ticked rows only, e.g.
            // ticked 25.00 and 15.25 give 40.25.
            decimal decBalance = default(decimal);
            //Added for Customer Maintenance v3.0.44.0 Task 5503:-Service Arrangemments
            int IntSelectedCount = 0;
            // With no table or no rows the error is cleared and the balance becomes zero.
            if (this.dtbServiceBalance != null && this.dtbServiceBalance.Rows.Count > 0)
            {
                int intServiceCount = dtbServiceBalance.Rows.Count;

                for (int intIndex = 0; intIndex < intServiceCount; intIndex++)
                {
                    if (Convert.ToBoolean(this.dtbServiceBalance.Rows[intIndex]["Selected"].ToString()))
                    {
                        decBalance = decBalance + Convert.ToDecimal(this.dtbServiceBalance.Rows[intIndex]["Balance"].ToString());
                        this.blIsServiceSelected = true;
                        IntSelectedCount++;
                    }
                }

                //Added for Customer Maintenance v3.0.44.0 Task 5503:-Service Arrangemments
                if (IntSelectedCount == 0)
                {
                    // The message appears only while blIsValid is still true, and blIsValid is
                    // cleared right after, so further changes with nothing ticked show no new box
                    // until a service is ticked again.
                    if (this.blIsValid)
                    {
                        MessageBox.Show(this, ResourceHolder.GetMessage("123"), "Payment Arrangement", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        Wizard.SetError(grdAccountService, "At least one Service must be selected ");
                        this.blIsServiceSelected = false;
                        this.blIsValid = false;
                    }
                }
                else
                {
                    //Added for Customer Maintenance v3.0.44.0 Task 5503:-Service Arrangemments
                    this.blIsValid = true;
                    // Ticking any row restores both flags and removes the grid error.
                    blIsServiceSelected = true;
                    Wizard.ClearError(grdAccountService);
                }
            }
            else
            {
                Wizard.ClearError(grdAccountService);
            }
            

            // decimal.ToString never yields an empty string, so the branch below always runs and
            // turns e.g. 40.25 into "$40.25".
            this.ltgAccountBalance.TextBoxText = decBalance.ToString();
            if (this.ltgAccountBalance.TextBoxText != "")
            {
                NumberFormatInfo cultureinfo = CultureInfo.CurrentCulture.NumberFormat;
                decimal decAccntBal = decimal.Parse(this.ltgAccountBalance.TextBoxText, NumberStyles.Currency, cultureinfo);
                ltgAccountBalance.TextBoxText = decimal.Parse(decAccntBal.ToString()).ToString("c");
            }
            // The arrangement amount is kept as typed; only the remaining balance and the
            // per-payment amount change.
            CalculateRemainingBalance();
        }
        /// <summary>
        /// This Method will calculate Remaining Balance 
        /// depending upon the textbox value in Account Balance and Arrangement Amount  
        /// </summary>
        private void CalculateRemainingBalance()
        {
            try
            {
                // Does nothing while either field is blank.
                if (ltgAccountBalance.TextBoxText.Trim().Length > 0 && ltgArrangementAmount.TextBoxText.Trim().Length > 0)
                {
                    this.decAccountBalance = decimal.Parse("0.0");
                    this.decArrangementAmount = decimal.Parse("0.0");
                    NumberFormatInfo cultureinfo = CultureInfo.CurrentCulture.NumberFormat;
                    this.decAccountBalance = decimal.Parse(ltgAccountBalance.TextBoxText, NumberStyles.Currency, cultureinfo);
                    this.decArrangementAmount = decimal.Parse(ltgArrangementAmount.TextBoxText, NumberStyles.Currency, cultureinfo);
                    // For example, a balance of $100.50 and an amount of $40.00 give 60.50. A
                    // negative result leaves the remaining-balance field with its old text.
                    this.decRemainingBalance = decAccountBalance - decArrangementAmount;
                    //NORDABEX.UMS.1186
                    ltgArrangementAmount.TextBoxText = decimal.Parse(decArrangementAmount.ToString()).ToString("c");
                    if (this.decRemainingBalance >= 0)
                    {
                        decimal decAccntBal = decimal.Parse(decRemainingBalance.ToString(), NumberStyles.Currency, cultureinfo);
                        ltgRemainingBalance.TextBoxText = decimal.Parse(decAccntBal.ToString()).ToString("c");
                    }
                    // The per-payment amount is recomputed from the amount just parsed.
                    CalculateInstallmentAmount();
                }
            }
            catch (System.Exception e)
            {
                // Text that does not parse as currency is reported in a message box instead of
                // leaving the handler.
                MessageBox.Show(this, CustomMessage.Get(e), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// This Method will calculate Installment Amount 
        /// depending upon the textbox value in ltgArrangementAmount and ltgNoOfPayments 
        /// </summary>
        private void CalculateInstallmentAmount()
        {
            decimal decInstAmount = default(decimal);
            decimal decNoOfPayments = new decimal();
            // A blank count counts as zero, which skips the calculation. Convert.ToDecimal runs
            // before the try block, so its exceptions are not caught here.
            if (this.ltgNoOfPayments.TextBoxText == "")
                decNoOfPayments = 0;
            else
                decNoOfPayments = Convert.ToDecimal(this.ltgNoOfPayments.TextBoxText);

            try
            {
                if (ltgArrangementAmount.TextBoxText.Trim().Length > 0 && decNoOfPayments > 0)
                {
                    this.decArrangementAmount = decimal.Parse("0.0");
                    NumberFormatInfo cultureinfo = CultureInfo.CurrentCulture.NumberFormat;

                    this.decArrangementAmount = decimal.Parse(ltgArrangementAmount.TextBoxText, NumberStyles.Currency, cultureinfo);

                    //NORDABEX.UMS.1125
                    decInstAmount = Math.Round(this.decArrangementAmount / decNoOfPayments, 2);
                    // A zero result leaves the previous payment amount in the field.
                    if (decInstAmount != 0)
                    {
                        cultureinfo = CultureInfo.CurrentCulture.NumberFormat;
                        decimal decInstall = decimal.Parse(decInstAmount.ToString(), NumberStyles.Currency, cultureinfo);
                        ltgPaymentAmount.TextBoxText = decimal.Parse(decInstall.ToString()).ToString("c");
                    }
                }
            }
          
            catch (System.Exception e)
            {
                MessageBox.Show(this, CustomMessage.Get(e), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// This Method will Trigger when leaving NoOfPayments and recalculates the installment amount  
        /// </summary>
        private void ltgNoOfPayments_TextBoxTextChanged()
        {
            // Wired to TextBoxLeave of ltgNoOfPayments, so the recalculation happens when focus
            // leaves the field, not on every keystroke.
            CalculateInstallmentAmount();
        }
        /// <summary>
        /// To validate for the values of Account balance,Arrangement amount and Frequency  
        /// </summary>
        /// <returns>blIsValid</returns>
        private bool IsValidData()
        {
            // Starts from valid on every call; each check below can only clear it.
            this.blIsValid = true;
            decimal decArrangement = default(decimal), decAccntBal = default(decimal);
            NumberFormatInfo cultureinfo = CultureInfo.CurrentCulture.NumberFormat;

            //For Customer Maintenance v3.0.46.0 Task 5680:- Payment Arrangements
            if (this.ltgNoOfPayments.TextBoxText != "")
            {
                decimal decNumberOfPayments = Convert.ToDecimal(this.ltgNoOfPayments.TextBoxText);
                // The count must not exceed either the company limit or the date-based limit. With
                // a company limit of 24 and a date-based limit of 97, entering 30 fails and the
                // message ends with "24".
                int maxPayCount = MaximumPayArrangements();
                if (decNumberOfPayments > this.intMaxNoOfPayments || decNumberOfPayments > maxPayCount)
                {
                    string maxPayNumber = this.intMaxNoOfPayments < maxPayCount ? this.intMaxNoOfPayments.ToString() : maxPayCount.ToString();
                    Wizard.SetError(this.ltgNoOfPayments, ResourceHolder.GetMessage("933") + " " + maxPayNumber);
                    this.blIsValid = false;
                }
                else
                {
                    Wizard.ClearError(this.ltgNoOfPayments);
                }
            }
            //For Customer Maintenance v3.0.46.0 Task 5680:- Payment Arrangements
            if (ltgArrangementAmount.TextBoxText.Trim().Length > 0 && ltgAccountBalance.TextBoxText.Trim().Length > 0)
            {
                decArrangement = decimal.Parse(ltgArrangementAmount.TextBoxText, NumberStyles.Currency, cultureinfo);
                decAccntBal = decimal.Parse(ltgAccountBalance.TextBoxText, NumberStyles.Currency, cultureinfo);
            }
            // The comparison is skipped when either value is zero or an earlier check failed, and
            // in that case an earlier amount error is not cleared.
            if (decArrangement != 0 && decAccntBal != 0 && this.blIsValid)
            {
                if (decArrangement > decAccntBal)
                {
                    Wizard.SetError(ltgArrangementAmount, "Arrangement Amount can not exceed Account balance");
                    this.blIsValid = false;
                }
                else
                {
                    Wizard.ClearError(ltgArrangementAmount);
                }
            }
            // Relies on the flag left by the grid handler; the rows are not recounted here.
            if (!blIsServiceSelected)
            {
                Wizard.SetError(grdAccountService, "At least one Service must be selected ");
                blIsServiceSelected = false;
                blIsValid = false;
            }

            if (!this.blIsServiceSelected)
            {
                MessageBox.Show(this, ResourceHolder.GetMessage("123"), "Payment Arrangement", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Both the validity flag and the service-selection flag must hold for navigation to
            // continue.
            return this.blIsValid && this.blIsServiceSelected;
        }
        /// <summary>
        /// Calling Service's History Report Form if the Form click the btnViewHistory button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btvViewHistory_Click(object sender, System.EventArgs e)
        {
            // The using block disposes the report form after its modal dialog closes.
            using (CustomerLocationHistory objCustomerLocationHistory = new CustomerLocationHistory())
            {
                objCustomerLocationHistory.CustomerID = this.Wizard.CustomerID;
                objCustomerLocationHistory.LocationID = this.Wizard.LocationID;
                //assign the min and max range of the date value
                objCustomerLocationHistory.FromDate = new DateTime(1900, 1, 1);
                // FromDate and ToDate form a fixed, wide range so the history report is not
                // narrowed by date.
                objCustomerLocationHistory.ToDate = new DateTime(2072, 12, 31);
                objCustomerLocationHistory.FormParent = this.Wizard;
                objCustomerLocationHistory.ShowDialog(this);
            }
        }
        //For Customer Maintenance v3.0.46.0 Task 5680:- Payment Arrangements 
        /// <summary>
        /// This Method will calculate the maximum payment arrangement 
        /// </summary>
        /// <returns></returns>
        private int MaximumPayArrangements()
        {
            // Finds how many days one payment period lasts, then how many such periods fit between
            // the start date and a fixed far end date.
            int frequencyDays = 0;
            if (!this.chkIsDueWithRegularBill.Checked)
            {
                // When no frequency is selected, ID 1 is used. The first matching row of the
                // frequency table supplies NoOfDays.
                int intFrequencyIndex = (lcgFrequencyID.ComboBoxSelectedValue != null) ? Convert.ToInt32(lcgFrequencyID.ComboBoxSelectedValue.ToString()) : 1;
                frequencyDays = Convert.ToInt32(this.dtbFrequency.Select("ArrangementFrequencyID = " + intFrequencyIndex.ToString())[0]["NoOfDays"].ToString());
            }
            else
            {
                // For payments due with regular billing, MedianDays from the first row of the
                // location's billing-period data is used instead.
                frequencyDays = Convert.ToInt32(RemoteObjects.Invoke<ILocationUtils, DataTable>(objLocUtils => objLocUtils.GetBillPeriodDays(Wizard.LocationID, NORDABEXInit.CompanyID)).Rows[0]["MedianDays"].ToString());
            }
            // Each period is counted as frequencyDays + 1 days, and the double is rounded with
            // banker's rounding. For example, 3000 days at 30 days per period gives 3000 / 31 =
            // 96.77, which rounds to 97. A zero-day frequency divides by 1.
            return (int)Math.Round(Math.Abs((new DateTime(2079, 6, 6) - this.ldpStartDate.DatePickerValue.Date).TotalDays) / (frequencyDays + 1));
        }
    }
}
