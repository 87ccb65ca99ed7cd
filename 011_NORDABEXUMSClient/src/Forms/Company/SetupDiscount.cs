/*
 * Lists the active company's discount codes in a read-only grid and lets the user add, edit and
 * delete them. PreLoadData records the active company from NORDABEXInit and then loads the grid.
 * Every add, edit, delete and refresh of the grid reloads the whole table from the remote ICompany
 * service through PopulateGrid. Column styles are built only on the first load, because a table
 * style is added only while the grid has none. Facade exceptions show their own message, and other
 * exceptions are turned into text by CustomMessage.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.Forms;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles; 

namespace NORDABEX.UMS.Client.Forms.Company
{

	/// <summary>
	/// Summary description for SetupDiscount.
	/// </summary>
	public class SetupDiscount : NordabexBaseSetupForm
	{
		/// <summary>
		/// Grid with its own Add/Edit/Delete buttons, which raise the click events wired in
		/// InitializeComponent; its PrimaryKey is "DiscountID".
		/// </summary>
		private NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridTbg grdSetupDiscount;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Table from the last PopulateGrid call, replaced on every reload.
		/// </summary>
		private DataTable dtbDiscounts;		
		/// <summary>
		/// Backing value of discountId; PopulateGrid sets it as the default DiscountID of new rows,
		/// so it is 0 unless discountId is set first.
		/// </summary>
		private int intdiscountId;
		private string strActiveCompany;
		/// <summary>
		/// Set in PreLoadData and passed to ListDiscounts, so PreLoadData must run before
		/// PopulateGrid is first called.
		/// </summary>
		private int intActiveCompanyId;

		public SetupDiscount()
		{

			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Container components are disposed only on an explicit Dispose (disposing true), not
			// from a finalizer.
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.grdSetupDiscount = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridTbg();
			this.SuspendLayout();
			this.btnClose.Location = new System.Drawing.Point(320, 260);
			this.btnClose.Name = "btnClose";
			this.btnClose.TabIndex = 20;
			this.grdSetupDiscount.AddBtnTag = "NordabexAddBtn";
			this.grdSetupDiscount.AddBtnText = "Add...";
			this.grdSetupDiscount.DataMember = "";
			this.grdSetupDiscount.DataSource = null;
			this.grdSetupDiscount.DeleteBtnTag = "NordabexDeleteBtn";
			this.grdSetupDiscount.DeleteBtnText = "Delete";
			this.grdSetupDiscount.DeleteTitleID = 0;
			this.grdSetupDiscount.DialogButtons = System.Windows.Forms.MessageBoxButtons.YesNo;
			this.grdSetupDiscount.DialogDefaultButton = System.Windows.Forms.MessageBoxDefaultButton.Button1;
			this.grdSetupDiscount.DialogIcon = System.Windows.Forms.MessageBoxIcon.Question;
			this.grdSetupDiscount.EditBtnTag = "NordabexEditBtn";
			this.grdSetupDiscount.EditBtnText = "Edit...";
			this.grdSetupDiscount.EnableAddBtn = true;
			this.grdSetupDiscount.EnableDeleteBtn = true;
			this.grdSetupDiscount.EnableEditBtn = true;
			this.grdSetupDiscount.FlatMode = false;
			this.grdSetupDiscount.FormId = 0;
			this.grdSetupDiscount.GridSize = new System.Drawing.Size(385, 240);
			this.grdSetupDiscount.HeaderTextID = 0;
			this.grdSetupDiscount.Location = new System.Drawing.Point(10, 10);
			this.grdSetupDiscount.MessageID = 132;
			this.grdSetupDiscount.Name = "grdSetupDiscount";
			this.grdSetupDiscount.Position = -1;
			this.grdSetupDiscount.PrimaryKey = "DiscountID";
			this.grdSetupDiscount.ReadOnly = true;
			this.grdSetupDiscount.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.ContinuosRows;
			this.grdSetupDiscount.Size = new System.Drawing.Size(385, 273);
			this.grdSetupDiscount.TabIndex = 0;
			this.grdSetupDiscount.TableName = "Discount";
			this.grdSetupDiscount.TriBtnLocation = new System.Drawing.Point(70, 250);
			this.grdSetupDiscount.WillNotifyStateChange = false;
			this.grdSetupDiscount.DeleteTitleID = 16;			
			this.grdSetupDiscount.EditClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.EditClickedHandler (this.grdSetupDiscount_EditClick); 
			this.grdSetupDiscount.AddClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.AddClickedHandler (this.grdSetupDiscount_AddClick);
			this.grdSetupDiscount.DeleteClick  += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.DeleteClickedHandler (this.grdSetupDiscount_DeleteClick); 

			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(407, 293);
			this.Controls.Add(this.grdSetupDiscount);
			this.Name = "SetupDiscount";
			this.Text = "Setup Discount";
			this.Controls.SetChildIndex(this.grdSetupDiscount, 0);
			this.Controls.SetChildIndex(this.btnClose, 0);
			this.ResumeLayout(false);

		}
		#endregion


		public int discountId 
		{
			get { return intdiscountId;}
			set { intdiscountId = value;}
		}

		
		/// <summary>
		/// Builds one table style whose columns are DateAltered, DiscountID, Code, Description and
		/// Active, in that order; the style takes effect only while its MappingName equals the
		/// bound table's name.
		/// </summary>
		private void ApplyGridStyles()
		{
			try
			{
				DataGridTableStyle grdTableStyle = new DataGridTableStyle();
				grdTableStyle.RowHeadersVisible = false;
				// Reads the loaded table's name, so dtbDiscounts must already be fetched when this
				// runs.
				grdTableStyle.MappingName = dtbDiscounts.TableName;
				// DateAlter hidden column
				DataGridColumnStyle grdDateAlterColumn = new DataGridDateTimeColumn();					
				grdDateAlterColumn.HeaderText = "DateAltered";
				grdDateAlterColumn.MappingName = "DateAltered";
				grdDateAlterColumn.NullText = "";
				// A width of 0 keeps the column in the style but leaves it invisible; DiscountID
				// below is hidden the same way.
				grdDateAlterColumn.Width = 0;
				grdTableStyle.GridColumnStyles.Add(grdDateAlterColumn);
				// Discount ID Hidden
				DataGridColumnStyle grdDiscountID = new DataGridIntegerColumn();
				grdDiscountID.HeaderText = "Discount ID";
				grdDiscountID.MappingName = "DiscountID";
				grdDiscountID.NullText = "";
				grdDiscountID.Width = 0;
				grdTableStyle.GridColumnStyles.Add(grdDiscountID);

				// Discount Code
				DataGridColumnStyle grdDiscountCode = new DataGridStringColumn();
				grdDiscountCode.HeaderText = "Code";
				grdDiscountCode.MappingName = "DiscountCode";
				grdDiscountCode.Width = 80;
				grdTableStyle.GridColumnStyles.Add(grdDiscountCode);

				// Discount Description
				DataGridColumnStyle grdDiscount = new DataGridStringColumn();
				grdDiscount.HeaderText = "Description";
				grdDiscount.MappingName = "Discount";
				grdDiscount.NullText = "";
				grdDiscount.Width = 210;
				grdTableStyle.GridColumnStyles.Add(grdDiscount);

				// Discount Active
				DataGridColumnStyle grdIsActive = new DataGridCheckBoxColumn();
				grdIsActive.HeaderText = "Active";
				grdIsActive.MappingName = "IsActive";
				grdIsActive.NullText = "";
				grdIsActive.Width = 90;
				grdTableStyle.GridColumnStyles.Add(grdIsActive);

				this.grdSetupDiscount.TableStyles.Add(grdTableStyle);					
			
			}
			catch (UMS.ExceptionManager.FacadeException ex)
			{
				MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.System), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		
		private void PopulateGrid()
		{
			try
			{
				// Fetches the full discount list for the active company on each call; nothing is
				// merged with the previous table.
				dtbDiscounts = RemoteObjects.Invoke<Interfaces.ICompany, DataTable>(objCompany => objCompany.ListDiscounts(intActiveCompanyId));

				// Rows created through the view take intdiscountId as their DiscountID unless
				// another value is given.
				dtbDiscounts.Columns["DiscountID"].DefaultValue = intdiscountId;
				// Adds the style only on the first load, so later reloads do not stack duplicate
				// table styles.
				if (grdSetupDiscount.TableStyles.Count <= 0 && dtbDiscounts != null)
				{
					ApplyGridStyles();
				}
				// Binding the DefaultView lets the grid show the view's sort and filter of the new
				// table.
				grdSetupDiscount.DataSource = dtbDiscounts.DefaultView;
				grdSetupDiscount.Refresh();
			}
			catch (UMS.ExceptionManager.FacadeException ex)
			{
				MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.System), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

        /// <summary>
        /// Loads the grid for the current company and returns true on success, or shows the error
        /// and returns false; message boxes here are parented to Owner rather than this form.
        /// </summary>
        public override bool PreLoadData()
		{			
			strActiveCompany = NORDABEXInit.Company;
			intActiveCompanyId = NORDABEXInit.CompanyID;

			try
			{
				PopulateGrid();
				return true;
			}
			catch (UMS.ExceptionManager.FacadeException ex)
			{
				MessageBox.Show(this.Owner, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			catch (Exception ex)
			{
				MessageBox.Show(this.Owner, CustomMessage.Get(ex, ErrorType.System), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
		}

		/// <summary>
		/// Opens the discount dialog in add mode through the base OpenAddDialog, then reloads the
		/// grid whatever the dialog's result.
		/// </summary>
		private void grdSetupDiscount_AddClick()
		{
			try
			{
				// The using block disposes the dialog once it has been shown and the grid
				// reloaded.
				using (EditDiscountCode dlg = new EditDiscountCode())
				{
					dlg.StartPosition = FormStartPosition.CenterParent;
					OpenAddDialog(dlg, this.grdSetupDiscount);
					PopulateGrid();
				}
			}
			catch (UMS.ExceptionManager.FacadeException ex)
			{
				MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.System), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Same flow as add, but OpenEditDialog is given the grid so it can work from the selected
		/// row.
		/// </summary>
		private void grdSetupDiscount_EditClick() 
		{
			try
			{
				using (EditDiscountCode dlg = new EditDiscountCode())
				{
				dlg.StartPosition = FormStartPosition.CenterParent;
                OpenEditDialog(dlg, this.grdSetupDiscount);
				PopulateGrid();
				}
			}
			catch (UMS.ExceptionManager.FacadeException ex)
			{
				MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.System), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Sends the grid's delete XML to DeleteDiscount and reloads; non-facade exceptions are
		/// reported as data integrity errors rather than system errors.
		/// </summary>
		private void grdSetupDiscount_DeleteClick()
		{
			try
			{
				string strActiveCompany = this.grdSetupDiscount.GetDeleteXML();

				RemoteObjects.Invoke<Interfaces.ICompany>(objDiscount => objDiscount.DeleteDiscount(strActiveCompany));
				PopulateGrid();
			}
			catch (UMS.ExceptionManager.FacadeException ex)
			{
				MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.DataIntegrity), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Reloads only when the refresh comes from this form's grid; other senders are ignored.
		/// </summary>
		protected override void OnRefreshControl(object sender)
		{
			if (sender == this.grdSetupDiscount)
			{
				this.PopulateGrid();
			}
		}

	}
}
