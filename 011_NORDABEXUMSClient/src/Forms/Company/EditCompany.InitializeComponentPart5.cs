/*
 * Sets up the company edit form's test kit, certificate, budget, e-check and save controls,
 * attaches them to the form, then ends initialization and resumes layout on every container.
 */
using NORDABEX.UMS.FWK.UI.CheckBox;
using NORDABEX.UMS.FWK.UI.DataGridView;
using NORDABEX.UMS.FWK.UI.RadioButton;
using NORDABEX.UMS.FWK.UI.TextBox;

namespace NORDABEX.UMS.Client.Forms.Company
{
    public partial class EditCompany : NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseEditForm
    {
        /// <summary>
        /// Every control used here must already exist, because this method only sets properties and
        /// handlers before resuming layout.
        /// </summary>
        private void InitializeComponentPart5()
        {

            grpCertificateRules.Controls.Add(chkIsActiveCertRequired);
            grpCertificateRules.Location = new System.Drawing.Point(10, 107);
            grpCertificateRules.Name = "grpCertificateRules";
            grpCertificateRules.Size = new System.Drawing.Size(542, 48);
            grpCertificateRules.TabIndex = 1;
            grpCertificateRules.TabStop = false;
            grpCertificateRules.Tag = "grpCertificateRules";
            grpCertificateRules.Text = "TESTER CERTIFICATES";

            // 
            // chkIsActiveCertRequired
            // 
            this.chkIsActiveCertRequired.AutoSize = true;
            this.chkIsActiveCertRequired.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIsActiveCertRequired.Location = new System.Drawing.Point(10, 20);
            this.chkIsActiveCertRequired.Name = "chkIsActiveCertRequired";
            this.chkIsActiveCertRequired.Size = new System.Drawing.Size(339, 18);
            this.chkIsActiveCertRequired.TabIndex = 0;
            this.chkIsActiveCertRequired.Tag = "chkIsActiveCertRequired";
            this.chkIsActiveCertRequired.Text = "A TESTER IS REQUIRED TO HAVE AN ACTIVE CERTIFICATE";
            this.chkIsActiveCertRequired.UseVisualStyleBackColor = true;

            grpTestKitRules.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            grpTestKitRules.Controls.Add(_TestKitRecalibrationLayout);
            grpTestKitRules.Controls.Add(chkIsTestKitRequired);
            grpTestKitRules.Location = new System.Drawing.Point(10, 20);
            grpTestKitRules.Name = "grpTestKitRules";
            grpTestKitRules.Size = new System.Drawing.Size(542, 80);
            grpTestKitRules.TabIndex = 0;
            grpTestKitRules.TabStop = false;
            grpTestKitRules.Tag = "grpTestKitRules";
            grpTestKitRules.Text = "TEST KITS";
            // 
            // _TestKitRecalibrationLayout
            // 
            this._TestKitRecalibrationLayout.AutoSize = true;
            this._TestKitRecalibrationLayout.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._TestKitRecalibrationLayout.ColumnCount = 5;
            this._TestKitRecalibrationLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._TestKitRecalibrationLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this._TestKitRecalibrationLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._TestKitRecalibrationLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this._TestKitRecalibrationLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._TestKitRecalibrationLayout.Controls.Add(lblTestKitsRecalibrated, 0, 0);
            this._TestKitRecalibrationLayout.Controls.Add(lblMonths, 4, 0);
            this._TestKitRecalibrationLayout.Controls.Add(txtTestKitRecalibrationMonths, 2, 0);
            this._TestKitRecalibrationLayout.Location = new System.Drawing.Point(10, 44);
            this._TestKitRecalibrationLayout.Name = "_TestKitRecalibrationLayout";
            this._TestKitRecalibrationLayout.RowCount = 1;
            this._TestKitRecalibrationLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._TestKitRecalibrationLayout.Size = new System.Drawing.Size(336, 26);
            this._TestKitRecalibrationLayout.TabIndex = 1;
            // 
            // lblTestKitsRecalibrated
            // 
            this.lblTestKitsRecalibrated.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTestKitsRecalibrated.IsLabelFromResource = true;
            this.lblTestKitsRecalibrated.Location = new System.Drawing.Point(0, 5);
            this.lblTestKitsRecalibrated.Margin = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.lblTestKitsRecalibrated.Name = "lblTestKitsRecalibrated";
            this.lblTestKitsRecalibrated.Size = new System.Drawing.Size(237, 21);
            this.lblTestKitsRecalibrated.TabIndex = 0;
            this.lblTestKitsRecalibrated.Text = "TEST KITS MUST BE RECALIBRATED EVERY";
            // 
            // lblMonths
            // 
            this.lblMonths.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMonths.IsLabelFromResource = true;
            this.lblMonths.Location = new System.Drawing.Point(282, 5);
            this.lblMonths.Margin = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.lblMonths.Name = "lblMonths";
            this.lblMonths.Size = new System.Drawing.Size(54, 21);
            this.lblMonths.TabIndex = 2;
            this.lblMonths.Tag = "lblMonths";
            this.lblMonths.Text = "MONTHS";
            // 
            // txtTestKitRecalibrationMonths
            // 
            this.txtTestKitRecalibrationMonths.AllowLeadingZero = false;
            this.txtTestKitRecalibrationMonths.AllowNegative = false;
            this.txtTestKitRecalibrationMonths.compareValidation = false;
            this.txtTestKitRecalibrationMonths.ControlToCompare = null;
            this.txtTestKitRecalibrationMonths.Location = new System.Drawing.Point(245, 3);
            this.txtTestKitRecalibrationMonths.MaximumValue = 255L;
            this.txtTestKitRecalibrationMonths.MinimumValue = 0L;
            this.txtTestKitRecalibrationMonths.Name = "txtTestKitRecalibrationMonths";
            this.txtTestKitRecalibrationMonths.Size = new System.Drawing.Size(29, 20);
            this.txtTestKitRecalibrationMonths.TabIndex = 1;
            this.txtTestKitRecalibrationMonths.Text = "0";
            this.txtTestKitRecalibrationMonths.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTestKitRecalibrationMonths.ValueToCompare = null;
            // 
            // chkIsTestKitRequired
            // 
            this.chkIsTestKitRequired.AutoSize = true;
            this.chkIsTestKitRequired.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIsTestKitRequired.Location = new System.Drawing.Point(10, 20);
            this.chkIsTestKitRequired.Name = "chkIsTestKitRequired";
            this.chkIsTestKitRequired.Size = new System.Drawing.Size(343, 18);
            this.chkIsTestKitRequired.TabIndex = 0;
            this.chkIsTestKitRequired.Tag = "chkIsTestKitRequired";
            this.chkIsTestKitRequired.Text = "A TEST KIT IS REQUIRED WHEN ENTERING TEST RESULTS";
            this.chkIsTestKitRequired.UseVisualStyleBackColor = true;
            // 
            // btnSave
            // 
            this.btnSave.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.btnSave.ForeColor = System.Drawing.Color.Yellow;
            this.btnSave.Location = new System.Drawing.Point(368, 603);
            this.btnSave.Name = "btnSave";
            this.btnSave.ParentElement = null;
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 1;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Visible = false;
            // 
            // chkUseAccountBudgets
            // 
            this.chkUseAccountBudgets.AutoSize = true;
            this.chkUseAccountBudgets.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkUseAccountBudgets.Location = new System.Drawing.Point(10, 242);
            this.chkUseAccountBudgets.Name = "chkUseAccountBudgets";
            this.chkUseAccountBudgets.Size = new System.Drawing.Size(159, 18);
            this.chkUseAccountBudgets.TabIndex = 15;
            this.chkUseAccountBudgets.Tag = "chkUseAccountBudgets";
            this.chkUseAccountBudgets.Text = "Use account level budgets";
            this.chkUseAccountBudgets.UseVisualStyleBackColor = false;
            this.chkUseAccountBudgets.CheckedChanged += new System.EventHandler(this.chkUseAccountBudgets_CheckedChanged);
            // 
            // dtpAutoBatchShutOffTime_eCheck
            // 
            this.dtpAutoBatchShutOffTime_eCheck.DatePickerCustomFormat = ("hh:mm tt");
            this.dtpAutoBatchShutOffTime_eCheck.LabelText = ("e-check cutoff time:");
            this.dtpAutoBatchShutOffTime_eCheck.Location = new System.Drawing.Point(263, 3);
            this.dtpAutoBatchShutOffTime_eCheck.Name = "dtpAutoBatchShutOffTime_eCheck";
            this.dtpAutoBatchShutOffTime_eCheck.ShowUpDown = true;
            this.dtpAutoBatchShutOffTime_eCheck.Size = new System.Drawing.Size(119, 34);
            this.dtpAutoBatchShutOffTime_eCheck.TabIndex = 0;
            this.dtpAutoBatchShutOffTime_eCheck.Tag = ("dtpAutoBatchShutOffTime_eCheck");
            this.dtpAutoBatchShutOffTime_eCheck.Visible = false;
            // 
            // lcgTimeZone_eCheck
            // 
            this.lcgTimeZone_eCheck.AddBlankRow = false;
            this.lcgTimeZone_eCheck.ComboBoxCausesValidation = true;
            this.lcgTimeZone_eCheck.ComboBoxDataSource = null;
            this.lcgTimeZone_eCheck.ComboBoxDescriptionMember = "";
            this.lcgTimeZone_eCheck.ComboBoxDisplayMember = "TimeZone";
            this.lcgTimeZone_eCheck.ComboBoxEnabled = true;
            this.lcgTimeZone_eCheck.ComboBoxItemHeight = 13;
            this.lcgTimeZone_eCheck.ComboBoxMaxDropDownItems = 8;
            this.lcgTimeZone_eCheck.ComboBoxMaxLength = 0;
            this.lcgTimeZone_eCheck.ComboBoxSelectedIndex = -1;
            this.lcgTimeZone_eCheck.ComboBoxSelectedItem = null;
            this.lcgTimeZone_eCheck.ComboBoxSelectedText = "";
            this.lcgTimeZone_eCheck.ComboBoxSelectedValue = null;
            this.lcgTimeZone_eCheck.ComboBoxShowDescription = false;
            this.lcgTimeZone_eCheck.ComboBoxSorted = false;
            this.lcgTimeZone_eCheck.ComboBoxTabIndex = 2;
            this.lcgTimeZone_eCheck.ComboBoxText = "";
            this.lcgTimeZone_eCheck.ComboBoxValueMember = "TimeZoneSelection";
            this.lcgTimeZone_eCheck.ComboBoxWidth = 200;
            this.lcgTimeZone_eCheck.IsRequired = false;
            this.lcgTimeZone_eCheck.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Right;
            this.lcgTimeZone_eCheck.LabelTabIndex = 0;
            this.lcgTimeZone_eCheck.LabelText = "e-Check cut off time zone:";
            this.lcgTimeZone_eCheck.LabelWidth = 125;
            this.lcgTimeZone_eCheck.Location = new System.Drawing.Point(371, 4);
            this.lcgTimeZone_eCheck.Name = "lcgTimeZone_eCheck";
            this.lcgTimeZone_eCheck.SelectedValue = null;
            this.lcgTimeZone_eCheck.Size = new System.Drawing.Size(200, 37);
            this.lcgTimeZone_eCheck.TabIndex = 0;
            this.lcgTimeZone_eCheck.Tag = ("lcgTimeZone_eCheck");
            this.lcgTimeZone_eCheck.ViewEnabled = false;
            // 
            // lcgAccountBudgetsDemographicItemID
            // 
            this.lcgAccountBudgetsDemographicItemID.AddBlankRow = true;
            this.lcgAccountBudgetsDemographicItemID.ComboBoxCausesValidation = true;
            this.lcgAccountBudgetsDemographicItemID.ComboBoxDataSource = null;
            this.lcgAccountBudgetsDemographicItemID.ComboBoxDescriptionMember = "";
            this.lcgAccountBudgetsDemographicItemID.ComboBoxDisplayMember = "";
            this.lcgAccountBudgetsDemographicItemID.ComboBoxEnabled = true;
            this.lcgAccountBudgetsDemographicItemID.ComboBoxMaxLength = 0;
            this.lcgAccountBudgetsDemographicItemID.ComboBoxSelectedIndex = -1;
            this.lcgAccountBudgetsDemographicItemID.ComboBoxSelectedItem = null;
            this.lcgAccountBudgetsDemographicItemID.ComboBoxSelectedText = "";
            this.lcgAccountBudgetsDemographicItemID.ComboBoxSelectedValue = null;
            this.lcgAccountBudgetsDemographicItemID.ComboBoxShowDescription = false;
            this.lcgAccountBudgetsDemographicItemID.ComboBoxSorted = false;
            this.lcgAccountBudgetsDemographicItemID.ComboBoxTabIndex = 1;
            this.lcgAccountBudgetsDemographicItemID.ComboBoxText = "";
            this.lcgAccountBudgetsDemographicItemID.ComboBoxValueMember = "";
            this.lcgAccountBudgetsDemographicItemID.ComboBoxWidth = 183;
            this.lcgAccountBudgetsDemographicItemID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgAccountBudgetsDemographicItemID.IsRequired = false;
            this.lcgAccountBudgetsDemographicItemID.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Right;
            this.lcgAccountBudgetsDemographicItemID.LabelTabIndex = 0;
            this.lcgAccountBudgetsDemographicItemID.LabelWidth = 43;
            this.lcgAccountBudgetsDemographicItemID.Location = new System.Drawing.Point(10, 288);
            this.lcgAccountBudgetsDemographicItemID.Name = "lcgAccountBudgetsDemographicItemID";
            this.lcgAccountBudgetsDemographicItemID.SelectedValue = null;
            this.lcgAccountBudgetsDemographicItemID.Size = new System.Drawing.Size(183, 41);
            this.lcgAccountBudgetsDemographicItemID.TabIndex = 17;
            this.lcgAccountBudgetsDemographicItemID.Tag = ("lcgAccountBudgetsDemographicItemID");
            this.lcgAccountBudgetsDemographicItemID.ViewEnabled = false;
            this.lcgAccountBudgetsDemographicItemID.Visible = false;
            this.lcgAccountBudgetsDemographicItemID.SelectedValueChanged += new System.EventHandler(this.lcgAccountBudgetsDemographicItemID_SelectedValueChanged);
            // 
            // lcgMenuBackgroundColor
            // 
            this.lcgMenuBackgroundColor.AddBlankRow = false;
            this.lcgMenuBackgroundColor.ComboBoxCausesValidation = true;
            this.lcgMenuBackgroundColor.ComboBoxDataSource = null;
            this.lcgMenuBackgroundColor.ComboBoxDescriptionMember = "";
            this.lcgMenuBackgroundColor.ComboBoxDisplayMember = "";
            this.lcgMenuBackgroundColor.ComboBoxEnabled = true;
            this.lcgMenuBackgroundColor.ComboBoxItemHeight = 13;
            this.lcgMenuBackgroundColor.ComboBoxMaxDropDownItems = 8;
            this.lcgMenuBackgroundColor.ComboBoxMaxLength = 0;
            this.lcgMenuBackgroundColor.ComboBoxSelectedIndex = -1;
            this.lcgMenuBackgroundColor.ComboBoxSelectedItem = null;
            this.lcgMenuBackgroundColor.ComboBoxSelectedText = "";
            this.lcgMenuBackgroundColor.ComboBoxSelectedValue = null;
            this.lcgMenuBackgroundColor.ComboBoxShowDescription = false;
            this.lcgMenuBackgroundColor.ComboBoxSorted = false;
            this.lcgMenuBackgroundColor.ComboBoxTabIndex = 2;
            this.lcgMenuBackgroundColor.ComboBoxText = "";
            this.lcgMenuBackgroundColor.ComboBoxValueMember = "";
            this.lcgMenuBackgroundColor.ComboBoxWidth = 190;
            this.lcgMenuBackgroundColor.IsRequired = false;
            this.lcgMenuBackgroundColor.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Right;
            this.lcgMenuBackgroundColor.LabelTabIndex = 0;
            this.lcgMenuBackgroundColor.LabelText = "Company default main menu color: ";
            this.lcgMenuBackgroundColor.LabelWidth = 151;
            this.lcgMenuBackgroundColor.Location = new System.Drawing.Point(265, 288);
            this.lcgMenuBackgroundColor.Name = "lblCompanyDefaultColor";
            this.lcgMenuBackgroundColor.SelectedValue = null;
            this.lcgMenuBackgroundColor.Size = new System.Drawing.Size(199, 38);
            this.lcgMenuBackgroundColor.TabIndex = 19;
            this.lcgMenuBackgroundColor.Tag = ("");
            this.lcgMenuBackgroundColor.ViewEnabled = false;
            // 
            // btnAddDemographicCategory
            // 
            this.btnAddDemographicCategory.ActivityForm = NORDABEX.UMS.FWK.UI.UMSActivity.Maintain_Account_Budget_Categories;
            this.btnAddDemographicCategory.BackColor = System.Drawing.Color.Transparent;
            this.btnAddDemographicCategory.FlatAppearance.BorderSize = 0;
            this.btnAddDemographicCategory.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAddDemographicCategory.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAddDemographicCategory.Location = new System.Drawing.Point(193, 278);
            this.btnAddDemographicCategory.MinPermission = NORDABEX.UMS.FWK.UI.AccessPermission.Update;
            this.btnAddDemographicCategory.Name = "btnAddDemographicCategory";
            this.btnAddDemographicCategory.ParentElement = null;
            this.btnAddDemographicCategory.Size = new System.Drawing.Size(24, 24);
            this.btnAddDemographicCategory.TabIndex = 18;
            this.btnAddDemographicCategory.Tag = "btnAddNew";
            this.btnAddDemographicCategory.UseVisualStyleBackColor = false;
            this.btnAddDemographicCategory.Visible = false;
            this.btnAddDemographicCategory.Click += new System.EventHandler(this.AddNewDemographicItem);
            // 
            // EditCompany
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(614, 681);
            this.Controls.Add(btnSave);
            this.Controls.Add(tabEditCompany);
            this.Name = "EditCompany";
            this.SaveButton = btnSave;
            this.Tag = "EditCompany";
            this.Text = "Edit Company - [Company name]";
            this.Controls.SetChildIndex(this.tabEditCompany, 0);
            this.Controls.SetChildIndex(this.btnSave, 0);
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            ((System.ComponentModel.ISupportInitialize)eprValidate).EndInit();
            tabEditCompany.ResumeLayout(false);
            tpgCompanyDetails.ResumeLayout(false);
            grpResetCustomerLoginText.ResumeLayout(false);
            grpAddressDetails.ResumeLayout(false);
            grpCompanyName.ResumeLayout(false);
            grpCompanyLogo.ResumeLayout(false);
            tpgContactDetails.ResumeLayout(false);
            grpInternetInformation.ResumeLayout(false);
            grpContactNumbers.ResumeLayout(false);
            tpgCompanyOptions.ResumeLayout(false);
            grpDefaultAccountStatus.ResumeLayout(false);
            grpOtherDetails.ResumeLayout(false);
            grpOtherDetails.PerformLayout();
            grpOtherCalculations.ResumeLayout(false);
            grpOtherCalculations.PerformLayout();
            grpTaxDetails.ResumeLayout(false);
            grpTaxDetails.PerformLayout();
            grpMeterReadingAutomation.ResumeLayout(false);
            grpMeterReadingAutomation.PerformLayout();
            tpgPaymentOptions.ResumeLayout(false);
            amsAndDeferredChargesPanel.ResumeLayout(false);
            amsAndDeferredChargesPanel.PerformLayout();
            _PaymentOptionsLayout.ResumeLayout(false);
            _PaymentOptionsLayout.PerformLayout();
            _MiscPaymentOptionsLayout.ResumeLayout(false);
            _MiscPaymentOptionsLayout.PerformLayout();
            _CashOnlyAfterLayout.ResumeLayout(false);
            _CashOnlyAfterLayout.PerformLayout();
            grpPaymentGateways.ResumeLayout(false);
            grpPaymentGateways.PerformLayout();
            _CreditCardOptionsLayout.ResumeLayout(false);
            _CreditCardOptionsLayout.PerformLayout();
            _GatewayOptionsLayout.ResumeLayout(false);
            _GatewayOptionsLayout.PerformLayout();
            _CreditCardGatewayLayout.ResumeLayout(false);
            _eCheckGatewayLayout.ResumeLayout(false);
            _eCheckGatewayLayout.PerformLayout();
            _ConfigureGatewayLayout.ResumeLayout(false);
            grpEndorsements.ResumeLayout(false);
            grpEndorsements.PerformLayout();
            _EndorsementsLayout.ResumeLayout(false);
            _CheckEndorsementsLayout.ResumeLayout(false);
            _PaymentStubEndorsementsLayout.ResumeLayout(false);
            grpAMSPaymentOptions.ResumeLayout(false);
            grpDeferredCharges.ResumeLayout(false);
            chkIncludeDeferredChargesInAutoPayAmount.ResumeLayout(false);
            chkIncludeOptionalDeferredChargesInAutoPayAmount.ResumeLayout(false);
            _AMSPaymentOptionsLayout.ResumeLayout(false);
            grpBatchElectronicPayments.ResumeLayout(false);
            grpBatchElectronicPayments.PerformLayout();
            _BatchElectronicPaymentsLayout.ResumeLayout(false);
            _BatchElectronicPaymentsLayout.PerformLayout();
            _BatchCheckboxLayout.ResumeLayout(false);
            _BatchCheckboxLayout.PerformLayout();
            _BatchCutoffLayout.ResumeLayout(false);
            _BatchCutoffLayout.PerformLayout();
            tpgArrangements.ResumeLayout(false);
            _ArrangementsLayout.ResumeLayout(false);
            grpPaymentArrangements.ResumeLayout(false);
            grpPaymentArrangements.PerformLayout();
            grpArrangementWarning.ResumeLayout(false);
            tpgAdditionalOptions.ResumeLayout(false);
            _AdditionalOptionsLayout.ResumeLayout(false);
            _AdditionalOptionsLayout.PerformLayout();
            grpFeeDistribution.ResumeLayout(false);
            grpFeeDistribution.PerformLayout();
            _FeeDistributionLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)grdFeeDistribution).EndInit();
            _DateOptionsLayout.ResumeLayout(false);
            _DateOptionsLayout.PerformLayout();
            grpFiscalPeriods.ResumeLayout(false);
            grpFiscalPeriods.PerformLayout();
            _FiscalPeriodsPanel.ResumeLayout(false);
            _FiscalPeriodsPanel.PerformLayout();
            grpPreferredDates.ResumeLayout(false);
            grpPreferredDates.PerformLayout();
            _PreferredDatesPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)grdPreferredDates).EndInit();
            grpPostingDateRange.ResumeLayout(false);
            grpPostingDateRange.PerformLayout();
            _PostingDateRangePanel.ResumeLayout(false);
            tpgCompanyDeposit.ResumeLayout(false);
            grpDepositNumber.ResumeLayout(false);
            grpDepositOptions.ResumeLayout(false);
            depositOptionsLeftLayout.ResumeLayout(false);
            depositOptionsLeftLayout.PerformLayout();
            depositOptionsRightLayout.ResumeLayout(false);
            depositOptionsRightLayout.PerformLayout();
            depositOptionsFullLayout.ResumeLayout(false);
            depositOptionsFullLayout.PerformLayout();
            grpDepositArrangements.ResumeLayout(false);
            tpgCompanyBackflow.ResumeLayout(false);
            grpTestResultRules.ResumeLayout(false);
            grpCertificateRules.ResumeLayout(false);
            grpCertificateRules.PerformLayout();
            grpTestKitRules.ResumeLayout(false);
            grpTestKitRules.PerformLayout();
            _TestKitRecalibrationLayout.ResumeLayout(false);
            _TestKitRecalibrationLayout.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
