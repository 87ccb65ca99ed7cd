/*
 * Creates or edits one bank record in a dialog form. FormLoad builds a "BankList" table: an empty
 * schema from the control bindings in New mode, or the row returned by the remote
 * FetchBank(intBankID) in Edit mode. It hands that table to the base form inside a one-table
 * DataSet. The address is edited only through the SetupBankAddress dialog, which works on the same
 * table, and is shown here as read-only formatted text. Save serializes the form with GetXML and
 * calls CreateBank or EditBank, so BankID must be set before an Edit-mode load.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexForms;

namespace NORDABEX.UMS.Client.Forms.CodeLibrary
{
    public class EditBank : NordabexBaseEditForm
    {
        #region "Wizard Generated Code"

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Declaration

        private FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp lbl;
        private FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgBank;
        #endregion


        DataSet dsBankDetails = new DataSet();
        private FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp ltgRoutingNo;
        private FWK.UI.GroupBox.NordabexGroupBox grpEditBank;
        private FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgBankCode;
        private FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgBankPhone;
        private FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgAddress;
        /// <summary>
        /// The bank table that the controls are bound to; the address dialog receives it by
        /// reference, MergeInfo adds columns to it, and FormLoad replaces it on each load.
        /// </summary>
        private DataTable dtbBankCodeDetails;
        private FWK.UI.Button.NordabexButtonBase btnAddress;
        /// <summary>
        /// Read by FormLoad in Edit mode to fetch the record; after a New-mode save it holds the id
        /// returned by CreateBank.
        /// </summary>
        private int intBankID;

        public EditBank()
        {
            ////This call is required by the Windows Form Designer.
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // dsBankDetails is disposed only on an explicit Dispose and only when the designer
            // container exists.
            if (disposing && components != null)
            {
                components.Dispose();

                if (dsBankDetails != null)
                {
                    dsBankDetails.Dispose();
                }
            }
            base.Dispose(disposing);
        }


        #region Designer Generated Code
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpEditBank = new FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.ltgRoutingNo = new FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp();
            this.btnAddress = new FWK.UI.Button.NordabexButtonBase();
            this.ltgAddress = new FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgBankPhone = new FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgBank = new FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgBankCode = new FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.lbl = new FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.grpEditBank.SuspendLayout();
            this.SuspendLayout();
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.Location = new System.Drawing.Point(159, 355);
            this.ocgOKCancel.Name = "ocgOKCancel";
            this.ocgOKCancel.TabIndex = 80;
            // 
            // grpEditBank
            // 
            this.grpEditBank.Controls.Add(this.ltgRoutingNo);
            this.grpEditBank.Controls.Add(this.btnAddress);
            this.grpEditBank.Controls.Add(this.ltgAddress);
            this.grpEditBank.Controls.Add(this.ltgBankPhone);
            this.grpEditBank.Controls.Add(this.ltgBank);
            this.grpEditBank.Controls.Add(this.ltgBankCode);
            this.grpEditBank.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpEditBank.Location = new System.Drawing.Point(10, 10);
            this.grpEditBank.Name = "grpEditBank";
            this.grpEditBank.Size = new System.Drawing.Size(306, 332);
            this.grpEditBank.TabIndex = 0;
            this.grpEditBank.TabStop = false;
            this.grpEditBank.Tag = "grpEditBank";
            this.grpEditBank.Text = "Bank Details";
            // 
            // ltgRoutingNo
            // 
            this.ltgRoutingNo.AllowNegative = false;
            this.ltgRoutingNo.AllowLeadingZero = true;
            this.ltgRoutingNo.compareValidation = false;
            this.ltgRoutingNo.ControlToCompare = null;
            this.ltgRoutingNo.IsMandatory = true;
            this.ltgRoutingNo.IsRequired = false;
            this.ltgRoutingNo.LabelTabIndex = 0;
            this.ltgRoutingNo.LabelText = "RoutingNo:";
            this.ltgRoutingNo.LabelWidth = 59;
            this.ltgRoutingNo.Location = new System.Drawing.Point(10, 112);
            this.ltgRoutingNo.MaximumValue = ((long)(9999999999));
            this.ltgRoutingNo.MinimumValue = ((long)(0));
            this.ltgRoutingNo.Name = "ltgRoutingNo";
            this.ltgRoutingNo.Size = new System.Drawing.Size(195, 36);
            this.ltgRoutingNo.TabIndex = 30;
            this.ltgRoutingNo.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgRoutingNo.TextBoxCausesValidation = true;
            this.ltgRoutingNo.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgRoutingNo.TextBoxEnabled = true;
            this.ltgRoutingNo.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgRoutingNo.TextBoxHeight = 20;
            this.ltgRoutingNo.TextBoxMaxLength = ((short)(10));
            this.ltgRoutingNo.TextBoxMultiline = false;
            this.ltgRoutingNo.TextBoxPasswordChar = '\0';
            this.ltgRoutingNo.TextBoxReadOnly = false;
            this.ltgRoutingNo.TextBoxTabIndex = 2;
            this.ltgRoutingNo.TextBoxText = "";
            this.ltgRoutingNo.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgRoutingNo.TextBoxWidth = 190;
            this.ltgRoutingNo.ValueToCompare = null;
            // 
            // btnAddress
            // 
            this.btnAddress.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnAddress.Image = null;
            this.btnAddress.Location = new System.Drawing.Point(276, 174);
            this.btnAddress.Name = "btnAddress";
            this.btnAddress.Size = new System.Drawing.Size(20, 20);
            this.btnAddress.TabIndex = 50;
            this.btnAddress.Tag = "btnLookUp";
            this.btnAddress.Text = "...";
            this.btnAddress.Click += new System.EventHandler(this.btnAddress_Click);
            // 
            // ltgAddress
            // 
            this.ltgAddress.Expression = "";
            this.ltgAddress.IsMandatory = true;
            this.ltgAddress.IsRequired = false;
            this.ltgAddress.LabelTabIndex = 0;
            this.ltgAddress.LabelText = "Address";
            this.ltgAddress.LabelWidth = 42;
            this.ltgAddress.Length = 0;
            this.ltgAddress.Location = new System.Drawing.Point(10, 158);
            this.ltgAddress.Name = "ltgAddress";
            this.ltgAddress.Size = new System.Drawing.Size(256, 118);
            this.ltgAddress.TabIndex = 40;
            this.ltgAddress.Tag = "ltgAddress";
            this.ltgAddress.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgAddress.TextBoxCausesValidation = true;
            this.ltgAddress.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgAddress.TextBoxEnabled = true;
            this.ltgAddress.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgAddress.TextBoxHeight = 100;
            this.ltgAddress.TextBoxMaxLength = 32767;
            this.ltgAddress.TextBoxMultiline = true;
            this.ltgAddress.TextBoxPasswordChar = '\0';
            this.ltgAddress.TextBoxReadOnly = true;
            this.ltgAddress.TextBoxScrollBar = System.Windows.Forms.ScrollBars.Vertical;
            this.ltgAddress.TextBoxTabIndex = 2;
            this.ltgAddress.TextBoxText = "";
            this.ltgAddress.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgAddress.TextBoxWidth = 256;
            this.ltgAddress.Type = FWK.UI.StringValidationExpression.NameNotEmpty;
            this.ltgAddress.ViewEnabled = false;
            // 
            // ltgBankPhone
            // 
            this.ltgBankPhone.Expression = "";
            this.ltgBankPhone.IsMandatory = false;
            this.ltgBankPhone.IsRequired = false;
            this.ltgBankPhone.LabelTabIndex = 0;
            this.ltgBankPhone.LabelText = "Phone #:";
            this.ltgBankPhone.LabelWidth = 49;
            this.ltgBankPhone.Length = 0;
            this.ltgBankPhone.Location = new System.Drawing.Point(10, 286);
            this.ltgBankPhone.Name = "ltgBankPhone";
            this.ltgBankPhone.Size = new System.Drawing.Size(175, 36);
            this.ltgBankPhone.TabIndex = 70;
            this.ltgBankPhone.Tag = "ltgPhone";
            this.ltgBankPhone.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgBankPhone.TextBoxCausesValidation = true;
            this.ltgBankPhone.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgBankPhone.TextBoxEnabled = true;
            this.ltgBankPhone.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgBankPhone.TextBoxHeight = 20;
            this.ltgBankPhone.TextBoxMaxLength = 25;
            this.ltgBankPhone.TextBoxMultiline = false;
            this.ltgBankPhone.TextBoxPasswordChar = '\0';
            this.ltgBankPhone.TextBoxReadOnly = false;
            this.ltgBankPhone.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgBankPhone.TextBoxTabIndex = 2;
            this.ltgBankPhone.TextBoxText = "";
            this.ltgBankPhone.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgBankPhone.TextBoxWidth = 175;
            this.ltgBankPhone.Type = FWK.UI.StringValidationExpression.Phone;
            this.ltgBankPhone.ViewEnabled = false;
            // 
            // ltgBank
            // 
            this.ltgBank.Expression = "";
            this.ltgBank.IsMandatory = true;
            this.ltgBank.IsRequired = false;
            this.ltgBank.LabelTabIndex = 0;
            this.ltgBank.LabelText = "Bank Name:";
            this.ltgBank.LabelWidth = 63;
            this.ltgBank.Length = 0;
            this.ltgBank.Location = new System.Drawing.Point(10, 66);
            this.ltgBank.Name = "ltgBank";
            this.ltgBank.Size = new System.Drawing.Size(261, 36);
            this.ltgBank.TabIndex = 20;
            this.ltgBank.Tag = "ltgBank";
            this.ltgBank.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgBank.TextBoxCausesValidation = true;
            this.ltgBank.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgBank.TextBoxEnabled = true;
            this.ltgBank.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgBank.TextBoxHeight = 20;
            this.ltgBank.TextBoxMaxLength = 25;
            this.ltgBank.TextBoxMultiline = false;
            this.ltgBank.TextBoxPasswordChar = '\0';
            this.ltgBank.TextBoxReadOnly = false;
            this.ltgBank.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgBank.TextBoxTabIndex = 2;
            this.ltgBank.TextBoxText = "";
            this.ltgBank.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgBank.TextBoxWidth = 260;
            this.ltgBank.Type = FWK.UI.StringValidationExpression.NameNotEmpty;
            this.ltgBank.ViewEnabled = false;
            // 
            // ltgBankCode
            // 
            this.ltgBankCode.Expression = "";
            this.ltgBankCode.IsMandatory = true;
            this.ltgBankCode.IsRequired = false;
            this.ltgBankCode.LabelTabIndex = 0;
            this.ltgBankCode.LabelText = "Code:";
            this.ltgBankCode.LabelWidth = 32;
            this.ltgBankCode.Length = 0;
            this.ltgBankCode.Location = new System.Drawing.Point(10, 20);
            this.ltgBankCode.Name = "ltgBankCode";
            this.ltgBankCode.Size = new System.Drawing.Size(67, 36);
            this.ltgBankCode.TabIndex = 10;
            this.ltgBankCode.Tag = "ltgCode";
            this.ltgBankCode.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgBankCode.TextBoxCausesValidation = true;
            this.ltgBankCode.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgBankCode.TextBoxEnabled = true;
            this.ltgBankCode.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgBankCode.TextBoxHeight = 20;
            this.ltgBankCode.TextBoxMaxLength = 6;
            this.ltgBankCode.TextBoxMultiline = false;
            this.ltgBankCode.TextBoxPasswordChar = '\0';
            this.ltgBankCode.TextBoxReadOnly = false;
            this.ltgBankCode.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgBankCode.TextBoxTabIndex = 2;
            this.ltgBankCode.TextBoxText = "";
            this.ltgBankCode.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgBankCode.TextBoxWidth = 67;
            this.ltgBankCode.Type = FWK.UI.StringValidationExpression.NameNotEmpty;
            this.ltgBankCode.ViewEnabled = false;
            // 
            // lbl
            // 
            this.lbl.Expression = "";
            this.lbl.IsMandatory = false;
            this.lbl.IsRequired = false;
            this.lbl.LabelTabIndex = 0;
            this.lbl.LabelText = "NordabexLabel";
            this.lbl.LabelWidth = 50;
            this.lbl.Length = 0;
            this.lbl.Location = new System.Drawing.Point(0, 0);
            this.lbl.Name = "lbl";
            this.lbl.Size = new System.Drawing.Size(67, 36);
            this.lbl.TabIndex = 0;
            this.lbl.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.lbl.TextBoxCausesValidation = true;
            this.lbl.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.lbl.TextBoxEnabled = true;
            this.lbl.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.lbl.TextBoxHeight = 20;
            this.lbl.TextBoxMaxLength = 32767;
            this.lbl.TextBoxMultiline = false;
            this.lbl.TextBoxPasswordChar = '\0';
            this.lbl.TextBoxReadOnly = false;
            this.lbl.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.lbl.TextBoxTabIndex = 2;
            this.lbl.TextBoxText = "";
            this.lbl.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.lbl.TextBoxWidth = 67;
            this.lbl.Type = FWK.UI.StringValidationExpression.Blank;
            this.lbl.ViewEnabled = false;
            // 
            // EditBank
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(324, 385);
            this.Controls.Add(this.grpEditBank);
            this.Name = "EditBank";
            this.Tag = "EditBank";
            this.Text = "Edit Bank";
            this.Controls.SetChildIndex(this.grpEditBank, 0);
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            this.grpEditBank.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        #endregion

        #region Methods

        #region Override

        /// <summary>
        /// PreLoad Data for the form
        /// </summary>
        /// <returns></returns>
        public override bool PreLoadData()
        {
            try
            {
                // A caller that opens the form without choosing a mode gets New, so FormLoad
                // always finds New or Edit.
                if (this.FormMode == NordabexBaseForm.Mode.None)
                {
                    this.FormMode = Mode.New;
                }

                return true;
            }
            catch (FacadeException ex)
            {
                // After a facade error is shown, control falls through to the final return false,
                // so both catch paths report failure.
                MessageBox.Show(this, CustomMessage.Get(ex, eprValidate, this), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, Utils.Enumerations.ErrorType.DisplayErrorWithoutEventLog), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return false;
        }

        /// <summary>
        /// Binds the form's controls and loads the bank details.
        /// </summary>
        public override void FormLoad()
        {
            base.FormLoad();
            DisplayTextUpperCase();
            DataSet dataset = new DataSet();
            // In New mode the column set comes from the bound controls themselves, so the table
            // holds one column per bound field and no data yet.
            if (FormMode.Equals(Mode.New) == true)
            {
                dtbBankCodeDetails = new DataTable();
                dtbBankCodeDetails.TableName = "BankList";
                DataBindingManager.BuildDataSource(this, dtbBankCodeDetails, "BankList", null, false, false);
                // BankID is added with default 0 when no control binds it, because the primary key
                // set below needs that column.
                if (dtbBankCodeDetails.Columns.Contains("BankID") == false)
                {
                    DataColumn bankIdColumn = new DataColumn("BankID", typeof(int));
                    bankIdColumn.DefaultValue = 0;
                    dtbBankCodeDetails.Columns.Add(bankIdColumn);
                }
                // The address text box stays unbound; its text is set only by FormatPrimayAddress
                // from the address columns.
                ltgAddress.NordabexTextBox.DataBindings.Clear();
            }
            else if (FormMode.Equals(Mode.Edit) == true)
            {
                dtbBankCodeDetails = new DataTable();
                dtbBankCodeDetails = RemoteObjects.Invoke<ICodeLibrary, DataTable>(objCodeLibrary => objCodeLibrary.FetchBank(intBankID));
                dtbBankCodeDetails.TableName = "BankList";
                // Binds the fetched table to the controls, so the edited values flow back into its
                // rows.
                DataBindingManager.SetDataBindings(dtbBankCodeDetails, "BankList", this, null, false, false);
                FormatPrimayAddress(dtbBankCodeDetails);
            }

            // This line relies on a BankID column; New mode guarantees one above, and Edit mode
            // takes it from the fetched table.
            dtbBankCodeDetails.PrimaryKey = new DataColumn[] { dtbBankCodeDetails.Columns["BankID"] };
            dtbBankCodeDetails.TableName = "BankList";

            dataset.Tables.Clear();
            // Records the current user as the one altering the record; the else branch writes into
            // Rows[0] and so needs at least one row to exist.
            if (dtbBankCodeDetails.Columns.Contains("UserAltered") == false)
            {
                DataColumn col = new DataColumn("UserAltered", typeof(int));
                col.DefaultValue = NORDABEXInit.UserIDNo;
                dtbBankCodeDetails.Columns.Add(col);
            }
            else
                dtbBankCodeDetails.Rows[0]["UserAltered"] = NORDABEXInit.UserIDNo;

            // A DataTable can belong to only one DataSet at a time, so a new local DataSet is
            // built on each load and passed to the base form.
            dataset.Tables.Add(dtbBankCodeDetails);
            SetDataSource(dataset);
        }


        /// <summary>
        /// Saves new or updated records to the remote server
        /// </summary>
        /// <returns></returns>
        protected override bool Save()
        {
            try
            {
                // The whole bound state is serialized once, and the same XML goes to either remote
                // call.
                string strBankxml = GetXML();

                // The new id is kept so that the BankID property reports the created record after
                // the save.
                if (FormMode.Equals(Mode.New) == true)
                    intBankID = RemoteObjects.Invoke<ICodeLibrary, int>(objBank => objBank.CreateBank(strBankxml));
                else
                    RemoteObjects.Invoke<ICodeLibrary>(objBank => objBank.EditBank(strBankxml));

                return true;
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, eprValidate, this), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, Utils.Enumerations.ErrorType.DisplayErrorWithoutEventLog), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return false;
        }
        #endregion

        #region Property
        protected internal int BankID
        {
            get { return this.intBankID; }
            set { this.intBankID = value; }
        }
        #endregion
        #endregion

        #region Events
        private void btnAddress_Click(object sender, EventArgs e)
        {
            using (SetupBankAddress addressInfo = new SetupBankAddress())
            {
                // Commits any edit still pending in the bound row, so the live table and the copy
                // passed below hold the values currently on screen.
                dtbBankCodeDetails.Rows[0].EndEdit();
                // The dialog mode follows the displayed address: empty or whitespace text opens
                // New, any other text opens Edit.
                addressInfo.FormMode = ltgAddress.TextBoxText.Trim().Length == 0 ? NordabexBaseForm.Mode.New : NordabexBaseForm.Mode.Edit;

                addressInfo.FormParent = this;
                // The dialog gets both the live table, which it can change, and a separate
                // snapshot made by Copy.
                addressInfo.DataSource = dtbBankCodeDetails;
                addressInfo.BankAddress = dtbBankCodeDetails.Copy();
                addressInfo.StartPosition = FormStartPosition.CenterParent;
                addressInfo.FormID = this.FormID;
                if (addressInfo.ShowDialog(this) == DialogResult.OK)
                {
                    // The address text is rebuilt from the live table only when the dialog closes
                    // with OK.
                    FormatPrimayAddress(dtbBankCodeDetails);
                }
            }
        }

        #endregion

        /// <summary>
        /// Uses the first row with CountryID &gt; 0 and joins its fields into lines. For example,
        /// Adrs1 "1 Main St", City "Springfield", StateAbv "IL", Zip "62701", CountryName "USA",
        /// with the other fields empty, gives "1 Main St", "Springfield, IL 62701", "USA".
        /// </summary>
        private void FormatPrimayAddress(DataTable addressTable)
        {
            StringBuilder addressString = new StringBuilder();
            if (addressTable != null && addressTable.Rows.Count > 0)
            {
                DataRow[] addressRow = addressTable.Select("CountryID > 0");
                if (addressRow.Length > 0)
                {
                    addressString.Append(addressRow[0]["BankAdrs1"] + Environment.NewLine);
                    // Database nulls arrive as DBNull, which is never null and whose ToString is
                    // empty, so the length test is what skips blank optional lines.
                    if (addressRow[0]["BankAdrs2"] != null && addressRow[0]["BankAdrs2"].ToString().Length > 0)
                        addressString.Append(addressRow[0]["BankAdrs2"] + Environment.NewLine);
                    if (addressRow[0]["BankAdrs3"] != null && addressRow[0]["BankAdrs3"].ToString().Length > 0)
                        addressString.Append(addressRow[0]["BankAdrs3"] + Environment.NewLine);
                    addressString.Append(addressRow[0]["City"] + ", ");
                    // Zip is the only column checked for existence; when it is missing or empty,
                    // the state line ends without a postal code.
                    if (addressTable.Columns.Contains("Zip") && addressRow[0]["Zip"] != null && addressRow[0]["Zip"].ToString().Length > 0)
                    {
                        addressString.Append(addressRow[0]["StateAbv"] + " ");
                        addressString.Append(addressRow[0]["Zip"] + Environment.NewLine);
                    }
                    else
                        addressString.Append(addressRow[0]["StateAbv"] + Environment.NewLine);

                    if (addressRow[0]["CountyName"] != null && addressRow[0]["CountyName"].ToString().Length > 0)
                        addressString.Append(addressRow[0]["CountyName"] + Environment.NewLine);

                    addressString.Append(addressRow[0]["CountryName"]);
                    ltgAddress.TextBoxText = addressString.ToString();
                }
                else
                    ltgAddress.TextBoxText = "";
            }
            else
                ltgAddress.TextBoxText = "";
        }

        /// <summary>
        /// Merge the information from the Zip code/City/State search form into the primary data table.
        /// Add any columns that do not exsits to the parent comparison table.
        /// </summary>
        /// <param name="dtbMerge">The DataTable containing the desired merge information.</param>
        public override void MergeInfo(DataTable dtbMerge)
        {
            // Every column of the incoming table is created here, with the same type and default,
            // before base.MergeInfo runs, so the merged values have a matching column to land in.
            foreach (DataColumn col in dtbMerge.Columns)
            {
                if (this.dtbBankCodeDetails.Columns.Contains(col.ColumnName) == false)
                {
                    DataColumn dtcMerge = new DataColumn(col.ColumnName, col.DataType);
                    dtcMerge.DefaultValue = col.DefaultValue;
                    dtbBankCodeDetails.Columns.Add(dtcMerge);
                }
            }

            base.MergeInfo(dtbMerge);
        }
        #region "Display Text Case "

        /// <summary>
        /// Format text to be dispalyed in User perefence case format
        /// </summary>
        private void DisplayTextUpperCase()
        {
            // Only the bank code box is affected; Upper casing converts characters as they are
            // typed into it.
            if (NORDABEXInit.IsTextUpperCase)
            {
                ltgBankCode.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
            }
        }
        #endregion
    }
}
