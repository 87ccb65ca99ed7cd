/*
 * A Windows Forms dialog that edits one message template in one of two modes: a text template
 * built from WinForms controls backed by a one-row DataTable, or an email template shown in a
 * hosted view driven by EditEmailTemplateController. PreLoadData fills the retry-duration combo,
 * loads the row or builds an empty one, creates the email controller where needed, then loads
 * merge fields and wires the override checkboxes. IsValidData and Save branch on isEmailTemplate.
 * In email mode both hand off to the controller. Otherwise the code checks the required text and
 * merge-field tokens, then sends a MessageTemplate built from the row to
 * ICompany.CreateMessageTemplate over WCF.
 */
using NORDABEX.UMS.AMS.Client.ViewModels;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Controllers.AMS;
using NORDABEX.UMS.Client.Presentation.Forms;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.AMS;
using NORDABEX.UMS.Client.Views.AMS;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.CheckBox;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.DateTimePicker;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.FWK.UI.Label;
using NORDABEX.UMS.FWK.UI.TextBox;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.SDK.Client.ExternalInterfaces.AMS;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.AMS;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ErrorType = NORDABEX.UMS.Client.Utils.Enumerations.ErrorType;
using ClientExceptionName = NORDABEX.UMS.FWK.UI.ControlEnumerations.ClientExceptionName;

namespace NORDABEX.UMS.Client.Forms.Company
{
	/// <summary>
	/// Edit form whose chkIsEmail checkbox picks which of two overlapping group boxes,
	/// grpIVRMessageTemplate or grpEmailTemplate, is shown and validated.
	/// </summary>
	public class EditMessageTemplate : NordabexBaseEditForm
	{
		private IContainer components = null;
		private NordabexCheckBox chkIncludeLate;

		/// <summary>
		/// Stays 0 in Add mode. In Edit mode it is read from the incoming DataSource row and is
		/// later sent as MessageTemplateID on save.
		/// </summary>
		private int intMessageTemplateID = 0;

		private int intActiveUserIdNo = NORDABEXInit.UserIDNo;

		/// <summary>
		/// Decides the branch in Save, IsValidData and SetMergeFieldContext. It is set from the
		/// row's IsEmail column in Edit mode, and from chkIsEmail in Add mode and on every checkbox
		/// toggle.
		/// </summary>
		private bool isEmailTemplate;

		private DataTable dtbGLCode = new DataTable();

		private NordabexCheckBox chkIsActive;

		private NordabexLblStrTxtGrp ltgMessageTemplateCode;

		private NordabexLblStrTxtGrp ltgMessageTemplateDescription;

		private NordabexLabel NordabexLabel;

		private NordabexLabel lblMandatory;

		private NordabexGroupBox grpMessageTemplate;

		/// <summary>
		/// Row store for the text template. PreLoadData replaces it with the fetched or built
		/// table, and ConvertToMessageTemplateModel reads its first row.
		/// </summary>
		private DataTable dtbMessageTemplate = new DataTable();

		private IntegerTextBox integerTextBox1;

		private NordabexLblStrTxtGrp ltgMessageText;

		private NordabexLabel lblMergeFieldInstruction;

		private ContextMenuStrip cntxAvailableMergeFields;

		private NordabexGroupBox gbMessageTimeOverrides;

		private NordabexDatePicker dtpDailyStartTime;

		private NordabexMandatoryLabel ldpStartTime;

		private NordabexDatePicker dtpDailyEndTime;

		private NordabexMandatoryLabel ldpEndTime;

		private NordabexCheckBox chkIsOverrideTime;

		private NordabexGroupBox gbMessageRetryOverrides;

		private NordabexCheckBox chkIsOverrideRetry;

		private NordabexLblIntTxtGrp ltgMaxRetries;

		private NordabexLblComboGrp lcgMinRetryDuration;

		private NordabexCheckBox chkIsEmail;

		private NordabexGroupBox grpEmailTemplate;

		private NordabexGroupBox grpIVRMessageTemplate;

		private EditEmailTemplateView emailTemplateView;

		/// <summary>
		/// Null until LoadEmailTemplateData runs, which happens in Add mode and for email templates
		/// in Edit mode. In Edit mode for a text template it stays null.
		/// </summary>
		private EditEmailTemplateController emailTemplateController;

		private FormElementHost emailTemplateHost;

		/// <summary>
		/// Every merge field returned by ListMessageTemplateMergeFields. IsValidData strips these
		/// tokens from the text to detect unknown bracketed fields.
		/// </summary>
		private ModelCollection<MessageTemplateMergeField> allMergeFields;

		/// <summary>
		/// Fields offered in the context menu and accepted by OnlyValidMergeFieldsUsed. This is
		/// either a subset taken from linked communication preference templates or the same
		/// collection as allMergeFields.
		/// </summary>
		private ModelCollection<MessageTemplateMergeField> availableMergeFields;

		/// <summary>
		/// Backing list for the minimum retry duration combo. LoadRetryDuration adds one entry per
		/// enum value each time it runs.
		/// </summary>
		private readonly List<MinRetryDurationViewModel> _MinRetryFilterConditions;

		public List<MinRetryDurationViewModel> MinRetryFilterConditions => _MinRetryFilterConditions;

        public EditMessageTemplate()
		{
            InitializeComponent();
            // Maps the framework Cancel button as the form's CancelButton, so pressing Escape
            // triggers it.
            base.CancelButton = (IButtonControl)this.ocgOKCancel.NordabexCancelBtn;

			_MinRetryFilterConditions = new List<MinRetryDurationViewModel>();
        }

        /// <summary>
        /// Also detaches the handlers added to the email view and controller, so those objects no
        /// longer call back into this form. dtbMessageTemplate is disposed only inside the
        /// components check.
        /// </summary>
        protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (this.components != null)
				{
					this.components.Dispose();

					if (this.dtbMessageTemplate != null)
					{
						this.dtbMessageTemplate.Dispose();
					}
				}

				if (emailTemplateView != null)
				{
	                emailTemplateView.MessageContentChanged -= EmailTemplateView_MessageContentChanged;
	            }

	            if (emailTemplateController != null)
	            {
					emailTemplateController.PropertyChanged -= EmailTemplateController_PropertyChanged;
	            }
			}
            
			base.Dispose(disposing);
		}

		/// <summary>
		/// At construction chkIsEmail is unchecked, so the text group starts visible and the email
		/// group hidden. chkIsEmail.Enabled is computed from the FormMode value at this point, and
		/// PreLoadData sets it again for Add mode. The SetChildIndex calls bring the email group to
		/// the front, then chkIsEmail and the OK/Cancel group, because both groups share the same
		/// location and size.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			this.chkIncludeLate = new NordabexCheckBox(this.components);
			this.chkIsActive = new NordabexCheckBox(this.components);
			this.ltgMessageTemplateCode = new NordabexLblStrTxtGrp();
			this.ltgMessageTemplateDescription = new NordabexLblStrTxtGrp();
			this.NordabexLabel = new NordabexLabel(this.components);
			this.lblMandatory = new NordabexLabel(this.components);
			this.grpMessageTemplate = new NordabexGroupBox(this.components);
			this.lblMergeFieldInstruction = new NordabexLabel(this.components);
			this.ltgMessageText = new NordabexLblStrTxtGrp();
			this.cntxAvailableMergeFields = new ContextMenuStrip(this.components);
			this.integerTextBox1 = new IntegerTextBox(this.components);
			this.gbMessageTimeOverrides = new NordabexGroupBox(this.components);
			this.chkIsOverrideTime = new NordabexCheckBox(this.components);
			this.dtpDailyEndTime = new NordabexDatePicker(this.components);
			this.ldpEndTime = new NordabexMandatoryLabel();
			this.ldpStartTime = new NordabexMandatoryLabel();
			this.dtpDailyStartTime = new NordabexDatePicker(this.components);
			this.gbMessageRetryOverrides = new NordabexGroupBox(this.components);
			this.lcgMinRetryDuration = new NordabexLblComboGrp();
			this.ltgMaxRetries = new NordabexLblIntTxtGrp();
			this.chkIsOverrideRetry = new NordabexCheckBox(this.components);
			this.chkIsEmail = new NordabexCheckBox(this.components);
			this.grpEmailTemplate = new NordabexGroupBox(this.components);
			this.grpIVRMessageTemplate = new NordabexGroupBox(this.components);
            this.emailTemplateView = new EditEmailTemplateView();
			this.emailTemplateHost = new FormElementHost();
			((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
			this.grpMessageTemplate.SuspendLayout();
			this.ltgMessageText.SuspendLayout();
			this.gbMessageTimeOverrides.SuspendLayout();
			this.gbMessageRetryOverrides.SuspendLayout();
			this.SuspendLayout();
			// 
			// ocgOKCancel
			// 
			this.ocgOKCancel.CancelBtnVisible = true;
			this.ocgOKCancel.Location = new System.Drawing.Point(351, 359);
			this.ocgOKCancel.TabIndex = 270;
			this.ocgOKCancel.Tag = "ocgOKCancel";
			// 
			// chkIncludeLate
			// 
			this.chkIncludeLate.AutoSize = true;
			this.chkIncludeLate.FlatStyle = FlatStyle.System;
			this.chkIncludeLate.Location = new System.Drawing.Point(10, 20);
			this.chkIncludeLate.Name = "chkIncludeLate";
			this.chkIncludeLate.Size = new System.Drawing.Size(83, 15);
			this.chkIncludeLate.TabIndex = 160;
			this.chkIncludeLate.Tag = "chkIncludeLate";
			this.chkIncludeLate.Text = "Late fees";
			this.chkIncludeLate.UseVisualStyleBackColor = false;
			// 
			// chkIsActive
			// 
			this.chkIsActive.AutoSize = true;
			this.chkIsActive.Checked = true;
			this.chkIsActive.CheckState = CheckState.Checked;
			this.chkIsActive.FlatStyle = FlatStyle.System;
			this.chkIsActive.Location = new System.Drawing.Point(79, 38);
			this.chkIsActive.Name = "chkIsActive";
			this.chkIsActive.Size = new System.Drawing.Size(62, 18);
			this.chkIsActive.TabIndex = 20;
			this.chkIsActive.Tag = "chkIsActive";
			this.chkIsActive.Text = "Active";
			this.chkIsActive.UseVisualStyleBackColor = false;
			this.chkIsActive.Visible = false;
			// 
			// ltgMessageTemplateCode
			// 
			this.ltgMessageTemplateCode.IsMandatory = true;
			this.ltgMessageTemplateCode.LabelText = "Code:";
			this.ltgMessageTemplateCode.Location = new System.Drawing.Point(6, 20);
			this.ltgMessageTemplateCode.Name = "ltgMessageTemplateCode";
			this.ltgMessageTemplateCode.Size = new System.Drawing.Size(67, 36);
			this.ltgMessageTemplateCode.TabIndex = 10;
			this.ltgMessageTemplateCode.Tag = "ltgMessageTemplateCode";
			this.ltgMessageTemplateCode.TextBoxMaxLength = 6;
			this.ltgMessageTemplateCode.TextBoxTabIndex = 1;
			// 
			// ltgMessageTemplateDescription
			// 
			this.ltgMessageTemplateDescription.IsMandatory = true;
			this.ltgMessageTemplateDescription.LabelText = "Description:";
			this.ltgMessageTemplateDescription.Location = new System.Drawing.Point(6, 62);
			this.ltgMessageTemplateDescription.Name = "ltgMessageTemplateDescription";
			this.ltgMessageTemplateDescription.Size = new System.Drawing.Size(283, 36);
			this.ltgMessageTemplateDescription.TabIndex = 30;
			this.ltgMessageTemplateDescription.Tag = "ltgMessageTemplateDescription";
			this.ltgMessageTemplateDescription.TextBoxMaxLength = 50;
			this.ltgMessageTemplateDescription.TextBoxTabIndex = 1;
			// 
			// NordabexLabel
			// 
			this.NordabexLabel.IsLabelFromResource = true;
			this.NordabexLabel.Location = new System.Drawing.Point(0, 0);
			this.NordabexLabel.Name = "NordabexLabel";
			this.NordabexLabel.Size = new System.Drawing.Size(35, 13);
			this.NordabexLabel.TabIndex = 0;
			this.NordabexLabel.Text = "Days:";
			// 
			// lblMandatory
			// 
			this.lblMandatory.IsLabelFromResource = true;
			this.lblMandatory.Location = new System.Drawing.Point(50, 0);
			this.lblMandatory.Name = "lblMandatory";
			this.lblMandatory.Size = new System.Drawing.Size(0, 13);
			this.lblMandatory.TabIndex = 1;
			// 
			// grpMessageTemplate
			// 
			this.grpMessageTemplate.BackgroundImageLayout = ImageLayout.None;
			this.grpMessageTemplate.Controls.Add(this.lblMergeFieldInstruction);
			this.grpMessageTemplate.Controls.Add(this.ltgMessageText);
			this.grpMessageTemplate.Controls.Add(this.ltgMessageTemplateDescription);
			this.grpMessageTemplate.Controls.Add(this.ltgMessageTemplateCode);
			this.grpMessageTemplate.Controls.Add(this.chkIsActive);
			this.grpMessageTemplate.Location = new System.Drawing.Point(10, 10);
			this.grpMessageTemplate.Name = "grpMessageTemplate";
			this.grpMessageTemplate.Size = new System.Drawing.Size(295, 343);
			this.grpMessageTemplate.TabIndex = 1;
			this.grpMessageTemplate.TabStop = false;
			this.grpMessageTemplate.Tag = "grpMessageTemplate";
			this.grpMessageTemplate.Text = "Message Template";
			// 
			// lblMergeFieldInstruction
			// 
			this.lblMergeFieldInstruction.IsLabelFromResource = true;
			this.lblMergeFieldInstruction.Location = new System.Drawing.Point(6, 304);
			this.lblMergeFieldInstruction.Name = "lblMergeFieldInstruction";
			this.lblMergeFieldInstruction.Size = new System.Drawing.Size(151, 13);
			this.lblMergeFieldInstruction.TabIndex = 62;
			this.lblMergeFieldInstruction.Tag = "lblMergeFieldInstruction";
			this.lblMergeFieldInstruction.Text = "Right click to see merge fields.";
			// 
			// ltgMessageText
			// 
			this.ltgMessageText.BlockSpecialCharacters = false;
			this.ltgMessageText.IsMandatory = true;
			this.ltgMessageText.LabelText = "Message Text:";
			this.ltgMessageText.Location = new System.Drawing.Point(6, 104);
			this.ltgMessageText.Name = "ltgMessageText";
			this.ltgMessageText.Size = new System.Drawing.Size(283, 197);
			this.ltgMessageText.TabIndex = 61;
			this.ltgMessageText.TextBoxHeight = 180;
			this.ltgMessageText.TextBoxMaxLength = 4000;
			this.ltgMessageText.TextBoxMultiline = true;
			this.ltgMessageText.TextBoxScrollBar = ScrollBars.Vertical;
			// 
			// cntxAvailableMergeFields
			// 
			this.cntxAvailableMergeFields.Name = "cntxAvailableMergeFields";
			this.cntxAvailableMergeFields.Size = new System.Drawing.Size(61, 4);
			// 
			// integerTextBox1
			// 
			this.integerTextBox1.AllowLeadingZero = false;
			this.integerTextBox1.AllowNegative = true;
			this.integerTextBox1.compareValidation = false;
			this.integerTextBox1.ControlToCompare = null;
			this.integerTextBox1.ForeColor = System.Drawing.SystemColors.WindowText;
			this.integerTextBox1.Location = new System.Drawing.Point(0, 16);
			this.integerTextBox1.MaximumValue = long.MaxValue;
			this.integerTextBox1.MaxLength = 3;
			this.integerTextBox1.MinimumValue = long.MinValue;
			this.integerTextBox1.Name = "integerTextBox1";
			this.integerTextBox1.Size = new System.Drawing.Size(60, 20);
			this.integerTextBox1.TabIndex = 1;
			this.integerTextBox1.Text = "10";
			this.integerTextBox1.TextAlign = HorizontalAlignment.Right;
			this.integerTextBox1.ValueToCompare = null;
			// 
			// gbMessageTimeOverrides
			// 
			this.gbMessageTimeOverrides.BackgroundImageLayout = ImageLayout.None;
			this.gbMessageTimeOverrides.Controls.Add(this.chkIsOverrideTime);
			this.gbMessageTimeOverrides.Controls.Add(this.dtpDailyEndTime);
			this.gbMessageTimeOverrides.Controls.Add(this.ldpEndTime);
			this.gbMessageTimeOverrides.Controls.Add(this.ldpStartTime);
			this.gbMessageTimeOverrides.Controls.Add(this.dtpDailyStartTime);
			this.gbMessageTimeOverrides.Location = new System.Drawing.Point(312, 10);
			this.gbMessageTimeOverrides.Name = "gbMessageTimeOverrides";
			this.gbMessageTimeOverrides.Size = new System.Drawing.Size(194, 98);
			this.gbMessageTimeOverrides.TabIndex = 271;
			this.gbMessageTimeOverrides.TabStop = false;
			this.gbMessageTimeOverrides.Tag = "gbMessageTimeOverrides";
			this.gbMessageTimeOverrides.Text = "Time Override";
			// 
			// chkIsOverrideTime
			// 
			this.chkIsOverrideTime.AutoSize = true;
			this.chkIsOverrideTime.FlatStyle = FlatStyle.System;
			this.chkIsOverrideTime.Location = new System.Drawing.Point(6, 19);
			this.chkIsOverrideTime.Name = "chkIsOverrideTime";
			this.chkIsOverrideTime.Size = new System.Drawing.Size(139, 18);
			this.chkIsOverrideTime.TabIndex = 4;
			this.chkIsOverrideTime.Tag = "chkIsOverrideTime";
			this.chkIsOverrideTime.Text = "Override Time Settings";
			this.chkIsOverrideTime.UseVisualStyleBackColor = false;
			// 
			// dtpDailyEndTime
			// 
			this.dtpDailyEndTime.CustomFormat = "hh:mm tt";
			this.dtpDailyEndTime.Location = new System.Drawing.Point(93, 62);
			this.dtpDailyEndTime.Name = "dtpDailyEndTime";
			this.dtpDailyEndTime.ShowUpDown = true;
			this.dtpDailyEndTime.Size = new System.Drawing.Size(82, 20);
			this.dtpDailyEndTime.TabIndex = 3;
			this.dtpDailyEndTime.Tag = "dtpDailyEndTime";
			// 
			// ldpEndTime
			// 
			this.ldpEndTime.AutoSize = true;
			this.ldpEndTime.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.ldpEndTime.Location = new System.Drawing.Point(93, 43);
			this.ldpEndTime.Name = "ldpEndTime";
			this.ldpEndTime.Size = new System.Drawing.Size(66, 13);
			this.ldpEndTime.TabIndex = 2;
			this.ldpEndTime.TabStop = false;
			this.ldpEndTime.Tag = "ldpEndTime";
			this.ldpEndTime.Text = "End Time:";
			// 
			// ldpStartTime
			// 
			this.ldpStartTime.AutoSize = true;
			this.ldpStartTime.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.ldpStartTime.Location = new System.Drawing.Point(6, 43);
			this.ldpStartTime.Name = "ldpStartTime";
			this.ldpStartTime.Size = new System.Drawing.Size(69, 13);
			this.ldpStartTime.TabIndex = 1;
			this.ldpStartTime.TabStop = false;
			this.ldpStartTime.Tag = "ldpStartTime";
			this.ldpStartTime.Text = "Start Time:";
			// 
			// dtpDailyStartTime
			// 
			this.dtpDailyStartTime.CustomFormat = "hh:mm tt";
			this.dtpDailyStartTime.Location = new System.Drawing.Point(6, 62);
			this.dtpDailyStartTime.Name = "dtpDailyStartTime";
			this.dtpDailyStartTime.ShowUpDown = true;
			this.dtpDailyStartTime.Size = new System.Drawing.Size(81, 20);
			this.dtpDailyStartTime.TabIndex = 0;
			this.dtpDailyStartTime.Tag = "dtpDailyStartTime";
			this.dtpDailyStartTime.Value = new DateTime(2015, 1, 6, 0, 0, 0, 0);
			// 
			// gbMessageRetryOverrides
			// 
			this.gbMessageRetryOverrides.BackgroundImageLayout = ImageLayout.None;
			this.gbMessageRetryOverrides.Controls.Add(this.lcgMinRetryDuration);
			this.gbMessageRetryOverrides.Controls.Add(this.ltgMaxRetries);
			this.gbMessageRetryOverrides.Controls.Add(this.chkIsOverrideRetry);
			this.gbMessageRetryOverrides.Location = new System.Drawing.Point(312, 114);
			this.gbMessageRetryOverrides.Name = "gbMessageRetryOverrides";
			this.gbMessageRetryOverrides.Size = new System.Drawing.Size(194, 239);
			this.gbMessageRetryOverrides.TabIndex = 272;
			this.gbMessageRetryOverrides.TabStop = false;
			this.gbMessageRetryOverrides.Text = "Retry Overrides";
			// 
			// lcgMinRetryDuration
			// 
			this.lcgMinRetryDuration.AddBlankRow = false;
			this.lcgMinRetryDuration.ComboBoxCausesValidation = true;
			this.lcgMinRetryDuration.ComboBoxDataSource = null;
			this.lcgMinRetryDuration.ComboBoxDescriptionMember = "";
			this.lcgMinRetryDuration.ComboBoxDisplayMember = "";
			this.lcgMinRetryDuration.ComboBoxEnabled = false;
			this.lcgMinRetryDuration.ComboBoxItemHeight = 13;
			this.lcgMinRetryDuration.ComboBoxMaxDropDownItems = 8;
			this.lcgMinRetryDuration.ComboBoxMaxLength = 0;
			this.lcgMinRetryDuration.ComboBoxSelectedIndex = -1;
			this.lcgMinRetryDuration.ComboBoxSelectedItem = null;
			this.lcgMinRetryDuration.ComboBoxSelectedText = "";
			this.lcgMinRetryDuration.ComboBoxSelectedValue = null;
			this.lcgMinRetryDuration.ComboBoxShowDescription = false;
			this.lcgMinRetryDuration.ComboBoxSorted = false;
			this.lcgMinRetryDuration.ComboBoxTabIndex = 2;
			this.lcgMinRetryDuration.ComboBoxText = "";
			this.lcgMinRetryDuration.ComboBoxValueMember = "";
			this.lcgMinRetryDuration.ComboBoxWidth = 171;
			this.lcgMinRetryDuration.IsMandatory = true;
			this.lcgMinRetryDuration.IsRequired = false;
			this.lcgMinRetryDuration.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.TopLeft;
			this.lcgMinRetryDuration.LabelTabIndex = 0;
			this.lcgMinRetryDuration.LabelText = "Minimum retry duration";
			this.lcgMinRetryDuration.LabelWidth = 112;
			this.lcgMinRetryDuration.Location = new System.Drawing.Point(6, 83);
			this.lcgMinRetryDuration.Name = "lcgMinRetryDuration";
			this.lcgMinRetryDuration.SelectedValue = null;
			this.lcgMinRetryDuration.Size = new System.Drawing.Size(172, 42);
			this.lcgMinRetryDuration.TabIndex = 2;
			this.lcgMinRetryDuration.TabStop = false;
			this.lcgMinRetryDuration.Tag = "lcgMinimumRetryDuration";
			this.lcgMinRetryDuration.ViewEnabled = false;
			// 
			// ltgMaxRetries
			// 
			this.ltgMaxRetries.AllowLeadingZero = false;
			this.ltgMaxRetries.AllowNegative = false;
			this.ltgMaxRetries.compareValidation = false;
			this.ltgMaxRetries.ControlToCompare = null;
			this.ltgMaxRetries.IsMandatory = true;
			this.ltgMaxRetries.IsRequired = false;
			this.ltgMaxRetries.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp.LabelAlignment.TopLeft;
			this.ltgMaxRetries.LabelTabIndex = 0;
			this.ltgMaxRetries.LabelText = "Maximum retries";
			this.ltgMaxRetries.LabelWidth = 82;
			this.ltgMaxRetries.Location = new System.Drawing.Point(6, 41);
			this.ltgMaxRetries.MaximumValue = 255;
			this.ltgMaxRetries.MinimumValue = 0;
			this.ltgMaxRetries.Name = "ltgMaxRetries";
			this.ltgMaxRetries.Size = new System.Drawing.Size(172, 36);
			this.ltgMaxRetries.TabIndex = 1;
			this.ltgMaxRetries.TabStop = false;
			this.ltgMaxRetries.Tag = "ltgMaximumRetries";
			this.ltgMaxRetries.TextBoxBackColor = System.Drawing.SystemColors.Control;
			this.ltgMaxRetries.TextBoxCausesValidation = true;
			this.ltgMaxRetries.TextBoxCharacterCasing = CharacterCasing.Normal;
			this.ltgMaxRetries.TextBoxEnabled = false;
			this.ltgMaxRetries.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
			this.ltgMaxRetries.TextBoxHeight = 20;
			this.ltgMaxRetries.TextBoxMaxLength = 32767;
			this.ltgMaxRetries.TextBoxMultiline = false;
			this.ltgMaxRetries.TextBoxPasswordChar = '\0';
			this.ltgMaxRetries.TextBoxReadOnly = false;
			this.ltgMaxRetries.TextBoxTabIndex = 2;
			this.ltgMaxRetries.TextBoxText = "";
			this.ltgMaxRetries.TextBoxTextAlign = HorizontalAlignment.Right;
			this.ltgMaxRetries.TextBoxWidth = 171;
			this.ltgMaxRetries.ValueToCompare = null;
			this.ltgMaxRetries.ViewEnabled = false;
			// 
			// chkIsOverrideRetry
			// 
			this.chkIsOverrideRetry.AutoSize = true;
			this.chkIsOverrideRetry.FlatStyle = FlatStyle.System;
			this.chkIsOverrideRetry.Location = new System.Drawing.Point(7, 17);
			this.chkIsOverrideRetry.Name = "chkIsOverrideRetry";
			this.chkIsOverrideRetry.Size = new System.Drawing.Size(141, 18);
			this.chkIsOverrideRetry.TabIndex = 0;
			this.chkIsOverrideRetry.Tag = "chkIsOverrideRetry";
			this.chkIsOverrideRetry.Text = "Override Retry Settings";
			this.chkIsOverrideRetry.UseVisualStyleBackColor = false;
			// 
			// grpIVRMessageTemplate
			// 
			this.grpIVRMessageTemplate.BackgroundImageLayout = ImageLayout.None;
			this.grpIVRMessageTemplate.Controls.Add(this.grpMessageTemplate);
			this.grpIVRMessageTemplate.Controls.Add(this.gbMessageRetryOverrides);
			this.grpIVRMessageTemplate.Controls.Add(this.gbMessageTimeOverrides);
			this.grpIVRMessageTemplate.Location = new System.Drawing.Point(10, 30);
			this.grpIVRMessageTemplate.Name = "grpTextMessageTemplate";
			this.grpIVRMessageTemplate.Size = new System.Drawing.Size(515, 360);
			this.grpIVRMessageTemplate.TabIndex = 1;
			this.grpIVRMessageTemplate.TabStop = false;
			this.grpIVRMessageTemplate.Tag = "grpTextMessageTemplate";

			this.grpIVRMessageTemplate.Visible = !chkIsEmail.Checked;

            // 
            // chkIsEmail
            // 
            this.chkIsEmail.AutoSize = true;
			this.chkIsEmail.FlatStyle = FlatStyle.System;
			this.chkIsEmail.Location = new System.Drawing.Point(20, 10);
			this.chkIsEmail.Name = "chkIsEmail";
			this.chkIsEmail.Size = new System.Drawing.Size(141, 18);
			this.chkIsEmail.TabIndex = 0;
			this.chkIsEmail.Tag = "chkIsEmail";
			this.chkIsEmail.Text = "Email Template";
			this.chkIsEmail.UseVisualStyleBackColor = false;
            this.chkIsEmail.CheckedChanged += OnCheckChangedIsEmail;
			this.chkIsEmail.Enabled = FormMode == FormModes.Add;

            //
            // emailTemplateHost
            //
            emailTemplateHost.BackColorTransparent = true;
            emailTemplateHost.Dock = DockStyle.Fill;
            emailTemplateHost.Location = new System.Drawing.Point(10, 30);
            emailTemplateHost.Name = "emailTemplateHost";
            emailTemplateHost.Size = new System.Drawing.Size(515, 360);
            emailTemplateHost.TabStop = false;
            emailTemplateHost.Text = "emailTemplateHost";
            emailTemplateHost.Child = emailTemplateView;
            //
            // grpEmailTemplate
            //            
            grpEmailTemplate.BackgroundImageLayout = ImageLayout.None;
            grpEmailTemplate.Controls.Add(this.emailTemplateHost);
            grpEmailTemplate.Location = new System.Drawing.Point(10, 30);
            grpEmailTemplate.Name = "grpEmailTemplate";
            grpEmailTemplate.Size = new System.Drawing.Size(515, 360);
            grpEmailTemplate.TabIndex = 1;
            grpEmailTemplate.TabStop = false;
            grpEmailTemplate.Tag = "grpEmailTemplate";
            grpEmailTemplate.Visible = chkIsEmail.Checked;

            emailTemplateView.MessageContentChanged += EmailTemplateView_MessageContentChanged;
            //
            // EditMessageTemplate
            //
            AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            ClientSize = new System.Drawing.Size(530, 430);
            this.Controls.Add(grpEmailTemplate);
            this.Controls.Add(grpIVRMessageTemplate);
            this.Controls.Add(this.chkIsEmail);
            this.Name = "EditMessageTemplate";
            Tag = "EditMessageTemplate";
            base.Text = "Edit Message Template";
            Controls.SetChildIndex(this.grpIVRMessageTemplate, 0);
            Controls.SetChildIndex(this.ocgOKCancel, 0);
            Controls.SetChildIndex(this.chkIsEmail, 0);
            Controls.SetChildIndex(this.grpEmailTemplate, 0);

            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
			this.grpMessageTemplate.ResumeLayout(false);
			this.grpMessageTemplate.PerformLayout();
			this.ltgMessageText.ResumeLayout(false);
			this.ltgMessageText.PerformLayout();
			this.gbMessageTimeOverrides.ResumeLayout(false);
			this.gbMessageTimeOverrides.PerformLayout();
			this.gbMessageRetryOverrides.ResumeLayout(false);
			this.gbMessageRetryOverrides.PerformLayout();
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Keeps isEmailTemplate, the email group and the controller's view model in step with the
		/// checkbox. The null-conditional call covers a toggle made before any controller exists.
		/// </summary>
		private void OnCheckChangedIsEmail(object sender, EventArgs e)
		{
			isEmailTemplate = chkIsEmail.Checked;
			grpEmailTemplate.Visible = chkIsEmail.Checked;
			grpEmailTemplate.Enabled = chkIsEmail.Checked;

			emailTemplateController?.ToggleViewModelIsEmail(chkIsEmail.Checked);

			ToggleIVRMessageTemplateForm();
		}

		/// <summary>
		/// In email mode every text-template control is disabled and made optional. In text mode
		/// each control's state follows its override checkbox.
		/// </summary>
		private void ToggleIVRMessageTemplateForm()
		{
			grpIVRMessageTemplate.Enabled = !isEmailTemplate;
			grpIVRMessageTemplate.Visible = !isEmailTemplate;

            ltgMessageTemplateCode.EnableControl(!isEmailTemplate);
            ltgMessageTemplateDescription.EnableControl(!isEmailTemplate);
            ltgMessageText.EnableControl(!isEmailTemplate);
            lcgMinRetryDuration.EnableControl(!isEmailTemplate);
            ltgMaxRetries.EnableControl(!isEmailTemplate);
            ldpStartTime.EnableControl(!isEmailTemplate && chkIsOverrideTime.Checked);
            ldpEndTime.EnableControl(!isEmailTemplate && chkIsOverrideTime.Checked);
            // These calls repeat the ones above for the same two controls and run later, so they
            // decide the result: for example, not email with retry override unchecked leaves both
            // disabled and not mandatory.
            lcgMinRetryDuration.EnableControl(!isEmailTemplate && chkIsOverrideRetry.Checked);
            ltgMaxRetries.EnableControl(!isEmailTemplate && chkIsOverrideRetry.Checked);
            

            ltgMessageTemplateCode.IsMandatory = !isEmailTemplate;
            ltgMessageTemplateDescription.IsMandatory = !isEmailTemplate;
            ltgMessageText.IsMandatory = !isEmailTemplate;
            lcgMinRetryDuration.IsMandatory = !isEmailTemplate;
            ltgMaxRetries.IsMandatory = !isEmailTemplate;
            ldpStartTime.IsMandatory = !isEmailTemplate && chkIsOverrideTime.Checked;
            ldpEndTime.IsMandatory = !isEmailTemplate && chkIsOverrideTime.Checked;
            lcgMinRetryDuration.IsMandatory = !isEmailTemplate && chkIsOverrideRetry.Checked;
            ltgMaxRetries.IsMandatory = !isEmailTemplate && chkIsOverrideRetry.Checked;
        }

		/// <summary>
		/// Runs before the form shows its data. The retry combo is filled first so its data source
		/// exists before SetDataBindings. Edit mode needs a DataTable DataSource with at least one
		/// row. If the row is missing or a column cast fails, the generic catch shows the error and
		/// returns false.
		/// </summary>
		public override bool PreLoadData()
		{
			this.DisplayTextInUpperCase();
			try
			{
                LoadRetryDuration();
                if (FormMode == FormModes.Edit)
                {
					intMessageTemplateID = Convert.ToInt32(((DataTable)DataSource).Rows[0]["MessageTemplateID"]);
					isEmailTemplate = Convert.ToBoolean(((DataTable)DataSource).Rows[0]["IsEmail"]);

                    if (isEmailTemplate)
                    {
						LoadEmailTemplateData();
                    }
                    else 
                    {
                        // Fetches the full text template row and replaces the DataSource, so
                        // bindings use the fetched columns and not the list row passed in.
                        dtbMessageTemplate = WcfFactoryController.Invoke<ICompany, DataTable>(objCompany =>
                            objCompany.FetchMessageTemplate(intMessageTemplateID));

                        DataSource = dtbMessageTemplate;
                        dtbMessageTemplate.TableName = "tblMessageTemplate";

                        // Null schedule and retry columns get default values so bound controls
                        // have values. For example, a null DailyEndTime becomes today at 23:59, a
                        // null MaxRetries becomes 2 and a null MinRetryDuration becomes 0.
                        if (dtbMessageTemplate.Rows[0]["DailyStartTime"] == DBNull.Value)
                        {
                            dtbMessageTemplate.Rows[0]["DailyStartTime"] = DateTime.Today;
                        }

                        if (dtbMessageTemplate.Rows[0]["DailyEndTime"] == DBNull.Value)
                        {
                            dtbMessageTemplate.Rows[0]["DailyEndTime"] = DateTime.Today.Add(new TimeSpan(23, 59, 0));
                        }

                        if (dtbMessageTemplate.Rows[0]["MaxRetries"] == DBNull.Value)
                        {
                            dtbMessageTemplate.Rows[0]["MaxRetries"] = 2;
                        }

                        if (dtbMessageTemplate.Rows[0]["MinRetryDuration"] == DBNull.Value)
                        {
                            dtbMessageTemplate.Rows[0]["MinRetryDuration"] = 0;
                        }
                    }

					SetDataBindings();
				}
				else
				{
					// Any mode other than Edit is treated as Add from here on.
					FormMode = FormModes.Add;

					// The email controller is created with a null template ID in Add mode, so the
					// user can switch to email before saving.
					LoadEmailTemplateData();

					dtbMessageTemplate = this.BuildDataSource(dtbMessageTemplate);
					chkIsEmail.Enabled = FormMode == FormModes.Add;
					isEmailTemplate = chkIsEmail.Checked;

                    // Adds the Mode column only when BuildDataSource did not supply it, then marks
                    // the single row as an Add.
                    if (!dtbMessageTemplate.Columns.Contains("Mode"))
                    {
                        dtbMessageTemplate.Columns.Add(new DataColumn("Mode", typeof(Int32)));
                    }
					dtbMessageTemplate.Rows[0]["Mode"] = (int)FormModes.Add;
					dtbMessageTemplate.TableName = "tblMessageTemplate";
					DataSource = dtbMessageTemplate;
				}
				// Must run after isEmailTemplate and intMessageTemplateID are set, because both
				// decide which merge fields are offered.
				this.SetMergeFieldContext();
                this.SetupOverrideState();
                // Time override toggles enable both date pickers and make their labels mandatory.
                // The type pattern returns early if the sender is not a NordabexCheckBox.
                chkIsOverrideTime.CheckedChanged += (s, e) =>
                {
                    if (!(s is NordabexCheckBox chk))
                    {
                        return;
                    }

                    ldpStartTime.IsMandatory = chk.Checked;
                    ldpEndTime.IsMandatory = chk.Checked;

                    dtpDailyStartTime.Enabled = chk.Checked;
                    dtpDailyEndTime.Enabled = chk.Checked;
                };

                // Retry override toggles enable the max retries and minimum duration controls and
                // mark them both mandatory and required.
                chkIsOverrideRetry.CheckedChanged += (s, e) =>
                {
                    if (!(s is NordabexCheckBox chk))
                    {
                        return;
                    }

                    lcgMinRetryDuration.EnableControl(chk.Checked);
                    ltgMaxRetries.EnableControl(chk.Checked);
                    
                    lcgMinRetryDuration.IsMandatory = chk.Checked;
                    lcgMinRetryDuration.IsRequired = chk.Checked;
                    ltgMaxRetries.IsMandatory = chk.Checked;
                    ltgMaxRetries.IsRequired = chk.Checked;
                };

                // Attaching the menu here lets a right click in the message text show the merge
                // fields loaded by SetMergeFieldContext.
                this.ltgMessageText.NordabexTextBox.ContextMenuStrip = this.cntxAvailableMergeFields;

				return true;
			}
			catch (FacadeException exception)
			{
                // Facade errors show their own message, while other exceptions go through
                // CustomMessage. Both return false so the caller sees that loading failed.
                MessageBox.Show(this, exception.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return false;
			}
			catch (Exception innerException)
			{
                MessageBox.Show(this, CustomMessage.Get(innerException, ErrorType.Error), Text, MessageBoxButtons.OK,
                    MessageBoxIcon.Hand);

				return false;
			}
		}

		/// <summary>
		/// DataContext is set before Initialize. PropertyChanged is subscribed only after
		/// Initialize, so changes made while the controller initializes do not call
		/// NotifyStateChange.
		/// </summary>
		private void LoadEmailTemplateData()
		{
            int? messageTemplateId = FormMode == FormModes.Edit ?
                    intMessageTemplateID : (int?)null;

            emailTemplateController = new EditEmailTemplateController(
                emailTemplateView, new UmsMessageService(this), new UmsErrorService(), messageTemplateId);

            emailTemplateView.DataContext = emailTemplateController;

            emailTemplateController.Initialize();
            emailTemplateController.PropertyChanged += EmailTemplateController_PropertyChanged;
        }

        /// <summary>
        /// Edits in the hosted email view report to the form through NotifyStateChange, just as
        /// merge-field insertion does for the text editor.
        /// </summary>
        private void EmailTemplateView_MessageContentChanged(object sender, EventArgs e)
        {
            NotifyStateChange();
        }

        private void EmailTemplateController_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
           NotifyStateChange();
        }

        /// <summary>
        /// Sets the starting enabled and mandatory state from the checkbox values once data is
        /// loaded. After that the CheckedChanged handlers added in PreLoadData keep it current.
        /// </summary>
        private void SetupOverrideState()
        {
            var isOverrideTimeChecked = chkIsOverrideTime.Checked;
            var isOverrideRetryChecked = chkIsOverrideRetry.Checked;

            this.dtpDailyStartTime.Enabled = isOverrideTimeChecked;
            this.dtpDailyEndTime.Enabled = isOverrideTimeChecked;
            this.ldpStartTime.IsMandatory = isOverrideTimeChecked;
            this.ldpEndTime.IsMandatory = isOverrideTimeChecked;

            this.ltgMaxRetries.EnableControl(isOverrideRetryChecked);
            this.lcgMinRetryDuration.EnableControl(isOverrideRetryChecked);
            this.ltgMaxRetries.IsRequired = isOverrideRetryChecked;
            this.ltgMaxRetries.IsMandatory = isOverrideRetryChecked;
            this.lcgMinRetryDuration.IsRequired = isOverrideRetryChecked;
            this.lcgMinRetryDuration.IsMandatory = isOverrideRetryChecked;
        }

        /// <summary>
        /// Builds one view model per MinimumRetryDuration value, with its integer value and its
        /// name. The combo binds MinRetryDurationName as display text and MinRetryDurationValue as
        /// value.
        /// </summary>
        private void LoadRetryDuration()
        {
            var enumValues = Enum.GetValues(typeof(MinimumRetryDuration))
                .Cast<MinimumRetryDuration>().ToArray();

            for (var index = 0; index < enumValues.Length; index++)
            {
                var vm = new MinRetryDurationViewModel(new MinRetryDuration
                {
                    MinRetryDurationValue = Convert.ToInt32(enumValues[index]),
                    MinRetryDurationName = enumValues[index].ToString()
                });

                _MinRetryFilterConditions.Add(vm);
            }

            // The data source is assigned only once. Later calls still add entries to the list but
            // do not rebind the combo.
            if (this.lcgMinRetryDuration.NordabexCombo.DataSource == null)
            {
                this.lcgMinRetryDuration.NordabexCombo.DataSource = MinRetryFilterConditions;
                this.lcgMinRetryDuration.NordabexCombo.DisplayMember = "MinRetryDurationName";
                this.lcgMinRetryDuration.NordabexCombo.ValueMember = "MinRetryDurationValue";
            }
        }

        /// <summary>
        /// Email templates are saved by the controller. Text templates go to CreateMessageTemplate
        /// in both Add and Edit mode, and intMessageTemplateID tells them apart: 0 for Add, the
        /// loaded ID for Edit.
        /// </summary>
        protected override bool Save()
		{
			try
			{
				if (isEmailTemplate)
				{
                    return emailTemplateController.Save();
				}
				
                var emailTemplate = ConvertToMessageTemplateModel(this.dtbMessageTemplate);

                WcfFactoryController.Invoke<ICompany>(proxy => { proxy.CreateMessageTemplate(emailTemplate); });

				return true;
			}
			catch (FacadeException exception)
			{
				// Facade errors are formatted with the error provider and the form passed in,
				// while other exceptions use the generic error format.
				MessageBox.Show(this, CustomMessage.Get(exception, this.eprValidate, this), Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return false;
			}
			catch (Exception innerException)
			{
				MessageBox.Show(this, CustomMessage.Get(innerException, ErrorType.Error), Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return false;
			}
		}

		/// <summary>
		/// Reads only the first row. MinRetryDuration comes from the combo selection and is null
		/// when nothing is selected. IsEmail is always false, because email templates never reach
		/// this path.
		/// </summary>
		private MessageTemplate ConvertToMessageTemplateModel(DataTable table)
		{
			var emailTemplate = table.Rows[0];

            if (!dtbMessageTemplate.Columns.Contains("Mode"))
            {
                dtbMessageTemplate.Columns.Add(new DataColumn("Mode", typeof(Int32)));
            }

            var tempMessageTemplate = new MessageTemplate
			{
				UserAltered = NORDABEXInit.UserIDNo,
				CompanyID = NORDABEXInit.CompanyID,
				DateAltered = DateTime.Now,
				MessageTemplateID = intMessageTemplateID,
				Code = emailTemplate.GetValue<string>("MessageTemplateCode"),
				Description = emailTemplate.GetValue<string>("MessageTemplateDescription"),
				Text = emailTemplate.GetValue<string>("MessageText"),
				IsOverrideRetry = chkIsOverrideRetry.Checked,
				MaxRetries = emailTemplate.GetValue<int>("MaxRetries"),
				MinRetryDuration = (int?) lcgMinRetryDuration.SelectedValue,
				IsOverrideTime = chkIsOverrideTime.Checked,
                RowVersion = emailTemplate.GetValue<byte[]>("Version_No"),
                IsEmail = false
            };

			// Daily times are copied only when the time override is checked and the column exists.
			// Otherwise they keep the model's default.
			if (chkIsOverrideTime.Checked)
			{
                if (dtbMessageTemplate.Columns.Contains("DailyStartTime"))
                {
                    tempMessageTemplate.DailyStartTime =
                        emailTemplate.GetValue<DateTime>("DailyStartTime");
                }

                if (dtbMessageTemplate.Columns.Contains("DailyEndTime"))
                {
                    tempMessageTemplate.DailyEndTime =
                        emailTemplate.GetValue<DateTime>("DailyEndTime");
                }
			}

            return tempMessageTemplate;
		}

		/// <summary>
		/// Checks do not return early, so every empty required field gets its own error in a single
		/// pass.
		/// </summary>
		public override bool IsValidData()
		{
			try
			{
                if(isEmailTemplate)
                {
					return !emailTemplateController.ViewModel.HasErrors;
                }

				var retVal = true;

				//check if all mandatory fields are filled
				if (this.ltgMessageTemplateCode.TextBoxText.Trim() == string.Empty)
				{
                    SetError(this.ltgMessageTemplateCode, "Code is required");
                    retVal = false;
				}

				if (this.ltgMessageTemplateDescription.TextBoxText.Trim() == string.Empty)
				{
                    SetError(this.ltgMessageTemplateDescription, "Description is required");
                    retVal = false;
				}

				if (this.ltgMessageText.TextBoxText.Trim() == string.Empty)
				{
                    SetError(this.ltgMessageText, "Message Text is required");
                    retVal = false;
				}

				// Removes each recognised token from a copy of the text. Any '[' or ']' left over
				// means an unknown or malformed field. For example, "Hi [[Name]]" with a
				// non-conditional Name becomes "Hi " and passes.
				var finalMessageTemplate = this.ltgMessageText.TextBoxText.Trim();

                allMergeFields.Do(x =>
				{
					if (x.IsConditional)
					{
                        // For a conditional field, the pieces between [[ and ]] that start with
                        // the column name are removed only when they contain '|'. So a piece like
                        // "Late|text" is stripped, but "[[Late]]" on its own stays and fails the
                        // bracket check.
                        foreach (var t in finalMessageTemplate.Split(new[] { "[[", "]]" }, StringSplitOptions.RemoveEmptyEntries).Where(t => t.StartsWith(x.ColumnName)))
						{
							var mergeFields = t.Split('|');

                            finalMessageTemplate = mergeFields.Count() > 1
								? finalMessageTemplate.Replace($"[[{t}]]", string.Empty)
								: finalMessageTemplate;
						}
					}
					else
					{
                        finalMessageTemplate = finalMessageTemplate.Replace($"[[{x.ColumnName}]]", string.Empty);
					}
				});

                if (finalMessageTemplate.Contains('[') || finalMessageTemplate.Contains(']'))
				{
                    SetError(this.ltgMessageText, "Message Text has invalid merge fields");
                    retVal = false;
				}

                // A second check against the narrower available set rejects fields that exist but
                // are not offered for this template.
                if (!MergeFieldHelper.OnlyValidMergeFieldsUsed(this.ltgMessageText.TextBoxText.Trim(), availableMergeFields))
                {
                    SetError(this.ltgMessageText, ResourceHolder.GetMessage(ClientExceptionName.NotificationMessageTemplatePlaceholderIllegal));
                    retVal = false;
                }
				return retVal;
				
			}
			catch (Exception exception)
			{
                MessageBox.Show(this, CustomMessage.Get(exception), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return false;
			}
		}

		private void DisplayTextInUpperCase()
		{
			// Forces upper case only on the Code box, and only when the client setting is on.
			if (NORDABEXInit.IsTextUpperCase)
			{
				this.ltgMessageTemplateCode.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
			}
		}

		/// <summary>
		/// For a saved text template, the menu is narrowed to fields used by its linked
		/// communication preference templates. It falls back to all fields for email templates, new
		/// templates, or when that list comes back empty. Alias fields are never shown in the menu.
		/// </summary>
		private void SetMergeFieldContext()
		{
            this.allMergeFields = WcfFactoryController.Invoke<ICommonUtils, ModelCollection<MessageTemplateMergeField>>(
                proxy => proxy.ListMessageTemplateMergeFields());

            if (!isEmailTemplate && intMessageTemplateID > 0)
            {
                var communicationPreferenceMessageTemplates =
                    WcfFactoryController.Invoke<ICommonUtils, ModelCollection<CommunicationPreferenceMessageTemplate>>(
                    proxy => proxy.ListCommunicationPreferenceMessageTemplates(NORDABEXInit.CompanyID, null, true, intMessageTemplateID));

                this.availableMergeFields = MergeFieldHelper
                    .CollectMessageTemplateMergeFields(communicationPreferenceMessageTemplates).ToModelCollection();
            }

            if (isEmailTemplate || availableMergeFields?.Any() != true)
            {
                this.availableMergeFields = this.allMergeFields;
            }
            
            if (this.availableMergeFields?.Any() == true)
			{
				var cmiMergeFieldItems = this.availableMergeFields.Where(m => !MergeFieldHelper.MergeFieldIsAlias(m))
					.Select(m => new ToolStripMenuItem
					{
						Text = m.FieldName,
						Tag = m.ColumnName
					})
					.ToArray();

				this.cntxAvailableMergeFields.Items.AddRange(cmiMergeFieldItems);
				// The click handler is attached only when there are items to click.
				this.cntxAvailableMergeFields.ItemClicked += this.cntxAvailableMergeFields_ItemClicked;
			}
		}

		/// <summary>
		/// Inserts "[[Tag]]" at the caret. For example, with "Dear ," and the caret at 5, choosing
		/// Name gives "Dear [[Name]],". Setting Text resets the selection, so the caret is put back
		/// at 5 + 8 = 13, just after the token.
		/// </summary>
		private void cntxAvailableMergeFields_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			if (e?.ClickedItem != null)
			{
				var selectionStart = this.ltgMessageText.NordabexTextBox.SelectionStart;
				var insertedText = $"[[{e.ClickedItem.Tag}]]";
				this.ltgMessageText.NordabexTextBox.Text = this.ltgMessageText.NordabexTextBox.Text.Insert(selectionStart, insertedText);
				this.ltgMessageText.NordabexTextBox.Focus();
				this.ltgMessageText.NordabexTextBox.Select(selectionStart + insertedText.Length, 0);
                NotifyStateChange();
			}
		}
    }
}
