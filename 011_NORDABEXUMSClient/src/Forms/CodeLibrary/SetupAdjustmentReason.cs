/*
 * Shows the current company's adjustment reasons in a read-only grid and lets the user add, edit
 * or delete them. PreLoadData runs before the window is shown and fills the grid through
 * PopulateGrid. PopulateGrid fetches a fresh table from the code library service and applies the
 * column style once. The add, edit and delete handlers each finish their dialog or remote call and
 * then call PopulateGrid again, so the grid is rebuilt from the service rather than patched
 * locally. A refresh broadcast naming this grid triggers the same reload.
 */
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Interfaces;
using System;
using System.Data;
using System.Windows.Forms;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NordabexBtnGrp = NORDABEX.UMS.FWK.UI.NordabexBtnGrp;

namespace NORDABEX.UMS.Client.Forms.CodeLibrary
{
    /// <summary>
    /// Summary description for SetupAdjustmentReason.
    /// </summary>
    public class SetupAdjustmentReason : NordabexBaseSetupForm
    {
        #region Declarations
        /// <summary>
        /// Designer container; it is released only when Dispose is called with disposing set to
        /// true.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private NordabexDataGridTbg grdSetupAdjReason;
        /// <summary>
        /// Table currently bound to the grid; PopulateGrid replaces it on each reload, and the add
        /// handler passes it to the dialog helper.
        /// </summary>
        private DataTable dtbAdjustmentReason;
		#endregion


		#region Constructor/Destructor

		/// <summary>
		/// Builds the grid and wires its Add, Edit and Delete button events; no data is loaded
		/// until PreLoadData runs.
		/// </summary>
		public SetupAdjustmentReason()
        {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) 
		{
			// Managed objects are released only on an explicit Dispose, not on the finalizer path.
			if( disposing )
			{
                if(components != null)
                {
                    components.Dispose();
                }
                // The table stays null until PopulateGrid first assigns it, so it is checked
                // before disposing.
                if (dtbAdjustmentReason != null)
                {
                    dtbAdjustmentReason.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

		#region Component Designer generated code



		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.grdSetupAdjReason = new NordabexDataGridTbg();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(327, 260);
            this.btnClose.Name = "btnClose";
            this.btnClose.TabIndex = 10;
            // 
            // grdSetupAdjReason
            // 
            this.grdSetupAdjReason.AddBtnTag = "NordabexAddBtn";
            this.grdSetupAdjReason.AddBtnText = "Add...";
            this.grdSetupAdjReason.DataMember = "";
            this.grdSetupAdjReason.DataSource = null;
            this.grdSetupAdjReason.DeleteBtnTag = "NordabexDeleteBtn";
            this.grdSetupAdjReason.DeleteBtnText = "Delete";
            this.grdSetupAdjReason.DeleteTitleID = 0;
            this.grdSetupAdjReason.DialogButtons = System.Windows.Forms.MessageBoxButtons.YesNo;
            this.grdSetupAdjReason.DialogDefaultButton = System.Windows.Forms.MessageBoxDefaultButton.Button1;
            this.grdSetupAdjReason.DialogIcon = System.Windows.Forms.MessageBoxIcon.Question;
            this.grdSetupAdjReason.EditBtnTag = "NordabexEditBtn";
            this.grdSetupAdjReason.EditBtnText = "Edit...";
            this.grdSetupAdjReason.FlatMode = false;
            this.grdSetupAdjReason.FormId = 0;
            this.grdSetupAdjReason.GridSize = new System.Drawing.Size(390, 240);
            this.grdSetupAdjReason.HeaderTextID = 0;
            this.grdSetupAdjReason.Location = new System.Drawing.Point(10, 10);
            this.grdSetupAdjReason.MessageID = 132;
            this.grdSetupAdjReason.Name = "grdSetupAdjReason";
            this.grdSetupAdjReason.Position = -1;
            this.grdSetupAdjReason.PrimaryKey = "AdjReasonID";
            this.grdSetupAdjReason.ReadOnly = true;
            this.grdSetupAdjReason.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.OnlyClickRow;
            this.grdSetupAdjReason.Size = new System.Drawing.Size(392, 273);
            this.grdSetupAdjReason.TabIndex = 1;
            this.grdSetupAdjReason.TableName = "AdjReason";
            this.grdSetupAdjReason.Tag = "grdSetupAdjReason";
            this.grdSetupAdjReason.DeleteTitleID = 34;
            this.grdSetupAdjReason.TriBtnLocation = new System.Drawing.Point(75, 250);
            this.grdSetupAdjReason.AddClick += new NordabexBtnGrp.AddClickedHandler(this.grdSetupAdjReason_AddClick);
            this.grdSetupAdjReason.DeleteClick += new NordabexBtnGrp.DeleteClickedHandler(this.grdSetupAdjReason_DeleteClick);
            this.grdSetupAdjReason.EditClick += new NordabexBtnGrp.EditClickedHandler(this.grdSetupAdjReason_EditClick);
            // 
            // SetupAdjustmentReason
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = null;
            this.ClientSize = new System.Drawing.Size(412, 294);
            this.Controls.Add(this.grdSetupAdjReason);
            this.Name = "SetupAdjustmentReason";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Setup Adjustment Reason";
            this.Text = "Setup Adjustment Reason";
            this.Controls.SetChildIndex(this.grdSetupAdjReason, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.ResumeLayout(false);

        }
		#endregion

        /// <summary>
        /// Method holds code that should executed prior to the window 
        /// being displayed.
        /// </summary>
        /// <returns></returns>
        public override bool PreLoadData()
        {
            // A service failure arrives as a FacadeException and its message is shown as is, while
            // any other exception is worded through CustomMessage; both paths return false so the
            // caller can tell that loading did not complete.
            try
            {
                PopulateGrid();
                return true;
            }
            catch (FacadeException ex)
            { 
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.AllOtherExceptions), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// This method populates the grid.
        /// </summary>
        private void PopulateGrid()
        {
            // Loads the reasons for NORDABEXInit.CompanyID only, so the grid shows the current
            // company's list. The returned table replaces the previous one on every reload,
            // including after add, edit and delete.
            dtbAdjustmentReason = RemoteObjects.Invoke<ICodeLibrary, DataTable>(objCodeLibrary => objCodeLibrary.ListAdjReason(NORDABEXInit.CompanyID));
            // ApplyGridStyle maps its table style by this name, so the name must be set before the
            // style is built and must stay the same on every reload.
            dtbAdjustmentReason.TableName = "AdjustmentReason";

            // The style is added only while the grid has none, which keeps repeated reloads from
            // stacking duplicate styles.
            if (this.grdSetupAdjReason.TableStyles.Count <= 0 && dtbAdjustmentReason != null)
            {
                ApplyGridStyle();
            }

            if (dtbAdjustmentReason != null)
            {
                // Binding the new table replaces the rows shown, and Refresh repaints the grid.
                this.grdSetupAdjReason.DataSource = dtbAdjustmentReason;
                this.grdSetupAdjReason.Refresh();
            }
            
        }

        private void ApplyGridStyle()
        {
            // DataGrid applies a table style only to a source whose table name equals MappingName,
            // so the name is taken from the table loaded in PopulateGrid.
            DataGridTableStyle dtsReason = new DataGridTableStyle();
            dtsReason.MappingName = dtbAdjustmentReason.TableName;
            dtsReason.RowHeadersVisible = false;

            // A width of 0 keeps the key column bound but hidden; the grid's PrimaryKey setting
            // names this same column.
            DataGridColumnStyle colAdjReasonID = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridIntegerColumn();
            colAdjReasonID.MappingName = "AdjReasonID";
            colAdjReasonID.HeaderText = "";
            colAdjReasonID.NullText = "";
            colAdjReasonID.Width = 0;
            dtsReason.GridColumnStyles.Add(colAdjReasonID);

            DataGridColumnStyle colAdjReasonCode = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridStringColumn();
            colAdjReasonCode.MappingName = "AdjReasonCode";
            colAdjReasonCode.HeaderText = "";
            colAdjReasonCode.NullText = "";
            colAdjReasonCode.Width = 70;
            colAdjReasonCode.ReadOnly = true;
            dtsReason.GridColumnStyles.Add(colAdjReasonCode);

            DataGridColumnStyle colAdjReason = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridStringColumn();
            colAdjReason.MappingName = "AdjReason";
            colAdjReason.HeaderText = "";
            colAdjReason.NullText = "";
            colAdjReason.Width = 266;
            colAdjReason.ReadOnly = true;
            dtsReason.GridColumnStyles.Add(colAdjReason);

            DataGridColumnStyle colIsActive = new DataGridBoolColumn();
            colIsActive.MappingName = "IsActive";
            colIsActive.HeaderText = "";
            colIsActive.NullText = "";
            colIsActive.Width = 50;
            colIsActive.ReadOnly = true;
            dtsReason.GridColumnStyles.Add(colIsActive);

            // DateAltered is bound with width 0, so it stays in the style but is not visible.
            DataGridColumnStyle colDateAltered = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridDateTimeColumn();
            colDateAltered.MappingName = "DateAltered";
            colDateAltered.HeaderText = "";
            colDateAltered.NullText = "";
            colDateAltered.Width = 0;
            colDateAltered.ReadOnly = true;
            dtsReason.GridColumnStyles.Add(colDateAltered);

            this.grdSetupAdjReason.TableStyles.Add(dtsReason);


        }
        
		#region Events

        /// <summary>
        /// Shows the reason dialog through the base OpenAddDialog helper with the current table,
        /// then reloads the grid once the call returns; the using block disposes the dialog
        /// afterwards.
        /// </summary>
        private void grdSetupAdjReason_AddClick()
        {
            try
            {
                using (EditAdjustmentReason edtAdjustmentReason = new EditAdjustmentReason())
                {
                    OpenAddDialog(edtAdjustmentReason, dtbAdjustmentReason);
                    PopulateGrid();
                }
            }
            catch (FacadeException ex)
            { 
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.AllOtherExceptions), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void grdSetupAdjReason_EditClick()
        {
            try
            {
                using (EditAdjustmentReason edtAdjustmentReason = new EditAdjustmentReason())
                {
                    // The dialog gets this form as its parent before OpenEditDialog runs, and the
                    // helper also receives the grid.
                    edtAdjustmentReason.FormParent = this;
                    OpenEditDialog(edtAdjustmentReason, this.grdSetupAdjReason);
                    PopulateGrid();
                }
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.AllOtherExceptions), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void grdSetupAdjReason_DeleteClick()
        {
            try
            {
                // The grid builds the XML for the rows to delete and the service removes them; the
                // grid is reloaded only if that call does not throw.
                RemoteObjects.Invoke<ICodeLibrary>(objCodeLibrary => objCodeLibrary.DeleteAdjustmentReason(this.grdSetupAdjReason.GetDeleteXML()));
                PopulateGrid();
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.AllOtherExceptions), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        protected override void OnRefreshControl(object sender)
        {
            // The base handler runs first, and only a broadcast naming this grid causes a reload.
            base.OnRefreshControl(sender);
            if (sender == this.grdSetupAdjReason)
            {
                PopulateGrid();
            }
        }
		#endregion
	
	}
}
