/*
 * Lists billing cycles for the current company in a read-only grid and lets the user add, edit or
 * delete them. PreLoadData first builds the grid's table style under the fixed name CycleList.
 * PopulateGrid then fetches the list from the ICodeLibrary remote service and renames the returned
 * table to CycleList so the style matches it. The grid's Add and Edit buttons open an EditCycle
 * dialog, and Delete sends the grid's delete XML to DeleteBillCycle. Each of these paths reloads
 * the list afterwards, as does OnRefreshControl for this grid.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using NORDABEX.UMS.Interfaces;

namespace NORDABEX.UMS.Client.Forms.CodeLibrary
{
    /// <summary>
    /// Summary description for SetupCycle.
    /// </summary>
    public class SetupCycle : NordabexBaseSetupForm
    {
        /// <summary>
        /// NordabexDataGridTbg control for Setup Cycle
        /// </summary>
        private NordabexDataGridTbg grdSetupCycle;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// SetupCycle default constructor
        /// </summary>
        public SetupCycle()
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
            // Only the designer container is released here, because the cycle table is held in a
            // local variable rather than a field.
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
        private void InitializeComponent()
        {
            this.grdSetupCycle = new NordabexDataGridTbg();
            this.SuspendLayout();
            //
            // btnClose
            //
            this.btnClose.Location = new System.Drawing.Point(365, 264);
            this.btnClose.TabIndex = 20;
            //
            // grdSetupCycle
            //
            this.grdSetupCycle.AddBtnTag = "NordabexAddBtn";
            this.grdSetupCycle.AddBtnText = "Add...";
            this.grdSetupCycle.DataMember = "";
            this.grdSetupCycle.DataSource = null;
            this.grdSetupCycle.DeleteBtnTag = "NordabexDeleteBtn";
            this.grdSetupCycle.DeleteBtnText = "Delete";
            this.grdSetupCycle.DeleteTitleID = 32;
            this.grdSetupCycle.DialogButtons = System.Windows.Forms.MessageBoxButtons.YesNo;
            this.grdSetupCycle.DialogDefaultButton = System.Windows.Forms.MessageBoxDefaultButton.Button1;
            this.grdSetupCycle.DialogIcon = System.Windows.Forms.MessageBoxIcon.Question;
            this.grdSetupCycle.EditBtnTag = "NordabexEditBtn";
            this.grdSetupCycle.EditBtnText = "Edit...";
            this.grdSetupCycle.EnableAddBtn = true;
            this.grdSetupCycle.EnableDeleteBtn = true;
            this.grdSetupCycle.EnableEditBtn = true;
            this.grdSetupCycle.FlatMode = false;
            this.grdSetupCycle.FormId = 0;
            this.grdSetupCycle.GridSize = new System.Drawing.Size(430, 239);
            this.grdSetupCycle.HeaderTextID = 0;
            this.grdSetupCycle.Location = new System.Drawing.Point(10, 10);
            this.grdSetupCycle.MessageID = 132;
            this.grdSetupCycle.Name = "grdSetupCycle";
            this.grdSetupCycle.Position = -1;
            this.grdSetupCycle.PrimaryKey = "CycleID";
            this.grdSetupCycle.ReadOnly = true;
            this.grdSetupCycle.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.FullRow;
            this.grdSetupCycle.Size = new System.Drawing.Size(430, 277);
            this.grdSetupCycle.TabIndex = 10;
            this.grdSetupCycle.TableName = "Cycle";
            this.grdSetupCycle.TriBtnLocation = new System.Drawing.Point(115, 254);
            this.grdSetupCycle.WillNotifyStateChange = false;
            this.grdSetupCycle.EditClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.EditClickedHandler(this.grdSetupCycle_EditClick);
            this.grdSetupCycle.AddClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.AddClickedHandler(this.grdSetupCycle_AddClick);
            this.grdSetupCycle.DeleteClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.DeleteClickedHandler(this.grdSetupCycle_DeleteClick);
            //
            // SetupCycle
            //
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(450, 294);
            this.Controls.Add(this.grdSetupCycle);
            this.Name = "SetupCycle";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Tag = "SetupCycle";
            this.Text = "Setup Cycle";
            this.Controls.SetChildIndex(this.grdSetupCycle, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Load the data of the form
        /// </summary>
        /// <returns>a boolean value indicating if the form should continue loading or not</returns>
        public override bool PreLoadData()
        {
            // ApplyGridStyles must run before PopulateGrid so the CycleList style exists when data
            // is bound. PopulateGrid handles its own exceptions, so a failed fetch is reported
            // from there and this method still returns true. False comes only from failures in
            // ApplyGridStyles.
            try
            {
                //set styles and columns
                this.ApplyGridStyles();

                //Populate the grid
                this.PopulateGrid();

                return true;
            }
            catch (FacadeException fcdException)
            {
                MessageBox.Show(this, fcdException.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (Exception exGeneric)
            {

                MessageBox.Show(this, CustomMessage.Get(exGeneric, Utils.Enumerations.ErrorType.Generic), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Called when the add button is clicked.
        /// Adds a cycle to the database
        /// </summary>
        private void grdSetupCycle_AddClick()
        {
            try
            {
                // A new dialog is created for each click, centred over this form, and disposed
                // after the reload.
                using (EditCycle editCycle = new EditCycle())
                {
                    editCycle.StartPosition = FormStartPosition.CenterParent;

                    //Open the add form
                    OpenAddDialog(editCycle, this.grdSetupCycle);

                    //Refresh the grid
                    this.PopulateGrid();
                }
            }
            catch (FacadeException fcdException)
            {
                MessageBox.Show(this, fcdException.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception exGeneric)
            {
                MessageBox.Show(this, CustomMessage.Get(exGeneric, Utils.Enumerations.ErrorType.Generic), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Called when the edit button is clicked.
        /// Edits the currently selected cycle in the database
        /// </summary>
        private void grdSetupCycle_EditClick()
        {
            try
            {
                // The selected cycle reaches the dialog only through the grid handed to
                // OpenEditDialog; nothing is copied into the dialog here.
                using (EditCycle editCycle = new EditCycle())
                {
                    editCycle.StartPosition = FormStartPosition.CenterParent;

                    //Open the edit form
                    OpenEditDialog(editCycle, this.grdSetupCycle);

                    //Refresh the grid
                    this.PopulateGrid();
                }
            }
            catch (FacadeException fcdException)
            {
                MessageBox.Show(this, fcdException.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception exGeneric)
            {
                MessageBox.Show(this, CustomMessage.Get(exGeneric, Utils.Enumerations.ErrorType.Generic), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Called when the delete button is clicked.
        /// Deletes the currently selected cycle from the database
        /// </summary>
        private void grdSetupCycle_DeleteClick()
        {
            // The delete XML is taken from the grid before the remote call, so DeleteBillCycle
            // receives a fixed string. A failure at either step skips the reload. A
            // FacadeException shows its own message, and other errors are mapped with the Delete
            // error type.
            try
            {
                //Get the xml to pass in for the delete
                string cycleXml = this.grdSetupCycle.GetDeleteXML();

                //Delete the entity
                RemoteObjects.Invoke<ICodeLibrary>(objCodeLibrary => objCodeLibrary.DeleteBillCycle(cycleXml));

                //Refresh the grid
                this.PopulateGrid();
            }
            catch (FacadeException fcdException)
            {
                MessageBox.Show(this, fcdException.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception exGeneric)
            {

                MessageBox.Show(this, CustomMessage.Get(exGeneric, Utils.Enumerations.ErrorType.Delete), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Creates and applies the grid styles to the DataGrid
        /// </summary>
        private void ApplyGridStyles()
        {
            // The mapping name must equal the table name that PopulateGrid assigns, or the style
            // would not apply to the bound table.
            DataGridTableStyle tbsStyle = new DataGridTableStyle();
            tbsStyle.RowHeadersVisible = false;
            tbsStyle.MappingName = "CycleList";

            // CycleID and UserAltered are bound with Width 0, so they stay in the data but are
            // hidden. The visible CycleCode, Cycle and BillPeriod widths add up to 80 + 220 + 125
            // = 425 pixels, which fits the 430-pixel grid.
            DataGridIntegerColumn dgcColumn = new DataGridIntegerColumn();
            dgcColumn.HeaderText = "";
            dgcColumn.MappingName = "CycleID";
            dgcColumn.NullText = "";
            dgcColumn.Width = 0;
            tbsStyle.GridColumnStyles.Add(dgcColumn);

            DataGridStringColumn dgcCycleCode = new DataGridStringColumn();
            dgcCycleCode.HeaderText = "";
            dgcCycleCode.MappingName = "CycleCode";
            dgcCycleCode.NullText = "";
            dgcCycleCode.Width = 80;
            tbsStyle.GridColumnStyles.Add(dgcCycleCode);

            DataGridStringColumn dgcCycle = new DataGridStringColumn();
            dgcCycle.HeaderText = "";
            dgcCycle.MappingName = "Cycle";
            dgcCycle.NullText = "";
            dgcCycle.Width = 220;
            tbsStyle.GridColumnStyles.Add(dgcCycle);

            DataGridStringColumn dgcBillPeriod = new DataGridStringColumn();
            dgcBillPeriod.HeaderText = "";
            dgcBillPeriod.MappingName = "BillPeriod";
            dgcBillPeriod.NullText = "";
            dgcBillPeriod.Width = 125;
            tbsStyle.GridColumnStyles.Add(dgcBillPeriod);

            DataGridIntegerColumn dgcUserAltered = new DataGridIntegerColumn();
            dgcUserAltered.HeaderText = "";
            dgcUserAltered.MappingName = "UserAltered";
            dgcUserAltered.NullText = "";
            dgcUserAltered.Width = 0;
            tbsStyle.GridColumnStyles.Add(dgcUserAltered);

            //set the grid style
            if (this.grdSetupCycle.TableStyles.Count <= 0)
                this.grdSetupCycle.TableStyles.Add(tbsStyle);

            // The style is added only on the first call, but the grid's data source is rebuilt
            // from the style on every call.
            this.grdSetupCycle.BuildDataSourceFromGridStyle(tbsStyle);
        }

        /// <summary>
        /// Populates the grid.
        /// </summary>
        private void PopulateGrid()
        {
            DataTable dtbCycleList = null;
            // Errors are shown here and not rethrown, so every caller carries on as if the reload
            // had worked.
            try
            {
                //Get the cycle list
                dtbCycleList = RemoteObjects.Invoke<ICodeLibrary, DataTable>(objCodeLibrary => objCodeLibrary.ListBillCycle(NORDABEXInit.CompanyID, null));

                // When ListBillCycle returns null, nothing is rebound and the grid keeps its
                // current rows.
                if (dtbCycleList != null)
                {
                    // Renaming the table to CycleList links it to the table style built in
                    // ApplyGridStyles.
                    dtbCycleList.TableName = "CycleList";

                    this.grdSetupCycle.DataSource = dtbCycleList;
                }
            }
            catch (FacadeException fcdException)
            {
                MessageBox.Show(this, fcdException.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception exGeneric)
            {
                MessageBox.Show(this, CustomMessage.Get(exGeneric, Utils.Enumerations.ErrorType.Generic), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #region overrides

        /// <summary>
        /// Refreshes the control.
        /// </summary>
        /// <param name="sender">Indicates the control to refresh.</param>
        protected override void OnRefreshControl(object sender)
        {
            // Only refresh requests raised by the cycle grid reload the list.
            if (sender == this.grdSetupCycle)
            {
                this.PopulateGrid();
            }
        }

        #endregion
    }
}
