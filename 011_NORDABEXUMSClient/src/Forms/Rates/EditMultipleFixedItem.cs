/*
 * A modal dialog for choosing a multiple fixed item for a service, with a charge per item and an
 * effective date, and returning the result to the caller. On Load it takes a FormRateDetail from
 * ELDATOProperty and fills the item combo from the remote ListMFItems call. In edit mode it also
 * loads the stored values into the controls and asks the server whether the rate detail is already
 * used in billing. OK runs the mandatory check and a duplicate check against the RateDetails
 * table, then writes the updated FormRateDetail back to ELDATOProperty. Set ServiceId (or the
 * constructor argument) and RateDetails before the dialog is shown.
 */
namespace NORDABEX.UMS.Client.Forms.Rates
{
    using NORDABEX.UMS.ExceptionManager;
    using NORDABEX.UMS.FWK.UI;
    using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
    using NORDABEX.UMS.FWK.UI.ErrorProvider;
    using NORDABEX.UMS.Client.ClientValidator;
    using NORDABEX.UMS.Client.Common;
    using NORDABEX.UMS.Client.ELDATO.Rates;
    using NORDABEX.UMS.Client.Utils;
    using NORDABEX.UMS.ELDATO.Rates;
    using NORDABEX.UMS.FWK.UI.NordabexForms;
    using NORDABEX.UMS.Interfaces;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    public class EditMultipleFixedItem : NordabexForm
    {
        private NordabexLblDatePicker ldpEffectiveDate;
        private IContainer components;
        private NordabexLblComboGrp lcgMFItemID;
        private NordabexLblTxtGrp ltgCostPerUnit;
        private NordabexOKCancelBtnGrp btnOKCancel;
        private Validator objValidator;
        /// <summary>
        /// Service whose items are listed, both on Load and after the lookup button adds an item.
        /// It stays 0 unless the constructor argument or ServiceId supplies it.
        /// </summary>
        private int intServiceID;
        public NordabexErrorProvider erpEditMFI;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpItemDetails;
        private ToolTip ttplTip1;
        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnMFI;
        private RateDetail objRateDetail = new RateDetail();
        /// <summary>
        /// Replaced on Load by the object the caller put in ELDATOProperty. That same object is
        /// modified and handed back on OK.
        /// </summary>
        private FormRateDetail objFormRateDetail = new FormRateDetail();
        private Formatter objFormatter = new Formatter();
        /// <summary>
        /// Existing rate details searched for duplicates. It needs MFItemID and EffectiveDate
        /// columns for the Select filter in IsItemIdUnique.
        /// </summary>
        private DataTable dtbRateDetail = new DataTable();
        /// <summary>
        /// Set on Load in edit mode when the server reports the rate detail as billed.
        /// IsItemIdUnique then turns the edit into an add.
        /// </summary>
        private bool blnUsedInBilling = false;

        public EditMultipleFixedItem()
        {
            this.InitializeComponent();
            base.CancelButton = this.btnOKCancel.NordabexCancelBtn;
            this.ttplTip1 = new ToolTip(this.components);
            // Set after InitializeComponent so the designer code cannot reset it; lets the charge
            // per item be negative.
            this.ltgCostPerUnit.NordabexTextBox.AllowNegative = true;
        }

        public EditMultipleFixedItem(int serviceID)
        {
            this.InitializeComponent();
            this.intServiceID = serviceID;
            this.ltgCostPerUnit.NordabexTextBox.AllowNegative = true;
            base.CancelButton = this.btnOKCancel.NordabexCancelBtn;
            this.ttplTip1 = new ToolTip(this.components);
        }

        protected override void Dispose(bool blDisposing)
        {
            if (blDisposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(blDisposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.grpItemDetails = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.btnMFI = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.ldpEffectiveDate = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePicker();
            this.ltgCostPerUnit = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp();
            this.lcgMFItemID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.btnOKCancel = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexOKCancelBtnGrp();
            this.ttplTip1 = new ToolTip(this.components);
            this.erpEditMFI = new NordabexErrorProvider(this.components);
            this.grpItemDetails.SuspendLayout();
            ((ISupportInitialize)this.erpEditMFI).BeginInit();
            base.SuspendLayout();
            this.grpItemDetails.BackgroundImageLayout = ImageLayout.None;
            this.grpItemDetails.Controls.Add(this.btnMFI);
            this.grpItemDetails.Controls.Add(this.ldpEffectiveDate);
            this.grpItemDetails.Controls.Add(this.ltgCostPerUnit);
            this.grpItemDetails.Controls.Add(this.lcgMFItemID);
            this.grpItemDetails.Location = new Point(10, 10);
            this.grpItemDetails.Name = "grpItemDetails";
            this.grpItemDetails.Size = new Size(238, 0x74);
            this.grpItemDetails.TabIndex = 1;
            this.grpItemDetails.TabStop = false;
            this.grpItemDetails.Tag = "grpItemDetails";
            this.grpItemDetails.Text = "Item details";
            this.btnMFI.Location = new Point(0xd0, 0x22);
            this.btnMFI.Name = "btnMFI";
            this.btnMFI.SelectNextWhenDisabled = true;
            this.btnMFI.Size = new Size(0x18, 0x17);
            this.btnMFI.TabIndex = 0x1f;
            this.btnMFI.TabStop = false;
            this.btnMFI.Tag = "btnLookUp";
            this.btnMFI.Text = "...";
            this.btnMFI.Click += new EventHandler(this.btnMFI_Click);
            this.ldpEffectiveDate.DatePickerCausesValidation = true;
            this.ldpEffectiveDate.DatePickerEnabled = true;
            this.ldpEffectiveDate.DatePickerFormat = DateTimePickerFormat.Short;
            this.ldpEffectiveDate.DatePickerMaxDate = new DateTime(0x81f, 1, 1, 0, 0, 0, 0);
            this.ldpEffectiveDate.DatePickerMinDate = new DateTime(0x76c, 1, 1, 0, 0, 0, 0);
            this.ldpEffectiveDate.DatePickerValue = new DateTime(0x7d3, 10, 9, 0, 0, 0, 0);
            this.ldpEffectiveDate.DatePickerWidth = 90;
            this.ldpEffectiveDate.IsMandatory = true;
            this.ldpEffectiveDate.IsRequired = false;
            this.ldpEffectiveDate.LabelText = "Effective date:";
            this.ldpEffectiveDate.LabelWidth = 0x4c;
            this.ldpEffectiveDate.Location = new Point(0x8e, 0x43);
            this.ldpEffectiveDate.Name = "ldpEffectiveDate";
            this.ldpEffectiveDate.Size = new Size(90, 0x24);
            this.ldpEffectiveDate.TabIndex = 30;
            this.ldpEffectiveDate.Tag = "dtpEffectiveDate";
            this.ltgCostPerUnit.CurrencyDecimalDigits = 8;
            this.ltgCostPerUnit.IsMandatory = true;
            this.ltgCostPerUnit.IsRequired = false;
            this.ltgCostPerUnit.LabelTabIndex = 0;
            this.ltgCostPerUnit.LabelText = "Charge per item:";
            this.ltgCostPerUnit.LabelWidth = 0x54;
            this.ltgCostPerUnit.Location = new Point(10, 0x43);
            this.ltgCostPerUnit.Name = "ltgCostPerUnit";
            this.ltgCostPerUnit.Precision = 0x12;
            this.ltgCostPerUnit.Scale = 8;
            this.ltgCostPerUnit.Size = new Size(0x7e, 0x24);
            this.ltgCostPerUnit.TabIndex = 0x14;
            this.ltgCostPerUnit.Tag = "ltgCostPerUnit";
            this.ltgCostPerUnit.TextBoxBackColor = SystemColors.Window;
            this.ltgCostPerUnit.TextBoxCausesValidation = true;
            this.ltgCostPerUnit.TextBoxCharacterCasing = CharacterCasing.Normal;
            this.ltgCostPerUnit.TextBoxEnabled = true;
            this.ltgCostPerUnit.TextBoxForeColor = SystemColors.WindowText;
            this.ltgCostPerUnit.TextBoxHeight = 20;
            this.ltgCostPerUnit.TextBoxMaxLength = 0x13;
            this.ltgCostPerUnit.TextBoxMultiline = false;
            this.ltgCostPerUnit.TextBoxPasswordChar = '\0';
            this.ltgCostPerUnit.TextBoxReadOnly = false;
            this.ltgCostPerUnit.TextBoxScrollBar = ScrollBars.None;
            this.ltgCostPerUnit.TextBoxTabIndex = 1;
            this.ltgCostPerUnit.TextBoxText = "";
            this.ltgCostPerUnit.TextBoxTextAlign = HorizontalAlignment.Right;
            this.ltgCostPerUnit.TextBoxWidth = 110;
            this.ltgCostPerUnit.ValueType = NORDABEX.UMS.FWK.UI.DataType.Currency;
            this.ltgCostPerUnit.ViewEnabled = false;
            this.lcgMFItemID.AddBlankRow = false;
            this.lcgMFItemID.ComboBoxCausesValidation = true;
            this.lcgMFItemID.ComboBoxDataSource = null;
            this.lcgMFItemID.ComboBoxDescriptionMember = "";
            this.lcgMFItemID.ComboBoxDisplayMember = "";
            this.lcgMFItemID.ComboBoxEnabled = true;
            this.lcgMFItemID.ComboBoxItemHeight = 13;
            this.lcgMFItemID.ComboBoxMaxDropDownItems = 8;
            this.lcgMFItemID.ComboBoxMaxLength = 0;
            this.lcgMFItemID.ComboBoxSelectedIndex = -1;
            this.lcgMFItemID.ComboBoxSelectedItem = null;
            this.lcgMFItemID.ComboBoxSelectedText = "";
            this.lcgMFItemID.ComboBoxSelectedValue = null;
            this.lcgMFItemID.ComboBoxShowDescription = false;
            this.lcgMFItemID.ComboBoxSorted = false;
            this.lcgMFItemID.ComboBoxTabIndex = 1;
            this.lcgMFItemID.ComboBoxText = "";
            this.lcgMFItemID.ComboBoxValueMember = "";
            this.lcgMFItemID.NordabexCombo.Dock = DockStyle.Bottom;
            this.lcgMFItemID.IsMandatory = true;
            this.lcgMFItemID.IsRequired = false;
            this.lcgMFItemID.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
            this.lcgMFItemID.LabelTabIndex = 0;
            this.lcgMFItemID.LabelText = "Item:";
            this.lcgMFItemID.LabelWidth = 30;
            this.lcgMFItemID.Location = new Point(10, 0x14);
            this.lcgMFItemID.Name = "lcgMFItemID";
            this.lcgMFItemID.SelectedValue = null;
            this.lcgMFItemID.Size = new Size(0xc0, 0x25);
            this.lcgMFItemID.TabIndex = 10;
            this.lcgMFItemID.Tag = "lcgItem";
            this.lcgMFItemID.ViewEnabled = false;
            this.lcgMFItemID.ComboBoxSelectedIndexChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.ComboBoxSelectedIndexChangedHandler(lcgMFItemID_ComboBoxSelectedIndexChanged);
            this.btnOKCancel.CancelBtnCausesValidation = true;
            this.btnOKCancel.CancelBtnDialogResult = DialogResult.None;
            this.btnOKCancel.CancelBtnEnabled = true;
            this.btnOKCancel.CancelBtnTag = "NordabexCancelBtn";
            this.btnOKCancel.CancelBtnText = "Cancel";
            this.btnOKCancel.Location = new Point(0x5d, 0x84);
            this.btnOKCancel.Name = "btnOKCancel";
            this.btnOKCancel.OKBtnCausesValidation = true;
            this.btnOKCancel.OKBtnDialogResult = DialogResult.None;
            this.btnOKCancel.OKBtnEnabled = false;
            this.btnOKCancel.OKBtnTag = "NordabexOKBtn";
            this.btnOKCancel.OKBtnText = "OK";
            this.btnOKCancel.Size = new Size(0x9b, 0x17);
            this.btnOKCancel.TabIndex = 40;
            this.btnOKCancel.Tag = "btnOKCancel";
            this.btnOKCancel.CancelClicked += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.CancelClickedHandler(this.nordabexOKCancelBtnGrp1_CancelClicked);
            this.btnOKCancel.OKClicked += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.OKClickedHandler(this.btnOKCancel_OKClicked);
            this.erpEditMFI.ContainerControl = this;
            this.AutoScaleBaseSize = new Size(5, 13);
            base.ClientSize = new Size(0x102, 0xa3);
            base.Controls.Add(this.btnOKCancel);
            base.Controls.Add(this.grpItemDetails);
            base.Name = "EditMultipleFixedItem";
            base.Tag = "EditMultipleFixedItem";
            this.Text = "Edit Multiple Fixed Item";
            base.Load += new EventHandler(this.SetupMultipleFixedItem_Load);
            this.grpItemDetails.ResumeLayout(false);
            ((ISupportInitialize)this.erpEditMFI).EndInit();
            base.ResumeLayout(false);
        }

        private void SetupMultipleFixedItem_Load(object sender, EventArgs e)
        {
            try
            {
                Globalization.GetCaptions(this);
                // FormMode is a string, so the numeric mode is compared through ToString: "2"
                // means edit and "1" means add.
                int editMode = 2;
                this.objFormRateDetail = (FormRateDetail)this.ELDATOProperty;
                // Default date for add mode; in edit mode PopulateForm below overwrites it with
                // the stored date.
                this.ldpEffectiveDate.DatePickerValue = DateTime.Parse("1990/01/01");
                this.blnTextChanged = false;
                DataTable table = RemoteObjects.Invoke<IRatesUtils, DataTable>(objRatesUtils => objRatesUtils.ListMFItems(this.intServiceID));
                // With no items the combo is left unbound, so the mandatory check on OK will fail.
                if (table.Rows.Count > 0)
                {
                    this.lcgMFItemID.ComboBoxDataSource = table.DefaultView;
                    this.lcgMFItemID.ComboBoxDisplayMember = "MFItemCode";
                    this.lcgMFItemID.ComboBoxValueMember = "MFItemID";
                    // No item is preselected, so the user has to choose one explicitly.
                    this.lcgMFItemID.ComboBoxSelectedIndex = -1;
                }
                if (this.objFormRateDetail.FormMode == editMode.ToString())
                {
                    this.objFormatter.PopulateForm(this.objFormRateDetail, this);
                }
                if (this.objFormRateDetail.FormMode == Convert.ToString(2))
                {
                    // An empty ID is mapped to "0" so Convert.ToInt32 below does not throw.
                    if (this.objFormRateDetail.RateDetailID.Trim() == "")
                    {
                        this.objFormRateDetail.RateDetailID = "0";
                    }
                    DataTable table2 = RemoteObjects.Invoke<IRates, DataTable>(objRatesInBill => objRatesInBill.TierUseInBill(Convert.ToInt32(this.objFormRateDetail.RateDetailID)));
                    // The detail counts as billed only when the first returned row carries a
                    // non-zero RateDetailID.
                    if (((table2 != null) && (table2.Rows.Count > 0)) && (table2.Rows[0]["RateDetailID"].ToString() != "0"))
                    {
                        this.blnUsedInBilling = true;
                    }
                }
                // Binding and PopulateForm can raise SelectedIndexChanged, which marks the form
                // changed and enables OK. Resetting here makes the freshly loaded form start
                // clean.
                this.blnTextChanged = false;
                this.btnOKCancel.OKBtnEnabled = false;
            }
            catch (FacadeException exception)
            {
                MessageBox.Show(this, exception.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            catch (Exception exception2)
            {
                MessageBox.Show(this, CustomMessage.Get(exception2, Enumerations.ErrorType.General), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void nordabexOKCancelBtnGrp1_CancelClicked()
        {
            base.DialogResult = DialogResult.Cancel;
            base.Close();
        }

        private void btnOKCancel_OKClicked()
        {
            try
            {
                // The && order matters. IsItemIdUnique calls ToString on the combo's selected
                // value, so it only runs after ValidateData has confirmed an item is chosen.
                if (this.ValidateData() && this.IsItemIdUnique())
                {
                    this.objFormatter.CloneFormToFormProperty(this, this.objFormRateDetail);
                    // The display code is taken from the combo text after cloning, so the caller
                    // gets the visible code along with the ID.
                    this.objFormRateDetail.MFItemCode = this.lcgMFItemID.ComboBoxText;
                    // The caller reads the result back through ELDATOProperty.
                    base.ELDATOProperty = this.objFormRateDetail;
                    this.blnTextChanged = false;
                    base.DialogResult = DialogResult.OK;
                    base.Close();
                }
                else
                {
                    MessageBox.Show(this, CustomMessage.Get(Enumerations.ErrorType.General), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            catch (FacadeException exception)
            {
                MessageBox.Show(this, CustomMessage.Get(exception, this.erpEditMFI, this), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            catch (Exception exception2)
            {
                MessageBox.Show(this, CustomMessage.Get(exception2, Enumerations.ErrorType.General), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Returns false and flags the item combo when RateDetails already holds a row with the
        /// chosen item and date. It may change FormMode, RateDetailID and the date picker as a side
        /// effect.
        /// </summary>
        private bool IsItemIdUnique()
        {
            string mode = Convert.ToString(1);
            string editMode = Convert.ToString(2);
            // Editing a billed detail becomes an add. If the date is unchanged and the user
            // confirms, the date moves to today. The mode switch to add with ID "0" happens
            // whether or not the user confirms.
            if ((this.objFormRateDetail.FormMode == editMode) && this.blnUsedInBilling)
            {
                if ((DateTime.Parse(this.objFormRateDetail.EffectiveDate) == Convert.ToDateTime(this.ldpEffectiveDate.DatePickerValue)) && (DialogResult.OK == MessageBox.Show(this, Globalization.GetMessage(Enumerations.ClientExceptionName.intRateUsedInBilling), this.Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk)))
                {
                    this.ldpEffectiveDate.DatePickerValue = DateTime.Today;
                }
                this.objFormRateDetail.FormMode = mode;
                this.objFormRateDetail.RateDetailID = "0";
            }
            // Matching rows for the selected item and picker date. The date is compared through
            // its default string form.
            DataRow[] rowArray = this.dtbRateDetail.Select("MFItemID = '" + this.lcgMFItemID.ComboBoxSelectedValue.ToString() + "' AND EffectiveDate = '" + this.ldpEffectiveDate.DatePickerValue.ToString() + "'");
            // In add mode any matching row is a duplicate.
            if (this.objFormRateDetail.FormMode == mode)
            {
                if (rowArray.Length != 0)
                {
                    this.erpEditMFI.SetError(this.lcgMFItemID, Globalization.GetMessage((0x187).ToString()));
                    this.lcgMFItemID.Focus();
                    return false;
                }
                return true;
            }
            // In edit mode the check runs only when the item or the date changed; otherwise the
            // row being edited would match itself. For example, editing item 5 to item 7 fails if
            // RateDetails already has item 7 on that date. Because of the grouping, a changed date
            // triggers the check in any mode that reaches this point.
            if (((this.objFormRateDetail.FormMode == editMode) && (this.objFormRateDetail.MFItemID != this.lcgMFItemID.ComboBoxSelectedValue.ToString())) || (DateTime.Parse(this.objFormRateDetail.EffectiveDate) != Convert.ToDateTime(this.ldpEffectiveDate.DatePickerValue)))
            {
                if (rowArray.Length != 0)
                {
                    this.erpEditMFI.SetError(this.lcgMFItemID, Globalization.GetMessage((0x187).ToString()));
                    this.lcgMFItemID.Focus();
                    return false;
                }
                return true;
            }
            return true;
        }

        /// <summary>
        /// Routes the base form's save hook through the OK path, so validation, result handover and
        /// closing are the same.
        /// </summary>
        protected override void SaveToDB()
        {
            try
            {
                this.btnOKCancel_OKClicked();
            }
            catch (Exception exception)
            {
                MessageBox.Show(this, CustomMessage.Get(exception, Enumerations.ErrorType.General), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Checks only that an item is selected; charge and date are not checked here. Any
        /// exception is shown to the user and leads to false.
        /// </summary>
        private bool ValidateData()
        {
            bool validationStatus = false;
            try
            {
                // A fresh Validator is created for each call, using the form's error provider.
                this.objValidator = new Validator(this.erpEditMFI);
                this.objValidator.IsValid(this.lcgMFItemID, Enumerations.ValidMethods.Mandatory);
                validationStatus = this.objValidator.ValidationStatus;
            }
            catch (FacadeException exception)
            {
                MessageBox.Show(this, exception.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            catch (Exception exception2)
            {
                MessageBox.Show(this, CustomMessage.Get(exception2, Enumerations.ErrorType.General), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            return validationStatus;
        }

        private void btnMFI_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens the item editor in add mode (FormMode 1). The combo is reloaded only when
                // that dialog returns OK.
                using (CodeLibrary.EditMultiFixedItem item = new CodeLibrary.EditMultiFixedItem())
                {
                    item.FormMode = 1;
                    item.StartPosition = FormStartPosition.CenterParent;
                    if (item.ShowDialog(this) == DialogResult.OK)
                    {
                        DataTable table = RemoteObjects.Invoke<IRatesUtils, DataTable>(objRateUtils => objRateUtils.ListMFItems(this.intServiceID));
                        this.lcgMFItemID.Bind(table.DefaultView, "MFItemCode", "MFItemID");
                        if (table.Rows.Count > 0)
                        {
                            // After rebinding, the item with the largest MFItemID is selected and
                            // focused.
                            object maxItemId = table.Compute("Max(MFItemID)", "");
                            this.lcgMFItemID.ComboBoxSelectedValue = Convert.ToInt32(maxItemId);
                            this.lcgMFItemID.Focus();
                        }
                    }
                }
            }
            catch (FacadeException exception)
            {
                MessageBox.Show(this, exception.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            catch (Exception exception2)
            {
                MessageBox.Show(this, CustomMessage.Get(exception2, Enumerations.ErrorType.General), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Write-only. Load and the lookup button read the value through intServiceID.
        /// </summary>
        public int ServiceId
        {
            set
            {
                this.intServiceID = value;
            }
        }

        /// <summary>
        /// Write-only. Supplies the table IsItemIdUnique searches for duplicates.
        /// </summary>
        public DataTable RateDetails
        {
            set
            {
                this.dtbRateDetail = value;
            }
        }

        /// <summary>
        /// Any change of item enables OK and marks the form as changed.
        /// </summary>
        private void lcgMFItemID_ComboBoxSelectedIndexChanged()
        {
            this.btnOKCancel.EnableOKButton();
            this.blnTextChanged = true;
        }
    }
}
