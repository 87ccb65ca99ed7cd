/*
 * Provides the dialog for adding or editing a company note on top of NordabexBaseEditForm.
 * PreLoadData fills the type, category, print-on and priority lists through remote calls, then
 * loads, fetches or builds the "CompanyNotes" data and binds the controls. In Add mode it also
 * defaults the dates and the note type, and it clears formIsLoading only at the end. Changing the
 * note type shows and refills, or hides, the secondary code combo (lcgRouteCycleID) with cycle,
 * route, community or revenue class codes. Changing the print-on choice toggles the two date
 * pickers. IsValidData checks the expiration date, and Save stamps ids, copies combo values into
 * row 0 and sends the data set as XML.
 */
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Forms.CodeLibrary;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.FWK.UI.Button;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using ResourceHolder = NORDABEX.UMS.FWK.UI.ResourceHolder;
using NORDABEX.UMS.Client.Common.ViewModels.Information;
using NoteCategoryType = NORDABEX.UMS.Client.Utils.Enumerations.NoteCategoryType;
using ErrorType = NORDABEX.UMS.Client.Utils.Enumerations.ErrorType;

namespace NORDABEX.UMS.Client.Forms.Company
{
    /// <summary>
    /// Row 0 of the "CompanyNotes" data is the single note being edited; every write in this class
    /// targets that row.
    /// </summary>
    public class EditCompanyNotes : NordabexBaseEditForm
    {
        private NordabexGroupBox grpNoteDetails;
        private NordabexLblComboGrp lcgNoteTypeID;
        private NordabexLblComboGrp lcgRouteCycleID;
        private NordabexLblComboGrp lcgNoteCategoryID;
        private NordabexGroupBox grpNote;
        private NordabexLblStrTxtGrp ltgNoteSubject;
        private NordabexLblStrTxtGrp ltgNote;
        private NordabexLblDatePickerControl ldpDateCreated;
        private NordabexLblStrTxtGrp ltgUserName;
        private NordabexLblComboGrp lcgPrintOnID;
        private NordabexLblDatePickerControl ldpExpirationDate;
        private NordabexButtonBase btnLookUpNoteCategory;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Built once, when the form is constructed, from the logged-in first and last names joined
        /// by a space; PreLoadData shows it in the Entered By box.
        /// </summary>
        private string strUserName = NORDABEXInit.UserNameFirst + " " + NORDABEXInit.UserNameLast;
        /// <summary>
        /// Holds the note row fetched by NoteID in Edit mode; it then replaces DataSource.
        /// </summary>
        private DataTable dtbNoteDetails;
        private NordabexLblDatePickerControl ldpEffectiveDate;
        private NordabexLblComboGrp lcgPriorityID;
        /// <summary>
        /// Stays true until PreLoadData completes; PopulateNoteSubType reads it so that filling the
        /// code list during load does not overwrite the RouteCycleID already in the data.
        /// </summary>
        private bool formIsLoading = true;

        public EditCompanyNotes()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        /// 
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.grpNoteDetails = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(components);
            this.btnLookUpNoteCategory = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.lcgNoteCategoryID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.lcgRouteCycleID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.lcgNoteTypeID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.grpNote = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(components);
            this.lcgPriorityID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.ldpEffectiveDate = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.ldpExpirationDate = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.lcgPrintOnID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.ltgUserName = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ldpDateCreated = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.ltgNote = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgNoteSubject = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.grpNoteDetails.SuspendLayout();
            this.grpNote.SuspendLayout();
            this.SuspendLayout();
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.Location = new System.Drawing.Point(419, 593);
            this.ocgOKCancel.TabIndex = 2;
            // 
            // grpNoteDetails
            // 
            this.grpNoteDetails.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpNoteDetails.Controls.Add(this.btnLookUpNoteCategory);
            this.grpNoteDetails.Controls.Add(this.lcgNoteCategoryID);
            this.grpNoteDetails.Controls.Add(this.lcgRouteCycleID);
            this.grpNoteDetails.Controls.Add(this.lcgNoteTypeID);
            this.grpNoteDetails.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpNoteDetails.Location = new System.Drawing.Point(10, 20);
            this.grpNoteDetails.Name = "grpNoteDetails";
            this.grpNoteDetails.Size = new System.Drawing.Size(564, 114);
            this.grpNoteDetails.TabIndex = 0;
            this.grpNoteDetails.TabStop = false;
            this.grpNoteDetails.Tag = "tpgNoteDetails";
            this.grpNoteDetails.Text = "Note Details";
            // 
            // btnLookUpNoteCategory
            // 
            this.btnLookUpNoteCategory.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.btnLookUpNoteCategory.ForeColor = System.Drawing.Color.Yellow;
            this.btnLookUpNoteCategory.Location = new System.Drawing.Point(287, 84);
            this.btnLookUpNoteCategory.Name = "btnLookUpNoteCategory";
            this.btnLookUpNoteCategory.Size = new System.Drawing.Size(20, 20);
            this.btnLookUpNoteCategory.TabIndex = 3;
            this.btnLookUpNoteCategory.Tag = "btnLookUp";
            this.btnLookUpNoteCategory.Text = "...";
            this.btnLookUpNoteCategory.UseVisualStyleBackColor = false;
            this.btnLookUpNoteCategory.Click += new System.EventHandler(this.btnLookUpNoteCategory_Click);
            // 
            // lcgNoteCategoryID
            // 
            this.lcgNoteCategoryID.AddBlankRow = false;
            this.lcgNoteCategoryID.ComboBoxCausesValidation = true;
            this.lcgNoteCategoryID.ComboBoxDataSource = null;
            this.lcgNoteCategoryID.ComboBoxDescriptionMember = "";
            this.lcgNoteCategoryID.ComboBoxDisplayMember = "";
            this.lcgNoteCategoryID.ComboBoxEnabled = true;
            this.lcgNoteCategoryID.ComboBoxItemHeight = 13;
            this.lcgNoteCategoryID.ComboBoxMaxDropDownItems = 8;
            this.lcgNoteCategoryID.ComboBoxMaxLength = 0;
            this.lcgNoteCategoryID.ComboBoxSelectedIndex = -1;
            this.lcgNoteCategoryID.ComboBoxSelectedItem = null;
            this.lcgNoteCategoryID.ComboBoxSelectedText = "";
            this.lcgNoteCategoryID.ComboBoxSelectedValue = null;
            this.lcgNoteCategoryID.ComboBoxShowDescription = false;
            this.lcgNoteCategoryID.ComboBoxSorted = false;
            this.lcgNoteCategoryID.ComboBoxTabIndex = 2;
            this.lcgNoteCategoryID.ComboBoxText = "";
            this.lcgNoteCategoryID.ComboBoxValueMember = "";
            this.lcgNoteCategoryID.ComboBoxWidth = 267;
            this.lcgNoteCategoryID.IsMandatory = true;
            this.lcgNoteCategoryID.IsRequired = false;
            this.lcgNoteCategoryID.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
            this.lcgNoteCategoryID.LabelTabIndex = 0;
            this.lcgNoteCategoryID.LabelText = "Note Category:";
            this.lcgNoteCategoryID.LabelWidth = 78;
            this.lcgNoteCategoryID.Location = new System.Drawing.Point(10, 67);
            this.lcgNoteCategoryID.Name = "lcgNoteCategoryID";
            this.lcgNoteCategoryID.Size = new System.Drawing.Size(267, 37);
            this.lcgNoteCategoryID.TabIndex = 2;
            this.lcgNoteCategoryID.Tag = "lcgNoteTypeID";
            this.lcgNoteCategoryID.ViewEnabled = false;
            // 
            // lcgRouteCycleID
            // 
            this.lcgRouteCycleID.AddBlankRow = false;
            this.lcgRouteCycleID.ComboBoxCausesValidation = true;
            this.lcgRouteCycleID.ComboBoxDataSource = null;
            this.lcgRouteCycleID.ComboBoxDescriptionMember = "";
            this.lcgRouteCycleID.ComboBoxDisplayMember = "";
            this.lcgRouteCycleID.ComboBoxEnabled = true;
            this.lcgRouteCycleID.ComboBoxItemHeight = 13;
            this.lcgRouteCycleID.ComboBoxMaxDropDownItems = 8;
            this.lcgRouteCycleID.ComboBoxMaxLength = 0;
            this.lcgRouteCycleID.ComboBoxSelectedIndex = -1;
            this.lcgRouteCycleID.ComboBoxSelectedItem = null;
            this.lcgRouteCycleID.ComboBoxSelectedText = "";
            this.lcgRouteCycleID.ComboBoxSelectedValue = null;
            this.lcgRouteCycleID.ComboBoxShowDescription = true;
            this.lcgRouteCycleID.ComboBoxSorted = false;
            this.lcgRouteCycleID.ComboBoxTabIndex = 2;
            this.lcgRouteCycleID.ComboBoxText = "";
            this.lcgRouteCycleID.ComboBoxValueMember = "";
            this.lcgRouteCycleID.ComboBoxWidth = 267;
            this.lcgRouteCycleID.IsRequired = false;
            this.lcgRouteCycleID.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
            this.lcgRouteCycleID.LabelTabIndex = 0;
            this.lcgRouteCycleID.LabelText = "Select Cycle/Route:";
            this.lcgRouteCycleID.LabelWidth = 103;
            this.lcgRouteCycleID.Location = new System.Drawing.Point(287, 20);
            this.lcgRouteCycleID.Name = "lcgRouteCycleID";
            this.lcgRouteCycleID.Size = new System.Drawing.Size(267, 37);
            this.lcgRouteCycleID.TabIndex = 1;
            this.lcgRouteCycleID.Tag = null;
            this.lcgRouteCycleID.ViewEnabled = false;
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
            this.lcgNoteTypeID.ComboBoxTabIndex = 2;
            this.lcgNoteTypeID.ComboBoxText = "";
            this.lcgNoteTypeID.ComboBoxValueMember = "";
            this.lcgNoteTypeID.ComboBoxWidth = 267;
            this.lcgNoteTypeID.IsMandatory = true;
            this.lcgNoteTypeID.IsRequired = false;
            this.lcgNoteTypeID.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
            this.lcgNoteTypeID.LabelTabIndex = 0;
            this.lcgNoteTypeID.LabelText = "Select Note Type:";
            this.lcgNoteTypeID.LabelWidth = 93;
            this.lcgNoteTypeID.Location = new System.Drawing.Point(10, 20);
            this.lcgNoteTypeID.Name = "lcgNoteTypeID";
            this.lcgNoteTypeID.Size = new System.Drawing.Size(267, 37);
            this.lcgNoteTypeID.TabIndex = 0;
            this.lcgNoteTypeID.Tag = "lcgNote";
            this.lcgNoteTypeID.ViewEnabled = false;
            this.lcgNoteTypeID.ComboBoxSelectedIndexChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.ComboBoxSelectedIndexChangedHandler(this.lcgNoteTypeID_ComboBoxSelectedIndexChanged);
            // 
            // grpNote
            // 
            this.grpNote.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpNote.Controls.Add(this.lcgPriorityID);
            this.grpNote.Controls.Add(this.ldpEffectiveDate);
            this.grpNote.Controls.Add(this.ldpExpirationDate);
            this.grpNote.Controls.Add(this.lcgPrintOnID);
            this.grpNote.Controls.Add(this.ltgUserName);
            this.grpNote.Controls.Add(this.ldpDateCreated);
            this.grpNote.Controls.Add(this.ltgNote);
            this.grpNote.Controls.Add(this.ltgNoteSubject);
            this.grpNote.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpNote.Location = new System.Drawing.Point(10, 144);
            this.grpNote.Name = "grpNote";
            this.grpNote.Size = new System.Drawing.Size(564, 438);
            this.grpNote.TabIndex = 1;
            this.grpNote.TabStop = false;
            this.grpNote.Tag = "tpgNote";
            this.grpNote.Text = "Note";
            // 
            // lcgPriorityID
            // 
            this.lcgPriorityID.AddBlankRow = false;
            this.lcgPriorityID.ComboBoxCausesValidation = true;
            this.lcgPriorityID.ComboBoxDataSource = null;
            this.lcgPriorityID.ComboBoxDescriptionMember = "";
            this.lcgPriorityID.ComboBoxDisplayMember = "";
            this.lcgPriorityID.ComboBoxEnabled = true;
            this.lcgPriorityID.ComboBoxItemHeight = 13;
            this.lcgPriorityID.ComboBoxMaxDropDownItems = 8;
            this.lcgPriorityID.ComboBoxMaxLength = 0;
            this.lcgPriorityID.ComboBoxSelectedIndex = -1;
            this.lcgPriorityID.ComboBoxSelectedItem = null;
            this.lcgPriorityID.ComboBoxSelectedText = "";
            this.lcgPriorityID.ComboBoxSelectedValue = null;
            this.lcgPriorityID.ComboBoxShowDescription = false;
            this.lcgPriorityID.ComboBoxSorted = false;
            this.lcgPriorityID.ComboBoxTabIndex = 2;
            this.lcgPriorityID.ComboBoxText = "";
            this.lcgPriorityID.ComboBoxValueMember = "";
            this.lcgPriorityID.ComboBoxWidth = 260;
            this.lcgPriorityID.IsMandatory = true;
            this.lcgPriorityID.IsRequired = false;
            this.lcgPriorityID.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
            this.lcgPriorityID.LabelTabIndex = 0;
            this.lcgPriorityID.LabelText = "Priority:";
            this.lcgPriorityID.LabelWidth = 41;
            this.lcgPriorityID.Location = new System.Drawing.Point(10, 392);
            this.lcgPriorityID.Name = "lcgPriorityID";
            this.lcgPriorityID.Size = new System.Drawing.Size(260, 37);
            this.lcgPriorityID.TabIndex = 5;
            this.lcgPriorityID.Tag = "lcgPriorityID";
            this.lcgPriorityID.ViewEnabled = false;
            // 
            // ldpEffectiveDate
            // 
            this.ldpEffectiveDate.CompareWith = this.ldpExpirationDate;
            this.ldpEffectiveDate.DatePickerCausesValidation = true;
            this.ldpEffectiveDate.DatePickerEnabled = true;
            this.ldpEffectiveDate.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ldpEffectiveDate.DatePickerMaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0); ;
            this.ldpEffectiveDate.DatePickerMinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0); ;
            this.ldpEffectiveDate.DatePickerValue = new System.DateTime(2011, 5, 20, 10, 51, 14, 406);
            this.ldpEffectiveDate.DatePickerWidth = 90;
            this.ldpEffectiveDate.IsMandatory = false;
            this.ldpEffectiveDate.IsRequired = false;
            this.ldpEffectiveDate.LabelText = "Effective date:";
            this.ldpEffectiveDate.LabelWidth = 76;
            this.ldpEffectiveDate.Location = new System.Drawing.Point(280, 346);
            this.ldpEffectiveDate.Name = "ldpEffectiveDate";
            this.ldpEffectiveDate.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.LessThanOrEqual;
            this.ldpEffectiveDate.ShowUpDown = false;
            this.ldpEffectiveDate.Size = new System.Drawing.Size(90, 36);
            this.ldpEffectiveDate.TabIndex = 3;
            this.ldpEffectiveDate.Tag = "ldpEffectiveDate";
            this.ldpEffectiveDate.ValueToCompare = null;
            // 
            // ldpExpirationDate
            // 
            this.ldpExpirationDate.CompareWith = null;
            this.ldpExpirationDate.DatePickerCausesValidation = true;
            this.ldpExpirationDate.DatePickerEnabled = true;
            this.ldpExpirationDate.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ldpExpirationDate.DatePickerMaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0); ;
            this.ldpExpirationDate.DatePickerMinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0); ;
            this.ldpExpirationDate.DatePickerValue = new System.DateTime(2011, 5, 20, 9, 57, 22, 304);
            this.ldpExpirationDate.DatePickerWidth = 90;
            this.ldpExpirationDate.IsMandatory = false;
            this.ldpExpirationDate.IsRequired = false;
            this.ldpExpirationDate.LabelText = "Expiration date:";
            this.ldpExpirationDate.LabelWidth = 80;
            this.ldpExpirationDate.Location = new System.Drawing.Point(380, 346);
            this.ldpExpirationDate.Name = "ldpExpirationDate";
            this.ldpExpirationDate.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.GreaterThanOrEqual;
            this.ldpExpirationDate.ShowUpDown = false;
            this.ldpExpirationDate.Size = new System.Drawing.Size(90, 36);
            this.ldpExpirationDate.TabIndex = 4;
            this.ldpExpirationDate.TabStop = false;
            this.ldpExpirationDate.Tag = "ldpExpirationDate";
            this.ldpExpirationDate.ValueToCompare = null;
            // 
            // lcgPrintOnID
            // 
            this.lcgPrintOnID.AddBlankRow = false;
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
            this.lcgPrintOnID.ComboBoxTabIndex = 2;
            this.lcgPrintOnID.ComboBoxText = "";
            this.lcgPrintOnID.ComboBoxValueMember = "";
            this.lcgPrintOnID.ComboBoxWidth = 260;
            this.lcgPrintOnID.IsRequired = false;
            this.lcgPrintOnID.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
            this.lcgPrintOnID.LabelTabIndex = 0;
            this.lcgPrintOnID.LabelText = "Note Prints On:";
            this.lcgPrintOnID.LabelWidth = 79;
            this.lcgPrintOnID.Location = new System.Drawing.Point(10, 345);
            this.lcgPrintOnID.Name = "lcgPrintOnID";
            this.lcgPrintOnID.Size = new System.Drawing.Size(260, 37);
            this.lcgPrintOnID.TabIndex = 2;
            this.lcgPrintOnID.Tag = "lcgPrintOnID";
            this.lcgPrintOnID.ViewEnabled = false;
            this.lcgPrintOnID.ComboBoxSelectedIndexChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.ComboBoxSelectedIndexChangedHandler(this.lcgPrintOnID_ComboBoxSelectedIndexChanged);
            // 
            // ltgUserName
            // 
            this.ltgUserName.Expression = "";
            this.ltgUserName.IsMandatory = false;
            this.ltgUserName.IsRequired = false;
            this.ltgUserName.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp.LabelAlignment.Left;
            this.ltgUserName.LabelTabIndex = 0;
            this.ltgUserName.LabelText = "Entered By:";
            this.ltgUserName.LabelWidth = 62;
            this.ltgUserName.Length = 0;
            this.ltgUserName.Location = new System.Drawing.Point(380, 392);
            this.ltgUserName.Name = "ltgUserName";
            this.ltgUserName.Size = new System.Drawing.Size(174, 36);
            this.ltgUserName.TabIndex = 7;
            this.ltgUserName.TabStop = false;
            this.ltgUserName.Tag = "ltgEnteredBy";
            this.ltgUserName.TextBoxBackColor = System.Drawing.SystemColors.Control;
            this.ltgUserName.TextBoxCausesValidation = true;
            this.ltgUserName.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgUserName.TextBoxEnabled = false;
            this.ltgUserName.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgUserName.TextBoxHeight = 20;
            this.ltgUserName.TextBoxMaxLength = 32767;
            this.ltgUserName.TextBoxMultiline = false;
            this.ltgUserName.TextBoxPasswordChar = '\0';
            this.ltgUserName.TextBoxReadOnly = false;
            this.ltgUserName.TextBoxScrollBar = ScrollBars.None;
            this.ltgUserName.TextBoxTabIndex = 2;
            this.ltgUserName.TextBoxTabStop = false;
            this.ltgUserName.TextBoxText = "";
            this.ltgUserName.TextBoxTextAlign = HorizontalAlignment.Left;
            this.ltgUserName.TextBoxWidth = 174;
            this.ltgUserName.Type = StringValidationExpression.Character;
            this.ltgUserName.ViewEnabled = false;
            // 
            // ldpDateCreated
            // 
            this.ldpDateCreated.CompareWith = null;
            this.ldpDateCreated.DatePickerCausesValidation = true;
            this.ldpDateCreated.DatePickerEnabled = false;
            this.ldpDateCreated.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ldpDateCreated.DatePickerMaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0); ;
            this.ldpDateCreated.DatePickerMinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0); ;
            this.ldpDateCreated.DatePickerValue = new System.DateTime(2003, 10, 9, 0, 0, 0, 0);
            this.ldpDateCreated.DatePickerWidth = 90;
            this.ldpDateCreated.IsMandatory = false;
            this.ldpDateCreated.IsRequired = false;
            this.ldpDateCreated.LabelText = "Date:";
            this.ldpDateCreated.LabelWidth = 33;
            this.ldpDateCreated.Location = new System.Drawing.Point(280, 392);
            this.ldpDateCreated.Name = "ldpDateCreated";
            this.ldpDateCreated.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.GreaterThanOrEqual;
            this.ldpDateCreated.ShowUpDown = false;
            this.ldpDateCreated.Size = new System.Drawing.Size(90, 36);
            this.ldpDateCreated.TabIndex = 6;
            this.ldpDateCreated.TabStop = false;
            this.ldpDateCreated.Tag = "ldpDate";
            this.ldpDateCreated.ValueToCompare = null;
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
            this.ltgNote.Location = new System.Drawing.Point(10, 66);
            this.ltgNote.Name = "ltgNote";
            this.ltgNote.Size = new System.Drawing.Size(544, 269);
            this.ltgNote.TabIndex = 1;
            this.ltgNote.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgNote.TextBoxCausesValidation = true;
            this.ltgNote.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgNote.TextBoxEnabled = true;
            this.ltgNote.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgNote.TextBoxHeight = 269;
            this.ltgNote.TextBoxMaxLength = 4000;
            this.ltgNote.TextBoxMultiline = true;
            this.ltgNote.TextBoxPasswordChar = '\0';
            this.ltgNote.TextBoxReadOnly = false;
            this.ltgNote.TextBoxScrollBar = System.Windows.Forms.ScrollBars.Vertical;
            this.ltgNote.TextBoxTabIndex = 2;
            this.ltgNote.TextBoxText = "";
            this.ltgNote.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgNote.TextBoxWidth = 544;
            this.ltgNote.Type = StringValidationExpression.Character;
            this.ltgNote.ViewEnabled = false;
            // 
            // ltgNoteSubject
            // 
            this.ltgNoteSubject.Expression = "";
            this.ltgNoteSubject.IsMandatory = false;
            this.ltgNoteSubject.IsRequired = false;
            this.ltgNoteSubject.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp.LabelAlignment.Left;
            this.ltgNoteSubject.LabelTabIndex = 0;
            this.ltgNoteSubject.LabelText = "Subject:";
            this.ltgNoteSubject.LabelWidth = 46;
            this.ltgNoteSubject.Length = 0;
            this.ltgNoteSubject.Location = new System.Drawing.Point(10, 20);
            this.ltgNoteSubject.Name = "ltgNoteSubject";
            this.ltgNoteSubject.Size = new System.Drawing.Size(544, 36);
            this.ltgNoteSubject.TabIndex = 0;
            this.ltgNoteSubject.Tag = "ltgSub";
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
            this.ltgNoteSubject.TextBoxTabIndex = 2;
            this.ltgNoteSubject.TextBoxText = "";
            this.ltgNoteSubject.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgNoteSubject.TextBoxWidth = 544;
            this.ltgNoteSubject.Type = StringValidationExpression.Character;
            this.ltgNoteSubject.ViewEnabled = false;
            //
            // EditCompanyNotes
            //
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(584, 623);
            this.Controls.Add(this.grpNote);
            this.Controls.Add(this.grpNoteDetails);
            this.Name = "EditCompanyNotes";
            this.Text = "Edit Company Notes";
            this.Controls.SetChildIndex(this.grpNoteDetails, 0);
            this.Controls.SetChildIndex(this.grpNote, 0);
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.grpNoteDetails.ResumeLayout(false);
            this.grpNote.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Opens the category editor modally in Add mode. On OK, it stores the new category id in
        /// row 0, reloads the category list and rebinds the combo so it can show the new entry. A
        /// FacadeException shows its own message; any other exception goes through CustomMessage as
        /// an unexpected error.
        /// </summary>
        private void btnLookUpNoteCategory_Click(object sender, EventArgs e)
        {
            try
            {
                using (EditNoteCategory frmEditNoteCategory = new EditNoteCategory())
                {
                    frmEditNoteCategory.FormParent = this;
                    frmEditNoteCategory.FormMode = NordabexBaseForm.FormModes.Add;

                    if (frmEditNoteCategory.ShowDialog(this) == DialogResult.OK)
                    {
                        ((DataSet)DataSource).Tables["CompanyNotes"].Rows[0]["NoteCategoryID"] = frmEditNoteCategory.NoteCategoryID;

                        // The list must be reloaded before rebinding, because the category just
                        // created is not yet among the combo items.
                        this.PopulateNoteCategory(NORDABEXInit.CompanyID.ToString());
                        DataBindingManager.SetDataBindings(DataSource, DataMember, lcgNoteCategoryID);
                        NotifyStateChange();
                    }
                }
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.UnexpectedError), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Returns true after a successful remote create or edit. It returns false, after showing a
        /// message, when any step throws.
        /// </summary>
        protected override bool Save()
        {
            try
            {
                // These columns may be absent from the table; adding them first keeps the
                // assignments below from throwing for an unknown column.
                if (!((DataSet)DataSource).Tables["CompanyNotes"].Columns.Contains("UserAltered")) 
                {
                    ((DataSet)DataSource).Tables["CompanyNotes"].Columns.Add(new DataColumn("UserAltered", typeof(int)));
                }
                if (!((DataSet)DataSource).Tables["CompanyNotes"].Columns.Contains("CompanyID"))
                {
                    ((DataSet)DataSource).Tables["CompanyNotes"].Columns.Add(new DataColumn("CompanyID", typeof(int)));
                }
                if (!((DataSet)DataSource).Tables["CompanyNotes"].Columns.Contains("UserCreated")) 
                {
                    ((DataSet)DataSource).Tables["CompanyNotes"].Columns.Add(new DataColumn("UserCreated", typeof(int)));
                }

                ((DataSet)DataSource).Tables["CompanyNotes"].Rows[0]["CompanyID"] = NORDABEXInit.CompanyID;
                ((DataSet)DataSource).Tables["CompanyNotes"].Rows[0]["UserCreated"] = NORDABEXInit.UserIDNo;
                ((DataSet)DataSource).Tables["CompanyNotes"].Rows[0]["UserAltered"] = NORDABEXInit.UserIDNo;

                // Priority is written only when an entry is selected, both as PriorityID and as
                // the string form of the same value in Priority.
                if (lcgPriorityID.SelectedValue != null)
                {
                    ((DataSet)DataSource).Tables["CompanyNotes"].Rows[0]["PriorityID"] = lcgPriorityID.SelectedValue;
                    ((DataSet)DataSource).Tables["CompanyNotes"].Rows[0]["Priority"] = lcgPriorityID.SelectedValue.ToString();
                }

                // When the note type value converts to nonzero, the secondary code is copied as an
                // int; a null selection converts to 0.
                if (Convert.ToInt32(lcgNoteTypeID.ComboBoxSelectedValue) != 0)
                {
                    ((DataSet)DataSource).Tables["CompanyNotes"].Rows[0]["RouteCycleID"] = Convert.ToInt32(lcgRouteCycleID.ComboBoxSelectedValue);
                }

                // Selecting any entry other than index 0 copies the expiration date into the row;
                // index 0 leaves the stored date unchanged.
                if (lcgPrintOnID.ComboBoxSelectedIndex != 0)
                {
                    ((DataSet)DataSource).Tables["CompanyNotes"].Rows[0]["ExpirationDate"] = ldpExpirationDate.DatePickerValue;
                }

                // GetXml serializes every table in the data set, and that XML string is the whole
                // payload sent to the server.
                string strXML = ((DataSet)DataSource).GetXml();

                // Add mode calls the create method; every other mode calls the edit method.
                if (this.FormMode == FormModes.Add)
                    RemoteObjects.Invoke<ICompany>(objCompany => objCompany.CreateCompanyNotes(strXML));
                else
                    RemoteObjects.Invoke<ICompany>(objCompany => objCompany.EditCompanyNotes(strXML));

                // After the save succeeds, a note that prints on the user event module triggers a
                // refresh of the user events view model; the refresh is started without being
                // awaited.
                var printOnId = lcgPrintOnID.SelectedValue;
                if (printOnId != null)
                {
                    var notePrintsOn = Convert.ToInt32(printOnId).ToEnum<PrintOn>();
                    if (notePrintsOn == PrintOn.UserEventModule)
                    {
                        UserInformationPaneViewModel.Instance.UserEventsViewModel.RefreshAsync();
                    }
                }

                return true;
            }
            catch (FacadeException ex)
            {
                // Facade errors are formatted with the form's error provider and the form itself;
                // other errors get the record-update message.
                MessageBox.Show(this, CustomMessage.Get(ex, eprValidate, this), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.RecordUpdate), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }
        /// <summary>
        /// Lists are filled before any binding, so the bound id columns can select items that
        /// already exist.
        /// </summary>
        public override bool PreLoadData()
        {
            try
            {
                int noteID = 0;

                // Note types are listed for the Setup entity; the selection is then cleared inside
                // PopulateNoteType.
                PopulateNoteType(NoteForID.Setup);
                PopulateNoteCategory(NORDABEXInit.CompanyID.ToString());
                this.PopulateNotePrintsOn();
                this.PopulateNotePriority();

                if (DataSource != null)
                {
                    if (this.FormMode == FormModes.Edit && DataSource is DataTable)
                    {
                        // In Edit mode, NoteID is read from row 0 of the incoming table with a
                        // direct int cast, so that row and an int value are required. The full
                        // note is then fetched again.
                        noteID = (int)((DataTable)DataSource).Rows[0]["NoteID"];
                        dtbNoteDetails = RemoteObjects.Invoke<ICompany, DataTable>(objCompany => objCompany.FetchCompanyNotes(noteID));
                        // Renamed to match the "CompanyNotes" name that Save and the other helpers
                        // look up.
                        dtbNoteDetails.TableName = "CompanyNotes";
                        DataSource = dtbNoteDetails;
                    }
                }

                // A new record gets its structure from BuildDataSource. In this branch
                // SetDataBindings is not called and the Entered By box is not filled.
                if (DataSource == null && this.FormMode == FormModes.Add)
                {
                    this.BuildDataSource("CompanyNotes");
                }
                else
                {
                    if (DataSource is DataTable)
                    {
                        var dataTable = (DataTable)DataSource;

                        // Missing columns are added with the given types so that binding and the
                        // later row writes have columns to target.
                        if (!dataTable.Columns.Contains("Note")) 
                        { 
                            dataTable.Columns.Add("Note", typeof(string)); 
                        }
                        if (!dataTable.Columns.Contains("PrintOnID")) 
                        {
                            dataTable.Columns.Add("PrintOnID", typeof(int));
                        }
                        if (!dataTable.Columns.Contains("RouteCycleID")) 
                        {
                            dataTable.Columns.Add("RouteCycleID", typeof(int));
                        }
                        if (!dataTable.Columns.Contains("Priority")) 
                        {
                            dataTable.Columns.Add("Priority", typeof(int));
                        }
                    }
                    this.SetDataBindings();

                    // Shows the current user's name, whichever mode the form is in.
                    ltgUserName.TextBoxText = strUserName;
                }
                
                // New notes start with today as both the effective and the expiration date, and
                // with note type id 5, written both into row 0 and into the combo.
                if (this.FormMode == FormModes.Add)
                {
                    ldpEffectiveDate.DatePickerValue = DateTime.Today;
                    ldpExpirationDate.DatePickerValue = DateTime.Today;

                    const int defaultNoteTypeID = 5;
                    // The default is written to whichever shape DataSource has: a DataSet's
                    // "CompanyNotes" table or a bare DataTable.
                    if (DataSource is DataSet)
                    {
                        ((DataSet)DataSource).Tables["CompanyNotes"].Rows[0]["NoteTypeID"] = defaultNoteTypeID;
                    }
                    else if (DataSource is DataTable)
                    {
                        ((DataTable)DataSource).Rows[0]["NoteTypeID"] = defaultNoteTypeID;
                    }

                    lcgNoteTypeID.ComboBoxSelectedValue = defaultNoteTypeID;
                }

                // Cleared last, so that from this point note type changes also reset the secondary
                // code selection.
                this.formIsLoading = false;

                return true;
            }
            catch (FacadeException ex)
            {
                // Load failures show a message and return false.
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.RecordUpdate), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Populate Note Type dropdown
        /// </summary>
        /// <param name="noteForID">Entity the note types are listed for.</param>
        private void PopulateNoteType(NoteForID noteForID)
        {
            DataTable noteTypes = null;

            noteTypes = RemoteObjects.Invoke<ICompany, DataTable>(objCompany => objCompany.ListNoteType(noteForID));

            lcgNoteTypeID.Bind(noteTypes, "NoteType", "NoteTypeID");
            // Setting -1 leaves no type selected after binding, unless some type uses that id.
            lcgNoteTypeID.ComboBoxSelectedValue = -1;
        }


        /// <summary>
        /// Populate Note Category drop down.
        /// </summary>
        /// <param name="companyID">Company Id</param>
        private void PopulateNoteCategory(string companyID)
        {
            DataTable noteCategories = null;

            noteCategories = RemoteObjects.Invoke<ICompany, DataTable>(objCompany => objCompany.ListNoteCategory(companyID));

            // Category names are displayed, and NoteCategoryID is the bound value.
            lcgNoteCategoryID.Bind(noteCategories, "NoteCategory", "NoteCategoryID");
        }

        /// <summary>
        /// Populate NotePrintsOn drop down. 
        /// </summary>
        private void PopulateNotePrintsOn()
        {
            DataTable notePrintOn = null;

            notePrintOn = RemoteObjects.Invoke<ICompany, DataTable>(objCompany => objCompany.ListNotePrintsOn(1));

            // AddBlankRow is set before Bind so that the bound list gets the blank entry. A blank
            // selection has empty text, which ActivatePrintOnDates uses to hide the dates.
            lcgPrintOnID.AddBlankRow = true;
            lcgPrintOnID.Bind(notePrintOn, "PrintOn", "PrintOnID");
        }

        /// <summary>
        /// Populate Note Priority drop down. 
        /// </summary>
        private void PopulateNotePriority()
        {
            DataTable notePriority = null;
            notePriority = RemoteObjects.Invoke<ICompany, DataTable>(objCompany => objCompany.ListPriorities());
            // Existing bindings on the inner combo are cleared before the priority list is bound.
            lcgPriorityID.NordabexCombo.DataBindings.Clear();
            lcgPriorityID.Bind(notePriority, "Priority", "PriorityID");
        }

        /// <summary>
        /// Populate all "Cycle" codes
        /// </summary>
        private void PopulateAllCycle()
        {
            DataTable cycleList = null;

            // Cycles for the current company, with CycleCode shown, CycleID as the value and Cycle
            // as the description.
            cycleList = RemoteObjects.Invoke<ICompanyUtils, DataTable>(objCompanyUtils => objCompanyUtils.ListAllCycle(NORDABEXInit.CompanyID.ToString()));

            PopulateNoteSubType(cycleList, "CycleCode", "CycleID", "Cycle");
        }

        /// <summary>
        /// Populate all "Route" codes
        /// </summary>
        private void PopulateAllRoute()
        {
            DataTable routeList = null;

            // Routes for the current company, with RouteNo shown and RouteID as the value.
            routeList = RemoteObjects.Invoke<ICompanyUtils, DataTable>(objCompanyUtils => objCompanyUtils.ListAllRoute(NORDABEXInit.CompanyID.ToString()));

            this.PopulateNoteSubType(routeList, "RouteNo", "RouteID", "Route");
        }

        /// <summary>
        /// Populate all "Community" codes
        /// </summary>
        private void PopulateAllCommunity()
        {
            DataTable communityList = null;

            // Community codes come from the property list for the current company, keyed by
            // PropertyID.
            communityList = RemoteObjects.Invoke<ICompanyUtils, DataTable>(objCompanyUtils => objCompanyUtils.ListAllCommunity(NORDABEXInit.CompanyID.ToString()));

            PopulateNoteSubType(communityList, "PropertyCode", "PropertyID", "Property");
        }

        /// <summary>
        /// Populate all "Revenue Class" codes
        /// </summary>
        private void PopulateAllRevenueClass()
        {
            DataTable rcList = null;

            // Revenue classes are not filtered by company and are bound with an empty description
            // member.
            rcList = RemoteObjects.Invoke<ICompanyUtils, DataTable>(objCompanyUtils => objCompanyUtils.ListRevenueClass());

            this.PopulateNoteSubType(rcList, "RevenueClass", "RevenueClassID", string.Empty);
        }

        /// <summary>
        /// Populate selected code used in Note Type
        /// </summary>
        private void PopulateNoteSubType(DataTable dataSource, string displayMember, string valueMember, string DescMember)
        { 
            // The old list is detached first, so the new codes replace it rather than mix with it.
            lcgRouteCycleID.ComboBoxDataSource = null;
            lcgRouteCycleID.Bind(dataSource, displayMember, valueMember, DescMember);

            // Keeps NoteTypeID in row 0 in step with the combo before the secondary code is
            // touched.
            this.SetInnerDataSourceFromComboBox(lcgNoteTypeID, "NoteTypeID");

            // Prevent the index change from resetting the selected value when loading.
            if (!this.formIsLoading)
            {
                // After load, the first code is selected and written to RouteCycleID. During load
                // this is skipped, so the stored code stays selected.
                lcgRouteCycleID.ComboBoxSelectedIndex = 0;

                this.SetInnerDataSourceFromComboBox(lcgRouteCycleID, "RouteCycleID");
            }
        }

        /// <summary>
        /// Writes the combo's value, converted to int, into row 0. It works with either a DataSet's
        /// "CompanyNotes" table or a DataTable, and does nothing for any other source. A null value
        /// becomes 0.
        /// </summary>
        private void SetInnerDataSourceFromComboBox(NordabexLblComboGrp comboBox, string columnName)
        {
            if (DataSource is DataSet dataSet)
            {
                dataSet.Tables["CompanyNotes"].Rows[0][columnName] = Convert.ToInt32(comboBox.ComboBoxSelectedValue);
            }
            else if (DataSource is DataTable dataTable)
            {
                dataTable.Rows[0][columnName] = Convert.ToInt32(comboBox.ComboBoxSelectedValue);
            }
        }

        /// <summary>
        /// Is the selected Code for 'CYCLE', 'ROUTE', 'COMMUNITY', or 'REVENUE CLASS'
        /// </summary>
        private void lcgNoteTypeID_ComboBoxSelectedIndexChanged()
        {
            // Each recognized type relabels the secondary combo from resources and fills it; every
            // other type hides it.
            switch (GetNoteCategoryTypeFromComboBoxSelection())
            {
                case NoteCategoryType.Cycle:
                    EnableNoteSubTypeComboBox(ResourceHolder.GetString("lcgRouteCycleIDCycle"), PopulateAllCycle);
                    break;
                case NoteCategoryType.Route:
                    EnableNoteSubTypeComboBox(ResourceHolder.GetString("lcgRouteCycleIDRoute"), PopulateAllRoute);
                    break;
                case NoteCategoryType.Community:
                    EnableNoteSubTypeComboBox(ResourceHolder.GetString("lcgRouteCycleIDCommunity"), PopulateAllCommunity);
                    break;
                case NoteCategoryType.RevenueClass:
                    EnableNoteSubTypeComboBox(ResourceHolder.GetString("lcgRevenueClassID"), PopulateAllRevenueClass);
                    break;
                default:
                    this.DisableNoteSubTypeComboBox();
                    break;
            }
        }

        /// <summary>
        /// Any exception while converting the selected value, for example from a null or
        /// non-numeric selection, falls back to General. General leads to the default branch above.
        /// </summary>
        private NoteCategoryType GetNoteCategoryTypeFromComboBoxSelection()
        {
            try
            {
                return Convert.ToInt32(lcgNoteTypeID.ComboBoxSelectedValue).ToEnum<NoteCategoryType>();
            }
            catch
            {
                return NoteCategoryType.General;
            }
        }

        /// <summary>
        /// The combo is made visible and enabled, and relabelled, before the list is loaded.
        /// </summary>
        private void EnableNoteSubTypeComboBox(string labelText, Action populateFunc)
        {
            lcgRouteCycleID.Visible = true;
            lcgRouteCycleID.ComboBoxEnabled = true;
            lcgRouteCycleID.LabelText = labelText;
            populateFunc();
        }

        /// <summary>
        /// Hides and disables the combo and empties both its data source and its items, so no
        /// earlier codes remain listed.
        /// </summary>
        private void DisableNoteSubTypeComboBox()
        {
            lcgRouteCycleID.Visible = false;
            lcgRouteCycleID.ComboBoxEnabled = false;
            lcgRouteCycleID.ComboBoxDataSource = null;
            lcgRouteCycleID.ComboBoxItems.Clear();
        }

        /// <summary>
        /// Runs whenever the print-on selection changes, including when binding sets it.
        /// </summary>
        private void lcgPrintOnID_ComboBoxSelectedIndexChanged()
        {
            this.ActivatePrintOnDates();
        }

        /// <summary>
        /// Empty combo text, as with the blank entry, hides and disables both date pickers. Any
        /// other text shows and enables them.
        /// </summary>
        private void ActivatePrintOnDates()
        {
            if (string.IsNullOrEmpty(this.lcgPrintOnID.ComboBoxText))
            {
                ldpEffectiveDate.Visible = false;
                ldpExpirationDate.Visible = false;
                ldpEffectiveDate.EnableControl(false);
                ldpExpirationDate.EnableControl(false);
            }
            else
            {
                ldpEffectiveDate.Visible = true;
                ldpExpirationDate.Visible = true;
                ldpEffectiveDate.EnableControl(true);
                ldpExpirationDate.EnableControl(true);
            }
        }

        /// <summary>
        /// The check runs only while the expiration picker is enabled, and it compares dates only.
        /// For example, created 10 May 14:00 with expiration 10 May 09:00 passes, while expiration
        /// 9 May fails and marks the picker with an error.
        /// </summary>
        public override bool IsValidData()
        {
            bool success = true;

            try
            {
                if (ldpExpirationDate.DatePickerEnabled)
                {
                    if (ldpExpirationDate.DatePickerValue.Date < ldpDateCreated.DatePickerValue.Date)
                    {
                        this.SetError(ldpExpirationDate, Globalization.GetMessage(((int)Enumerations.ClientExceptionName.MSG_EXPIRATIONDATE_CANNOT_LESS_THAN_DATECREATED).ToString()));
                        success = false;
                    }
                }
                else
                {
                    success = true;
                }

                return success;
            }
            catch (Exception ex)
            {
                // An exception during the check shows a message and counts as invalid.
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.UnexpectedError), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }
    }
}
