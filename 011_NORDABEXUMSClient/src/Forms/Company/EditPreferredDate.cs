/*
 * A dialog for creating or editing one preferred-date record, kept as a single row in a table
 * named tblPreferredDate. PreLoadData fills the terms combo and then either fetches the existing
 * row or builds a new row with defaults, and binds the controls to it. The selected term decides
 * which of the Days, Grace Days and radio-button controls are shown. The grace-day radio pair
 * writes its choice back into that row. IsValidData checks the weekday boxes, and Save stamps
 * audit columns on the row and sends it as XML to the company service's create or edit call.
 */
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Forms.Company
{
    /// <summary>
    /// Relies on the base edit form for FormMode (2 is edit, anything else becomes create mode 1),
    /// DataSource, SetDataBindings, GetXML, SetError and the OK/Cancel group, so PreLoadData must
    /// run before Save.
    /// </summary>
    public class EditPreferredDate : NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseEditForm
    {
        private IContainer components = null;

        /// <summary>
        /// Captured once when the form is constructed, so a later change to the logged-in user is
        /// not reflected in this field.
        /// </summary>
        private int intActiveUserIdNo = NORDABEXInit.UserIDNo;

        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkIncludeLate;

        private DataTable dtbPDT;

        private DataTable dtbGLCode = new DataTable();

        private DataTable dtbPreferredDate = new DataTable();

        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpValidDays;

        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkIsTuesdayValid;

        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkIsWednesdayValid;

        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkIsThursdayValid;

        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkIsFridayValid;

        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkIsSaturdayValid;

        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkIsSundayValid;

        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkIsMondayValid;

        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkIsActive;

        /// <summary>
        /// Stays 0 for a new record; only the edit path in PreLoadData sets it from the incoming
        /// row.
        /// </summary>
        private int intPreferredDateID;

        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgPreferredDateCode;

        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgPreferredDateDescription;

        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp ltgDay;

        private NORDABEX.UMS.FWK.UI.TextBox.IntegerTextBox NordabexTextBox;

        private NORDABEX.UMS.FWK.UI.Label.NordabexLabel NordabexLabel;

        private NORDABEX.UMS.FWK.UI.Label.NordabexLabel lblMandatory;

        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpPreferredDate;

        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp ltgGraceDays;

        private NORDABEX.UMS.FWK.UI.TextBox.IntegerTextBox integerTextBox1;

        private NORDABEX.UMS.FWK.UI.Label.NordabexLabel nordabexLabel1;

        private NORDABEX.UMS.FWK.UI.RadioButton.NordabexRadioButton rbtIsDaysLessThanGraceDays;

        private NORDABEX.UMS.FWK.UI.Label.NordabexLabel lblLessThanGraceDays;

        private NORDABEX.UMS.FWK.UI.RadioButton.NordabexRadioButton rbtAddMonth;

        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgPreferredDateTermID;

        private NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo NordabexCombo;

        private NORDABEX.UMS.FWK.UI.Label.NordabexLabel object_98714d36_fa03_452e_834c_a35ca2b41e0f;

        private NORDABEX.UMS.FWK.UI.Label.NordabexLabel object_2b5009ce_608a_466a_973e_166d49aac27d;

        public int PreferredDateID => intPreferredDateID;

        public EditPreferredDate()
        {
            InitializeComponent();
            // Lets the Escape key trigger the group's Cancel button; this must follow
            // InitializeComponent, which creates the control layout the button lives in.
            base.CancelButton = ocgOKCancel.NordabexCancelBtn;
        }

        /// <summary>
        /// The record table is disposed only inside the same check as the designer container, so it
        /// is released on explicit disposal and only while components is non-null.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
                // The edit path in PreLoadData replaces the initial empty table with the fetched
                // one, so this disposes whichever table was bound last.
                if (dtbPreferredDate != null)
                {
                    dtbPreferredDate.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: Monday to Friday start checked and Saturday and Sunday unchecked; Days
        /// and Grace Days accept 1 to 365; the grace-day label and radio buttons start hidden until
        /// a term shows them.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.chkIncludeLate = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.grpValidDays = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.chkIsTuesdayValid = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkIsWednesdayValid = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkIsThursdayValid = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkIsFridayValid = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkIsSaturdayValid = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkIsSundayValid = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkIsMondayValid = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkIsActive = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.ltgPreferredDateCode = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgPreferredDateDescription = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgDay = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp();
            this.NordabexTextBox = new NORDABEX.UMS.FWK.UI.TextBox.IntegerTextBox(this.components);
            this.NordabexLabel = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.lblMandatory = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.grpPreferredDate = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.lblLessThanGraceDays = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.rbtAddMonth = new NORDABEX.UMS.FWK.UI.RadioButton.NordabexRadioButton(this.components);
            this.rbtIsDaysLessThanGraceDays = new NORDABEX.UMS.FWK.UI.RadioButton.NordabexRadioButton(this.components);
            this.ltgGraceDays = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp();
            this.lcgPreferredDateTermID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.NordabexCombo = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(this.components);
            this.object_98714d36_fa03_452e_834c_a35ca2b41e0f = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.object_2b5009ce_608a_466a_973e_166d49aac27d = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.integerTextBox1 = new NORDABEX.UMS.FWK.UI.TextBox.IntegerTextBox(this.components);
            this.nordabexLabel1 = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.grpValidDays.SuspendLayout();
            this.grpPreferredDate.SuspendLayout();
            this.lcgPreferredDateTermID.SuspendLayout();
            this.SuspendLayout();
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.Location = new System.Drawing.Point(357, 308);
            this.ocgOKCancel.TabIndex = 270;
            this.ocgOKCancel.Tag = "ocgOKCancel";
            // 
            // chkIncludeLate
            // 
            this.chkIncludeLate.AutoSize = true;
            this.chkIncludeLate.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIncludeLate.Location = new System.Drawing.Point(10, 20);
            this.chkIncludeLate.Name = "chkIncludeLate";
            this.chkIncludeLate.Size = new System.Drawing.Size(83, 15);
            this.chkIncludeLate.TabIndex = 160;
            this.chkIncludeLate.Tag = "chkIncludeLate";
            this.chkIncludeLate.Text = "Late fees";
            this.chkIncludeLate.UseVisualStyleBackColor = false;
            // 
            // grpValidDays
            // 
            this.grpValidDays.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpValidDays.Controls.Add((System.Windows.Forms.Control)this.chkIsTuesdayValid);
            this.grpValidDays.Controls.Add((System.Windows.Forms.Control)this.chkIsWednesdayValid);
            this.grpValidDays.Controls.Add((System.Windows.Forms.Control)this.chkIsThursdayValid);
            this.grpValidDays.Controls.Add((System.Windows.Forms.Control)this.chkIsFridayValid);
            this.grpValidDays.Controls.Add((System.Windows.Forms.Control)this.chkIsSaturdayValid);
            this.grpValidDays.Controls.Add((System.Windows.Forms.Control)this.chkIsSundayValid);
            this.grpValidDays.Controls.Add((System.Windows.Forms.Control)this.chkIsMondayValid);
            this.grpValidDays.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpValidDays.Location = new System.Drawing.Point(10, 209);
            this.grpValidDays.Name = "grpValidDays";
            this.grpValidDays.Size = new System.Drawing.Size(478, 68);
            this.grpValidDays.TabIndex = 150;
            this.grpValidDays.TabStop = false;
            this.grpValidDays.Tag = "grpValidDays";
            this.grpValidDays.Text = "Valid Days of Week";
            //
            // chkIsTuesdayValid
            // 
            this.chkIsTuesdayValid.AutoSize = true;
            this.chkIsTuesdayValid.Checked = true;
            this.chkIsTuesdayValid.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkIsTuesdayValid.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIsTuesdayValid.Location = new System.Drawing.Point(103, 20);
            this.chkIsTuesdayValid.Name = "chkIsTuesdayValid";
            this.chkIsTuesdayValid.Size = new System.Drawing.Size(73, 18);
            this.chkIsTuesdayValid.TabIndex = 170;
            this.chkIsTuesdayValid.Tag = "chkIsTuesdayValid";
            this.chkIsTuesdayValid.Text = "Tuesday";
            this.chkIsTuesdayValid.UseVisualStyleBackColor = false;
            // 
            // chkIsWednesdayValid
            // 
            this.chkIsWednesdayValid.AutoSize = true;
            this.chkIsWednesdayValid.Checked = true;
            this.chkIsWednesdayValid.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkIsWednesdayValid.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIsWednesdayValid.Location = new System.Drawing.Point(195, 20);
            this.chkIsWednesdayValid.Name = "chkIsWednesdayValid";
            this.chkIsWednesdayValid.Size = new System.Drawing.Size(89, 18);
            this.chkIsWednesdayValid.TabIndex = 180;
            this.chkIsWednesdayValid.Tag = "chkIsWednesdayValid";
            this.chkIsWednesdayValid.Text = "Wednesday";
            this.chkIsWednesdayValid.UseVisualStyleBackColor = false;
            // 
            // chkIsThursdayValid
            // 
            this.chkIsThursdayValid.AutoSize = true;
            this.chkIsThursdayValid.Checked = true;
            this.chkIsThursdayValid.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkIsThursdayValid.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIsThursdayValid.Location = new System.Drawing.Point(290, 20);
            this.chkIsThursdayValid.Name = "chkIsThursdayValid";
            this.chkIsThursdayValid.Size = new System.Drawing.Size(76, 18);
            this.chkIsThursdayValid.TabIndex = 190;
            this.chkIsThursdayValid.Tag = "chkIsThursdayValid";
            this.chkIsThursdayValid.Text = "Thursday";
            this.chkIsThursdayValid.UseVisualStyleBackColor = false;
            // 
            // chkIsFridayValid
            // 
            this.chkIsFridayValid.AutoSize = true;
            this.chkIsFridayValid.Checked = true;
            this.chkIsFridayValid.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkIsFridayValid.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIsFridayValid.Location = new System.Drawing.Point(372, 20);
            this.chkIsFridayValid.Name = "chkIsFridayValid";
            this.chkIsFridayValid.Size = new System.Drawing.Size(60, 18);
            this.chkIsFridayValid.TabIndex = 200;
            this.chkIsFridayValid.Tag = "chkIsFridayValid";
            this.chkIsFridayValid.Text = "Friday";
            this.chkIsFridayValid.UseVisualStyleBackColor = false;
            // 
            // chkIsSaturdayValid
            // 
            this.chkIsSaturdayValid.AutoSize = true;
            this.chkIsSaturdayValid.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIsSaturdayValid.Location = new System.Drawing.Point(10, 45);
            this.chkIsSaturdayValid.Name = "chkIsSaturdayValid";
            this.chkIsSaturdayValid.Size = new System.Drawing.Size(74, 18);
            this.chkIsSaturdayValid.TabIndex = 210;
            this.chkIsSaturdayValid.Tag = "chkIsSaturdayValid";
            this.chkIsSaturdayValid.Text = "Saturday";
            this.chkIsSaturdayValid.UseVisualStyleBackColor = false;
            // 
            // chkIsSundayValid
            // 
            this.chkIsSundayValid.AutoSize = true;
            this.chkIsSundayValid.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIsSundayValid.Location = new System.Drawing.Point(103, 45);
            this.chkIsSundayValid.Name = "chkIsSundayValid";
            this.chkIsSundayValid.Size = new System.Drawing.Size(68, 18);
            this.chkIsSundayValid.TabIndex = 220;
            this.chkIsSundayValid.Tag = "chkIsSundayValid";
            this.chkIsSundayValid.Text = "Sunday";
            this.chkIsSundayValid.UseVisualStyleBackColor = false;
            // 
            // chkIsMondayValid
            // 
            this.chkIsMondayValid.AutoSize = true;
            this.chkIsMondayValid.Checked = true;
            this.chkIsMondayValid.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkIsMondayValid.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIsMondayValid.Location = new System.Drawing.Point(10, 20);
            this.chkIsMondayValid.Name = "chkIsMondayValid";
            this.chkIsMondayValid.Size = new System.Drawing.Size(70, 18);
            this.chkIsMondayValid.TabIndex = 160;
            this.chkIsMondayValid.Tag = "chkIsMondayValid";
            this.chkIsMondayValid.Text = "Monday";
            this.chkIsMondayValid.UseVisualStyleBackColor = false;
            // 
            // chkIsActive
            // 
            this.chkIsActive.AutoSize = true;
            this.chkIsActive.Checked = true;
            this.chkIsActive.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkIsActive.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIsActive.Location = new System.Drawing.Point(87, 37);
            this.chkIsActive.Name = "chkIsActive";
            this.chkIsActive.Size = new System.Drawing.Size(62, 18);
            this.chkIsActive.TabIndex = 20;
            this.chkIsActive.Tag = "chkIsActive";
            this.chkIsActive.Text = "Active";
            this.chkIsActive.UseVisualStyleBackColor = false;
            // 
            // ltgPreferredDateCode
            // 
            this.ltgPreferredDateCode.Expression = "";
            this.ltgPreferredDateCode.IsMandatory = true;
            this.ltgPreferredDateCode.IsRequired = false;
            this.ltgPreferredDateCode.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp.LabelAlignment.Left;
            this.ltgPreferredDateCode.LabelTabIndex = 0;
            this.ltgPreferredDateCode.LabelText = "Code:";
            this.ltgPreferredDateCode.LabelWidth = 35;
            this.ltgPreferredDateCode.Length = 0;
            this.ltgPreferredDateCode.Location = new System.Drawing.Point(10, 20);
            this.ltgPreferredDateCode.Name = "ltgPreferredDateCode";
            this.ltgPreferredDateCode.Size = new System.Drawing.Size(67, 36);
            this.ltgPreferredDateCode.TabIndex = 10;
            this.ltgPreferredDateCode.Tag = "ltgPreferredDateCode";
            this.ltgPreferredDateCode.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgPreferredDateCode.TextBoxCausesValidation = true;
            this.ltgPreferredDateCode.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgPreferredDateCode.TextBoxEnabled = true;
            this.ltgPreferredDateCode.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgPreferredDateCode.TextBoxHeight = 20;
            this.ltgPreferredDateCode.TextBoxMaxLength = 6;
            this.ltgPreferredDateCode.TextBoxMultiline = false;
            this.ltgPreferredDateCode.TextBoxPasswordChar = '\0';
            this.ltgPreferredDateCode.TextBoxReadOnly = false;
            this.ltgPreferredDateCode.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgPreferredDateCode.TextBoxTabIndex = 1;
            this.ltgPreferredDateCode.TextBoxText = "";
            this.ltgPreferredDateCode.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgPreferredDateCode.TextBoxWidth = 67;
            this.ltgPreferredDateCode.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.AlphaNumeric;
            this.ltgPreferredDateCode.ViewEnabled = false;
            // 
            // ltgPreferredDateDescription
            // 
            this.ltgPreferredDateDescription.Expression = "";
            this.ltgPreferredDateDescription.IsMandatory = true;
            this.ltgPreferredDateDescription.IsRequired = false;
            this.ltgPreferredDateDescription.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp.LabelAlignment.Left;
            this.ltgPreferredDateDescription.LabelTabIndex = 0;
            this.ltgPreferredDateDescription.LabelText = "Description:";
            this.ltgPreferredDateDescription.LabelWidth = 63;
            this.ltgPreferredDateDescription.Length = 0;
            this.ltgPreferredDateDescription.Location = new System.Drawing.Point(10, 66);
            this.ltgPreferredDateDescription.Name = "ltgPreferredDateDescription";
            this.ltgPreferredDateDescription.Size = new System.Drawing.Size(256, 36);
            this.ltgPreferredDateDescription.TabIndex = 30;
            this.ltgPreferredDateDescription.Tag = "ltgPreferredDateDescription";
            this.ltgPreferredDateDescription.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgPreferredDateDescription.TextBoxCausesValidation = true;
            this.ltgPreferredDateDescription.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgPreferredDateDescription.TextBoxEnabled = true;
            this.ltgPreferredDateDescription.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgPreferredDateDescription.TextBoxHeight = 20;
            this.ltgPreferredDateDescription.TextBoxMaxLength = 50;
            this.ltgPreferredDateDescription.TextBoxMultiline = false;
            this.ltgPreferredDateDescription.TextBoxPasswordChar = '\0';
            this.ltgPreferredDateDescription.TextBoxReadOnly = false;
            this.ltgPreferredDateDescription.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgPreferredDateDescription.TextBoxTabIndex = 1;
            this.ltgPreferredDateDescription.TextBoxText = "";
            this.ltgPreferredDateDescription.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgPreferredDateDescription.TextBoxWidth = 256;
            this.ltgPreferredDateDescription.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.AlphaNumeric;
            this.ltgPreferredDateDescription.ViewEnabled = false;
            // 
            // ltgDay
            // 
            this.ltgDay.AllowLeadingZero = false;
            this.ltgDay.AllowNegative = false;
            this.ltgDay.compareValidation = false;
            this.ltgDay.ControlToCompare = null;
            this.ltgDay.IsMandatory = false;
            this.ltgDay.IsRequired = false;
            this.ltgDay.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp.LabelAlignment.Left;
            this.ltgDay.LabelTabIndex = 0;
            this.ltgDay.LabelText = "Days:";
            this.ltgDay.LabelWidth = 34;
            this.ltgDay.Location = new System.Drawing.Point(300, 121);
            this.ltgDay.MaximumValue = 365L;
            this.ltgDay.MinimumValue = 1L;
            this.ltgDay.Name = "ltgDay";
            this.ltgDay.Size = new System.Drawing.Size(30, 36);
            this.ltgDay.TabIndex = 50;
            this.ltgDay.Tag = "ltgDay";
            this.ltgDay.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgDay.TextBoxCausesValidation = true;
            this.ltgDay.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgDay.TextBoxEnabled = true;
            this.ltgDay.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgDay.TextBoxHeight = 20;
            this.ltgDay.TextBoxMaxLength = 3;
            this.ltgDay.TextBoxMultiline = false;
            this.ltgDay.TextBoxPasswordChar = '\0';
            this.ltgDay.TextBoxReadOnly = false;
            this.ltgDay.TextBoxTabIndex = 1;
            this.ltgDay.TextBoxText = "";
            this.ltgDay.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ltgDay.TextBoxWidth = 25;
            this.ltgDay.ValueToCompare = null;
            this.ltgDay.ViewEnabled = false;
            // 
            // NordabexTextBox
            // 
            this.NordabexTextBox.AllowLeadingZero = false;
            this.NordabexTextBox.AllowNegative = true;
            this.NordabexTextBox.compareValidation = false;
            this.NordabexTextBox.ControlToCompare = null;
            this.NordabexTextBox.ForeColor = System.Drawing.SystemColors.WindowText;
            this.NordabexTextBox.IsMandatory = false;
            this.NordabexTextBox.IsValid = true;
            this.NordabexTextBox.IsValidated = false;
            this.NordabexTextBox.Location = new System.Drawing.Point(0, 16);
            this.NordabexTextBox.MaximumValue = 9223372036854775807L;
            this.NordabexTextBox.MaxLength = 3;
            this.NordabexTextBox.MessageKey = null;
            this.NordabexTextBox.MinimumValue = -9223372036854775808L;
            this.NordabexTextBox.Name = "NordabexTextBox";
            this.NordabexTextBox.Size = new System.Drawing.Size(25, 20);
            this.NordabexTextBox.TabIndex = 1;
            this.NordabexTextBox.Text = "10";
            this.NordabexTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.NordabexTextBox.ValueToCompare = null;
            this.NordabexTextBox.ViewEnabled = false;
            // 
            // NordabexLabel
            // 
            this.NordabexLabel.AutoSize = true;
            this.NordabexLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.NordabexLabel.Location = new System.Drawing.Point(0, 0);
            this.NordabexLabel.Name = "NordabexLabel";
            this.NordabexLabel.Size = new System.Drawing.Size(35, 13);
            this.NordabexLabel.TabIndex = 0;
            this.NordabexLabel.Text = "Days:";
            // 
            // lblMandatory
            // 
            this.lblMandatory.AutoSize = true;
            this.lblMandatory.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblMandatory.Location = new System.Drawing.Point(50, 0);
            this.lblMandatory.Name = "lblMandatory";
            this.lblMandatory.Size = new System.Drawing.Size(0, 13);
            this.lblMandatory.TabIndex = 1;
            // 
            // grpPreferredDate
            // 
            this.grpPreferredDate.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpPreferredDate.Controls.Add((System.Windows.Forms.Control)this.lblLessThanGraceDays);
            this.grpPreferredDate.Controls.Add((System.Windows.Forms.Control)this.rbtAddMonth);
            this.grpPreferredDate.Controls.Add((System.Windows.Forms.Control)this.rbtIsDaysLessThanGraceDays);
            this.grpPreferredDate.Controls.Add((System.Windows.Forms.Control)this.ltgPreferredDateDescription);
            this.grpPreferredDate.Controls.Add((System.Windows.Forms.Control)this.ltgPreferredDateCode);
            this.grpPreferredDate.Controls.Add((System.Windows.Forms.Control)this.chkIsActive);
            this.grpPreferredDate.Controls.Add((System.Windows.Forms.Control)this.grpValidDays);
            this.grpPreferredDate.Controls.Add((System.Windows.Forms.Control)this.ltgGraceDays);
            this.grpPreferredDate.Controls.Add((System.Windows.Forms.Control)this.lcgPreferredDateTermID);
            this.grpPreferredDate.Controls.Add((System.Windows.Forms.Control)this.ltgDay);
            this.grpPreferredDate.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpPreferredDate.Location = new System.Drawing.Point(10, 10);
            this.grpPreferredDate.Name = "grpPreferredDate";
            this.grpPreferredDate.Size = new System.Drawing.Size(504, 289);
            this.grpPreferredDate.TabIndex = 1;
            this.grpPreferredDate.TabStop = false;
            this.grpPreferredDate.Tag = "grpPreferredDate";
            this.grpPreferredDate.Text = "Preferred Date";
            // 
            // lblLessThanGraceDays
            // 
            this.lblLessThanGraceDays.AutoSize = true;
            this.lblLessThanGraceDays.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblLessThanGraceDays.Location = new System.Drawing.Point(10, 172);
            this.lblLessThanGraceDays.Name = "lblLessThanGraceDays";
            this.lblLessThanGraceDays.Size = new System.Drawing.Size(209, 13);
            this.lblLessThanGraceDays.TabIndex = 159;
            this.lblLessThanGraceDays.Tag = "lblLessThanGraceDays";
            this.lblLessThanGraceDays.Text = "If number of days are less than grace days:";
            this.lblLessThanGraceDays.Visible = false;
            // 
            // rbtAddMonth
            // 
            this.rbtAddMonth.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rbtAddMonth.Location = new System.Drawing.Point(217, 188);
            this.rbtAddMonth.Name = "rbtAddMonth";
            this.rbtAddMonth.Size = new System.Drawing.Size(181, 24);
            this.rbtAddMonth.TabIndex = 80;
            this.rbtAddMonth.Tag = "rbtAddMonth";
            this.rbtAddMonth.Text = "Add Month to Preferred Date.";
            this.rbtAddMonth.ViewEnabled = false;
            this.rbtAddMonth.Visible = false;
            this.rbtAddMonth.CheckedChanged += new System.EventHandler(rbtAddMonth_CheckedChanged);
            // 
            // rbtIsDaysLessThanGraceDays
            // 
            this.rbtIsDaysLessThanGraceDays.Checked = true;
            this.rbtIsDaysLessThanGraceDays.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rbtIsDaysLessThanGraceDays.Location = new System.Drawing.Point(217, 167);
            this.rbtIsDaysLessThanGraceDays.Name = "rbtIsDaysLessThanGraceDays";
            this.rbtIsDaysLessThanGraceDays.Size = new System.Drawing.Size(216, 24);
            this.rbtIsDaysLessThanGraceDays.TabIndex = 70;
            this.rbtIsDaysLessThanGraceDays.TabStop = true;
            this.rbtIsDaysLessThanGraceDays.Tag = "rbtAddGraceDays";
            this.rbtIsDaysLessThanGraceDays.Text = "Add Grace Days to Statement Date.";
            this.rbtIsDaysLessThanGraceDays.ViewEnabled = false;
            this.rbtIsDaysLessThanGraceDays.Visible = false;
            this.rbtIsDaysLessThanGraceDays.CheckedChanged += new System.EventHandler(rbtGraceDays_CheckedChanged);
            // 
            // ltgGraceDays
            // 
            this.ltgGraceDays.AllowLeadingZero = false;
            this.ltgGraceDays.AllowNegative = false;
            this.ltgGraceDays.compareValidation = false;
            this.ltgGraceDays.ControlToCompare = null;
            this.ltgGraceDays.IsMandatory = false;
            this.ltgGraceDays.IsRequired = false;
            this.ltgGraceDays.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp.LabelAlignment.Left;
            this.ltgGraceDays.LabelTabIndex = 0;
            this.ltgGraceDays.LabelText = "Grace Days:";
            this.ltgGraceDays.LabelWidth = 66;
            this.ltgGraceDays.Location = new System.Drawing.Point(347, 121);
            this.ltgGraceDays.MaximumValue = 365L;
            this.ltgGraceDays.MinimumValue = 1L;
            this.ltgGraceDays.Name = "ltgGraceDays";
            this.ltgGraceDays.Size = new System.Drawing.Size(68, 36);
            this.ltgGraceDays.TabIndex = 60;
            this.ltgGraceDays.Tag = "ltgGraceDays";
            this.ltgGraceDays.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgGraceDays.TextBoxCausesValidation = true;
            this.ltgGraceDays.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgGraceDays.TextBoxEnabled = true;
            this.ltgGraceDays.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgGraceDays.TextBoxHeight = 20;
            this.ltgGraceDays.TextBoxMaxLength = 3;
            this.ltgGraceDays.TextBoxMultiline = false;
            this.ltgGraceDays.TextBoxPasswordChar = '\0';
            this.ltgGraceDays.TextBoxReadOnly = false;
            this.ltgGraceDays.TextBoxTabIndex = 1;
            this.ltgGraceDays.TextBoxText = "";
            this.ltgGraceDays.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ltgGraceDays.TextBoxWidth = 60;
            this.ltgGraceDays.ValueToCompare = null;
            this.ltgGraceDays.ViewEnabled = false;
            // 
            // lcgPreferredDateTermID
            // 
            this.lcgPreferredDateTermID.AddBlankRow = false;
            this.lcgPreferredDateTermID.ComboBoxCausesValidation = true;
            this.lcgPreferredDateTermID.ComboBoxDataSource = null;
            this.lcgPreferredDateTermID.ComboBoxDescriptionMember = "";
            this.lcgPreferredDateTermID.ComboBoxDisplayMember = "";
            this.lcgPreferredDateTermID.ComboBoxEnabled = true;
            this.lcgPreferredDateTermID.ComboBoxItemHeight = 13;
            this.lcgPreferredDateTermID.ComboBoxMaxDropDownItems = 8;
            this.lcgPreferredDateTermID.ComboBoxMaxLength = 0;
            this.lcgPreferredDateTermID.ComboBoxSelectedIndex = -1;
            this.lcgPreferredDateTermID.ComboBoxSelectedItem = null;
            this.lcgPreferredDateTermID.ComboBoxSelectedText = "";
            this.lcgPreferredDateTermID.ComboBoxSelectedValue = null;
            this.lcgPreferredDateTermID.ComboBoxShowDescription = false;
            this.lcgPreferredDateTermID.ComboBoxSorted = false;
            this.lcgPreferredDateTermID.ComboBoxTabIndex = 2;
            this.lcgPreferredDateTermID.ComboBoxText = "";
            this.lcgPreferredDateTermID.ComboBoxValueMember = "";
            this.lcgPreferredDateTermID.ComboBoxWidth = 278;
            this.lcgPreferredDateTermID.Controls.Add((System.Windows.Forms.Control)this.NordabexCombo);
            this.lcgPreferredDateTermID.Controls.Add((System.Windows.Forms.Control)this.object_98714d36_fa03_452e_834c_a35ca2b41e0f);
            this.lcgPreferredDateTermID.Controls.Add((System.Windows.Forms.Control)this.object_2b5009ce_608a_466a_973e_166d49aac27d);
            this.lcgPreferredDateTermID.IsMandatory = true;
            this.lcgPreferredDateTermID.IsRequired = false;
            this.lcgPreferredDateTermID.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
            this.lcgPreferredDateTermID.LabelTabIndex = 0;
            this.lcgPreferredDateTermID.LabelText = "Terms:";
            this.lcgPreferredDateTermID.LabelWidth = 39;
            this.lcgPreferredDateTermID.Location = new System.Drawing.Point(10, 120);
            this.lcgPreferredDateTermID.Name = "lcgPreferredDateTermID";
            this.lcgPreferredDateTermID.Size = new System.Drawing.Size(278, 37);
            this.lcgPreferredDateTermID.TabIndex = 40;
            this.lcgPreferredDateTermID.Tag = "lcgPreferredDateTermID";
            this.lcgPreferredDateTermID.ViewEnabled = false;
            // 
            // NordabexCombo
            // 
            this.NordabexCombo.AddBlankRow = false;
            this.NordabexCombo.BackColor = System.Drawing.SystemColors.Window;
            this.NordabexCombo.DescriptionMember = "";
            this.NordabexCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.NordabexCombo.IsMandatory = false;
            this.NordabexCombo.IsValid = true;
            this.NordabexCombo.ItemHeight = 13;
            this.NordabexCombo.Location = new System.Drawing.Point(0, 16);
            this.NordabexCombo.MessageKey = null;
            this.NordabexCombo.Name = "NordabexCombo";
            this.NordabexCombo.ShowDescription = false;
            this.NordabexCombo.Size = new System.Drawing.Size(278, 21);
            this.NordabexCombo.TabIndex = 2;
            this.NordabexCombo.ViewEnabled = false;
            // 
            // object_98714d36_fa03_452e_834c_a35ca2b41e0f
            // 
            this.object_98714d36_fa03_452e_834c_a35ca2b41e0f.AutoSize = true;
            this.object_98714d36_fa03_452e_834c_a35ca2b41e0f.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.object_98714d36_fa03_452e_834c_a35ca2b41e0f.Location = new System.Drawing.Point(0, 0);
            this.object_98714d36_fa03_452e_834c_a35ca2b41e0f.Name = "object_98714d36_fa03_452e_834c_a35ca2b41e0f";
            this.object_98714d36_fa03_452e_834c_a35ca2b41e0f.Size = new System.Drawing.Size(39, 13);
            this.object_98714d36_fa03_452e_834c_a35ca2b41e0f.TabIndex = 0;
            this.object_98714d36_fa03_452e_834c_a35ca2b41e0f.Text = "Terms:";
            // 
            // object_2b5009ce_608a_466a_973e_166d49aac27d
            // 
            this.object_2b5009ce_608a_466a_973e_166d49aac27d.AutoSize = true;
            this.object_2b5009ce_608a_466a_973e_166d49aac27d.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.object_2b5009ce_608a_466a_973e_166d49aac27d.Location = new System.Drawing.Point(50, 0);
            this.object_2b5009ce_608a_466a_973e_166d49aac27d.Name = "object_2b5009ce_608a_466a_973e_166d49aac27d";
            this.object_2b5009ce_608a_466a_973e_166d49aac27d.Size = new System.Drawing.Size(0, 13);
            this.object_2b5009ce_608a_466a_973e_166d49aac27d.TabIndex = 1;
            // 
            // integerTextBox1
            // 
            this.integerTextBox1.AllowLeadingZero = false;
            this.integerTextBox1.AllowNegative = true;
            this.integerTextBox1.compareValidation = false;
            this.integerTextBox1.ControlToCompare = null;
            this.integerTextBox1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.integerTextBox1.IsMandatory = false;
            this.integerTextBox1.IsValid = true;
            this.integerTextBox1.IsValidated = false;
            this.integerTextBox1.Location = new System.Drawing.Point(0, 16);
            this.integerTextBox1.MaximumValue = 9223372036854775807L;
            this.integerTextBox1.MaxLength = 3;
            this.integerTextBox1.MessageKey = null;
            this.integerTextBox1.MinimumValue = -9223372036854775808L;
            this.integerTextBox1.Name = "integerTextBox1";
            this.integerTextBox1.Size = new System.Drawing.Size(60, 20);
            this.integerTextBox1.TabIndex = 1;
            this.integerTextBox1.Text = "10";
            this.integerTextBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.integerTextBox1.ValueToCompare = null;
            this.integerTextBox1.ViewEnabled = false;
            // 
            // nordabexLabel1
            // 
            this.nordabexLabel1.AutoSize = true;
            this.nordabexLabel1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.nordabexLabel1.Location = new System.Drawing.Point(0, 0);
            this.nordabexLabel1.Name = "nordabexLabel1";
            this.nordabexLabel1.Size = new System.Drawing.Size(70, 13);
            this.nordabexLabel1.TabIndex = 0;
            this.nordabexLabel1.Text = "Grace Days:";
            // 
            // EditPreferredDate
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(522, 338);
            this.Controls.Add((System.Windows.Forms.Control)this.grpPreferredDate);
            this.Name = "EditPreferredDate";
            this.Tag = "EditPreferredDate";
            this.Text = "Edit Preferred Date - [New Preferred Date]";
            this.Controls.SetChildIndex((System.Windows.Forms.Control)this.grpPreferredDate, 0);
            this.Controls.SetChildIndex((System.Windows.Forms.Control)this.ocgOKCancel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.grpValidDays.ResumeLayout(false);
            this.grpValidDays.PerformLayout();
            this.grpPreferredDate.ResumeLayout(false);
            this.grpPreferredDate.PerformLayout();
            this.lcgPreferredDateTermID.ResumeLayout(false);
            this.lcgPreferredDateTermID.PerformLayout();
            this.ResumeLayout(false);
        }

        public override bool PreLoadData()
        {
            // Called before any data is bound, so only the code box gets upper-case input and the
            // setting holds for the whole session of the form.
            DisplayTextInUpperCase();
            try
            {
                // The combo keeps a reference to the table's DefaultView, so clearing dtbPDT below
                // does not empty the list.
                dtbPDT = RemoteObjects.Invoke((ICompany objCompany) => objCompany.ListPreferredDateTerms());
                if (dtbPDT.Rows.Count > 0)
                {
                    lcgPreferredDateTermID.ComboBoxDataSource = dtbPDT.DefaultView;
                    lcgPreferredDateTermID.ComboBoxDisplayMember = "PreferredDateTermDesc";
                    lcgPreferredDateTermID.ComboBoxValueMember = "PreferredDateTermID";
                    lcgPreferredDateTermID.ComboBoxSelectedIndex = 0;
                }
                dtbPDT = null;
                // Edit mode expects the caller to have placed a table whose first row carries
                // PreferredDateID into DataSource; only that ID is used, and the full record is
                // fetched again from the service.
                if (base.FormMode == 2)
                {
                    intPreferredDateID = Convert.ToInt32(((DataTable)base.DataSource).Rows[0]["PreferredDateID"]);
                    dtbPreferredDate = RemoteObjects.Invoke((ICompany objCompany) => objCompany.FetchPreferredDate(intPreferredDateID));
                    base.DataSource = dtbPreferredDate;
                    dtbPreferredDate.TableName = "tblPreferredDate";
                    base.SetDataBindings();
                    // Sets the radio pair from the stored flag. If that column holds DBNull, the
                    // bool cast throws, and the general catch below reports the error and returns
                    // false.
                    CheckDaysLessThanGraceDays();
                }
                else
                {
                    // Any mode other than edit is forced to create.
                    base.FormMode = 1;
                    dtbPreferredDate = base.BuildDataSource(dtbPreferredDate);
                    // New-record defaults: term 1, ten grace days and day 10.
                    dtbPreferredDate.Rows[0]["PreferredDateTermID"] = "1";
                    dtbPreferredDate.Rows[0]["GraceDays"] = "10";
                    dtbPreferredDate.Rows[0]["Day"] = "10";
                    dtbPreferredDate.TableName = "tblPreferredDate";
                    // AcceptChanges makes these defaults the row's original values, so they are
                    // not counted as user edits.
                    dtbPreferredDate.AcceptChanges();
                    if (!dtbPreferredDate.Columns.Contains("Mode"))
                    {
                        dtbPreferredDate.Columns.Add(new DataColumn("Mode", typeof(int)));
                    }
                    dtbPreferredDate.Rows[0]["Mode"] = 1;
                    base.DataSource = dtbPreferredDate;
                }
                base.SetDataBindings();
                // The handler is attached only after binding, so setting the combo from the row
                // does not fire it. It is then called once by hand so the visible fields match the
                // bound term.
                lcgPreferredDateTermID.ComboBoxSelectedIndexChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.ComboBoxSelectedIndexChangedHandler(lcgPreferredDateTermID_ComboBoxSelectedIndexChanged);
                lcgPreferredDateTermID_ComboBoxSelectedIndexChanged();
                return true;
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, NORDABEX.UMS.Client.Utils.Enumerations.ErrorType.Unknown), Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
        }

        protected override bool Save()
        {
            try
            {
                // Each audit column is added only when the fetched or built table lacks it, so the
                // same code serves both the create and the edit row.
                if (!((DataSet)base.DataSource).Tables["tblPreferredDate"].Columns.Contains("UserAltered"))
                {
                    ((DataSet)base.DataSource).Tables["tblPreferredDate"].Columns.Add(new DataColumn("UserAltered", typeof(int)));
                }
                ((DataSet)base.DataSource).Tables["tblPreferredDate"].Rows[0]["UserAltered"] = NORDABEXInit.UserIDNo;
                if (!((DataSet)base.DataSource).Tables["tblPreferredDate"].Columns.Contains("CompanyID"))
                {
                    ((DataSet)base.DataSource).Tables["tblPreferredDate"].Columns.Add(new DataColumn("CompanyID", typeof(int)));
                }
                ((DataSet)base.DataSource).Tables["tblPreferredDate"].Rows[0]["CompanyID"] = NORDABEXInit.CompanyID;
                if (!((DataSet)base.DataSource).Tables["tblPreferredDate"].Columns.Contains("Mode"))
                {
                    ((DataSet)base.DataSource).Tables["tblPreferredDate"].Columns.Add(new DataColumn("Mode", typeof(int)));
                }
                if (!((DataSet)base.DataSource).Tables["tblPreferredDate"].Columns.Contains("DateAltered"))
                {
                    ((DataSet)base.DataSource).Tables["tblPreferredDate"].Columns.Add(new DataColumn("DateAltered", typeof(DateTime)));
                }
                if (!((DataSet)base.DataSource).Tables["tblPreferredDate"].Columns.Contains("DateAltered"))
                {
                    ((DataSet)base.DataSource).Tables["tblPreferredDate"].Columns.Add(new DataColumn("DateAltered", typeof(DateTime)));
                }
                // Terms hide one of the two number boxes, and the hidden value is reset before
                // saving. For example, with term 1 a leftover GraceDays of 25 is saved as 10; with
                // terms 3 or 4, Day is saved as 10. Term 2 keeps both values.
                switch (lcgPreferredDateTermID.ComboBoxSelectedValue.ToString())
                {
                    case "1":
                        ((DataSet)base.DataSource).Tables["tblPreferredDate"].Rows[0]["GraceDays"] = "10";
                        break;
                    case "3":
                        ((DataSet)base.DataSource).Tables["tblPreferredDate"].Rows[0]["Day"] = "10";
                        break;
                    case "4":
                        ((DataSet)base.DataSource).Tables["tblPreferredDate"].Rows[0]["Day"] = "10";
                        break;
                }
                // Only edits set Mode and DateAltered here. A new row keeps the Mode of 1 written
                // in PreLoadData and leaves DateAltered empty.
                if (base.FormMode == 2)
                {
                    ((DataSet)base.DataSource).Tables["tblPreferredDate"].Rows[0]["UserAltered"] = NORDABEXInit.UserIDNo;
                    ((DataSet)base.DataSource).Tables["tblPreferredDate"].Rows[0]["CompanyID"] = NORDABEXInit.CompanyID;
                    ((DataSet)base.DataSource).Tables["tblPreferredDate"].Rows[0]["Mode"] = base.FormMode;
                    ((DataSet)base.DataSource).Tables["tblPreferredDate"].Rows[0]["DateAltered"] = DateTime.Now;
                    // The row is sent as XML from the base form, so the column names added above
                    // become part of the payload.
                    RemoteObjects.Invoke(delegate (ICompany objCompany)
                    {
                        objCompany.EditPreferredDate(base.GetXML());
                    });
                }
                else
                {
                    ((DataSet)base.DataSource).Tables["tblPreferredDate"].Rows[0]["UserAltered"] = NORDABEXInit.UserIDNo;
                    RemoteObjects.Invoke(delegate (ICompany objCompany)
                    {
                        objCompany.CreatePreferredDate(base.GetXML());
                    });
                }
                return true;
            }
            catch (FacadeException ex)
            {
                // Service errors are passed through with the error provider and form, so the
                // message can be tied to the offending field.
                MessageBox.Show(this, CustomMessage.Get(ex, eprValidate, this), Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, NORDABEX.UMS.Client.Utils.Enumerations.ErrorType.Unknown), Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
        }

        public override bool IsValidData()
        {
            try
            {
                bool result = true;
                // Fails only when all seven weekday boxes are cleared; one checked day is enough.
                // The error is attached to the group box rather than to a single checkbox.
                if ((!chkIsFridayValid.Checked) && (!chkIsSaturdayValid.Checked) && (!chkIsSundayValid.Checked) && (!chkIsMondayValid.Checked) && (!chkIsTuesdayValid.Checked) && (!chkIsWednesdayValid.Checked) && (!chkIsThursdayValid.Checked))
                {
                    SetError(grpValidDays, "Atleast one valid day should be selected.");
                    result = false;
                }
                return result;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, NORDABEX.UMS.Client.Utils.Enumerations.ErrorType.Warning), Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
        }

        private void DisplayTextInUpperCase()
        {
            if (NORDABEXInit.IsTextUpperCase)
            {
                ltgPreferredDateCode.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
            }
        }

        private void lcgPreferredDateTermID_ComboBoxSelectedIndexChanged()
        {
            // Term 1 shows only Days (1 to 365). Terms 3 and 4 show only Grace Days plus the radio
            // choice. Term 2 shows both, with Day capped at 31. Any other value leaves the layout
            // as it was.
            switch (lcgPreferredDateTermID.ComboBoxSelectedValue.ToString())
            {
                case "1":
                    ltgGraceDays.Visible = false;
                    // Validation is switched off together with visibility so a hidden box does not
                    // take part in validating the form.
                    ltgGraceDays.TextBoxCausesValidation = false;
                    ltgDay.Visible = true;
                    ltgDay.TextBoxCausesValidation = true;
                    ltgDay.LabelText = "Days:";
                    // Restores the 365 cap in case term 2 had lowered it to 31 earlier in the
                    // session.
                    ltgDay.MaximumValue = 365L;
                    lblLessThanGraceDays.Visible = false;
                    rbtIsDaysLessThanGraceDays.Visible = false;
                    rbtAddMonth.Visible = false;
                    break;
                case "3":
                    ltgGraceDays.Visible = true;
                    ltgGraceDays.TextBoxCausesValidation = true;
                    ltgDay.Visible = false;
                    ltgDay.TextBoxCausesValidation = false;
                    lblLessThanGraceDays.Visible = true;
                    rbtIsDaysLessThanGraceDays.Visible = true;
                    rbtAddMonth.Visible = true;
                    break;
                case "4":
                    ltgGraceDays.Visible = true;
                    ltgGraceDays.TextBoxCausesValidation = true;
                    ltgDay.Visible = false;
                    ltgDay.TextBoxCausesValidation = false;
                    lblLessThanGraceDays.Visible = true;
                    rbtIsDaysLessThanGraceDays.Visible = true;
                    rbtAddMonth.Visible = true;
                    break;
                case "2":
                    ltgGraceDays.Visible = true;
                    ltgGraceDays.TextBoxCausesValidation = true;
                    ltgDay.Visible = true;
                    ltgDay.TextBoxCausesValidation = true;
                    ltgDay.LabelText = "Day:";
                    ltgDay.MaximumValue = 31L;
                    lblLessThanGraceDays.Visible = true;
                    rbtIsDaysLessThanGraceDays.Visible = true;
                    rbtAddMonth.Visible = true;
                    break;
            }
        }

        /// <summary>
        /// Both radio handlers store the same value, the grace-days button's state. Whichever
        /// button fires, the column is true for adding grace days to the statement date and false
        /// for adding a month.
        /// </summary>
        private void rbtGraceDays_CheckedChanged(object sender, EventArgs e)
        {
            ((DataSet)base.DataSource).Tables[0].Rows[0]["IsDaysLessThanGraceDays"] = rbtIsDaysLessThanGraceDays.Checked;
        }

        private void CheckDaysLessThanGraceDays()
        {
            // Setting one button checked unchecks the other in the same group, so both handlers
            // fire and write back the same flag that was just read.
            rbtIsDaysLessThanGraceDays.Checked = (bool)((DataSet)base.DataSource).Tables[0].Rows[0]["IsDaysLessThanGraceDays"];
            rbtAddMonth.Checked = !((bool)((DataSet)base.DataSource).Tables[0].Rows[0]["IsDaysLessThanGraceDays"]);
        }

        /// <summary>
        /// Kept identical to rbtGraceDays_CheckedChanged, so the stored flag is correct whichever
        /// of the two events arrives last.
        /// </summary>
        private void rbtAddMonth_CheckedChanged(object sender, EventArgs e)
        {
            ((DataSet)base.DataSource).Tables[0].Rows[0]["IsDaysLessThanGraceDays"] = rbtIsDaysLessThanGraceDays.Checked;
        }
    }
}
