/*
 * Dialog that edits the first, middle and last name of a FormUser passed in through the inherited
 * ELDATOProperty. On load the boxes are filled from that user; on OK the entries are validated,
 * written back trimmed into the same object, and the dialog closes with OK. A cancelled close
 * clears ELDATOProperty. If ELDATOProperty is not a FormUser, the boxes start empty and OK closes
 * without writing anything back. SaveToDB runs the same path as the OK button.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using NORDABEX.UMS.FWK.UI;
using Microsoft.Win32.SafeHandles;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.ClientValidator;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.ELDATO.Admin;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.ErrorProvider;

namespace NORDABEX.UMS.Client.Forms.Admin
{
    /// <summary>
    /// Summary description for SetupName.
    /// </summary>
    public class SetupName : NordabexForm
    {
        #region Vars

        private NordabexGroupBox grpNameDetails;
        private NordabexLblCmbGrp lcgSuffix;
        private NordabexLblCmbGrp lcgTitle;
        private NordabexOKCancelBtnGrp ocgOkCancel;
        private NordabexLblTxtGrp ltgUserNameLast;
        private NordabexLblTxtGrp ltgUserMI;
        private NordabexLblTxtGrp ltgUserNameFirst;

        /// Required designer variable.
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Shared by every Validator built in ValidateData, which reports its errors against the
        /// name boxes through it.
        /// </summary>
        public NordabexErrorProvider nordabexErrorProvider;
        Validator objValidator;
        /// <summary>
        /// Starts as a fresh instance and is replaced in Load by the passed FormUser, so OK changes
        /// the caller's object in place.
        /// </summary>
        FormUser objFormUser = new FormUser();
        Formatter objFormatter = new Formatter();
        #endregion Vars

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public SetupName()
        {
            InitializeComponent();

            // Enter presses the group's OK button and Escape its Cancel button.
            this.CancelButton = this.ocgOkCancel.NordabexCancelBtn;
            this.AcceptButton = this.ocgOkCancel.NordabexOKBtn;
            // Runs after InitializeComponent because the designer sets Normal casing on these
            // boxes; with the global upper-case option on, typed names are forced to capitals.
            CharacterCasing casing = NORDABEXInit.IsTextUpperCase ? CharacterCasing.Upper : CharacterCasing.Normal;
            this.ltgUserNameFirst.TextBoxCharacterCasing = casing;
            this.ltgUserNameLast.TextBoxCharacterCasing = casing;
            this.ltgUserMI.TextBoxCharacterCasing = casing;
        }

        #endregion Constructors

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

        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// <summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SetupName));
            this.grpNameDetails = new NordabexGroupBox(this.components);
            this.lcgSuffix = new NordabexLblCmbGrp();
            this.ltgUserNameLast = new NordabexLblTxtGrp();
            this.ltgUserMI = new NordabexLblTxtGrp();
            this.ltgUserNameFirst = new NordabexLblTxtGrp();
            this.lcgTitle = new NordabexLblCmbGrp();
            this.ocgOkCancel = new NordabexOKCancelBtnGrp();
            this.nordabexErrorProvider = new NordabexErrorProvider(this.components);
            this.grpNameDetails.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpNameDetails
            // 
            this.grpNameDetails.Controls.Add(this.lcgSuffix);
            this.grpNameDetails.Controls.Add(this.ltgUserNameLast);
            this.grpNameDetails.Controls.Add(this.ltgUserMI);
            this.grpNameDetails.Controls.Add(this.ltgUserNameFirst);
            this.grpNameDetails.Controls.Add(this.lcgTitle);
            this.grpNameDetails.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpNameDetails.Location = new System.Drawing.Point(10, 10);
            this.grpNameDetails.Name = "grpNameDetails";
            this.grpNameDetails.Size = new System.Drawing.Size(530, 252);
            this.grpNameDetails.TabIndex = 1;
            this.grpNameDetails.TabStop = false;
            this.grpNameDetails.Tag = "grpNameDetails";
            this.grpNameDetails.Text = "Name details";
            // 
            // lcgSuffix
            // 
            this.lcgSuffix.ComboBoxCausesValidation = true;
            this.lcgSuffix.ComboBoxDataSource = null;
            this.lcgSuffix.ComboBoxDisplayMember = "";
            this.lcgSuffix.ComboBoxEnabled = false;
            this.lcgSuffix.ComboBoxItemHeight = 13;
            this.lcgSuffix.ComboBoxItems.AddRange(new object[] {
            "I",
            "II",
            "III",
            "Jr.",
            "Sr."});
            this.lcgSuffix.ComboBoxMaxDropDownItems = 8;
            this.lcgSuffix.ComboBoxMaxLength = 0;
            this.lcgSuffix.ComboBoxSelectedIndex = -1;
            this.lcgSuffix.ComboBoxSelectedItem = null;
            this.lcgSuffix.ComboBoxSelectedText = "";
            this.lcgSuffix.ComboBoxSelectedValue = null;
            this.lcgSuffix.ComboBoxSorted = false;
            this.lcgSuffix.ComboBoxTabIndex = 1;
            this.lcgSuffix.ComboBoxText = "";
            this.lcgSuffix.ComboBoxValueMember = "";
            this.lcgSuffix.ComboBoxWidth = 90;
            this.lcgSuffix.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgSuffix.Enabled = true;
            this.lcgSuffix.IsMandatory = false;
            this.lcgSuffix.IsRequired = false;
            this.lcgSuffix.LabelTabIndex = 0;
            this.lcgSuffix.LabelText = "Suffix:";
            this.lcgSuffix.LabelWidth = 35;
            this.lcgSuffix.Location = new System.Drawing.Point(10, 205);
            this.lcgSuffix.Name = "lcgSuffix";
            this.lcgSuffix.Size = new System.Drawing.Size(90, 37);
            this.lcgSuffix.TabIndex = 50;
            this.lcgSuffix.Tag = "lcgSuffix";
            // 
            // ltgUserNameLast
            // 
            this.ltgUserNameLast.IsMandatory = true;
            this.ltgUserNameLast.IsRequired = false;
            this.ltgUserNameLast.LabelTabIndex = 0;
            this.ltgUserNameLast.LabelText = "Last:";
            this.ltgUserNameLast.LabelWidth = 28;
            this.ltgUserNameLast.Location = new System.Drawing.Point(10, 159);
            this.ltgUserNameLast.Name = "ltgUserNameLast";
            this.ltgUserNameLast.Size = new System.Drawing.Size(510, 36);
            this.ltgUserNameLast.TabIndex = 40;
            this.ltgUserNameLast.Tag = "ltgUserNameLast";
            this.ltgUserNameLast.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgUserNameLast.TextBoxCausesValidation = true;
            this.ltgUserNameLast.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgUserNameLast.TextBoxEnabled = true;
            this.ltgUserNameLast.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgUserNameLast.TextBoxHeight = 20;
            this.ltgUserNameLast.TextBoxMaxLength = 50;
            this.ltgUserNameLast.TextBoxMultiline = false;
            this.ltgUserNameLast.TextBoxPasswordChar = '\0';
            this.ltgUserNameLast.TextBoxReadOnly = false;
            this.ltgUserNameLast.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgUserNameLast.TextBoxTabIndex = 1;
            this.ltgUserNameLast.TextBoxText = "";
            this.ltgUserNameLast.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgUserNameLast.TextBoxWidth = 510;
            // 
            // ltgUserMI
            // 
            this.ltgUserMI.IsMandatory = false;
            this.ltgUserMI.IsRequired = false;
            this.ltgUserMI.LabelTabIndex = 0;
            this.ltgUserMI.LabelText = "Middle:";
            this.ltgUserMI.LabelWidth = 39;
            this.ltgUserMI.Location = new System.Drawing.Point(10, 113);
            this.ltgUserMI.Name = "ltgUserMI";
            this.ltgUserMI.Size = new System.Drawing.Size(510, 36);
            this.ltgUserMI.TabIndex = 30;
            this.ltgUserMI.Tag = "ltgUserMI";
            this.ltgUserMI.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgUserMI.TextBoxCausesValidation = true;
            this.ltgUserMI.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgUserMI.TextBoxEnabled = true;
            this.ltgUserMI.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgUserMI.TextBoxHeight = 20;
            this.ltgUserMI.TextBoxMaxLength = 25;
            this.ltgUserMI.TextBoxMultiline = false;
            this.ltgUserMI.TextBoxPasswordChar = '\0';
            this.ltgUserMI.TextBoxReadOnly = false;
            this.ltgUserMI.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgUserMI.TextBoxTabIndex = 1;
            this.ltgUserMI.TextBoxText = "";
            this.ltgUserMI.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgUserMI.TextBoxWidth = 510;
            // 
            // ltgUserNameFirst
            // 
            this.ltgUserNameFirst.IsMandatory = true;
            this.ltgUserNameFirst.IsRequired = false;
            this.ltgUserNameFirst.LabelTabIndex = 0;
            this.ltgUserNameFirst.LabelText = "First:";
            this.ltgUserNameFirst.LabelWidth = 29;
            this.ltgUserNameFirst.Location = new System.Drawing.Point(10, 67);
            this.ltgUserNameFirst.Name = "ltgUserNameFirst";
            this.ltgUserNameFirst.Size = new System.Drawing.Size(510, 36);
            this.ltgUserNameFirst.TabIndex = 20;
            this.ltgUserNameFirst.Tag = "ltgUserNameFirst";
            this.ltgUserNameFirst.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgUserNameFirst.TextBoxCausesValidation = true;
            this.ltgUserNameFirst.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgUserNameFirst.TextBoxEnabled = true;
            this.ltgUserNameFirst.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgUserNameFirst.TextBoxHeight = 20;
            this.ltgUserNameFirst.TextBoxMaxLength = 50;
            this.ltgUserNameFirst.TextBoxMultiline = false;
            this.ltgUserNameFirst.TextBoxPasswordChar = '\0';
            this.ltgUserNameFirst.TextBoxReadOnly = false;
            this.ltgUserNameFirst.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgUserNameFirst.TextBoxTabIndex = 1;
            this.ltgUserNameFirst.TextBoxText = "";
            this.ltgUserNameFirst.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgUserNameFirst.TextBoxWidth = 510;
            // 
            // lcgTitle
            // 
            this.lcgTitle.ComboBoxCausesValidation = true;
            this.lcgTitle.ComboBoxDataSource = null;
            this.lcgTitle.ComboBoxDisplayMember = "";
            this.lcgTitle.ComboBoxEnabled = false;
            this.lcgTitle.ComboBoxItemHeight = 13;
            this.lcgTitle.ComboBoxItems.AddRange(new object[] {
            "Dr.",
            "Miss",
            "Mr.",
            "Mrs.",
            "Ms.",
            "Rev.",
            "Prof."});
            this.lcgTitle.ComboBoxMaxDropDownItems = 8;
            this.lcgTitle.ComboBoxMaxLength = 0;
            this.lcgTitle.ComboBoxSelectedIndex = -1;
            this.lcgTitle.ComboBoxSelectedItem = null;
            this.lcgTitle.ComboBoxSelectedText = "";
            this.lcgTitle.ComboBoxSelectedValue = null;
            this.lcgTitle.ComboBoxSorted = false;
            this.lcgTitle.ComboBoxTabIndex = 1;
            this.lcgTitle.ComboBoxText = "";
            this.lcgTitle.ComboBoxValueMember = "";
            this.lcgTitle.ComboBoxWidth = 90;
            this.lcgTitle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgTitle.IsMandatory = false;
            this.lcgTitle.IsRequired = false;
            this.lcgTitle.LabelTabIndex = 0;
            this.lcgTitle.LabelText = "Title:";
            this.lcgTitle.LabelWidth = 29;
            this.lcgTitle.Location = new System.Drawing.Point(10, 20);
            this.lcgTitle.Name = "lcgTitle";
            this.lcgTitle.Size = new System.Drawing.Size(90, 37);
            this.lcgTitle.TabIndex = 10;
            this.lcgTitle.TabStop = false;
            this.lcgTitle.Tag = "lcgTitle";
            // 
            // ocgOkCancel
            // 
            this.ocgOkCancel.CancelBtnCausesValidation = true;
            this.ocgOkCancel.CancelBtnDialogResult = System.Windows.Forms.DialogResult.None;
            this.ocgOkCancel.CancelBtnEnabled = true;
            this.ocgOkCancel.CancelBtnTag = "NordabexCancelBtn";
            this.ocgOkCancel.CancelBtnText = "Cancel";
            this.ocgOkCancel.Location = new System.Drawing.Point(385, 277);
            this.ocgOkCancel.Name = "ocgOkCancel";
            this.ocgOkCancel.OKBtnCausesValidation = true;
            this.ocgOkCancel.OKBtnDialogResult = System.Windows.Forms.DialogResult.None;
            this.ocgOkCancel.OKBtnEnabled = false;
            this.ocgOkCancel.OKBtnTag = "NordabexOKBtn";
            this.ocgOkCancel.OKBtnText = "OK";
            this.ocgOkCancel.Size = new System.Drawing.Size(155, 23);
            this.ocgOkCancel.TabIndex = 60;
            this.ocgOkCancel.Tag = "ocgOkCancel";
            this.ocgOkCancel.OKClicked += new OKClickedHandler(ocgOkCancel_OKClicked);
            this.ocgOkCancel.CancelClicked += new CancelClickedHandler(this.nordabexOKCancel_CancelClicked);
            // 
            // nordabexErrorProvider
            // 
            this.nordabexErrorProvider.ContainerControl = this;
            // 
            // SetupName
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(550, 307);
            this.Controls.Add(this.ocgOkCancel);
            this.Controls.Add(this.grpNameDetails);
            this.Name = "SetupName";
            this.Text = "Setup Name";
            this.Closing += new System.ComponentModel.CancelEventHandler(SetupName_Closing);
            this.Load += new System.EventHandler(this.SetupName_Load);
            this.grpNameDetails.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion Windows Form Designer generated code

        /// <summary>
        /// ELDATOProperty is cleared only when the result is already Cancel. Closing makes the same
        /// check.
        /// </summary>
        private void nordabexOKCancel_CancelClicked()
        {
            if (this.DialogResult == DialogResult.Cancel)
            {
                ELDATOProperty = null;
            }
            Close();
        }

        /// <summary>
        /// Captions are loaded before the values. Values are filled only when ELDATOProperty is a
        /// FormUser; otherwise the boxes stay empty. A null name field makes ToString throw, and
        /// the boxes not yet filled stay unset.
        /// </summary>
        private void SetupName_Load(object sender, System.EventArgs e)
        {
            Globalization.GetCaptions(this);
            try
            {
                if (ELDATOProperty is FormUser)
                {
                    objFormUser = (FormUser)ELDATOProperty;
                    string s = this.objFormUser.UserNameFirst.ToString();
                    this.ltgUserNameLast.TextBoxText = this.objFormUser.UserNameLast.ToString();
                    this.ltgUserNameFirst.TextBoxText = this.objFormUser.UserNameFirst.ToString();
                    this.ltgUserMI.TextBoxText = this.objFormUser.UserMI.ToString();

                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Values are trimmed before they are stored. A failed validation leaves the form open and
        /// ELDATOProperty untouched.
        /// </summary>
        private void ocgOkCancel_OKClicked()
        {
            if (ValidateData())
            {
                try
                {
                    // When ELDATOProperty is not a FormUser nothing is written, yet the dialog
                    // still closes with OK.
                    if (ELDATOProperty is FormUser)
                    {
                        this.objFormUser.UserNameFirst = this.ltgUserNameFirst.TextBoxText.Trim();
                        this.objFormUser.UserNameLast = this.ltgUserNameLast.TextBoxText.Trim();
                        this.objFormUser.UserMI = this.ltgUserMI.TextBoxText.Trim();
                        ELDATOProperty = this.objFormUser;
                    }

                    // Clears the inherited change flag once the values are stored, before the OK
                    // close.
                    blnTextChanged = false;
                    DialogResult = DialogResult.OK;
                    Close();
                }
                catch (Exception ex)
                {
                    // An exception while storing or closing keeps the form open and shows its
                    // message.
                    MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                }
            }
            else
            {
                // Shown when a required name is missing or a pattern check fails.
                MessageBox.Show(this, CustomMessage.Get(ErrorType.Validation), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Saving through the base form takes the OK path, so it validates first and, on success,
        /// closes the dialog.
        /// </summary>
        protected override void SaveToDB()
        {
            this.ocgOkCancel_OKClicked();
        }

        /// <summary>
        /// Builds a new Validator on the shared error provider each call, so the status reflects
        /// only this run. Last and first names must be present, and only when both pass are they
        /// checked against the name pattern: a blank first name with last name Smith returns false
        /// without any pattern check. Exceptions are shown in a message box and the status reached
        /// so far is returned.
        /// </summary>
        bool ValidateData()
        {

            try
            {

                objValidator = new Validator(nordabexErrorProvider);

                objValidator.IsValid(ltgUserNameLast, "2", ValidMethods.Required);
                objValidator.IsValid(ltgUserNameFirst, "2", ValidMethods.Required);

                if (objValidator.ValidationStatus)
                {

                    objValidator.IsValidExpression(ltgUserNameLast, ValidationPatterns.NameWithComma);
                    objValidator.IsValidExpression(ltgUserNameFirst, ValidationPatterns.NameWithComma);
                    // The middle name is optional: an empty box skips its pattern check, while a
                    // box holding only spaces is still checked.
                    if (ltgUserMI.TextBoxText != "")
                    {
                        objValidator.IsValidExpression(ltgUserMI, ValidationPatterns.NameWithComma);
                    }
                }
            }
            catch (ApplicationException ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
            catch (Exception exp)
            {
                MessageBox.Show(this, CustomMessage.Get(exp, ErrorType.Unhandled), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return objValidator.ValidationStatus;

        }

        /// <summary>
        /// Clears ELDATOProperty on any cancelled close, including the window close box.
        /// </summary>
        private void SetupName_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (this.DialogResult == DialogResult.Cancel)
            {
                ELDATOProperty = null;
            }
        }
    }
}
