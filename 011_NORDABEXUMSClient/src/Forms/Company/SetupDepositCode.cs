/*
 * Lists the company's deposit codes in a read-only grid and lets the user add, edit or delete
 * them. Every load goes through PopulateGrid, which fetches the list for NORDABEXInit.CompanyID
 * from the remote ICompany service and rebinds the grid. The add and edit handlers open an
 * EditDepositCode dialog and reload afterwards, while delete sends the grid's delete XML to the
 * service and then reloads. The table style built in PreLoadData finds the fetched table by the
 * name DepositCode, which PopulateGrid gives to each result.
 */
namespace NORDABEX.UMS.Client.Forms.Company
{
	using System;
	using System.Data;
	using System.Drawing;
	using System.Windows.Forms;

	using NORDABEX.UMS.Client.Utils;
	using NORDABEX.UMS.Client.Common;
	using System.Windows.Forms.Integration;
	using NORDABEX.UMS.FWK.UI.NordabexForms;
	using NORDABEX.UMS.FWK.UI.DataGrid;
    using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
    using NORDABEX.UMS.Interfaces;
    using NORDABEX.UMS.Client.ClientValidator;

		public class SetupDepositCode : NordabexBaseSetupForm
	{
		#region Instance Variables

		private System.ComponentModel.IContainer components;
		private NordabexDataGridTbg grdSetupDepositCode;
		/// <summary>
		/// Starts with the name DepositCode so the table style, built before any fetch, maps to it;
		/// each fetch replaces this table and sets the same name again.
		/// </summary>
		private DataTable dtbDeposit = new DataTable("DepositCode");

		#endregion

		#region Constructor

		public SetupDepositCode()
		{
			InitializeComponent();
			// DepositID is the key column that the edit handler reads from the chosen row, and it
			// is the hidden first column of the table style.
			this.grdSetupDepositCode.PrimaryKey = "DepositID";
			this.grdSetupDepositCode.DeleteTitleID = 15;
		}

		#endregion

		#region Dispose

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Windows Form Designer Generated Code

		private void InitializeComponent()
		{
            components = new System.ComponentModel.Container();
            this.grdSetupDepositCode = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridTbg();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(483, 264);
            this.btnClose.TabIndex = 10;
            // 
            // grdSetupDepositCode
            // 
            this.grdSetupDepositCode.AddBtnTag = "NordabexAddBtn";
            this.grdSetupDepositCode.AddBtnText = "";
            this.grdSetupDepositCode.AllowNavigation = true;
            this.grdSetupDepositCode.DataMember = "";
            this.grdSetupDepositCode.DataSource = null;
            this.grdSetupDepositCode.DeleteBtnTag = "NordabexDeleteBtn";
            this.grdSetupDepositCode.DeleteBtnText = "";
            this.grdSetupDepositCode.DeleteDialogResult = System.Windows.Forms.DialogResult.None;
            this.grdSetupDepositCode.DeleteTitleID = 15;
            this.grdSetupDepositCode.DialogButtons = System.Windows.Forms.MessageBoxButtons.YesNo;
            this.grdSetupDepositCode.DialogDefaultButton = System.Windows.Forms.MessageBoxDefaultButton.Button1;
            this.grdSetupDepositCode.DialogIcon = System.Windows.Forms.MessageBoxIcon.Question;
            this.grdSetupDepositCode.EditBtnTag = "NordabexEditBtn";
            this.grdSetupDepositCode.EditBtnText = "";
            this.grdSetupDepositCode.EnableAddBtn = true;
            this.grdSetupDepositCode.EnableDeleteBtn = true;
            this.grdSetupDepositCode.EnableEditBtn = true;
            this.grdSetupDepositCode.EnableMultipleSelection = true;
            this.grdSetupDepositCode.FlatMode = false;
            this.grdSetupDepositCode.FormId = 0;
            this.grdSetupDepositCode.GridSize = new System.Drawing.Size(548, 239);
            this.grdSetupDepositCode.HeaderKey = null;
            this.grdSetupDepositCode.HeaderTextID = 0;
            this.grdSetupDepositCode.IsColumnResized = false;
            this.grdSetupDepositCode.Location = new System.Drawing.Point(10, 10);
            this.grdSetupDepositCode.MessageID = 132;
            this.grdSetupDepositCode.Name = "grdSetupDepositCode";
            this.grdSetupDepositCode.Position = -1;
            this.grdSetupDepositCode.PrimaryKey = "DepositID";
            this.grdSetupDepositCode.ReadOnly = true;
            this.grdSetupDepositCode.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.None;
            this.grdSetupDepositCode.Size = new System.Drawing.Size(548, 278);
            this.grdSetupDepositCode.TabIndex = 1;
            this.grdSetupDepositCode.TableName = "Deposit";
            this.grdSetupDepositCode.TriBtnLocation = new System.Drawing.Point(228, 254);
            this.grdSetupDepositCode.TriButtonAlignment = NORDABEX.UMS.FWK.UI.ButtonAlignment.X
            ;
            this.grdSetupDepositCode.WillNotifyStateChange = false;
            this.grdSetupDepositCode.DeleteClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.DeleteClickedHandler(this.grdSetupDepositCode_DeleteClick);
            this.grdSetupDepositCode.EditClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.EditClickedHandler(this.grdSetupDepositCode_EditClick);
            this.grdSetupDepositCode.AddClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.AddClickedHandler(this.grdSetupDepositCode_AddClick);
            // 
            // SetupDepositCode
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = null;
            this.ClientSize = new System.Drawing.Size(568, 294);
            this.Controls.Add(this.grdSetupDepositCode);
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.Name = "SetupDepositCode";
            this.Text = "Setup Deposit Code";
            this.Controls.SetChildIndex(this.grdSetupDepositCode, 0);
            this.Controls.SetChildIndex (this.btnClose, 0);
            this.ResumeLayout(false);

		}
		#endregion

		#region DataGrid Events
	
		private void grdSetupDepositCode_AddClick()
		{
			try
			{
                // The using block disposes the dialog after it closes, and the grid is reloaded
                // inside it after every close, so added rows appear.
                using (EditDepositCode editDeposit = new EditDepositCode())
                {
                    editDeposit.StartPosition = FormStartPosition.CenterParent;
                    OpenAddDialog(editDeposit, grdSetupDepositCode);
                    PopulateGrid();
                }
			}
			catch (ExceptionManager.FacadeException exp)
			{
				MessageBox.Show(this, exp.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (System.Exception exp)
			{
				MessageBox.Show(this, CustomMessage.Get(exp, Utils.Enumerations.ErrorType.NonSpecific), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void grdSetupDepositCode_EditClick()
		{
			try
			{
                using (EditDepositCode editDeposit = new EditDepositCode())
                {
                    editDeposit.StartPosition = FormStartPosition.CenterParent;
                    // EditRow supplies the row to edit; with no row returned, DepositID is not set
                    // before the dialog opens.
                    DataTable editRow = this.grdSetupDepositCode.EditRow();
                    if ((editRow != null) && (editRow.Rows.Count > 0))
                    {
                        // Convert.ToInt32 accepts any numeric or numeric-string key, but a DBNull
                        // value throws and is shown by the general catch.
                        editDeposit.DepositID = Convert.ToInt32(editRow.Rows[0]["DepositID"]);
                    }
                    OpenAddDialog(editDeposit, grdSetupDepositCode);
                    PopulateGrid();
                }
			}
			catch (ExceptionManager.FacadeException exp)
			{
				MessageBox.Show(this, exp.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (System.Exception exp)
			{
				MessageBox.Show(this, CustomMessage.Get(exp, Utils.Enumerations.ErrorType.NonSpecific), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void grdSetupDepositCode_DeleteClick()
		{
			DataTable dtbSelectedRows = null;

			try
			{
				dtbSelectedRows = this.grdSetupDepositCode.GetSelectedRows();
				// Nothing is sent or reloaded when no rows are selected.
				if ((dtbSelectedRows != null) && (dtbSelectedRows.Rows.Count > 0))
				{
					this.grdSetupDepositCode.Delete();
					// The delete XML is read after the grid's Delete call and passed unchanged to
					// DeleteDeposit on the remote service, followed by a reload so the grid
					// matches the stored data.
					string strDeleteXML = this.grdSetupDepositCode.GetDeleteXML();
					RemoteObjects.Invoke<ICompany>(objSetupDeposit =>
					{
						objSetupDeposit.DeleteDeposit(strDeleteXML);
					});

					this.PopulateGrid();
				}
			}
			catch (ExceptionManager.FacadeException exp)
			{
				MessageBox.Show(this, exp.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (System.Exception exp)
			{
				MessageBox.Show(this, CustomMessage.Get(exp, Utils.Enumerations.ErrorType.NonSpecific), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		#endregion
		
		#region Form Events
		public override void FormLoad()
		{
		}

		public override bool PreLoadData()
		{
			try
			{
				// The style is added before the first fetch, so its mapping name comes from the
				// initial table name and not from fetched data.
				this.AddCustomDataTableStyle();
				this.PopulateGrid();
			}
			catch (ExceptionManager.FacadeException exp)
			{
				MessageBox.Show(this.Owner, exp.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (System.Exception exp)
			{
				MessageBox.Show(this.Owner, CustomMessage.Get(exp, Utils.Enumerations.ErrorType.NonSpecific), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

			// Returns true even when the fetch failed, after the error has been shown against the
			// owner window.
			return true;
		}
		#endregion

		#region Datagrid formatting
		private void AddCustomDataTableStyle()
		{
			DataGridTableStyle dataGridStyle = new DataGridTableStyle();
			dataGridStyle.RowHeadersVisible = false;
			dataGridStyle.MappingName = this.dtbDeposit.TableName;

			// Columns bind by MappingName, so each name must match a column returned by
			// ListDeposit; all header texts are left empty here.
			DataGridColumnStyle IntegerColumn = new DataGridIntegerColumn();
			IntegerColumn.MappingName = "DepositID";
			IntegerColumn.HeaderText = "";
			IntegerColumn.Width = 0;//Hide the column
			dataGridStyle.GridColumnStyles.Add(IntegerColumn);

			DataGridColumnStyle regIDcolumn = new DataGridStringColumn();
			regIDcolumn.MappingName = "DepositCode";
			regIDcolumn.HeaderText = "";
			regIDcolumn.Width = 77;
			dataGridStyle.GridColumnStyles.Add(regIDcolumn);

			DataGridTextBoxColumn depositColumn = new DataGridStringColumn();
			depositColumn.MappingName = "Deposit";
			depositColumn.HeaderText = "";
			depositColumn.Width = 150;
			dataGridStyle.GridColumnStyles.Add(depositColumn);

			DataGridColumnStyle depositTypeColumn = new DataGridStringColumn();
			depositTypeColumn.MappingName = "DepositType";
			depositTypeColumn.HeaderText = "";
			depositTypeColumn.Width = 100;
			dataGridStyle.GridColumnStyles.Add(depositTypeColumn);

			DataGridColumnStyle serviceColumn = new DataGridStringColumn();
			serviceColumn.MappingName = "Service";
			serviceColumn.HeaderText = "";
			serviceColumn.Width = 140;
			dataGridStyle.GridColumnStyles.Add(serviceColumn);

			DataGridColumnStyle activeColumn = new DataGridCheckBoxColumn();
			activeColumn.MappingName = "IsActive";
			activeColumn.HeaderText = "";
			activeColumn.Width = 77;
			dataGridStyle.GridColumnStyles.Add(activeColumn);

			// Added once per form load; the grid applies the style whose MappingName equals the
			// bound table's name, DepositCode.
			this.grdSetupDepositCode.TableStyles.Add(dataGridStyle);
		}
		#endregion

		#region Datagrid Population
		private void PopulateGrid()
		{
			try
			{
				// Each call fetches a fresh table for the current company and replaces dtbDeposit.
				this.dtbDeposit = RemoteObjects.Invoke<ICompany, DataTable>(objSetupDeposit =>
				{
				  return objSetupDeposit.ListDeposit(NORDABEXInit.CompanyID);
				});
				// The name is set again because the table style is matched to DepositCode.
				this.dtbDeposit.TableName = "DepositCode";

				if (dtbDeposit != null)
				{
					this.grdSetupDepositCode.DataSource = dtbDeposit.DefaultView;
				}
			}
			catch (ExceptionManager.FacadeException exp)
			{
				MessageBox.Show(this, exp.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (System.Exception exp)
			{
				// Fetch failures use the FetchOperation message type, unlike the NonSpecific type
				// that the click handlers use.
				MessageBox.Show(this, CustomMessage.Get(exp, Utils.Enumerations.ErrorType.FetchOperation), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

		}
		#endregion
		
		#region Base overrides
		protected override void OnRefreshControl(object sender)
		{
			base.OnRefreshControl (sender);

			// Only a refresh raised by this grid triggers a reload; other senders get just the
			// base handling.
			if (sender == this.grdSetupDepositCode)
			{
				this.PopulateGrid();
			}
		}
		#endregion
	}
}
