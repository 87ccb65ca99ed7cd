/*
 * Edits one demographic item row. PreLoadData loads the demographic types and the demographics for
 * a company into two combos, and builds a blank one-row table when no data source was supplied.
 * Picking a type filters the shared dtbDemographic view, so the category combo lists only that
 * type's demographics. The add button opens a demographic dialog and then reloads both lists. Save
 * stamps the current user on the row, serializes it with GetXML, and sends it to
 * CreateDemographicItem or EditDemographicItem depending on FormMode.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Data;

using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.ExceptionManager;

using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NordabexBtnGrp = NORDABEX.UMS.FWK.UI.NordabexBtnGrp;

namespace NORDABEX.UMS.Client.Forms.RUBS
{
    /// <summary>
    /// Edit form for RUBS Demographic Item setup form.
    /// </summary>
    public class EditDemographicItem : NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseEditForm
    {
        /// <summary>
        /// Compared with FormMode to choose between the create and edit calls in Save. It has the
        /// same value as the Mode written into a new blank row.
        /// </summary>
        private const int modeADD = 1;

        #region Constructors

        /// <summary>
        /// companyID stays 0 here, so the demographic lookups use NORDABEXInit.CompanyID.
        /// </summary>
        public EditDemographicItem()
            : base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Used when the item belongs to a company other than the logged-in one; a zero companyID
        /// makes the demographic lookups fall back to NORDABEXInit.CompanyID.
        /// </summary>
        public EditDemographicItem(int companyID)
            : base()
        {
            InitializeComponent();
            this.companyID = companyID;
        }

        #endregion

        #region Disposal

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// The value box rejects negatives and allows precision 15, scale 5. Changing the type
        /// combo's selection runs the filtering handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpDemographic = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.ltgDemographicValue = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDecTxtGrp();
            this.ltgDemographicItem = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.lcgDemographicID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.lcgDemographicTypeID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.btnAddDemographic = new NORDABEX.UMS.FWK.UI.Button.ImageButton();
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.grpDemographic.SuspendLayout();
            this.SuspendLayout();
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.CancelBtnVisible = true;
            this.ocgOKCancel.Location = new System.Drawing.Point(137, 251);
            this.ocgOKCancel.TabIndex = 60;
            // 
            // grpDemographic
            // 
            this.grpDemographic.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpDemographic.Controls.Add(this.ltgDemographicValue);
            this.grpDemographic.Controls.Add(this.ltgDemographicItem);
            this.grpDemographic.Controls.Add(this.lcgDemographicID);
            this.grpDemographic.Controls.Add(this.lcgDemographicTypeID);
            this.grpDemographic.Controls.Add(this.btnAddDemographic);
            this.grpDemographic.Location = new System.Drawing.Point(10, 20);
            this.grpDemographic.Name = "grpDemographic";
            this.grpDemographic.Size = new System.Drawing.Size(270, 206);
            this.grpDemographic.TabIndex = 10;
            this.grpDemographic.TabStop = false;
            this.grpDemographic.Text = "Demographic Item";
            // 
            // ltgDemographicValue
            // 
            this.ltgDemographicValue.AllowNegative = false;
            this.ltgDemographicValue.compareValidation = false;
            this.ltgDemographicValue.ControlToCompare = null;
            this.ltgDemographicValue.IsMandatory = true;
            this.ltgDemographicValue.IsRequired = false;
            this.ltgDemographicValue.LabelTabIndex = 0;
            this.ltgDemographicValue.LabelText = "Value:";
            this.ltgDemographicValue.Location = new System.Drawing.Point(10, 160);
            this.ltgDemographicValue.MinimumValue = new decimal(new int[] {
            0,
            0,
            0,
            65536});
            this.ltgDemographicValue.Name = "ltgDemographicValue";
            this.ltgDemographicValue.Precision = ((byte)(15));
            this.ltgDemographicValue.Scale = ((byte)(5));
            this.ltgDemographicValue.Size = new System.Drawing.Size(250, 36);
            this.ltgDemographicValue.TabIndex = 50;
            this.ltgDemographicValue.TextBoxCausesValidation = true;
            this.ltgDemographicValue.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgDemographicValue.TextBoxEnabled = true;
            this.ltgDemographicValue.TextBoxMaxLength = 32767;
            this.ltgDemographicValue.TextBoxMultiline = false;
            this.ltgDemographicValue.TextBoxPasswordChar = '\0';
            this.ltgDemographicValue.TextBoxReadOnly = false;
            this.ltgDemographicValue.TextBoxTabIndex = 2;
            this.ltgDemographicValue.TextBoxText = "";
            this.ltgDemographicValue.TextBoxWidth = 250;
            this.ltgDemographicValue.ValueToCompare = null;
            // 
            // ltgDemographicItem
            // 
            this.ltgDemographicItem.IsMandatory = true;
            this.ltgDemographicItem.LabelText = "Demographic item:";
            this.ltgDemographicItem.Location = new System.Drawing.Point(10, 114);
            this.ltgDemographicItem.Name = "ltgDemographicItem";
            this.ltgDemographicItem.Size = new System.Drawing.Size(250, 36);
            this.ltgDemographicItem.TabIndex = 40;
            this.ltgDemographicItem.TextBoxMaxLength = 50;
            // 
            // lcgDemographicID
            // 
            this.lcgDemographicID.AddBlankRow = false;
            this.lcgDemographicID.ComboBoxCausesValidation = true;
            this.lcgDemographicID.ComboBoxDataSource = null;
            this.lcgDemographicID.ComboBoxDescriptionMember = "";
            this.lcgDemographicID.ComboBoxDisplayMember = "";
            this.lcgDemographicID.ComboBoxEnabled = true;
            this.lcgDemographicID.ComboBoxItemHeight = 13;
            this.lcgDemographicID.ComboBoxMaxDropDownItems = 8;
            this.lcgDemographicID.ComboBoxMaxLength = 0;
            this.lcgDemographicID.ComboBoxSelectedIndex = -1;
            this.lcgDemographicID.ComboBoxSelectedItem = null;
            this.lcgDemographicID.ComboBoxSelectedText = "";
            this.lcgDemographicID.ComboBoxSelectedValue = null;
            this.lcgDemographicID.ComboBoxShowDescription = false;
            this.lcgDemographicID.ComboBoxSorted = false;
            this.lcgDemographicID.ComboBoxTabIndex = 2;
            this.lcgDemographicID.ComboBoxText = "";
            this.lcgDemographicID.ComboBoxValueMember = "";
            this.lcgDemographicID.ComboBoxWidth = 220;
            this.lcgDemographicID.IsMandatory = true;
            this.lcgDemographicID.IsRequired = false;
            this.lcgDemographicID.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
            this.lcgDemographicID.LabelTabIndex = 0;
            this.lcgDemographicID.LabelText = "Demographic category:";
            this.lcgDemographicID.LabelWidth = 117;
            this.lcgDemographicID.Location = new System.Drawing.Point(10, 67);
            this.lcgDemographicID.Name = "lcgDemographicID";
            this.lcgDemographicID.SelectedValue = null;
            this.lcgDemographicID.Size = new System.Drawing.Size(220, 37);
            this.lcgDemographicID.TabIndex = 30;
            this.lcgDemographicID.ViewEnabled = false;
            // 
            // lcgDemographicTypeID
            // 
            this.lcgDemographicTypeID.AddBlankRow = false;
            this.lcgDemographicTypeID.ComboBoxCausesValidation = true;
            this.lcgDemographicTypeID.ComboBoxDataSource = null;
            this.lcgDemographicTypeID.ComboBoxDescriptionMember = "";
            this.lcgDemographicTypeID.ComboBoxDisplayMember = "";
            this.lcgDemographicTypeID.ComboBoxEnabled = true;
            this.lcgDemographicTypeID.ComboBoxItemHeight = 13;
            this.lcgDemographicTypeID.ComboBoxMaxDropDownItems = 8;
            this.lcgDemographicTypeID.ComboBoxMaxLength = 0;
            this.lcgDemographicTypeID.ComboBoxSelectedIndex = -1;
            this.lcgDemographicTypeID.ComboBoxSelectedItem = null;
            this.lcgDemographicTypeID.ComboBoxSelectedText = "";
            this.lcgDemographicTypeID.ComboBoxSelectedValue = null;
            this.lcgDemographicTypeID.ComboBoxShowDescription = false;
            this.lcgDemographicTypeID.ComboBoxSorted = false;
            this.lcgDemographicTypeID.ComboBoxTabIndex = 2;
            this.lcgDemographicTypeID.ComboBoxText = "";
            this.lcgDemographicTypeID.ComboBoxValueMember = "";
            this.lcgDemographicTypeID.ComboBoxWidth = 250;
            this.lcgDemographicTypeID.IsMandatory = true;
            this.lcgDemographicTypeID.IsRequired = false;
            this.lcgDemographicTypeID.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
            this.lcgDemographicTypeID.LabelTabIndex = 0;
            this.lcgDemographicTypeID.LabelText = "Demographic Type:";
            this.lcgDemographicTypeID.LabelWidth = 100;
            this.lcgDemographicTypeID.Location = new System.Drawing.Point(10, 20);
            this.lcgDemographicTypeID.Name = "lcgDemographicTypeID";
            this.lcgDemographicTypeID.SelectedValue = null;
            this.lcgDemographicTypeID.Size = new System.Drawing.Size(250, 37);
            this.lcgDemographicTypeID.TabIndex = 20;
            this.lcgDemographicTypeID.ViewEnabled = false;
            this.lcgDemographicTypeID.ComboBoxSelectedIndexChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.ComboBoxSelectedIndexChangedHandler(this.lcgDemographicTypeID_ComboBoxSelectedIndexChanged);
            // 
            // btnAddDemographic
            // 
            this.btnAddDemographic.BackColor = System.Drawing.Color.Transparent;
            this.btnAddDemographic.Image = global::NORDABEX.UMS.Client.Properties.Resources.add_24;
            this.btnAddDemographic.Location = new System.Drawing.Point(235, 80);
            this.btnAddDemographic.Name = "btnAddDemographic";
            this.btnAddDemographic.ParentElement = null;
            this.btnAddDemographic.Size = new System.Drawing.Size(25, 25);
            this.btnAddDemographic.TabIndex = 31;
            this.btnAddDemographic.Tag = "btnAddDemographic";
            this.btnAddDemographic.UseVisualStyleBackColor = false;
            this.btnAddDemographic.FlatAppearance.BorderSize = 0;
            this.btnAddDemographic.Click += new System.EventHandler(this.btnAddDemographic_Click);
            // 
            // EditDemographicItem
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(292, 271);
            this.Controls.Add(this.grpDemographic);
            this.Name = "EditDemographicItem";
            this.Text = "Edit Demographic Item";
            this.Controls.SetChildIndex(this.grpDemographic, 0);
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.grpDemographic.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        #region Controls

        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpDemographic;
        private NordabexBtnGrp.NordabexLblComboGrp lcgDemographicTypeID;
        private NordabexBtnGrp.NordabexLblComboGrp lcgDemographicID;
        private NordabexBtnGrp.NordabexLblStrTxtGrp ltgDemographicItem;
        private NordabexBtnGrp.NordabexLblDecTxtGrp ltgDemographicValue;
        private FWK.UI.Button.ImageButton btnAddDemographic;

        // Required designer variable.
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The single-row table that the controls bind to and Save serializes. It comes from the
        /// first table of the DataSet built by BuildDataSource, or from a DataTable passed in as
        /// DataSource.
        /// </summary>
        private DataTable dtbDemographicItem;
        /// <summary>
        /// The full demographic list. Its DefaultView feeds the category combo and is narrowed by
        /// the type handler's RowFilter. It is null until PreLoadData, so the handler does nothing
        /// before then.
        /// </summary>
        private DataTable dtbDemographic;
        /// <summary>
        /// Zero means the logged-in company.
        /// </summary>
        private int companyID;

        #endregion

        #region Event Handlers

        /// <summary>
        /// This method is called to pre-load the data into the screen.
        /// </summary>
        /// <returns></returns>
        public override bool PreLoadData()
        {
            // Type lookup for the first combo, bound with DemographicType as text and
            // DemographicTypeID as value.
            DataTable dtbDemographicType =
                  RemoteObjects.Invoke<IRUBS, DataTable>(
                      objRubs => objRubs.ListDemographicType()
                  );

            // Bind the lookup data to the combobox controls

            lcgDemographicTypeID.Bind(dtbDemographicType, "DemographicType", "DemographicTypeID");

            // For example, companyID 0 gives ListDemographic(NORDABEXInit.CompanyID), while
            // companyID 7 gives ListDemographic(7).
            dtbDemographic =
                RemoteObjects.Invoke<IRUBSUtils, DataTable>(
                objRubsUtils => objRubsUtils.ListDemographic(this.companyID == 0 ? NORDABEXInit.CompanyID : this.companyID));

            lcgDemographicID.ComboBoxDisplayMember =  "DemographicDesc" ;
            lcgDemographicID.ComboBoxValueMember = "DemographicID";
            // Binding the DefaultView rather than the table lets a later RowFilter change narrow
            // the combo without rebinding its source.
            lcgDemographicID.ComboBoxDataSource = this.dtbDemographic.DefaultView;

            // No row was supplied, so this is a new item and a blank row is built.
            if (this.DataSource == null)
            {
                // build DataSource with one empty row

                this.BuildDataSource();

                // get the Demographic items table reference

                this.dtbDemographicItem = ((DataSet)this.DataSource).Tables[0];

                //...and make sure that all the required columns are present.

                if (!this.dtbDemographicItem.Columns.Contains("DemographicItemID"))
                {
                    // Each column is added only if missing, so columns that BuildDataSource
                    // already created keep their type.
                    this.dtbDemographicItem.Columns.Add(new DataColumn("DemographicItemID", typeof(System.Int32)));
                }
                if (!this.dtbDemographicItem.Columns.Contains("DemographicDesc"))
                {
                    this.dtbDemographicItem.Columns.Add(new DataColumn("DemographicDesc", typeof(System.String)));
                }
                if (!this.dtbDemographicItem.Columns.Contains("DemographicType"))
                {
                    this.dtbDemographicItem.Columns.Add(new DataColumn("DemographicType", typeof(System.String)));
                }
                if (!this.dtbDemographicItem.Columns.Contains("CompanyID"))
                {
                    this.dtbDemographicItem.Columns.Add(new DataColumn("CompanyID", typeof(System.Int32)));
                }
                if (!this.dtbDemographicItem.Columns.Contains("UserAltered"))
                {
                    this.dtbDemographicItem.Columns.Add(new DataColumn("UserAltered", typeof(System.Int32)));
                }
                if (!this.dtbDemographicItem.Columns.Contains("Version_No"))
                {
                    this.dtbDemographicItem.Columns.Add(new DataColumn("Version_No", typeof(System.Byte[])));
                }
                // DemographicItem, DemographicValue, DemographicID, DemographicTypeID and Mode are
                // assigned without a Contains check. BuildDataSource must already provide them, or
                // these assignments throw.
                this.dtbDemographicItem.Rows[0]["DemographicItemID"] = 0;
                this.dtbDemographicItem.Rows[0]["DemographicItem"] = DBNull.Value;
                this.dtbDemographicItem.Rows[0]["DemographicValue"] = 0;
                this.dtbDemographicItem.Rows[0]["DemographicID"] = 0;
                this.dtbDemographicItem.Rows[0]["DemographicDesc"] = DBNull.Value;
                this.dtbDemographicItem.Rows[0]["DemographicTypeID"] = 0;
                this.dtbDemographicItem.Rows[0]["DemographicType"] = DBNull.Value;
                this.dtbDemographicItem.Rows[0]["CompanyID"] = 0;
                this.dtbDemographicItem.Rows[0]["UserAltered"] = 0;
                this.dtbDemographicItem.Rows[0]["Version_No"] = DBNull.Value;
                this.dtbDemographicItem.Rows[0]["Mode"] = 1;
            }

            /*DataBind the screen controls. Bind() method sets the values
             * from the current row of the DataSource to the Controls.*/

            if (this.DataSource is DataTable)
            {
                // A DataTable passed in by the caller is used directly as the bound row.
                this.dtbDemographicItem = ((DataTable)this.DataSource);
            }
            // This must run after dtbDemographicItem is set, because the bindings read from it.
            SetDataBindings();
            // In mode 2 the category, type and add button are locked, so only the item name and
            // value can change.
            if (this.FormMode == 2)
            {
                lcgDemographicID.EnableControl(false);
                lcgDemographicTypeID.EnableControl(false);
                btnAddDemographic.Enabled = false;

            }

            this.DisplayTextUpperCase();

            return base.PreLoadData();
        }

        /// <summary>
        /// Gets all Demographic Types and Demographics then refreshes the type and demographic lists.
        /// </summary>
        private void RefreshDemographicsList()
        {
            // Repeats PreLoadData's lookups so that a demographic created from the add button
            // shows up.
            DataTable dtbDemographicType =
                  RemoteObjects.Invoke<IRUBS, DataTable>(
                      objRubs => objRubs.ListDemographicType()
                  );

            // Bind the lookup data to the combobox controls

            lcgDemographicTypeID.Bind(dtbDemographicType, "DemographicType", "DemographicTypeID");

            // Reassigning the table gives a fresh DefaultView with no RowFilter, so the category
            // list is unfiltered until the type changes again.
            this.dtbDemographic =
                RemoteObjects.Invoke<IRUBSUtils, DataTable>(
                objRubsUtils => objRubsUtils.ListDemographic(this.companyID == 0 ? NORDABEXInit.CompanyID : this.companyID));

            lcgDemographicID.ComboBoxDisplayMember = "DemographicDesc";
            lcgDemographicID.ComboBoxValueMember = "DemographicID";
            lcgDemographicID.ComboBoxDataSource = this.dtbDemographic.DefaultView;

            // Clears both selections so no stale selection points into the reloaded lists.
            lcgDemographicTypeID.ComboBoxSelectedIndex = -1;
            lcgDemographicID.ComboBoxSelectedIndex = -1;
        }

        /// <summary>
        /// This method is called when the Save button is clicked.
        /// It gets the data from the form and calls the
        /// remote method to save the data.
        /// </summary>
        /// <returns></returns>
        protected override bool Save()
        {
            if (this.FormMode == modeADD)
            {
                // The current user id is written into the row before GetXML, so the XML carries it
                // in both modes.
                this.dtbDemographicItem.Rows[0]["UserAltered"] = NORDABEXInit.UserIDNo;
            }

            else
            {
                this.dtbDemographicItem.Rows[0]["UserAltered"] = NORDABEXInit.UserIDNo;
            }

            /*Get the XML of the Demographic Item table in one string object.*/
            string strXml = this.GetXML();

            /*Call the remote CreateDemographicItem() or EditDemographicItem()
             * method passing the Demographic Item XML string to save the
             * data in the database. If there is any exception then it
             * would be displayed in the message box.*/


            try
            { 
                // Add mode creates a new record, and any other mode edits the existing one.
                if (this.FormMode == modeADD)
                {
                        int newID = RemoteObjects.Invoke<IRUBS, int>(
                    objRubs => objRubs.CreateDemographicItem(strXml)
                );
                }
                else
                {
                    RemoteObjects.Invoke<IRUBS>(
                    objRubs => objRubs.EditDemographicItem(strXml)
                );
                }
            }
            catch (FacadeException exp)
            {
                // FacadeException messages are built with the error provider and the form.
                // Returning false keeps base.Save from running.
                MessageBox.Show(this, CustomMessage.Get(exp, eprValidate, this), this.Text,
                MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (Exception exp)
            {
                // Any other failure also shows a message and returns false.
                MessageBox.Show(this, CustomMessage.Get(exp), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // Reached only when the remote call did not throw.
            return base.Save();
        }

        /// <summary>
        /// This method is called when the selected Demographic Type changes.
        /// It filters the Demographic list by the selected type and
        /// re-binds the Demographic combo box.
        /// </summary>
        private void lcgDemographicTypeID_ComboBoxSelectedIndexChanged()
        {
            // The handler can fire during binding before PreLoadData has loaded the list.
            if (this.dtbDemographic == null) return;

            
            // With no selected type the filter becomes DemographicTypeID = 0. Selecting type 3
            // gives DemographicTypeID = 3. The selected value must be a boxed int, or the cast
            // throws.
            int filterTypeID = 0;
            if (lcgDemographicTypeID.ComboBoxSelectedValue != null)
                filterTypeID = (int)lcgDemographicTypeID.ComboBoxSelectedValue;
            dtbDemographic.DefaultView.RowFilter = "DemographicTypeID = " + filterTypeID.ToString();
            // Rebinds the category combo to the item row so its selection follows the row within
            // the newly filtered list.
            DataBindingManager.SetDataBindings(dtbDemographicItem, lcgDemographicID);

            
        }

        private void btnAddDemographic_Click(object sender, EventArgs e)
        {
            // The using block disposes the dialog once OpenDialog returns.
            using (EditDemographic obj = new EditDemographic() { StartPosition = FormStartPosition.CenterParent, FormMode = modeADD })
            {
                OpenDialog(obj);
            }

            // Runs whether or not a demographic was actually saved in the dialog.
            RefreshDemographicsList();
        }

        /// <summary>
        /// Display the Demographic Item Text in Upper Case
        /// </summary>
        private void DisplayTextUpperCase()
        {
            // Uppercase entry applies only when the global setting asks for it.
            if (NORDABEXInit.IsTextUpperCase)
            {
                ltgDemographicItem.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
            }
        }

        #endregion
    }
}
