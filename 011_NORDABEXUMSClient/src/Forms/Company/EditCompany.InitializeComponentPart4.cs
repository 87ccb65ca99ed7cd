/*
 * Sets the layout, labels, value limits and event handlers for controls on several company edit
 * tabs: batch cutoff times, payment arrangements, fee distribution, date options, deposits and
 * backflow rules.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.TextBox;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.FWK.UI.ListBox;


using NORDABEX.UMS.Client.Common;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using NORDABEX.Shared.Models;


using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.VOIPModule;

namespace NORDABEX.UMS.Client.Forms.Company
{
	public partial class EditCompany : NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseEditForm
	{
		/// <summary>
		/// Every control field used here must already be constructed before this runs, because the
		/// method only sets properties, places controls in containers and attaches handlers.
		/// </summary>
		private void InitializeComponentPart4()
		{
            chkAutoBatchEchecksSeparate.FlatStyle = FlatStyle.System;
            this.chkAutoBatchEchecksSeparate.Location = new System.Drawing.Point(3, 51);
			this.chkAutoBatchEchecksSeparate.Name = "chkAutoBatchEchecksSeparate";
			this.chkAutoBatchEchecksSeparate.Size = new System.Drawing.Size(179, 14);
			this.chkAutoBatchEchecksSeparate.TabIndex = 13;
			this.chkAutoBatchEchecksSeparate.Tag = "chkAutoBatchEchecksSeparate";
			this.chkAutoBatchEchecksSeparate.Text = "Autobatch e-checks separately";
			this.chkAutoBatchEchecksSeparate.UseVisualStyleBackColor = false;
			this.chkAutoBatchEchecksSeparate.Visible = false;
			this.chkAutoBatchEchecksSeparate.CheckedChanged += new EventHandler(this.chkAutoBatchEchecksSeparate_CheckedChanged);

            _BatchCutoffLayout.AutoSize = true;
            _BatchCutoffLayout.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this._BatchCutoffLayout.ColumnCount = 2;
			this._BatchCutoffLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
			this._BatchCutoffLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
			this._BatchCutoffLayout.Controls.Add(this.dtpAutoBatchShutOffTime, 0, 0);
			this._BatchCutoffLayout.Controls.Add(this.lcgTimeZone, 1, 0);
			this._BatchCutoffLayout.Controls.Add(this.dtpAutoBatchShutOffTime_eCheck, 0, 1);
			this._BatchCutoffLayout.Controls.Add(this.lcgTimeZone_eCheck, 1, 1);
			this._BatchCutoffLayout.Dock = System.Windows.Forms.DockStyle.Fill;
			this._BatchCutoffLayout.Location = new System.Drawing.Point(236, 3);
			this._BatchCutoffLayout.Name = "_BatchCutoffLayout";
			this._BatchCutoffLayout.RowCount = 2;
			this._BatchCutoffLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			this._BatchCutoffLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			this._BatchCutoffLayout.Size = new System.Drawing.Size(335, 98);
			this._BatchCutoffLayout.TabIndex = 0;
			this.dtpAutoBatchShutOffTime.DatePickerCustomFormat = "hh:mm tt";
			dtpAutoBatchShutOffTime.Location = new System.Drawing.Point(3, 101);
            dtpAutoBatchShutOffTime.Visible = false;
			this.dtpAutoBatchShutOffTime.Name = "dtpAutoBatchShutOffTime";
			this.dtpAutoBatchShutOffTime.ShowUpDown = true;
			this.dtpAutoBatchShutOffTime.LabelText = "Cutoff Time:";
			this.dtpAutoBatchShutOffTime.Size = new System.Drawing.Size(119, 34);
			this.dtpAutoBatchShutOffTime.TabIndex = 0;
			this.dtpAutoBatchShutOffTime.Tag = "dtpAutoBatchShutOffTime";
			this.dtpAutoBatchShutOffTime.DatePickerValue = new System.DateTime(2015, 1, 6, 23, 59, 59, 0);
			this.ldpShutOfftime.AutoSize = true;
			this.ldpShutOfftime.Location = new System.Drawing.Point(3, 15);
			this.ldpShutOfftime.Name = "ldpShutOfftime";
			this.ldpShutOfftime.Size = new System.Drawing.Size(81, 13);
            ldpShutOfftime.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
			this.ldpShutOfftime.TabIndex = 1;
			this.ldpShutOfftime.TabStop = false;
			this.ldpShutOfftime.Tag = "ldpShutOfftime";
			this.ldpShutOfftime.Text = "Cutoff Time:";
			this.lcgTimeZone.AddBlankRow = false;
			this.lcgTimeZone.ComboBoxCausesValidation = true;
			this.lcgTimeZone.ComboBoxDataSource = null;
			this.lcgTimeZone.ComboBoxDescriptionMember = "";
			this.lcgTimeZone.ComboBoxDisplayMember = "TimeZone";
			this.lcgTimeZone.ComboBoxEnabled = true;
			this.lcgTimeZone.ComboBoxItemHeight = 13;
			this.lcgTimeZone.ComboBoxMaxDropDownItems = 8;
			this.lcgTimeZone.ComboBoxMaxLength = 0;
			this.lcgTimeZone.ComboBoxSelectedIndex = -1;
			this.lcgTimeZone.ComboBoxSelectedItem = null;
			this.lcgTimeZone.ComboBoxSelectedText = "";
			this.lcgTimeZone.ComboBoxSelectedValue = null;
			this.lcgTimeZone.ComboBoxShowDescription = false;
			this.lcgTimeZone.ComboBoxSorted = false;
			this.lcgTimeZone.ComboBoxTabIndex = 2;
			this.lcgTimeZone.ComboBoxText = "";
			this.lcgTimeZone.ComboBoxValueMember = "TimeZoneSelection";
			this.lcgTimeZone.ComboBoxWidth = 200;
			this.lcgTimeZone.IsRequired = false;
			this.lcgTimeZone.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
			this.lcgTimeZone.LabelTabIndex = 0;
			this.lcgTimeZone.LabelText = "Time zone:";
			this.lcgTimeZone.LabelWidth = 142;
			this.lcgTimeZone.Location = new System.Drawing.Point(3, 3);
			this.lcgTimeZone.Name = "lcgTimeZone";
			this.lcgTimeZone.SelectedValue = null;
			this.lcgTimeZone.Size = new System.Drawing.Size(200, 37);
			this.lcgTimeZone.TabIndex = 0;
			this.lcgTimeZone.ViewEnabled = false;
			// 
			// tpgArrangements
			// 
			this.tpgArrangements.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tpgArrangements.Controls.Add(_ArrangementsLayout);
			this.tpgArrangements.Location = new System.Drawing.Point(4, 46);
			this.tpgArrangements.Name = "tpgArrangements";
			this.tpgArrangements.Size = new System.Drawing.Size(586, 536);
			this.tpgArrangements.TabIndex = 2;
			this.tpgArrangements.Tag = "tpgArrangements";
			this.tpgArrangements.Text = "Arrangements";

			_ArrangementsLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));

            _ArrangementsLayout.Controls.Add(this.grpPaymentArrangements, 0, 0);

            _ArrangementsLayout.Dock = DockStyle.Fill;
			_ArrangementsLayout.Location = new Point(0,0);
			_ArrangementsLayout.Name = "_ArrangementsLayout";
			_ArrangementsLayout.RowCount = 2;
			_ArrangementsLayout.RowStyles.Add(new RowStyle());
			_ArrangementsLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
			_ArrangementsLayout.Size = new Size(586, 536);
			_ArrangementsLayout.TabIndex = 0;
			// 
			// grpPaymentArrangements
			// 
			this.grpPaymentArrangements.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.grpPaymentArrangements.Controls.Add(this.grpArrangementWarning);
			this.grpPaymentArrangements.Controls.Add(this.lcgDelinquencyType);
			this.grpPaymentArrangements.Controls.Add(this.chkEnablePaymentArrangements);
			this.grpPaymentArrangements.Controls.Add(this.ltgMaximumNoOfPayments);
			this.grpPaymentArrangements.Location = new System.Drawing.Point(3, 3);
			this.grpPaymentArrangements.Name = "grpPaymentArrangements";
			this.grpPaymentArrangements.Size = new System.Drawing.Size(580, 269);
			this.grpPaymentArrangements.TabIndex = 0;
			this.grpPaymentArrangements.TabStop = false;
			this.grpPaymentArrangements.Tag = "grpPaymentArrangements";
			this.grpPaymentArrangements.Text = "Payment Arrangements";
			// 
			// grpArrangementWarning
			// 
            this.grpArrangementWarning.BackgroundImageLayout = ImageLayout.None;
			this.grpArrangementWarning.Controls.Add(this.grdArrangementWarnings);
			this.grpArrangementWarning.Location = new System.Drawing.Point(6, 89);
			this.grpArrangementWarning.Name = "grpArrangementWarning";
			this.grpArrangementWarning.Padding = new System.Windows.Forms.Padding(5);
			this.grpArrangementWarning.Size = new System.Drawing.Size(571, 175);
			this.grpArrangementWarning.TabIndex = 3;
			this.grpArrangementWarning.TabStop = false;
			this.grpArrangementWarning.Tag = "grpArrangementWarning";
			this.grpArrangementWarning.Text = "Arrangement Warnings";
			// 
			// grdArrangementWarnings
			// 
			this.grdArrangementWarnings.AddBtnTag = "NordabexAddBtn";
			this.grdArrangementWarnings.AddBtnText = "";
			this.grdArrangementWarnings.AddBtnVisible = false;
			this.grdArrangementWarnings.AllowNavigation = true;
			this.grdArrangementWarnings.DataMember = "";
			this.grdArrangementWarnings.DataSource = null;
			this.grdArrangementWarnings.DeleteBtnTag = "NordabexDeleteBtn";
			this.grdArrangementWarnings.DeleteBtnText = "";
			this.grdArrangementWarnings.DeleteBtnVisible = false;
			this.grdArrangementWarnings.DeleteDialogResult = System.Windows.Forms.DialogResult.None;
			this.grdArrangementWarnings.DeleteTitleID = 119;
			this.grdArrangementWarnings.DialogButtons = System.Windows.Forms.MessageBoxButtons.YesNo;
			this.grdArrangementWarnings.DialogDefaultButton = System.Windows.Forms.MessageBoxDefaultButton.Button1;
			this.grdArrangementWarnings.DialogIcon = System.Windows.Forms.MessageBoxIcon.Question;
			this.grdArrangementWarnings.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grdArrangementWarnings.EditBtnTag = "NordabexEditBtn";
			this.grdArrangementWarnings.EditBtnText = "";
			this.grdArrangementWarnings.EditBtnVisible = false;
			this.grdArrangementWarnings.EnableAddBtn = true;
			this.grdArrangementWarnings.EnableDeleteBtn = true;
			this.grdArrangementWarnings.EnableEditBtn = true;
			this.grdArrangementWarnings.EnableMultipleSelection = true;
			this.grdArrangementWarnings.FlatMode = false;
			this.grdArrangementWarnings.FormId = 0;
			this.grdArrangementWarnings.GridSize = new System.Drawing.Size(560, 125);
			this.grdArrangementWarnings.HeaderKey = null;
			this.grdArrangementWarnings.HeaderTextID = 0;
			this.grdArrangementWarnings.IsColumnResized = false;
			this.grdArrangementWarnings.Location = new System.Drawing.Point(5, 18);
			this.grdArrangementWarnings.MessageID = 132;
			this.grdArrangementWarnings.Name = "grdArrangementWarnings";
			this.grdArrangementWarnings.ParentElement = null;
			this.grdArrangementWarnings.Position = -1;
			this.grdArrangementWarnings.PrimaryKey = null;
			this.grdArrangementWarnings.ReadOnly = true;
			this.grdArrangementWarnings.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.FullRow;
			this.grdArrangementWarnings.Size = new System.Drawing.Size(561, 152);
			this.grdArrangementWarnings.TabIndex = 0;
			this.grdArrangementWarnings.TableName = null;
			this.grdArrangementWarnings.TriBtnLocation = new System.Drawing.Point(315, 130);
			this.grdArrangementWarnings.TriButtonAlignment = NORDABEX.UMS.FWK.UI.ButtonAlignment.Right;
			this.grdArrangementWarnings.WillNotifyStateChange = true;
			this.grdArrangementWarnings.AddClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.AddClickedHandler(this.grdArrangementWarnings_AddClick);
			this.grdArrangementWarnings.EditClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.EditClickedHandler(this.grdArrangementWarnings_EditClick);
			this.grdArrangementWarnings.DeleteClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.DeleteClickedHandler(this.grdArrangementWarnings_DeleteClick);
			this.grdArrangementWarnings.SelectedRowChanged += new NORDABEX.UMS.FWK.UI.DataGrid.SelectedRowChangedHandler(this.grdArrangementWarnings_SelectedRowChanged);
			this.grdArrangementWarnings.DoubleClick += new System.EventHandler(this.grdArrangementWarnings_DoubleClick);
			// 
			// lcgDelinquencyType
			// 
			this.lcgDelinquencyType.AddBlankRow = false;
			this.lcgDelinquencyType.ComboBoxCausesValidation = true;
			this.lcgDelinquencyType.ComboBoxDataSource = null;
			this.lcgDelinquencyType.ComboBoxDescriptionMember = "";
			this.lcgDelinquencyType.ComboBoxDisplayMember = "";
			this.lcgDelinquencyType.ComboBoxEnabled = false;
			this.lcgDelinquencyType.ComboBoxItemHeight = 13;
			this.lcgDelinquencyType.ComboBoxMaxDropDownItems = 8;
			this.lcgDelinquencyType.ComboBoxMaxLength = 0;
			this.lcgDelinquencyType.ComboBoxSelectedIndex = -1;
			this.lcgDelinquencyType.ComboBoxSelectedItem = null;
			this.lcgDelinquencyType.ComboBoxSelectedText = "";
			this.lcgDelinquencyType.ComboBoxSelectedValue = null;
			this.lcgDelinquencyType.ComboBoxShowDescription = false;
			this.lcgDelinquencyType.ComboBoxSorted = false;
			this.lcgDelinquencyType.ComboBoxTabIndex = 1;
			this.lcgDelinquencyType.ComboBoxText = "";
			this.lcgDelinquencyType.ComboBoxValueMember = "";
			this.lcgDelinquencyType.ComboBoxWidth = 265;
			this.lcgDelinquencyType.IsMandatory = true;
			this.lcgDelinquencyType.IsRequired = false;
			this.lcgDelinquencyType.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
			this.lcgDelinquencyType.LabelTabIndex = 0;
			this.lcgDelinquencyType.LabelText = "Delinquency type that breaks payment arrangement:";
			this.lcgDelinquencyType.LabelWidth = 253;
			this.lcgDelinquencyType.Location = new System.Drawing.Point(152, 43);
			this.lcgDelinquencyType.Name = "lcgDelinquencyType";
			this.lcgDelinquencyType.SelectedValue = null;
			this.lcgDelinquencyType.Size = new System.Drawing.Size(267, 40);
			this.lcgDelinquencyType.TabIndex = 2;
			this.lcgDelinquencyType.TabStop = false;
			this.lcgDelinquencyType.Tag = "lcgDelinquencyType";
			this.lcgDelinquencyType.ViewEnabled = false;
			// 
			// chkEnablePaymentArrangements
			// 
			this.chkEnablePaymentArrangements.AutoCheck = false;
			this.chkEnablePaymentArrangements.AutoSize = true;
            chkEnablePaymentArrangements.FlatStyle = FlatStyle.System;
			this.chkEnablePaymentArrangements.Location = new System.Drawing.Point(6, 19);
			this.chkEnablePaymentArrangements.Name = "chkEnablePaymentArrangements";
			this.chkEnablePaymentArrangements.Size = new System.Drawing.Size(177, 18);
			this.chkEnablePaymentArrangements.TabIndex = 0;
			this.chkEnablePaymentArrangements.Tag = "chkEnablePaymentArrangements";
			this.chkEnablePaymentArrangements.Text = "Enable Payment Arrangements";
			this.chkEnablePaymentArrangements.UseVisualStyleBackColor = false;
			this.chkEnablePaymentArrangements.CheckedChanged += new System.EventHandler(this.chkEnablePaymentArrangements_CheckedChanged);
			this.chkEnablePaymentArrangements.Click += new System.EventHandler(this.chkEnablePaymentArrangements_Click);
			// 
			// ltgMaximumNoOfPayments
			// 
			this.ltgMaximumNoOfPayments.AllowLeadingZero = false;
			this.ltgMaximumNoOfPayments.AllowNegative = false;
			this.ltgMaximumNoOfPayments.compareValidation = true;
			this.ltgMaximumNoOfPayments.ControlToCompare = null;
			this.ltgMaximumNoOfPayments.IsMandatory = true;
			this.ltgMaximumNoOfPayments.IsRequired = false;
			this.ltgMaximumNoOfPayments.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp.LabelAlignment.Left;
			this.ltgMaximumNoOfPayments.LabelTabIndex = 0;
			this.ltgMaximumNoOfPayments.LabelText = "Maximum no. of payments:";
			this.ltgMaximumNoOfPayments.LabelWidth = 132;
			this.ltgMaximumNoOfPayments.Location = new System.Drawing.Point(6, 43);
			this.ltgMaximumNoOfPayments.MaximumValue = 32767L;
			this.ltgMaximumNoOfPayments.MinimumValue = 1L;
			this.ltgMaximumNoOfPayments.Name = "ltgMaximumNoOfPayments";
			this.ltgMaximumNoOfPayments.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.LessThanOrEqual;
			this.ltgMaximumNoOfPayments.Size = new System.Drawing.Size(135, 48);
			this.ltgMaximumNoOfPayments.TabIndex = 1;
			this.ltgMaximumNoOfPayments.TabStop = false;
			this.ltgMaximumNoOfPayments.Tag = "ltgMaximumNoOfPayments";
			this.ltgMaximumNoOfPayments.TextBoxBackColor = System.Drawing.SystemColors.Control;
			this.ltgMaximumNoOfPayments.TextBoxCausesValidation = true;
			this.ltgMaximumNoOfPayments.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.ltgMaximumNoOfPayments.TextBoxEnabled = false;
			this.ltgMaximumNoOfPayments.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
			this.ltgMaximumNoOfPayments.TextBoxHeight = 20;
			this.ltgMaximumNoOfPayments.TextBoxMaxLength = 5;
			this.ltgMaximumNoOfPayments.TextBoxMultiline = false;
			this.ltgMaximumNoOfPayments.TextBoxPasswordChar = '\0';
			this.ltgMaximumNoOfPayments.TextBoxReadOnly = false;
			this.ltgMaximumNoOfPayments.TextBoxTabIndex = 1;
			this.ltgMaximumNoOfPayments.TextBoxText = "1";
			this.ltgMaximumNoOfPayments.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.ltgMaximumNoOfPayments.TextBoxWidth = 130;
			this.ltgMaximumNoOfPayments.ValueToCompare = "32767";
			this.ltgMaximumNoOfPayments.ViewEnabled = false;
			// 
			// tpgAdditionalOptions
			// 
			this.tpgAdditionalOptions.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.tpgAdditionalOptions.Controls.Add(this._AdditionalOptionsLayout);
			this.tpgAdditionalOptions.Location = new System.Drawing.Point(4, 46);
			this.tpgAdditionalOptions.Name = "tpgAdditionalOptions";
			this.tpgAdditionalOptions.Size = new System.Drawing.Size(586, 536);
			this.tpgAdditionalOptions.TabIndex = 3;
			this.tpgAdditionalOptions.Tag = "tpgAdditionalOptions";
			this.tpgAdditionalOptions.Text = "Additional Options";

			_AdditionalOptionsLayout.ColumnCount = 1;
			_AdditionalOptionsLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));

			_AdditionalOptionsLayout.Controls.Add(this.grpFeeDistribution, 0, 0);
			_AdditionalOptionsLayout.Controls.Add(this._DateOptionsLayout, 0, 1);

			_AdditionalOptionsLayout.Dock = DockStyle.Fill;
			_AdditionalOptionsLayout.Location = new Point(0, 0);
			_AdditionalOptionsLayout.Name = "_AdditionalOptionsLayout";
			_AdditionalOptionsLayout.Padding = new Padding(5);
			_AdditionalOptionsLayout.RowCount = 2;
			_AdditionalOptionsLayout.RowStyles.Add(new RowStyle());
			_AdditionalOptionsLayout.RowStyles.Add(new RowStyle());
			_AdditionalOptionsLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
			_AdditionalOptionsLayout.Size = new Size(586, 536);
			_AdditionalOptionsLayout.TabIndex = 0;
			// 
			// grpFeeDistribution
			// 
            grpFeeDistribution.AutoSize = true;
			this.grpFeeDistribution.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.grpFeeDistribution.Controls.Add(_FeeDistributionLayout);
            grpFeeDistribution.Dock = DockStyle.Fill;
			this.grpFeeDistribution.Location = new System.Drawing.Point(8, 8);
			this.grpFeeDistribution.Name = "grpFeeDistribution";
			this.grpFeeDistribution.Size = new System.Drawing.Size(570, 190);
			this.grpFeeDistribution.TabIndex = 0;
			this.grpFeeDistribution.TabStop = false;
			this.grpFeeDistribution.Text = "Fee distribution";

			_FeeDistributionLayout.AutoSize = true;
			_FeeDistributionLayout.ColumnCount = 2;
			_FeeDistributionLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            _FeeDistributionLayout.ColumnStyles.Add(new ColumnStyle());
			_FeeDistributionLayout.Controls.Add(this.grdFeeDistribution, 0, 0);
			_FeeDistributionLayout.Controls.Add(this.btnEdit, 1, 1);
			_FeeDistributionLayout.Dock = DockStyle.Fill;
			_FeeDistributionLayout.Location = new Point(3, 16);
			_FeeDistributionLayout.Name = "_FeeDistributionLayout";
			_FeeDistributionLayout.Padding = new Padding(5);
			_FeeDistributionLayout.RowCount = 2;
			_FeeDistributionLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
			_FeeDistributionLayout.RowStyles.Add(new RowStyle());
			_FeeDistributionLayout.Size = new Size(564, 171);
			_FeeDistributionLayout.TabIndex = 0;
			// 
			// grdFeeDistribution
			// 
			this.grdFeeDistribution.AlternatingBackColor = System.Drawing.SystemColors.ControlLight;
            _FeeDistributionLayout.SetColumnSpan(grdFeeDistribution, 2);
			this.grdFeeDistribution.DataMember = "";
			this.grdFeeDistribution.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grdFeeDistribution.EnableMultipleSelection = false;
			this.grdFeeDistribution.Location = new System.Drawing.Point(8, 8);
			this.grdFeeDistribution.Name = "grdFeeDistribution";
			this.grdFeeDistribution.ParentElement = null;
			this.grdFeeDistribution.SelectionBackColor = System.Drawing.SystemColors.InactiveCaption;
			this.grdFeeDistribution.Size = new System.Drawing.Size(548, 126);
			this.grdFeeDistribution.TabIndex = 0;
			this.grdFeeDistribution.TabStop = false;
            this.grdFeeDistribution.EnterKeyPress += new EnterKeyPressHandler(grdFeeDistribution_EnterKeyPress);
            this.grdFeeDistribution.DoubleClick += new System.EventHandler(this.grdFeeDistribution_DoubleClick);
            // 
            // btnEdit
            // 
            btnEdit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            btnEdit.Dock = DockStyle.Fill;
            btnEdit.ForeColor = System.Drawing.Color.Yellow;
            btnEdit.Location = new System.Drawing.Point(481, 140);
            btnEdit.Name = "btnEdit";
            btnEdit.ParentElement = null;
            btnEdit.Size = new System.Drawing.Size(75, 23);
            btnEdit.TabIndex = 1;
            btnEdit.Tag = "NordabexEditBtn";
            btnEdit.Text = "Edit...";
            btnEdit.UseVisualStyleBackColor = false;
            btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // _DateOptionsLayout
            // 
            _DateOptionsLayout.AutoSize = true;
			_DateOptionsLayout.ColumnCount = 2;
			_DateOptionsLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            _DateOptionsLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 310));

            _DateOptionsLayout.Controls.Add(this.grpFiscalPeriods, 1, 1);
			_DateOptionsLayout.Controls.Add(this.grpPreferredDates, 0, 1);
			_DateOptionsLayout.Controls.Add(this.grpPostingDateRange, 0, 0);

			_DateOptionsLayout.Dock = DockStyle.Fill;
			_DateOptionsLayout.Location = new Point(8, 204);
			_DateOptionsLayout.Name = "_DateOptionsLayout";
			_DateOptionsLayout.RowCount = 2;
			_DateOptionsLayout.RowStyles.Add(new RowStyle());
			_DateOptionsLayout.RowStyles.Add(new RowStyle());
			_DateOptionsLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 20));
			_DateOptionsLayout.Size = new Size(570, 347);
			_DateOptionsLayout.TabIndex = 1;
			// 
			// grpFiscalPeriods
			// 
            grpFiscalPeriods.AutoSize = true;
			this.grpFiscalPeriods.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.grpFiscalPeriods.Controls.Add(_FiscalPeriodsPanel);
			this.grpFiscalPeriods.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grpFiscalPeriods.Location = new System.Drawing.Point(263, 77);
			this.grpFiscalPeriods.Name = "grpFiscalPeriods";
			this.grpFiscalPeriods.Padding = new System.Windows.Forms.Padding(8);
			this.grpFiscalPeriods.Size = new System.Drawing.Size(304, 267);
			this.grpFiscalPeriods.TabIndex = 2;
			this.grpFiscalPeriods.TabStop = false;
			this.grpFiscalPeriods.Tag = "grpFiscalPeriods";
			this.grpFiscalPeriods.Text = "Fiscal Periods";

			_FiscalPeriodsPanel.AutoSize = true;
			_FiscalPeriodsPanel.Controls.Add(this.grdFiscalPeriods);
			_FiscalPeriodsPanel.Dock = DockStyle.Fill;
			_FiscalPeriodsPanel.Location = new Point(8, 21);
			_FiscalPeriodsPanel.Name = "_FiscalPeriodsPanel";
			_FiscalPeriodsPanel.Size = new Size(288, 238);
			_FiscalPeriodsPanel.TabIndex = 2;
			// 
			// grdFiscalPeriods
			// 
			this.grdFiscalPeriods.AddBtnTag = "NordabexAddBtn";
			this.grdFiscalPeriods.AddBtnText = "";
			this.grdFiscalPeriods.AddBtnVisible = false;
			this.grdFiscalPeriods.AllowNavigation = true;
            grdFiscalPeriods.AutoSize = true;
			this.grdFiscalPeriods.DataMember = "";
			this.grdFiscalPeriods.DataSource = null;
			this.grdFiscalPeriods.DeleteBtnTag = "NordabexDeleteBtn";
			this.grdFiscalPeriods.DeleteBtnText = "";
			this.grdFiscalPeriods.DeleteBtnVisible = false;
			this.grdFiscalPeriods.DeleteDialogResult = System.Windows.Forms.DialogResult.None;
			this.grdFiscalPeriods.DeleteTitleID = 0;
			this.grdFiscalPeriods.DialogButtons = System.Windows.Forms.MessageBoxButtons.YesNo;
			this.grdFiscalPeriods.DialogDefaultButton = System.Windows.Forms.MessageBoxDefaultButton.Button1;
			this.grdFiscalPeriods.DialogIcon = System.Windows.Forms.MessageBoxIcon.Question;
			this.grdFiscalPeriods.Dock = DockStyle.Fill;
			this.grdFiscalPeriods.EditBtnTag = "NordabexEditBtn";
			this.grdFiscalPeriods.EditBtnText = "";
			this.grdFiscalPeriods.EditBtnVisible = false;
			this.grdFiscalPeriods.EnableAddBtn = true;
			this.grdFiscalPeriods.EnableDeleteBtn = true;
			this.grdFiscalPeriods.EnableEditBtn = true;
			this.grdFiscalPeriods.EnableMultipleSelection = true;
			this.grdFiscalPeriods.FlatMode = false;
			this.grdFiscalPeriods.FormId = 0;
			this.grdFiscalPeriods.GridSize = new System.Drawing.Size(285, 199);
			this.grdFiscalPeriods.HeaderKey = null;
			this.grdFiscalPeriods.HeaderTextID = 0;
			this.grdFiscalPeriods.IsColumnResized = false;
			this.grdFiscalPeriods.Location = new Point(0, 0);
			this.grdFiscalPeriods.MessageID = 132;
			this.grdFiscalPeriods.Name = "grdFiscalPeriods";
			this.grdFiscalPeriods.ParentElement = null;
			this.grdFiscalPeriods.Position = -1;
			this.grdFiscalPeriods.PrimaryKey = null;
			this.grdFiscalPeriods.ReadOnly = true;
			this.grdFiscalPeriods.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.FullRow;
			this.grdFiscalPeriods.Size = new System.Drawing.Size(288, 238);
			this.grdFiscalPeriods.TabIndex = 0;
			this.grdFiscalPeriods.TableName = null;
			this.grdFiscalPeriods.TriBtnLocation = new System.Drawing.Point(45, 205);
			this.grdFiscalPeriods.TriButtonAlignment = NORDABEX.UMS.FWK.UI.ButtonAlignment.Right;
			this.grdFiscalPeriods.WillNotifyStateChange = true;
			// 
			// grpPreferredDates
			// 
            this.grpPreferredDates.AutoSize = true;
			this.grpPreferredDates.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.grpPreferredDates.Controls.Add(_PreferredDatesPanel);
			this.grpPreferredDates.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grpPreferredDates.Location = new System.Drawing.Point(3, 77);
			this.grpPreferredDates.Name = "grpPreferredDates";
			this.grpPreferredDates.Padding = new System.Windows.Forms.Padding(8);
			this.grpPreferredDates.Size = new System.Drawing.Size(254, 267);
			this.grpPreferredDates.TabIndex = 1;
			this.grpPreferredDates.TabStop = false;
			this.grpPreferredDates.Tag = "grpPreferredDates";
			this.grpPreferredDates.Text = "Preferred Dates";

			_PreferredDatesPanel.AutoSize = true;
			_PreferredDatesPanel.Controls.Add(this.grdPreferredDates);
			_PreferredDatesPanel.Controls.Add(this.btnPreferredDateLkUp);
			_PreferredDatesPanel.Dock = DockStyle.Left;
			_PreferredDatesPanel.Location = new Point(8, 21);
			_PreferredDatesPanel.Name = "_PreferredDatesPanel";
			_PreferredDatesPanel.Size = new Size(238, 238);
			_PreferredDatesPanel.TabIndex = 0;
			// 
			// grdPreferredDates
			// 
			this.grdPreferredDates.AlternatingBackColor = System.Drawing.SystemColors.ControlLight;
			this.grdPreferredDates.DataMember = "";
			this.grdPreferredDates.EnableMultipleSelection = false;
			this.grdPreferredDates.Location = new System.Drawing.Point(3, 0);
			this.grdPreferredDates.Name = "grdPreferredDates";
			this.grdPreferredDates.ParentElement = null;
			this.grdPreferredDates.Size = new System.Drawing.Size(232, 199);
			this.grdPreferredDates.TabIndex = 0;
			this.grdPreferredDates.TabStop = false;
			this.grdPreferredDates.Tag = "grdPreferredDates";
			this.grdPreferredDates.WillNotifyStateChange = true;
			// 
			// btnPreferredDateLkUp
			// 
			this.btnPreferredDateLkUp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
			this.btnPreferredDateLkUp.ForeColor = System.Drawing.Color.Yellow;
			this.btnPreferredDateLkUp.Location = new System.Drawing.Point(215, 205);
			this.btnPreferredDateLkUp.Name = "btnPreferredDateLkUp";
			this.btnPreferredDateLkUp.ParentElement = null;
			this.btnPreferredDateLkUp.Size = new System.Drawing.Size(20, 20);
			this.btnPreferredDateLkUp.TabIndex = 1;
			this.btnPreferredDateLkUp.TabStop = false;
			this.btnPreferredDateLkUp.Tag = "btnLookUp";
			this.btnPreferredDateLkUp.Text = "...";
			this.btnPreferredDateLkUp.UseVisualStyleBackColor = false;
			this.btnPreferredDateLkUp.Click += new System.EventHandler(this.btnPreferredDateLkUp_Click);
			// 
			// grpPostingDateRange
			// 
            this.grpPostingDateRange.AutoSize = true;
            grpPostingDateRange.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.grpPostingDateRange.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			_DateOptionsLayout.SetColumnSpan(grpPostingDateRange, 2);
			this.grpPostingDateRange.Controls.Add(_PostingDateRangePanel);
			this.grpPostingDateRange.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grpPostingDateRange.Location = new System.Drawing.Point(3, 3);
			this.grpPostingDateRange.Name = "grpPostingDateRange";
			this.grpPostingDateRange.Padding = new System.Windows.Forms.Padding(8);
			this.grpPostingDateRange.Size = new System.Drawing.Size(564, 68);
			this.grpPostingDateRange.TabIndex = 0;
			this.grpPostingDateRange.TabStop = false;
			this.grpPostingDateRange.Tag = "grpPostingDateRange";
			this.grpPostingDateRange.Text = "Posting Date Range";

			_PostingDateRangePanel.AutoSize = true;
			_PostingDateRangePanel.Controls.Add(this.ldpDateRangeInitial);
			_PostingDateRangePanel.Controls.Add(this.ldpDateRangeFinal);
			_PostingDateRangePanel.Dock = DockStyle.Fill;
			_PostingDateRangePanel.Location = new Point(8, 21);
			_PostingDateRangePanel.Name = "_PostingDateRangePanel";
			_PostingDateRangePanel.Size = new Size(548, 39);
			_PostingDateRangePanel.TabIndex = 0;
			// 
			// ldpDateRangeInitial
			// 
			this.ldpDateRangeInitial.CompareWith = this.ldpDateRangeFinal;
			this.ldpDateRangeInitial.DatePickerValue = new System.DateTime(2004, 3, 15, 0, 0, 0, 0);
			this.ldpDateRangeInitial.LabelText = "From:";
			this.ldpDateRangeInitial.Location = new System.Drawing.Point(3, 0);
			this.ldpDateRangeInitial.Name = "ldpDateRangeInitial";
			this.ldpDateRangeInitial.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.LessThanOrEqual;
			this.ldpDateRangeInitial.Size = new System.Drawing.Size(90, 36);
			this.ldpDateRangeInitial.TabIndex = 0;
			this.ldpDateRangeInitial.Tag = "ldpDateRangeInitial";
			// 
			// ldpDateRangeFinal
			// 
			this.ldpDateRangeFinal.DatePickerValue = new System.DateTime(2004, 3, 15, 0, 0, 0, 0);
			this.ldpDateRangeFinal.LabelText = "Through:";
			this.ldpDateRangeFinal.Location = new System.Drawing.Point(103, 0);
			this.ldpDateRangeFinal.Name = "ldpDateRangeFinal";
			this.ldpDateRangeFinal.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.GreaterThanOrEqual;
			this.ldpDateRangeFinal.Size = new System.Drawing.Size(90, 36);
			this.ldpDateRangeFinal.TabIndex = 1;
			this.ldpDateRangeFinal.Tag = "ldpDateRangeFinal";

            // 
            // tpgCompanyDeposit
            // 
            this.tpgCompanyDeposit.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tpgCompanyDeposit.Controls.Add(this.grpDepositOptions);
            this.tpgCompanyDeposit.Location = new System.Drawing.Point(4, 46);
            this.tpgCompanyDeposit.Name = "tpgCompanyDeposit";
            this.tpgCompanyDeposit.Size = new System.Drawing.Size(586, 536);
            this.tpgCompanyDeposit.TabIndex = 8;
            this.tpgCompanyDeposit.Tag = "tpgCompanyDeposit";
            this.tpgCompanyDeposit.Text = "DEPOSIT";
            this.tpgCompanyDeposit.Padding = new System.Windows.Forms.Padding(10);
            // 
            // grpDepositOptions
            // 
            this.grpDepositOptions.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpDepositOptions.Controls.Add(depositOptionsFullLayout);
            this.grpDepositOptions.Name = "grpDepositOptions";
            this.grpDepositOptions.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpDepositOptions.AutoSize = true;
            this.grpDepositOptions.TabStop = false;
            this.grpDepositOptions.Tag = "grpDepositOptions";
            this.grpDepositOptions.Text = "Deposit Options";
            this.grpDepositOptions.Padding = new System.Windows.Forms.Padding(5);
            this.grpDepositOptions.Margin = new System.Windows.Forms.Padding(5);

            depositOptionsFullLayout.ColumnCount = 2;
            depositOptionsFullLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
            depositOptionsFullLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
            depositOptionsFullLayout.Dock = DockStyle.Fill;
            depositOptionsFullLayout.AutoSize = true;

            depositOptionsFullLayout.Controls.Add(depositOptionsLeftLayout);
            depositOptionsFullLayout.Controls.Add(depositOptionsRightLayout);

            depositOptionsLeftLayout.Controls.Add(this.chkAutoGenerateDepositNo);
            depositOptionsLeftLayout.Controls.Add(this.lblNextDepNumber);
            depositOptionsLeftLayout.Controls.Add(this.txtNextDepositNo);
            depositOptionsLeftLayout.Controls.Add(this.lblMaxDepositHoldingPerCustomer);
            depositOptionsLeftLayout.Controls.Add(this.txtMaxDepositHoldingPerCustomer);
            depositOptionsLeftLayout.Name = "depositOptionsLeftLayout";
            depositOptionsLeftLayout.Dock = DockStyle.Fill;
            depositOptionsLeftLayout.AutoSize = true;
            depositOptionsLeftLayout.AutoScroll = true;
            depositOptionsLeftLayout.FlowDirection = FlowDirection.TopDown;
            depositOptionsLeftLayout.WrapContents = false;

            depositOptionsRightLayout.Controls.Add(this.chkEnableDepositArrangements);
            depositOptionsRightLayout.Controls.Add(this.lblMaximumInstallments);
            depositOptionsRightLayout.Controls.Add(this.txtMaxInstallments);
            depositOptionsRightLayout.Name = "depositOptionsRightLayout";
            depositOptionsRightLayout.Dock = DockStyle.Fill;
            depositOptionsRightLayout.AutoSize = true;
            depositOptionsRightLayout.AutoScroll = true;
            depositOptionsRightLayout.FlowDirection = FlowDirection.TopDown;
            depositOptionsRightLayout.WrapContents = false;

            // 
            // chkAutoGenerateDepositNo
            // 
            this.chkAutoGenerateDepositNo.AutoSize = true;
            this.chkAutoGenerateDepositNo.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkAutoGenerateDepositNo.Name = "chkAutoGenerateDepositNo";
            this.chkAutoGenerateDepositNo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkAutoGenerateDepositNo.AutoSize = true;
            this.chkAutoGenerateDepositNo.Margin = new System.Windows.Forms.Padding(5);
            this.chkAutoGenerateDepositNo.Tag = "chkAutoGenerateDepositNo";
            this.chkAutoGenerateDepositNo.Text = "Automatically Generate Deposit Numbers";
            this.chkAutoGenerateDepositNo.UseVisualStyleBackColor = true;
            this.chkAutoGenerateDepositNo.CheckedChanged += new System.EventHandler(this.chkAutoGenerateDepositNo_CheckedChanged);
            // 
            // lblNextDepNumber
            // 
            this.lblNextDepNumber.IsLabelFromResource = true;
            this.lblNextDepNumber.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblNextDepNumber.Name = "lblNextDepNumber";
            this.lblNextDepNumber.Margin = new System.Windows.Forms.Padding(5, 5, 5, 0);
            this.lblNextDepNumber.AutoSize = true;
            this.lblNextDepNumber.Tag = "lblNextDepNumber";
            this.lblNextDepNumber.Text = "Next Deposit Number:";
            // 
            // txtNextDepositNo
            // 
            this.txtNextDepositNo.AllowLeadingZero = false;
            this.txtNextDepositNo.AllowNegative = false;
            this.txtNextDepositNo.compareValidation = false;
            this.txtNextDepositNo.ControlToCompare = null;
            this.txtNextDepositNo.Enabled = false;
            this.txtNextDepositNo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtNextDepositNo.AutoSize = true;
            this.txtNextDepositNo.MaximumValue = 999999999L;
            this.txtNextDepositNo.MaxLength = 10;
            this.txtNextDepositNo.MinimumValue = 1L;
            this.txtNextDepositNo.Name = "txtNextDepositNo";
            this.txtNextDepositNo.Margin = new System.Windows.Forms.Padding(5);
            this.txtNextDepositNo.MaximumSize = new System.Drawing.Size(70, 20);
            this.txtNextDepositNo.TextAlign = HorizontalAlignment.Right;
            this.txtNextDepositNo.ValueToCompare = null;
            // 
            // chkEnableDepositArrangements
            // 
            this.chkEnableDepositArrangements.AutoSize = true;
            this.chkEnableDepositArrangements.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkEnableDepositArrangements.Margin = new System.Windows.Forms.Padding(5);
            this.chkEnableDepositArrangements.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkEnableDepositArrangements.Name = "chkEnableDepositArrangements";
            this.chkEnableDepositArrangements.Tag = "chkEnableDepositArrangements";
            this.chkEnableDepositArrangements.Text = "Allow Deposits To Be Paid In Multiple Installments";
            this.chkEnableDepositArrangements.UseVisualStyleBackColor = true;
            this.chkEnableDepositArrangements.CheckedChanged += new System.EventHandler(this.chkEnableDepositArrangements_CheckedChanged);
            // 
            // lblMaximumInstallments
            // 
            this.lblMaximumInstallments.IsLabelFromResource = true;
            this.lblMaximumInstallments.Margin = new System.Windows.Forms.Padding(5, 5, 5, 0);
            this.lblMaximumInstallments.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMaximumInstallments.AutoSize = true;
            this.lblMaximumInstallments.Name = "lblMaximumInstallments";
            this.lblMaximumInstallments.Tag = "lblMaximumInstallments";
            this.lblMaximumInstallments.Text = "Maximum Installments:";
            this.txtMaxInstallments.AutoSize = true;
            this.txtMaxInstallments.Dock = System.Windows.Forms.DockStyle.Fill; 
            this.txtMaxInstallments.Margin = new System.Windows.Forms.Padding(5);
            this.txtMaxInstallments.MaximumSize = new System.Drawing.Size(70, 20);
            this.txtMaxInstallments.AllowLeadingZero = false;
            this.txtMaxInstallments.AllowNegative = false;
            this.txtMaxInstallments.compareValidation = false;
            this.txtMaxInstallments.ControlToCompare = null;
            this.txtMaxInstallments.Enabled = false;
            this.txtMaxInstallments.MaximumValue = 255L;
            this.txtMaxInstallments.MaxLength = 3;
            this.txtMaxInstallments.MinimumValue = 1L;
            this.txtMaxInstallments.Name = "txtMaxInstallments";
            this.txtMaxInstallments.TextAlign = HorizontalAlignment.Right;
            this.txtMaxInstallments.ValueToCompare = null;
            // 
            // lblMaxDepositHoldingPerCustomer
            // 
            this.lblMaxDepositHoldingPerCustomer.IsLabelFromResource = true;
            this.lblMaxDepositHoldingPerCustomer.Name = "lblMaxDepositHoldingPerCustomer";
            this.lblMaxDepositHoldingPerCustomer.Tag = "lblMaxDepositHoldingPerCustomer";
            this.lblMaxDepositHoldingPerCustomer.Text = "Max Deposit Holding Per Customer:";
            this.lblMaxDepositHoldingPerCustomer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMaxDepositHoldingPerCustomer.AutoSize = true;
            this.lblMaxDepositHoldingPerCustomer.Margin = new System.Windows.Forms.Padding(5, 20, 5, 0);
            // 
            // txtMaxDepositHoldingPerCustomer
            // 
            this.txtMaxDepositHoldingPerCustomer.AllowNegative = false;
            this.txtMaxDepositHoldingPerCustomer.MaximumValue = new decimal(1000000000);
            this.txtMaxDepositHoldingPerCustomer.MinimumValue = decimal.Zero;
            this.txtMaxDepositHoldingPerCustomer.Name = "txtMaxDepositHoldingPerCustomer";
            this.txtMaxDepositHoldingPerCustomer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtMaxDepositHoldingPerCustomer.AutoSize = true;
            this.txtMaxDepositHoldingPerCustomer.Margin = new System.Windows.Forms.Padding(5);
            this.txtMaxDepositHoldingPerCustomer.MaximumSize = new System.Drawing.Size(70, 20);

            // 
            // tpgCompanyBackflow
            // 
            this.tpgCompanyBackflow.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tpgCompanyBackflow.Controls.Add(this.grpTestResultRules);
            this.tpgCompanyBackflow.Location = new System.Drawing.Point(4, 46);
            this.tpgCompanyBackflow.Name = "tpgCompanyBackflow";
            this.tpgCompanyBackflow.Size = new System.Drawing.Size(586, 536);
            this.tpgCompanyBackflow.TabIndex = 7;
            this.tpgCompanyBackflow.Tag = "tpgCompanyBackflow";
            this.tpgCompanyBackflow.Text = "BACKFLOW";
            // 
            // grpTestResultRules
            // 
            this.grpTestResultRules.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpTestResultRules.Controls.Add(this.grpCertificateRules);
            this.grpTestResultRules.Controls.Add(this.grpTestKitRules);
            this.grpTestResultRules.Location = new System.Drawing.Point(10, 20);
            this.grpTestResultRules.Name = "grpTestResultRules";
            this.grpTestResultRules.Size = new System.Drawing.Size(564, 169);
            this.grpTestResultRules.TabIndex = 0;
            this.grpTestResultRules.TabStop = false;
            this.grpTestResultRules.Tag = "grpTestResultRules";
            this.grpTestResultRules.Text = "TEST RESULT RULES";
            // 
            // grpCertificateRules
            // 
            this.grpCertificateRules.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
        }
    }
}
