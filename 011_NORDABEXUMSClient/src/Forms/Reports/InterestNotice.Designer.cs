namespace NORDABEX.UMS.Client.Forms.Reports
{
	partial class InterestNotice
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if ( disposing && (components != null) )
			{
				components.Dispose ();
			}
			base.Dispose ( disposing );
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.To = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.nordabexLabel1 = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.nordabexLabel2 = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.grpPenaltyInterestShutoff = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.rbtPosted = new NORDABEX.UMS.FWK.UI.RadioButton.NordabexRadioButton(this.components);
            this.rbtUnPosted = new NORDABEX.UMS.FWK.UI.RadioButton.NordabexRadioButton(this.components);
            this.grpPreferences = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.chkWaivedFee = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkExportDeliquency = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkCertify = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkPrint = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkIncludeSuppressed = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.grpSortOrder = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.cboSortOrder = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(this.components);
            this.grpTranDate = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.From = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.nordabexLabel3 = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.nordabexLabel4 = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.saveDeliquencyDialog = new System.Windows.Forms.SaveFileDialog();
            this.grpLimitDetails.SuspendLayout();
            this.grpSearchLocationCustomer.SuspendLayout();
            this.grpCodeFilters.SuspendLayout();
            this.grpSearchRoutes.SuspendLayout();
            this.grpSearchCycles.SuspendLayout();
            this.grpSearchCommunities.SuspendLayout();
            this.grpSearchBillGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.To.SuspendLayout();
            this.grpPenaltyInterestShutoff.SuspendLayout();
            this.grpPreferences.SuspendLayout();
            this.grpSortOrder.SuspendLayout();
            this.grpTranDate.SuspendLayout();
            this.From.SuspendLayout();
            this.SuspendLayout();
            // 
            // rbgReportBar
            // 
            this.rbgReportBar.CloseBtnVisible = true;
            this.rbgReportBar.ExportBtnVisible = true;
            this.rbgReportBar.PreviewBtnVisible = true;
            this.rbgReportBar.PrintBtnVisible = true;
            this.rbgReportBar.EmailBtnVisible = true;
            this.rbgReportBar.EmailBtnText = "Send";
            this.rbgReportBar.NordabexEmailBtn.SetToolTip(this.rbgReportBar.NordabexEmailBtn, NORDABEX.UMS.Client.Utils.Globalization.GetMessage(NORDABEX.UMS.FWK.UI.ControlEnumerations.ClientExceptionName.REP_SendReportTooltip.ToString()));
            // 
            // pbrProcess
            // 
            this.pbrProcess.Location = new System.Drawing.Point(10, 427);
            this.pbrProcess.Size = new System.Drawing.Size(340, 23);
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.CancelBtnVisible = true;
            // 
            // To
            // 
            this.To.Controls.Add(this.nordabexLabel1);
            this.To.Controls.Add(this.nordabexLabel2);
            this.To.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.To.DatePickerValue = new System.DateTime(2004, 12, 22, 10, 28, 41, 685);
            this.To.LabelText = "To:";
            this.To.Location = new System.Drawing.Point(110, 20);
            this.To.Name = "To";
            this.To.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.GreaterThanEqual;
            this.To.Size = new System.Drawing.Size(90, 36);
            this.To.TabIndex = 240;
            this.To.Tag = "ldpDateRangeTo";
            // 
            // nordabexLabel1
            // 
            this.nordabexLabel1.IsLabelFromResource = true;
            this.nordabexLabel1.Location = new System.Drawing.Point(0, 0);
            this.nordabexLabel1.Name = "nordabexLabel1";
            this.nordabexLabel1.Size = new System.Drawing.Size(23, 13);
            this.nordabexLabel1.TabIndex = 0;
            this.nordabexLabel1.Text = "To:";
            // 
            // nordabexLabel2
            // 
            this.nordabexLabel2.IsLabelFromResource = true;
            this.nordabexLabel2.Location = new System.Drawing.Point(50, 0);
            this.nordabexLabel2.Name = "nordabexLabel2";
            this.nordabexLabel2.Size = new System.Drawing.Size(0, 13);
            this.nordabexLabel2.TabIndex = 1;
            // 
            // grpPenaltyInterestShutoff
            // 
            this.grpPenaltyInterestShutoff.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpPenaltyInterestShutoff.Controls.Add(this.rbtPosted);
            this.grpPenaltyInterestShutoff.Controls.Add(this.rbtUnPosted);
            this.grpPenaltyInterestShutoff.Location = new System.Drawing.Point(368, 80);
            this.grpPenaltyInterestShutoff.Name = "grpPenaltyInterestShutoff";
            this.grpPenaltyInterestShutoff.Size = new System.Drawing.Size(298, 50);
            this.grpPenaltyInterestShutoff.TabIndex = 241;
            this.grpPenaltyInterestShutoff.TabStop = false;
            this.grpPenaltyInterestShutoff.Tag = "grpPenaltyInterestShutoff";
            this.grpPenaltyInterestShutoff.Text = "Interest to include";
            // 
            // rbtPosted
            // 
            this.rbtPosted.AutoSize = true;
            this.rbtPosted.Location = new System.Drawing.Point(115, 20);
            this.rbtPosted.Name = "rbtPosted";
            this.rbtPosted.Size = new System.Drawing.Size(58, 17);
            this.rbtPosted.TabIndex = 242;
            this.rbtPosted.TabStop = true;
            this.rbtPosted.Tag = "rbtPosted";
            this.rbtPosted.Text = "Posted";
            this.rbtPosted.UseVisualStyleBackColor = true;
            this.rbtPosted.ViewEnabled = false;
            // 
            // rbtUnPosted
            // 
            this.rbtUnPosted.AutoSize = true;
            this.rbtUnPosted.Checked = true;
            this.rbtUnPosted.Location = new System.Drawing.Point(10, 20);
            this.rbtUnPosted.Name = "rbtUnPosted";
            this.rbtUnPosted.Size = new System.Drawing.Size(74, 17);
            this.rbtUnPosted.TabIndex = 243;
            this.rbtUnPosted.TabStop = true;
            this.rbtUnPosted.Tag = "rbtUnPosted";
            this.rbtUnPosted.Text = "Un-posted";
            this.rbtUnPosted.UseVisualStyleBackColor = true;
            this.rbtUnPosted.ViewEnabled = false;
            // 
            // grpPreferences
            // 
            this.grpPreferences.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpPreferences.Controls.Add(this.chkWaivedFee);
            this.grpPreferences.Controls.Add(this.chkExportDeliquency);
            this.grpPreferences.Controls.Add(this.chkCertify);
            this.grpPreferences.Controls.Add(this.chkPrint);
            this.grpPreferences.Controls.Add(this.chkIncludeSuppressed);
            this.grpPreferences.Location = new System.Drawing.Point(368, 136);
            this.grpPreferences.Name = "grpPreferences";
            this.grpPreferences.Size = new System.Drawing.Size(298, 96);
            this.grpPreferences.TabIndex = 250;
            this.grpPreferences.TabStop = false;
            this.grpPreferences.Tag = "grpPreferences";
            this.grpPreferences.Text = "Preferences";
            // 
            // chkWaivedFee
            // 
            this.chkWaivedFee.AutoSize = true;
            this.chkWaivedFee.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkWaivedFee.Location = new System.Drawing.Point(168, 45);
            this.chkWaivedFee.Name = "chkWaivedFee";
            this.chkWaivedFee.Size = new System.Drawing.Size(127, 18);
            this.chkWaivedFee.TabIndex = 272;
            this.chkWaivedFee.Tag = "chkWaivedFee";
            this.chkWaivedFee.Text = "Include waived fees";
            this.chkWaivedFee.UseVisualStyleBackColor = false;
            // 
            // chkExportDeliquency
            // 
            this.chkExportDeliquency.AutoSize = true;
            this.chkExportDeliquency.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkExportDeliquency.Location = new System.Drawing.Point(168, 20);
            this.chkExportDeliquency.Name = "chkExportDeliquency";
            this.chkExportDeliquency.Size = new System.Drawing.Size(115, 18);
            this.chkExportDeliquency.TabIndex = 271;
            this.chkExportDeliquency.Tag = "chkExportInterest";
            this.chkExportDeliquency.Text = "ExportDeliquency";
            this.chkExportDeliquency.UseVisualStyleBackColor = false;
            this.chkExportDeliquency.CheckedChanged += new System.EventHandler(this.chkExportDeliquency_CheckedChanged);
            // 
            // chkCertify
            // 
            this.chkCertify.AutoSize = true;
            this.chkCertify.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkCertify.Location = new System.Drawing.Point(10, 45);
            this.chkCertify.Name = "chkCertify";
            this.chkCertify.Size = new System.Drawing.Size(112, 18);
            this.chkCertify.TabIndex = 270;
            this.chkCertify.Tag = "chkCertifyAddresses";
            this.chkCertify.Text = "Certify addresses";
            this.chkCertify.UseVisualStyleBackColor = false;
            this.chkCertify.CheckedChanged += new System.EventHandler(this.chkCertify_CheckedChanged);
            // 
            // chkPrint
            // 
            this.chkPrint.AutoSize = true;
            this.chkPrint.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkPrint.Location = new System.Drawing.Point(10, 20);
            this.chkPrint.Name = "chkPrint";
            this.chkPrint.Size = new System.Drawing.Size(158, 18);
            this.chkPrint.TabIndex = 260;
            this.chkPrint.Tag = "chkPrintDuplicateForContacts";
            this.chkPrint.Text = "Print duplicate for contacts";
            this.chkPrint.UseVisualStyleBackColor = false;
            // 
            // chkIncludeSuppressed
            // 
            this.chkIncludeSuppressed.AutoSize = true;
            this.chkIncludeSuppressed.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIncludeSuppressed.Location = new System.Drawing.Point(10, 69);
            this.chkIncludeSuppressed.Name = "chkIncludeSuppressed";
            this.chkIncludeSuppressed.Size = new System.Drawing.Size(165, 18);
            this.chkIncludeSuppressed.TabIndex = 281;
            this.chkIncludeSuppressed.Tag = "chkIncludeSuppressed";
            this.chkIncludeSuppressed.Text = "Include Suppressed Notices";
            this.chkIncludeSuppressed.UseVisualStyleBackColor = false;
            // 
            // grpSortOrder
            // 
            this.grpSortOrder.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpSortOrder.Controls.Add(this.cboSortOrder);
            this.grpSortOrder.Location = new System.Drawing.Point(368, 240);
            this.grpSortOrder.Name = "grpSortOrder";
            this.grpSortOrder.Size = new System.Drawing.Size(298, 51);
            this.grpSortOrder.TabIndex = 280;
            this.grpSortOrder.TabStop = false;
            this.grpSortOrder.Tag = "grpSortOrder";
            this.grpSortOrder.Text = "Sort order";
            // 
            // cboSortOrder
            // 
            this.cboSortOrder.AddBlankRow = false;
            this.cboSortOrder.DescriptionMember = "";
            this.cboSortOrder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSortOrder.IsMandatory = false;
            this.cboSortOrder.IsValid = true;
            this.cboSortOrder.Location = new System.Drawing.Point(10, 20);
            this.cboSortOrder.MessageKey = null;
            this.cboSortOrder.Name = "cboSortOrder";
            this.cboSortOrder.ShowDescription = false;
            this.cboSortOrder.Size = new System.Drawing.Size(278, 21);
            this.cboSortOrder.TabIndex = 290;
            this.cboSortOrder.ViewEnabled = false;
            // 
            // grpTranDate
            // 
            this.grpTranDate.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpTranDate.Controls.Add(this.To);
            this.grpTranDate.Controls.Add(this.From);
            this.grpTranDate.Location = new System.Drawing.Point(368, 10);
            this.grpTranDate.Name = "grpTranDate";
            this.grpTranDate.Size = new System.Drawing.Size(298, 66);
            this.grpTranDate.TabIndex = 220;
            this.grpTranDate.TabStop = false;
            this.grpTranDate.Tag = "grpTransactionDates";
            this.grpTranDate.Text = "Transaction dates";
            // 
            // From
            // 
            this.From.CompareWith = this.To;
            this.From.Controls.Add(this.nordabexLabel3);
            this.From.Controls.Add(this.nordabexLabel4);
            this.From.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.From.DatePickerValue = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.From.LabelText = "From:";
            this.From.Location = new System.Drawing.Point(10, 20);
            this.From.Name = "From";
            this.From.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.LessThanEqual;
            this.From.Size = new System.Drawing.Size(90, 36);
            this.From.TabIndex = 230;
            this.From.Tag = "ldpDateRangeInitial";
            // 
            // nordabexLabel3
            // 
            this.nordabexLabel3.IsLabelFromResource = true;
            this.nordabexLabel3.Location = new System.Drawing.Point(0, 0);
            this.nordabexLabel3.Name = "nordabexLabel3";
            this.nordabexLabel3.Size = new System.Drawing.Size(33, 13);
            this.nordabexLabel3.TabIndex = 0;
            this.nordabexLabel3.Text = "From:";
            // 
            // nordabexLabel4
            // 
            this.nordabexLabel4.IsLabelFromResource = true;
            this.nordabexLabel4.Location = new System.Drawing.Point(50, 0);
            this.nordabexLabel4.Name = "nordabexLabel4";
            this.nordabexLabel4.Size = new System.Drawing.Size(0, 13);
            this.nordabexLabel4.TabIndex = 1;
            // 
            // InterestNotice
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(676, 458);
            this.Controls.Add(this.grpTranDate);
            this.Controls.Add(this.grpSortOrder);
            this.Controls.Add(this.grpPreferences);
            this.Controls.Add(this.grpPenaltyInterestShutoff);
            this.Name = "InterestNotice";
            this.Tag = "InterestNotice";
            this.Text = "Interest Notice";
            this.Controls.SetChildIndex(this.btnClear, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.Controls.SetChildIndex(this.pbrProcess, 0);
            this.Controls.SetChildIndex(this.rbgReportBar, 0);
            this.Controls.SetChildIndex(this.grpPenaltyInterestShutoff, 0);
            this.Controls.SetChildIndex(this.grpPreferences, 0);
            this.Controls.SetChildIndex(this.grpLimitDetails, 0);
            this.Controls.SetChildIndex(this.grpCodeFilters, 0);
            this.Controls.SetChildIndex(this.grpSortOrder, 0);
            this.Controls.SetChildIndex(this.grpTranDate, 0);
            this.grpLimitDetails.ResumeLayout(false);
            this.grpSearchLocationCustomer.ResumeLayout(false);
            this.grpCodeFilters.ResumeLayout(false);
            this.grpSearchRoutes.ResumeLayout(false);
            this.grpSearchCycles.ResumeLayout(false);
            this.grpSearchCommunities.ResumeLayout(false);
            this.grpSearchBillGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.To.ResumeLayout(false);
            this.To.PerformLayout();
            this.grpPenaltyInterestShutoff.ResumeLayout(false);
            this.grpPenaltyInterestShutoff.PerformLayout();
            this.grpPreferences.ResumeLayout(false);
            this.grpPreferences.PerformLayout();
            this.grpSortOrder.ResumeLayout(false);
            this.grpTranDate.ResumeLayout(false);
            this.From.ResumeLayout(false);
            this.From.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion
		private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpPenaltyInterestShutoff;
		private NORDABEX.UMS.FWK.UI.RadioButton.NordabexRadioButton rbtPosted;
		private NORDABEX.UMS.FWK.UI.RadioButton.NordabexRadioButton rbtUnPosted;
		private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpPreferences;
		private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkPrint;
		private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkCertify;
		private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpSortOrder;
		private NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo cboSortOrder;
		private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpTranDate;
		private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl To;
		private NORDABEX.UMS.FWK.UI.Label.NordabexLabel nordabexLabel1;
		private NORDABEX.UMS.FWK.UI.Label.NordabexLabel nordabexLabel2;
		private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl From;
		private NORDABEX.UMS.FWK.UI.Label.NordabexLabel nordabexLabel3;
		private NORDABEX.UMS.FWK.UI.Label.NordabexLabel nordabexLabel4;
		private System.Data.DataTable dtbSortOrder;
		private System.Data.DataTable dtbIsPosted;
		private System.Data.DataTable dtbStatement;
		private CrystalDecisions.Shared.ParameterDiscreteValue objDiscerete;
		private System.Windows.Forms.SaveFileDialog saveDeliquencyDialog;
		private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkExportDeliquency;
		private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkWaivedFee;
		private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkIncludeSuppressed;
	}
}
