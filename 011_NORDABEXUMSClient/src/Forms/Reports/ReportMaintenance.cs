/*
 * Lets a user maintain report categories and the reports filed under them, using two linked
 * read-only grids. FormLoad installs column styles keyed by the table names "Category" and
 * "Report", then PopulateGrid fetches both tables through RemoteObjects and binds them, filtering
 * the report view to the selected category. Choosing a category narrows the report view and
 * switches the grid buttons on or off. Add and edit open detail dialogs through the base form,
 * deletes go to ICReports, and each path refetches the tables and asks the MDI parent to reload
 * its menu. The fields dtbCategory and dtbReport are replaced on every fetch.
 */
using System;
using System.Data;
using System.Windows.Forms;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.FWK.UI.Button;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.ExceptionManager;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Interfaces;
using NordabexBtnGrp = NORDABEX.UMS.FWK.UI.NordabexBtnGrp;


namespace NORDABEX.UMS.Client.Forms.Reports
{
	/// <summary>
	/// Builds on NordabexBaseSetupForm, whose FormMode property and OpenAddDialog/OpenEditDialog
	/// helpers drive the detail dialogs opened from the grid buttons.
	/// </summary>
	public class ReportMaintenance : NordabexBaseSetupForm
	{
        private NordabexGroupBox grpCategory;
        private NordabexDataGridTbg grdCategory;
        private NordabexGroupBox grpReports;
        private NordabexDataGridTbg grdReports;
        private System.ComponentModel.IContainer components;
        NordabexButtonBase btnRestrict;
        /// <summary>
        /// Starts as an empty table and is replaced by PopulateGrid on every refresh, so handlers
        /// that run before the first fetch see zero rows rather than null.
        /// </summary>
        private DataTable dtbCategory = new DataTable();
        /// <summary>
        /// Same lifetime as dtbCategory; grdCategory_SelectedRowChanged filters its DefaultView, so
        /// the filter is lost whenever a refresh replaces the table.
        /// </summary>
        private DataTable dtbReport = new DataTable();

		public ReportMaintenance()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// The group boxes are constructed with the components container, so disposing the
		/// container here also releases them.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Lays out the two group boxes, binds each grid's Add/Edit/Delete/selection events to the
		/// handlers below and wires the Restrict button; both grids are read-only with multiple
		/// selection enabled and start with no data source.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
            grpCategory = new NordabexGroupBox(components);
            grdCategory = new NordabexDataGridTbg();
            grpReports = new NordabexGroupBox(components);
            grdReports = new NordabexDataGridTbg();
            btnRestrict = new NordabexButtonBase();
            grpCategory.SuspendLayout();
            grpReports.SuspendLayout();
            SuspendLayout();
            // 
            // btnClose
            // 
            btnClose.BackColor = System.Drawing.Color.Blue;
            btnClose.Location = new System.Drawing.Point(435, 395);
            btnClose.Name = "btnClose";
            btnClose.TabIndex = 40;
            // 
            // grpCategory
            // 
            grpCategory.Controls.Add(grdCategory);
            grpCategory.FlatStyle = FlatStyle.System;
            grpCategory.Location = new System.Drawing.Point(10, 10);
            grpCategory.Name = "grpCategory";
            grpCategory.Size = new System.Drawing.Size(502, 182);
            grpCategory.TabIndex = 1;
            grpCategory.TabStop = false;
            grpCategory.Text = "Category";
            // 
            // grdCategory
            // 
            grdCategory.AddBtnTag = "NordabexAddBtn";
            grdCategory.AddBtnText = "Add...";
            grdCategory.DataMember = "";
            grdCategory.DataSource = null;
            grdCategory.DeleteBtnTag = "NordabexDeleteBtn";
            grdCategory.DeleteBtnText = "Delete";
            grdCategory.DeleteTitleID = 94;
            grdCategory.DialogButtons = MessageBoxButtons.YesNo;
            grdCategory.DialogDefaultButton = MessageBoxDefaultButton.Button1;
            grdCategory.DialogIcon = MessageBoxIcon.Question;
            grdCategory.EditBtnTag = "NordabexEditBtn";
            grdCategory.EditBtnText = "Edit...";
            grdCategory.EnableAddBtn = true;
            grdCategory.EnableDeleteBtn = true;
            grdCategory.EnableEditBtn = true;
            grdCategory.EnableMultipleSelection = true;
            grdCategory.FlatMode = false;
            grdCategory.FormId = 0;
            grdCategory.GridSize = new System.Drawing.Size(477, 120);
            grdCategory.HeaderKey = null;
            grdCategory.HeaderTextID = 0;
            grdCategory.IsColumnResized = false;
            grdCategory.Location = new System.Drawing.Point(10, 20);
            grdCategory.MessageID = 132;
            grdCategory.Name = "grdCategory";
            grdCategory.Position = -1;
            grdCategory.PrimaryKey = "ReportCategoryID";
            grdCategory.ReadOnly = true;
            grdCategory.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.Full;
            grdCategory.Size = new System.Drawing.Size(480, 149);
            grdCategory.TabIndex = 10;
            grdCategory.TableName = "ReportCategory";
            grdCategory.TriBtnLocation = new System.Drawing.Point(240, 125);
            grdCategory.TriButtonAlignment = NORDABEX.UMS.FWK.UI.ButtonAlignment.Center;
            grdCategory.WillNotifyStateChange = false;
            grdCategory.EditClick += new NordabexBtnGrp.EditClickedHandler(this.grdCategory_EditClick);
            grdCategory.AddClick += new NordabexBtnGrp.AddClickedHandler(this.grdCategory_AddClick);
            grdCategory.DeleteClick += new NordabexBtnGrp.DeleteClickedHandler(this.grdCategory_DeleteClick);
            grdCategory.SelectedRowChanged += new SelectedRowChangedHandler(this.grdCategory_SelectedRowChanged);
            // 
            // grpReports
            // 
            grpReports.Controls.Add(btnRestrict);
            grpReports.Controls.Add(grdReports);
            grpReports.FlatStyle = FlatStyle.System;
            grpReports.Location = new System.Drawing.Point(10, 205);
            grpReports.Name = "grpReports";
            grpReports.Size = new System.Drawing.Size(502, 182);
            grpReports.TabIndex = 20;
            grpReports.TabStop = false;
            grpReports.Text = "Reports";
            // 
            // grdReports
            // 
            grdReports.AddBtnTag = "NordabexAddBtn";
            grdReports.AddBtnText = "Add...";
            grdReports.DataMember = "";
            grdReports.DataSource = null;
            grdReports.DeleteBtnTag = "NordabexDeleteBtn";
            grdReports.DeleteBtnText = "Delete";
            grdReports.DeleteTitleID = 93;
            grdReports.DialogButtons = MessageBoxButtons.YesNo;
            grdReports.DialogDefaultButton = MessageBoxDefaultButton.Button1;
            grdReports.DialogIcon = MessageBoxIcon.Question;
            grdReports.EditBtnTag = "NordabexEditBtn";
            grdReports.EditBtnText = "Edit...";
            grdReports.EnableAddBtn = true;
            grdReports.EnableDeleteBtn = true;
            grdReports.EnableEditBtn = true;
            grdReports.EnableMultipleSelection = true;
            grdReports.FlatMode = false;
            grdReports.FormId = 0;
            grdReports.GridSize = new System.Drawing.Size(477, 120);
            grdReports.HeaderKey = null;
            grdReports.HeaderTextID = 0;
            grdReports.IsColumnResized = false;
            grdReports.Location = new System.Drawing.Point(10, 20);
            grdReports.MessageID = 132;
            grdReports.Name = "grdReports";
            grdReports.Position = -1;
            grdReports.PrimaryKey = null;
            grdReports.ReadOnly = true;
            grdReports.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.Full;
            grdReports.Size = new System.Drawing.Size(480, 149);
            grdReports.TabIndex = 30;
            grdReports.TableName = null;
            grdReports.TriBtnLocation = new System.Drawing.Point(240, 125);
            grdReports.TriButtonAlignment = NORDABEX.UMS.FWK.UI.ButtonAlignment.Center;
            grdReports.WillNotifyStateChange = false;
            grdReports.EditClick += new NordabexBtnGrp.EditClickedHandler(this.grdReports_EditClick);
            grdReports.AddClick += new NordabexBtnGrp.AddClickedHandler(this.grdReports_AddClick);
            grdReports.DeleteClick += new NordabexBtnGrp.DeleteClickedHandler(this.grdReports_DeleteClick);
            grdReports.SelectedRowChanged += new SelectedRowChangedHandler(this.grdReports_SelectedRowChanged);
            // 
            // btnRestrict
            // 
            btnRestrict.DialogResult = DialogResult.None;
            btnRestrict.Image = null;
            btnRestrict.Location = new System.Drawing.Point(305, 146);
            btnRestrict.Name = "btnRestrict";
            btnRestrict.SelectNextWhenDisabled = true;
            btnRestrict.Size = new System.Drawing.Size(75, 23);
            btnRestrict.TabIndex = 31;
            btnRestrict.Text = "Restrict";
            btnRestrict.Click += new System.EventHandler(this.btnRestrict_Click);
            // 
            // ReportMaintenance
            // 
            AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            ClientSize = new System.Drawing.Size(522, 425);
            Controls.Add(grpReports);
            Controls.Add(grpCategory);
            Name = "ReportMaintenance";
            Text = "Report Maintenance";
            Controls.SetChildIndex(grpCategory, 0);
            Controls.SetChildIndex(grpReports, 0);
            Controls.SetChildIndex(btnClose, 0);
            grpCategory.ResumeLayout(false);
            grpReports.ResumeLayout(false);
            ResumeLayout(false);

		}
		#endregion

		#region FormLoad
		/// <summary>
		/// Styles must be in place before PopulateGrid binds the tables, and their mapping names
		/// must match the TableName values PopulateGrid assigns, otherwise the DataGrid falls back
		/// to its default columns.
		/// </summary>
		public override void FormLoad()
		{
            ApplyCategoryGridStyle();
            ApplyReportGridStyle();          
            PopulateGrid();
		}
		#endregion

        /// <summary>
        /// Always returns true; this form does no loading at this stage and leaves its data fetch
        /// to FormLoad.
        /// </summary>
        public override bool PreLoadData()
        {
            return true;
        }

        
        
        #region PopulateGrid
        /// <summary>
        /// Refetches both tables from the server on every call, so it also serves as the refresh
        /// after each add, edit and delete. The category table is bound first, so the Position read
        /// below refers to the freshly bound table.
        /// </summary>
        private void PopulateGrid()
        {
            try
            {
                dtbCategory = RemoteObjects.Invoke<IReport, DataTable>(objReport => objReport.GetReportCategory());
                dtbCategory.TableName = "Category";
                grdCategory.DataSource = dtbCategory;
                dtbReport = RemoteObjects.Invoke<IReport, DataTable>(objReport => objReport.GetReportDetail());
                //set filter parameters of report
                if (grdCategory.Position > -1)
                {
                    // Example: a selected category with ID 12 yields the filter "ReportCategoryID
                    // = 12"; with no category selected the report grid shows every report
                    // unfiltered.
                    dtbReport.DefaultView.RowFilter = "ReportCategoryID = " + grdCategory.EditRow().Rows[0]["ReportCategoryID"].ToString();
                }

                // The name must equal the "Report" mapping name from ApplyReportGridStyle for the
                // styled columns to appear.
                dtbReport.TableName = "Report";
                grdReports.DataSource = dtbReport;

            }
            catch (FacadeException fe)
            {
                // FacadeException messages come from the server and are shown as they are; any
                // other exception goes through CustomMessage for a user-facing text. Every handler
                // in this form follows the same pattern.
                MessageBox.Show(this, fe.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            catch (Exception e)
            {
                MessageBox.Show(this, CustomMessage.Get(e, ErrorType.Base), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
        #endregion
        
        #region ApplyCatgeoryGridStyle
        /// <summary>
        /// The ID column has width 0 but stays in the bound row, which is how EditRow can still
        /// return ReportCategoryID to the handlers. The "IsSystem" column read elsewhere is styled
        /// here as a check box.
        /// </summary>
        private void ApplyCategoryGridStyle()
        {
            try
            {
                DataGridTableStyle dGrdTblSty = new DataGridTableStyle();
                dGrdTblSty.MappingName = "Category";
                dGrdTblSty.RowHeadersVisible = false;

                DataGridIntegerColumn objIntCol = new DataGridIntegerColumn();
                objIntCol.MappingName = "ReportCategoryID";
                objIntCol.HeaderText = "ReportCategoryID";
                objIntCol.NullText = "";
                objIntCol.Width = 0;	// 0 = hidden
                dGrdTblSty.GridColumnStyles.Add(objIntCol);
                
                DataGridStringColumn objStrColReportCategory = new DataGridStringColumn();
                objStrColReportCategory.MappingName = "ReportCategory";
                objStrColReportCategory.HeaderText = "Category";
                objStrColReportCategory.NullText = "";
                objStrColReportCategory.Width = 115;
                dGrdTblSty.GridColumnStyles.Add(objStrColReportCategory);

                DataGridStringColumn objStrColReportDescription = new DataGridStringColumn();
                objStrColReportDescription.MappingName = "CategoryDescription";
                objStrColReportDescription.HeaderText = "Description";
                objStrColReportDescription.NullText = "";
                objStrColReportDescription.Width = 240;
                dGrdTblSty.GridColumnStyles.Add(objStrColReportDescription);

                DataGridCheckBoxColumn objCboCol = new DataGridCheckBoxColumn();
                objCboCol.MappingName = "IsPrivate";
                objCboCol.HeaderText = "Private";
                objCboCol.NullText = "";
                objCboCol.Width = 60;
                dGrdTblSty.GridColumnStyles.Add(objCboCol);

                DataGridCheckBoxColumn objSysCol = new DataGridCheckBoxColumn();
                objSysCol.MappingName = "IsSystem";
                objSysCol.HeaderText = "IsSystem";
                objSysCol.NullText = "";
                objSysCol.Width = 60;
                dGrdTblSty.GridColumnStyles.Add(objSysCol);

                // The Count guard keeps a second call from adding a duplicate style with the same
                // mapping name, which the grid's style collection would not accept.
                if (this.grdCategory.TableStyles.Count <= 0)
                {
                    grdCategory.TableStyles.Add(dGrdTblSty);
                }

            }
            catch (FacadeException fe)
            {
                MessageBox.Show(this, fe.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            catch (Exception e)
            {
                MessageBox.Show(this, CustomMessage.Get(e, ErrorType.Base), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
        #endregion

        #region ApplyReportGridStyle
        /// <summary>
        /// Shows only file name, description and the two flags; ReportListID, ReportTypeID and
        /// ReportType are not styled but remain in the rows that the edit, delete and Restrict
        /// handlers read.
        /// </summary>
        private void ApplyReportGridStyle()
        {
            try
            {
                DataGridTableStyle dGrdTblSty = new DataGridTableStyle();
                dGrdTblSty.MappingName = "Report";
                dGrdTblSty.RowHeadersVisible = false;

                DataGridStringColumn objStrColName = new DataGridStringColumn();
                objStrColName.MappingName = "ReportFileName";
                objStrColName.HeaderText = "File Name";
                objStrColName.NullText = "";
                objStrColName.Width = 133;
                dGrdTblSty.GridColumnStyles.Add(objStrColName);

                DataGridStringColumn objStrColReportDescription = new DataGridStringColumn();
                objStrColReportDescription.MappingName = "ReportDescription";
                objStrColReportDescription.HeaderText = "Description";
                objStrColReportDescription.NullText = "";
                objStrColReportDescription.Width = 220;
                dGrdTblSty.GridColumnStyles.Add(objStrColReportDescription);

                DataGridCheckBoxColumn objCboCol = new DataGridCheckBoxColumn();
                objCboCol.MappingName = "IsPrivate";
                objCboCol.HeaderText = "Private";
                objCboCol.NullText = "";
                objCboCol.Width = 60;
                dGrdTblSty.GridColumnStyles.Add(objCboCol);

                DataGridCheckBoxColumn objSysCol = new DataGridCheckBoxColumn();
                objSysCol.MappingName = "IsSystem";
                objSysCol.HeaderText = "System";
                objSysCol.NullText = "";
                objSysCol.Width = 60;
                dGrdTblSty.GridColumnStyles.Add(objSysCol);

                // Same single-install guard as the category grid.
                if (this.grdReports.TableStyles.Count <= 0)
                {
                    grdReports.TableStyles.Add(dGrdTblSty);
                }

            }
            catch (FacadeException fe)
            {
                MessageBox.Show(this, fe.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            catch (Exception e)
            {
                MessageBox.Show(this, CustomMessage.Get(e, ErrorType.Base), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
        #endregion

        #region grdCategory_Events
        /// <summary>
        /// FormMode must be set before OpenAddDialog so the base form opens the dialog in add mode.
        /// After it closes, the grids are refetched and the MDI menu is reloaded, whether or not
        /// anything was saved.
        /// </summary>
        private void grdCategory_AddClick()
        {            
            try
            {
                using (ReportCategoryDetail objReportCategoryDetail = new ReportCategoryDetail())
                {
                    // Open dialog in Add mode
                    FormMode = FormModes.Add;
                    OpenAddDialog(objReportCategoryDetail, dtbCategory);
                    PopulateGrid();
                    ReloadCategory();
                }
                
            }
            catch (FacadeException fe)
            {
                MessageBox.Show(this, fe.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            catch (Exception e)
            {
                MessageBox.Show(this, CustomMessage.Get(e, ErrorType.Base), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        } 

        /// <summary>
        /// Passes the selected category's ID to the dialog. With no category selected,
        /// ReportCategoryID keeps the dialog's default and the dialog still opens in edit mode.
        /// </summary>
        private void grdCategory_EditClick()
        {
            try
            {
                //set custom edit form
                using (ReportCategoryDetail objReportCategoryDetail = new ReportCategoryDetail())
                {
                    FormMode = FormModes.Edit;
                    if (grdCategory.Position > -1)
                    {
                        objReportCategoryDetail.ReportCategoryID = (int)grdCategory.EditRow().Rows[0]["ReportCategoryID"];
                    }
                    OpenEditDialog(objReportCategoryDetail, dtbReport);
                    PopulateGrid();
                    ReloadCategory();
                }
               
            }
            catch (FacadeException fe)
            {
                MessageBox.Show(this, fe.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            catch (Exception e)
            {
                MessageBox.Show(this, CustomMessage.Get(e, ErrorType.Base), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            
        }
        #endregion
        
        #region grdReports_Events
        /// <summary>
        /// Prefills the selected category so the new report is filed under it. The direct casts
        /// throw InvalidCastException if IsSystem or the ID holds DBNull, and the general catch
        /// below reports that.
        /// </summary>
        private void grdReports_AddClick()
        {            
            try
            {
                using (ReportDetail objReport = new ReportDetail())
                {
                    FormMode = FormModes.Add;

                    if (grdCategory.Position > -1)
                    {
                        objReport.ReportCategoryID = (int)grdCategory.EditRow().Rows[0]["ReportCategoryID"];
                        objReport.IsSystemCategory = (bool)grdCategory.EditRow().Rows[0]["IsSystem"];
                    }

                    OpenAddDialog(objReport, dtbReport);

                }
                // Runs after the using block, so the dialog is already disposed when the grids are
                // refetched.
                PopulateGrid();
                ReloadCategory();
                
            }
            catch (FacadeException fe)
            {
                MessageBox.Show(this, fe.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            catch (Exception e)
            {
                MessageBox.Show(this, CustomMessage.Get(e, ErrorType.Base), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        } 

        /// <summary>
        /// Sends the selected report's ID and system flag to the dialog, plus the selected
        /// category's ID and flag. When no report is selected, only FormMode is set before the
        /// dialog opens.
        /// </summary>
        private void grdReports_EditClick()
        {            
            try
            {
                
                using (ReportDetail objReportDetail = new ReportDetail())
                {
                    FormMode = FormModes.Edit;

                    if (grdReports.Position > -1)
                    {
                        // EditRow returns a table whose first row is the grid's current row; the
                        // direct casts need non-null int and bool values.
                        objReportDetail.ReportListID = (int)grdReports.EditRow().Rows[0]["ReportListID"];
                        objReportDetail.IsSystemReport = (bool)grdReports.EditRow().Rows[0]["IsSystem"];

                        if (grdCategory.Position != -1)
                        {
                            // Reads the row at Position through the table's view, which the grid
                            // shows sorted as the user chose; the Convert calls tolerate non-int or
                            // non-bool column types.
                            DataRow rowCategory = ((DataTable)grdCategory.DataSource).DefaultView[grdCategory.Position].Row;
                            objReportDetail.ReportCategoryID = Convert.ToInt32(rowCategory["ReportCategoryID"]);
                            objReportDetail.IsSystemCategory = Convert.ToBoolean(rowCategory["IsSystem"]);
                        }

                    }

                    OpenEditDialog(objReportDetail, dtbReport);

                }
                PopulateGrid();
                ReloadCategory();
                
            }
            catch (FacadeException fe)
            {
                MessageBox.Show(this, fe.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            catch (Exception e)
            {
                MessageBox.Show(this, CustomMessage.Get(e, ErrorType.Base), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            
        }
        #endregion
        
        #region  SelectedRowChanged

        /// <summary>
        /// Runs when the category selection moves. It narrows the report view to that category and
        /// sets the Edit and Delete buttons from the category ID. Nothing happens while the report
        /// table is empty, so the filter and button states from the last selection stay as they
        /// were.
        /// </summary>
        private void grdCategory_SelectedRowChanged()
        {            
            try
            {

                if (dtbReport != null && dtbReport.Rows.Count != 0)
                {
                    
                    if (grdCategory.Position > -1 && grdCategory.EditRow() != null)
                    {
                        int categoryId = (int)grdCategory.EditRow().Rows[0]["ReportCategoryID"];
                        // Built by string concatenation; the ID is an int, so the filter text is
                        // always a plain numeric comparison.
                        dtbReport.DefaultView.RowFilter = "ReportCategoryID = " + categoryId.ToString();

                        //disable buttons if system reports selected
                        if (categoryId <= 7)
                        {
                            grdCategory.EnableEditBtn = false;
                            grdCategory.EditBtnEnable = false;
                            grdCategory.EnableDeleteBtn = false;
                            grdCategory.DeleteBtnEnable = false;
                            grdReports.EnableEditBtn = false;
                            grdReports.EditBtnEnable = false;
                            grdReports.EnableDeleteBtn = false;
                            grdReports.DeleteBtnEnable = false;

                        }
                            //disable buttons if System category is selected
                        else if (categoryId == 8)
                        {
                            grdCategory.EnableEditBtn = false;
                            grdCategory.EditBtnEnable = false;
                            grdCategory.EnableDeleteBtn = false;
                            grdCategory.DeleteBtnEnable = false;
                        }
                        else
                        {
                            grdCategory.EnableDeleteBtn = true;
                            grdCategory.DeleteBtnEnable = true;
                            grdCategory.EnableEditBtn = true;
                            grdCategory.EditBtnEnable = true;
                            grdReports.EnableDeleteBtn = true;
                            grdReports.DeleteBtnEnable = true;
                            grdReports.EnableEditBtn = true;
                            grdReports.EditBtnEnable = true;

                        }
                    }


                }

            }
            catch (FacadeException fe)
            {
                MessageBox.Show(this, fe.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            catch (Exception e)
            {
                MessageBox.Show(this, CustomMessage.Get(e, ErrorType.Base), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        #endregion

        #region  DeleteClick
        /// <summary>
        /// The category ID is read before the Position check, so that check only affects the first
        /// branch. IDs up to 7 get a warning and are not deleted; higher IDs send the grid's delete
        /// XML to the server and refetch. The MDI menu is reloaded in both cases.
        /// </summary>
        private void grdCategory_DeleteClick()
        {            
            try
            {
                int categoryId = (int)grdCategory.EditRow().Rows[0]["ReportCategoryID"];

                if (grdCategory.Position != -1 && categoryId <= 7)
                {
                    MessageBox.Show(grdCategory, Globalization.GetMessage(ClientExceptionName.W_SYSTEMREPORTS), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else if (categoryId > 7)
                {
                	// GetDeleteXML builds the request from the grid's own selection and its
                	// PrimaryKey "ReportCategoryID" set in InitializeComponent.
                	RemoteObjects.Invoke<ICReports>(objReport => objReport.DeleteReportCategory(grdCategory.GetDeleteXML()));
                    PopulateGrid();
                }
                ReloadCategory();
            }
            
            catch (FacadeException fe)
            {
                MessageBox.Show(this, fe.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            catch (Exception e)
            {
                MessageBox.Show(this, CustomMessage.Get(e, ErrorType.Base), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Only the current row's IsSystem flag decides between the warning and the delete call;
        /// grdReports has no PrimaryKey or TableName set, unlike grdCategory.
        /// </summary>
        private void grdReports_DeleteClick()
        {            
            try
            {
                // The cast throws InvalidCastException when IsSystem is DBNull, and the general
                // catch reports that.
                bool System = (bool)grdReports.EditRow().Rows[0]["IsSystem"];

                if (System)
                {
                    MessageBox.Show(grdCategory, Globalization.GetMessage(ClientExceptionName.W_NOSYSTEMDELETE), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                	RemoteObjects.Invoke<ICReports>(objReport => objReport.DeleteReportList(grdReports.GetDeleteXML()));
                    PopulateGrid();
                }

                ReloadCategory();
            }
            catch (FacadeException fe)
            {
                MessageBox.Show(this, fe.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            catch (Exception e)
            {
                MessageBox.Show(this, CustomMessage.Get(e, ErrorType.Base), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
        #endregion

        /// <summary>
        /// Copies five values from the current report row into the restriction dialog and shows it
        /// modally. Nothing is refetched afterward, so any change made there appears only after a
        /// later refresh.
        /// </summary>
        private void btnRestrict_Click(object sender, EventArgs e)
        {
            try
            {
                using (ReportRestriction objRestriction = new ReportRestriction())
                {
                    objRestriction.ReportListID = (int)grdReports.EditRow().Rows[0]["ReportListID"];
                    objRestriction.ReportFileName = grdReports.EditRow().Rows[0]["ReportFileName"].ToString();
                    objRestriction.ReportList = grdReports.EditRow().Rows[0]["ReportDescription"].ToString();
                    objRestriction.ReportType = grdReports.EditRow().Rows[0]["ReportType"].ToString();
                    // ReportTypeID must be a non-null int for the direct cast;
                    // grdReports_SelectedRowChanged converts the same column through a string
                    // instead.
                    objRestriction.ReportTypeID = (int)grdReports.EditRow().Rows[0]["ReportTypeID"];

                    objRestriction.ShowDialog(this);
                }
            }
            catch (FacadeException fe)
            {
                MessageBox.Show(this, fe.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Base), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// This handler has no try/catch, so a DBNull IsSystem or a non-numeric ReportTypeID lets
        /// the exception reach whatever raised the selection event.
        /// </summary>
        private void grdReports_SelectedRowChanged()
        {            
            // With no row selected, no data source or an empty table, only Restrict is turned off;
            // Edit and Delete keep their last state.
            if (grdReports.Position > -1 && grdReports.DataSource != null && ((DataTable)grdReports.DataSource).Rows.Count != 0)
            {
                if (grdReports.EditRow() != null)
                {
                    if ((bool)grdReports.EditRow().Rows[0]["IsSystem"])
                    {
                        btnRestrict.Enabled = false;
                        grdReports.EnableDeleteBtn = false;
                        grdReports.DeleteBtnEnable = false;
                        grdReports.EnableEditBtn = false;
                        grdReports.EditBtnEnable = false;
                    }
                    else
                    {
                        btnRestrict.Enabled = true;
                        grdReports.EnableDeleteBtn = true;
                        grdReports.DeleteBtnEnable = true;
                        grdReports.EnableEditBtn = true;
                        grdReports.EditBtnEnable = true;
                    }

                    // This check runs last, so it alone decides Restrict's final state and
                    // overrides the IsSystem branch. Example: a system report with type 10000 ends
                    // with Restrict on, and a normal report with type 9999 ends with it off. A
                    // DBNull value becomes an empty string here and makes Convert.ToInt32 throw
                    // FormatException.
                    if (Convert.ToInt32(grdReports.EditRow().Rows[0]["ReportTypeID"].ToString()) >= 10000)
                    { btnRestrict.Enabled = true; }
                    else
                    { btnRestrict.Enabled = false; }
                    
                }
            }
            else
            {
                btnRestrict.Enabled = false;
            }
        }

        /// <summary>
        /// Called after every add, edit and delete so the MDI parent rebuilds its menu from the
        /// changed data. It returns silently when AccessManager has no MDI instance.
        /// </summary>
        private void ReloadCategory()
        {
            ICUSIMDI mdi = AccessManager.CUSIMDI;
            if (mdi == null)
                return;
            mdi.ReloadMenu();
        }
    }
}
