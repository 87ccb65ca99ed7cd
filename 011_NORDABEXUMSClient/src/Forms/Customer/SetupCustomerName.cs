/*
 * Edits one customer's name (title, first, middle, last and suffix) held in a DataTable that the
 * caller hands in through CustName. PreLoadData fetches the lookup lists from the remote
 * ICustomerUtils service and binds the Title and Suffix combos. FormLoad then copies row 0 of the
 * table into the controls. Save writes the controls back into that same table, so the caller sees
 * the edits directly. Selecting the saved title in DisplayData depends on the Title combo already
 * being bound.
 */
using NORDABEX.UMS.SDK.Client;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Interfaces;

namespace NORDABEX.UMS.Client.Forms.Customer
{
    /// <summary>
    /// Summary description for SetupCustomerName.
    /// </summary>
    public class SetupCustomerName : NordabexBaseEditForm
    {
        #region Windows Component Designer generated variables

        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpNameDetails;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgPersonSfx;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgPersonLName;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgPersonMName;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgPersonFName;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgTitleID;
        private System.ComponentModel.IContainer components = null;

        #endregion Windows Component Designer generated variables

        #region Member Variables

        /// <summary>
        /// Read once, when the form is constructed; PrePopulateCombo passes it to the lookup call.
        /// </summary>
        private int intCompanyID = NORDABEXInit.CompanyID;
        /// <summary>
        /// Table shared with the caller; only row 0 is read or written. If it is null, nothing is
        /// displayed and Save still returns true without writing anything.
        /// </summary>
        private DataTable dtbCustName;

        #endregion Member Variables

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the SetupCustomerName class
        /// </summary>
        public SetupCustomerName()
        {
            InitializeComponent();
        }

        #endregion Constructor

        #region Clean up any resources being used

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

        #endregion Clean up any resources being used

        #region Windows Designer generated code

        /// <summary>
        /// Tab order runs title, first, middle, last, suffix (10 to 50). The suffix combo accepts
        /// free text up to 6 characters, while the title combo only allows list picks. Only the
        /// suffix combo's TextChanged is wired to Text_TextChanged.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpNameDetails = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.lcgPersonSfx = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.ltgPersonLName = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgPersonMName = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgPersonFName = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.lcgTitleID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.grpNameDetails.SuspendLayout();
            this.SuspendLayout();
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.Location = new System.Drawing.Point(385, 277);
            this.ocgOKCancel.Name = "ocgOKCancel";
            this.ocgOKCancel.TabIndex = 60;
            // 
            // grpNameDetails
            // 
            this.grpNameDetails.Controls.Add(this.lcgPersonSfx);
            this.grpNameDetails.Controls.Add(this.ltgPersonLName);
            this.grpNameDetails.Controls.Add(this.ltgPersonMName);
            this.grpNameDetails.Controls.Add(this.ltgPersonFName);
            this.grpNameDetails.Controls.Add(this.lcgTitleID);
            this.grpNameDetails.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpNameDetails.Location = new System.Drawing.Point(10, 10);
            this.grpNameDetails.Name = "grpNameDetails";
            this.grpNameDetails.Size = new System.Drawing.Size(530, 252);
            this.grpNameDetails.TabIndex = 1;
            this.grpNameDetails.TabStop = false;
            this.grpNameDetails.Tag = "grpNameDetails";
            this.grpNameDetails.Text = "Name details";
            // 
            // lcgPersonSfx
            // 
            this.lcgPersonSfx.AddBlankRow = true;
            this.lcgPersonSfx.ComboBoxCausesValidation = false;
            this.lcgPersonSfx.ComboBoxDataSource = null;
            this.lcgPersonSfx.ComboBoxDisplayMember = "";
            this.lcgPersonSfx.ComboBoxEnabled = true;
            this.lcgPersonSfx.ComboBoxItemHeight = 13;
            this.lcgPersonSfx.ComboBoxMaxDropDownItems = 8;
            this.lcgPersonSfx.ComboBoxMaxLength = 6;
            this.lcgPersonSfx.ComboBoxSelectedIndex = -1;
            this.lcgPersonSfx.ComboBoxSelectedItem = null;
            this.lcgPersonSfx.ComboBoxSelectedText = "";
            this.lcgPersonSfx.ComboBoxSelectedValue = null;
            this.lcgPersonSfx.ComboBoxSorted = false;
            this.lcgPersonSfx.ComboBoxTabIndex = 1;
            this.lcgPersonSfx.ComboBoxText = "";
            this.lcgPersonSfx.ComboBoxValueMember = "";
            this.lcgPersonSfx.ComboBoxWidth = 90;
            this.lcgPersonSfx.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.lcgPersonSfx.IsMandatory = false;
            this.lcgPersonSfx.IsRequired = false;
            this.lcgPersonSfx.LabelTabIndex = 0;
            this.lcgPersonSfx.LabelText = "Suffix:";
            this.lcgPersonSfx.LabelWidth = 35;
            this.lcgPersonSfx.Location = new System.Drawing.Point(10, 205);
            this.lcgPersonSfx.Name = "lcgPersonSfx";
            this.lcgPersonSfx.Size = new System.Drawing.Size(90, 37);
            this.lcgPersonSfx.TabIndex = 50;
            this.lcgPersonSfx.Tag = "lcgSuffix";
            this.lcgPersonSfx.NordabexCombo.TextChanged += new System.EventHandler(this.Text_TextChanged);
            // 
            // ltgPersonLName
            // 
            this.ltgPersonLName.Expression = "";
            this.ltgPersonLName.IsMandatory = true;
            this.ltgPersonLName.IsRequired = false;
            this.ltgPersonLName.LabelTabIndex = 0;
            this.ltgPersonLName.LabelText = "Last:";
            this.ltgPersonLName.LabelWidth = 28;
            this.ltgPersonLName.Length = 0;
            this.ltgPersonLName.Location = new System.Drawing.Point(10, 159);
            this.ltgPersonLName.Name = "ltgPersonLName";
            this.ltgPersonLName.Size = new System.Drawing.Size(510, 36);
            this.ltgPersonLName.TabIndex = 40;
            this.ltgPersonLName.Tag = "ltgUserNameLast";
            this.ltgPersonLName.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgPersonLName.TextBoxCausesValidation = true;
            this.ltgPersonLName.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgPersonLName.TextBoxEnabled = true;
            this.ltgPersonLName.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgPersonLName.TextBoxHeight = 20;
            this.ltgPersonLName.TextBoxMaxLength = 50;
            this.ltgPersonLName.TextBoxMultiline = false;
            this.ltgPersonLName.TextBoxPasswordChar = '\0';
            this.ltgPersonLName.TextBoxReadOnly = false;
            this.ltgPersonLName.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgPersonLName.TextBoxTabIndex = 1;
            this.ltgPersonLName.TextBoxText = "";
            this.ltgPersonLName.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgPersonLName.TextBoxWidth = 510;
            this.ltgPersonLName.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.NameFirstLastMi;
            // 
            // ltgPersonMName
            // 
            this.ltgPersonMName.Expression = "";
            this.ltgPersonMName.IsMandatory = false;
            this.ltgPersonMName.IsRequired = false;
            this.ltgPersonMName.LabelTabIndex = 0;
            this.ltgPersonMName.LabelText = "Middle:";
            this.ltgPersonMName.LabelWidth = 39;
            this.ltgPersonMName.Length = 0;
            this.ltgPersonMName.Location = new System.Drawing.Point(10, 113);
            this.ltgPersonMName.Name = "ltgPersonMName";
            this.ltgPersonMName.Size = new System.Drawing.Size(510, 36);
            this.ltgPersonMName.TabIndex = 30;
            this.ltgPersonMName.Tag = "ltgUserMI";
            this.ltgPersonMName.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgPersonMName.TextBoxCausesValidation = true;
            this.ltgPersonMName.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgPersonMName.TextBoxEnabled = true;
            this.ltgPersonMName.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgPersonMName.TextBoxHeight = 20;
            this.ltgPersonMName.TextBoxMaxLength = 25;
            this.ltgPersonMName.TextBoxMultiline = false;
            this.ltgPersonMName.TextBoxPasswordChar = '\0';
            this.ltgPersonMName.TextBoxReadOnly = false;
            this.ltgPersonMName.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgPersonMName.TextBoxTabIndex = 1;
            this.ltgPersonMName.TextBoxText = "";
            this.ltgPersonMName.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgPersonMName.TextBoxWidth = 510;
            this.ltgPersonMName.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.NameFirstLastMi;
            // 
            // ltgPersonFName
            // 
            this.ltgPersonFName.Expression = "";
            this.ltgPersonFName.IsMandatory = true;
            this.ltgPersonFName.IsRequired = false;
            this.ltgPersonFName.LabelTabIndex = 0;
            this.ltgPersonFName.LabelText = "First:";
            this.ltgPersonFName.LabelWidth = 29;
            this.ltgPersonFName.Length = 0;
            this.ltgPersonFName.Location = new System.Drawing.Point(10, 67);
            this.ltgPersonFName.Name = "ltgPersonFName";
            this.ltgPersonFName.Size = new System.Drawing.Size(510, 36);
            this.ltgPersonFName.TabIndex = 20;
            this.ltgPersonFName.Tag = "ltgUserNameFirst";
            this.ltgPersonFName.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgPersonFName.TextBoxCausesValidation = true;
            this.ltgPersonFName.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgPersonFName.TextBoxEnabled = true;
            this.ltgPersonFName.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgPersonFName.TextBoxHeight = 20;
            this.ltgPersonFName.TextBoxMaxLength = 50;
            this.ltgPersonFName.TextBoxMultiline = false;
            this.ltgPersonFName.TextBoxPasswordChar = '\0';
            this.ltgPersonFName.TextBoxReadOnly = false;
            this.ltgPersonFName.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgPersonFName.TextBoxTabIndex = 1;
            this.ltgPersonFName.TextBoxText = "";
            this.ltgPersonFName.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgPersonFName.TextBoxWidth = 510;
            this.ltgPersonFName.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.NameFirstLastMi;
            // 
            // lcgTitleID
            // 
            this.lcgTitleID.AddBlankRow = true;
            this.lcgTitleID.ComboBoxCausesValidation = true;
            this.lcgTitleID.ComboBoxDataSource = null;
            this.lcgTitleID.ComboBoxDisplayMember = "";
            this.lcgTitleID.ComboBoxEnabled = true;
            this.lcgTitleID.ComboBoxItemHeight = 13;
            this.lcgTitleID.ComboBoxItems.AddRange(new object[] {
            "Dr.",
            "Miss",
            "Mr.",
            "Mrs.",
            "Ms.",
            "Rev.",
            "Prof."});
            this.lcgTitleID.ComboBoxMaxDropDownItems = 8;
            this.lcgTitleID.ComboBoxMaxLength = 0;
            this.lcgTitleID.ComboBoxSelectedIndex = -1;
            this.lcgTitleID.ComboBoxSelectedItem = null;
            this.lcgTitleID.ComboBoxSelectedText = "";
            this.lcgTitleID.ComboBoxSelectedValue = null;
            this.lcgTitleID.ComboBoxSorted = false;
            this.lcgTitleID.ComboBoxTabIndex = 1;
            this.lcgTitleID.ComboBoxText = "";
            this.lcgTitleID.ComboBoxValueMember = "";
            this.lcgTitleID.ComboBoxWidth = 90;
            this.lcgTitleID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgTitleID.IsMandatory = false;
            this.lcgTitleID.IsRequired = false;
            this.lcgTitleID.LabelTabIndex = 0;
            this.lcgTitleID.LabelText = "Title:";
            this.lcgTitleID.LabelWidth = 29;
            this.lcgTitleID.Location = new System.Drawing.Point(10, 20);
            this.lcgTitleID.Name = "lcgTitleID";
            this.lcgTitleID.Size = new System.Drawing.Size(90, 37);
            this.lcgTitleID.TabIndex = 10;
            this.lcgTitleID.Tag = "lcgTitle";
            // 
            // SetupCustomerName
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(550, 307);
            this.Controls.Add(this.grpNameDetails);
            this.Name = "SetupCustomerName";
            this.Tag = "SetupCustomerName";
            this.Text = "Setup Name";
            this.Controls.SetChildIndex(this.grpNameDetails, 0);
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            this.grpNameDetails.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion Windows Designer generated code

        #region OnLoad

        public override void FormLoad()
        {
            DisplayData();
            // Upper casing is applied after DisplayData has filled the text boxes.
            displayTextUpperCase();
        }

        #endregion OnLoad

        #region PreLoadData

        /// <summary>
        /// PreLoadData
        /// </summary>
        /// <returns></returns>
        public override bool PreLoadData()
        {
            // Returns false after showing an error, so callers can stop loading.
            try
            {
                PrePopulateCombo(intCompanyID);
                return true;
            }
            catch (FacadeException fe)
            {
                MessageBox.Show(this, fe.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                // Exceptions other than FacadeException are shown through CustomMessage rather
                // than with their raw text.
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.LoadData), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return false;
        }

        #endregion PreLoadData

        #region Save

        /// <summary>
        /// Save
        /// </summary>
        /// <returns></returns>
        protected override bool Save()
        {
            try
            {
                // With no FormParent, nothing is written and false is returned.
                if (FormParent != null)
                {
                    //Assign name to DataTable
                    AddEditName();
                    FormParent.NotifyStateChange();
                    return true;
                }
            }
            catch (FacadeException fe)
            {
                MessageBox.Show(this, fe.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                // Uses the same LoadData message category as PreLoadData.
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.LoadData), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return false;
        }

        #endregion Save

        #region PrePopulateCombo
        /// <summary>
        /// PrePopulateCombo
        /// </summary>
        private void PrePopulateCombo(int companyid)
        {
            DataSet ds = new DataSet();

            // The empty DataSet created above is replaced by the remote result. That result is
            // expected to contain tables named "Title" and "Suffix".
            ds = RemoteObjects.Invoke<ICustomerUtils, DataSet>(objCustomerUtils => objCustomerUtils.PrePopulateCustomer(companyid));
            //Populate Title ComboBox
            DataTable dtbTitle = ds.Tables["Title"];
            lcgTitleID.Bind(dtbTitle, "Title", "TitleID");

            //Populate Suffix ComboBox
            DataTable dtbSuffix = ds.Tables["Suffix"];
            // The suffix uses PersonSfx for both display and value, so its stored value is the
            // text itself.
            lcgPersonSfx.Bind(dtbSuffix, "PersonSfx", "PersonSfx");
        }

        #endregion PrePopulateCombo

        #region Properties

        /// <summary>
        /// CustName
        /// </summary>
        public DataTable CustName
        {
            get
            {
                return dtbCustName;
            }
            set
            {
                dtbCustName = value;
            }
        }

        #endregion Properties

        #region AssignValuesToDataTable
        /// <summary>
        /// AddEditName
        /// </summary>
        private void AddEditName()
        {
            // Picks the target row. With no rows, a detached new row is filled and added only at
            // the end. Otherwise row 0 is edited between BeginEdit and EndEdit.
            DataRow drCustName = null;

            if (dtbCustName != null)
            {
                if (dtbCustName.Rows.Count == 0)
                {
                    drCustName = dtbCustName.NewRow();
                }
                else if (dtbCustName.Rows.Count > 0)
                {
                    drCustName = dtbCustName.Rows[0];
                    drCustName.BeginEdit();
                }
                // Title text is stored next to TitleID, so the column is added when the incoming
                // table lacks it.
                if (!dtbCustName.Columns.Contains("Title"))
                {
                    dtbCustName.Columns.Add("Title", typeof(string));
                }

                // A null value or "-1" is treated as no title, and both columns become DBNull. For
                // example, value 3 with text " Mr. " stores TitleID 3 and Title "Mr.".
                if (lcgTitleID.NordabexCombo.SelectedValue != null && lcgTitleID.NordabexCombo.SelectedValue.ToString() != "-1")
                {
                    drCustName["TitleID"] = lcgTitleID.NordabexCombo.SelectedValue;
                    drCustName["Title"] = lcgTitleID.NordabexCombo.Text.Trim();
                }
                else
                {
                    drCustName["TitleID"] = System.DBNull.Value;
                    drCustName["Title"] = System.DBNull.Value;
                };
                // Names are trimmed, and an empty box is stored as an empty string, not DBNull.
                drCustName["PersonFName"] = ltgPersonFName.NordabexTextBox.Text.Trim();
                drCustName["PersonMName"] = ltgPersonMName.NordabexTextBox.Text.Trim();
                drCustName["PersonLName"] = ltgPersonLName.NordabexTextBox.Text.Trim();
                // Taken from the combo text, so a typed suffix that is not in the list is still
                // saved.
                drCustName["PersonSfx"] = lcgPersonSfx.NordabexCombo.Text.Trim();

                // The count is still zero here for a new row, because that row has not been added
                // yet.
                if (dtbCustName.Rows.Count == 0)
                {
                    dtbCustName.Rows.Add(drCustName);
                }
                else if (dtbCustName.Rows.Count > 0)
                {
                    drCustName.EndEdit();
                }
            }
        }

        #endregion AssignValuesToDataTable

        #region Display Saved Values

        /// <summary>
        /// DisplayData
        /// </summary>
        private void DisplayData()
        {
            if (dtbCustName != null && dtbCustName.Rows.Count > 0)
            {
                // The variable name aside, this is the name row written by AddEditName.
                DataRow drAddress = dtbCustName.Rows[0];

                // A DBNull TitleID is passed straight to SelectedValue.
                lcgTitleID.NordabexCombo.SelectedValue = drAddress["TitleID"];
                // ToString turns DBNull into an empty string, so missing parts show as blank
                // boxes.
                ltgPersonFName.NordabexTextBox.Text = drAddress["PersonFName"].ToString();
                ltgPersonMName.NordabexTextBox.Text = drAddress["PersonMName"].ToString();
                ltgPersonLName.NordabexTextBox.Text = drAddress["PersonLName"].ToString();
                lcgPersonSfx.NordabexCombo.Text = drAddress["PersonSfx"].ToString();
            }
        }

        #endregion Display Saved Values

        #region Events raised by Controls

        /// <summary>
        /// Text_TextChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Text_TextChanged(object sender, EventArgs e)
        {
            // Marks the form as changed through the base form's notification.
            NotifyStateChange();
        }

        #endregion Events raised by Controls
        #region Display Text In Uppercase

        /// <summary>
        /// displayTextUpperCase
        /// </summary>
        private void displayTextUpperCase()
        {
            // Only the three name boxes are switched; the title and suffix combos keep their
            // casing.
            if (NORDABEXInit.IsTextUpperCase == true)
            {
                ltgPersonFName.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
                ltgPersonLName.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
                ltgPersonMName.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
            }
        }

        #endregion
    }
}
