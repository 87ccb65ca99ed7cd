/*
 * Dialog that edits one miscellaneous fee charge for a customer's service and passes the edited
 * data back to its parent form. PreLoadData fills the service and code combos from remote calls
 * and registers the DataSource bindings. In mode 1 it starts the amount at zero; in other modes it
 * locks the service choice. Picking a code fills the amount with that code's cost plus
 * miscCodeTax, and the amount box re-parses and reformats any typed value as current-culture
 * currency. The lookup button lets the user add a code in a child dialog and then reloads the code
 * list. IsValidData rejects a zero code, and Save writes the choices into the first row of the
 * DataSource's first table and hands the DataSet to FormParent.MergeInfo.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using System.Xml;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Forms.Company;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Button;
using NORDABEX.UMS.FWK.UI.CheckBox;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.FWK.UI.TextBox;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using Enumerations = NORDABEX.UMS.Client.Utils.Enumerations;

namespace NORDABEX.UMS.Client.Forms.Transactions
{
    public class EditMiscellaneousFeeDetailsWizard : NordabexBaseEditForm
    {
        private IContainer components;
        private NordabexLblComboGrp lcgServiceId;
        private NordabexLblComboGrp lcgMiscCodeID;
        private NordabexLblCurTxtGrp ltgAmount;
        private NordabexGroupBox grpFeeDetails;
        private NordabexButtonBase btnMiscFeeLookUp;
        public string ServiceNo = "";
        /// <summary>
        /// Tax added on top of the selected code's MiscCost and written to the Tax column by Save;
        /// it starts at zero and keeps its value between selections.
        /// </summary>
        private decimal miscCodeTax;
        /// <summary>
        /// Location used to list services, to list codes for admin-location users, and stored by
        /// Save; PreLoadData reads it, so set it before the form loads.
        /// </summary>
        protected internal int LocationID;
        /// <summary>
        /// Customer written into the CustomerID column by Save.
        /// </summary>
        protected internal int CustomerID;
        /// <summary>
        /// Service list for the service combo; a caller can fill it in advance, because PreLoadData
        /// only fetches it remotely when it has no rows.
        /// </summary>
        protected internal DataTable dtbServices = new DataTable();
        /// <summary>
        /// Code list behind the code combo; the selection handler reads MiscCost from the row at
        /// the combo's selected index.
        /// </summary>
        private DataTable dtbMiscCode = new DataTable();
        private int ServiceID;
        /// <summary>
        /// Stored as TranDate and, in mode 1, also as DateCreated.
        /// </summary>
        protected internal DateTime TranDate = DateTime.Today;
        public int MiscCodeID;
        public double MiscFee;
        private DataTable dtbTranMaster;
        private DataTable dtbMiscTran;
        private int intParentFormMode;

        #region Constructor

        public EditMiscellaneousFeeDetailsWizard()
        {
            InitializeComponent();
        }

        #endregion

        #region Disposal

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer layout that wires the lookup button's Click, the amount box's Validated and the
        /// code combo's Enter handlers. The amount box allows no negatives and keeps two decimal
        /// places.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpFeeDetails = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.btnMiscFeeLookUp = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.ltgAmount = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCurTxtGrp();
            this.lcgMiscCodeID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.lcgServiceId = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.grpFeeDetails.SuspendLayout();
            this.SuspendLayout();
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.CancelBtnVisible = true;
            this.ocgOKCancel.Location = new System.Drawing.Point(163, 135);
            this.ocgOKCancel.TabIndex = 40;
            // 
            // grpFeeDetails
            // 
            this.grpFeeDetails.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpFeeDetails.Controls.Add(this.btnMiscFeeLookUp);
            this.grpFeeDetails.Controls.Add(this.ltgAmount);
            this.grpFeeDetails.Controls.Add(this.lcgMiscCodeID);
            this.grpFeeDetails.Controls.Add(this.lcgServiceId);
            this.grpFeeDetails.Location = new System.Drawing.Point(12, 12);
            this.grpFeeDetails.Name = "grpFeeDetails";
            this.grpFeeDetails.Size = new System.Drawing.Size(298, 117);
            this.grpFeeDetails.TabIndex = 1;
            this.grpFeeDetails.TabStop = false;
            this.grpFeeDetails.Tag = "grpFeeDetails";
            this.grpFeeDetails.Text = "Fee details";
            // 
            // btnMiscFeeLookUp
            // 
            this.btnMiscFeeLookUp.ActivityForm = ((NORDABEX.UMS.FWK.UI.UMSActivity)(205));
            this.btnMiscFeeLookUp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(212)))), ((int)(((byte)(208)))), ((int)(((byte)(200)))));
            this.btnMiscFeeLookUp.Location = new System.Drawing.Point(102, 81);
            this.btnMiscFeeLookUp.MinPermission = NORDABEX.UMS.FWK.UI.AccessPermission.Add;
            this.btnMiscFeeLookUp.Name = "btnMiscFeeLookUp";
            this.btnMiscFeeLookUp.ParentElement = null;
            this.btnMiscFeeLookUp.SelectNextWhenDisabled = true;
            this.btnMiscFeeLookUp.Size = new System.Drawing.Size(20, 20);
            this.btnMiscFeeLookUp.TabIndex = 25;
            this.btnMiscFeeLookUp.TabStop = false;
            this.btnMiscFeeLookUp.Tag = "btnLookUp";
            this.btnMiscFeeLookUp.Text = "...";
            this.btnMiscFeeLookUp.UseVisualStyleBackColor = false;
            this.btnMiscFeeLookUp.Click += new System.EventHandler(this.btnMiscFeeLookUp_Click);
            // 
            // ltgAmount
            // 
            this.ltgAmount.AllowNegative = false;
            this.ltgAmount.IsMandatory = true;
            this.ltgAmount.LabelText = "Amount:";
            this.ltgAmount.Location = new System.Drawing.Point(159, 66);
            this.ltgAmount.MaximumValue = new decimal(new int[] {
            -1530494977,
            232830,
            0,
            327680});
            this.ltgAmount.Name = "ltgAmount";
            this.ltgAmount.Precision = ((byte)(12));
            this.ltgAmount.Scale = ((byte)(2));
            this.ltgAmount.Size = new System.Drawing.Size(110, 36);
            this.ltgAmount.TabIndex = 30;
            this.ltgAmount.Tag = "ltgAmount";
            this.ltgAmount.TextBoxMaxLength = 16;
            this.ltgAmount.TextBoxText = "0.00";
            this.ltgAmount.Validated += new System.EventHandler(this.ltgAmount_Validated);
            // 
            // lcgMiscCodeID
            // 
            this.lcgMiscCodeID.AddBlankRow = true;
            this.lcgMiscCodeID.AutoSize = true;
            this.lcgMiscCodeID.ComboBoxCausesValidation = true;
            this.lcgMiscCodeID.ComboBoxDataSource = null;
            this.lcgMiscCodeID.ComboBoxDescriptionMember = "";
            this.lcgMiscCodeID.ComboBoxDisplayMember = "";
            this.lcgMiscCodeID.ComboBoxEnabled = true;
            this.lcgMiscCodeID.ComboBoxItemHeight = 13;
            this.lcgMiscCodeID.ComboBoxMaxDropDownItems = 8;
            this.lcgMiscCodeID.ComboBoxMaxLength = 0;
            this.lcgMiscCodeID.ComboBoxSelectedIndex = -1;
            this.lcgMiscCodeID.ComboBoxSelectedItem = null;
            this.lcgMiscCodeID.ComboBoxSelectedText = "";
            this.lcgMiscCodeID.ComboBoxSelectedValue = null;
            this.lcgMiscCodeID.ComboBoxShowDescription = false;
            this.lcgMiscCodeID.ComboBoxSorted = false;
            this.lcgMiscCodeID.ComboBoxTabIndex = 2;
            this.lcgMiscCodeID.ComboBoxText = "";
            this.lcgMiscCodeID.ComboBoxValueMember = "";
            this.lcgMiscCodeID.ComboBoxWidth = 90;
            this.lcgMiscCodeID.IsMandatory = true;
            this.lcgMiscCodeID.IsRequired = false;
            this.lcgMiscCodeID.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Right;
            this.lcgMiscCodeID.LabelTabIndex = 0;
            this.lcgMiscCodeID.LabelText = "Miscellaneous code:";
            this.lcgMiscCodeID.LabelWidth = 104;
            this.lcgMiscCodeID.Location = new System.Drawing.Point(6, 66);
            this.lcgMiscCodeID.Name = "lcgMiscCodeID";
            this.lcgMiscCodeID.SelectedValue = null;
            this.lcgMiscCodeID.Size = new System.Drawing.Size(118, 40);
            this.lcgMiscCodeID.TabIndex = 20;
            this.lcgMiscCodeID.Tag = "lcgMiscCode";
            this.lcgMiscCodeID.ViewEnabled = false;
            this.lcgMiscCodeID.Enter += new System.EventHandler(this.lcgMiscCodeID_Enter);
            // 
            // lcgServiceId
            // 
            this.lcgServiceId.AddBlankRow = false;
            this.lcgServiceId.ComboBoxCausesValidation = true;
            this.lcgServiceId.ComboBoxDataSource = null;
            this.lcgServiceId.ComboBoxDescriptionMember = "";
            this.lcgServiceId.ComboBoxDisplayMember = "";
            this.lcgServiceId.ComboBoxEnabled = true;
            this.lcgServiceId.ComboBoxItemHeight = 13;
            this.lcgServiceId.ComboBoxMaxDropDownItems = 8;
            this.lcgServiceId.ComboBoxMaxLength = 0;
            this.lcgServiceId.ComboBoxSelectedIndex = -1;
            this.lcgServiceId.ComboBoxSelectedItem = null;
            this.lcgServiceId.ComboBoxSelectedText = "";
            this.lcgServiceId.ComboBoxSelectedValue = null;
            this.lcgServiceId.ComboBoxShowDescription = false;
            this.lcgServiceId.ComboBoxSorted = false;
            this.lcgServiceId.ComboBoxTabIndex = 2;
            this.lcgServiceId.ComboBoxText = "";
            this.lcgServiceId.ComboBoxValueMember = "";
            this.lcgServiceId.ComboBoxWidth = 278;
            this.lcgServiceId.IsMandatory = true;
            this.lcgServiceId.IsRequired = false;
            this.lcgServiceId.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Right;
            this.lcgServiceId.LabelTabIndex = 0;
            this.lcgServiceId.LabelText = "Service:";
            this.lcgServiceId.LabelWidth = 46;
            this.lcgServiceId.Location = new System.Drawing.Point(6, 19);
            this.lcgServiceId.Name = "lcgServiceId";
            this.lcgServiceId.SelectedValue = null;
            this.lcgServiceId.Size = new System.Drawing.Size(278, 37);
            this.lcgServiceId.TabIndex = 10;
            this.lcgServiceId.Tag = "lcgServiceId";
            this.lcgServiceId.ViewEnabled = false;
            // 
            // EditMiscellaneousFeeDetailsWizard
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(318, 155);
            this.Controls.Add(this.grpFeeDetails);
            this.Name = "EditMiscellaneousFeeDetailsQ";
            this.Tag = "EditMiscellaneousFeeDetailsQ";
            this.Text = "Edit Miscellaneous Fee Details";
            this.Controls.SetChildIndex(this.grpFeeDetails, 0);
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.grpFeeDetails.ResumeLayout(false);
            this.grpFeeDetails.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        #region Properties
        public DataTable TranMaster
        {
            get { return dtbTranMaster; }
            set { dtbTranMaster = value; }
        }

        public DataTable MiscTran
        {
            get { return dtbMiscTran; }
            set { dtbMiscTran = value; }
        }

        public int ParentFormMode
        {
            get { return intParentFormMode; }
            set { intParentFormMode = value; }
        }

        #endregion

        #region Methods
        public override void FormLoad()
        {
            base.FormLoad();
        }
        public override bool PreLoadData()
        {
            if (dtbServices.Rows.Count < 1)
            {
                // Fetched only on the first load with an empty table, so a list supplied by the
                // caller is kept.
                dtbServices = RemoteObjects.Invoke((ITransaction objTransactions) => objTransactions.ListMiscFeeServiceAccountWizard(LocationID));
            }
            //Bind controls                 
            lcgServiceId.Bind(dtbServices, "Service", "ServiceID");
            // Admin-location users get the codes for their LocationID; all other users pass 0 as
            // the location for the same company.
            if (NORDABEXInit.UserType == UserTypeType.AdminLocation)
            {
                dtbMiscCode = RemoteObjects.Invoke((IPropertyUtils objPropertyUtil) => objPropertyUtil.ListAssocMiscFeeCodeAmount(LocationID, NORDABEXInit.CompanyID));
            }
            else
            {
                dtbMiscCode = RemoteObjects.Invoke((IPropertyUtils objPropertyUtil) => objPropertyUtil.ListAssocMiscFeeCodeAmount(0, NORDABEXInit.CompanyID));
            }
            // In mode 1 the code combo gets a leading blank row, so index 0 there means no code;
            // other modes bind the codes without it.
            if (FormMode == 1)
            {
                lcgMiscCodeID.AddBlankRow = true;
            }
            else
            {
                lcgMiscCodeID.AddBlankRow = false;
            }
            lcgMiscCodeID.Bind(dtbMiscCode, "MiscCode", "MiscCodeID", "Misc");
            //Call to register the databindings
            if (DataSource != null)
            {
                // Bindings are registered only when the caller supplied a DataSource.
                SetDataBindings();
            }
            if (FormMode == 1)
            {
                // Mode 1 starts the amount at zero shown as currency, for example $0.00 under
                // en-US; other modes disable the service combo so the service cannot be changed.
                NumberFormatInfo currencyFormat = CultureInfo.CurrentCulture.NumberFormat;
                ltgAmount.TextBoxText = (decimal.Parse("0.00")).ToString("c", currencyFormat);
            }
            else
            {
                this.lcgServiceId.EnableControl(false);
            }

            // Subscribed after both Bind calls, so selection changes made during binding do not
            // reach the handler.
            lcgMiscCodeID.ComboBoxSelectedIndexChanged += lcgMiscCodeID_ComboBoxSelectedIndexChanged;

            return true;
        }

        private void lcgMiscCodeID_ComboBoxSelectedIndexChanged()
        {
            try
            {
                NumberFormatInfo currencyFormat = CultureInfo.CurrentCulture.NumberFormat;

                // In mode 1, index 0 is the blank row, so the amount is reset to zero instead of
                // being read from a code row.
                if (FormMode == 1 && lcgMiscCodeID.ComboBoxSelectedIndex == 0)
                {
                    ltgAmount.TextBoxText = (decimal.Parse("0.00")).ToString("c", currencyFormat);
                    return;
                }

                // -1 means nothing is selected, so the amount is left unchanged.
                if (lcgMiscCodeID.ComboBoxSelectedIndex == -1) return;

                DataTable dtiMiscCodeInfo = new DataTable();

                if (dtiMiscCodeInfo != null && dtiMiscCodeInfo.Rows.Count > 0)
                {
                    miscCodeTax = Convert.ToDecimal(dtiMiscCodeInfo.Rows[0]["Tax"]);
                }

                // Example: a MiscCost of 25.00 with miscCodeTax 0 gives 25.00, which is shown as
                // $25.00 under en-US.
                var miscCodeAmount = Convert.ToDecimal(dtbMiscCode.Rows[lcgMiscCodeID.ComboBoxSelectedIndex]["MiscCost"]) + miscCodeTax;

                ltgAmount.TextBoxText = (decimal.Parse(miscCodeAmount.ToString())).ToString("c", currencyFormat);

                ltgAmount.Focus();
                lcgMiscCodeID.Focus();
            }
            catch (Exception ex)
            {
                // On any failure the amount keeps its previous text and the error is shown.
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            
        }

        protected override bool Save()
        {
            try
            {
                // Throws when no service is selected; the catch shows the message and Save returns
                // false.
                ServiceID = Convert.ToInt32(lcgServiceId.ComboBoxSelectedValue.ToString());
                //Add column items
                if (!((DataSet)DataSource).Tables[0].Columns.Contains("CustomerID"))
                    ((DataSet)DataSource).Tables[0].Columns.Add("CustomerID", typeof(int));
                // Both columns are added when missing, because writing to an absent column in the
                // row below would throw.
                if (!((DataSet)DataSource).Tables[0].Columns.Contains("LocationID"))
                    ((DataSet)DataSource).Tables[0].Columns.Add("LocationID", typeof(int));

                ((DataSet)DataSource).Tables[0].Rows[0]["Tax"] = miscCodeTax;
                ((DataSet)DataSource).Tables[0].Rows[0]["MiscCode"] = lcgMiscCodeID.ComboBoxText;
                ((DataSet)DataSource).Tables[0].Rows[0]["MiscCodeID"] = lcgMiscCodeID.ComboBoxSelectedValue;
                ((DataSet)DataSource).Tables[0].Rows[0]["Amount"] = decimal.Parse(ltgAmount.TextBoxText, NumberStyles.Currency);
                ((DataSet)DataSource).Tables[0].Rows[0]["TransIdentifier"] = lcgMiscCodeID.ComboBoxSelectedValue;
                ((DataSet)DataSource).Tables[0].Rows[0]["TranTypeID"] = Enumerations.TransactionType.MiscChrg;
                ((DataSet)DataSource).Tables[0].Rows[0]["CustomerID"] = CustomerID;
                ((DataSet)DataSource).Tables[0].Rows[0]["LocationID"] = LocationID;
                ((DataSet)DataSource).Tables[0].Rows[0]["UserAltered"] = NORDABEXInit.UserIDNo;
                ((DataSet)DataSource).Tables[0].Rows[0]["TranDate"] = TranDate;
                // Service name, creator and creation date are set only in mode 1; other modes
                // leave those columns as they were.
                if (FormMode == 1)
                {
                    ((DataSet)DataSource).Tables[0].Rows[0]["Service"] = lcgServiceId.ComboBoxText;
                    ((DataSet)DataSource).Tables[0].Rows[0]["UserCreated"] = NORDABEXInit.UserIDNo;
                    ((DataSet)DataSource).Tables[0].Rows[0]["DateCreated"] = TranDate;
                }

                // The whole DataSet goes to the parent form, not just the edited row.
                FormParent.MergeInfo((DataSet)DataSource);

                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        private void ltgAmount_Validated(object sender, EventArgs e)
        {
            try
            {
                decimal amount = 0;
                NumberFormatInfo currencyFormat = CultureInfo.CurrentCulture.NumberFormat;

                ((DecimalTextBox)ltgAmount.NordabexTextBox).ValidateData();
                // An entry the text box rejects is blanked instead of being reformatted.
                if (!ltgAmount.NordabexTextBox.IsValid)
                {
                    ltgAmount.TextBoxText = "";
                    return;
                }

                // Example under en-US: typing 1234.5 becomes $1,234.50, and clearing the box gives
                // $0.00.
                if (ltgAmount.TextBoxText.Trim() == "") amount = 0;
                else amount = Decimal.Parse(ltgAmount.TextBoxText, NumberStyles.Currency, CultureInfo.CurrentCulture);

                //format the amount as currency using the current culture's symbol, position and format (1,234.00)
                ltgAmount.TextBoxText = amount.ToString("c", currencyFormat);
            }
            catch (Exception ex)
            {
                // A parse failure clears the box and puts focus back on it before the message is
                // shown.
                ltgAmount.TextBoxText = "";
                ltgAmount.Focus();
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public override bool IsValidData()
        {
            bool ret = true;

            // Both checks always run, so the base errors and the code error can show at the same
            // time.
            if (!base.IsValidData())
                ret = false;

            // A null selected value converts to 0, so having no selection fails here just like an
            // ID of 0.
            if (Convert.ToInt32(lcgMiscCodeID.ComboBoxSelectedValue) == 0)
            {
                string stiError = Globalization.GetMessage(100.ToString());

                ClearError(lcgMiscCodeID);
                // Message 100 contains a ~1 placeholder, which is replaced by the localized text
                // for the combo's Tag with colons removed.
                SetError(lcgMiscCodeID, stiError.Replace("~1", Globalization.GetString(lcgMiscCodeID.Tag.ToString()).Replace(":", "")));
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// Build XML for the selected miscellaneous code
        /// </summary>
        private string GetMiscCodeXML()
        {

            // Produces a MiscCode root with MiscCodeID, Amount, LocationID, CustomerID and
            // ServiceID child elements, in that order.
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml("<MiscCode></MiscCode>");
            XmlElement root = xmlDoc.DocumentElement;

            // MiscCodeID
            XmlElement elem = (XmlElement)xmlDoc.CreateNode(XmlNodeType.Element, "MiscCodeID", null);
            // Throws if no code is selected; the ServiceID element below does the same when no
            // service is selected.
            elem.InnerText = lcgMiscCodeID.ComboBoxSelectedValue.ToString();
            root.AppendChild(elem);

            // Amount
            elem = (XmlElement)xmlDoc.CreateNode(XmlNodeType.Element, "Amount", null);
            // The currency text is parsed back to a plain decimal, so $12.50 is written as 12.50
            // under en-US.
            elem.InnerText = decimal.Parse(ltgAmount.TextBoxText, NumberStyles.Currency).ToString();
            root.AppendChild(elem);

            // LocationID
            elem = (XmlElement)xmlDoc.CreateNode(XmlNodeType.Element, "LocationID", null);
            elem.InnerText = this.LocationID.ToString();
            root.AppendChild(elem);

            // CustomerID
            elem = (XmlElement)xmlDoc.CreateNode(XmlNodeType.Element, "CustomerID", null);
            elem.InnerText = this.CustomerID.ToString();
            root.AppendChild(elem);

            // ServiceID
            elem = (XmlElement)xmlDoc.CreateNode(XmlNodeType.Element, "ServiceID", null);
            elem.InnerText = lcgServiceId.ComboBoxSelectedValue.ToString();
            root.AppendChild(elem);

            return xmlDoc.OuterXml;
        }
        #endregion
        #region Events
        private void btnMiscFeeLookUp_Click(object sender, EventArgs e)
        {
            try
            {
                using (EditMiscFeeDetails frmEditMiscFeeCodes = new EditMiscFeeDetails())
                {
                    frmEditMiscFeeCodes.FormParent = this;
                    // Opens the code editor in mode 1 with this form as its parent.
                    frmEditMiscFeeCodes.FormMode = 1;

                    if (frmEditMiscFeeCodes.ShowDialog(this) == DialogResult.OK)
                    {
                        // If the editor has a chkIsActive box that was left unchecked, the list is
                        // not reloaded and the current selection stays as it was.
                        if (frmEditMiscFeeCodes.Controls.Find("chkIsActive", true).Length > 0 && !((NordabexCheckBox)frmEditMiscFeeCodes.Controls.Find("chkIsActive", true)[0]).Checked)
                        {
                            return;
                        }

                        dtbMiscCode.Clear();

                        // The reload asks ITransaction for all of the company's codes, not the
                        // location-filtered list that PreLoadData used.
                        dtbMiscCode = RemoteObjects.Invoke((ITransaction objTransactions) => objTransactions.ListMiscFeeCodeAmount(NORDABEXInit.CompanyID));

                        lcgMiscCodeID.Bind(dtbMiscCode, "MiscCode", "MiscCodeID", "Misc");
                        if (dtbMiscCode.Rows.Count > 0)
                        {
                            // Max with an empty filter covers every row, and the code with the
                            // highest MiscCodeID is then selected.
                            var maxmiscCodeId = dtbMiscCode.Compute("Max(MiscCodeID)", "");
                            lcgMiscCodeID.ComboBoxSelectedValue = Convert.ToInt32(maxmiscCodeId);
                        }

                    }
                }
            }
            catch (Exception ex)
            {

                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// In mode 1, entering the code combo when it has items but no selection picks index 0,
        /// which in that mode is the blank row.
        /// </summary>
        private void lcgMiscCodeID_Enter(object sender, EventArgs e)
        {
            if (FormMode == 1)
            {
                if (lcgMiscCodeID.ComboBoxItems.Count > 0 && lcgMiscCodeID.ComboBoxSelectedIndex < 0)
                {
                    lcgMiscCodeID.ComboBoxSelectedIndex = 0;
                }
            }
        }

        #endregion
    }
}
