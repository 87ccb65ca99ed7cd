/*
 * Lists work order categories in a read-only grid and lets the user add, edit or delete them.
 * PreLoadData attaches the column styles and then loads the table from the ICodeLibrary remote
 * service. Each add, edit or delete action, and each refresh notification for this grid, reloads
 * the whole table afterwards. Add and edit open an EditWorkOrderCategory dialog through the base
 * form, while delete sends the grid's delete XML straight to the service; errors are shown in
 * message boxes instead of being rethrown.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using NORDABEX.UMS.ExceptionManager;

using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Interfaces;

namespace NORDABEX.UMS.Client.Forms.CodeLibrary
{
    /// <summary>
    /// Summary description for SetupWorkOrderCategory.
    /// </summary>
    ///
    public class SetupWorkOrderCategory : NordabexBaseSetupForm
    {
        /// <summary>
        /// Read-only grid with cell selection whose add, edit and delete buttons raise the three
        /// handlers below; rows are keyed by WorkOrderTypeID, which the column styles keep hidden.
        /// </summary>
        private NordabexDataGridTbg grdWorkOrderCategory;
        private System.ComponentModel.Container components;
        /// <summary>
        /// Table from the latest PopulateGrid call; each reload replaces it, and the grid binds to
        /// its DefaultView.
        /// </summary>
        private System.Data.DataTable dtbtempGridDetails;

        #region Constructor and dispose
        public SetupWorkOrderCategory()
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
            if (disposing)
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        #endregion
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.grdWorkOrderCategory = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridTbg();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(269, 260);
            this.btnClose.Name = "btnClose";
            this.btnClose.TabIndex = 20;
            // 
            // grdWorkOrderCategory
            // 
            this.grdWorkOrderCategory.AddBtnTag = "NordabexAddBtn";
            this.grdWorkOrderCategory.AddBtnText = "Add...";
            this.grdWorkOrderCategory.DataMember = "";
            this.grdWorkOrderCategory.DataSource = null;
            this.grdWorkOrderCategory.DeleteBtnTag = "NordabexDeleteBtn";
            this.grdWorkOrderCategory.DeleteBtnText = "Delete";
            this.grdWorkOrderCategory.DeleteTitleID = 41;
            this.grdWorkOrderCategory.DialogButtons = System.Windows.Forms.MessageBoxButtons.YesNo;
            this.grdWorkOrderCategory.DialogDefaultButton = System.Windows.Forms.MessageBoxDefaultButton.Button1;
            this.grdWorkOrderCategory.DialogIcon = System.Windows.Forms.MessageBoxIcon.Question;
            this.grdWorkOrderCategory.EditBtnTag = "NordabexEditBtn";
            this.grdWorkOrderCategory.EditBtnText = "Edit...";
            this.grdWorkOrderCategory.EnableAddBtn = true;
            this.grdWorkOrderCategory.EnableDeleteBtn = true;
            this.grdWorkOrderCategory.EnableEditBtn = true;
            this.grdWorkOrderCategory.FlatMode = false;
            this.grdWorkOrderCategory.FormId = 0;
            this.grdWorkOrderCategory.GridSize = new System.Drawing.Size(425, 240);
            this.grdWorkOrderCategory.HeaderTextID = 0;
            this.grdWorkOrderCategory.Location = new System.Drawing.Point(10, 10);
            this.grdWorkOrderCategory.MessageID = 132;
            this.grdWorkOrderCategory.Name = "grdWorkOrderCategory";
            this.grdWorkOrderCategory.Position = -1;
            this.grdWorkOrderCategory.PrimaryKey = "WorkOrderTypeID";
            this.grdWorkOrderCategory.ReadOnly = true;
            this.grdWorkOrderCategory.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.Cell;
            this.grdWorkOrderCategory.Size = new System.Drawing.Size(334, 278);
            this.grdWorkOrderCategory.TabIndex = 10;
            this.grdWorkOrderCategory.TableName = "WorkOrderType";
            this.grdWorkOrderCategory.TriBtnLocation = new System.Drawing.Point(20, 250);
            this.grdWorkOrderCategory.WillNotifyStateChange = false;
            this.grdWorkOrderCategory.EditClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.EditClickedHandler(this.grdWorkOrderCategory_EditClick);
            this.grdWorkOrderCategory.AddClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.AddClickedHandler(this.grdWorkOrderCategory_AddClick);
            this.grdWorkOrderCategory.DeleteClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.DeleteClickedHandler(this.grdWorkOrderCategory_DeleteClick);
            // 
            // SetupWorkOrderCategory
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(354, 293);
            this.Controls.Add(this.grdWorkOrderCategory);
            this.Name = "SetupWorkOrderCategory";
            this.Text = "Setup Work Order Category";
            this.Controls.SetChildIndex(this.grdWorkOrderCategory, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.ResumeLayout(false);

        }

        #endregion
        #region "Form Events"
        /// <summary>
        /// Single Method used to Add WorkOrderCategory
        /// </summary>
        private void  grdWorkOrderCategory_AddClick()
        {
            try
            {
                // The using block disposes the dialog once it closes, and also when an exception
                // is shown.
                using(EditWorkOrderCategory frmAdd = new EditWorkOrderCategory())
                {
                    frmAdd.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
                    // Opens the dialog through the base form, passing the grid; the reload below
                    // runs whatever the dialog returns, so the list is fetched again from the
                    // service.
                    base.OpenAddDialog(frmAdd,grdWorkOrderCategory);
                    PopulateGrid();
                }
			}
			catch (FacadeException UMSEx)
			{
				// Service-side errors carry their own text and are shown as they are; any other
				// exception is shown through CustomMessage with the CatchAll error type.
				MessageBox.Show(this, UMSEx.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch(Exception ex)
			{
				MessageBox.Show( this, CustomMessage.Get(ex, ErrorType.CatchAll), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			
        }

        /// <summary>
        /// Single Method used to edit WorkOrderCategory
        /// </summary>
       private void  grdWorkOrderCategory_EditClick()
        {
            // Edit form
            try
            {
                using(EditWorkOrderCategory frmEdit = new EditWorkOrderCategory())
                {
                    frmEdit.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
                    // Same flow as adding, but through OpenEditDialog; the grid is reloaded after
                    // the dialog closes.
                    base.OpenEditDialog(frmEdit,grdWorkOrderCategory);
                    PopulateGrid();
                }

			}
			catch (FacadeException UMSEx)
			{
				MessageBox.Show(this, UMSEx.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch(Exception ex)
			{
				
					MessageBox.Show( this, CustomMessage.Get(ex, ErrorType.CatchAll), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
        }

        /// <summary>
        /// Single Method used to Delete WorkOrderCategory
        /// </summary>
        private void grdWorkOrderCategory_DeleteClick()
        {
            try
            {
                // The XML describing the rows to delete is read from the grid before the remote
                // call, so the delegate only captures the string.
                string WorkOrderTypeXML = this.grdWorkOrderCategory.GetDeleteXML();
                // Deletion runs on the ICodeLibrary service; the grid is then reloaded so the
                // removed rows disappear.
                RemoteObjects.Invoke<ICodeLibrary>(delegate(ICodeLibrary objWorkOrderCategory)
                                                        {
                                                            objWorkOrderCategory.DeleteWorkOrderType(WorkOrderTypeXML);
                                                        }
                                                        );

                PopulateGrid();
            }
			catch (FacadeException UMSEx)
			{
				MessageBox.Show(this, UMSEx.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch(Exception ex)
			{

					// Unlike the other handlers, generic failures here use the Delete error type.
					MessageBox.Show( this, CustomMessage.Get(ex, ErrorType.Delete), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		#endregion
		#region "Methods"
		/// <summary>
		/// This methode preloads the data before it is displayed
		/// </summary>
		public override bool  PreLoadData()
		{
			try
			{
			    // Styles are attached before the first data binding; their MappingName must equal
			    // the table name that PopulateGrid sets, or the grid falls back to its default
			    // columns.
			    this.ApplyGridStyles();
				PopulateGrid();
				// Both calls above catch and display their own errors, so true is returned once
				// they finish.
				return true;
			}
			catch (FacadeException UMSEx)
			{
				MessageBox.Show(this, UMSEx.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			catch(Exception ex)
			{
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.CatchAll), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
		}
		/// <summary>
		/// Adds a Style to the WorkOrderCategory grid control
		/// </summary>
        void ApplyGridStyles()
		{
			try
			{
				// One table style holds four columns in this order: ID, name, UserAltered and
				// IsActive; row headers are hidden.
				DataGridTableStyle objDataGridTableStyle = new DataGridTableStyle();
				objDataGridTableStyle.RowHeadersVisible = false;
				objDataGridTableStyle.MappingName ="WorkOrderTypes";

				DataGridColumnStyle IntColumn = new DataGridIntegerColumn();
                IntColumn.HeaderText = "";
				IntColumn.MappingName = "WorkOrderTypeID";
				IntColumn.NullText ="";
				// Width 0 keeps the key column in the bound data but invisible.
				IntColumn.Width = 0;
				objDataGridTableStyle.GridColumnStyles.Add(IntColumn);

				DataGridColumnStyle StrColumn = new DataGridStringColumn();
                StrColumn.HeaderText = "";
				StrColumn.MappingName = "WorkOrderType";
				StrColumn.NullText ="";
				// The visible columns are 243 plus 90 pixels, 333 in all, which fits the
				// 334-pixel-wide grid control.
				StrColumn.Width = 243;
				objDataGridTableStyle.GridColumnStyles.Add(StrColumn);

				DataGridColumnStyle UserAltered = new DataGridIntegerColumn();
				UserAltered.HeaderText = "";
				UserAltered.MappingName = "UserAltered";
				UserAltered.NullText = "";
				UserAltered.Width = 0;
				objDataGridTableStyle.GridColumnStyles.Add(UserAltered);

				// IsActive is drawn as a check box; because the grid is read-only, it is for
				// display only.
				DataGridColumnStyle ChkBoxColumn = new DataGridCheckBoxColumn();
                ChkBoxColumn.HeaderText = "";
				ChkBoxColumn.MappingName = "IsActive";
				ChkBoxColumn.Width = 90;
				objDataGridTableStyle.GridColumnStyles.Add(ChkBoxColumn);
				grdWorkOrderCategory.TableStyles.Add(objDataGridTableStyle);
			}
			catch (FacadeException UMSEx)
			{
				MessageBox.Show(this, UMSEx.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				
			}
			catch(Exception ex)
			{
					MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Apply), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}		
	}

		/// <summary>
		/// Populates the WorkOrderCategory Grid
		/// </summary>
		private void PopulateGrid()
		{
			try
			{

				// Fetches the full category list from ICodeLibrary on each call; nothing is cached
				// between calls.
				dtbtempGridDetails = RemoteObjects.Invoke<ICodeLibrary, DataTable>(delegate(ICodeLibrary objWorkOrderCategory)
																					{
																						return  objWorkOrderCategory.ListWorkOrderType();
																					}
																					);
                // Renamed so that the table style built in ApplyGridStyles, mapped to
                // WorkOrderTypes, applies to this table.
                dtbtempGridDetails.TableName = "WorkOrderTypes";

                // When the service table has no UserAltered column, one is added whose default is
                // the current user's ID number, so every row has a value for the hidden column.
                if (!dtbtempGridDetails.Columns.Contains("UserAltered"))
                {
                    DataColumn dtcls = new DataColumn();
                    dtcls.ColumnName = "UserAltered";
                    dtcls.DefaultValue = NORDABEXInit.UserIDNo;
                    dtbtempGridDetails.Columns.Add(dtcls);
                    dtbtempGridDetails.AcceptChanges();
                }

				// Binding to DefaultView replaces any earlier binding with the freshly fetched
				// data.
				grdWorkOrderCategory.DataSource = dtbtempGridDetails.DefaultView;
				grdWorkOrderCategory.Refresh();
			}
			catch (FacadeException UMSEx)
			{
				MessageBox.Show(this, UMSEx.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				
			}
			catch(Exception ex)
			{
				MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.CatchAll), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}		
		}
        #endregion
        #region Invokes / Notifications
        /// <summary>
        /// Refresh the grid on notification.
        /// </summary>
        protected override void OnRefreshControl(object sender)
        {
            // Only refresh notifications raised by this grid reload it; notifications from other
            // senders are ignored.
            if (sender == (object)this.grdWorkOrderCategory)
            {
                PopulateGrid();
            }
        }
        #endregion
    }
}
