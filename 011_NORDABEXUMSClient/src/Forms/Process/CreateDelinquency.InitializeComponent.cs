/*
 * Builds and lays out the delinquency form's criteria, action, account-status and service controls
 * while layout is suspended.
 */
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Shared.Settings;
using System;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Forms.Process
{
    /// <summary>
    /// Presents the Delinquency page to user
    /// Allow user to enter delinquency criteria
    /// </summary>
    public partial class CreateDelinquency : NORDABEX.UMS.FWK.UI.BaseLimitOptions
    {
        /// <summary>
        /// Both date pickers are created before either is configured, because each names the other
        /// in CompareWith.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            grpCriteria = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(components);
            grpPosted = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox();
            rbtPosted = new NORDABEX.UMS.FWK.UI.RadioButton.NordabexRadioButton();
            rbtUnPosted = new NORDABEX.UMS.FWK.UI.RadioButton.NordabexRadioButton();
            ldpDueDate = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            ldpTranDate = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            ltgDaysPastDue = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp();
            lblOr = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(components);
            lcgDelinquency = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            btnCreateWorkOrder = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            btnCreateMiscFees = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            chkIncludeUnPostedPayments = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(components);
            btnCollection = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            ltgMinPastBalance = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCurTxtGrp();
            chkExcludeBankrupts = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(components);
            chkIncludeWaivedFee = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(components);
            chkIncludeSuppressed = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(components);
            chkPreCalculated = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(components);
            ldpDisconnectDate = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            grpChooseAction = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(components);
            lcgSorting = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            btnProcess = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            lcgAction = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            lcgAMSTypeID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            grpAccountStatus = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(components);
            chkFilterByAccountStatus = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(components);
            clbAccountStatus = new NORDABEX.UMS.FWK.UI.CheckedListBox.NordabexCheckedListBox(components);
            grpPostAndCreate = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(components);
            chkCreateMiscStatement = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(components);
            ldpMiscStatementDueDate = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            grpServices = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(components);
            clbServices = new NORDABEX.UMS.FWK.UI.CheckedListBox.NordabexCheckedListBox(components);
            chkAddServiceFilter = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(components);
            _externalHelpLinkControl = NORDABEX.UMS.Client.Common.Controls.Common.ExternalHelpLinkControl.CreateWinFormsControl(RemoteSettingsManager.GetRemoteSettings()?.Zendesk?.CreateDelinquencyUri);
            grpLimitDetails.SuspendLayout();
            grpSearchLocationCustomer.SuspendLayout();
            grpCodeFilters.SuspendLayout();
            grpSearchRoutes.SuspendLayout();
            grpSearchCycles.SuspendLayout();
            grpSearchCommunities.SuspendLayout();
            grpSearchBillGroup.SuspendLayout();
            eprValidate.BeginInit();
            grpPosted.SuspendLayout();
            grpCriteria.SuspendLayout();
            grpChooseAction.SuspendLayout();
            grpAccountStatus.SuspendLayout();
            grpPostAndCreate.SuspendLayout();
            SuspendLayout();
            // 
            // grpLimitDetails
            // 
            grpLimitDetails.TabIndex = 0;
            // 
            // grpCodeFilters
            // 
            grpCodeFilters.Size = new System.Drawing.Size(348, 160);
            // 
            // pbrProcess
            // 
            pbrProcess.Location = new System.Drawing.Point(10, 604);
            // 
            // ocgOKCancel
            // 
            ocgOKCancel.CancelBtnVisible = true;
            // 
            // btnClose
            // 
            btnClose.Location = new System.Drawing.Point(611, 604);
            btnClose.TabIndex = 340;
            // 
            // grpCriteria
            //
            grpCriteria.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            grpCriteria.Controls.Add(ldpDueDate);
            grpCriteria.Controls.Add(ltgDaysPastDue);
            grpCriteria.Controls.Add(lblOr);
            grpCriteria.Controls.Add(ldpTranDate);
            grpCriteria.Controls.Add(ldpDisconnectDate);
            grpCriteria.Controls.Add(lcgDelinquency);
            grpCriteria.Controls.Add(btnCreateWorkOrder);
            grpCriteria.Controls.Add(btnCreateMiscFees);
            grpCriteria.Controls.Add(chkIncludeUnPostedPayments);
            grpCriteria.Controls.Add(btnCollection);
            grpCriteria.Controls.Add(ltgMinPastBalance);
            grpCriteria.Controls.Add(chkExcludeBankrupts);
            grpCriteria.Controls.Add(chkIncludeWaivedFee);
            grpCriteria.Location = new System.Drawing.Point(368, 10);
            grpCriteria.Name = "grpCriteria";
            grpCriteria.Size = new System.Drawing.Size(318, 205);
            grpCriteria.TabIndex = 200;
            grpCriteria.TabStop = false;
            grpCriteria.Tag = "grpEnterCriteria";
            grpCriteria.Text = "Enter criteria";
            // 
            // grpPosted
            // 
            grpPosted.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            grpPosted.Controls.Add(rbtPosted);
            grpPosted.Controls.Add(rbtUnPosted);
            grpPosted.Location = new System.Drawing.Point(113, 117);
            grpPosted.Name = "grpPosted";
            grpPosted.Size = new System.Drawing.Size(175, 40);
            grpPosted.TabStop = false;
            grpPosted.Tag = "grpPosted";
            grpPosted.Text = "Posted";
            // 
            // rbtPosted
            // 
            rbtPosted.AutoSize = true;
            rbtPosted.Location = new System.Drawing.Point(10, 16);
            rbtPosted.TabIndex = 185;
            rbtPosted.Checked = false;
            rbtPosted.Name = "rbtPosted";
            rbtPosted.Tag = "rbtPosted";
            rbtPosted.Text = "Posted";
            rbtPosted.UseVisualStyleBackColor = true;
            // 
            // rbtUnPosted
            // 
            rbtUnPosted.AutoSize = true;
            rbtUnPosted.Location = new System.Drawing.Point(80, 16);
            rbtUnPosted.Checked = true;
            rbtUnPosted.TabIndex = 186;
            rbtUnPosted.Name = "rbtUnPosted";
            rbtUnPosted.Tag = "rbtUnPosted";
            rbtUnPosted.Text = "Unposted";
            rbtUnPosted.UseVisualStyleBackColor = true;
            // 
            // ldpDueDate
            // 
            ldpDueDate.CompareWith = ldpTranDate;
            ldpDueDate.DatePickerValue = new System.DateTime(2003, 10, 9, 0, 0, 0, 0);
            ldpDueDate.IsMandatory = true;
            ldpDueDate.LabelText = "Charges due before:";
            ldpDueDate.Location = new System.Drawing.Point(10, 113);
            ldpDueDate.Name = "ldpDueDate";
            ldpDueDate.Operator = FWK.UI.ValidationCompareOperator.geq;
            ldpDueDate.Size = new System.Drawing.Size(100, 36);
            ldpDueDate.TabIndex = 230;
            ldpDueDate.Tag = "ldpDueDate";
            ldpDueDate.DatePickerValueChanged += new System.EventHandler(this.ldpDueDate_DatePickerValueChanged);
            // 
            // ldpTranDate
            // 
            ldpTranDate.CompareWith = ldpDueDate;
            ldpTranDate.DatePickerValue = new System.DateTime(2003, 10, 9, 0, 0, 0, 0);
            ldpTranDate.IsMandatory = true;
            ldpTranDate.LabelText = "Transaction date:";
            ldpTranDate.Location = new System.Drawing.Point(10, 67);
            ldpTranDate.Name = "ldpTranDate";
            ldpTranDate.Operator = FWK.UI.ValidationCompareOperator.leq;
            ldpTranDate.Size = new System.Drawing.Size(100, 36);
            ldpTranDate.TabIndex = 220;
            ldpTranDate.Tag = "ldpTranDate";
            ldpTranDate.DatePickerValueChanged += new System.EventHandler(this.ldpTranDate_DatePickerValueChanged);
            // 
            // ltgDaysPastDue
            // 
            ltgDaysPastDue.AllowLeadingZero = false;
            ltgDaysPastDue.AllowNegative = false;
            ltgDaysPastDue.compareValidation = false;
            ltgDaysPastDue.ControlToCompare = null;
            ltgDaysPastDue.IsMandatory = false;
            ltgDaysPastDue.IsRequired = false;
            ltgDaysPastDue.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp.LabelAlignment.Left;
            ltgDaysPastDue.LabelTabIndex = 0;
            ltgDaysPastDue.LabelText = "Days past due:";
            ltgDaysPastDue.LabelWidth = 78;
            ltgDaysPastDue.Location = new System.Drawing.Point(144, 113);
            ltgDaysPastDue.MaximumValue = 32485L;
            ltgDaysPastDue.MinimumValue = 0L;
            ltgDaysPastDue.Name = "ltgDaysPastDue";
            ltgDaysPastDue.Size = new System.Drawing.Size(110, 36);
            ltgDaysPastDue.TabIndex = 250;
            ltgDaysPastDue.Tag = "ltgDaysPastDue";
            ltgDaysPastDue.TextBoxBackColor = System.Drawing.SystemColors.Window;
            ltgDaysPastDue.TextBoxCausesValidation = true;
            ltgDaysPastDue.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            ltgDaysPastDue.TextBoxEnabled = true;
            ltgDaysPastDue.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            ltgDaysPastDue.TextBoxHeight = 20;
            ltgDaysPastDue.TextBoxMaxLength = 5;
            ltgDaysPastDue.TextBoxMultiline = false;
            ltgDaysPastDue.TextBoxPasswordChar = '\0';
            ltgDaysPastDue.TextBoxReadOnly = false;
            ltgDaysPastDue.TextBoxTabIndex = 1;
            ltgDaysPastDue.TextBoxText = "";
            ltgDaysPastDue.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            ltgDaysPastDue.TextBoxWidth = 110;
            ltgDaysPastDue.ValueToCompare = null;
            ltgDaysPastDue.ViewEnabled = false;
            ltgDaysPastDue.Leave += new System.EventHandler(this.ltgDaysPastDue_Leave);
            // 
            // lblOr
            // 
            lblOr.IsLabelFromResource = true;
            lblOr.Location = new System.Drawing.Point(120, 132);
            lblOr.Name = "lblOr";
            lblOr.Size = new System.Drawing.Size(16, 13);
            lblOr.TabIndex = 240;
            lblOr.Tag = "lblOr";
            lblOr.Text = "or";
            // 
            // lcgDelinquency
            // 
            lcgDelinquency.AddBlankRow = false;
            lcgDelinquency.ComboBoxCausesValidation = true;
            lcgDelinquency.ComboBoxDataSource = null;
            lcgDelinquency.ComboBoxDescriptionMember = "";
            lcgDelinquency.ComboBoxDisplayMember = "";
            lcgDelinquency.ComboBoxEnabled = true;
            lcgDelinquency.ComboBoxItemHeight = 13;
            lcgDelinquency.ComboBoxMaxDropDownItems = 8;
            lcgDelinquency.ComboBoxMaxLength = 0;
            lcgDelinquency.ComboBoxSelectedIndex = -1;
            lcgDelinquency.ComboBoxSelectedItem = null;
            lcgDelinquency.ComboBoxSelectedText = "";
            lcgDelinquency.ComboBoxSelectedValue = null;
            lcgDelinquency.ComboBoxShowDescription = false;
            lcgDelinquency.ComboBoxSorted = false;
            lcgDelinquency.ComboBoxTabIndex = 1;
            lcgDelinquency.ComboBoxText = "";
            lcgDelinquency.ComboBoxValueMember = "";
            lcgDelinquency.ComboBoxWidth = 278;
            lcgDelinquency.IsRequired = false;
            lcgDelinquency.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
            lcgDelinquency.LabelTabIndex = 0;
            lcgDelinquency.LabelText = "Delinquency type:";
            lcgDelinquency.LabelWidth = 92;
            lcgDelinquency.Location = new System.Drawing.Point(10, 20);
            lcgDelinquency.Name = "lcgDelinquency";
            lcgDelinquency.SelectedValue = null;
            lcgDelinquency.Size = new System.Drawing.Size(278, 37);
            lcgDelinquency.TabIndex = 210;
            lcgDelinquency.Tag = "lcgDelinquency";
            lcgDelinquency.ViewEnabled = false;
            lcgDelinquency.ComboBoxSelectedIndexChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.ComboBoxSelectedIndexChangedHandler(this.lcgDelinquency_ComboBoxSelectedIndexChanged);
            // 
            // btnCreateWorkOrder
            // 
            btnCreateWorkOrder.Location = new System.Drawing.Point(10, 154);
            btnCreateWorkOrder.Name = "btnCreateWorkOrder";
            btnCreateWorkOrder.ParentElement = null;
            btnCreateWorkOrder.Size = new System.Drawing.Size(125, 23);
            btnCreateWorkOrder.TabIndex = 260;
            btnCreateWorkOrder.Tag = "chkCreateWorkOrder";
            btnCreateWorkOrder.Text = "Create work orders";
            btnCreateWorkOrder.Visible = false;
            btnCreateWorkOrder.Click += new System.EventHandler(this.btnCreateWorkOrder_Click);
            // 
            // btnCreateMiscFees
            // 
            btnCreateMiscFees.Location = new System.Drawing.Point(10, 178);
            btnCreateMiscFees.Name = "btnCreateMiscFees";
            btnCreateMiscFees.ParentElement = null;
            btnCreateMiscFees.Size = new System.Drawing.Size(125, 23);
            btnCreateMiscFees.TabIndex = 261;
            btnCreateMiscFees.Tag = "chkCreateMiscFees";
            btnCreateMiscFees.Text = "Create Misc. Fees";
            btnCreateMiscFees.Visible = false;
            btnCreateMiscFees.Click += new System.EventHandler(this.btnCreateMiscFees_Click);
            // 
            // chkIncludeUnPostedPayments
            // 
            chkIncludeUnPostedPayments.AutoSize = true;
            chkIncludeUnPostedPayments.FlatStyle = System.Windows.Forms.FlatStyle.System;
            chkIncludeUnPostedPayments.Location = new System.Drawing.Point(145, 155);
            chkIncludeUnPostedPayments.Name = "chkIncludeUnPostedPayments";
            chkIncludeUnPostedPayments.Size = new System.Drawing.Size(166, 18);
            chkIncludeUnPostedPayments.TabIndex = 265;
            chkIncludeUnPostedPayments.Tag = "chkIncludeUnPostedPayments";
            chkIncludeUnPostedPayments.Text = "Include UnPosted Payments";
            chkIncludeUnPostedPayments.UseVisualStyleBackColor = false;
           // 
            // btnCollection
            // 
            btnCollection.Location = new System.Drawing.Point(10, 159);
            btnCollection.Name = "btnCollection";
            btnCollection.ParentElement = null;
            btnCollection.Size = new System.Drawing.Size(100, 23);
            btnCollection.TabIndex = 280;
            btnCollection.Tag = "btnCollection";
            btnCollection.Text = "Collections Data";
            btnCollection.Visible = false;
            btnCollection.Click += new System.EventHandler(this.btnCollection_Click);
            // 
            // ltgMinPastBalance
            // 
            ltgMinPastBalance.AllowNegative = false;
            ltgMinPastBalance.LabelText = "Min. past due balance:";
            ltgMinPastBalance.Location = new System.Drawing.Point(10, 159);
            ltgMinPastBalance.MinimumValue = new decimal(new int[] {
            -1,
            -1,
            -1,
            -2147483648});
            ltgMinPastBalance.Name = "ltgMinPastBalance";
            ltgMinPastBalance.Precision = ((byte)(15));
            ltgMinPastBalance.Scale = ((byte)(5));
            ltgMinPastBalance.Size = new System.Drawing.Size(150, 36);
            ltgMinPastBalance.TabIndex = 270;
            ltgMinPastBalance.Tag = "ltgMinPastBalance";
            ltgMinPastBalance.TextBoxMaxLength = 16;
            ltgMinPastBalance.TextBoxTabIndex = 1;
            ltgMinPastBalance.Visible = false;
            ltgMinPastBalance.TextBoxLeave += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.TextBoxLeaveHandler(this.ltgMinPastBalance_TextBoxLeave);
            // 
            // chkExcludeBankrupts
            // 
            chkExcludeBankrupts.AutoSize = true;
            chkExcludeBankrupts.Checked = true;
            chkExcludeBankrupts.CheckState = System.Windows.Forms.CheckState.Checked;
            chkExcludeBankrupts.FlatStyle = System.Windows.Forms.FlatStyle.System;
            chkExcludeBankrupts.Location = new System.Drawing.Point(145, 159);
            chkExcludeBankrupts.Name = "chkExcludeBankrupts";
            chkExcludeBankrupts.Size = new System.Drawing.Size(116, 18);
            chkExcludeBankrupts.TabIndex = 265;
            chkExcludeBankrupts.Tag = "chkExcludeBankrupts";
            chkExcludeBankrupts.Text = "Exclude Bankrupt";
            chkExcludeBankrupts.UseVisualStyleBackColor = false;
            chkExcludeBankrupts.Visible = false;
            // 
            // chkIncludeWaivedFee
            // 
            chkIncludeWaivedFee.AutoSize = true;
            chkIncludeWaivedFee.FlatStyle = System.Windows.Forms.FlatStyle.System;
            chkIncludeWaivedFee.Location = new System.Drawing.Point(145, 175);
            chkIncludeWaivedFee.Name = "chkIncludeWaivedFee";
            chkIncludeWaivedFee.Size = new System.Drawing.Size(127, 18);
            chkIncludeWaivedFee.TabIndex = 260;
            chkIncludeWaivedFee.Tag = "chkWaivedFee";
            chkIncludeWaivedFee.Text = "Include waived fees";
            chkIncludeWaivedFee.UseVisualStyleBackColor = false;
            chkIncludeWaivedFee.Visible = false;
            // 
            // chkIncludeSuppressed
            // 
            chkIncludeSuppressed.AutoSize = true;
            chkIncludeSuppressed.FlatStyle = System.Windows.Forms.FlatStyle.System;
            chkIncludeSuppressed.Location = new System.Drawing.Point(10, 160);
            chkIncludeSuppressed.Name = "chkIncludeSuppressed";
            chkIncludeSuppressed.Size = new System.Drawing.Size(165, 18);
            chkIncludeSuppressed.TabIndex = 282;
            chkIncludeSuppressed.Tag = "chkIncludeSuppressed";
            chkIncludeSuppressed.Text = "Include Suppressed Notices";
            chkIncludeSuppressed.UseVisualStyleBackColor = false;
            // 
            // chkPreCalculated
            // 
            chkPreCalculated.AutoSize = true;
            chkPreCalculated.FlatStyle = System.Windows.Forms.FlatStyle.System;
            chkPreCalculated.Location = new System.Drawing.Point(10, 120);
            chkPreCalculated.Name = "chkPreCalculated";
            chkPreCalculated.Size = new System.Drawing.Size(165, 18);
            chkPreCalculated.TabIndex = 284;
            chkPreCalculated.Tag = "chkPreCalculated";
            chkPreCalculated.Text = "Pre-calculated";
            chkPreCalculated.UseVisualStyleBackColor = false;
            // 
            // ldpDisconnectDate
            // 
            ldpDisconnectDate.CompareWith = null;
            ldpDisconnectDate.DatePickerFormat = DateTimePickerFormat.Short;
            ldpDisconnectDate.DatePickerValue = new System.DateTime(2003, 10, 9, 0, 0, 0, 0);
            ldpDisconnectDate.IsMandatory = false;
            ldpDisconnectDate.LabelText = "Disconnect date:";
            ldpDisconnectDate.Location = new System.Drawing.Point(144, 67);
            ldpDisconnectDate.Name = "ldpDisconnectDate";
            ldpDisconnectDate.Operator = FWK.UI.ValidationCompareOperator.leq;
            ldpDisconnectDate.Size = new System.Drawing.Size(95, 36);
            ldpDisconnectDate.TabIndex = 320;
            ldpDisconnectDate.Tag = "ldpDisconnect";
            //
            // chkCreateMiscStatement
            // 
            chkCreateMiscStatement.AutoSize = true;
            chkCreateMiscStatement.FlatStyle = System.Windows.Forms.FlatStyle.System;
            chkCreateMiscStatement.Location = new System.Drawing.Point(10, 18);
            chkCreateMiscStatement.Name = "chkCreateMiscStatement";
            chkCreateMiscStatement.Size = new System.Drawing.Size(140, 18);
            chkCreateMiscStatement.TabIndex = 10;
            chkCreateMiscStatement.Tag = "chkCreateMiscStatement";
            chkCreateMiscStatement.IsLabelFromResource = true;
            chkCreateMiscStatement.UseVisualStyleBackColor = false;
            chkCreateMiscStatement.CheckedChanged += chkCreateMiscStatement_CheckChanged;
            ttpCellInfo.SetToolTip(chkCreateMiscStatement, CustomMessage.Get(Globalization.GetMessage("595")));
            // 
            // ldpMiscStatementDueDate
            // 
            ldpMiscStatementDueDate.DatePickerFormat = DateTimePickerFormat.Short;
            ldpMiscStatementDueDate.DatePickerValue = DateTime.Now;
            ldpMiscStatementDueDate.IsMandatory = false;
            ldpMiscStatementDueDate.Location = new System.Drawing.Point(166, 20);
            ldpMiscStatementDueDate.Name = "ldpMiscStatementDueDate";
            ldpMiscStatementDueDate.Operator = FWK.UI.ValidationCompareOperator.leq;
            ldpMiscStatementDueDate.Size = new System.Drawing.Size(95, 36);
            ldpMiscStatementDueDate.TabIndex = 20;
            ldpMiscStatementDueDate.Tag = "ldpStatementDueDate";

            // 
            //grpPostAndCreate
            // 
            grpPostAndCreate.IsLabelFromResource = true;
            grpPostAndCreate.Location = new System.Drawing.Point(10, 114);
            grpPostAndCreate.Size = new System.Drawing.Size(278, 67);
            grpPostAndCreate.Controls.Add(chkCreateMiscStatement);
            grpPostAndCreate.Controls.Add(ldpMiscStatementDueDate);            
            grpPostAndCreate.TabIndex = 322;
            grpPostAndCreate.TabStop = false;
            grpPostAndCreate.Tag = "grpPostAndCreate";

            ldpMiscStatementDueDate.EnableControl(false);
            // 
            // grpChooseAction
            // 
            grpChooseAction.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            grpChooseAction.Controls.Add(lcgSorting);
            grpChooseAction.Controls.Add(btnProcess);
            grpChooseAction.Controls.Add(lcgAction);
            grpChooseAction.Controls.Add(lcgAMSTypeID);
            grpChooseAction.Controls.Add(grpPosted);
            grpChooseAction.Controls.Add(chkIncludeSuppressed);
            grpChooseAction.Controls.Add(chkPreCalculated);
            grpChooseAction.Controls.Add(grpPostAndCreate);
            grpChooseAction.Location = new System.Drawing.Point(368, 373);
            grpChooseAction.Name = "grpChooseAction";
            grpChooseAction.Size = new System.Drawing.Size(317, 218);
            grpChooseAction.TabIndex = 290;
            grpChooseAction.TabStop = false;
            grpChooseAction.Tag = "grpChooseAction";
            grpChooseAction.Text = "Choose action";
            // 
            // lcgSorting
            // 
            lcgSorting.AddBlankRow = false;
            lcgSorting.ComboBoxCausesValidation = true;
            lcgSorting.ComboBoxDataSource = null;
            lcgSorting.ComboBoxDescriptionMember = "";
            lcgSorting.ComboBoxDisplayMember = "";
            lcgSorting.ComboBoxEnabled = true;
            lcgSorting.ComboBoxItemHeight = 13;
            lcgSorting.ComboBoxMaxDropDownItems = 8;
            lcgSorting.ComboBoxMaxLength = 0;
            lcgSorting.ComboBoxSelectedIndex = -1;
            lcgSorting.ComboBoxSelectedItem = null;
            lcgSorting.ComboBoxSelectedText = "";
            lcgSorting.ComboBoxSelectedValue = null;
            lcgSorting.ComboBoxShowDescription = false;
            lcgSorting.ComboBoxSorted = false;
            lcgSorting.ComboBoxTabIndex = 2;
            lcgSorting.ComboBoxText = "";
            lcgSorting.ComboBoxValueMember = "";
            lcgSorting.ComboBoxWidth = 278;
            lcgSorting.IsRequired = false;
            lcgSorting.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
            lcgSorting.LabelTabIndex = 0;
            lcgSorting.LabelText = "Sort options:";
            lcgSorting.LabelWidth = 66;
            lcgSorting.Location = new System.Drawing.Point(10, 67);
            lcgSorting.Name = "lcgSorting";
            lcgSorting.SelectedValue = null;
            lcgSorting.Size = new System.Drawing.Size(279, 37);
            lcgSorting.TabIndex = 310;
            lcgSorting.Tag = "lcgSorting";
            lcgSorting.ViewEnabled = false;
            // 
            // btnProcess
            // 
            btnProcess.Location = new System.Drawing.Point(117, 185);
            btnProcess.Name = "btnProcess";
            btnProcess.ParentElement = null;
            btnProcess.Size = new System.Drawing.Size(75, 23);
            btnProcess.TabIndex = 330;
            btnProcess.Tag = "btnProcess";
            btnProcess.Text = "Process";
            // 
            // lcgAction
            // 
            lcgAction.AddBlankRow = false;
            lcgAction.ComboBoxCausesValidation = true;
            lcgAction.ComboBoxDataSource = null;
            lcgAction.ComboBoxDescriptionMember = "";
            lcgAction.ComboBoxDisplayMember = "";
            lcgAction.ComboBoxEnabled = true;
            lcgAction.ComboBoxItemHeight = 13;
            lcgAction.ComboBoxMaxDropDownItems = 9;
            lcgAction.ComboBoxMaxLength = 0;
            lcgAction.ComboBoxSelectedIndex = -1;
            lcgAction.ComboBoxSelectedItem = null;
            lcgAction.ComboBoxSelectedText = "";
            lcgAction.ComboBoxSelectedValue = null;
            lcgAction.ComboBoxShowDescription = false;
            lcgAction.ComboBoxSorted = false;
            lcgAction.ComboBoxTabIndex = 1;
            lcgAction.ComboBoxText = "";
            lcgAction.ComboBoxValueMember = "";
            lcgAction.ComboBoxWidth = 278;
            lcgAction.IsRequired = false;
            lcgAction.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
            lcgAction.LabelTabIndex = 0;
            lcgAction.LabelText = "Action:";
            lcgAction.LabelWidth = 40;
            lcgAction.Location = new System.Drawing.Point(10, 20);
            lcgAction.Name = "lcgAction";
            lcgAction.SelectedValue = null;
            lcgAction.Size = new System.Drawing.Size(278, 37);
            lcgAction.TabIndex = 300;
            lcgAction.Tag = "lcgAction";
            lcgAction.ViewEnabled = false;
            lcgAction.ComboBoxSelectedValueChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.ComboBoxSelectedValueChangedHandler(this.lcgAction_ComboBoxSelectedValueChanged);
            // 
            // lcgAMSTypeID
            // 
            lcgAMSTypeID.AddBlankRow = true;
            lcgAMSTypeID.ComboBoxCausesValidation = true;
            lcgAMSTypeID.ComboBoxDataSource = null;
            lcgAMSTypeID.ComboBoxDescriptionMember = "";
            lcgAMSTypeID.ComboBoxDisplayMember = "";
            lcgAMSTypeID.ComboBoxEnabled = true;
            lcgAMSTypeID.ComboBoxItemHeight = 13;
            lcgAMSTypeID.ComboBoxMaxDropDownItems = 8;
            lcgAMSTypeID.ComboBoxMaxLength = 0;
            lcgAMSTypeID.ComboBoxSelectedIndex = -1;
            lcgAMSTypeID.ComboBoxSelectedItem = null;
            lcgAMSTypeID.ComboBoxSelectedText = "";
            lcgAMSTypeID.ComboBoxSelectedValue = null;
            lcgAMSTypeID.ComboBoxShowDescription = false;
            lcgAMSTypeID.ComboBoxSorted = false;
            lcgAMSTypeID.ComboBoxTabIndex = 2;
            lcgAMSTypeID.ComboBoxText = "";
            lcgAMSTypeID.ComboBoxValueMember = "";
            lcgAMSTypeID.ComboBoxWidth = 278;
            lcgAMSTypeID.IsRequired = false;
            lcgAMSTypeID.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
            lcgAMSTypeID.LabelTabIndex = 0;
            lcgAMSTypeID.LabelText = "Message system:";
            lcgAMSTypeID.LabelWidth = 88;
            lcgAMSTypeID.Location = new System.Drawing.Point(10, 114);
            lcgAMSTypeID.Name = "lcgAMSTypeID";
            lcgAMSTypeID.SelectedValue = null;
            lcgAMSTypeID.Size = new System.Drawing.Size(278, 37);
            lcgAMSTypeID.TabIndex = 325;
            lcgAMSTypeID.Tag = "lcgAMSTypeID";
            lcgAMSTypeID.ViewEnabled = false;
            // 
            // grpAccountStatus
            // 
            grpAccountStatus.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            grpAccountStatus.Controls.Add(chkFilterByAccountStatus);
            grpAccountStatus.Controls.Add(clbAccountStatus);
            grpAccountStatus.Location = new System.Drawing.Point(368, 221);
            grpAccountStatus.Name = "grpAccountStatus";
            grpAccountStatus.Size = new System.Drawing.Size(318, 146);
            grpAccountStatus.TabIndex = 341;
            grpAccountStatus.TabStop = false;
            grpAccountStatus.Text = "Account Status";
            // 
            // chkFilterByAccountStatus
            // 
            chkFilterByAccountStatus.AutoSize = true;
            chkFilterByAccountStatus.FlatStyle = System.Windows.Forms.FlatStyle.System;
            chkFilterByAccountStatus.Location = new System.Drawing.Point(9, 20);
            chkFilterByAccountStatus.Name = "chkFilterByAccountStatus";
            chkFilterByAccountStatus.Size = new System.Drawing.Size(145, 18);
            chkFilterByAccountStatus.TabIndex = 1;
            chkFilterByAccountStatus.Text = "Filter By Account Status";
            chkFilterByAccountStatus.UseVisualStyleBackColor = false;
            chkFilterByAccountStatus.CheckedChanged += new System.EventHandler(this.chkFilterByAccountStatus_CheckedChanged);
            // 
            // clbAccountStatus
            // 
            clbAccountStatus.CheckMember = null;
            clbAccountStatus.CheckOnClick = true;
            clbAccountStatus.FormattingEnabled = true;
            clbAccountStatus.Location = new System.Drawing.Point(6, 46);
            clbAccountStatus.Name = "clbAccountStatus";
            clbAccountStatus.Size = new System.Drawing.Size(305, 94);
            clbAccountStatus.TabIndex = 0;
            // 
            // grpServices
            // 
            grpServices.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            grpServices.Controls.Add(clbServices);
            grpServices.Controls.Add(chkAddServiceFilter);
            grpServices.Location = new System.Drawing.Point(10, 425);
            grpServices.Name = "grpServices";
            grpServices.Size = new System.Drawing.Size(348, 166);
            grpServices.TabIndex = 200;
            grpServices.TabStop = false;
            grpServices.Tag = "grpServices";
            grpServices.Text = "Services";
            // 
            // clbServices
            // 
            clbServices.CheckMember = null;
            clbServices.CheckOnClick = true;
            clbServices.FormattingEnabled = true;
            clbServices.Location = new System.Drawing.Point(10, 35);
            clbServices.Name = "clbServices";
            clbServices.Size = new System.Drawing.Size(286, 120);
            clbServices.TabIndex = 1;
            // 
            // chkAddServiceFilter
            // 
            chkAddServiceFilter.AutoSize = true;
            chkAddServiceFilter.Checked = true;
            chkAddServiceFilter.CheckState = System.Windows.Forms.CheckState.Unchecked;
            chkAddServiceFilter.FlatStyle = System.Windows.Forms.FlatStyle.System;
            chkAddServiceFilter.Location = new System.Drawing.Point(10, 15);
            chkAddServiceFilter.Name = "chkAddServiceFilter";
            chkAddServiceFilter.Size = new System.Drawing.Size(75, 18);
            chkAddServiceFilter.TabIndex = 0;
            chkAddServiceFilter.Tag = "chkAddServiceFilter";
            chkAddServiceFilter.Text = "Add Service Filter";
            chkAddServiceFilter.UseVisualStyleBackColor = true;
            chkAddServiceFilter.CheckedChanged += new System.EventHandler(this.chkAddServiceFilter_CheckedChanged);
            //
            // ExternalHelpLinkControl
            //
            _externalHelpLinkControl.Location = new System.Drawing.Point(10, 604);
            // 
            // CreateDelinquency
            // 
            AcceptButton = btnProcess;
            AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            ClientSize = new System.Drawing.Size(696, 639);
            Controls.Add(grpAccountStatus);
            Controls.Add(grpChooseAction);
            Controls.Add(grpCriteria);
            Controls.Add(grpServices);
            Controls.Add(_externalHelpLinkControl);
            Name = "CreateDelinquency";
            ProcessButton = btnProcess;
            Text = "Create Delinquency";
            Controls.SetChildIndex(btnClear, 0);
            Controls.SetChildIndex(grpCriteria, 0);
            Controls.SetChildIndex(grpChooseAction, 0);
            Controls.SetChildIndex(btnClose, 0);
            Controls.SetChildIndex(grpLimitDetails, 0);
            Controls.SetChildIndex(grpCodeFilters, 0);
            Controls.SetChildIndex(pbrProcess, 0);
            Controls.SetChildIndex(grpAccountStatus, 0);
            Controls.SetChildIndex(grpServices, 0);
            Controls.SetChildIndex(_externalHelpLinkControl, 0);
            grpLimitDetails.ResumeLayout(false);
            grpSearchLocationCustomer.ResumeLayout(false);
            grpCodeFilters.ResumeLayout(false);
            grpSearchRoutes.ResumeLayout(false);
            grpSearchCycles.ResumeLayout(false);
            grpSearchCommunities.ResumeLayout(false);
            grpSearchBillGroup.ResumeLayout(false);
            eprValidate.EndInit();
            grpCriteria.ResumeLayout(false);
            grpCriteria.PerformLayout();
            grpPosted.ResumeLayout(false);
            grpPosted.PerformLayout();
            grpChooseAction.ResumeLayout(false);
            grpChooseAction.PerformLayout();
            grpAccountStatus.ResumeLayout(false);
            grpAccountStatus.PerformLayout();
            grpServices.ResumeLayout(false);
            grpServices.PerformLayout();
            ResumeLayout(false);
        }
    }
}
