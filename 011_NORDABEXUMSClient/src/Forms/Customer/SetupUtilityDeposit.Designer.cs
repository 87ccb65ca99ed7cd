using NORDABEX.UMS.FWK.UI.Button;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.GroupBox;

namespace NORDABEX.UMS.Client.Forms.Customer
{
    partial class SetupUtilityDeposit
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private NordabexGroupBox grpUtilityDepositInformation;
        private NordabexLblIntTxtGrp ltgLocationNo;
        private NordabexLblIntTxtGrp ltgAccountNo;
        private NordabexLblStrTxtGrp ltgService;
        
        private NordabexGroupBox grpDepositInformation;
        private NordabexButtonBase btnPayment;
        private NordabexButtonBase btnAdjustment;
        private NordabexButtonBase btnHistory;
        
        private NordabexGroupBox grpCalculations;
        private NordabexLblCurTxtGrp ltgDepositPaid;
        private NordabexLblCurTxtGrp ltgDepositBalance;
        private NordabexLblStrTxtGrp ltgDepositNo;
        private NordabexLblComboGrp lcgDepositTypeID;
        private NordabexLblCurTxtGrp ltgDepositCost;
        private NordabexLblDatePickerControl ldpDateDeposit;
        private NordabexLblIntTxtGrp ltgInstallmentCount;
        private NordabexLblComboGrp lcgDepositID;
        
        private System.Data.DataTable dtbDeposit;
        private System.Data.DataTable dtbDepositType;
        private System.Data.DataTable dtbDepositCode;
        private System.Data.DataTable dtbCustService;
        private int intUtilityID = 0;
        private int intUtilityDepositID = 0;
        private int intCustomerID = 0;
        private int intServiceLocationID = 0;
        private int intDepositID = 0;
        private string strLocationNo;
        private string strAccountNo;
        private string strService;
        private NORDABEX.UMS.FWK.UI.NordabexReportBaseForm objReportBase;
        private System.Data.DataTable dtbLocation;
        private System.Data.DataTable dtbCustomers;
        private System.Data.DataTable dtbUtilityDeposit;
        private System.Data.DataTable dtbCompany;
        private NordabexLblComboGrp lcgServiceID;
        private int intPermissionPayment;
        
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpUtilityDepositInformation = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.lcgServiceID = new NordabexLblComboGrp();
            this.ltgService = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgDepositNo = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgAccountNo = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp();
            this.ltgLocationNo = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp();
            this.lcgDepositID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.lcgDepositTypeID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.grpDepositInformation = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.ltgDepositCost = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCurTxtGrp();
            this.ldpDateDeposit = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.ltgInstallmentCount = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp();
            this.btnPayment = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.btnAdjustment = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.btnHistory = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.grpCalculations = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.ltgDepositBalance = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCurTxtGrp();
            this.ltgDepositPaid = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCurTxtGrp();
            this.grpUtilityDepositInformation.SuspendLayout();
            this.grpDepositInformation.SuspendLayout();
            this.grpCalculations.SuspendLayout();
            this.SuspendLayout();
            //
            // ocgOKCancel
            //
            this.ocgOKCancel.CancelBtnText = "&Cancel";
            this.ocgOKCancel.Location = new System.Drawing.Point(504, 393);
            this.ocgOKCancel.Name = "ocgOKCancel";
            this.ocgOKCancel.OKBtnEnabled = true;
            this.ocgOKCancel.TabIndex = 150;
            //
            // grpUtilityDepositInformation
            //
            this.grpUtilityDepositInformation.Controls.Add(this.lcgServiceID);
            this.grpUtilityDepositInformation.Controls.Add(this.ltgService);
            this.grpUtilityDepositInformation.Controls.Add(this.ltgDepositNo);
            this.grpUtilityDepositInformation.Controls.Add(this.ltgAccountNo);
            this.grpUtilityDepositInformation.Controls.Add(this.ltgLocationNo);
            this.grpUtilityDepositInformation.Controls.Add(this.lcgDepositID);
            this.grpUtilityDepositInformation.Controls.Add(this.lcgDepositTypeID);
            this.grpUtilityDepositInformation.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpUtilityDepositInformation.Location = new System.Drawing.Point(10, 20);
            this.grpUtilityDepositInformation.Name = "grpUtilityDepositInformation";
            this.grpUtilityDepositInformation.Size = new System.Drawing.Size(564, 160);
            this.grpUtilityDepositInformation.TabIndex = 1;
            this.grpUtilityDepositInformation.TabStop = false;
            this.grpUtilityDepositInformation.Tag = "grpUtilityDepositInformation";
            this.grpUtilityDepositInformation.Text = "Utility deposit information";
            //
            // lcgServiceID
            //
            this.lcgServiceID.AddBlankRow = false;
            this.lcgServiceID.ComboBoxCausesValidation = true;
            this.lcgServiceID.ComboBoxDataSource = null;
            this.lcgServiceID.ComboBoxDisplayMember = "";
            this.lcgServiceID.ComboBoxEnabled = true;
            this.lcgServiceID.ComboBoxItemHeight = 13;
            this.lcgServiceID.ComboBoxMaxDropDownItems = 8;
            this.lcgServiceID.ComboBoxMaxLength = 0;
            this.lcgServiceID.ComboBoxSelectedIndex = -1;
            this.lcgServiceID.ComboBoxSelectedItem = null;
            this.lcgServiceID.ComboBoxSelectedText = "";
            this.lcgServiceID.ComboBoxSelectedValue = null;
            this.lcgServiceID.ComboBoxSorted = false;
            this.lcgServiceID.ComboBoxTabIndex = 2;
            this.lcgServiceID.ComboBoxText = "";
            this.lcgServiceID.ComboBoxValueMember = "";
            this.lcgServiceID.ComboBoxWidth = 278;
            this.lcgServiceID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgServiceID.IsMandatory = false;
            this.lcgServiceID.IsRequired = false;
            this.lcgServiceID.LabelTabIndex = 0;
            this.lcgServiceID.LabelText = "Service";
            this.lcgServiceID.LabelWidth = 39;
            this.lcgServiceID.Location = new System.Drawing.Point(10, 67);
            this.lcgServiceID.Name = "lcgServiceID";
            this.lcgServiceID.Size = new System.Drawing.Size(278, 37);
            this.lcgServiceID.TabIndex = 30;
            this.lcgServiceID.Tag = "lcgService";
            this.lcgServiceID.ViewEnabled = false;
            this.lcgServiceID.Visible = false;
            this.lcgServiceID.ComboBoxSelectedIndexChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.ComboBoxSelectedIndexChangedHandler(this.lcgServiceID_ComboBoxSelectedIndexChanged);
            //
            // ltgService
            //
            this.ltgService.Expression = "";
            this.ltgService.IsMandatory = true;
            this.ltgService.IsRequired = false;
            this.ltgService.LabelTabIndex = 0;
            this.ltgService.LabelText = "Service";
            this.ltgService.LabelWidth = 39;
            this.ltgService.Length = 0;
            this.ltgService.Location = new System.Drawing.Point(10, 67);
            this.ltgService.Name = "ltgService";
            this.ltgService.Size = new System.Drawing.Size(278, 36);
            this.ltgService.TabIndex = 60;
            this.ltgService.Tag = "lcgService";
            this.ltgService.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgService.TextBoxCausesValidation = true;
            this.ltgService.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgService.TextBoxEnabled = true;
            this.ltgService.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgService.TextBoxHeight = 20;
            this.ltgService.TextBoxMaxLength = 25;
            this.ltgService.TextBoxMultiline = false;
            this.ltgService.TextBoxPasswordChar = '\0';
            this.ltgService.TextBoxReadOnly = false;
            this.ltgService.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgService.TextBoxTabIndex = 1;
            this.ltgService.TextBoxText = "";
            this.ltgService.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgService.TextBoxWidth = 278;
            this.ltgService.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.ngStandardText;
            this.ltgService.ViewEnabled = false;
            //
            // ltgDepositNo
            //
            this.ltgDepositNo.Expression = "";
            this.ltgDepositNo.IsMandatory = true;
            this.ltgDepositNo.IsRequired = false;
            this.ltgDepositNo.LabelTabIndex = 0;
            this.ltgDepositNo.LabelText = "Deposit number:";
            this.ltgDepositNo.LabelWidth = 85;
            this.ltgDepositNo.Length = 0;
            this.ltgDepositNo.Location = new System.Drawing.Point(110, 114);
            this.ltgDepositNo.Name = "ltgDepositNo";
            this.ltgDepositNo.Size = new System.Drawing.Size(90, 36);
            this.ltgDepositNo.TabIndex = 60;
            this.ltgDepositNo.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgDepositNo.TextBoxCausesValidation = true;
            this.ltgDepositNo.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgDepositNo.TextBoxEnabled = true;
            this.ltgDepositNo.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgDepositNo.TextBoxHeight = 20;
            this.ltgDepositNo.TextBoxMaxLength = 25;
            this.ltgDepositNo.TextBoxMultiline = false;
            this.ltgDepositNo.TextBoxPasswordChar = '\0';
            this.ltgDepositNo.TextBoxReadOnly = false;
            this.ltgDepositNo.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgDepositNo.TextBoxTabIndex = 1;
            this.ltgDepositNo.TextBoxText = "";
            this.ltgDepositNo.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgDepositNo.TextBoxWidth = 90;
            this.ltgDepositNo.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.ngStandardText;
            this.ltgDepositNo.ViewEnabled = false;
            //
            // ltgAccountNo
            //
            this.ltgAccountNo.AllowNegative = true;
            this.ltgAccountNo.compareValidation = false;
            this.ltgAccountNo.ControlToCompare = null;
            this.ltgAccountNo.IsMandatory = false;
            this.ltgAccountNo.IsRequired = false;
            this.ltgAccountNo.LabelTabIndex = 0;
            this.ltgAccountNo.LabelText = "Customer no:";
            this.ltgAccountNo.LabelWidth = 62;
            this.ltgAccountNo.Location = new System.Drawing.Point(10, 20);
            this.ltgAccountNo.MaximumValue = ((long)(-1));
            this.ltgAccountNo.MinimumValue = ((long)(0));
            this.ltgAccountNo.Name = "ltgAccountNo";
            this.ltgAccountNo.Size = new System.Drawing.Size(278, 36);
            this.ltgAccountNo.TabIndex = 10;
            this.ltgAccountNo.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgAccountNo.TextBoxCausesValidation = true;
            this.ltgAccountNo.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgAccountNo.TextBoxEnabled = true;
            this.ltgAccountNo.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgAccountNo.TextBoxHeight = 20;
            this.ltgAccountNo.TextBoxMaxLength = 25;
            this.ltgAccountNo.TextBoxMultiline = false;
            this.ltgAccountNo.TextBoxPasswordChar = '\0';
            this.ltgAccountNo.TextBoxReadOnly = false;
            this.ltgAccountNo.TextBoxTabIndex = 1;
            this.ltgAccountNo.TextBoxText = "";
            this.ltgAccountNo.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgAccountNo.TextBoxWidth = 278;
            this.ltgAccountNo.ValueToCompare = null;
            //
            // ltgLocationNo
            //
            this.ltgLocationNo.AllowNegative = true;
            this.ltgLocationNo.compareValidation = false;
            this.ltgLocationNo.ControlToCompare = null;
            this.ltgLocationNo.IsMandatory = false;
            this.ltgLocationNo.IsRequired = false;
            this.ltgLocationNo.LabelTabIndex = 0;
            this.ltgLocationNo.LabelText = "Location no:";
            this.ltgLocationNo.LabelWidth = 64;
            this.ltgLocationNo.Location = new System.Drawing.Point(298, 20);
            this.ltgLocationNo.MaximumValue = ((long)(-1));
            this.ltgLocationNo.MinimumValue = ((long)(0));
            this.ltgLocationNo.Name = "ltgLocationNo";
            this.ltgLocationNo.Size = new System.Drawing.Size(256, 36);
            this.ltgLocationNo.TabIndex = 20;
            this.ltgLocationNo.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgLocationNo.TextBoxCausesValidation = true;
            this.ltgLocationNo.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgLocationNo.TextBoxEnabled = true;
            this.ltgLocationNo.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgLocationNo.TextBoxHeight = 20;
            this.ltgLocationNo.TextBoxMaxLength = 25;
            this.ltgLocationNo.TextBoxMultiline = false;
            this.ltgLocationNo.TextBoxPasswordChar = '\0';
            this.ltgLocationNo.TextBoxReadOnly = false;
            this.ltgLocationNo.TextBoxTabIndex = 1;
            this.ltgLocationNo.TextBoxText = "";
            this.ltgLocationNo.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgLocationNo.TextBoxWidth = 256;
            this.ltgLocationNo.ValueToCompare = null;
            //
            // lcgDepositID
            //
            this.lcgDepositID.AddBlankRow = false;
            this.lcgDepositID.ComboBoxCausesValidation = true;
            this.lcgDepositID.ComboBoxDataSource = null;
            this.lcgDepositID.ComboBoxDisplayMember = "";
            this.lcgDepositID.ComboBoxEnabled = true;
            this.lcgDepositID.ComboBoxItemHeight = 13;
            this.lcgDepositID.ComboBoxMaxDropDownItems = 8;
            this.lcgDepositID.ComboBoxMaxLength = 0;
            this.lcgDepositID.ComboBoxSelectedIndex = -1;
            this.lcgDepositID.ComboBoxSelectedItem = null;
            this.lcgDepositID.ComboBoxSelectedText = "";
            this.lcgDepositID.ComboBoxSelectedValue = null;
            this.lcgDepositID.ComboBoxSorted = false;
            this.lcgDepositID.ComboBoxTabIndex = 1;
            this.lcgDepositID.ComboBoxText = "";
            this.lcgDepositID.ComboBoxValueMember = "";
            this.lcgDepositID.ComboBoxWidth = 90;
            this.lcgDepositID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgDepositID.IsMandatory = true;
            this.lcgDepositID.IsRequired = false;
            this.lcgDepositID.LabelTabIndex = 0;
            this.lcgDepositID.LabelText = "Deposit code:";
            this.lcgDepositID.LabelWidth = 71;
            this.lcgDepositID.Location = new System.Drawing.Point(10, 114);
            this.lcgDepositID.Name = "lcgDepositID";
            this.lcgDepositID.Size = new System.Drawing.Size(90, 37);
            this.lcgDepositID.TabIndex = 50;
            this.lcgDepositID.ViewEnabled = false;
            //
            // lcgDepositTypeID
            //
            this.lcgDepositTypeID.AddBlankRow = false;
            this.lcgDepositTypeID.ComboBoxCausesValidation = true;
            this.lcgDepositTypeID.ComboBoxDataSource = null;
            this.lcgDepositTypeID.ComboBoxDisplayMember = "";
            this.lcgDepositTypeID.ComboBoxEnabled = true;
            this.lcgDepositTypeID.ComboBoxItemHeight = 13;
            this.lcgDepositTypeID.ComboBoxMaxDropDownItems = 8;
            this.lcgDepositTypeID.ComboBoxMaxLength = 0;
            this.lcgDepositTypeID.ComboBoxSelectedIndex = -1;
            this.lcgDepositTypeID.ComboBoxSelectedItem = null;
            this.lcgDepositTypeID.ComboBoxSelectedText = "";
            this.lcgDepositTypeID.ComboBoxSelectedValue = null;
            this.lcgDepositTypeID.ComboBoxSorted = false;
            this.lcgDepositTypeID.ComboBoxTabIndex = 1;
            this.lcgDepositTypeID.ComboBoxText = "";
            this.lcgDepositTypeID.ComboBoxValueMember = "";
            this.lcgDepositTypeID.ComboBoxWidth = 256;
            this.lcgDepositTypeID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgDepositTypeID.IsMandatory = true;
            this.lcgDepositTypeID.IsRequired = false;
            this.lcgDepositTypeID.LabelTabIndex = 0;
            this.lcgDepositTypeID.LabelText = "Deposit type:";
            this.lcgDepositTypeID.LabelWidth = 69;
            this.lcgDepositTypeID.Location = new System.Drawing.Point(298, 67);
            this.lcgDepositTypeID.Name = "lcgDepositTypeID";
            this.lcgDepositTypeID.Size = new System.Drawing.Size(256, 37);
            this.lcgDepositTypeID.TabIndex = 40;
            this.lcgDepositTypeID.ViewEnabled = false;
            this.lcgDepositTypeID.ComboBoxSelectedIndexChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.ComboBoxSelectedIndexChangedHandler(this.lcgDepositTypeID_ComboBoxSelectedIndexChanged);
            //
            // grpDepositInformation
            //
            this.grpDepositInformation.Controls.Add(this.ltgDepositCost);
            this.grpDepositInformation.Controls.Add(this.ldpDateDeposit);
            this.grpDepositInformation.Controls.Add(this.ltgInstallmentCount);
            this.grpDepositInformation.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpDepositInformation.Location = new System.Drawing.Point(10, 190);
            this.grpDepositInformation.Name = "grpDepositInformation";
            this.grpDepositInformation.Size = new System.Drawing.Size(564, 112);
            this.grpDepositInformation.TabIndex = 70;
            this.grpDepositInformation.TabStop = false;
            this.grpDepositInformation.Tag = "grpDepositInformation";
            this.grpDepositInformation.Text = "Deposit information";
            //
            // ltgDepositCost
            //
            this.ltgDepositCost.AllowNegative = false;
            this.ltgDepositCost.compareValidation = false;
            this.ltgDepositCost.ControlToCompare = null;
            this.ltgDepositCost.IsMandatory = true;
            this.ltgDepositCost.IsRequired = false;
            this.ltgDepositCost.LabelTabIndex = 0;
            this.ltgDepositCost.LabelText = "Deposit amount:";
            this.ltgDepositCost.LabelWidth = 85;
            this.ltgDepositCost.Location = new System.Drawing.Point(10, 66);
            this.ltgDepositCost.MaximumValue = 999999999.99999M;
            this.ltgDepositCost.MinimumValue = 1;
            this.ltgDepositCost.Name = "ltgDepositCost";
            this.ltgDepositCost.Precision = ((byte)(15));
            this.ltgDepositCost.Scale = ((byte)(5));
            this.ltgDepositCost.Size = new System.Drawing.Size(95, 36);
            this.ltgDepositCost.TabIndex = 90;
            this.ltgDepositCost.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgDepositCost.TextBoxCausesValidation = true;
            this.ltgDepositCost.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgDepositCost.TextBoxEnabled = true;
            this.ltgDepositCost.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgDepositCost.TextBoxHeight = 20;
            this.ltgDepositCost.TextBoxMaxLength = 16;
            this.ltgDepositCost.TextBoxMultiline = false;
            this.ltgDepositCost.TextBoxPasswordChar = '\0';
            this.ltgDepositCost.TextBoxReadOnly = false;
            this.ltgDepositCost.TextBoxTabIndex = 1;
            this.ltgDepositCost.TextBoxText = "";
            this.ltgDepositCost.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ltgDepositCost.TextBoxWidth = 67;
            this.ltgDepositCost.ValueToCompare = null;
            //
            // ldpDateDeposit
            //
            this.ldpDateDeposit.CompareWith = null;
            this.ldpDateDeposit.DatePickerCausesValidation = true;
            this.ldpDateDeposit.DatePickerEnabled = true;
            this.ldpDateDeposit.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ldpDateDeposit.DatePickerMaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            this.ldpDateDeposit.DatePickerMinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ldpDateDeposit.DatePickerValue = new System.DateTime(2004, 2, 13, 0, 0, 0, 0);
            this.ldpDateDeposit.DatePickerWidth = 90;
            this.ldpDateDeposit.IsMandatory = false;
            this.ldpDateDeposit.IsRequired = false;
            this.ldpDateDeposit.LabelText = "Date of first installment:";
            this.ldpDateDeposit.LabelWidth = 122;
            this.ldpDateDeposit.Location = new System.Drawing.Point(119, 20);
            this.ldpDateDeposit.Name = "ldpDateDeposit";
            this.ldpDateDeposit.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.vcoLessThanEqual;
            this.ldpDateDeposit.ShowUpDown = false;
            this.ldpDateDeposit.Size = new System.Drawing.Size(122, 36);
            this.ldpDateDeposit.TabIndex = 80;
            this.ldpDateDeposit.Tag = "";
            this.ldpDateDeposit.ValueToCompare = null;
            //
            // ltgInstallmentCount
            //
            this.ltgInstallmentCount.AllowNegative = false;
            this.ltgInstallmentCount.compareValidation = false;
            this.ltgInstallmentCount.ControlToCompare = null;
            this.ltgInstallmentCount.IsMandatory = true;
            this.ltgInstallmentCount.IsRequired = false;
            this.ltgInstallmentCount.LabelTabIndex = 0;
            this.ltgInstallmentCount.LabelText = "No. of installments:";
            this.ltgInstallmentCount.LabelWidth = 99;
            this.ltgInstallmentCount.Location = new System.Drawing.Point(10, 20);
            this.ltgInstallmentCount.MaximumValue = ((long)(32767));
            this.ltgInstallmentCount.MinimumValue = ((long)(1));
            this.ltgInstallmentCount.Name = "ltgInstallmentCount";
            this.ltgInstallmentCount.Size = new System.Drawing.Size(99, 36);
            this.ltgInstallmentCount.TabIndex = 70;
            this.ltgInstallmentCount.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgInstallmentCount.TextBoxCausesValidation = true;
            this.ltgInstallmentCount.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgInstallmentCount.TextBoxEnabled = true;
            this.ltgInstallmentCount.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgInstallmentCount.TextBoxHeight = 20;
            this.ltgInstallmentCount.TextBoxMaxLength = 5;
            this.ltgInstallmentCount.TextBoxMultiline = false;
            this.ltgInstallmentCount.TextBoxPasswordChar = '\0';
            this.ltgInstallmentCount.TextBoxReadOnly = false;
            this.ltgInstallmentCount.TextBoxTabIndex = 1;
            this.ltgInstallmentCount.TextBoxText = "1";
            this.ltgInstallmentCount.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ltgInstallmentCount.TextBoxWidth = 67;
            this.ltgInstallmentCount.ValueToCompare = null;
            //
            // btnPayment
            //
            this.btnPayment.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnPayment.Image = null;
            this.btnPayment.Location = new System.Drawing.Point(584, 25);
            this.btnPayment.Name = "btnPayment";
            this.btnPayment.Size = new System.Drawing.Size(75, 23);
            this.btnPayment.TabIndex = 120;
            this.btnPayment.Text = "Payment";
            this.btnPayment.Click += new System.EventHandler(this.btnPayment_Click);
            //
            // btnAdjustment
            //
            this.btnAdjustment.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnAdjustment.Image = null;
            this.btnAdjustment.Location = new System.Drawing.Point(584, 58);
            this.btnAdjustment.Name = "btnAdjustment";
            this.btnAdjustment.Size = new System.Drawing.Size(75, 23);
            this.btnAdjustment.TabIndex = 130;
            this.btnAdjustment.Text = "Adjustment";
            this.btnAdjustment.Click += new System.EventHandler(this.btnAdjustment_Click);
            //
            // btnHistory
            //
            this.btnHistory.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnHistory.Image = null;
            this.btnHistory.Location = new System.Drawing.Point(584, 91);
            this.btnHistory.Name = "btnHistory";
            this.btnHistory.Size = new System.Drawing.Size(75, 23);
            this.btnHistory.TabIndex = 140;
            this.btnHistory.Text = "History";
            this.btnHistory.Click += new System.EventHandler(this.btnHistory_Click);
            //
            // grpCalculations
            //
            this.grpCalculations.Controls.Add(this.ltgDepositBalance);
            this.grpCalculations.Controls.Add(this.ltgDepositPaid);
            this.grpCalculations.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpCalculations.Location = new System.Drawing.Point(10, 312);
            this.grpCalculations.Name = "grpCalculations";
            this.grpCalculations.Size = new System.Drawing.Size(564, 66);
            this.grpCalculations.TabIndex = 120;
            this.grpCalculations.TabStop = false;
            this.grpCalculations.Tag = "grpCalculations";
            this.grpCalculations.Text = "Calculations";
            //
            // ltgDepositBalance
            //
            this.ltgDepositBalance.AllowNegative = true;
            this.ltgDepositBalance.compareValidation = false;
            this.ltgDepositBalance.ControlToCompare = null;
            this.ltgDepositBalance.IsMandatory = true;
            this.ltgDepositBalance.IsRequired = false;
            this.ltgDepositBalance.LabelTabIndex = 0;
            this.ltgDepositBalance.LabelText = "Deposit balance:";
            this.ltgDepositBalance.LabelWidth = 85;
            this.ltgDepositBalance.Location = new System.Drawing.Point(130, 20);
            this.ltgDepositBalance.MaximumValue = new decimal(new int[] { -1, -1, -1, 0 });
            this.ltgDepositBalance.MinimumValue = new decimal(new int[] { -1, -1, -1, -2147483648 });
            this.ltgDepositBalance.Name = "ltgDepositBalance";
            this.ltgDepositBalance.Precision = ((byte)(15));
            this.ltgDepositBalance.Scale = ((byte)(5));
            this.ltgDepositBalance.Size = new System.Drawing.Size(110, 36);
            this.ltgDepositBalance.TabIndex = 110;
            this.ltgDepositBalance.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgDepositBalance.TextBoxCausesValidation = true;
            this.ltgDepositBalance.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgDepositBalance.TextBoxEnabled = true;
            this.ltgDepositBalance.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgDepositBalance.TextBoxHeight = 20;
            this.ltgDepositBalance.TextBoxMaxLength = 16;
            this.ltgDepositBalance.TextBoxMultiline = false;
            this.ltgDepositBalance.TextBoxPasswordChar = '\0';
            this.ltgDepositBalance.TextBoxReadOnly = false;
            this.ltgDepositBalance.TextBoxTabIndex = 1;
            this.ltgDepositBalance.TextBoxText = "";
            this.ltgDepositBalance.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ltgDepositBalance.TextBoxWidth = 110;
            this.ltgDepositBalance.ValueToCompare = null;
            //
            // ltgDepositPaid
            //
            this.ltgDepositPaid.AllowNegative = true;
            this.ltgDepositPaid.compareValidation = false;
            this.ltgDepositPaid.ControlToCompare = null;
            this.ltgDepositPaid.IsMandatory = true;
            this.ltgDepositPaid.IsRequired = false;
            this.ltgDepositPaid.LabelTabIndex = 0;
            this.ltgDepositPaid.LabelText = "Deposit paid:";
            this.ltgDepositPaid.LabelWidth = 68;
            this.ltgDepositPaid.Location = new System.Drawing.Point(10, 20);
            this.ltgDepositPaid.MaximumValue = new decimal(new int[] { -1, -1, -1, 0 });
            this.ltgDepositPaid.MinimumValue = new decimal(new int[] { -1, -1, -1, -2147483648 });
            this.ltgDepositPaid.Name = "ltgDepositPaid";
            this.ltgDepositPaid.Precision = ((byte)(15));
            this.ltgDepositPaid.Scale = ((byte)(5));
            this.ltgDepositPaid.Size = new System.Drawing.Size(110, 36);
            this.ltgDepositPaid.TabIndex = 100;
            this.ltgDepositPaid.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgDepositPaid.TextBoxCausesValidation = true;
            this.ltgDepositPaid.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgDepositPaid.TextBoxEnabled = true;
            this.ltgDepositPaid.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgDepositPaid.TextBoxHeight = 20;
            this.ltgDepositPaid.TextBoxMaxLength = 16;
            this.ltgDepositPaid.TextBoxMultiline = false;
            this.ltgDepositPaid.TextBoxPasswordChar = '\0';
            this.ltgDepositPaid.TextBoxReadOnly = false;
            this.ltgDepositPaid.TextBoxTabIndex = 1;
            this.ltgDepositPaid.TextBoxText = "";
            this.ltgDepositPaid.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ltgDepositPaid.TextBoxWidth = 110;
            this.ltgDepositPaid.ValueToCompare = null;
            //
            // SetupUtilityDeposit
            //
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(669, 423);
            this.Controls.Add(this.grpCalculations);
            this.Controls.Add(this.btnHistory);
            this.Controls.Add(this.btnAdjustment);
            this.Controls.Add(this.btnPayment);
            this.Controls.Add(this.grpDepositInformation);
            this.Controls.Add(this.grpUtilityDepositInformation);
            this.IsDirty = true;
            this.Name = "SetupUtilityDeposit";
            this.Tag = "SetupUtilityDeposit";
            this.Text = "Setup Utility Deposit";
            this.PermissionChanged += new NORDABEX.UMS.FWK.UI.NordabexForms.PermissionChangedHandler(this.SetupUtilityDeposit_PermissionChanged);
            this.Controls.SetChildIndex(this.grpUtilityDepositInformation, 0);
            this.Controls.SetChildIndex(this.grpDepositInformation, 0);
            this.Controls.SetChildIndex(this.btnPayment, 0);
            this.Controls.SetChildIndex(this.btnAdjustment, 0);
            this.Controls.SetChildIndex(this.btnHistory, 0);
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            this.Controls.SetChildIndex(this.grpCalculations, 0);
            this.grpUtilityDepositInformation.ResumeLayout(false);
            this.grpDepositInformation.ResumeLayout(false);
            this.grpCalculations.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
