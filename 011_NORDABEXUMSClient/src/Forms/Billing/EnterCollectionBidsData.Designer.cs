namespace NORDABEX.UMS.Client.Forms.Billing
{
    partial class EnterCollectionBidsData
    {

        #region windows form 디자이너에 의해 생성된 메서드 /// <summary> ///
        /// 디자이너 지원에 필요한 메서드입니다. ///이 메서드의 내용을 코드 편집기로 수정하지 마십시오. /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpDetails = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.ltgContact = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgComments = new NORDABEX.UMS.FWK.UI.TextBox.NordabexTextBox(this.components);
            this.lblComments = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.ldpBidDueDate = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.ldpDateListed = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.lcgInclude = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.nordabexOKCancelBtnGrp1 = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexOKCancelBtnGrp();
            this.grpDetails.SuspendLayout();
            this.SuspendLayout();
            // 
            // ocgOKCancel (Base Class)
            // 
            this.ocgOKCancel.Location = new System.Drawing.Point(419, 184);
            this.ocgOKCancel.Name = "ocgOKCancel";
            // 
            // grpDetails
            // 
            this.grpDetails.Controls.Add(this.ltgContact);
            this.grpDetails.Controls.Add(this.ltgComments);
            this.grpDetails.Controls.Add(this.lblComments);
            this.grpDetails.Controls.Add(this.ldpBidDueDate);
            this.grpDetails.Controls.Add(this.ldpDateListed);
            this.grpDetails.Controls.Add(this.lcgInclude);
            this.grpDetails.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpDetails.Location = new System.Drawing.Point(10, 10);
            this.grpDetails.Name = "grpDetails";
            this.grpDetails.Size = new System.Drawing.Size(564, 159);
            this.grpDetails.TabIndex = 1;
            this.grpDetails.TabStop = false;
            this.grpDetails.Text = "Details";
            // 
            // ltgContact
            // 
            this.ltgContact.Expression = "";
            this.ltgContact.IsMandatory = false;
            this.ltgContact.IsRequired = false;
            this.ltgContact.LabelTabIndex = 0;
            this.ltgContact.LabelText = "Contact:";
            this.ltgContact.LabelWidth = 45;
            this.ltgContact.Length = 0;
            this.ltgContact.Location = new System.Drawing.Point(10, 113);
            this.ltgContact.Name = "ltgContact";
            this.ltgContact.Size = new System.Drawing.Size(278, 36);
            this.ltgContact.TabIndex = 60;
            this.ltgContact.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgContact.TextBoxCausesValidation = true;
            this.ltgContact.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgContact.TextBoxEnabled = true;
            this.ltgContact.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgContact.TextBoxHeight = 20;
            this.ltgContact.TextBoxMaxLength = 32767;
            this.ltgContact.TextBoxMultiline = false;
            this.ltgContact.TextBoxPasswordChar = '\0';
            this.ltgContact.TextBoxReadOnly = false;
            this.ltgContact.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgContact.TextBoxTabIndex = 1;
            this.ltgContact.TextBoxText = "";
            this.ltgContact.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgContact.TextBoxWidth = 278;
            this.ltgContact.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.NORDABEXOne;
            // 
            // ltgComments
            // 
            this.ltgComments.Location = new System.Drawing.Point(298, 36);
            this.ltgComments.Multiline = true;
            this.ltgComments.Name = "ltgComments";
            this.ltgComments.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.ltgComments.Size = new System.Drawing.Size(256, 113);
            this.ltgComments.TabIndex = 30;
            this.ltgComments.Text = "";
            // 
            // lblComments
            // 
            this.lblComments.AutoSize = true;
            this.lblComments.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblComments.Location = new System.Drawing.Point(298, 20);
            this.lblComments.Name = "lblComments";
            this.lblComments.Size = new System.Drawing.Size(59, 16);
            this.lblComments.TabIndex = 20;
            this.lblComments.Text = "Comments:";
            // 
            // ldpBidDueDate
            // 
            this.ldpBidDueDate.CompareWith = this.ldpDateListed;
            this.ldpBidDueDate.DatePickerCausesValidation = true;
            this.ldpBidDueDate.DatePickerEnabled = true;
            this.ldpBidDueDate.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ldpBidDueDate.DatePickerMaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.ldpBidDueDate.DatePickerMinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.ldpBidDueDate.DatePickerValue = new System.DateTime(2003, 10, 9, 0, 0, 0, 0);
            this.ldpBidDueDate.DatePickerWidth = 90;
            this.ldpBidDueDate.IsMandatory = false;
            this.ldpBidDueDate.IsRequired = false;
            this.ldpBidDueDate.LabelText = "Bid due date:";
            this.ldpBidDueDate.LabelWidth = 69;
            this.ldpBidDueDate.Location = new System.Drawing.Point(110, 67);
            this.ldpBidDueDate.Name = "ldpBidDueDate";
            this.ldpBidDueDate.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.GreaterThanEqual;
            this.ldpBidDueDate.ShowUpDown = false;
            this.ldpBidDueDate.Size = new System.Drawing.Size(90, 36);
            this.ldpBidDueDate.TabIndex = 50;
            this.ldpBidDueDate.ValueToCompare = null;
            // 
            // ldpDateListed
            // 
            this.ldpDateListed.CompareWith = null;
            this.ldpDateListed.DatePickerCausesValidation = true;
            this.ldpDateListed.DatePickerEnabled = true;
            this.ldpDateListed.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ldpDateListed.DatePickerMaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.ldpDateListed.DatePickerMinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.ldpDateListed.DatePickerValue = new System.DateTime(2003, 10, 9, 0, 0, 0, 0);
            this.ldpDateListed.DatePickerWidth = 90;
            this.ldpDateListed.IsMandatory = false;
            this.ldpDateListed.IsRequired = false;
            this.ldpDateListed.LabelText = "Date listed:";
            this.ldpDateListed.LabelWidth = 60;
            this.ldpDateListed.Location = new System.Drawing.Point(10, 67);
            this.ldpDateListed.Name = "ldpDateListed";
            this.ldpDateListed.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.LessThanEqual;
            this.ldpDateListed.ShowUpDown = false;
            this.ldpDateListed.Size = new System.Drawing.Size(90, 36);
            this.ldpDateListed.TabIndex = 40;
            this.ldpDateListed.ValueToCompare = null;
            // 
            // lcgInclude
            // 
            this.lcgInclude.AddBlankRow = false;
            this.lcgInclude.ComboBoxCausesValidation = true;
            this.lcgInclude.ComboBoxDataSource = null;
            this.lcgInclude.ComboBoxDisplayMember = "";
            this.lcgInclude.ComboBoxEnabled = true;
            this.lcgInclude.ComboBoxItemHeight = 13;
            this.lcgInclude.ComboBoxItems.AddRange(new object[] {
            "Currents",
            "Finals",
            "Currents & Finals"});
            this.lcgInclude.ComboBoxMaxDropDownItems = 8;
            this.lcgInclude.ComboBoxMaxLength = 0;
            this.lcgInclude.ComboBoxSelectedIndex = -1;
            this.lcgInclude.ComboBoxSelectedItem = null;
            this.lcgInclude.ComboBoxSelectedText = "";
            this.lcgInclude.ComboBoxSelectedValue = null;
            this.lcgInclude.ComboBoxSorted = false;
            this.lcgInclude.ComboBoxTabIndex = 1;
            this.lcgInclude.ComboBoxText = "";
            this.lcgInclude.ComboBoxValueMember = "";
            this.lcgInclude.ComboBoxWidth = 278;
            this.lcgInclude.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgInclude.IsMandatory = false;
            this.lcgInclude.IsRequired = false;
            this.lcgInclude.LabelTabIndex = 0;
            this.lcgInclude.LabelText = "Include:";
            this.lcgInclude.LabelWidth = 44;
            this.lcgInclude.Location = new System.Drawing.Point(10, 20);
            this.lcgInclude.Name = "lcgInclude";
            this.lcgInclude.Size = new System.Drawing.Size(278, 37);
            this.lcgInclude.TabIndex = 10;
            // 
            // nordabexOKCancelBtnGrp1
            // 
            this.nordabexOKCancelBtnGrp1.CancelBtnCausesValidation = true;
            this.nordabexOKCancelBtnGrp1.CancelBtnDialogResult = System.Windows.Forms.DialogResult.None;
            this.nordabexOKCancelBtnGrp1.CancelBtnEnabled = true;
            this.nordabexOKCancelBtnGrp1.CancelBtnTag = "NordabexCancelBtn";
            this.nordabexOKCancelBtnGrp1.CancelBtnText = "Cancel";
            this.nordabexOKCancelBtnGrp1.Location = new System.Drawing.Point(419, 184);
            this.nordabexOKCancelBtnGrp1.Name = "nordabexOKCancelBtnGrp1";
            this.nordabexOKCancelBtnGrp1.OKBtnCausesValidation = true;
            this.nordabexOKCancelBtnGrp1.OKBtnDialogResult = System.Windows.Forms.DialogResult.None;
            this.nordabexOKCancelBtnGrp1.OKBtnEnabled = false;
            this.nordabexOKCancelBtnGrp1.OKBtnTag = "NordabexOKBtn";
            this.nordabexOKCancelBtnGrp1.OKBtnText = "OK";
            this.nordabexOKCancelBtnGrp1.Size = new System.Drawing.Size(155, 23);
            this.nordabexOKCancelBtnGrp1.TabIndex = 70;
            this.nordabexOKCancelBtnGrp1.CancelClicked += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.CancelClickedHandler(this.nordabexOKCancelBtnGrp1_CancelClicked);
            // 
            // EnterCollectionBidsData
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(584, 214);
            this.Controls.Add(this.nordabexOKCancelBtnGrp1);
            this.Controls.Add(this.grpDetails);
            this.Name = "EnterCollectionBidsData";
            this.Text = "Enter Collection Bids Data";
            this.Controls.SetChildIndex(this.grpDetails, 0);
            this.Controls.SetChildIndex(this.nordabexOKCancelBtnGrp1, 0);
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            this.grpDetails.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private FWK.UI.NordabexBtnGrp.NordabexOKCancelBtnGrp nordabexOKCancelBtnGrp1;
        private FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgContact;
        private FWK.UI.TextBox.NordabexTextBox ltgComments;
        private FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpBidDueDate;
        private FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpDateListed;
        private FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgInclude;
        private FWK.UI.GroupBox.NordabexGroupBox grpDetails;
        private FWK.UI.Label.NordabexLabel lblComments;
        private System.ComponentModel.IContainer components;
    }
}
