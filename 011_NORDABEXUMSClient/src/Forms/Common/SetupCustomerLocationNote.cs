/*
 * Edits one note that belongs to a customer, a location or a customer additional bill. The note
 * lives in row 0 of the form's DataSource and is sent to the server as XML when saved. The caller
 * sets NoteType and the customer and location properties, and the overrides read them. PreLoadData
 * fills the combo lists and locks the owning side; FormLoad binds or builds the note row and sets
 * defaults for the form mode. The combo, checkbox and leave handlers keep the grace, expiration,
 * flag and print-on controls in step with what the user enters. IsValidData checks the attachment
 * path and the expiration date, Save copies control values and any chosen file into the row before
 * calling the location or customer service, and the Open button writes a stored attachment to disk
 * and launches it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Client.Common;
using System.ServiceModel;

using System.IO;

namespace NORDABEX.UMS.Client.Forms.Common
{
    public class SetupCustomerLocationNote : NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseEditForm
    {
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpCustomerLocationDetails;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgNote;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgCustomerID;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgLocationID;
        private System.ComponentModel.IContainer components;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgNoteSubject;
        /// <summary>
        /// Decides every branch in PreLoadData, FormLoad, PrePopulate and Save, so it must be set
        /// through NoteType before those overrides run.
        /// </summary>
        private NORDABEX.UMS.Client.Utils.Enumerations.NoteType strNoteType;
        private int intCustomerID;
        /// <summary>
        /// Read from NORDABEXInit once, when the form is constructed; only PrePopulate receives it.
        /// </summary>
        private int intCompanyID = NORDABEX.UMS.Client.Common.NORDABEXInit.CompanyID;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpDateCreated;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgNoteTypeID;
        private int intLocationID;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgUserName;
        /// <summary>
        /// Written into UserAltered on every save, and into UserCreated when the saved mode text is
        /// "1".
        /// </summary>
        private int intUserID = NORDABEX.UMS.Client.Common.NORDABEXInit.UserIDNo;
        /// <summary>
        /// First and last name joined by one space; it seeds the "Entered by" value of a new note,
        /// either in the data row or directly in the text box.
        /// </summary>
        private string strUserName = NORDABEX.UMS.Client.Common.NORDABEXInit.UserNameFirst + " " + NORDABEX.UMS.Client.Common.NORDABEXInit.UserNameLast;
        /// <summary>
        /// Shown as fixed text in the customer combo for customer notes; it is not looked up, so it
        /// must match the CustomerID the caller sets.
        /// </summary>
        private string strCustomerNo = "";
        /// <summary>
        /// Shown as fixed text in the location combo whenever the location side is locked; Save for
        /// location notes takes the LocationID property, not this text.
        /// </summary>
        private string strLocationNo = "";
        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnLocationSearchNo;
        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnCustomerSearch;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpGraceDate;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkIsGrace;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkIsDisplayed;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkIsPaymentCenter;
        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnOpenFile;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgPrintOnID;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpExpirationDate;
        private NORDABEX.UMS.FWK.UI.NordabexOpenFileDialog dialog;

        /// <summary>
        /// Only lays out the controls; no data is loaded until the caller has set the note
        /// properties and the overrides run.
        /// </summary>
        public SetupCustomerLocationNote()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Disposes the designer container, which owns the group box and checkboxes, then lets the
        /// base form release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires the handlers that drive the form: the grace checkbox, the
        /// customer, location, note-type and print-on combos, the Leave events of the subject and
        /// note boxes, the file dialog events, the Open button and the base PermissionChanged
        /// event. The subject box holds 25 characters, which matches the cap GetNoteSubject
        /// applies, and the note box holds 4000. The creation date picker is disabled and left out
        /// of the tab order, so it only displays a value.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpCustomerLocationDetails = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.chkIsDisplayed = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkIsPaymentCenter = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.ldpGraceDate = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.chkIsGrace = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.ldpDateCreated = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.lcgLocationID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.lcgCustomerID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.btnLocationSearchNo = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.btnCustomerSearch = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.ltgUserName = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgNoteSubject = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgNote = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.lcgNoteTypeID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.dialog = new NORDABEX.UMS.FWK.UI.NordabexOpenFileDialog();
            this.btnOpenFile = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.lcgPrintOnID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.ldpExpirationDate = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.grpCustomerLocationDetails.SuspendLayout();
            this.SuspendLayout();
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.Location = new System.Drawing.Point(501, 460);
            this.ocgOKCancel.Padding = new System.Windows.Forms.Padding(0, 0, 16, 32);
            this.ocgOKCancel.TabIndex = 100;

            // 
            // grpCustomerLocationDetails
            // 
            this.grpCustomerLocationDetails.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpCustomerLocationDetails.Controls.Add(this.chkIsDisplayed);
            this.grpCustomerLocationDetails.Controls.Add(this.chkIsPaymentCenter);
            this.grpCustomerLocationDetails.Controls.Add(this.ldpGraceDate);
            this.grpCustomerLocationDetails.Controls.Add(this.chkIsGrace);
            this.grpCustomerLocationDetails.Controls.Add(this.ldpDateCreated);
            this.grpCustomerLocationDetails.Controls.Add(this.lcgLocationID);
            this.grpCustomerLocationDetails.Controls.Add(this.lcgCustomerID);
            this.grpCustomerLocationDetails.Controls.Add(this.btnLocationSearchNo);
            this.grpCustomerLocationDetails.Controls.Add(this.btnCustomerSearch);
            this.grpCustomerLocationDetails.Controls.Add(this.ltgUserName);
            this.grpCustomerLocationDetails.Controls.Add(this.ltgNoteSubject);
            this.grpCustomerLocationDetails.Controls.Add(this.ltgNote);
            this.grpCustomerLocationDetails.Controls.Add(this.lcgNoteTypeID);
            this.grpCustomerLocationDetails.Controls.Add(this.dialog);
            this.grpCustomerLocationDetails.Controls.Add(this.btnOpenFile);
            this.grpCustomerLocationDetails.Controls.Add(this.lcgPrintOnID);
            this.grpCustomerLocationDetails.Controls.Add(this.ldpExpirationDate);
            this.grpCustomerLocationDetails.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpCustomerLocationDetails.Location = new System.Drawing.Point(10, 10);
            this.grpCustomerLocationDetails.Name = "grpCustomerLocationDetails";
            this.grpCustomerLocationDetails.Size = new System.Drawing.Size(646, 435);
            this.grpCustomerLocationDetails.TabIndex = 1;
            this.grpCustomerLocationDetails.TabStop = false;
            this.grpCustomerLocationDetails.Tag = "grpCustomerLocationDetails";
            this.grpCustomerLocationDetails.Text = "Customer location details";
            // 
            // chkIsDisplayed
            // 
            this.chkIsDisplayed.AutoSize = true;
            this.chkIsDisplayed.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIsDisplayed.Location = new System.Drawing.Point(376, 305);
            this.chkIsDisplayed.Name = "chkIsDisplayed";
            this.chkIsDisplayed.Size = new System.Drawing.Size(132, 18);
            this.chkIsDisplayed.TabIndex = 91;
            this.chkIsDisplayed.Tag = "chkIsDisplayed";
            this.chkIsDisplayed.Text = "Message center note";
            this.chkIsDisplayed.UseVisualStyleBackColor = false;
            // 
            // chkIsPaymentCenter
            // 
            this.chkIsPaymentCenter.AutoSize = true;
            this.chkIsPaymentCenter.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIsPaymentCenter.Location = new System.Drawing.Point(515, 305);
            this.chkIsPaymentCenter.Name = "chkIsPaymentCenter";
            this.chkIsPaymentCenter.Size = new System.Drawing.Size(130, 18);
            this.chkIsPaymentCenter.TabIndex = 91;
            this.chkIsPaymentCenter.Tag = "chkIsPaymentCenter";
            this.chkIsPaymentCenter.Text = "Payment center note";
            this.chkIsPaymentCenter.UseVisualStyleBackColor = false;
            // 
            // ldpGraceDate
            // 
            this.ldpGraceDate.CompareWith = null;
            this.ldpGraceDate.DatePickerCausesValidation = true;
            this.ldpGraceDate.DatePickerEnabled = true;
            this.ldpGraceDate.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ldpGraceDate.DatePickerMaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            this.ldpGraceDate.DatePickerMinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ldpGraceDate.DatePickerValue = new System.DateTime(2004, 9, 24, 15, 7, 30, 15);
            this.ldpGraceDate.DatePickerWidth = 90;
            this.ldpGraceDate.IsMandatory = false;
            this.ldpGraceDate.IsRequired = false;
            this.ldpGraceDate.LabelText = "Grace date:";
            this.ldpGraceDate.LabelWidth = 63;
            this.ldpGraceDate.Location = new System.Drawing.Point(458, 67);
            this.ldpGraceDate.Name = "ldpGraceDate";
            this.ldpGraceDate.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.GreaterThanEqualTo;
            this.ldpGraceDate.ShowUpDown = false;
            this.ldpGraceDate.Size = new System.Drawing.Size(90, 36);
            this.ldpGraceDate.TabIndex = 52;
            this.ldpGraceDate.Tag = "ldpGraceDate";
            this.ldpGraceDate.ValueToCompare = null;
            // 
            // chkIsGrace
            // 
            this.chkIsGrace.AutoSize = true;
            this.chkIsGrace.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIsGrace.Location = new System.Drawing.Point(328, 82);
            this.chkIsGrace.Name = "chkIsGrace";
            this.chkIsGrace.Size = new System.Drawing.Size(125, 18);
            this.chkIsGrace.TabIndex = 51;
            this.chkIsGrace.Tag = "chkIsGrace";
            this.chkIsGrace.Text = "This is a grace note";
            this.chkIsGrace.UseVisualStyleBackColor = false;
            this.chkIsGrace.CheckedChanged += new System.EventHandler(this.chkIsGrace_CheckedChanged);
            // 
            // ldpDateCreated
            // 
            this.ldpDateCreated.CausesValidation = false;
            this.ldpDateCreated.CompareWith = null;
            this.ldpDateCreated.DatePickerCausesValidation = true;
            this.ldpDateCreated.DatePickerEnabled = false;
            this.ldpDateCreated.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ldpDateCreated.DatePickerMaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            this.ldpDateCreated.DatePickerMinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ldpDateCreated.DatePickerValue = new System.DateTime(2003, 10, 9, 0, 0, 0, 0);
            this.ldpDateCreated.DatePickerWidth = 90;
            this.ldpDateCreated.IsMandatory = false;
            this.ldpDateCreated.IsRequired = false;
            this.ldpDateCreated.LabelText = "Date:";
            this.ldpDateCreated.LabelWidth = 33;
            this.ldpDateCreated.Location = new System.Drawing.Point(10, 290);
            this.ldpDateCreated.Name = "ldpDateCreated";
            this.ldpDateCreated.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.GreaterThanEqualTo;
            this.ldpDateCreated.ShowUpDown = false;
            this.ldpDateCreated.Size = new System.Drawing.Size(90, 36);
            this.ldpDateCreated.TabIndex = 80;
            this.ldpDateCreated.TabStop = false;
            this.ldpDateCreated.Tag = "ldpDate";
            this.ldpDateCreated.ValueToCompare = null;
            // 
            // lcgLocationID
            // 
            this.lcgLocationID.AddBlankRow = true;
            this.lcgLocationID.ComboBoxCausesValidation = true;
            this.lcgLocationID.ComboBoxDataSource = null;
            this.lcgLocationID.ComboBoxDescriptionMember = "";
            this.lcgLocationID.ComboBoxDisplayMember = "";
            this.lcgLocationID.ComboBoxEnabled = true;
            this.lcgLocationID.ComboBoxItemHeight = 13;
            this.lcgLocationID.ComboBoxMaxDropDownItems = 8;
            this.lcgLocationID.ComboBoxMaxLength = 0;
            this.lcgLocationID.ComboBoxSelectedIndex = -1;
            this.lcgLocationID.ComboBoxSelectedItem = null;
            this.lcgLocationID.ComboBoxSelectedText = "";
            this.lcgLocationID.ComboBoxSelectedValue = null;
            this.lcgLocationID.ComboBoxShowDescription = false;
            this.lcgLocationID.ComboBoxSorted = false;
            this.lcgLocationID.ComboBoxTabIndex = 1;
            this.lcgLocationID.ComboBoxText = "";
            this.lcgLocationID.ComboBoxValueMember = "";
            this.lcgLocationID.ComboBoxWidth = 278;
            this.lcgLocationID.IsRequired = false;
            this.lcgLocationID.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
            this.lcgLocationID.LabelTabIndex = 0;
            this.lcgLocationID.LabelText = "Location no.:";
            this.lcgLocationID.LabelWidth = 66;
            this.lcgLocationID.Location = new System.Drawing.Point(328, 20);
            this.lcgLocationID.Name = "lcgLocationID";
            this.lcgLocationID.Size = new System.Drawing.Size(278, 37);
            this.lcgLocationID.TabIndex = 30;
            this.lcgLocationID.Tag = "lcgLocationID";
            this.lcgLocationID.ViewEnabled = false;
            this.lcgLocationID.ComboBoxSelectedIndexChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.ComboBoxSelectedIndexChangedHandler(this.lcgLocationID_ComboBoxSelectedIndexChanged);
            // 
            // lcgCustomerID
            // 
            this.lcgCustomerID.AddBlankRow = true;
            this.lcgCustomerID.ComboBoxCausesValidation = true;
            this.lcgCustomerID.ComboBoxDataSource = null;
            this.lcgCustomerID.ComboBoxDescriptionMember = "";
            this.lcgCustomerID.ComboBoxDisplayMember = "";
            this.lcgCustomerID.ComboBoxEnabled = true;
            this.lcgCustomerID.ComboBoxItemHeight = 13;
            this.lcgCustomerID.ComboBoxMaxDropDownItems = 8;
            this.lcgCustomerID.ComboBoxMaxLength = 0;
            this.lcgCustomerID.ComboBoxSelectedIndex = -1;
            this.lcgCustomerID.ComboBoxSelectedItem = null;
            this.lcgCustomerID.ComboBoxSelectedText = "";
            this.lcgCustomerID.ComboBoxSelectedValue = null;
            this.lcgCustomerID.ComboBoxShowDescription = false;
            this.lcgCustomerID.ComboBoxSorted = false;
            this.lcgCustomerID.ComboBoxTabIndex = 1;
            this.lcgCustomerID.ComboBoxText = "";
            this.lcgCustomerID.ComboBoxValueMember = "";
            this.lcgCustomerID.ComboBoxWidth = 278;
            this.lcgCustomerID.IsRequired = false;
            this.lcgCustomerID.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
            this.lcgCustomerID.LabelTabIndex = 0;
            this.lcgCustomerID.LabelText = "Customer no.:";
            this.lcgCustomerID.LabelWidth = 111;
            this.lcgCustomerID.Location = new System.Drawing.Point(10, 20);
            this.lcgCustomerID.Name = "lcgCustomerID";
            this.lcgCustomerID.Size = new System.Drawing.Size(278, 37);
            this.lcgCustomerID.TabIndex = 10;
            this.lcgCustomerID.Tag = "lcgCustomerID";
            this.lcgCustomerID.ViewEnabled = false;
            this.lcgCustomerID.ComboBoxSelectedIndexChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.ComboBoxSelectedIndexChangedHandler(this.lcgCustomerID_ComboBoxSelectedIndexChanged);
            // 
            // btnLocationSearchNo
            // 
            this.btnLocationSearchNo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.btnLocationSearchNo.Enabled = false;
            this.btnLocationSearchNo.ForeColor = System.Drawing.Color.Yellow;
            this.btnLocationSearchNo.Location = new System.Drawing.Point(616, 36);
            this.btnLocationSearchNo.Name = "btnLocationSearchNo";
            this.btnLocationSearchNo.Size = new System.Drawing.Size(20, 20);
            this.btnLocationSearchNo.TabIndex = 40;
            this.btnLocationSearchNo.Tag = "btnLookUp";
            this.btnLocationSearchNo.Text = "...";
            this.btnLocationSearchNo.UseVisualStyleBackColor = false;
            // 
            // btnCustomerSearch
            // 
            this.btnCustomerSearch.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.btnCustomerSearch.Enabled = false;
            this.btnCustomerSearch.ForeColor = System.Drawing.Color.Yellow;
            this.btnCustomerSearch.Location = new System.Drawing.Point(298, 36);
            this.btnCustomerSearch.Name = "btnCustomerSearch";
            this.btnCustomerSearch.Size = new System.Drawing.Size(20, 20);
            this.btnCustomerSearch.TabIndex = 20;
            this.btnCustomerSearch.Tag = "btnLookUp";
            this.btnCustomerSearch.Text = "...";
            this.btnCustomerSearch.UseVisualStyleBackColor = false;
            // 
            // ltgUserName
            // 
            this.ltgUserName.Expression = "";
            this.ltgUserName.IsMandatory = false;
            this.ltgUserName.IsRequired = false;
            this.ltgUserName.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp.LabelAlignment.Left;
            this.ltgUserName.LabelTabIndex = 0;
            this.ltgUserName.LabelText = "Entered by:";
            this.ltgUserName.LabelWidth = 61;
            this.ltgUserName.Length = 0;
            this.ltgUserName.Location = new System.Drawing.Point(110, 290);
            this.ltgUserName.Name = "ltgUserName";
            this.ltgUserName.Size = new System.Drawing.Size(256, 36);
            this.ltgUserName.TabIndex = 90;
            this.ltgUserName.Tag = "ltgEnteredBy";
            this.ltgUserName.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgUserName.TextBoxCausesValidation = true;
            this.ltgUserName.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgUserName.TextBoxEnabled = true;
            this.ltgUserName.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgUserName.TextBoxHeight = 20;
            this.ltgUserName.TextBoxMaxLength = 32767;
            this.ltgUserName.TextBoxMultiline = false;
            this.ltgUserName.TextBoxPasswordChar = '\0';
            this.ltgUserName.TextBoxReadOnly = false;
            this.ltgUserName.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgUserName.TextBoxTabIndex = 1;
            this.ltgUserName.TextBoxText = "";
            this.ltgUserName.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgUserName.TextBoxWidth = 256;
            this.ltgUserName.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.None;
            this.ltgUserName.ViewEnabled = false;
            // 
            // ltgNoteSubject
            // 
            this.ltgNoteSubject.Expression = "";
            this.ltgNoteSubject.IsMandatory = false;
            this.ltgNoteSubject.IsRequired = true;
            this.ltgNoteSubject.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp.LabelAlignment.Left;
            this.ltgNoteSubject.LabelTabIndex = 0;
            this.ltgNoteSubject.LabelText = "Subject:";
            this.ltgNoteSubject.LabelWidth = 46;
            this.ltgNoteSubject.Length = 0;
            this.ltgNoteSubject.Location = new System.Drawing.Point(10, 114);
            this.ltgNoteSubject.Name = "ltgNoteSubject";
            this.ltgNoteSubject.Size = new System.Drawing.Size(590, 36);
            this.ltgNoteSubject.TabIndex = 60;
            this.ltgNoteSubject.Tag = "ltgSubject";
            this.ltgNoteSubject.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgNoteSubject.TextBoxCausesValidation = true;
            this.ltgNoteSubject.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgNoteSubject.TextBoxEnabled = true;
            this.ltgNoteSubject.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgNoteSubject.TextBoxHeight = 20;
            this.ltgNoteSubject.TextBoxMaxLength = 25;
            this.ltgNoteSubject.TextBoxMultiline = false;
            this.ltgNoteSubject.TextBoxPasswordChar = '\0';
            this.ltgNoteSubject.TextBoxReadOnly = false;
            this.ltgNoteSubject.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgNoteSubject.TextBoxTabIndex = 1;
            this.ltgNoteSubject.TextBoxText = "";
            this.ltgNoteSubject.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgNoteSubject.TextBoxWidth = 590;
            this.ltgNoteSubject.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.None;
            this.ltgNoteSubject.ViewEnabled = false;
            this.ltgNoteSubject.Leave += new System.EventHandler(this.ltgNoteSubject_Leave);
            // 
            // ltgNote
            // 
            this.ltgNote.Expression = "";
            this.ltgNote.IsMandatory = true;
            this.ltgNote.IsRequired = false;
            this.ltgNote.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp.LabelAlignment.Left;
            this.ltgNote.LabelTabIndex = 0;
            this.ltgNote.LabelText = "Note:";
            this.ltgNote.LabelWidth = 33;
            this.ltgNote.Length = 0;
            this.ltgNote.Location = new System.Drawing.Point(10, 160);
            this.ltgNote.Name = "ltgNote";
            this.ltgNote.Size = new System.Drawing.Size(590, 120);
            this.ltgNote.TabIndex = 70;
            this.ltgNote.Tag = "ltgNote";
            this.ltgNote.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgNote.TextBoxCausesValidation = true;
            this.ltgNote.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgNote.TextBoxEnabled = true;
            this.ltgNote.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgNote.TextBoxHeight = 100;
            this.ltgNote.TextBoxMaxLength = 4000;
            this.ltgNote.TextBoxMultiline = true;
            this.ltgNote.TextBoxPasswordChar = '\0';
            this.ltgNote.TextBoxReadOnly = false;
            this.ltgNote.TextBoxScrollBar = System.Windows.Forms.ScrollBars.Vertical;
            this.ltgNote.TextBoxTabIndex = 1;
            this.ltgNote.TextBoxText = "";
            this.ltgNote.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgNote.TextBoxWidth = 590;
            this.ltgNote.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.None;
            this.ltgNote.ViewEnabled = false;
            this.ltgNote.Leave += new System.EventHandler(this.ltgNote_Leave);
            // 
            // lcgNoteTypeID
            // 
            this.lcgNoteTypeID.AddBlankRow = false;
            this.lcgNoteTypeID.ComboBoxCausesValidation = true;
            this.lcgNoteTypeID.ComboBoxDataSource = null;
            this.lcgNoteTypeID.ComboBoxDescriptionMember = "";
            this.lcgNoteTypeID.ComboBoxDisplayMember = "";
            this.lcgNoteTypeID.ComboBoxEnabled = true;
            this.lcgNoteTypeID.ComboBoxItemHeight = 13;
            this.lcgNoteTypeID.ComboBoxMaxDropDownItems = 8;
            this.lcgNoteTypeID.ComboBoxMaxLength = 0;
            this.lcgNoteTypeID.ComboBoxSelectedIndex = -1;
            this.lcgNoteTypeID.ComboBoxSelectedItem = null;
            this.lcgNoteTypeID.ComboBoxSelectedText = "";
            this.lcgNoteTypeID.ComboBoxSelectedValue = null;
            this.lcgNoteTypeID.ComboBoxShowDescription = false;
            this.lcgNoteTypeID.ComboBoxSorted = false;
            this.lcgNoteTypeID.ComboBoxTabIndex = 1;
            this.lcgNoteTypeID.ComboBoxText = "";
            this.lcgNoteTypeID.ComboBoxValueMember = "";
            this.lcgNoteTypeID.ComboBoxWidth = 278;
            this.lcgNoteTypeID.IsMandatory = true;
            this.lcgNoteTypeID.IsRequired = false;
            this.lcgNoteTypeID.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
            this.lcgNoteTypeID.LabelTabIndex = 0;
            this.lcgNoteTypeID.LabelText = "Note category:";
            this.lcgNoteTypeID.LabelWidth = 77;
            this.lcgNoteTypeID.Location = new System.Drawing.Point(10, 67);
            this.lcgNoteTypeID.Name = "lcgNoteTypeID";
            this.lcgNoteTypeID.Size = new System.Drawing.Size(278, 37);
            this.lcgNoteTypeID.TabIndex = 50;
            this.lcgNoteTypeID.Tag = "lcgNoteID";
            this.lcgNoteTypeID.ViewEnabled = false;
            this.lcgNoteTypeID.ComboBoxSelectedIndexChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.ComboBoxSelectedIndexChangedHandler(this.lcgNoteTypeID_ComboBoxSelectedIndexChanged);
            // 
            // dialog
            // 
            this.dialog.BrowseButtonHeight = 23;
            this.dialog.BrowseButtonLocationX = 260;
            this.dialog.BrowseButtonLocationY = 16;
            this.dialog.BrowseButtonSize = new System.Drawing.Size(75, 23);
            this.dialog.BrowseButtonTag = "btnBrowse";
            this.dialog.BrowseButtonText = "Browse...";
            this.dialog.FileFilter = "PDF Files|*.pdf|Word Documents|*.doc|Text Files|*.txt|All Files|*.*";
            this.dialog.HeaderLabelText = "File path:";
            this.dialog.HeaderLabelWidth = 50;
            this.dialog.Location = new System.Drawing.Point(10, 336);
            this.dialog.MessageKey = "";
            this.dialog.Name = "dialog";
            this.dialog.Size = new System.Drawing.Size(340, 50);
            this.dialog.TabIndex = 95;
            this.dialog.Tag = "NordabexFileNameTextBox";
            this.dialog.TextBoxHeight = 20;
            this.dialog.TextBoxWidth = 250;
            this.dialog.TextBoxLeave += new NORDABEX.UMS.FWK.UI.NordabexOpenFileDialog.TextBoxLeaveHandler(this.dialog_TextBoxLeave);
            this.dialog.FileTextChanged += new NORDABEX.UMS.FWK.UI.NordabexOpenFileDialog.FileTextChangedHandler(this.dialog_FileTextChanged);
            // 
            // btnOpenFile
            // 
            this.btnOpenFile.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.btnOpenFile.Enabled = false;
            this.btnOpenFile.ForeColor = System.Drawing.Color.Yellow;
            this.btnOpenFile.Location = new System.Drawing.Point(365, 352);
            this.btnOpenFile.Name = "btnOpenFile";
            this.btnOpenFile.Size = new System.Drawing.Size(75, 23);
            this.btnOpenFile.TabIndex = 40;
            this.btnOpenFile.Tag = "mnuFileOpen";
            this.btnOpenFile.Text = "Open";
            this.btnOpenFile.UseVisualStyleBackColor = false;
            this.btnOpenFile.Click += new System.EventHandler(this.btnOpenFile_Click);
            // 
            // lcgPrintOnID
            // 
            this.lcgPrintOnID.AddBlankRow = true;
            this.lcgPrintOnID.ComboBoxCausesValidation = true;
            this.lcgPrintOnID.ComboBoxDataSource = null;
            this.lcgPrintOnID.ComboBoxDescriptionMember = "";
            this.lcgPrintOnID.ComboBoxDisplayMember = "";
            this.lcgPrintOnID.ComboBoxEnabled = true;
            this.lcgPrintOnID.ComboBoxItemHeight = 13;
            this.lcgPrintOnID.ComboBoxMaxDropDownItems = 8;
            this.lcgPrintOnID.ComboBoxMaxLength = 0;
            this.lcgPrintOnID.ComboBoxSelectedIndex = -1;
            this.lcgPrintOnID.ComboBoxSelectedItem = null;
            this.lcgPrintOnID.ComboBoxSelectedText = "";
            this.lcgPrintOnID.ComboBoxSelectedValue = null;
            this.lcgPrintOnID.ComboBoxShowDescription = false;
            this.lcgPrintOnID.ComboBoxSorted = false;
            this.lcgPrintOnID.ComboBoxTabIndex = 1;
            this.lcgPrintOnID.ComboBoxText = "";
            this.lcgPrintOnID.ComboBoxValueMember = "";
            this.lcgPrintOnID.ComboBoxWidth = 278;
            this.lcgPrintOnID.IsRequired = false;
            this.lcgPrintOnID.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
            this.lcgPrintOnID.LabelTabIndex = 0;
            this.lcgPrintOnID.LabelText = "";
            this.lcgPrintOnID.LabelWidth = 0;
            this.lcgPrintOnID.Location = new System.Drawing.Point(10, 386);
            this.lcgPrintOnID.Name = "lcgPrintOnID";
            this.lcgPrintOnID.Size = new System.Drawing.Size(278, 37);
            this.lcgPrintOnID.TabIndex = 100;
            this.lcgPrintOnID.Tag = "lcgPrintOnID";
            this.lcgPrintOnID.ViewEnabled = false;
            this.lcgPrintOnID.ComboBoxSelectedIndexChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.ComboBoxSelectedIndexChangedHandler(this.lcgPrintOnID_ComboBoxSelectedIndexChanged);
            // 
            // ldpExpirationDate
            // 
            this.ldpExpirationDate.CompareWith = null;
            this.ldpExpirationDate.DatePickerCausesValidation = true;
            this.ldpExpirationDate.DatePickerEnabled = true;
            this.ldpExpirationDate.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ldpExpirationDate.DatePickerMaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            this.ldpExpirationDate.DatePickerMinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ldpExpirationDate.DatePickerValue = new System.DateTime(2008, 12, 23, 0, 0, 0, 0);
            this.ldpExpirationDate.DatePickerWidth = 90;
            this.ldpExpirationDate.IsMandatory = false;
            this.ldpExpirationDate.IsRequired = false;
            this.ldpExpirationDate.LabelText = "Expiration date:";
            this.ldpExpirationDate.LabelWidth = 80;
            this.ldpExpirationDate.Location = new System.Drawing.Point(298, 386);
            this.ldpExpirationDate.Name = "ldpExpirationDate";
            this.ldpExpirationDate.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.GreaterThanEqualTo;
            this.ldpExpirationDate.ShowUpDown = false;
            this.ldpExpirationDate.Size = new System.Drawing.Size(90, 36);
            this.ldpExpirationDate.TabIndex = 105;
            this.ldpExpirationDate.Tag = "ldpExpirationDate";
            this.ldpExpirationDate.ValueToCompare = null;
            // 
            // SetupCustomerLocationNote
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(666, 490);
            this.Controls.Add(this.grpCustomerLocationDetails);
            this.Name = "SetupCustomerLocationNote";
            this.Tag = "SetupCustomerLocationNote";
            this.Text = "Setup Customer - Location Note";
            this.PermissionChanged += new NORDABEX.UMS.FWK.UI.NordabexForms.PermissionChangedHandler(this.SetupCustomerLocationNote_PermissionChanged);
            this.Controls.SetChildIndex(this.grpCustomerLocationDetails, 0);
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.grpCustomerLocationDetails.ResumeLayout(false);
            this.grpCustomerLocationDetails.PerformLayout();
            this.ResumeLayout(false);

        }
        /// <summary>
        /// Loads the combo lists, then locks the owning customer or location so the note cannot be
        /// moved to another owner. Returns true on success; a service or other exception is shown
        /// in a message box and false is returned.
        /// </summary>
        public override bool PreLoadData()
        {
            try
            {
                // Runs first so the combos are bound before their text is overwritten below.
                // PrePopulate reports its own errors and does not rethrow, so this method still
                // carries on after a failed lookup.
                PrePopulate(intCompanyID);

                // Customer and additional-bill notes share one path; only the payment-center
                // default differs further down.
                if ((NoteType == NORDABEX.UMS.Client.Utils.Enumerations.NoteType.Customer) || (NoteType == NORDABEX.UMS.Client.Utils.Enumerations.NoteType.CustomerAdditionalBill))
                {

                    lcgCustomerID.ComboBoxEnabled = false;
                    // The Simple style with the combo disabled turns it into a fixed text display,
                    // so assigning ComboBoxText shows the number without needing a matching list
                    // item.
                    lcgCustomerID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
                    lcgCustomerID.ComboBoxText = CustomerNo;

                    // A location is locked only when the caller passed a real id; with zero the
                    // user may pick one from the list PrePopulate bound.
                    if (LocationID > 0)
                    {
                        lcgLocationID.ComboBoxEnabled = false;
                        lcgLocationID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
                        lcgLocationID.ComboBoxText = LocationNo;
                    }

                    // New notes only: an edited note keeps its stored author, date and flags.
                    if (base.FormMode == FormModes.Add)
                    {
                        // With a bound source the defaults go into the row, so data binding
                        // displays them; with no source the user name goes straight into the text
                        // box.
                        if (DataSource != null)
                        {
                            // The exact runtime type is compared, so a subclass of DataTable or
                            // DataSet matches neither branch and no defaults are written.
                            if (DataSource.GetType() == typeof(DataTable))
                            {
                                ((DataTable)DataSource).Rows[0]["UserName"] = strUserName;
                                ((DataTable)DataSource).Rows[0]["DateCreated"] = System.DateTime.Now;
                                ((DataTable)DataSource).Rows[0]["IsGrace"] = false;
                                // IsDisplayed and IsPaymentCenter may be absent from the table, so
                                // they are reset only if the column exists; writing a missing
                                // column would throw.
                                if (((DataTable)DataSource).Columns.Contains("IsDisplayed"))
                                {
                                    ((DataTable)DataSource).Rows[0]["IsDisplayed"] = false;
                                }
                                if (((DataTable)DataSource).Columns.Contains("IsPaymentCenter"))
                                {
                                    ((DataTable)DataSource).Rows[0]["IsPaymentCenter"] = false;
                                }
                            }
                            else if (DataSource.GetType() == typeof(DataSet))
                            {
                                ((DataSet)DataSource).Tables["CustomerNote"].Rows[0]["UserName"] = strUserName;
                                ((DataSet)DataSource).Tables["CustomerNote"].Rows[0]["DateCreated"] = System.DateTime.Now;
                                ((DataSet)DataSource).Tables["CustomerNote"].Rows[0]["IsGrace"] = false;
                                if (((DataSet)DataSource).Tables["CustomerNote"].Columns.Contains("IsDisplayed"))
                                {
                                    ((DataSet)DataSource).Tables["CustomerNote"].Rows[0]["IsDisplayed"] = false;
                                }
                                if (((DataSet)DataSource).Tables["CustomerNote"].Columns.Contains("IsPaymentCenter"))
                                {
                                    ((DataSet)DataSource).Tables["CustomerNote"].Rows[0]["IsPaymentCenter"] = false;
                                }
                            }
                            chkIsGrace.Checked = false;
                            // An additional-bill note keeps its payment-center tick; FormLoad
                            // forces it on and locks it for that note type.
                            if (NoteType != NORDABEX.UMS.Client.Utils.Enumerations.NoteType.CustomerAdditionalBill)
                            {
                                chkIsPaymentCenter.Checked = false;
                            }
                        }
                        else
                        {
                            ltgUserName.TextBoxText = strUserName;
                        }
                    }
                }
                else if (NoteType == NORDABEX.UMS.Client.Utils.Enumerations.NoteType.Location)
                {

                    lcgLocationID.ComboBoxEnabled = false;
                    lcgLocationID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
                    lcgLocationID.ComboBoxText = LocationNo;
                    if (base.FormMode == FormModes.Add)
                    {
                        if (DataSource != null)
                        {
                            if (DataSource.GetType() == typeof(DataTable))
                            {
                                ((DataTable)DataSource).Rows[0]["UserName"] = strUserName;
                                // Only user name and grace are seeded for location notes; the
                                // created date is left to the data source.
                                if (((DataTable)DataSource).Columns.Contains("IsGrace"))
                                {
                                    ((DataTable)DataSource).Rows[0]["IsGrace"] = false;
                                }
                            }
                            else if (DataSource.GetType() == typeof(DataSet))
                            {
                                ((DataSet)DataSource).Tables["LocationNote"].Rows[0]["UserName"] = strUserName;
                                if (((DataSet)DataSource).Tables["LocationNote"].Columns.Contains("IsGrace"))
                                {
                                    ((DataSet)DataSource).Tables["LocationNote"].Rows[0]["IsGrace"] = false;
                                }
                            }
                        }
                        else
                        {
                            ltgUserName.TextBoxText = strUserName;
                        }
                    }
                }
                // The author name is never edited by hand; it comes from the row or from
                // strUserName.
                ltgUserName.TextBoxEnabled = false;
                // The grace checkbox is turned off when AccessManager.GetPermission(212) returns
                // zero or less; PermissionChanged and EnableGraceDate can change its state again
                // later.
                if (AccessManager.GetPermission(212) <= 0)
                {
                    chkIsGrace.EnableControl(false);
                }
                return true;
            }
            catch (FacadeException objFacadeException)
            {
                MessageBox.Show(this, objFacadeException.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception exc)
            {
                MessageBox.Show(this, CustomMessage.Get(exc), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return false;
        }
        /// <summary>
        /// Runs when the user leaves the note box and only if the subject is blank: it fills the
        /// subject from the start of the note and writes the note, subject and flag states straight
        /// into row 0. If a subject was typed, nothing is written here and the bindings carry the
        /// values.
        /// </summary>
        private void ltgNote_Leave(object sender, System.EventArgs e)
        {
            try
            {
                if (ltgNoteSubject.TextBoxText.Trim().Length == 0)
                {
                    string noteSubject = GetNoteSubject();
                    ltgNoteSubject.TextBoxText = noteSubject;

                    if (DataSource != null)
                    {
                        // The DataSet path uses the first table by position, not by name, so it
                        // relies on the note table being first in the set.
                        if (DataSource.GetType() == typeof(DataSet))
                        {
                            ((DataSet)DataSource).Tables[0].Rows[0]["Note"] = ltgNote.TextBoxText;
                            ((DataSet)DataSource).Tables[0].Rows[0]["NoteSubject"] = noteSubject.Trim();
                            ((DataSet)DataSource).Tables[0].Rows[0]["IsGrace"] = chkIsGrace.Checked;
                            // Optional flag columns are copied only when present, as in
                            // PreLoadData.
                            if (((DataSet)DataSource).Tables[0].Columns.Contains("IsDisplayed"))
                            {
                                ((DataSet)DataSource).Tables[0].Rows[0]["IsDisplayed"] = chkIsDisplayed.Checked;
                            }
                            if (((DataSet)DataSource).Tables[0].Columns.Contains("IsPaymentCenter"))
                            {
                                ((DataSet)DataSource).Tables[0].Rows[0]["IsPaymentCenter"] = chkIsPaymentCenter.Checked;
                            }
                        }
                        else if (DataSource.GetType() == typeof(DataTable))
                        {
                            ((DataTable)DataSource).Rows[0]["Note"] = ltgNote.TextBoxText;
                            ((DataTable)DataSource).Rows[0]["NoteSubject"] = noteSubject.Trim();
                            ((DataTable)DataSource).Rows[0]["IsGrace"] = chkIsGrace.Checked;
                            if (((DataTable)DataSource).Columns.Contains("IsDisplayed"))
                            {
                                ((DataTable)DataSource).Rows[0]["IsDisplayed"] = chkIsDisplayed.Checked;
                            }
                            if (((DataTable)DataSource).Columns.Contains("IsPaymentCenter"))
                            {
                                ((DataTable)DataSource).Rows[0]["IsPaymentCenter"] = chkIsPaymentCenter.Checked;
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(this, CustomMessage.Get(exc), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Leaving the subject box empty while a note exists fills the subject again from the note,
        /// so clearing the subject does not stay cleared once focus moves.
        /// </summary>
        private void ltgNoteSubject_Leave(object sender, System.EventArgs e)
        {
            try
            {
                if (ltgNoteSubject.TextBoxText.Trim().Length == 0 && ltgNote.TextBoxText != "")
                {
                    // Reuses the note handler instead of repeating its logic; the sender is not
                    // read there.
                    this.ltgNote_Leave(ltgNoteSubject, EventArgs.Empty);
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(this, CustomMessage.Get(exc), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// A change of customer can enable or disable grace and alter which print-on choices apply,
        /// so both are refreshed before the flags are set.
        /// </summary>
        private void lcgCustomerID_ComboBoxSelectedIndexChanged()
        {
            //If Customer Text exists then only Grace date can be allowed     
            EnableGraceDate();
            // Refiltered here because the filter depends on whether the customer text is empty.
            SetFilterOnNotePrintOn();
            if ((Convert.ToInt32(lcgCustomerID.ComboBoxSelectedValue) > 0) && (NoteType == NORDABEX.UMS.Client.Utils.Enumerations.NoteType.Customer) || (NoteType == NORDABEX.UMS.Client.Utils.Enumerations.NoteType.CustomerAdditionalBill))
            {
                chkIsPaymentCenter.Enabled = true;
                chkIsDisplayed.Enabled = true;
            }
            else
            {
                // When the flags are disabled they are also unticked, so Save, which writes both
                // flags as they stand, never keeps a value the user can no longer see or change.
                chkIsPaymentCenter.Enabled = false;
                chkIsDisplayed.Enabled = false;
                chkIsDisplayed.Checked = false;
                chkIsPaymentCenter.Checked = false;
            }


        }
        /// <summary>
        /// Grace needs both a customer and a location, and the print-on filter depends on both, so
        /// a location change refreshes both.
        /// </summary>
        private void lcgLocationID_ComboBoxSelectedIndexChanged()
        {
            //If Location Text exists then only Grace date can be allowed    
            EnableGraceDate();
            SetFilterOnNotePrintOn();
        }
        /// <summary>
        /// Binds the controls to an existing note row, or builds a new row when the caller gave no
        /// data source, then applies defaults for the note type and mode. Errors are shown in a
        /// message box and the form stays open in whatever state it reached.
        /// </summary>
        public override void FormLoad()
        {
            try
            {
                if (DataSource != null)
                {
                    // Bindings are set before the defaults below, so setting a checkbox or picker
                    // afterwards can push its value into the bound row.
                    SetDataBindings();
                    if (NoteType == NORDABEX.UMS.Client.Utils.Enumerations.NoteType.Customer || NoteType == NORDABEX.UMS.Client.Utils.Enumerations.NoteType.CustomerAdditionalBill)
                    {
                        // In Add mode grace and expiration start off and dated today; the user
                        // enables them through the grace checkbox and the print-on combo.
                        if (base.FormMode == FormModes.Add)
                        {
                            chkIsGrace.Checked = false;
                            ldpGraceDate.EnableControl(false);
                            ldpGraceDate.DatePickerValue = System.DateTime.Today;
                            ldpExpirationDate.EnableControl(false);
                            ldpExpirationDate.DatePickerValue = System.DateTime.Today;

                            // An additional-bill note is always a payment-center note: the box is
                            // ticked, locked and written to the row so Save sends true.
                            if (NoteType == NORDABEX.UMS.Client.Utils.Enumerations.NoteType.CustomerAdditionalBill)
                            {
                                chkIsPaymentCenter.Checked = true;
                                chkIsPaymentCenter.Enabled = false;
                                ((DataSet)DataSource).Tables[0].Rows[0]["IsPaymentCenter"] = true;
                            }
                            else
                            {
                                chkIsPaymentCenter.Enabled = true;
                                chkIsPaymentCenter.Checked = false;
                                ((DataSet)DataSource).Tables[0].Rows[0]["IsPaymentCenter"] = false;
                            }
                            ((DataSet)DataSource).AcceptChanges();
                        }
                        // A new customer note with no location given asks the server for the
                        // customer's locations; with exactly one, it is written into the row as
                        // the note's location. Zero or several results leave LocationID untouched
                        // for the user to choose.
                        if (LocationID < 1 && base.FormMode == FormModes.Add)
                        {
                            DataTable dt = RemoteObjects.Invoke<ICustomerUtils, DataTable>(objCustomerUtils => objCustomerUtils.LocationOnAccountNo(intCustomerID));

                            if (dt.Rows.Count == 1)
                            {
                                ((DataSet)DataSource).Tables[0].Rows[0]["LocationID"] = dt.Rows[0]["LocationID"];
                                ((DataSet)DataSource).AcceptChanges();
                            }
                        }
                    }
                    else
                    {
                        // Location notes cannot be message-center or payment-center notes, so both
                        // flags are cleared and locked below.
                        if (base.FormMode == FormModes.Add)
                        {
                            ldpExpirationDate.DatePickerValue = System.DateTime.Today;

                        }

                        chkIsDisplayed.Enabled = false;
                        chkIsDisplayed.Checked = false;

                        chkIsPaymentCenter.Enabled = false;
                        chkIsPaymentCenter.Checked = false;
                        if (base.FormMode == FormModes.Add)
                        {
                            // A new location note needs a "LocationNote" table; it is built only
                            // if the passed set lacks one.
                            if (NoteType == NORDABEX.UMS.Client.Utils.Enumerations.NoteType.Location && !((DataSet)DataSource).Tables.Contains("LocationNote"))
                            {
                                base.BuildDataSource("LocationNote");
                            }
                        }
                    }
                    // In Edit mode an attached file is shown by its stored name and the path box
                    // is locked, so the user can open the stored copy but not point it at another
                    // file.
                    if (base.FormMode == FormModes.Edit)
                    {
                        if (((DataSet)DataSource).Tables[0].Rows[0]["NoteDocFileName"] != null && ((DataSet)DataSource).Tables[0].Rows[0]["NoteDocFileName"].ToString() != string.Empty)
                        {
                            string fileName = ((DataSet)DataSource).Tables[0].Rows[0]["NoteDocFileName"].ToString();

                            dialog.NordabexFileNameTextBox.Text = fileName;
                            dialog.NordabexFileNameTextBox.Enabled = false;
                            btnOpenFile.Enabled = true;
                        }
                        else
                        {
                            btnOpenFile.Enabled = false;
                        }

                        // Copies the stored grace date into the picker; Convert.ToDateTime runs on
                        // the raw column value.
                        ldpGraceDate.DatePickerValue = Convert.ToDateTime(((DataSet)DataSource).Tables[0].Rows[0]["GraceDate"]);
                        if (NoteType != NORDABEX.UMS.Client.Utils.Enumerations.NoteType.Location)
                        {
                            chkIsDisplayed.Enabled = true;
                        }
                    }
                }
                else
                {
                    // Starts as an empty table, so a note type that matches neither branch leaves
                    // it with no rows and the user name is not set.
                    DataTable dt = new DataTable();
                    if (NoteType == NORDABEX.UMS.Client.Utils.Enumerations.NoteType.Location)
                    {
                        dt = this.BuildDataSource("LocationNote");
                    }
                    else if (NoteType == NORDABEX.UMS.Client.Utils.Enumerations.NoteType.Customer || NoteType == NORDABEX.UMS.Client.Utils.Enumerations.NoteType.CustomerAdditionalBill)
                    {
                        dt = this.BuildDataSource("CustomerNote");
                    }

                    if (dt != null && dt.Rows.Count > 0)
                    {
                        dt.Rows[0]["UserName"] = strUserName;
                    }
                    SetDataBindings();
                }
                // With neither a customer nor a location entered, grace and expiration cannot be
                // used at all.
                if ((lcgLocationID.ComboBoxText.Trim().Length == 0) && (lcgCustomerID.ComboBoxText.Trim().Length == 0))
                {
                    chkIsGrace.Checked = false;
                    chkIsGrace.EnableControl(false);
                    ldpGraceDate.EnableControl(false);
                    ldpExpirationDate.EnableControl(false);
                }

                // Applied last, once the customer and location text are final, so the print-on
                // list matches them.
                SetFilterOnNotePrintOn();

            }
            catch (FacadeException objFacadeException)
            {
                MessageBox.Show(this, objFacadeException.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception exc)
            {
                MessageBox.Show(this, CustomMessage.Get(exc), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Copies the control values into row 0 of the note table, reads a newly chosen attachment
        /// from disk, serialises the data source with GetXML and calls the location or customer
        /// service to create or update the note. Returns true after a successful call; with no
        /// parent form nothing is sent and false is returned; errors are shown and also return
        /// false.
        /// </summary>
        protected override bool Save()
        {
            try
            {
                if (FormParent != null)
                {
                    // Location notes go to ILocation; customer and additional-bill notes go to
                    // ICustomer further down.
                    if (NoteType == NORDABEX.UMS.Client.Utils.Enumerations.NoteType.Location)
                    {
                        DataTable dt = null;
                        if (base.FormMode == FormModes.Add)
                        {
                            dt = ((DataSet)DataSource).Tables["LocationNote"];

                            // A new location note removes any "CustomerNote" table so the XML sent
                            // to the service carries only the location note.
                            if (((DataSet)DataSource).Tables.Contains("CustomerNote"))
                            {
                                ((DataSet)DataSource).Tables.Remove("CustomerNote");
                            }
                        }
                        else
                        {
                            //Edit mode
                            if (((DataSet)DataSource).Tables[0].TableName == "LocationNote")
                            {
                                // An edited location note may arrive in either table, and the
                                // first table's name decides which one is written.
                                dt = ((DataSet)DataSource).Tables["LocationNote"];
                            }
                            else
                            {
                                dt = ((DataSet)DataSource).Tables["CustomerNote"];
                            }
                        }

                        if (dt != null && dt.Rows.Count > 0)
                        {
                            // Adds any columns the service expects but the table lacks, before
                            // values are written into them.
                            AddColoumns(dt);
                            if (base.FormMode == FormModes.Edit)
                            {
                                // An edited note read from a "CustomerNote" table has no
                                // LocationNoteID, so a computed column mirrors CustomerNoteID
                                // under that name; it is added only if missing.
                                DataColumn dc = new DataColumn("LocationNoteID", typeof(int));
                                dc.Expression = "CustomerNoteID";
                                if (!dt.Columns.Contains("LocationNoteID"))
                                {
                                    dt.Columns.Add(dc);
                                }
                            }
                            DataRow dr = dt.Rows[0];
                            // BeginEdit and EndEdit group the writes below into one row change.
                            dr.BeginEdit();                         
                            dr["AccountNo"] = lcgCustomerID.ComboBoxText.ToString();
                            dr["NoteType"] = lcgNoteTypeID.ComboBoxText.ToString();
                            dr["Note"] = ltgNote.TextBoxText.ToString();
                            // Throws if no note category is selected; the exception is caught
                            // below and the save returns false.
                            dr["NoteTypeID"] = lcgNoteTypeID.ComboBoxSelectedValue.ToString();
                            // The print-on id is written only when one is selected; otherwise the
                            // row keeps its previous value.
                            if (lcgPrintOnID.ComboBoxSelectedValue != null)
                            {
                                dr["PrintOnID"] = lcgPrintOnID.ComboBoxSelectedValue.ToString();
                            }

                            dr["ExpirationDate"] = ldpExpirationDate.DatePickerValue.ToString();
                            // Uses the LocationID property, not the combo, because the location
                            // combo is locked for location notes.
                            dr["LocationID"] = LocationID;
                            dr["UserAltered"] = intUserID;


                            // A subject that is null or empty in the row is derived from the note
                            // text, the same way as when leaving the note box.
                            if (dr["NoteSubject"] == DBNull.Value || dr["NoteSubject"] == null || dr["NoteSubject"].ToString() == String.Empty)
                            {
                                dr["NoteSubject"] = GetNoteSubject();
                            }


                            //File Name
                            if (dialog.FileName != String.Empty)
                            {
                                //allows the save operation when any other property of object other than the binary file is changed
                                //but the source file exists in the disk only when new path for file is chosen.
                                if ((base.FormMode == FormModes.Add) || (dialog.FileName != ((DataSet)DataSource).Tables[0].Rows[0]["NoteDocFileName"].ToString()))
                                {
                                    // A path that no longer exists is skipped here, leaving the
                                    // row's attachment as it was; IsValidData reports a missing
                                    // file before saving.
                                    if (File.Exists(dialog.FileName))
                                    {
                                        // Only the file name is stored, without its folder; this
                                        // is the value FormLoad later shows and the Open button
                                        // writes out.
                                        dr["NoteDocFileName"] = (new FileInfo(dialog.FileName)).Name;
                                        FileStream fstream = File.OpenRead(dialog.FileName);
                                        BinaryReader br = new BinaryReader(fstream);
                                        // The whole file is read into memory as one byte array;
                                        // the length is cast to Int32.
                                        dr["NoteDocument"] = br.ReadBytes((Int32)br.BaseStream.Length);
                                        br.Close();
                                        fstream.Close();
                                    }
                                }
                            }
                            else
                            {
                                // An empty path clears the attachment: no name and a zero-length
                                // document.
                                dr["NoteDocFileName"] = string.Empty;
                                dr["NoteDocument"] = new byte[0];
                            }

                            dr["Mode"] = base.FormMode;


                            // UserCreated is filled only when the stored mode text is "1";
                            // otherwise only UserAltered changes.
                            if (dr["Mode"].ToString() == "1")
                            {
                                dr["UserCreated"] = intUserID;
                            }
                            // With no customer account number, the note is detached from any
                            // customer and cannot be a grace note.
                            if (dr["AccountNo"].ToString() == "")
                                {
                                    dr["CustomerID"] = DBNull.Value;
                                dr["IsGrace"] = false;
                            }
                            dr.EndEdit();
                        }

                        //Save Data
                        string strNotesXml = GetXML();
                        // The create call returns an int, which is not used here.
                        if (base.FormMode == FormModes.Add)
                        {
                            RemoteObjects.Invoke<ILocation, int>(objLocation => objLocation.CreateLocationNote(strNotesXml));
                        }
                        else
                        {
                            RemoteObjects.Invoke<ILocation>(objLocation => objLocation.EditLocationNote(strNotesXml));
                        }
                    }
                    else if ((NoteType == NORDABEX.UMS.Client.Utils.Enumerations.NoteType.Customer) || (NoteType == NORDABEX.UMS.Client.Utils.Enumerations.NoteType.CustomerAdditionalBill))
                    {
                        // Customer notes are always read from the table named "CustomerNote"; a
                        // set without it fails here and the error is shown.
                        DataTable dt = ((DataSet)DataSource).Tables["CustomerNote"];

                        if (dt.Rows.Count > 0)
                        {
                            AddColoumns(dt);
                            DataRow dr = dt.Rows[0];
                            dr.BeginEdit();
                            dr["AccountNo"] = lcgCustomerID.ComboBoxText.ToString();
                            dr["NoteType"] = lcgNoteTypeID.ComboBoxText.ToString();
                            if (lcgPrintOnID.ComboBoxSelectedValue != null)
                            {
                                dr["PrintOnID"] = lcgPrintOnID.ComboBoxSelectedValue.ToString();
                            }
                            // The expiration date is written only while its picker group is
                            // enabled, which EnableExpirationDate ties to a print-on choice;
                            // otherwise the row keeps its existing value.
                            if (ldpExpirationDate.Enabled)
                            {
                                dr["ExpirationDate"] = ldpExpirationDate.DatePickerValue.ToString();
                            }
                            // Takes the CustomerID property the caller set, since the customer
                            // combo is locked for these note types.
                            dr["CustomerID"] = CustomerID;
                            dr["UserAltered"] = intUserID;


                            if (dr["NoteSubject"] == DBNull.Value || dr["NoteSubject"] == null || dr["NoteSubject"].ToString() == String.Empty)
                            {
                                dr["NoteSubject"] = GetNoteSubject();
                            }
                            //File Name
                            if (dialog.FileName != String.Empty)
                            {
                                //allows the save operation when any other property of object other than the binary file is changed
                                //but the source file exists in the disk only when new path for file is chosen.
                                if ((base.FormMode == FormModes.Add) || (dialog.FileName != ((DataSet)DataSource).Tables[0].Rows[0]["NoteDocFileName"].ToString()))
                                {
                                    if (File.Exists(dialog.FileName))
                                    {
                                        dr["NoteDocFileName"] = (new FileInfo(dialog.FileName)).Name;
                                        FileStream fstream = File.OpenRead(dialog.FileName);
                                        BinaryReader br = new BinaryReader(fstream);
                                        dr["NoteDocument"] = br.ReadBytes((Int32)br.BaseStream.Length);
                                        br.Close();
                                        fstream.Close();
                                    }
                                }
                            }
                            else
                            {
                                dr["NoteDocFileName"] = string.Empty;
                                dr["NoteDocument"] = new byte[0];
                            }

                            dr["Mode"] = base.FormMode;

                            // With location text but no selected item, as when PreLoadData locks
                            // the combo and shows LocationNo, the LocationID property is used;
                            // otherwise the selected value is.
                            if (lcgLocationID.ComboBoxText.Length > 0)
                            {
                                if (lcgLocationID.ComboBoxSelectedValue == null)
                                {
                                    dr["LocationID"] = LocationID;
                                }
                                else
                                {
                                    dr["LocationID"] = lcgLocationID.ComboBoxSelectedValue;
                                }
                                dr["LocationNo"] = lcgLocationID.ComboBoxText.Trim();
                            }
                            else
                            {
                                // Without a location the note is customer-only, and grace is
                                // turned off because it needs both sides.
                                dr["LocationID"] = DBNull.Value;
                                dr["LocationNo"] = DBNull.Value;
                                dr["IsGrace"] = false;
                            }

                            if (dr["Mode"].ToString() == "1")
                            {
                                dr["UserCreated"] = intUserID;
                            }

                            // A zero customer id is sent as null, not as a reference to customer
                            // 0.
                            if (dr["CustomerID"].ToString() == "0")
                            {
                                dr["CustomerID"] = DBNull.Value;
                            }
                            // Both flags are written as the checkboxes stand, which handlers
                            // elsewhere clear whenever the flags are disabled.
                            dr["IsDisplayed"] = chkIsDisplayed.Checked;
                            dr["IsPaymentCenter"] = chkIsPaymentCenter.Checked;
                            dr.EndEdit();
                        }
                        //Save Data
                        string strNotesXml = GetXML();
                        if (base.FormMode == FormModes.Add)
                        {
                            RemoteObjects.Invoke<ICustomer, int>(objCustomer => objCustomer.CreateCustomerNote(strNotesXml));
                        }
                        else
                        {
                            RemoteObjects.Invoke<ICustomer>(objCustomer => objCustomer.CustomerNoteEdit(strNotesXml));
                        }
                    }
                    return true;
                }
            }
            catch (FacadeException objFacadeException)
            {
                MessageBox.Show(this, objFacadeException.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception exc)
            {
                MessageBox.Show(this, CustomMessage.Get(exc), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return false;
        }


        /// <summary>
        /// Binds the lookup combos for the current note type: customers on the location for
        /// location notes, locations on the customer for customer notes, then note categories and
        /// print-on targets. Lookup errors are shown in a message box and not rethrown.
        /// </summary>
        private void PrePopulate(int companyId)
        {
            try
            {
                if (NoteType == NORDABEX.UMS.Client.Utils.Enumerations.NoteType.Location)
                {
                    // Uses the LocationID field, so LocationID must be set before this runs.
                    DataTable dt = RemoteObjects.Invoke<ICustomerUtils, DataTable>(objCustomerUtils => objCustomerUtils.CustomerOnLocationNo(intLocationID));

                    lcgCustomerID.Bind(dt, "AccountNo", "CustomerID");
                }

                if ((NoteType == NORDABEX.UMS.Client.Utils.Enumerations.NoteType.Customer) || (NoteType == NORDABEX.UMS.Client.Utils.Enumerations.NoteType.CustomerAdditionalBill))
                {
                    // In Add mode the location list is bound only when no location was given; with
                    // a location, PreLoadData shows its number as fixed text instead.
                    if (LocationID < 1 && base.FormMode == FormModes.Add)
                    {
                        DataTable dt = RemoteObjects.Invoke<ICustomerUtils, DataTable>(objCustomerUtils => objCustomerUtils.LocationOnAccountNo(intCustomerID));
                        lcgLocationID.Bind(dt, "LocationNo", "LocationID");
                    }
                    if (base.FormMode == FormModes.Edit)
                    {
                        DataTable dt = RemoteObjects.Invoke<ICustomerUtils, DataTable>(objCustomerUtils => objCustomerUtils.LocationOnAccountNo(intCustomerID));
                        lcgLocationID.Bind(dt, "LocationNo", "LocationID");
                    }
                }

                // The note-category list comes from NoteType(1) and binds the NoteType text to the
                // NoteTypeID value.
                DataTable dtNoteType = RemoteObjects.Invoke<ICustomerUtils, DataTable>(objCustomerUtils => objCustomerUtils.NoteType(1));
                lcgNoteTypeID.Bind(dtNoteType, "NoteType", "NoteTypeID");

                // The print-on list is bound last; SetFilterOnNotePrintOn does nothing until this
                // has happened.
                DataTable dtPrintOn = RemoteObjects.Invoke<ICustomerUtils, DataTable>(objCustomerUtils => objCustomerUtils.PrintOnReports());
                lcgPrintOnID.Bind(dtPrintOn, "PrintOn", "PrintOnID");
            }
            catch (FacadeException objFacadeException)
            {
                MessageBox.Show(this, objFacadeException.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception exc)
            {
                MessageBox.Show(this, CustomMessage.Get(exc), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Adds each column the save services need and the table lacks, so Save can write every
        /// field without checking for it. Columns added without a type hold strings; RowVersion and
        /// NoteDocument hold byte arrays and ExpirationDate holds a DateTime.
        /// </summary>
        private void AddColoumns(DataTable noteTable)
        {
            if (!noteTable.Columns.Contains("AccountNo"))
            {
                noteTable.Columns.Add("AccountNo");
            }
            if (!noteTable.Columns.Contains("LocationID"))
            {
                noteTable.Columns.Add("LocationID");
            }
            if (!noteTable.Columns.Contains("LocationNo"))
            {
                noteTable.Columns.Add("LocationNo");
            }
            if (!noteTable.Columns.Contains("NoteType"))
            {
                noteTable.Columns.Add("NoteType");
            }
            if (!noteTable.Columns.Contains("Mode"))
            {
                noteTable.Columns.Add("Mode");
            }
            if (!noteTable.Columns.Contains("UserAltered"))
            {
                noteTable.Columns.Add("UserAltered");
            }
            if (!noteTable.Columns.Contains("RowVersion"))
            {
                noteTable.Columns.Add("RowVersion", typeof(byte[]));
            }
            if (!noteTable.Columns.Contains("UserCreated"))
            {
                noteTable.Columns.Add("UserCreated");
            }
            if (!noteTable.Columns.Contains("NoteDocFileName"))
            {
                noteTable.Columns.Add("NoteDocFileName", typeof(string));
            }


            if (!noteTable.Columns.Contains("NoteDocument"))
            {
                noteTable.Columns.Add("NoteDocument", typeof(byte[]));

            }
            if (!noteTable.Columns.Contains("PrintOnID"))
            {
                noteTable.Columns.Add("PrintOnID");
            }

            if (!noteTable.Columns.Contains("ExpirationDate"))
            {
                noteTable.Columns.Add("ExpirationDate", typeof(System.DateTime));
            }
            if (!noteTable.Columns.Contains("CustomerID"))
            {
                noteTable.Columns.Add("CustomerID");
            }
            if (!noteTable.Columns.Contains("Note"))
            {
                noteTable.Columns.Add("Note");
            }
            if (!noteTable.Columns.Contains("NoteTypeID"))
            {
                noteTable.Columns.Add("NoteTypeID");
            }
            // AcceptChanges also commits any pending row edits as original values; Save calls this
            // before BeginEdit, so only the writes that follow count as changes.
            noteTable.AcceptChanges();
        }

        /// <summary>
        /// Grace needs both a customer and a location. If either text is blank the checkbox is
        /// unticked and locked with its date; otherwise the checkbox opens and the date follows its
        /// tick.
        /// </summary>
        private void EnableGraceDate()
        {
            if ((lcgLocationID.ComboBoxText.ToString().Trim().Length == 0) || (lcgCustomerID.ComboBoxText.ToString().Trim().Length == 0))
            {
                chkIsGrace.EnableControl(false);
                chkIsGrace.Checked = false;
                ldpGraceDate.EnableControl(false);
            }
            else
            {
                chkIsGrace.EnableControl(true);
                if (!chkIsGrace.Checked)
                {
                    ldpGraceDate.EnableControl(false);
                }
                else
                {
                    ldpGraceDate.EnableControl(true);
                }
            }
        }
        /// <summary>
        /// Limits the print-on list to entries that fit the owner of the note and the chosen
        /// category, using a row filter on the bound table's default view. Example: customer text
        /// present and location text blank gives NoteFor.Customer; both present gives Both.
        /// </summary>
        private void SetFilterOnNotePrintOn()
        {
            // The combo handlers can fire before PrePopulate binds this list, so an unbound list
            // is left alone.
            if (lcgPrintOnID.ComboBoxDataSource == null)
            {
                return;
            }

            string location = lcgLocationID.ComboBoxText.ToString().Trim();
            string customer = lcgCustomerID.ComboBoxText.ToString().Trim();
            int noteTypeId = 0;

            // With no category selected the filter is built with category id 0.
            if (lcgNoteTypeID.ComboBoxSelectedValue != null)
            {
                noteTypeId = Convert.ToInt32(lcgNoteTypeID.ComboBoxSelectedValue);
            }

            string strRowFilter = string.Empty;

            // The three branches cover every case: if not both are filled, at least one is blank.
            // When both are blank the customer filter is used, because the location test comes
            // first.
            if ((location.Length > 0) && (customer.Length > 0))
            {
                strRowFilter = NORDABEX.UMS.Client.Common.Utilities.GetRowFilterForNotePrintOn(NORDABEX.UMS.Client.Utils.Enumerations.NoteFor.Both, noteTypeId);
            }
            else if (location.Length == 0)
            {
                strRowFilter = NORDABEX.UMS.Client.Common.Utilities.GetRowFilterForNotePrintOn(NORDABEX.UMS.Client.Utils.Enumerations.NoteFor.Customer, noteTypeId);
            }
            else if (customer.Length == 0)
            {
                strRowFilter = NORDABEX.UMS.Client.Common.Utilities.GetRowFilterForNotePrintOn(NORDABEX.UMS.Client.Utils.Enumerations.NoteFor.Location, noteTypeId);
            }
            
            ((DataTable)lcgPrintOnID.ComboBoxDataSource).DefaultView.RowFilter = strRowFilter;
        }

        /// <summary>
        /// The expiration date applies only when the note prints somewhere; a blank print-on choice
        /// locks the picker.
        /// </summary>
        private void EnableExpirationDate()
        {
            if ((lcgPrintOnID.ComboBoxText.ToString().Trim().Length == 0))
            {
                ldpExpirationDate.EnableControl(false);
            }
            else
            {
                ldpExpirationDate.EnableControl(true);
            }
        }
        /// <summary>
        /// Returns false if a newly chosen attachment path does not exist or if the expiration date
        /// falls before the creation date; each failure also puts an error mark on its control.
        /// </summary>
        public override bool IsValidData()
        {
            bool valid = true;
            // Kept apart from valid, which the checks below set back to true.
            bool fileFound = true;
            // A blank path or, in Edit mode, the unchanged stored name needs no check on disk,
            // matching the rule Save uses before reading the file.
            if (dialog.FileName.Trim() != String.Empty)
            {
                if ((base.FormMode == FormModes.Add) || (dialog.FileName != ((DataSet)DataSource).Tables[0].Rows[0]["NoteDocFileName"].ToString()))
                {
                    if (!File.Exists(dialog.FileName))
                    {
                        base.SetError(dialog, Globalization.GetMessage(283.ToString()));
                        fileFound = false;
                    }
                }
            }
            if (chkIsGrace.Checked == false)
            {
                valid = true;
            }
            DataTable dt = new DataTable();
            dt = RemoteObjects.Invoke<IProcessUtils, DataTable>(proc => proc.GetCompanyPostDateRange(NORDABEXInit.CompanyID));
            if ((lcgLocationID.ComboBoxText.Trim().Length == 0) || (lcgCustomerID.ComboBoxText.Trim().Length == 0))
            {
                valid = true;
            }
            if (base.FormMode == FormModes.Edit)
            {
                valid = true;
            }
            // Checks the inner picker's Enabled state, so a locked expiration date is never
            // compared. Example: expiration one day before the creation date fails; the same day
            // passes, since only the date parts are compared.
            if (ldpExpirationDate.NordabexDatePicker.Enabled == true)
            {
                if (ldpExpirationDate.DatePickerValue.Date < ldpDateCreated.DatePickerValue.Date)
                {
                    base.SetError(ldpExpirationDate, NORDABEX.UMS.Client.Utils.Globalization.GetMessage(484.ToString()));
                    valid = false;
                }
            }

            // Both flags must hold, so a missing file fails validation even when the date check
            // passes.
            return valid && fileFound;
        }
        /// <summary>
        /// Keeps the grace date usable only while the grace box is ticked; EnableGraceDate applies
        /// the same rule when the owner changes.
        /// </summary>
        private void chkIsGrace_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            if (chkIsGrace.Checked == false)
            {
                ldpGraceDate.EnableControl(false);
            }
            else
            {
                ldpGraceDate.EnableControl(true);
            }

        }

        /// <summary>
        /// Read by nearly every method here, so it must be set before the data is loaded.
        /// </summary>
        public NORDABEX.UMS.Client.Utils.Enumerations.NoteType NoteType
        {
            get
            {
                return strNoteType;
            }
            set
            {
                strNoteType = value;
            }
        }

        /// <summary>
        /// Sent as the note's CustomerID on customer saves and used to look up the customer's
        /// locations; zero is saved as null.
        /// </summary>
        public int CustomerID
        {
            get
            {
                return intCustomerID;
            }
            set
            {
                intCustomerID = value;
            }
        }


        public string LocationNo
        {
            get
            {
                return strLocationNo;
            }
            set
            {
                strLocationNo = value;
            }
        }


        /// <summary>
        /// A value of 1 or more locks the location on customer notes and skips the location lookup
        /// in Add mode; for location notes it is the location saved and queried.
        /// </summary>
        public int LocationID
        {
            get
            {
                return intLocationID;
            }
            set
            {
                intLocationID = value;
            }
        }

        public string CustomerNo
        {
            get
            {
                return strCustomerNo;
            }
            set
            {
                strCustomerNo = value;
            }
        }


        /// <summary>
        /// View mode locks every grace, flag and expiration control. In Add mode, message-center
        /// use is offered again for every note type except location notes; other modes change
        /// nothing here.
        /// </summary>
        private void SetupCustomerLocationNote_PermissionChanged(NORDABEX.UMS.FWK.UI.FormMode enmMode)
        {
            if (enmMode == NORDABEX.UMS.FWK.UI.FormMode.View)
            {
                chkIsGrace.EnableControl(false);
                ldpGraceDate.EnableControl(false);
                chkIsDisplayed.EnableControl(false);
                chkIsPaymentCenter.EnableControl(false);
                ldpExpirationDate.EnableControl(false);
            }
            else
            {
                if (enmMode == NORDABEX.UMS.FWK.UI.FormMode.Add && this.NoteType != NORDABEX.UMS.Client.Utils.Enumerations.NoteType.Location)
                {
                    chkIsDisplayed.EnableControl(true);
                }
            }
        }
        /// <summary>
        /// Reports a state change to the base form only when a path is present, so clearing the
        /// path raises nothing.
        /// </summary>
        private void dialog_FileTextChanged()
        {
            if (!dialog.FileName.Equals(string.Empty))
            {
                base.NotifyStateChange();
            }
        }
        /// <summary>
        /// Same rule as the text-changed handler, applied when focus leaves the path box.
        /// </summary>
        private void dialog_TextBoxLeave()
        {
            if (!dialog.FileName.Equals(string.Empty))
            {
                base.NotifyStateChange();
            }
        }
        /// <summary>
        /// Writes the stored attachment bytes to a file in a relative downloads folder, named by
        /// the last segment of the stored file name, then starts a process on that path so the
        /// system opens it.
        /// </summary>
        private void btnOpenFile_Click(object sender, EventArgs e)
        {
            try
            {
                if (!dialog.FileName.Equals(string.Empty))
                {
                    string fileName = string.Empty;
                    if (((DataSet)DataSource).Tables[0].Rows[0]["NoteDocFileName"] != null && ((DataSet)DataSource).Tables[0].Rows[0]["NoteDocFileName"].ToString() != string.Empty)
                    {
                        fileName = Path.GetFileName(((DataSet)DataSource).Tables[0].Rows[0]["NoteDocFileName"].ToString());
                        // Creates the folder on first use so File.Create does not fail on a
                        // missing directory.
                        if (!Directory.Exists("..\\DownLoads"))
                        {
                            Directory.CreateDirectory("..\\DownLoads\\");
                        }
                        //Create a stream for writing data
                        System.IO.Stream str = File.Create("..\\DownLoads\\" + fileName);
                        // The stored document is cast to a byte array, which is how Save and
                        // AddColoumns store it.
                        BinaryWriter bw = new BinaryWriter(str);
                        //Writing the data to Target File
                        bw.Write((byte[])((DataSet)DataSource).Tables[0].Rows[0]["NoteDocument"]);
                        //Closing all the steams
                        str.Close();
                        bw.Close();
                    }

                    // Starts the process even when no stored name exists; fileName then stays
                    // empty.
                    System.Diagnostics.Process myproc = new System.Diagnostics.Process();
                    myproc.StartInfo.FileName = @"..\\Downloads\\" + fileName;
                    myproc.Start();
                }
            }
            catch (System.IO.IOException)
            {
                // An IOException while the file is created or written gets its own message instead
                // of the general one.
                string strMessage = Globalization.GetMessage(NORDABEX.UMS.Client.Utils.Enumerations.ClientExceptionName.RES_524_CLIENT_PROCESS_RUNNING);
                MessageBox.Show(this, strMessage, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception exc)
            {
                MessageBox.Show(this, CustomMessage.Get(exc), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Choosing or clearing a print-on entry turns the expiration date on or off.
        /// </summary>
        private void lcgPrintOnID_ComboBoxSelectedIndexChanged()
        {
            //If Print On field is empty, then Expiration Date will be disabled
            EnableExpirationDate();
        }

        #region Private Methods

        /// <summary>
        /// Builds a subject from the note: the text before the first line break if that break comes
        /// within the first 25 characters, otherwise the first 25 characters. Example: "Meter
        /// reading" followed by a line break and more text gives "Meter reading"; a 40-character
        /// single line gives its first 25 characters.
        /// </summary>
        private string GetNoteSubject()
        {
            // Get first 25 chars of 4000 length note text.For note subject 
            string noteSubject = "";
            // Leading line-break characters are removed first, so a note that starts with blank
            // lines still yields its first real line.
            noteSubject = ltgNote.TextBoxText.TrimStart(Environment.NewLine.ToCharArray());
            if (noteSubject.Trim().Length > 0)
            {
                // After Trim the text cannot begin with a line break, so a break found at index 0
                // does not occur; a break at index 25 or later falls through to the 25-character
                // cut.
                if (noteSubject.Trim().IndexOf(Environment.NewLine) > 0 && noteSubject.Trim().IndexOf(Environment.NewLine) < 25)
                    noteSubject = noteSubject.Trim().Substring(0, noteSubject.Trim().IndexOf(Environment.NewLine));
                else if (noteSubject.Trim().Length > 25)
                    noteSubject = noteSubject.Trim().Substring(0, 25);
            }
            // Trimmed again, so a subject cut in the middle of trailing spaces has no padding; an
            // all-blank note gives an empty subject.
            return noteSubject.Trim();
        }

        /// <summary>
        /// The print-on filter depends on the selected category, so it is rebuilt whenever the
        /// category changes.
        /// </summary>
        private void lcgNoteTypeID_ComboBoxSelectedIndexChanged()
        {
            SetFilterOnNotePrintOn();
        }

        #endregion
    }
}
