/*
 * Lists the company's multiple fixed items in a read-only grid and lets the user add, edit or
 * delete them through the grid's button group. PreLoadData sets up the column style, and
 * PopulateGrid then fetches the list from the remote ICodeLibrary service. PopulateGrid adds a
 * UserAltered column holding the current user ID and binds the table's default view. Add and edit
 * run an EditMultiFixedItem dialog through the base form's helpers, and delete sends the grid's
 * delete XML to the service. Each of these paths ends by reloading the grid, and each catches its
 * errors and shows them in a message box.
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Interfaces;

namespace NORDABEX.UMS.Client.Forms.CodeLibrary
{
	/// <summary>
    /// Summary description for SetupMultipleFixedItems.
	/// </summary>
    public class SetupMultipleFixedItems : NordabexBaseSetupForm
    {
        #region variables

        private System.ComponentModel.Container components = null;
        private NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridTbg grdSetupMFItem;
        /// <summary>
        /// Holds the list from the last successful PopulateGrid call; each reload replaces it with
        /// a new table from the service.
        /// </summary>
        private DataTable dtbMFItem = new DataTable();
        private DataTable dtbService = new DataTable();

        #endregion

        #region Inherit Members

        public SetupMultipleFixedItems()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.grdSetupMFItem = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridTbg();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(365, 264);
            this.btnClose.Name = "btnClose";
            this.btnClose.TabIndex = 20;
            //
            // grdSetupMFItem
            //
            this.grdSetupMFItem.AddBtnTag = "NordabexAddBtn";
            this.grdSetupMFItem.AddBtnText = "Add...";
            this.grdSetupMFItem.DataMember = "";
            this.grdSetupMFItem.DataSource = null;
            this.grdSetupMFItem.DeleteBtnTag = "NordabexDeleteBtn";
            this.grdSetupMFItem.DeleteBtnText = "Delete";
            this.grdSetupMFItem.DeleteTitleID = 37;
            this.grdSetupMFItem.DialogButtons = System.Windows.Forms.MessageBoxButtons.YesNo;
            this.grdSetupMFItem.DialogDefaultButton = System.Windows.Forms.MessageBoxDefaultButton.Button1;
            this.grdSetupMFItem.DialogIcon = System.Windows.Forms.MessageBoxIcon.Question;
            this.grdSetupMFItem.EditBtnTag = "NordabexEditBtn";
            this.grdSetupMFItem.EditBtnText = "Edit...";
            this.grdSetupMFItem.EnableAddBtn = true;
            this.grdSetupMFItem.EnableDeleteBtn = true;
            this.grdSetupMFItem.EnableEditBtn = true;
            this.grdSetupMFItem.FlatMode = false;
            this.grdSetupMFItem.FormId = 0;
            this.grdSetupMFItem.GridSize = new System.Drawing.Size(430, 239);
            this.grdSetupMFItem.HeaderTextID = 0;
            this.grdSetupMFItem.Location = new System.Drawing.Point(10, 10);
            this.grdSetupMFItem.MessageID = 132;
            this.grdSetupMFItem.Name = "grdSetupMFItem";
            this.grdSetupMFItem.Position = -1;
            this.grdSetupMFItem.PrimaryKey = "MFItemID";
            this.grdSetupMFItem.ReadOnly = true;
            this.grdSetupMFItem.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.None;
            this.grdSetupMFItem.Size = new System.Drawing.Size(430, 277);
            this.grdSetupMFItem.TabIndex = 10;
            this.grdSetupMFItem.TableName = "MFItem";
            this.grdSetupMFItem.Tag = "grdSetupMFItem";
            this.grdSetupMFItem.TriBtnLocation = new System.Drawing.Point(115, 254);
            this.grdSetupMFItem.WillNotifyStateChange = false;
            this.grdSetupMFItem.DeleteTitleID = 63;
            this.grdSetupMFItem.EditClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.EditClickedHandler(this.grdSetupMFItem_EditClick);
            this.grdSetupMFItem.AddClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.AddClickedHandler(this.grdSetupMFItem_AddClick);
            this.grdSetupMFItem.DeleteClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.DeleteClickedHandler(this.grdSetupMFItem_DeleteClick);
            // 
            // SetupMultipleFixedItems
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(450, 294);
            this.Controls.Add(this.grdSetupMFItem);
            this.Name = "SetupMultipleFixedItems";
            this.Text = "Setup Multiple Fixed Item";
            this.Controls.SetChildIndex(this.grdSetupMFItem, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.ResumeLayout(false);

        }
  
        #endregion

        #region UI Events

        private void grdSetupMFItem_AddClick()
        {
            try
            {
                using (EditMultiFixedItem editMFItemForm = new EditMultiFixedItem())
                {
                    editMFItemForm.StartPosition = FormStartPosition.CenterParent;
                    // The dialog is disposed when the using block ends, and the grid is reloaded
                    // after OpenAddDialog returns, whatever the user chose.
                    OpenAddDialog(editMFItemForm, this.grdSetupMFItem);

                    PopulateGrid();
                }
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void grdSetupMFItem_EditClick()
        {
            try
            {
                using (EditMultiFixedItem editMFItemForm = new EditMultiFixedItem())
                {
                    editMFItemForm.StartPosition = FormStartPosition.CenterParent;
                    // Same flow as the add handler, but through OpenEditDialog.
                    OpenEditDialog(editMFItemForm, this.grdSetupMFItem);

                    PopulateGrid();
                }
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void grdSetupMFItem_DeleteClick()
        {
            try
            {
                // The grid builds the XML for the rows to delete, and DeleteMultipleFixedItem
                // receives that string unchanged. The grid is reloaded only if the call does not
                // throw.
                string MFItemXML = grdSetupMFItem.GetDeleteXML();
                RemoteObjects.Invoke<ICodeLibrary>(objMFItem =>
                {
                    objMFItem.DeleteMultipleFixedItem(MFItemXML);
                });

                PopulateGrid();
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                // Failures other than FacadeException are formatted with the ErrorDBRefIntegrity
                // error type, unlike the add and edit handlers.
                string strmessage = CustomMessage.Get(ex, Enumerations.ErrorType.ErrorDBRefIntegrity);
                MessageBox.Show(this, strmessage, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region Override Members
        /// <summary>
        /// ApplyGridStyle adds a table style on each call and is called only here. PopulateGrid
        /// then names the fetched table "MFItems" to match that style. PopulateGrid swallows its
        /// own errors, so a false return comes from the style step.
        /// </summary>
        public override bool PreLoadData()
        {
            try
            {
                ApplyGridStyle();

                PopulateGrid();

                return true;
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text ,MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this.Owner, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        #endregion Override Meberms

        #region UI Methods

        /// <summary>
        /// Reloads the list for the current company and binds its DefaultView. Errors are shown and
        /// not rethrown, so callers continue after a failed load.
        /// </summary>
        private void PopulateGrid()
        {
            int intcompanyID = NORDABEXInit.CompanyID ;

            try
            {
                grdSetupMFItem.Refresh();

                dtbMFItem = RemoteObjects.Invoke<ICodeLibrary,DataTable>(objCodeLibrary =>
                {
                    return objCodeLibrary.ListMultipleFixedItems(intcompanyID);
                });

                // If the service returns null, this line throws. The general catch below shows the
                // error, and the grid keeps its previous data source.
                dtbMFItem.TableName = "MFItems";

                // Add Column UserAltered and set its Default value to the Current User in use
                if (!dtbMFItem.Columns.Contains("UserAltered"))
                {
                    // The column is added only when the service's table lacks it. Its DefaultValue
                    // is NORDABEXInit.UserIDNo, so each row gets the current user's ID in that
                    // column.
                    DataColumn dtcUserAltered = new DataColumn();
                    dtcUserAltered.ColumnName = "UserAltered";
                    dtcUserAltered.DefaultValue = NORDABEXInit.UserIDNo;
                    dtbMFItem.Columns.Add(dtcUserAltered);
                    // AcceptChanges commits the table, so every row is in the Unchanged state
                    // after the column is added.
                    dtbMFItem.AcceptChanges();
                }

                grdSetupMFItem.DataSource = dtbMFItem.DefaultView;

                grdSetupMFItem.Refresh();
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Builds six read-only columns mapped to the MFItems table. MFItemID, ServiceID and
        /// UserAltered have width 0, so they are carried in the style but not visible. The visible
        /// widths 120 + 200 + 101 add up to 421 pixels inside the 430-pixel grid.
        /// </summary>
        private void ApplyGridStyle()
        {
            DataGridTableStyle tableStyle = new DataGridTableStyle();
            tableStyle.MappingName = "MFItems";
            tableStyle.RowHeadersVisible = false;

            DataGridColumnStyle MFItemID = new DataGridIntegerColumn();
            MFItemID.MappingName = "MFItemID";
            MFItemID.NullText = "";
            MFItemID.Width = 0;
            tableStyle.GridColumnStyles.Add(MFItemID);

            DataGridColumnStyle MFItemCode = new DataGridStringColumn();
            MFItemCode.MappingName = "MFItemCode";
            MFItemCode.HeaderText = "";
            MFItemCode.NullText = "";
            MFItemCode.Width = 120;
            MFItemCode.ReadOnly = true;
            tableStyle.GridColumnStyles.Add(MFItemCode);

            DataGridColumnStyle MFItem = new DataGridStringColumn();
            MFItem.MappingName = "MFItem";
            MFItem.HeaderText = "";
            MFItem.NullText = "";
            MFItem.Width = 200;
            MFItem.ReadOnly = true;
            tableStyle.GridColumnStyles.Add(MFItem);

            DataGridColumnStyle ServiceID = new DataGridIntegerColumn();
            ServiceID.MappingName = "ServiceID";
            ServiceID.NullText = "";
            ServiceID.Width = 0;
            ServiceID.ReadOnly = true;
            tableStyle.GridColumnStyles.Add(ServiceID);

            DataGridColumnStyle Service = new DataGridStringColumn();
            Service.MappingName = "Service";
            Service.HeaderText = "";
            Service.NullText = "";
            Service.Width = 101;
            Service.ReadOnly = true;
            tableStyle.GridColumnStyles.Add(Service);

            DataGridColumnStyle UserAltered = new DataGridIntegerColumn();
            UserAltered.MappingName = "UserAltered";
            UserAltered.NullText = "";
            UserAltered.Width = 0;
            UserAltered.ReadOnly = true;
            tableStyle.GridColumnStyles.Add(UserAltered);

            this.grdSetupMFItem.TableStyles.Add(tableStyle);
        }

        #endregion

        /// <summary>
        /// Reloads only when the refresh request comes from this form's grid.
        /// </summary>
        protected override void OnRefreshControl(object sender)
        {
            if (sender == grdSetupMFItem)
                PopulateGrid();
        }
                         
    }
}
