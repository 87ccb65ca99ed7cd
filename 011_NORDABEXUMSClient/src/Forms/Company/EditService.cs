/*
 * Edits a single service record, either new or existing, and saves it through the remote company
 * service. On load the service-category combo is filled, and in add mode the first row of the
 * bound DataTable gets its default values. The data is then bound to the controls. The lookup
 * button opens a service-type editor and selects the newly listed category afterwards. Save
 * serializes the data source to XML and sends it to CreateService or EditServices, depending on
 * FormMode.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.FWK.UI.Button;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.FWK.UI.CheckBox;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.ExceptionManager;

namespace NORDABEX.UMS.Client.Forms.Company
{
    public class EditService : NordabexBaseEditForm
    {
        /// <summary>
        /// These are compared against the inherited FormMode, which decides both the combo's source
        /// list and the remote call used in Save.
        /// </summary>
        private const int ADD_MODE = 1;
        private const int EDIT_MODE = 2;

        private NordabexGroupBox grpServiceDetails;
        private NordabexLblStrTxtGrp ltgService;
        private NordabexCheckBox chkIsAvailable;
        private NordabexCheckBox chkIsBillable;
        private IContainer components;
        private NordabexLblStrTxtGrp ltgCode;
        private NordabexLblStrTxtGrp ltgServiceAbv;
        private NordabexLblComboGrp lcgServiceTypeID;
        private NordabexButtonBase btnServiceTypeLookUp;
        /// <summary>
        /// Starts as an empty table and is replaced whenever PopulateCombo runs in add or edit
        /// mode; in any other mode it stays as it is.
        /// </summary>
        private DataTable dtbServiceTypeID = new DataTable("ServiceTypeID");

        public EditService()
        {
            InitializeComponent();
            base.FormID = 42;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpServiceDetails = new NordabexGroupBox(this.components);
            this.ltgService = new NordabexLblStrTxtGrp();
            this.chkIsAvailable = new NordabexCheckBox(this.components);
            this.chkIsBillable = new NordabexCheckBox(this.components);
            this.ltgServiceAbv = new NordabexLblStrTxtGrp();
            this.lcgServiceTypeID = new NordabexLblComboGrp();
            this.btnServiceTypeLookUp = new NordabexButtonBase();
            this.ltgCode = new NordabexLblStrTxtGrp();
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.grpServiceDetails.SuspendLayout();
            this.SuspendLayout();
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.CancelBtnVisible = true;
            this.ocgOKCancel.Location = new System.Drawing.Point(129, 206);
            this.ocgOKCancel.TabIndex = 70;
            // 
            // grpServiceDetails
            // 
            this.grpServiceDetails.BackgroundImageLayout = ImageLayout.None;
            this.grpServiceDetails.Controls.Add(this.ltgCode);
            this.grpServiceDetails.Controls.Add(this.ltgService);
            this.grpServiceDetails.Controls.Add(this.chkIsAvailable);
            this.grpServiceDetails.Controls.Add(this.chkIsBillable);
            this.grpServiceDetails.Controls.Add(this.ltgServiceAbv);
            this.grpServiceDetails.Controls.Add(this.lcgServiceTypeID);
            this.grpServiceDetails.Controls.Add(this.btnServiceTypeLookUp);
            this.grpServiceDetails.Location = new System.Drawing.Point(10, 10);
            this.grpServiceDetails.Name = "grpServiceDetails";
            this.grpServiceDetails.Size = new System.Drawing.Size(276, 183);
            this.grpServiceDetails.TabIndex = 0;
            this.grpServiceDetails.TabStop = false;
            this.grpServiceDetails.Text = "ServiceDetails";
            // 
            // ltgService
            // 
            this.ltgService.IsMandatory = true;
            this.ltgService.LabelText = "Service Name";
            this.ltgService.Location = new System.Drawing.Point(10, 66);
            this.ltgService.Name = "ltgService";
            this.ltgService.Size = new System.Drawing.Size(256, 36);
            this.ltgService.TabIndex = 20;
            this.ltgService.Tag = "ltgService";
            this.ltgService.TextBoxMaxLength = 25;
            // 
            // chkIsAvailable
            // 
            this.chkIsAvailable.AutoSize = true;
            this.chkIsAvailable.Checked = true;
            this.chkIsAvailable.CheckState = CheckState.Checked;
            this.chkIsAvailable.FlatStyle = FlatStyle.System;
            this.chkIsAvailable.Location = new System.Drawing.Point(124, 112);
            this.chkIsAvailable.Name = "chkIsAvailable";
            this.chkIsAvailable.Size = new System.Drawing.Size(75, 18);
            this.chkIsAvailable.TabIndex = 40;
            this.chkIsAvailable.Tag = "chkIsAvailable";
            this.chkIsAvailable.Text = "Available";
            this.chkIsAvailable.UseVisualStyleBackColor = false;
            // 
            // chkIsBillable
            // 
            this.chkIsBillable.AutoSize = true;
            this.chkIsBillable.Checked = true;
            this.chkIsBillable.CheckState = CheckState.Checked;
            this.chkIsBillable.FlatStyle = FlatStyle.System;
            this.chkIsBillable.Location = new System.Drawing.Point(10, 112);
            this.chkIsBillable.Name = "chkIsBillable";
            this.chkIsBillable.Size = new System.Drawing.Size(65, 18);
            this.chkIsBillable.TabIndex = 30;
            this.chkIsBillable.Tag = "chkIsBillable";
            this.chkIsBillable.Text = "Billable";
            this.chkIsBillable.UseVisualStyleBackColor = false;
            // 
            // ltgServiceAbv
            // 
            this.ltgServiceAbv.IsMandatory = true;
            this.ltgServiceAbv.IsRequired = true;
            this.ltgServiceAbv.LabelText = "Abbreviation:";
            this.ltgServiceAbv.Location = new System.Drawing.Point(10, 20);
            this.ltgServiceAbv.Name = "ltgServiceAbv";
            this.ltgServiceAbv.Size = new System.Drawing.Size(123, 36);
            this.ltgServiceAbv.TabIndex = 10;
            this.ltgServiceAbv.Tag = "ltgAbv";
            this.ltgServiceAbv.TextBoxMaxLength = 6;
            this.ltgServiceAbv.TextBoxTabIndex = 10;
            // 
            // lcgServiceTypeID
            // 
            this.lcgServiceTypeID.AddBlankRow = true;
            this.lcgServiceTypeID.ComboBoxCausesValidation = true;
            this.lcgServiceTypeID.ComboBoxDataSource = null;
            this.lcgServiceTypeID.ComboBoxDescriptionMember = "";
            this.lcgServiceTypeID.ComboBoxDisplayMember = "";
            this.lcgServiceTypeID.ComboBoxEnabled = true;
            this.lcgServiceTypeID.ComboBoxItemHeight = 13;
            this.lcgServiceTypeID.ComboBoxMaxDropDownItems = 8;
            this.lcgServiceTypeID.ComboBoxMaxLength = 0;
            this.lcgServiceTypeID.ComboBoxSelectedIndex = -1;
            this.lcgServiceTypeID.ComboBoxSelectedItem = null;
            this.lcgServiceTypeID.ComboBoxSelectedText = "";
            this.lcgServiceTypeID.ComboBoxSelectedValue = null;
            this.lcgServiceTypeID.ComboBoxShowDescription = false;
            this.lcgServiceTypeID.ComboBoxSorted = false;
            this.lcgServiceTypeID.ComboBoxTabIndex = 1;
            this.lcgServiceTypeID.ComboBoxText = "";
            this.lcgServiceTypeID.ComboBoxValueMember = "";
            this.lcgServiceTypeID.ComboBoxWidth = 228;
            this.lcgServiceTypeID.IsMandatory = true;
            this.lcgServiceTypeID.IsRequired = false;
            this.lcgServiceTypeID.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.LEFT;
            this.lcgServiceTypeID.LabelTabIndex = 0;
            this.lcgServiceTypeID.LabelText = "Service category:";
            this.lcgServiceTypeID.LabelWidth = 69;
            this.lcgServiceTypeID.Location = new System.Drawing.Point(10, 137);
            this.lcgServiceTypeID.Name = "lcgServiceTypeID";
            this.lcgServiceTypeID.SelectedValue = null;
            this.lcgServiceTypeID.Size = new System.Drawing.Size(228, 37);
            this.lcgServiceTypeID.TabIndex = 50;
            this.lcgServiceTypeID.Tag = "lcgServiceTypeID";
            this.lcgServiceTypeID.ViewEnabled = false;
            // 
            // btnServiceTypeLookUp
            // 
            this.btnServiceTypeLookUp.Location = new System.Drawing.Point(246, 153);
            this.btnServiceTypeLookUp.Name = "btnServiceTypeLookUp";
            this.btnServiceTypeLookUp.ParentElement = null;
            this.btnServiceTypeLookUp.SelectNextWhenDisabled = true;
            this.btnServiceTypeLookUp.Size = new System.Drawing.Size(20, 20);
            this.btnServiceTypeLookUp.TabIndex = 60;
            this.btnServiceTypeLookUp.Tag = "btnLookUp";
            this.btnServiceTypeLookUp.Text = "...";
            this.btnServiceTypeLookUp.Click += new System.EventHandler(this.btnServiceTypeLookUp_Click);
            // 
            // ltgCode
            // 
            this.ltgCode.Location = new System.Drawing.Point(143, 19);
            this.ltgCode.Name = "ltgCode";
            this.ltgCode.Size = new System.Drawing.Size(123, 36);
            this.ltgCode.TabIndex = 15;
            this.ltgCode.Tag = "ltgCode";
            this.ltgCode.TextBoxMaxLength = 50;
            // 
            // EditService
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(294, 236);
            this.Controls.Add(this.grpServiceDetails);
            this.Name = "EditService";
            this.Tag = "chkIsBillable";
            this.Text = "EditServices";
            this.Controls.SetChildIndex(this.grpServiceDetails, 0);
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.grpServiceDetails.ResumeLayout(false);
            this.grpServiceDetails.PerformLayout();
            this.ResumeLayout(false);

        }

        public override void FormLoad()
        {
            base.FormLoad();
            // This forces only the abbreviation box to uppercase, and only when the global
            // upper-case setting is on.
            DisplayTextInUpperCase();

            try
            {
                // PopulateCombo shows its own errors and does not rethrow them, so loading
                // continues even when the combo list fails to load.
                this.PopulateCombo();

                if (DataSource != null)
                {
                    if (FormMode == ADD_MODE)
                    {
                        // Rows[0] assumes the data source holds at least one row, and these
                        // defaults are written only when it is a DataTable.
                        if (DataSource is DataTable)
                        {
                            ((DataTable)DataSource).Rows[0]["IsBillable"] = true;
                            ((DataTable)DataSource).Rows[0]["IsAvailable"] = true;
                            ((DataTable)DataSource).Rows[0]["CompanyID"] = NORDABEXInit.CompanyID;
                        }
                    }

                    if (FormMode == EDIT_MODE)
                    {
                        // In edit mode the service category is fixed: both the combo and the
                        // lookup button are disabled.
                        this.lcgServiceTypeID.EnableControl(false);
                        this.btnServiceTypeLookUp.Enabled = false;
                    }

                    ((DataTable)DataSource).Rows[0]["UserAltered"] = NORDABEXInit.UserIDNo;
                    ((DataTable)DataSource).AcceptChanges();

                    // UserAltered is stamped and AcceptChanges is called before binding, so the
                    // defaults and the audit value count as original values rather than pending
                    // edits.
                    base.SetDataBindings();
                }
            }
            catch (NORDABEX.UMS.ExceptionManager.FacadeException f)
            {
                MessageBox.Show(this, f.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // For error code 90017 the form closes after showing the message; other facade
                // errors leave it open.
                if (f.ErrorCode == 90017)
                {
                    Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        protected override bool Save()
        {
            try
            {
                // The data source is read as a DataSet here, and its XML is the only payload sent
                // to the remote call.
                string strServicexml = ((DataSet)DataSource).GetXml();

                if (FormMode == ADD_MODE)
                {
                    RemoteObjects.Invoke<ICompany>(objCompany =>
                    {
                        objCompany.CreateService(strServicexml);
                    });
                }
                else
                {
                    RemoteObjects.Invoke<ICompany>(objCompany =>
                    {
                        objCompany.EditServices(strServicexml);
                    });
                }
                // True is returned only when the remote call completes; any exception shows a
                // message and falls through to return false.
                return true;
            }
            catch (FacadeException fex)
            {
                MessageBox.Show(this, CustomMessage.Get(fex, this.eprValidate, this), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return false;
        }

        #region Event Handlers
        private void btnServiceTypeLookUp_Click(object sender, EventArgs e)
        {
            try
            {
                using (EditServiceType frm = new EditServiceType())
                {
                    frm.FormParent = this;
                    frm.FormMode = ADD_MODE;
                    frm.ShowDialog(this);
                    if (frm.DialogResult == DialogResult.OK)
                    {
                        PopulateCombo();
                        // The category with the highest ServiceTypeID is selected, so with IDs 3,
                        // 7 and 12 the value 12 is chosen. If the table is empty, Compute returns
                        // DBNull, Convert.ToInt32 throws, and the general handler shows the
                        // message.
                        object s = dtbServiceTypeID.Compute("Max(ServiceTypeID)", "");
                        lcgServiceTypeID.ComboBoxSelectedValue = Convert.ToInt32(s);
                        lcgServiceTypeID.Focus();
                    }
                }
            }
            catch (FacadeException f)
            {
                MessageBox.Show(this, f.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region Methods

        private void PopulateCombo()
        {
            try
            {
                if (this.FormMode == ADD_MODE)
                {
                    // Add mode and edit mode fetch different lists from the remote service, and
                    // both are bound with ServiceType as the display text and ServiceTypeID as the
                    // value.
                    this.dtbServiceTypeID = RemoteObjects.Invoke<ICompany, DataTable>(objCompany => objCompany.ListServiceTypeCombo());
                    lcgServiceTypeID.Bind(this.dtbServiceTypeID, "ServiceType", "ServiceTypeID");
                }
                else if (this.FormMode == EDIT_MODE)
                {
                    this.dtbServiceTypeID = RemoteObjects.Invoke<ICompany, DataTable>(objCompany => objCompany.ListServiceType());
                    lcgServiceTypeID.Bind(this.dtbServiceTypeID, "ServiceType", "ServiceTypeID");
                }
            }
            catch (FacadeException fex)
            {
                MessageBox.Show(this, fex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void DisplayTextInUpperCase()
        {
            if (NORDABEXInit.IsTextUpperCase == true)
            {
                this.ltgServiceAbv.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
            }
        }

        #endregion
    }
}
