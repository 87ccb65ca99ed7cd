/*
 * Lists the current company's lien codes in a read-only grid, with add, edit and delete through
 * the grid's buttons. PopulateGrid fetches the whole list from the remote ICompany service on each
 * call, using NORDABEXInit.CompanyID directly. It runs from PreLoadData, after each dialog closes,
 * after a delete, and when this grid asks for a refresh. PopulateGrid has no error handling of its
 * own, so every caller wraps it and shows a message box on failure.
 */
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.Forms;
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;

namespace NORDABEX.UMS.Client.Forms.Company 
{
	public class SetupLienCodes : NordabexBaseSetupForm
	{
		/// <summary>
		/// Table from the last ListLiens call, replaced on every reload.
		/// </summary>
		private DataTable dtbLienCodes;		
		private NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridTbg grdSetupLienCodes;

		public SetupLienCodes()
		{	
			InitializeComponent();			
			// Pressing Escape acts as a click on the Close button.
			this.CancelButton = this.btnClose;

		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected virtual void Dispose( bool disposing )
		{			
			Close();

			
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.grdSetupLienCodes = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridTbg();
			this.SuspendLayout();
			this.btnClose.Location = new System.Drawing.Point(270, 260);
			this.btnClose.Name = "btnClose";
			this.btnClose.Tag = "btnClose";
			this.btnClose.TabIndex = 10;
			this.grdSetupLienCodes.AddBtnTag = "NordabexAddBtn";
			this.grdSetupLienCodes.AddBtnText = "Add...";
			this.grdSetupLienCodes.DataMember = "";
			this.grdSetupLienCodes.DataSource = null;
			this.grdSetupLienCodes.DeleteBtnTag = "NordabexDeleteBtn";
			this.grdSetupLienCodes.DeleteBtnText = "Delete";
			this.grdSetupLienCodes.DeleteTitleID = 17;
			this.grdSetupLienCodes.DialogButtons = System.Windows.Forms.MessageBoxButtons.YesNo;
			this.grdSetupLienCodes.DialogDefaultButton = System.Windows.Forms.MessageBoxDefaultButton.Button1;
			this.grdSetupLienCodes.DialogIcon = System.Windows.Forms.MessageBoxIcon.Question;
			this.grdSetupLienCodes.EditBtnTag = "NordabexEditBtn";
			this.grdSetupLienCodes.EditBtnText = "Edit...";
			this.grdSetupLienCodes.FlatMode = false;
			this.grdSetupLienCodes.FormId = 0;
			this.grdSetupLienCodes.GridSize = new System.Drawing.Size(335, 240);
			this.grdSetupLienCodes.HeaderTextID = 0;
			this.grdSetupLienCodes.Location = new System.Drawing.Point(10, 10);
			this.grdSetupLienCodes.MessageID = 132;
			this.grdSetupLienCodes.Name = "grdSetupLienCodes";
			this.grdSetupLienCodes.Position = -1;
			this.grdSetupLienCodes.PrimaryKey = "SlipCodeID";
			this.grdSetupLienCodes.ReadOnly = true;
			this.grdSetupLienCodes.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.ContinuosRows;
			this.grdSetupLienCodes.Size = new System.Drawing.Size(335, 279);
			this.grdSetupLienCodes.TabIndex = 1;
			this.grdSetupLienCodes.TableName = "SLIP";
			this.grdSetupLienCodes.Tag = "grdSetupLienCodes";
			this.grdSetupLienCodes.TriBtnLocation = new System.Drawing.Point(20, 250);
			this.grdSetupLienCodes.EditClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.EditClickedHandler (this.grdSetupLienCodes_EditClicked); 
			this.grdSetupLienCodes.AddClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.AddClickedHandler (this.grdSetupLienCodes_AddClicked);
			this.grdSetupLienCodes.DeleteClick  += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.DeleteClickedHandler (this.grdSetupLienCodes_DeleteClicked); 

			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(355, 294);
			this.Controls.Add(this.grdSetupLienCodes);
			this.Name = "SetupLienCodes";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Tag = "SetupLienCodes";
			this.Text = "Setup Lien Codes";
			this.Controls.SetChildIndex(this.grdSetupLienCodes, 0);
			this.Controls.SetChildIndex(this.btnClose, 0);
			this.ResumeLayout(false);

		}
		#endregion		
		/// <summary>
		/// Builds the single table style for the lien table; SLIPCodeID and the two date columns
		/// get width 0, so they remain in the style but are not shown.
		/// </summary>
		private void ApplyGridStyle()
		{	
			DataGridTableStyle ts = new DataGridTableStyle();			
			// Uses the loaded table's name, so dtbLienCodes must be fetched before this runs.
			ts.MappingName = dtbLienCodes.TableName;
			ts.RowHeadersVisible = false;
			// styles
			DataGridColumnStyle hiddenColumn = new DataGridStringColumn();
			DataGridColumnStyle lienCodeColumn = new DataGridStringColumn();
			DataGridColumnStyle descriptionColumn = new DataGridStringColumn();
			DataGridColumnStyle activeColumn = new DataGridCheckBoxColumn();
			// hidden dates.
			DataGridColumnStyle slipDateAlteredColumn = new DataGridDateTimeColumn();
			slipDateAlteredColumn.MappingName = "SlipDateAltered";
			slipDateAlteredColumn.Width = 0;
			slipDateAlteredColumn.HeaderText = "";
			DataGridColumnStyle lienDateAlteredColumn = new DataGridDateTimeColumn();
			lienDateAlteredColumn.MappingName ="LienDateAltered";
			lienDateAlteredColumn.Width = 0;
			lienDateAlteredColumn.HeaderText = "";

			hiddenColumn.MappingName = "SLIPCodeID";
			hiddenColumn.Width = 0;

			lienCodeColumn.MappingName = "SLIPCode";
			lienCodeColumn.HeaderText = "";
			lienCodeColumn.Width = 90;

			descriptionColumn.MappingName = "SLIP";
			descriptionColumn.HeaderText = "";
			descriptionColumn.Width = 180;


			activeColumn.MappingName = "IsActive";
			activeColumn.HeaderText = "";
			activeColumn.Width = 60;

			// The order of these Add calls is the column order in the grid: id, code, description,
			// active, then the two hidden dates.
			ts.GridColumnStyles.Add(hiddenColumn);
			ts.GridColumnStyles.Add(lienCodeColumn);
			ts.GridColumnStyles.Add(descriptionColumn);
			ts.GridColumnStyles.Add(activeColumn);
			ts.GridColumnStyles.Add(slipDateAlteredColumn);
			ts.GridColumnStyles.Add(lienDateAlteredColumn);

			
			
			grdSetupLienCodes.TableStyles.Add(ts);
		}

		private void PopulateGrid()
		{	
			// Reads the company id on every call, so a change of active company is picked up on
			// the next reload.
			dtbLienCodes = RemoteObjects.Invoke<UMS.Interfaces.ICompany, DataTable>(objCompany => objCompany.ListLiens(NORDABEXInit.CompanyID));

            if (dtbLienCodes.Rows != null)
            {
                // Styles are added only on the first load, so repeated reloads do not add
                // duplicates.
                if (grdSetupLienCodes.TableStyles.Count == 0)
                {
                    ApplyGridStyle();
                }
                grdSetupLienCodes.DataSource = dtbLienCodes.DefaultView;
            }

			// Refresh runs even when the binding step above is skipped.
			grdSetupLienCodes.Refresh();
		}

        /// <summary>
        /// Returns true once the grid is loaded, or shows the error parented to Owner and returns
        /// false.
        /// </summary>
        public override bool PreLoadData()
		{			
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

		#region GridEvents
		/// <summary>
		/// Opens the lien dialog in add mode, passing the current table to OpenAddDialog, then
		/// reloads the grid.
		/// </summary>
		private void grdSetupLienCodes_AddClicked()
		{
			try
			{
				using (EditLienCode dlg = new EditLienCode())
				{
					OpenAddDialog(dlg, dtbLienCodes);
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

		private void grdSetupLienCodes_EditClicked()
		{
			try
			{
				using (EditLienCode dlg = new EditLienCode())
				{
					// Gives the dialog this form as its FormParent before it is opened for editing
					// the selected row.
					dlg.FormParent = this;
					OpenEditDialog(dlg, grdSetupLienCodes);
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
		/// Sends the grid's delete XML to DeleteLien, then reloads so deleted rows disappear.
		/// </summary>
		private void grdSetupLienCodes_DeleteClicked()
		{
            try
            {
                RemoteObjects.Invoke<UMS.Interfaces.ICompany>(objCompany => objCompany.DeleteLien(grdSetupLienCodes.GetDeleteXML()));
                PopulateGrid();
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
		#endregion
		/// <summary>
		/// Reloads only for refreshes raised by this form's grid.
		/// </summary>
		protected override void OnRefreshControl(object sender)
		{
			if (sender == this.grdSetupLienCodes)
			{
				this.PopulateGrid();
			}
		}


	}
}
