/*
 * Wizard page for choosing the next customer on a location's final bill. It offers a customer
 * combo, a "Move in owner" checkbox and an "Owner is" combo. A remote billing call keyed by the
 * wizard's LocationID returns a data set. Its WaitingCustomer, LocationOwner and OwnerIs tables
 * fill the two combos. The location owner table is kept in a field, so the checkbox handler works
 * only after that table has been loaded with at least one row; until then checking the box changes
 * nothing.
 */
namespace NORDABEX.UMS.Client.Forms.Wizards.FinalBillWizard
{
    using System;
    using System.Data;
    using System.Windows.Forms;

    using NORDABEX.UMS.Client.Common;
    using NORDABEX.UMS.Client.Utils;
    using NORDABEX.UMS.FWK.UI.CheckBox;
    using NORDABEX.UMS.FWK.UI.ComboBox;
    using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
    using NORDABEX.UMS.Interfaces;

    /// <summary>
    /// Final bill's Customer Selection Wizard form.
    /// </summary>
    public class FBWNextCustomer : WizardPage
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// The cmb customer identifier.
        /// </summary>
        private NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo cmbCustomerID;

        /// <summary>
        /// The chk will move in owner.
        /// </summary>
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkWillMoveInOwner;

        /// <summary>
        /// The LCG owner is.
        /// </summary>
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgOwnerIs;

        /// <summary>
        /// The ds pre populate.
        /// </summary>
        private DataSet dsPrePopulate = new DataSet();

        /// <summary>
        /// The DTB loc owner.
        /// </summary>
        private DataTable dtbLocOwner = new DataTable();

        /// <summary>
        /// Initializes a new instance of the <see cref="FBWNextCustomer"/> class.
        /// </summary>
        public FBWNextCustomer()
        {
            // This call is required by the Windows Form Designer.
            this.InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">if set to <c>true</c> [disposing].</param>
        protected override void Dispose(bool disposing)
        {
            // True only on an explicit Dispose call; the designer container is released only then.
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            // Always reached, so the base page releases its own resources on both paths.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.cmbCustomerID = new NordabexCombo(this.components);
            this.chkWillMoveInOwner = new NordabexCheckBox(this.components);
            this.lcgOwnerIs = new NordabexLblComboGrp();

            //// cmbCustomerID
            this.cmbCustomerID.AddBlankRow = false;
            this.cmbCustomerID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCustomerID.IsMandatory = false;
            this.cmbCustomerID.IsValid = true;
            this.cmbCustomerID.Location = new System.Drawing.Point(10, 20);
            this.cmbCustomerID.MessageKey = null;
            this.cmbCustomerID.Name = "cmbCustomerID";
            this.cmbCustomerID.Size = new System.Drawing.Size(278, 21);
            this.cmbCustomerID.TabIndex = 60;
            this.cmbCustomerID.Tag = "cmbCustomerID";
            this.cmbCustomerID.ViewEnabled = false;

            //// chkWillMoveInOwner
            this.chkWillMoveInOwner.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkWillMoveInOwner.Location = new System.Drawing.Point(10, 51);
            this.chkWillMoveInOwner.Name = "chkWillMoveInOwner";
            this.chkWillMoveInOwner.Size = new System.Drawing.Size(104, 15);
            this.chkWillMoveInOwner.TabIndex = 70;
            this.chkWillMoveInOwner.Tag = "chkWillMoveInOwner";
            this.chkWillMoveInOwner.Text = "Move in owner";
            this.chkWillMoveInOwner.CheckedChanged += new System.EventHandler(this.chkWillMoveInOwner_CheckedChanged);

            //// lcgOwnerIs
            this.lcgOwnerIs.AddBlankRow = false;
            this.lcgOwnerIs.ComboBoxCausesValidation = true;
            this.lcgOwnerIs.ComboBoxDataSource = null;
            this.lcgOwnerIs.ComboBoxDisplayMember = string.Empty;
            this.lcgOwnerIs.ComboBoxEnabled = true;
            this.lcgOwnerIs.ComboBoxItemHeight = 13;
            this.lcgOwnerIs.ComboBoxMaxDropDownItems = 8;
            this.lcgOwnerIs.ComboBoxMaxLength = 0;
            this.lcgOwnerIs.ComboBoxSelectedIndex = -1;
            this.lcgOwnerIs.ComboBoxSelectedItem = null;
            this.lcgOwnerIs.ComboBoxSelectedText = string.Empty;
            this.lcgOwnerIs.ComboBoxSelectedValue = null;
            this.lcgOwnerIs.ComboBoxSorted = false;
            this.lcgOwnerIs.ComboBoxTabIndex = 2;
            this.lcgOwnerIs.ComboBoxText = string.Empty;
            this.lcgOwnerIs.ComboBoxValueMember = string.Empty;
            this.lcgOwnerIs.ComboBoxWidth = 278;
            this.lcgOwnerIs.DropDownStyle = ComboBoxStyle.DropDownList;
            this.lcgOwnerIs.Font = NORDABEXInit.AppFont;
            this.lcgOwnerIs.IsMandatory = true;
            this.lcgOwnerIs.IsRequired = false;
            this.lcgOwnerIs.LabelTabIndex = 0;
            this.lcgOwnerIs.LabelText = "Owner is:";
            this.lcgOwnerIs.LabelWidth = 51;
            this.lcgOwnerIs.Location = new System.Drawing.Point(10, 76);
            this.lcgOwnerIs.Name = "lcgOwnerIs";
            this.lcgOwnerIs.Size = new System.Drawing.Size(278, 37);
            this.lcgOwnerIs.TabIndex = 80;
            this.lcgOwnerIs.Tag = "lcgOwnerIs";
            this.lcgOwnerIs.ViewEnabled = false;

            //// FBWNextCustomer
            this.Controls.Add(this.cmbCustomerID);
            this.Controls.Add(this.chkWillMoveInOwner);
            this.Controls.Add(this.lcgOwnerIs);
            this.Location = new System.Drawing.Point(175, 75);
            this.Name = "FBWNextCustomer";
            this.Size = new System.Drawing.Size(425, 328);
        }

        /// <summary>
        /// Called when [set active].
        /// </summary>
        /// <returns>
        /// bool.
        /// </returns>
        public override bool OnSetActive()
        {
            return true;
        }

        /// <summary>
        /// Populates the combo.
        /// </summary>
        private void PopulateCombo()
        {
            // The returned data set replaces the empty one created with the field, and the table
            // names used below must match those it contains.
            this.dsPrePopulate = RemoteObjects.Invoke<IBillingUtils, DataSet>(objIBillingUtils => objIBillingUtils.CustomerFinalBillPrePopulate(this.Wizard.LocationID));
            // With no tables, both combos stay unbound and dtbLocOwner keeps its previous
            // contents.
            if (this.dsPrePopulate.Tables.Count > 0)
            {
                // Only the first row of this table is read here and in the checkbox handler.
                this.dtbLocOwner = this.dsPrePopulate.Tables["LocationOwner"];
                DataTable dtbWaitingCustomer = this.dsPrePopulate.Tables["WaitingCustomer"];
                if (dtbWaitingCustomer != null)
                {
                    // Adds the owner as a waiting customer when no row is already flagged 'Y', so
                    // the handler can later select the owner's CustomerID. For example, three
                    // waiting rows with none flagged and one owner row give four rows, and the
                    // last one is flagged 'Y'.
                    if (dtbWaitingCustomer.Select("OwnerIs = 'Y'").Length == 0 && this.dtbLocOwner.Rows.Count > 0)
                    {
                        DataRow drOwner = dtbWaitingCustomer.NewRow();
                        drOwner["CustomerID"] = this.dtbLocOwner.Rows[0]["CustomerID"];
                        drOwner["AccountNo"] = this.dtbLocOwner.Rows[0]["AccountNo"];
                        drOwner["CustomerName"] = this.dtbLocOwner.Rows[0]["CustomerName"];
                        drOwner["OwnerIs"] = "Y";
                        dtbWaitingCustomer.Rows.Add(drOwner);
                        // Marks the added row as unchanged, so the table holds no pending insert.
                        dtbWaitingCustomer.AcceptChanges();
                    }

                    // Set just before binding, overriding the false value the designer gives this
                    // combo.
                    this.cmbCustomerID.AddBlankRow = true;
                    this.cmbCustomerID.Bind(dtbWaitingCustomer, "AccountNo", "CustomerID", "CustomerName");
                }

                DataTable dtbOwnerIs = this.dsPrePopulate.Tables["OwnerIs"];
                if (dtbOwnerIs != null)
                {
                    // Supplies the owner-type choices that the checkbox handler later sets to
                    // value 2.
                    this.lcgOwnerIs.Bind(dtbOwnerIs, "CONST_NAME", "CONST_VAL");
                }
            }
        }

        /// <summary>
        /// Handles the CheckedChanged event of the chkWillMoveInOwner control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void chkWillMoveInOwner_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.chkWillMoveInOwner.Checked)
                {
                    // With no owner row loaded, checking leaves both combos enabled and their
                    // selections untouched.
                    if (this.dtbLocOwner.Rows.Count > 0)
                    {
                        this.cmbCustomerID.SelectedValue = this.dtbLocOwner.Rows[0]["CustomerID"];
                        // Forces the owner type to value 2, and the next lines lock both combos,
                        // so the user can't change the owner choice while the box stays checked.
                        this.lcgOwnerIs.ComboBoxSelectedValue = 2;
                        this.lcgOwnerIs.ComboBoxEnabled = false;
                        this.cmbCustomerID.Enabled = false;
                    }
                }
                else
                {
                    // Unchecking clears both selections with -1 and re-enables them. The user must
                    // then choose again, even if the values were filled in earlier.
                    this.cmbCustomerID.SelectedValue = -1;
                    this.lcgOwnerIs.ComboBoxEnabled = true;
                    this.lcgOwnerIs.ComboBoxSelectedValue = -1;
                    this.cmbCustomerID.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                // Any failure is shown in an error box captioned with the page's text and is not
                // rethrown.
                MessageBox.Show(this, CustomMessage.Get(ex, Utils.Enumerations.ErrorType.Normal), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
