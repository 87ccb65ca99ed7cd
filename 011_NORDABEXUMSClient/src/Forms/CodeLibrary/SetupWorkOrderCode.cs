/*
 * Lists the current company's work order codes in a read-only grid with add, edit and delete
 * actions. PopulateGrid fetches the table from the ICodeLibrary remote service and attaches column
 * styles on the first non-null load, mapped to whatever table name the service returns. It then
 * rebinds the grid; PreLoadData, each action and each refresh notification for this grid call it.
 * PopulateGrid has no exception handling of its own, so its failures reach the callers' catch
 * blocks, or leave OnRefreshControl uncaught.
 */
using System; 
using System.Drawing; 
using System.ComponentModel; 
using System.Windows.Forms; 
using System.Data; 

using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using NORDABEX.UMS.Client;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Interfaces;

namespace NORDABEX.UMS.Client.Forms.CodeLibrary 
{
	/// <summary>
	/// Summary description for SetupWorkOrderCode.
	/// </summary>
	///
    public class SetupWorkOrderCode : NordabexBaseSetupForm
    {
        #region Windows Form Designer generated code this region must be above constructor
        private System.ComponentModel.IContainer components;
        private NordabexDataGridTbg grdWorkOrderCode;

        /// <summary>
        /// Latest table returned by the service; it is replaced on each reload and disposed with
        /// the form.
        /// </summary>
        private System.Data.DataTable dtbWorkOrderCodeGrid;
        #endregion
        #region "Constructor & Destructor"
		public SetupWorkOrderCode()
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
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
				// The grid's data table is disposed along with the components; it is null if no
				// data was ever loaded.
				if(dtbWorkOrderCodeGrid!=null)
					dtbWorkOrderCodeGrid.Dispose();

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
            this.grdWorkOrderCode = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridTbg();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(391, 264);
            this.btnClose.Name = "btnClose";
            this.btnClose.TabIndex = 20;
            // 
            // grdWorkOrderCode
            // 
            this.grdWorkOrderCode.AddBtnTag = "NordabexAddBtn";
            this.grdWorkOrderCode.AddBtnText = "Add...";
            this.grdWorkOrderCode.DataMember = "";
            this.grdWorkOrderCode.DataSource = null;
            this.grdWorkOrderCode.DeleteBtnTag = "NordabexDeleteBtn";
            this.grdWorkOrderCode.DeleteBtnText = "Delete";
            this.grdWorkOrderCode.DeleteTitleID = 42;
            this.grdWorkOrderCode.DialogButtons = System.Windows.Forms.MessageBoxButtons.YesNo;
            this.grdWorkOrderCode.DialogDefaultButton = System.Windows.Forms.MessageBoxDefaultButton.Button1;
            this.grdWorkOrderCode.DialogIcon = System.Windows.Forms.MessageBoxIcon.Question;
            this.grdWorkOrderCode.EditBtnTag = "NordabexEditBtn";
            this.grdWorkOrderCode.EditBtnText = "Edit...";
            this.grdWorkOrderCode.EnableAddBtn = true;
            this.grdWorkOrderCode.EnableDeleteBtn = true;
            this.grdWorkOrderCode.EnableEditBtn = true;
            this.grdWorkOrderCode.FlatMode = false;
            this.grdWorkOrderCode.FormId = 0;
            this.grdWorkOrderCode.GridSize = new System.Drawing.Size(456, 243);
            this.grdWorkOrderCode.HeaderTextID = 0;
            this.grdWorkOrderCode.Location = new System.Drawing.Point(10, 10);
            this.grdWorkOrderCode.MessageID = 132;
            this.grdWorkOrderCode.Name = "grdWorkOrderCode";
            this.grdWorkOrderCode.Position = -1;
            this.grdWorkOrderCode.PrimaryKey = "WorkOrderCodeID";
            this.grdWorkOrderCode.ReadOnly = true;
            this.grdWorkOrderCode.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.Cell;
            this.grdWorkOrderCode.Size = new System.Drawing.Size(456, 276);
            this.grdWorkOrderCode.TabIndex = 10;
            this.grdWorkOrderCode.TableName = "WorkOrderCode";
            this.grdWorkOrderCode.Tag = "WorkOrderDataGrid";
            this.grdWorkOrderCode.TriBtnLocation = new System.Drawing.Point(140, 254);
            this.grdWorkOrderCode.WillNotifyStateChange = false;
            this.grdWorkOrderCode.EditClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.EditClickedHandler(this.grdWorkOrderCode_EditClick);
            this.grdWorkOrderCode.AddClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.AddClickedHandler(this.grdWorkOrderCode_AddClick);
            this.grdWorkOrderCode.DeleteClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.DeleteClickedHandler(this.grdWorkOrderCode_DeleteClick);
            // 
            // SetupWorkOrderCode
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(476, 294);
            this.Controls.Add(this.grdWorkOrderCode);
            this.Name = "SetupWorkOrderCode";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Tag = "SetupWorkOrderCode";
            this.Text = "Setup Work Order Code";
            this.Controls.SetChildIndex(this.grdWorkOrderCode, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.ResumeLayout(false);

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
                // Column styles are attached inside PopulateGrid, so loading is all that is needed
                // here; an exception from it shows a message and returns false.
                PopulateGrid();
                return true;
            }
            catch (FacadeException nordabexEx)
            {
                MessageBox.Show(this, nordabexEx.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.CatchAll), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

		/// <summary>
		/// Popluates the WorkOrderCode grid control
        /// </summary>
        private void PopulateGrid()
        {
            dtbWorkOrderCodeGrid = RemoteObjects.Invoke<ICodeLibrary, DataTable>(delegate(ICodeLibrary objWorkOrderCode)
                                                                                    {
                                                                                        // The company ID held in NORDABEXInit is passed to
                                                                                        // the service with each request.
                                                                                        return objWorkOrderCode.ListWorkOrderCode(NORDABEXInit.CompanyID);
                                                                                    }
                                                                                );
            // Styles are added only while the grid has none and a table was returned, so repeated
            // reloads do not stack styles; the mapping name is taken from the returned table so
            // the style matches it as delivered.
            if (grdWorkOrderCode.TableStyles.Count <= 0 && dtbWorkOrderCodeGrid!=null)
                ApplyGridStyles(dtbWorkOrderCodeGrid.TableName);
            // When the service returns null, the grid keeps its previous binding.
            if(dtbWorkOrderCodeGrid!=null)
            {
                grdWorkOrderCode.DataSource = dtbWorkOrderCodeGrid.DefaultView;
                grdWorkOrderCode.Refresh();
            }
        }

		/// <summary>
		/// Adds grid Styles
		/// </summary>
		/// <param name="tableName"></param>
		private void ApplyGridStyles(string tableName)
		{
			DataGridTableStyle objDataGridTableStyle = new DataGridTableStyle();
			objDataGridTableStyle.RowHeadersVisible = false;
			// Mapping by the given name ties this style to the table whose name PopulateGrid
			// passed in.
			objDataGridTableStyle.MappingName =tableName;

			// CompanyID, DateAltered and UserAltered come first with width 0, so they stay in the
			// data but are not shown.
			DataGridColumnStyle cmpIDColumn = new DataGridIntegerColumn();
            cmpIDColumn.HeaderText = "";
			cmpIDColumn.MappingName = "CompanyID";
			cmpIDColumn.Width = 0;
			objDataGridTableStyle.GridColumnStyles.Add(cmpIDColumn);


			DataGridColumnStyle dateColumn = new DataGridDateTimeColumn();
            dateColumn.HeaderText = "";
			dateColumn.MappingName = "DateAltered";
			dateColumn.Width = 0;
			objDataGridTableStyle.GridColumnStyles.Add(dateColumn);

			DataGridColumnStyle IntColumn = new DataGridIntegerColumn();
            IntColumn.HeaderText = "";
			IntColumn.MappingName = "UserAltered";
			IntColumn.Width = 0;
			objDataGridTableStyle.GridColumnStyles.Add(IntColumn);

			DataGridColumnStyle StrColumn = new DataGridStringColumn();
            StrColumn.HeaderText = "";
			StrColumn.MappingName = "WorkOrderCode";
			// Visible widths are 120, 221 and 110 pixels, 451 in all, inside the 456-pixel grid.
			StrColumn.Width =120;
			objDataGridTableStyle.GridColumnStyles.Add(StrColumn);

			DataGridColumnStyle strWorkOrderColumn = new DataGridStringColumn();
            strWorkOrderColumn.HeaderText = "";
			strWorkOrderColumn.MappingName = "WorkOrder";
			strWorkOrderColumn.Width =221;
			objDataGridTableStyle.GridColumnStyles.Add(strWorkOrderColumn);

			DataGridColumnStyle ChkBoxColumn = new DataGridCheckBoxColumn();
            ChkBoxColumn.HeaderText = "";
			ChkBoxColumn.MappingName = "IsActive";
			ChkBoxColumn.Width = 110;
			// IsActive shows as a centered check box and, with the grid read-only, cannot be
			// toggled here.
			ChkBoxColumn.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
			objDataGridTableStyle.GridColumnStyles.Add(ChkBoxColumn);

			grdWorkOrderCode.TableStyles.Add(objDataGridTableStyle);
		}
		#endregion

		
        #region "Grid Events"

        /// <summary>
        /// Single Method used to Add WorkOrderCode
        /// </summary>
        private void grdWorkOrderCode_AddClick() 
		{
			try
			{	
                // The using block disposes the dialog when it closes or when an exception is
                // raised.
                using(EditWorkOrderCode addDlg = new EditWorkOrderCode())
                {
                    // Add passes the data table to the base form, whereas edit passes the grid.
                    base.OpenAddDialog(addDlg,dtbWorkOrderCodeGrid);
                    PopulateGrid();// Call PopulateGrid after add success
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
		/// Single Method used to edit WorkOrderCode
		/// </summary>
		private void grdWorkOrderCode_EditClick()
		{
			// Edit form
			try
			{
                using (EditWorkOrderCode editDlg = new EditWorkOrderCode())
                {
                    // Only the edit dialog gets this form as its FormParent.
                    editDlg.FormParent = this;
                    base.OpenEditDialog(editDlg,this.grdWorkOrderCode);
                    PopulateGrid();// Call PopulateGrid after edit success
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
        /// Single Method used to Delete WorkOrderCode
        /// </summary>
		private void grdWorkOrderCode_DeleteClick()
		{
			try
			{

			    RemoteObjects.Invoke<ICodeLibrary>(delegate(ICodeLibrary objWorkOrderCode)
					                                        {
					                                            // GetDeleteXML is evaluated inside the delegate, so
					                                            // it is read when the remote call runs rather than
					                                            // beforehand.
					                                            objWorkOrderCode.DeleteWorkOrderCode(grdWorkOrderCode.GetDeleteXML());
					                                        }
					                                    );
			    // Reload after the delete so the removed rows disappear from the grid.
			    PopulateGrid();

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
        #endregion
        #region Invokes / Notifications
        /// <summary>
        /// Refresh grid on notification.
        /// </summary>
        protected override void OnRefreshControl(object sender)
        {
            // Only notifications from this grid trigger a reload; since PopulateGrid has no catch,
            // a failure here propagates to whatever raised the notification.
            if (sender == (object)this.grdWorkOrderCode)
            {
                PopulateGrid();
            }
        }
        #endregion
    }
}
