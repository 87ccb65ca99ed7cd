/*
 * Edits the calculation settings of one fee type row held in a table supplied by the caller, and
 * writes the user's choices back into that same row on save. PreLoadData fetches lookup tables
 * from the remote company service and binds the fee type and calculation method combos. FormLoad
 * then selects the values of the row whose FeeTypeID equals Fee, so the caller must set FeeType
 * and Fee first. Choosing calculation method 2 fills the distribution combo from the ApplyType
 * table kept in dsFeeDis, which means PreLoadData must run before that. The Apply Order button
 * opens ApplyDelinquencyOrder and is enabled only for method 2 with distribution 4 in edit mode.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using NORDABEX.UMS.ExceptionManager;

using NORDABEX.UMS.Client.Utils;

namespace NORDABEX.UMS.Client.Forms.Company
{
    public class FeeDistribution : NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseEditForm
    {
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgFeeCalcMethodID;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgFeeTypeID;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgFeeDistributionID;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpFeeType;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Lookup DataSet returned by CompanyPrePopulate, read by the table names FeeType,
        /// CalcMethod and ApplyType; it is kept so the selection handler can bind ApplyType later.
        /// </summary>
        private DataSet dsFeeDis = null;
        /// <summary>
        /// Caller's table of fee rows; AddEditFees changes its rows directly, so the caller holding
        /// the same table sees the edits.
        /// </summary>
        private DataTable dtb_FeeType = null;
        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnApplyOrder;
        /// <summary>
        /// FeeTypeID of the row DisplayFees looks up when the form loads.
        /// </summary>
        private int intFeeType;
        /// <summary>
        /// When true, Apply Order passes PropertyID to the next form; otherwise it passes a
        /// CompanyID read from the first row of FeeType.
        /// </summary>
        public bool isPropertyCall = false;
        private int intPropertyID = 0;

        public FeeDistribution()
        {            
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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpFeeType = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.lcgFeeDistributionID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.lcgFeeCalcMethodID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.lcgFeeTypeID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.btnApplyOrder = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.grpFeeType.SuspendLayout();
            this.SuspendLayout();
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.Location = new System.Drawing.Point(153, 186);
            this.ocgOKCancel.Name = "ocgOKCancel";
            this.ocgOKCancel.TabIndex = 40;
            // 
            // grpFeeType
            // 
            this.grpFeeType.Controls.Add(this.lcgFeeDistributionID);
            this.grpFeeType.Controls.Add(this.lcgFeeCalcMethodID);
            this.grpFeeType.Controls.Add(this.lcgFeeTypeID);
            this.grpFeeType.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpFeeType.Location = new System.Drawing.Point(10, 10);
            this.grpFeeType.Name = "grpFeeType";
            this.grpFeeType.Size = new System.Drawing.Size(298, 161);
            this.grpFeeType.TabIndex = 1;
            this.grpFeeType.TabStop = false;
            this.grpFeeType.Tag = "grpFeeDetails";
            this.grpFeeType.Text = "Fee details";
            // 
            // lcgFeeDistributionID
            // 
            this.lcgFeeDistributionID.AddBlankRow = false;
            this.lcgFeeDistributionID.ComboBoxCausesValidation = true;
            this.lcgFeeDistributionID.ComboBoxDataSource = null;
            this.lcgFeeDistributionID.ComboBoxDisplayMember = "";
            this.lcgFeeDistributionID.ComboBoxEnabled = true;
            this.lcgFeeDistributionID.ComboBoxItemHeight = 13;
            this.lcgFeeDistributionID.ComboBoxMaxDropDownItems = 8;
            this.lcgFeeDistributionID.ComboBoxMaxLength = 0;
            this.lcgFeeDistributionID.ComboBoxSelectedIndex = -1;
            this.lcgFeeDistributionID.ComboBoxSelectedItem = null;
            this.lcgFeeDistributionID.ComboBoxSelectedText = "";
            this.lcgFeeDistributionID.ComboBoxSelectedValue = null;
            this.lcgFeeDistributionID.ComboBoxSorted = false;
            this.lcgFeeDistributionID.ComboBoxTabIndex = 1;
            this.lcgFeeDistributionID.ComboBoxText = "";
            this.lcgFeeDistributionID.ComboBoxValueMember = "";
            this.lcgFeeDistributionID.ComboBoxWidth = 278;
            this.lcgFeeDistributionID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgFeeDistributionID.IsMandatory = false;
            this.lcgFeeDistributionID.IsRequired = false;
            this.lcgFeeDistributionID.LabelTabIndex = 0;
            this.lcgFeeDistributionID.LabelText = "Apply to:";
            this.lcgFeeDistributionID.LabelWidth = 48;
            this.lcgFeeDistributionID.Location = new System.Drawing.Point(10, 114);
            this.lcgFeeDistributionID.Name = "lcgFeeDistributionID";
            this.lcgFeeDistributionID.Size = new System.Drawing.Size(278, 37);
            this.lcgFeeDistributionID.TabIndex = 30;
            this.lcgFeeDistributionID.ViewEnabled = false;
            this.lcgFeeDistributionID.ComboBoxSelectedIndexChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.ComboBoxSelectedIndexChangedHandler(this.lcgFeeDistributionID_ComboBoxSelectedIndexChanged);
            // 
            // lcgFeeCalcMethodID
            // 
            this.lcgFeeCalcMethodID.AddBlankRow = false;
            this.lcgFeeCalcMethodID.ComboBoxCausesValidation = true;
            this.lcgFeeCalcMethodID.ComboBoxDataSource = null;
            this.lcgFeeCalcMethodID.ComboBoxDisplayMember = "";
            this.lcgFeeCalcMethodID.ComboBoxEnabled = true;
            this.lcgFeeCalcMethodID.ComboBoxItemHeight = 13;
            this.lcgFeeCalcMethodID.ComboBoxMaxDropDownItems = 8;
            this.lcgFeeCalcMethodID.ComboBoxMaxLength = 0;
            this.lcgFeeCalcMethodID.ComboBoxSelectedIndex = -1;
            this.lcgFeeCalcMethodID.ComboBoxSelectedItem = null;
            this.lcgFeeCalcMethodID.ComboBoxSelectedText = "";
            this.lcgFeeCalcMethodID.ComboBoxSelectedValue = null;
            this.lcgFeeCalcMethodID.ComboBoxSorted = false;
            this.lcgFeeCalcMethodID.ComboBoxTabIndex = 1;
            this.lcgFeeCalcMethodID.ComboBoxText = "";
            this.lcgFeeCalcMethodID.ComboBoxValueMember = "";
            this.lcgFeeCalcMethodID.ComboBoxWidth = 278;
            this.lcgFeeCalcMethodID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgFeeCalcMethodID.IsMandatory = false;
            this.lcgFeeCalcMethodID.IsRequired = false;
            this.lcgFeeCalcMethodID.LabelTabIndex = 0;
            this.lcgFeeCalcMethodID.LabelText = "Calculation method:";
            this.lcgFeeCalcMethodID.LabelWidth = 101;
            this.lcgFeeCalcMethodID.Location = new System.Drawing.Point(10, 67);
            this.lcgFeeCalcMethodID.Name = "lcgFeeCalcMethodID";
            this.lcgFeeCalcMethodID.Size = new System.Drawing.Size(278, 37);
            this.lcgFeeCalcMethodID.TabIndex = 20;
            this.lcgFeeCalcMethodID.ViewEnabled = false;
            this.lcgFeeCalcMethodID.ComboBoxSelectedIndexChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.ComboBoxSelectedIndexChangedHandler(this.lcgFeeCalcMethodID_ComboBoxSelectedIndexChanged);
            // 
            // lcgFeeTypeID
            // 
            this.lcgFeeTypeID.AddBlankRow = true;
            this.lcgFeeTypeID.ComboBoxCausesValidation = true;
            this.lcgFeeTypeID.ComboBoxDataSource = null;
            this.lcgFeeTypeID.ComboBoxDisplayMember = "";
            this.lcgFeeTypeID.ComboBoxEnabled = true;
            this.lcgFeeTypeID.ComboBoxItemHeight = 13;
            this.lcgFeeTypeID.ComboBoxMaxDropDownItems = 8;
            this.lcgFeeTypeID.ComboBoxMaxLength = 0;
            this.lcgFeeTypeID.ComboBoxSelectedIndex = -1;
            this.lcgFeeTypeID.ComboBoxSelectedItem = null;
            this.lcgFeeTypeID.ComboBoxSelectedText = "";
            this.lcgFeeTypeID.ComboBoxSelectedValue = null;
            this.lcgFeeTypeID.ComboBoxSorted = false;
            this.lcgFeeTypeID.ComboBoxTabIndex = 1;
            this.lcgFeeTypeID.ComboBoxText = "";
            this.lcgFeeTypeID.ComboBoxValueMember = "";
            this.lcgFeeTypeID.ComboBoxWidth = 278;
            this.lcgFeeTypeID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgFeeTypeID.IsMandatory = false;
            this.lcgFeeTypeID.IsRequired = false;
            this.lcgFeeTypeID.LabelTabIndex = 0;
            this.lcgFeeTypeID.LabelText = "Fee type:";
            this.lcgFeeTypeID.LabelWidth = 50;
            this.lcgFeeTypeID.Location = new System.Drawing.Point(10, 20);
            this.lcgFeeTypeID.Name = "lcgFeeTypeID";
            this.lcgFeeTypeID.Size = new System.Drawing.Size(278, 37);
            this.lcgFeeTypeID.TabIndex = 10;
            this.lcgFeeTypeID.ViewEnabled = false;
            // 
            // btnApplyOrder
            // 
            this.btnApplyOrder.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnApplyOrder.Enabled = false;
            this.btnApplyOrder.Image = null;
            this.btnApplyOrder.Location = new System.Drawing.Point(20, 186);
            this.btnApplyOrder.Name = "btnApplyOrder";
            this.btnApplyOrder.Size = new System.Drawing.Size(75, 23);
            this.btnApplyOrder.TabIndex = 41;
            this.btnApplyOrder.Tag = "btnApplyOrder";
            this.btnApplyOrder.Text = "Apply Order";
            this.btnApplyOrder.Click += new System.EventHandler(this.btnApplyOrder_Click);
            // 
            // FeeDistribution
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(318, 216);
            this.Controls.Add(this.btnApplyOrder);
            this.Controls.Add(this.grpFeeType);
            this.Name = "FeeDistribution";
            this.Text = "Fee Distribution";
            this.Activated += new System.EventHandler(this.FeeDistribution_Activated);
            this.PermissionChanged += new NORDABEX.UMS.FWK.UI.NordabexForms.PermissionChangedHandler(this.FeeDistribution_PermissionChanged);
            this.Controls.SetChildIndex(this.grpFeeType, 0);
            this.Controls.SetChildIndex(this.btnApplyOrder, 0);
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            this.grpFeeType.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Returns false after showing the error, so a failed service call is reported to the base
        /// form instead of being thrown.
        /// </summary>
        public override bool PreLoadData()
        {
            try
            {
                this.dsFeeDis = RemoteObjects.Invoke<NORDABEX.UMS.Interfaces.ICompanyUtils, DataSet>(
                                    delegate(NORDABEX.UMS.Interfaces.ICompanyUtils objCompanyUtils)
                                    {
                                        return objCompanyUtils.CompanyPrePopulate();
                                    });                

                // This local hides the field of the same name: it is the service's lookup table,
                // and the caller's table in the field is left unchanged here.
                DataTable dtb_FeeType = this.dsFeeDis.Tables["FeeType"];
                DataTable dtb_CalcM = this.dsFeeDis.Tables["CalcMethod"];
                            
                lcgFeeTypeID.NordabexCombo.Bind(dtb_FeeType, "FeeType", "FeeTypeID");
                lcgFeeCalcMethodID.NordabexCombo.Bind(dtb_CalcM, "FeeCalcMethod","FeeCalcMethodID");

                return true;
            }
            catch (FacadeException oFex)
            {
                MessageBox.Show(this.Owner, oFex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            catch (System.Exception oEx)
            {
                MessageBox.Show(this.Owner, NORDABEX.UMS.Client.Common.CustomMessage.Get(oEx), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
        }
      
        public override void FormLoad()
        {
            try
            {
                 // The fee type combo only shows which row is being edited, so the user cannot
                 // switch to another row.
                 this.lcgFeeTypeID.NordabexCombo.Enabled = false;

                // The distribution list is bound in the calculation method handler, so the
                // distribution value set in DisplayFees can only match once that list exists.
                this.DisplayFees();                
             }
            catch (FacadeException oFex)
            {
                MessageBox.Show(this.Owner, oFex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            catch (System.Exception oEx)
            {
                MessageBox.Show(this.Owner, NORDABEX.UMS.Client.Common.CustomMessage.Get(oEx), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Returns true only when FormParent is set and no exception occurs; with no parent nothing
        /// is written and false is returned.
        /// </summary>
        protected override bool Save()
        {
            try
            {
                if (this.FormParent != null)
                {

                    this.AddEditFees();

                    // The parent is notified only after the row has been updated, so it sees the
                    // new values.
                    this.FormParent.NotifyStateChange();
                        
                    return true;
                }
            }
            catch (FacadeException oFex)
            {
                MessageBox.Show(this, oFex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            catch (System.Exception oEx)
            {
                MessageBox.Show(this, NORDABEX.UMS.Client.Common.CustomMessage.Get(oEx), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            return false;
        }

        public DataTable FeeType
        {
            get { return this.dtb_FeeType; }
            set { this.dtb_FeeType = value; }
        }

        public int Fee
        {
            get { return this.intFeeType; }
            set { this.intFeeType = value; }
        }

        public int PropertyID
        {
            get { return this.intPropertyID; }
            set { this.intPropertyID = value; }
        }

        #region Private Methods

        private void DisplayFees()
        {
            // A null or empty table leaves every combo unselected.
            if (this.dtb_FeeType!= null && this.dtb_FeeType.Rows.Count>0)
            {
                // The filter is built from the integer, e.g. Fee = 3 gives "FeeTypeID = 3"; only
                // the first matching row is used.
                DataRow[] objrow = this.dtb_FeeType.Select("FeeTypeID = " + this.intFeeType.ToString());
                
                if (objrow.Length != 0)
                {
                    lcgFeeTypeID.NordabexCombo.SelectedValue = objrow[0]["FeeTypeID"];
                    
                    lcgFeeCalcMethodID.NordabexCombo.SelectedValue = objrow[0]["FeeCalcMethodID"];

                    if (objrow[0]["FeeCalcMethodID"] != null)
                    {
                        lcgFeeDistributionID.ComboBoxSelectedValue = objrow[0]["FeeDistributionID"];
                    }
                }
            }
        }

        #endregion Private Methods

        private void lcgFeeCalcMethodID_ComboBoxSelectedIndexChanged()
        {
            try
            {

                // Comparing the string form matches 2 whether the bound value is stored as an int
                // or as a string.
                if (this.lcgFeeCalcMethodID.NordabexCombo.SelectedValue != null && this.lcgFeeCalcMethodID.NordabexCombo.SelectedValue.ToString() == "2")
                {
                    DataTable dtApply = this.dsFeeDis.Tables["ApplyType"];
                    this.lcgFeeDistributionID.NordabexCombo.Bind(dtApply, "FeeDistribution", "FeeDistributionID");
                    this.lcgFeeDistributionID.IsMandatory = true;
                }
                else
                {
                    this.lcgFeeDistributionID.IsMandatory = false;
                    // The data source is cleared before the items because a WinForms ComboBox does
                    // not allow its Items to be changed while it is data-bound.
                    this.lcgFeeDistributionID.ComboBoxDataSource = null;
                    this.lcgFeeDistributionID.ComboBoxItems.Clear();
                }

                // Convert.ToInt32(null) gives 0, so a combo with no selection keeps the button
                // disabled; e.g. method 2, distribution 4 and EDIT mode enable it.
                if (Convert.ToInt32(this.lcgFeeCalcMethodID.ComboBoxSelectedValue) == 2 && Convert.ToInt32(this.lcgFeeDistributionID.ComboBoxSelectedValue) == 4
                    && this.FormMode == (int)NORDABEX.UMS.FWK.UI.FormMode.EDIT)
                {  
                    this.btnApplyOrder.Enabled = true;
                }
                else
                {
                    this.btnApplyOrder.Enabled = false;
                }
            }
            catch (System.Exception oEx)
            {
                MessageBox.Show(this, NORDABEX.UMS.Client.Common.CustomMessage.Get(oEx), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Finds the row for the selected fee type and copies the chosen IDs and trimmed display
        /// texts into it.
        /// </summary>
        private void AddEditFees()
        {
            if (this.dtb_FeeType != null && this.dtb_FeeType.Rows.Count > 0)
            {
                DataRow[] objrow = this.dtb_FeeType.Select("FeeTypeID = " + this.lcgFeeTypeID.NordabexCombo.SelectedValue?.ToString());

                if (objrow.Length != 0)
                {
                    // BeginEdit and EndEdit bracket the four column writes, so they are committed
                    // as one edit when EndEdit runs.
                    objrow[0].BeginEdit();
                    objrow[0]["FeeCalcMethodID"] = this.lcgFeeCalcMethodID.ComboBoxSelectedValue;
                    objrow[0]["FeeCalcMethod"] = this.lcgFeeCalcMethodID.ComboBoxText.Trim();

                    // When the method is not 2 the distribution list has been cleared and its text
                    // is blank, so both distribution columns become DBNull.
                    if (this.lcgFeeDistributionID.ComboBoxSelectedValue != null && this.lcgFeeDistributionID.ComboBoxText.Trim().Length > 0)
                    {
                        objrow[0]["FeeDistributionID"] = this.lcgFeeDistributionID.ComboBoxSelectedValue;
                        objrow[0]["FeeDistribution"] = this.lcgFeeDistributionID.ComboBoxText.Trim();
                    }
                    else
                    {
                        objrow[0]["FeeDistributionID"] = System.DBNull.Value;
                        objrow[0]["FeeDistribution"] = System.DBNull.Value;
                    }
                    objrow[0].EndEdit();
                    
                }
            }
        }

        private void FeeDistribution_PermissionChanged(NORDABEX.UMS.FWK.UI.FormMode enmMode)
        {
        }

        /// <summary>
        /// Each time the form is activated, the OK/Cancel group is enabled again and its cancel
        /// button is tagged before it is redrawn.
        /// </summary>
        private void FeeDistribution_Activated(object sender, EventArgs e)
        {
            this.NotifyStateChange();
            this.ocgOKCancel.Enabled = true;
            this.ocgOKCancel.CancelBtnTag = "NordabexCancelBtn";
            this.ocgOKCancel.Refresh();
        }

        /// <summary>
        /// Opens ApplyDelinquencyOrder as a modal dialog, with this form as its parent and the same
        /// FormID and fee type.
        /// </summary>
        private void btnApplyOrder_Click(object sender, EventArgs e)
        {
            NORDABEX.UMS.Client.Forms.Company.ApplyDelinquencyOrder odForm = new ApplyDelinquencyOrder();
            odForm.FormParent = this;
            odForm.StartPosition = FormStartPosition.CenterParent;
            odForm.FeeTypeID = Convert.ToInt32(this.lcgFeeTypeID.ComboBoxSelectedValue);

            if (this.isPropertyCall == true)
            {
                odForm.isPropertyCall = true;
                odForm.PropertyID = this.PropertyID;
            }
            else
            {
                // The CompanyID is read from the first row of FeeType.
                odForm.CompanyID = Convert.ToInt32(this.FeeType.Rows[0]["CompanyID"]);
            }
            odForm.FormID = this.FormID;
            odForm.ShowDialog(this);
        }

        /// <summary>
        /// Applies the same rule as the calculation method handler, so the button follows a change
        /// in either combo.
        /// </summary>
        private void lcgFeeDistributionID_ComboBoxSelectedIndexChanged()
        {
            try
            {
                if (Convert.ToInt32(this.lcgFeeCalcMethodID.ComboBoxSelectedValue) == 2 && Convert.ToInt32(this.lcgFeeDistributionID.ComboBoxSelectedValue) == 4
                    && this.FormMode == (int)NORDABEX.UMS.FWK.UI.FormMode.EDIT)
                {
                    this.btnApplyOrder.Enabled = true;
                }
                else
                {
                    this.btnApplyOrder.Enabled = false;
                }
            }
            catch (System.Exception oEx)
            {
                MessageBox.Show(this, NORDABEX.UMS.Client.Common.CustomMessage.Get(oEx), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        
    }
}
