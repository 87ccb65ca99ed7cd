/*
 * Sets up the payment gateway, endorsement, deferred-charge and batching controls in nested table
 * layouts and wires their event handlers.
 */
using System;
using System.ComponentModel.Composition;
using System.Drawing;
using System.Windows;
using System.Windows.Forms;
using NORDABEX.UMS.Client.ELDATO;
using NORDABEX.UMS.Client.Properties;
using NORDABEX.UMS.FWK.UI.Button;
using NORDABEX.UMS.Shared.Settings;
using NORDABEX.UMS.FWK.UI;

namespace NORDABEX.UMS.Client.Forms.Company
{
    public partial class EditCompany : NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseEditForm
    {
        /// <summary>
        /// Only assigns properties, layout cells and handlers, so every control it touches must
        /// already be constructed.
        /// </summary>
        private void InitializeComponentPart3()
        {
            _CreditCardOptionsLayout.Controls.Add(_CreditCardGatewayLayout, 0, 1);
            _CreditCardOptionsLayout.Controls.Add(_eCheckGatewayLayout, 0, 2);
            _CreditCardOptionsLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            _CreditCardOptionsLayout.Location = new System.Drawing.Point(3, 16);
            _CreditCardOptionsLayout.Name = "_CreditCardOptionsLayout";
            _CreditCardOptionsLayout.Padding = new System.Windows.Forms.Padding(5);
            _CreditCardOptionsLayout.RowCount = 3;
            _CreditCardOptionsLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            _CreditCardOptionsLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            _CreditCardOptionsLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            _CreditCardOptionsLayout.Size = new System.Drawing.Size(574, 195);
            _CreditCardOptionsLayout.TabIndex = 0;
            // 
            // _GatewayOptionsLayout
            // 
            _GatewayOptionsLayout.AutoSize = true;
            _GatewayOptionsLayout.ColumnCount = 3;
            _GatewayOptionsLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            _GatewayOptionsLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            _GatewayOptionsLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            _GatewayOptionsLayout.Controls.Add(chkIsReferenceFieldMandatory, 1, 6);
            _GatewayOptionsLayout.Controls.Add(chkSendCardDraftNotification, 0, 4);
            _GatewayOptionsLayout.Controls.Add(chkSendBankDraftNotification, 1, 4);
            _GatewayOptionsLayout.Controls.Add(chkAllowServFeeOnAutopay, 0, 6);
            _GatewayOptionsLayout.Controls.Add(chkWillSuspendCCProcess, 0, 0);
            _GatewayOptionsLayout.Controls.Add(chkAutoPostCreditCards, 0, 2);
            _GatewayOptionsLayout.Controls.Add(chkAutoPostExternalPayments, 1, 2);
            _GatewayOptionsLayout.Controls.Add(chkPopulateHPF, 1, 0);
            _GatewayOptionsLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            _GatewayOptionsLayout.Location = new System.Drawing.Point(8, 8);
            _GatewayOptionsLayout.Name = "_GatewayOptionsLayout";
            _GatewayOptionsLayout.RowCount = 7;
            _GatewayOptionsLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            _GatewayOptionsLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 3F));
            _GatewayOptionsLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            _GatewayOptionsLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 3F));
            _GatewayOptionsLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            _GatewayOptionsLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 3F));
            _GatewayOptionsLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            _GatewayOptionsLayout.Size = new System.Drawing.Size(558, 81);
            _GatewayOptionsLayout.TabIndex = 1;
            // 
            // chkIsReferenceFieldMandatory
            // 
            chkIsReferenceFieldMandatory.AutoSize = true;
            chkIsReferenceFieldMandatory.FlatStyle = System.Windows.Forms.FlatStyle.System;
            chkIsReferenceFieldMandatory.Location = new System.Drawing.Point(218, 63);
            chkIsReferenceFieldMandatory.Margin = new System.Windows.Forms.Padding(0);
            chkIsReferenceFieldMandatory.Name = "chkIsReferenceFieldMandatory";
            chkIsReferenceFieldMandatory.Size = new System.Drawing.Size(186, 18);
            chkIsReferenceFieldMandatory.TabIndex = 11;
            chkIsReferenceFieldMandatory.Tag = "chkIsReferenceFieldMandatory";
            chkIsReferenceFieldMandatory.Text = "Make Reference field mandatory";
            chkIsReferenceFieldMandatory.UseVisualStyleBackColor = false;
            // 
            // chkSendCardDraftNotification
            // 
            chkSendCardDraftNotification.AutoSize = true;
            chkSendCardDraftNotification.Dock = System.Windows.Forms.DockStyle.Fill;
            chkSendCardDraftNotification.FlatStyle = System.Windows.Forms.FlatStyle.System;
            chkSendCardDraftNotification.Location = new System.Drawing.Point(0, 42);
            chkSendCardDraftNotification.Margin = new System.Windows.Forms.Padding(0);
            chkSendCardDraftNotification.Name = "chkSendCardDraftNotification";
            chkSendCardDraftNotification.Size = new System.Drawing.Size(218, 18);
            chkSendCardDraftNotification.TabIndex = 5;
            chkSendCardDraftNotification.Tag = "";
            chkSendCardDraftNotification.Text = "Send credit card draft notification";
            chkSendCardDraftNotification.UseVisualStyleBackColor = false;
            chkSendCardDraftNotification.CheckedChanged += new System.EventHandler(chkSendDraftNotification_CheckedChanged);
            // 
            // chkSendBankDraftNotification
            // 
            chkSendBankDraftNotification.AutoSize = true;
            chkSendBankDraftNotification.Dock = System.Windows.Forms.DockStyle.Fill;
            chkSendBankDraftNotification.FlatStyle = System.Windows.Forms.FlatStyle.System;
            chkSendBankDraftNotification.Location = new System.Drawing.Point(218, 42);
            chkSendBankDraftNotification.Margin = new System.Windows.Forms.Padding(0);
            chkSendBankDraftNotification.Name = "chkSendBankDraftNotification";
            chkSendBankDraftNotification.Size = new System.Drawing.Size(235, 18);
            chkSendBankDraftNotification.TabIndex = 6;
            chkSendBankDraftNotification.Tag = "";
            chkSendBankDraftNotification.Text = "Send bank draft notification";
            chkSendBankDraftNotification.UseVisualStyleBackColor = false;
            chkSendBankDraftNotification.CheckedChanged += new System.EventHandler(chkSendDraftNotification_CheckedChanged);
            // 
            // chkAllowServFeeOnAutopay
            // 
            chkAllowServFeeOnAutopay.AutoSize = true;
            chkAllowServFeeOnAutopay.FlatStyle = System.Windows.Forms.FlatStyle.System;
            chkAllowServFeeOnAutopay.Location = new System.Drawing.Point(0, 63);
            chkAllowServFeeOnAutopay.Margin = new System.Windows.Forms.Padding(0);
            chkAllowServFeeOnAutopay.Name = "chkAllowServFeeOnAutopay";
            chkAllowServFeeOnAutopay.Size = new System.Drawing.Size(168, 18);
            chkAllowServFeeOnAutopay.TabIndex = 10;
            chkAllowServFeeOnAutopay.Text = "Allow service fee for autopay";
            chkAllowServFeeOnAutopay.UseVisualStyleBackColor = false;
            // 
            // chkWillSuspendCCProcess
            // 
            chkWillSuspendCCProcess.AutoSize = true;
            chkWillSuspendCCProcess.Checked = true;
            chkWillSuspendCCProcess.CheckState = System.Windows.Forms.CheckState.Checked;
            chkWillSuspendCCProcess.Dock = System.Windows.Forms.DockStyle.Fill;
            chkWillSuspendCCProcess.FlatStyle = System.Windows.Forms.FlatStyle.System;
            chkWillSuspendCCProcess.Location = new System.Drawing.Point(0, 0);
            chkWillSuspendCCProcess.Margin = new System.Windows.Forms.Padding(0);
            chkWillSuspendCCProcess.Name = "chkWillSuspendCCProcess";
            chkWillSuspendCCProcess.Size = new System.Drawing.Size(218, 18);
            chkWillSuspendCCProcess.TabIndex = 0;
            chkWillSuspendCCProcess.Tag = "chkWillSuspendCCProcess";
            chkWillSuspendCCProcess.Text = "Disable credit card processing";
            chkWillSuspendCCProcess.UseVisualStyleBackColor = false;
            // 
            // chkAutoPostCreditCards
            // 
            chkAutoPostCreditCards.AutoSize = true;
            chkAutoPostCreditCards.Dock = System.Windows.Forms.DockStyle.Fill;
            chkAutoPostCreditCards.FlatStyle = System.Windows.Forms.FlatStyle.System;
            chkAutoPostCreditCards.Location = new System.Drawing.Point(0, 21);
            chkAutoPostCreditCards.Margin = new System.Windows.Forms.Padding(0);
            chkAutoPostCreditCards.Name = "chkAutoPostCreditCards";
            chkAutoPostCreditCards.Size = new System.Drawing.Size(218, 18);
            chkAutoPostCreditCards.TabIndex = 2;
            chkAutoPostCreditCards.Text = "Automatically post credit card payments";
            chkAutoPostCreditCards.UseVisualStyleBackColor = false;
            // 
            // chkAutoPostExternalPayments
            // 
            chkAutoPostExternalPayments.AutoSize = true;
            chkAutoPostExternalPayments.Dock = System.Windows.Forms.DockStyle.Fill;
            chkAutoPostExternalPayments.FlatStyle = System.Windows.Forms.FlatStyle.System;
            chkAutoPostExternalPayments.Location = new System.Drawing.Point(218, 21);
            chkAutoPostExternalPayments.Margin = new System.Windows.Forms.Padding(0);
            chkAutoPostExternalPayments.Name = "chkAutoPostExternalPayments";
            chkAutoPostExternalPayments.Size = new System.Drawing.Size(235, 18);
            chkAutoPostExternalPayments.TabIndex = 4;
            chkAutoPostExternalPayments.Text = "Auto-post external payments";
            chkAutoPostExternalPayments.UseVisualStyleBackColor = false;
            // 
            // chkPopulateHPF
            // 
            chkPopulateHPF.AutoSize = true;
            chkPopulateHPF.Checked = true;
            chkPopulateHPF.CheckState = System.Windows.Forms.CheckState.Checked;
            chkPopulateHPF.FlatStyle = System.Windows.Forms.FlatStyle.System;
            chkPopulateHPF.Location = new System.Drawing.Point(218, 0);
            chkPopulateHPF.Margin = new System.Windows.Forms.Padding(0);
            chkPopulateHPF.Name = "chkPopulateHPF";
            chkPopulateHPF.Size = new System.Drawing.Size(235, 18);
            chkPopulateHPF.TabIndex = 1;
            chkPopulateHPF.Text = "Copy customer info to hosted payment form";
            chkPopulateHPF.UseVisualStyleBackColor = false;
            // 
            // chkRemoveRecurringPaymentDetailsOnFinalBill
            // 
            chkRemoveRecurringPaymentDetailsOnFinalBill.AutoSize = true;
            chkRemoveRecurringPaymentDetailsOnFinalBill.FlatStyle = System.Windows.Forms.FlatStyle.System;
            chkRemoveRecurringPaymentDetailsOnFinalBill.Location = new System.Drawing.Point(265, 241);
            chkRemoveRecurringPaymentDetailsOnFinalBill.Name = "chkRemoveRecurringPaymentDetailsOnFinalBill";
            chkRemoveRecurringPaymentDetailsOnFinalBill.Size = new System.Drawing.Size(180, 18);
            chkRemoveRecurringPaymentDetailsOnFinalBill.TabIndex = 16;
            chkRemoveRecurringPaymentDetailsOnFinalBill.Tag = "chkRemoveRecurringPaymentDetailsOnFinalBill";
            chkRemoveRecurringPaymentDetailsOnFinalBill.Text = "Remove recurring payment details on final bill";
            chkRemoveRecurringPaymentDetailsOnFinalBill.UseVisualStyleBackColor = false;
            chkRemoveRecurringPaymentDetailsOnFinalBill.IsLabelFromResource = true;
            // 
            // chkHideOldRateTiers
            // 
            chkHideOldRateTiers.AutoSize = true;
            chkHideOldRateTiers.FlatStyle = System.Windows.Forms.FlatStyle.System;
            chkHideOldRateTiers.Location = new System.Drawing.Point(10, 265);
            chkHideOldRateTiers.Name = "chkHideOldRateTiers";
            chkHideOldRateTiers.Size = new System.Drawing.Size(180, 18);
            chkHideOldRateTiers.TabIndex = 16;
            chkHideOldRateTiers.Tag = "chkHideOldRateTiers";
            chkHideOldRateTiers.Text = "Hide old rate tiers";
            chkHideOldRateTiers.UseVisualStyleBackColor = false;
            chkHideOldRateTiers.IsLabelFromResource = true;
            // 
            // _CreditCardGatewayLayout
            // 
            this._CreditCardGatewayLayout.AutoSize = true;
            this._CreditCardGatewayLayout.ColumnCount = 2;
            this._CreditCardOptionsLayout.SetColumnSpan(this._CreditCardGatewayLayout, 2);
            this._CreditCardGatewayLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this._CreditCardGatewayLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this._CreditCardGatewayLayout.Controls.Add(lcgCreditCardGateway, 0, 0);
            this._CreditCardGatewayLayout.Controls.Add(lcgRelayClientCredentials, 1, 0);
            this._CreditCardGatewayLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this._CreditCardGatewayLayout.Location = new System.Drawing.Point(8, 95);
            this._CreditCardGatewayLayout.Name = "_CreditCardGatewayLayout";
            this._CreditCardGatewayLayout.RowCount = 1;
            this._CreditCardGatewayLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._CreditCardGatewayLayout.Size = new System.Drawing.Size(558, 43);
            this._CreditCardGatewayLayout.TabIndex = 1;
            // 
            // lcgCreditCardGateway
            // 
            lcgCreditCardGateway.AddBlankRow = false;
            lcgCreditCardGateway.ComboBoxCausesValidation = true;
            lcgCreditCardGateway.ComboBoxDataSource = null;
            lcgCreditCardGateway.ComboBoxDescriptionMember = "";
            lcgCreditCardGateway.ComboBoxDisplayMember = "";
            lcgCreditCardGateway.ComboBoxEnabled = true;
            lcgCreditCardGateway.ComboBoxItemHeight = 13;
            lcgCreditCardGateway.ComboBoxMaxDropDownItems = 8;
            lcgCreditCardGateway.ComboBoxMaxLength = 0;
            lcgCreditCardGateway.ComboBoxSelectedIndex = -1;
            lcgCreditCardGateway.ComboBoxSelectedItem = null;
            lcgCreditCardGateway.ComboBoxSelectedText = "";
            lcgCreditCardGateway.ComboBoxSelectedValue = null;
            lcgCreditCardGateway.ComboBoxShowDescription = false;
            lcgCreditCardGateway.ComboBoxSorted = false;
            lcgCreditCardGateway.ComboBoxTabIndex = 2;
            lcgCreditCardGateway.ComboBoxText = "";
            lcgCreditCardGateway.ComboBoxValueMember = "";
            lcgCreditCardGateway.ComboBoxWidth = 273;
            lcgCreditCardGateway.IsRequired = false;
            lcgCreditCardGateway.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Top;
            lcgCreditCardGateway.LabelTabIndex = 0;
            lcgCreditCardGateway.LabelText = "Credit card gateway:";
            lcgCreditCardGateway.LabelWidth = 104;
            lcgCreditCardGateway.Location = new System.Drawing.Point(3, 3);
            lcgCreditCardGateway.Name = "lcgCreditCardGateway";
            lcgCreditCardGateway.SelectedValue = null;
            lcgCreditCardGateway.Size = new System.Drawing.Size(273, 37);
            lcgCreditCardGateway.TabIndex = 0;
            lcgCreditCardGateway.Tag = "lcgCreditCardGateway";
            lcgCreditCardGateway.ViewEnabled = false;
            lcgCreditCardGateway.ComboBoxSelectedIndexChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.ComboBoxSelectedIndexChangedHandler(lcgCreditCardGateWay_SelectedIndexChanged);
            // 
            // lcgRelayClientCredentials
            // 
            lcgRelayClientCredentials.AddBlankRow = false;
            lcgRelayClientCredentials.ComboBoxCausesValidation = true;
            lcgRelayClientCredentials.ComboBoxDataSource = null;
            lcgRelayClientCredentials.ComboBoxDescriptionMember = "";
            lcgRelayClientCredentials.ComboBoxDisplayMember = "";
            lcgRelayClientCredentials.ComboBoxEnabled = true;
            lcgRelayClientCredentials.ComboBoxItemHeight = 13;
            lcgRelayClientCredentials.ComboBoxMaxDropDownItems = 8;
            lcgRelayClientCredentials.ComboBoxMaxLength = 0;
            lcgRelayClientCredentials.ComboBoxSelectedIndex = -1;
            lcgRelayClientCredentials.ComboBoxSelectedItem = null;
            lcgRelayClientCredentials.ComboBoxSelectedText = "";
            lcgRelayClientCredentials.ComboBoxSelectedValue = null;
            lcgRelayClientCredentials.ComboBoxShowDescription = false;
            lcgRelayClientCredentials.ComboBoxSorted = false;
            lcgRelayClientCredentials.ComboBoxTabIndex = 2;
            lcgRelayClientCredentials.ComboBoxText = "";
            lcgRelayClientCredentials.ComboBoxValueMember = "";
            lcgRelayClientCredentials.ComboBoxWidth = 273;
            lcgRelayClientCredentials.IsRequired = false;
            lcgRelayClientCredentials.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Top;
            lcgRelayClientCredentials.LabelTabIndex = 0;
            lcgRelayClientCredentials.LabelText = "Relay client credentials:";
            lcgRelayClientCredentials.LabelWidth = 119;
            lcgRelayClientCredentials.Location = new System.Drawing.Point(282, 3);
            lcgRelayClientCredentials.Name = "lcgRelayClientCredentials";
            lcgRelayClientCredentials.SelectedValue = null;
            lcgRelayClientCredentials.Size = new System.Drawing.Size(273, 37);
            lcgRelayClientCredentials.TabIndex = 1;
            lcgRelayClientCredentials.Tag = "lcgRelayClientCredentials";
            lcgRelayClientCredentials.ViewEnabled = false;
            // 
            // _eCheckGatewayLayout
            // 
            this._eCheckGatewayLayout.AutoSize = true;
            this._eCheckGatewayLayout.ColumnCount = 2;
            this._CreditCardOptionsLayout.SetColumnSpan(this._eCheckGatewayLayout, 2);
            this._eCheckGatewayLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this._eCheckGatewayLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this._eCheckGatewayLayout.Controls.Add(lcgECheckGateway, 0, 0);
            this._eCheckGatewayLayout.Controls.Add(this._ConfigureGatewayLayout, 1, 0);
            this._eCheckGatewayLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this._eCheckGatewayLayout.Location = new System.Drawing.Point(8, 144);
            this._eCheckGatewayLayout.Name = "_eCheckGatewayLayout";
            this._eCheckGatewayLayout.RowCount = 1;
            this._eCheckGatewayLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._eCheckGatewayLayout.Size = new System.Drawing.Size(558, 43);
            this._eCheckGatewayLayout.TabIndex = 2;
            // 
            // lcgECheckGateway
            // 
            lcgECheckGateway.AddBlankRow = false;
            lcgECheckGateway.ComboBoxCausesValidation = true;
            lcgECheckGateway.ComboBoxDataSource = null;
            lcgECheckGateway.ComboBoxDescriptionMember = "";
            lcgECheckGateway.ComboBoxDisplayMember = "";
            lcgECheckGateway.ComboBoxEnabled = true;
            lcgECheckGateway.ComboBoxItemHeight = 13;
            lcgECheckGateway.ComboBoxMaxDropDownItems = 8;
            lcgECheckGateway.ComboBoxMaxLength = 0;
            lcgECheckGateway.ComboBoxSelectedIndex = -1;
            lcgECheckGateway.ComboBoxSelectedItem = null;
            lcgECheckGateway.ComboBoxSelectedText = "";
            lcgECheckGateway.ComboBoxSelectedValue = null;
            lcgECheckGateway.ComboBoxShowDescription = false;
            lcgECheckGateway.ComboBoxSorted = false;
            lcgECheckGateway.ComboBoxTabIndex = 2;
            lcgECheckGateway.ComboBoxText = "";
            lcgECheckGateway.ComboBoxValueMember = "";
            lcgECheckGateway.ComboBoxWidth = 273;
            lcgECheckGateway.Dock = System.Windows.Forms.DockStyle.Fill;
            lcgECheckGateway.IsRequired = false;
            lcgECheckGateway.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Top;
            lcgECheckGateway.LabelTabIndex = 0;
            lcgECheckGateway.LabelText = "E-Check gateway:";
            lcgECheckGateway.LabelWidth = 94;
            lcgECheckGateway.Location = new System.Drawing.Point(3, 3);
            lcgECheckGateway.Name = "lcgECheckGateway";
            lcgECheckGateway.SelectedValue = null;
            lcgECheckGateway.Size = new System.Drawing.Size(273, 37);
            lcgECheckGateway.TabIndex = 0;
            lcgECheckGateway.Tag = "lcgECheckGateway";
            lcgECheckGateway.ViewEnabled = false;
            lcgECheckGateway.ComboBoxSelectedIndexChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.ComboBoxSelectedIndexChangedHandler(lcgECheckGateway_SelectedIndexChanged);
            // 
            // _ConfigureGatewayLayout
            // 
            this._ConfigureGatewayLayout.AutoSize = true;
            this._ConfigureGatewayLayout.ColumnCount = 3;
            this._ConfigureGatewayLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 49.99999F));
            this._ConfigureGatewayLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._ConfigureGatewayLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50.00001F));
            this._ConfigureGatewayLayout.Controls.Add(this.btnConfigureGateways, 1, 1);
            this._ConfigureGatewayLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this._ConfigureGatewayLayout.Location = new System.Drawing.Point(282, 3);
            this._ConfigureGatewayLayout.Name = "_ConfigureGatewayLayout";
            this._ConfigureGatewayLayout.RowCount = 3;
            this._ConfigureGatewayLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this._ConfigureGatewayLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._ConfigureGatewayLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this._ConfigureGatewayLayout.Size = new System.Drawing.Size(273, 37);
            this._ConfigureGatewayLayout.TabIndex = 1;
            // 
            // btnConfigureGateways
            // 
            this.btnConfigureGateways.Location = new System.Drawing.Point(73, 7);
            this.btnConfigureGateways.Name = "btnConfigureGateways";
            this.btnConfigureGateways.Size = new System.Drawing.Size(125, 23);
            this.btnConfigureGateways.TabIndex = 0;
            this.btnConfigureGateways.Tag = "btnConfigureGateways";
            this.btnConfigureGateways.Text = "Configure Gateway";
            this.btnConfigureGateways.UseVisualStyleBackColor = true;
            this.btnConfigureGateways.Click += new System.EventHandler(this.btnConfigureGateways_Click);
            // 
            // grpEndorsements
            // 
            this.grpEndorsements.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpEndorsements.Controls.Add(this._EndorsementsLayout);
            this.grpEndorsements.Location = new System.Drawing.Point(3, 271);
            this.grpEndorsements.Name = "grpEndorsements";
            this.grpEndorsements.Size = new System.Drawing.Size(580, 68);
            this.grpEndorsements.TabIndex = 2;
            this.grpEndorsements.TabStop = false;
            this.grpEndorsements.Tag = "grpEndorsements";
            this.grpEndorsements.Text = "Endorsements";
            // 
            // _EndorsementsLayout
            // 
            this._EndorsementsLayout.AutoSize = true;
            this._EndorsementsLayout.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._EndorsementsLayout.ColumnCount = 2;
            this._EndorsementsLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._EndorsementsLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._EndorsementsLayout.Controls.Add(this._CheckEndorsementsLayout, 0, 0);
            this._EndorsementsLayout.Controls.Add(this._PaymentStubEndorsementsLayout, 1, 0);
            this._EndorsementsLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this._EndorsementsLayout.Location = new System.Drawing.Point(3, 16);
            this._EndorsementsLayout.Name = "_EndorsementsLayout";
            this._EndorsementsLayout.RowCount = 1;
            this._EndorsementsLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._EndorsementsLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._EndorsementsLayout.Size = new System.Drawing.Size(574, 49);
            this._EndorsementsLayout.TabIndex = 0;
            // 
            // _CheckEndorsementsLayout
            // 
            this._CheckEndorsementsLayout.ColumnCount = 2;
            this._CheckEndorsementsLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._CheckEndorsementsLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._CheckEndorsementsLayout.Controls.Add(this.lcgCheckEndorsements, 0, 0);
            this._CheckEndorsementsLayout.Controls.Add(this.btnAddCheckEndorsement, 1, 0);
            this._CheckEndorsementsLayout.Location = new System.Drawing.Point(3, 3);
            this._CheckEndorsementsLayout.Name = "_CheckEndorsementsLayout";
            this._CheckEndorsementsLayout.RowCount = 1;
            this._CheckEndorsementsLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._CheckEndorsementsLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 45F));
            this._CheckEndorsementsLayout.Size = new System.Drawing.Size(278, 42);
            this._CheckEndorsementsLayout.TabIndex = 0;
            // 
            // lcgCheckEndorsements
            // 
            this.lcgCheckEndorsements.AddBlankRow = false;
            this.lcgCheckEndorsements.ComboBoxCausesValidation = true;
            this.lcgCheckEndorsements.ComboBoxDataSource = null;
            this.lcgCheckEndorsements.ComboBoxDescriptionMember = "";
            this.lcgCheckEndorsements.ComboBoxDisplayMember = "";
            this.lcgCheckEndorsements.ComboBoxEnabled = true;
            this.lcgCheckEndorsements.ComboBoxItemHeight = 13;
            this.lcgCheckEndorsements.ComboBoxMaxDropDownItems = 8;
            this.lcgCheckEndorsements.ComboBoxMaxLength = 0;
            this.lcgCheckEndorsements.ComboBoxSelectedIndex = -1;
            this.lcgCheckEndorsements.ComboBoxSelectedItem = null;
            this.lcgCheckEndorsements.ComboBoxSelectedText = "";
            this.lcgCheckEndorsements.ComboBoxSelectedValue = null;
            this.lcgCheckEndorsements.ComboBoxShowDescription = false;
            this.lcgCheckEndorsements.ComboBoxSorted = false;
            this.lcgCheckEndorsements.ComboBoxTabIndex = 2;
            this.lcgCheckEndorsements.ComboBoxText = "";
            this.lcgCheckEndorsements.ComboBoxValueMember = "";
            this.lcgCheckEndorsements.ComboBoxWidth = 242;
            this.lcgCheckEndorsements.IsRequired = false;
            this.lcgCheckEndorsements.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Top;
            this.lcgCheckEndorsements.LabelTabIndex = 0;
            this.lcgCheckEndorsements.LabelText = "Check Endorsements:";
            this.lcgCheckEndorsements.LabelWidth = 111;
            this.lcgCheckEndorsements.Location = new System.Drawing.Point(3, 3);
            this.lcgCheckEndorsements.Name = "lcgCheckEndorsements";
            this.lcgCheckEndorsements.SelectedValue = null;
            this.lcgCheckEndorsements.Size = new System.Drawing.Size(243, 39);
            this.lcgCheckEndorsements.TabIndex = 0;
            this.lcgCheckEndorsements.Tag = "lcgCheckEndorsements";
            this.lcgCheckEndorsements.ViewEnabled = false;
            this.lcgCheckEndorsements.ComboBoxSelectedIndexChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.ComboBoxSelectedIndexChangedHandler(this.lcgCheckEndorsements_SelectedIndexChanged);
            // 
            // btnAddCheckEndorsement
            // 
            this.btnAddCheckEndorsement.BackColor = System.Drawing.Color.Transparent;
            this.btnAddCheckEndorsement.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btnAddCheckEndorsement.FlatAppearance.BorderSize = 0;
            this.btnAddCheckEndorsement.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAddCheckEndorsement.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAddCheckEndorsement.Image = global::NORDABEX.UMS.Client.Properties.Resources.add_24;
            this.btnAddCheckEndorsement.Location = new System.Drawing.Point(252, 18);
            this.btnAddCheckEndorsement.Name = "btnAddCheckEndorsement";
            this.btnAddCheckEndorsement.ParentElement = null;
            this.btnAddCheckEndorsement.Size = new System.Drawing.Size(24, 24);
            this.btnAddCheckEndorsement.TabIndex = 1;
            this.btnAddCheckEndorsement.UseVisualStyleBackColor = false;
            this.btnAddCheckEndorsement.Click += new System.EventHandler(this.btnAddCheckEndorsement_Click);
            // 
            // _PaymentStubEndorsementsLayout
            // 
            this._PaymentStubEndorsementsLayout.ColumnCount = 2;
            this._PaymentStubEndorsementsLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._PaymentStubEndorsementsLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._PaymentStubEndorsementsLayout.Controls.Add(this.lcgPaymentStubEndorsements, 0, 0);
            this._PaymentStubEndorsementsLayout.Controls.Add(this.btnAddPaymentStubEndorsement, 1, 0);
            this._PaymentStubEndorsementsLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this._PaymentStubEndorsementsLayout.Location = new System.Drawing.Point(287, 3);
            this._PaymentStubEndorsementsLayout.Name = "_PaymentStubEndorsementsLayout";
            this._PaymentStubEndorsementsLayout.RowCount = 1;
            this._PaymentStubEndorsementsLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._PaymentStubEndorsementsLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 45F));
            this._PaymentStubEndorsementsLayout.Size = new System.Drawing.Size(284, 43);
            this._PaymentStubEndorsementsLayout.TabIndex = 0;
            // 
            // lcgPaymentStubEndorsements
            // 
            this.lcgPaymentStubEndorsements.AddBlankRow = false;
            this.lcgPaymentStubEndorsements.ComboBoxCausesValidation = true;
            this.lcgPaymentStubEndorsements.ComboBoxDataSource = null;
            this.lcgPaymentStubEndorsements.ComboBoxDescriptionMember = "";
            this.lcgPaymentStubEndorsements.ComboBoxDisplayMember = "";
            this.lcgPaymentStubEndorsements.ComboBoxEnabled = true;
            this.lcgPaymentStubEndorsements.ComboBoxItemHeight = 13;
            this.lcgPaymentStubEndorsements.ComboBoxMaxDropDownItems = 8;
            this.lcgPaymentStubEndorsements.ComboBoxMaxLength = 0;
            this.lcgPaymentStubEndorsements.ComboBoxSelectedIndex = -1;
            this.lcgPaymentStubEndorsements.ComboBoxSelectedItem = null;
            this.lcgPaymentStubEndorsements.ComboBoxSelectedText = "";
            this.lcgPaymentStubEndorsements.ComboBoxSelectedValue = null;
            this.lcgPaymentStubEndorsements.ComboBoxShowDescription = false;
            this.lcgPaymentStubEndorsements.ComboBoxSorted = false;
            this.lcgPaymentStubEndorsements.ComboBoxTabIndex = 2;
            this.lcgPaymentStubEndorsements.ComboBoxText = "";
            this.lcgPaymentStubEndorsements.ComboBoxValueMember = "";
            this.lcgPaymentStubEndorsements.ComboBoxWidth = 242;
            this.lcgPaymentStubEndorsements.IsRequired = false;
            this.lcgPaymentStubEndorsements.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Top;
            this.lcgPaymentStubEndorsements.LabelTabIndex = 0;
            this.lcgPaymentStubEndorsements.LabelText = "Payment Stub Endorsements:";
            this.lcgPaymentStubEndorsements.LabelWidth = 146;
            this.lcgPaymentStubEndorsements.Location = new System.Drawing.Point(3, 3);
            this.lcgPaymentStubEndorsements.Name = "lcgPaymentStubEndorsements";
            this.lcgPaymentStubEndorsements.SelectedValue = null;
            this.lcgPaymentStubEndorsements.Size = new System.Drawing.Size(243, 39);
            this.lcgPaymentStubEndorsements.TabIndex = 0;
            this.lcgPaymentStubEndorsements.Tag = "lcgPaymentStubEndorsements";
            this.lcgPaymentStubEndorsements.ViewEnabled = false;
            this.lcgPaymentStubEndorsements.ComboBoxSelectedIndexChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.ComboBoxSelectedIndexChangedHandler(this.lcgPaymentStubEndorsements_SelectedIndexChanged);
            // 
            // btnAddPaymentStubEndorsement
            // 
            this.btnAddPaymentStubEndorsement.BackColor = System.Drawing.Color.Transparent;
            this.btnAddPaymentStubEndorsement.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btnAddPaymentStubEndorsement.FlatAppearance.BorderSize = 0;
            this.btnAddPaymentStubEndorsement.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAddPaymentStubEndorsement.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAddPaymentStubEndorsement.Image = global::NORDABEX.UMS.Client.Properties.Resources.add_24;
            this.btnAddPaymentStubEndorsement.Location = new System.Drawing.Point(252, 18);
            this.btnAddPaymentStubEndorsement.Name = "btnAddPaymentStubEndorsement";
            this.btnAddPaymentStubEndorsement.ParentElement = null;
            this.btnAddPaymentStubEndorsement.Size = new System.Drawing.Size(29, 24);
            this.btnAddPaymentStubEndorsement.TabIndex = 1;
            this.btnAddPaymentStubEndorsement.UseVisualStyleBackColor = false;
            this.btnAddPaymentStubEndorsement.Click += new System.EventHandler(this.btnAddPaymentStubEndorsement_Click);
            // 
            // grpAMSPaymentOptions
            // 
            this.grpAMSPaymentOptions.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpAMSPaymentOptions.Controls.Add(this._AMSPaymentOptionsLayout);
            this.grpAMSPaymentOptions.Name = "grpAMSPaymentOptions";
            this.grpAMSPaymentOptions.Dock = DockStyle.Fill;
            this.grpAMSPaymentOptions.Height = 68;
            this.grpAMSPaymentOptions.TabIndex = 3;
            this.grpAMSPaymentOptions.TabStop = false;
            this.grpAMSPaymentOptions.Text = "AMS";
            // 
            // chkIncludeDeferredChargesInAutoPayAmount
            // 
            chkIncludeDeferredChargesInAutoPayAmount.Text = "Payment-triggered";
            chkIncludeDeferredChargesInAutoPayAmount.Name = "chkIncludeDeferredChargesInAutoPayAmount";
            chkIncludeDeferredChargesInAutoPayAmount.Location = new System.Drawing.Point(10, 20);
            chkIncludeDeferredChargesInAutoPayAmount.Margin = new System.Windows.Forms.Padding(5);
            chkIncludeDeferredChargesInAutoPayAmount.CheckedChanged += this.chkIncludeDeferredChargesInAutoPayAmount_CheckChanged;
            chkIncludeOptionalDeferredChargesInAutoPayAmount.Text = "Overpayment-triggered";
            chkIncludeOptionalDeferredChargesInAutoPayAmount.Name = "chkIncludeOptionalDeferredChargesInAutoPayAmount";
            chkIncludeOptionalDeferredChargesInAutoPayAmount.Location = new System.Drawing.Point(10, 40);
            chkIncludeOptionalDeferredChargesInAutoPayAmount.Margin = new System.Windows.Forms.Padding(5);
            chkIncludeOptionalDeferredChargesInAutoPayAmount.CheckedChanged += this.chkIncludeOptionalDeferredChargesInAutoPayAmount_CheckChanged;

            // 
            // grpDeferredCharges
            // 
            this.grpDeferredCharges.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpDeferredCharges.Name = "grpDeferredCharges";
            this.grpDeferredCharges.TabIndex = 4;
            this.grpDeferredCharges.TabStop = false;
            this.grpDeferredCharges.Text = "Include Deferred Charges in Auto Pay";
            this.grpDeferredCharges.Dock = DockStyle.Fill;
            this.grpDeferredCharges.Height = 68;
            this.grpDeferredCharges.Controls.Add(chkIncludeDeferredChargesInAutoPayAmount);
            this.grpDeferredCharges.Controls.Add(chkIncludeOptionalDeferredChargesInAutoPayAmount);
            // 
            // _AMSPaymentOptionsLayout
            // 
            this._AMSPaymentOptionsLayout.ColumnCount = 3;
            this._AMSPaymentOptionsLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._AMSPaymentOptionsLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._AMSPaymentOptionsLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._AMSPaymentOptionsLayout.Controls.Add(this.lcgAMSCreditCardPayMethod, 0, 0);
            this._AMSPaymentOptionsLayout.Controls.Add(this.lcgAMSCheckPayMethod, 1, 0);
            this._AMSPaymentOptionsLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this._AMSPaymentOptionsLayout.Location = new System.Drawing.Point(3, 16);
            this._AMSPaymentOptionsLayout.Name = "_AMSPaymentOptionsLayout";
            this._AMSPaymentOptionsLayout.RowCount = 1;
            this._AMSPaymentOptionsLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 83F));
            this._AMSPaymentOptionsLayout.Size = new System.Drawing.Size(570, 49);
            this._AMSPaymentOptionsLayout.TabIndex = 0;
            // 
            // lcgAMSCreditCardPayMethod
            // 
            this.lcgAMSCreditCardPayMethod.AddBlankRow = false;
            this.lcgAMSCreditCardPayMethod.ComboBoxCausesValidation = true;
            this.lcgAMSCreditCardPayMethod.ComboBoxDataSource = null;
            this.lcgAMSCreditCardPayMethod.ComboBoxDescriptionMember = "";
            this.lcgAMSCreditCardPayMethod.ComboBoxDisplayMember = "PayMethod";
            this.lcgAMSCreditCardPayMethod.ComboBoxEnabled = true;
            this.lcgAMSCreditCardPayMethod.ComboBoxItemHeight = 13;
            this.lcgAMSCreditCardPayMethod.ComboBoxMaxDropDownItems = 8;
            this.lcgAMSCreditCardPayMethod.ComboBoxMaxLength = 0;
            this.lcgAMSCreditCardPayMethod.ComboBoxSelectedIndex = -1;
            this.lcgAMSCreditCardPayMethod.ComboBoxSelectedItem = null;
            this.lcgAMSCreditCardPayMethod.ComboBoxSelectedText = "";
            this.lcgAMSCreditCardPayMethod.ComboBoxSelectedValue = null;
            this.lcgAMSCreditCardPayMethod.ComboBoxShowDescription = false;
            this.lcgAMSCreditCardPayMethod.ComboBoxSorted = false;
            this.lcgAMSCreditCardPayMethod.ComboBoxTabIndex = 2;
            this.lcgAMSCreditCardPayMethod.ComboBoxText = "";
            this.lcgAMSCreditCardPayMethod.ComboBoxValueMember = "PayMethodID";
            this.lcgAMSCreditCardPayMethod.ComboBoxWidth = 179;
            this.lcgAMSCreditCardPayMethod.IsRequired = false;
            this.lcgAMSCreditCardPayMethod.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Top;
            this.lcgAMSCreditCardPayMethod.LabelTabIndex = 0;
            this.lcgAMSCreditCardPayMethod.LabelText = "Credit card payment method:";
            this.lcgAMSCreditCardPayMethod.LabelWidth = 142;
            this.lcgAMSCreditCardPayMethod.Location = new System.Drawing.Point(3, 3);
            this.lcgAMSCreditCardPayMethod.Name = "lcgAMSCreditCardPayMethod";
            this.lcgAMSCreditCardPayMethod.SelectedValue = null;
            this.lcgAMSCreditCardPayMethod.Size = new System.Drawing.Size(179, 37);
            this.lcgAMSCreditCardPayMethod.TabIndex = 0;
            this.lcgAMSCreditCardPayMethod.ViewEnabled = false;
            // 
            // lcgAMSCheckPayMethod
            // 
            this.lcgAMSCheckPayMethod.AddBlankRow = false;
            this.lcgAMSCheckPayMethod.ComboBoxCausesValidation = true;
            this.lcgAMSCheckPayMethod.ComboBoxDataSource = null;
            this.lcgAMSCheckPayMethod.ComboBoxDescriptionMember = "";
            this.lcgAMSCheckPayMethod.ComboBoxDisplayMember = "PayMethod";
            this.lcgAMSCheckPayMethod.ComboBoxEnabled = true;
            this.lcgAMSCheckPayMethod.ComboBoxItemHeight = 13;
            this.lcgAMSCheckPayMethod.ComboBoxMaxDropDownItems = 8;
            this.lcgAMSCheckPayMethod.ComboBoxMaxLength = 0;
            this.lcgAMSCheckPayMethod.ComboBoxSelectedIndex = -1;
            this.lcgAMSCheckPayMethod.ComboBoxSelectedItem = null;
            this.lcgAMSCheckPayMethod.ComboBoxSelectedText = "";
            this.lcgAMSCheckPayMethod.ComboBoxSelectedValue = null;
            this.lcgAMSCheckPayMethod.ComboBoxShowDescription = false;
            this.lcgAMSCheckPayMethod.ComboBoxSorted = false;
            this.lcgAMSCheckPayMethod.ComboBoxTabIndex = 2;
            this.lcgAMSCheckPayMethod.ComboBoxText = "";
            this.lcgAMSCheckPayMethod.ComboBoxValueMember = "PayMethodID";
            this.lcgAMSCheckPayMethod.ComboBoxWidth = 179;
            this.lcgAMSCheckPayMethod.IsRequired = false;
            this.lcgAMSCheckPayMethod.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Top;
            this.lcgAMSCheckPayMethod.LabelTabIndex = 0;
            this.lcgAMSCheckPayMethod.LabelText = "Check payment method:";
            this.lcgAMSCheckPayMethod.LabelWidth = 122;
            this.lcgAMSCheckPayMethod.Location = new System.Drawing.Point(188, 3);
            this.lcgAMSCheckPayMethod.Name = "lcgAMSCheckPayMethod";
            this.lcgAMSCheckPayMethod.SelectedValue = null;
            this.lcgAMSCheckPayMethod.Size = new System.Drawing.Size(179, 37);
            this.lcgAMSCheckPayMethod.TabIndex = 0;
            this.lcgAMSCheckPayMethod.ViewEnabled = false;
            // 
            // grpBatchElectronicPayments
            // 
            this.grpBatchElectronicPayments.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpBatchElectronicPayments.Controls.Add(this._BatchElectronicPaymentsLayout);
            this.grpBatchElectronicPayments.Location = new System.Drawing.Point(7, 412);
            this.grpBatchElectronicPayments.Name = "grpBatchElectronicPayments";
            this.grpBatchElectronicPayments.Size = new System.Drawing.Size(580, 110);
            this.grpBatchElectronicPayments.TabIndex = 2;
            this.grpBatchElectronicPayments.TabStop = false;
            this.grpBatchElectronicPayments.Tag = "grpBatchElectronicPayments";
            this.grpBatchElectronicPayments.Text = "Batch Electronic Payments";
            // 
            // _BatchElectronicPaymentsLayout
            // 
            this._BatchElectronicPaymentsLayout.AutoSize = true;
            this._BatchElectronicPaymentsLayout.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._BatchElectronicPaymentsLayout.ColumnCount = 2;
            this._BatchElectronicPaymentsLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._BatchElectronicPaymentsLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._BatchElectronicPaymentsLayout.Controls.Add(this._BatchCheckboxLayout, 0, 0);
            this._BatchElectronicPaymentsLayout.Controls.Add(this._BatchCutoffLayout, 1, 0);
            this._BatchElectronicPaymentsLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this._BatchElectronicPaymentsLayout.Location = new System.Drawing.Point(3, 16);
            this._BatchElectronicPaymentsLayout.Name = "_BatchElectronicPaymentsLayout";
            this._BatchElectronicPaymentsLayout.RowCount = 1;
            this._BatchElectronicPaymentsLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._BatchElectronicPaymentsLayout.Size = new System.Drawing.Size(574, 104);
            this._BatchElectronicPaymentsLayout.TabIndex = 0;
            // 
            // _BatchCheckboxLayout
            // 
            this._BatchCheckboxLayout.AutoSize = true;
            this._BatchCheckboxLayout.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._BatchCheckboxLayout.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.None;
            this._BatchCheckboxLayout.ColumnCount = 1;
            this._BatchCheckboxLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._BatchCheckboxLayout.Controls.Add(this.chkBatchElectronicPaymentsAuto, 0, 0);
            this._BatchCheckboxLayout.Controls.Add(this.chkIncludeECheckInAutoBatching, 0, 1);
            this._BatchCheckboxLayout.Controls.Add(this.chkAutoBatchEchecksSeparate, 0, 2);
            this._BatchCheckboxLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this._BatchCheckboxLayout.Location = new System.Drawing.Point(3, 16);
            this._BatchCheckboxLayout.Name = "_BatchElectronicPaymentsLayout";
            this._BatchCheckboxLayout.RowCount = 3;
            this._BatchCheckboxLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._BatchCheckboxLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._BatchCheckboxLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this._BatchCheckboxLayout.TabIndex = 0;
            // 
            // chkBatchElectronicPaymentsAuto
            // 
            this.chkBatchElectronicPaymentsAuto.AutoSize = true;
            this.chkBatchElectronicPaymentsAuto.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkBatchElectronicPaymentsAuto.Location = new System.Drawing.Point(265, 217);
            this.chkBatchElectronicPaymentsAuto.Name = "chkBatchElectronicPaymentsAuto";
            this.chkBatchElectronicPaymentsAuto.Size = new System.Drawing.Size(131, 18);
            this.chkBatchElectronicPaymentsAuto.TabIndex = 13;
            this.chkBatchElectronicPaymentsAuto.Tag = "chkBatchElectronicPaymentsAuto";
            this.chkBatchElectronicPaymentsAuto.Text = "Batch electronic payments automatically";
            this.chkBatchElectronicPaymentsAuto.UseVisualStyleBackColor = false;
            this.chkBatchElectronicPaymentsAuto.CheckedChanged += new System.EventHandler(this.chkBatchElectronicPaymentsAuto_CheckChanged);
            // 
            // chkIncludeECheckInAutoBatching
            // 
            this.chkIncludeECheckInAutoBatching.AutoSize = true;
            this.chkIncludeECheckInAutoBatching.Visible = false;
            this.chkIncludeECheckInAutoBatching.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIncludeECheckInAutoBatching.Location = new System.Drawing.Point(265, 217);
            this.chkIncludeECheckInAutoBatching.Name = "chkIncludeECheck";
            this.chkIncludeECheckInAutoBatching.Size = new System.Drawing.Size(131, 18);
            this.chkIncludeECheckInAutoBatching.TabIndex = 13;
            this.chkIncludeECheckInAutoBatching.Tag = "chkIncludeECheck";
            this.chkIncludeECheckInAutoBatching.Text = "Include e-checks";
            this.chkIncludeECheckInAutoBatching.UseVisualStyleBackColor = false;
            this.chkIncludeECheckInAutoBatching.CheckedChanged += new System.EventHandler(this.chkIncludeECheckInAutoBatching_CheckChanged);
            // 
            // chkAutoBatchEchecksSeparate
            // 
            this.chkAutoBatchEchecksSeparate.AutoSize = true;
        }
    }
}
