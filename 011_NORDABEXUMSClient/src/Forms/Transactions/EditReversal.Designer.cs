namespace NORDABEX.UMS.Client.Forms.Transactions
{
    partial class EditReversal
    {
        #region Vars

        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpReversalData;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgComment;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpTranDate;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpAdjDetails;
        private NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridBaseEx grdRevTranDetails;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpTotalReversal;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCurTxtGrp ltgAmount;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDecTxtGrp ltgConsumption;
        private System.ComponentModel.IContainer components;
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region InitializeComponent

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpReversalData = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.ltgComment = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ldpTranDate = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.grpAdjDetails = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.grdRevTranDetails = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridBaseEx(this.components);
            this.grpTotalReversal = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.ltgAmount = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCurTxtGrp();
            this.ltgConsumption = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDecTxtGrp();
            this.grpReversalData.SuspendLayout();
            this.grpAdjDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdRevTranDetails)).BeginInit();
            this.grpTotalReversal.SuspendLayout();
            this.SuspendLayout();
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.Location = new System.Drawing.Point(371, 416);
            this.ocgOKCancel.Name = "ocgOKCancel";
            this.ocgOKCancel.TabIndex = 80;
            // 
            // grpReversalData
            // 
            this.grpReversalData.Controls.Add(this.ltgComment);
            this.grpReversalData.Controls.Add(this.ldpTranDate);
            this.grpReversalData.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpReversalData.Location = new System.Drawing.Point(10, 10);
            this.grpReversalData.Name = "grpReversalData";
            this.grpReversalData.Size = new System.Drawing.Size(276, 112);
            this.grpReversalData.TabIndex = 1;
            this.grpReversalData.TabStop = false;
            this.grpReversalData.Tag = "grpReversalData";
            this.grpReversalData.Text = "Enter reversal data";
            // 
            // ltgComment
            // 
            this.ltgComment.Expression = "";
            this.ltgComment.IsMandatory = false;
            this.ltgComment.IsRequired = false;
            this.ltgComment.LabelTabIndex = 0;
            this.ltgComment.LabelText = "Reference:";
            this.ltgComment.LabelWidth = 57;
            this.ltgComment.Length = 0;
            this.ltgComment.Location = new System.Drawing.Point(10, 66);
            this.ltgComment.Name = "ltgComment";
            this.ltgComment.Size = new System.Drawing.Size(256, 36);
            this.ltgComment.TabIndex = 20;
            this.ltgComment.Tag = "ltgReference";
            this.ltgComment.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgComment.TextBoxCausesValidation = true;
            this.ltgComment.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgComment.TextBoxEnabled = true;
            this.ltgComment.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgComment.TextBoxHeight = 20;
            this.ltgComment.TextBoxMaxLength = 200;
            this.ltgComment.TextBoxMultiline = false;
            this.ltgComment.TextBoxPasswordChar = '\0';
            this.ltgComment.TextBoxReadOnly = false;
            this.ltgComment.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgComment.TextBoxTabIndex = 2;
            this.ltgComment.TextBoxText = "";
            this.ltgComment.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgComment.TextBoxWidth = 256;
            this.ltgComment.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.PostAndInvoiceNo;
            this.ltgComment.ViewEnabled = false;
            // 
            // ldpTranDate
            // 
            this.ldpTranDate.CompareWith = null;
            this.ldpTranDate.DatePickerCausesValidation = true;
            this.ldpTranDate.DatePickerEnabled = true;
            this.ldpTranDate.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ldpTranDate.DatePickerMaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            this.ldpTranDate.DatePickerMinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ldpTranDate.DatePickerValue = new System.DateTime(2004, 4, 19, 0, 0, 0, 0);
            this.ldpTranDate.DatePickerWidth = 90;
            this.ldpTranDate.IsMandatory = false;
            this.ldpTranDate.IsRequired = false;
            this.ldpTranDate.LabelText = "Transaction date:";
            this.ldpTranDate.LabelWidth = 89;
            this.ldpTranDate.Location = new System.Drawing.Point(10, 20);
            this.ldpTranDate.Name = "ldpTranDate";
            this.ldpTranDate.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.None;
            this.ldpTranDate.ShowUpDown = false;
            this.ldpTranDate.Size = new System.Drawing.Size(90, 36);
            this.ldpTranDate.TabIndex = 10;
            this.ldpTranDate.Tag = "ldpTranDate";
            this.ldpTranDate.ValueToCompare = null;
            // 
            // grpAdjDetails
            // 
            this.grpAdjDetails.Controls.Add(this.grdRevTranDetails);
            this.grpAdjDetails.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpAdjDetails.Location = new System.Drawing.Point(10, 132);
            this.grpAdjDetails.Name = "grpAdjDetails";
            this.grpAdjDetails.Size = new System.Drawing.Size(516, 269);
            this.grpAdjDetails.TabIndex = 60;
            this.grpAdjDetails.TabStop = false;
            this.grpAdjDetails.Tag = "grpAdjDetails";
            this.grpAdjDetails.Text = "Adjustment details";
            // 
            // grdRevTranDetails
            // 
            this.grdRevTranDetails.CaptionVisible = false;
            this.grdRevTranDetails.DataMember = "";
            this.grdRevTranDetails.EnableMultipleSelection = false;
            this.grdRevTranDetails.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.grdRevTranDetails.IsColumnResized = false;
            this.grdRevTranDetails.Location = new System.Drawing.Point(10, 20);
            this.grdRevTranDetails.Name = "grdRevTranDetails";
            this.grdRevTranDetails.Position = -1;
            this.grdRevTranDetails.PrimaryKey = null;
            this.grdRevTranDetails.ReadOnly = true;
            this.grdRevTranDetails.RowHeadersVisible = false;
            this.grdRevTranDetails.Size = new System.Drawing.Size(496, 239);
            this.grdRevTranDetails.TabIndex = 70;
            // 
            // grpTotalReversal
            // 
            this.grpTotalReversal.Controls.Add(this.ltgAmount);
            this.grpTotalReversal.Controls.Add(this.ltgConsumption);
            this.grpTotalReversal.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpTotalReversal.Location = new System.Drawing.Point(296, 10);
            this.grpTotalReversal.Name = "grpTotalReversal";
            this.grpTotalReversal.Size = new System.Drawing.Size(230, 112);
            this.grpTotalReversal.TabIndex = 30;
            this.grpTotalReversal.TabStop = false;
            this.grpTotalReversal.Tag = "grpTotalAdjustment";
            this.grpTotalReversal.Text = "Total adjustment";
            // 
            // ltgAmount
            // 
            this.ltgAmount.IsMandatory = false;
            this.ltgAmount.IsRequired = false;
            this.ltgAmount.LabelTabIndex = 0;
            this.ltgAmount.LabelText = "Amount:";
            this.ltgAmount.LabelWidth = 46;
            this.ltgAmount.Location = new System.Drawing.Point(10, 66);
            this.ltgAmount.Name = "ltgAmount";
            this.ltgAmount.Size = new System.Drawing.Size(110, 36);
            this.ltgAmount.TabIndex = 50;
            this.ltgAmount.Tag = "ltgAmount";
            this.ltgAmount.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgAmount.TextBoxCausesValidation = true;
            this.ltgAmount.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgAmount.TextBoxEnabled = true;
            this.ltgAmount.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgAmount.TextBoxHeight = 20;
            this.ltgAmount.TextBoxMaxLength = 32767;
            this.ltgAmount.TextBoxMultiline = false;
            this.ltgAmount.TextBoxPasswordChar = '\0';
            this.ltgAmount.TextBoxReadOnly = true;
            this.ltgAmount.TextBoxTabIndex = 2;
            this.ltgAmount.TextBoxText = "";
            this.ltgAmount.TextBoxWidth = 110;
            // 
            // ltgConsumption
            // 
            this.ltgConsumption.IsMandatory = false;
            this.ltgConsumption.IsRequired = false;
            this.ltgConsumption.LabelTabIndex = 0;
            this.ltgConsumption.LabelText = "Consumption:";
            this.ltgConsumption.LabelWidth = 71;
            this.ltgConsumption.Location = new System.Drawing.Point(10, 20);
            this.ltgConsumption.Name = "ltgConsumption";
            this.ltgConsumption.Size = new System.Drawing.Size(110, 36);
            this.ltgConsumption.TabIndex = 40;
            this.ltgConsumption.Tag = "ltgConsumption";
            this.ltgConsumption.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgConsumption.TextBoxCausesValidation = true;
            this.ltgConsumption.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgConsumption.TextBoxEnabled = true;
            this.ltgConsumption.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgConsumption.TextBoxHeight = 20;
            this.ltgConsumption.TextBoxMaxLength = 32767;
            this.ltgConsumption.TextBoxMultiline = false;
            this.ltgConsumption.TextBoxPasswordChar = '\0';
            this.ltgConsumption.TextBoxReadOnly = true;
            this.ltgConsumption.TextBoxTabIndex = 2;
            this.ltgConsumption.TextBoxText = "";
            this.ltgConsumption.TextBoxWidth = 110;
            // 
            // EditReversal
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(536, 446);
            this.Controls.Add(this.grpTotalReversal);
            this.Controls.Add(this.grpAdjDetails);
            this.Controls.Add(this.grpReversalData);
            this.Name = "EditReversal";
            this.Tag = "EditReversal";
            this.Text = "Edit Reversal";
            this.Controls.SetChildIndex(this.grpReversalData, 0);
            this.Controls.SetChildIndex(this.grpAdjDetails, 0);
            this.Controls.SetChildIndex(this.grpTotalReversal, 0);
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            this.grpReversalData.ResumeLayout(false);
            this.grpAdjDetails.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdRevTranDetails)).EndInit();
            this.grpTotalReversal.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
