/*
 * Lists the multiple fixed items installed at one service location in a grid and lets the user
 * add, edit or delete them. Add and edit open a SetupMFI dialog for the location. Delete sends the
 * grid's delete XML to the remote ILocation service. After each action the grid is reloaded
 * through ListMFI and NotifyStateChange is raised. ServiceLocationID must be set before any of
 * these run, since every call passes it on. Errors are shown in a message box rather than
 * rethrown.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Client.Forms.Common;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;

namespace NORDABEX.UMS.Client.Forms.Wizards
{
	/// <summary>
	/// Summary description for AddEditMultiFixedItem.
	/// </summary>
	public class AddEditMultiFixedItem : NordabexBaseEditForm
	{			
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Backing field for ServiceLocationID. It stays 0 until a caller sets it.
		/// </summary>
		private int intLocationID;
		private FWK.UI.GroupBox.NordabexGroupBox grpInstalledMFI;
		private FWK.UI.DataGrid.NordabexDataGridTbg grdMultiFixedItems;
		private FWK.UI.DataGrid.NordabexDataGridBaseEx grdMultiFixedItemsBase;

		public AddEditMultiFixedItem()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Add MFI
		/// </summary>
		private void AddMFI()
		{
			try
			{
				// The dialog is disposed once add, reload and notify have finished. The dialog is
				// told which location to use.
				using (SetupMFI objSetupMFI = new SetupMFI())
				{
					objSetupMFI.ServiceLocationID = this.ServiceLocationID;
					// Opens the dialog against the grid; the grid is then refilled from the
					// server.
					OpenAddDialog( objSetupMFI, grdMultiFixedItems );
                    ListMFI();
                    NotifyStateChange();
                }
			}
			catch (ExceptionManager.FacadeException eFacx)
			{
				MessageBox.Show( this, eFacx.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error );
			}
			catch (Exception eEx)
			{
				MessageBox.Show( this, CustomMessage.Get( eEx, ErrorType.Application ), Text, MessageBoxButtons.OK, MessageBoxIcon.Error );
			}
		}

		/// <summary>
		///编辑MFI
		/// </summary>
		private void EditMFI()
		{
			try
			{
				using ( SetupMFI objSetupMFI = new SetupMFI() )
				{
					objSetupMFI.ServiceLocationID = this.ServiceLocationID;
					OpenEditDialog( objSetupMFI, grdMultiFixedItems );
					ListMFI();
					NotifyStateChange();
				}
			}
			catch ( ExceptionManager.FacadeException eFacx )
			{
				MessageBox.Show( this, eFacx.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error );
			}
			catch ( Exception eEx )
			{
				MessageBox.Show( this, CustomMessage.Get( eEx, ErrorType.Application ), Text, MessageBoxButtons.OK, MessageBoxIcon.Error );
			}
		}

		/// <summary>
		/// Delete MFI
		/// </summary>
		private void DeleteMFI()
		{
			try
			{
				// Builds the delete request from the grid's current selection before the remote
				// call.
				string strXML = grdMultiFixedItems.GetDeleteXML();
				// The deletion runs on the server. A failure skips the reload, and its message is
				// built with ErrorType.Database, unlike add and edit.
				RemoteObjects.Invoke<ILocation>(objLocation =>
				{
					objLocation.DeleteMultiFixeditemAssociation(strXML);
					
				});
				//Refresh the grid again
				ListMFI();
                NotifyStateChange();
            }
            catch (ExceptionManager.FacadeException eFacx)
            {
                MessageBox.Show(this, eFacx.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception eEx)
            {
                MessageBox.Show(this, CustomMessage.Get(eEx, ErrorType.Database), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
		}

		/// <summary>
		/// Get all the multifixed items associated with this service Location
		/// </summary>
		public void ListMFI()
		{
			try
			{
				// Fetches a fresh table for the location on every call rather than updating rows
				// in place.
				DataTable dtbMFI = RemoteObjects.Invoke<ILocation, DataTable>(objLocation => objLocation.ListServiceLocationMFI(ServiceLocationID));

				// The table name must equal the table style's MappingName
				// "LocationMultiFixedItem", or the grid would not apply the column styles.
				dtbMFI.TableName = "LocationMultiFixedItem";
				// The style is added only when the grid has none, so repeated reloads do not stack
				// duplicate styles.
				if (grdMultiFixedItems.TableStyles.Count == 0)
					ApplyGridStyle();

				this.grdMultiFixedItems.DataSource = dtbMFI;
			}
			catch (ExceptionManager.FacadeException eFacx)
			{
				MessageBox.Show(this, eFacx.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception eEx)
			{
				MessageBox.Show(this, CustomMessage.Get(eEx, ErrorType.Application), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}			
		}

		private void ApplyGridStyle()
		{
			// Three read-only columns (item 300, quantity 200, cost per unit 204) with empty
			// headers and no row headers.
			DataGridTableStyle dgtsLocMFIItem = new DataGridTableStyle();
			dgtsLocMFIItem.MappingName = "LocationMultiFixedItem";
			dgtsLocMFIItem.ReadOnly = false;
			dgtsLocMFIItem.RowHeadersVisible = false;			

			DataGridStringColumn dgscMFIItem = new DataGridStringColumn();
			dgscMFIItem.MappingName = "MFItem";
			dgscMFIItem.HeaderText = "";
			dgscMFIItem.ReadOnly = true;
			dgscMFIItem.Width = 300;
			dgtsLocMFIItem.GridColumnStyles.Add(dgscMFIItem);

			DataGridStringColumn dgscQuantity = new DataGridStringColumn();
			dgscQuantity.MappingName="Quantity";
			dgscQuantity.HeaderText="";
			dgscQuantity.ReadOnly = true;
			dgscQuantity.Width = 200;
			dgtsLocMFIItem.GridColumnStyles.Add(dgscQuantity);

			DataGridStringColumn dgscCostPerUnit = new DataGridStringColumn();
			dgscCostPerUnit.MappingName="CostPerUnit";
			dgscCostPerUnit.HeaderText="";
			dgscCostPerUnit.ReadOnly = true;
			dgscCostPerUnit.Width = 204;
			dgtsLocMFIItem.GridColumnStyles.Add(dgscCostPerUnit);
			dgtsLocMFIItem.ReadOnly = false;

			this.grdMultiFixedItems.TableStyles.Add(dgtsLocMFIItem);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposes the designer container only for explicit disposal, then lets the base form
			// release its own resources.
			if( disposing )
			{	
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		public int ServiceLocationID
		{
			set {intLocationID = value;}
			get {return intLocationID ;}
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.grpInstalledMFI = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.grdMultiFixedItems = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridTbg();
            this.grdMultiFixedItemsBase = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridBaseEx(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.grpInstalledMFI.SuspendLayout();
            this.grdMultiFixedItems.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdMultiFixedItemsBase)).BeginInit();
            this.SuspendLayout();
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.CancelBtnVisible = true;
            this.ocgOKCancel.Location = new System.Drawing.Point(590, 203);
            // 
            // grpInstalledMFI
            // 
            this.grpInstalledMFI.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpInstalledMFI.Controls.Add(this.grdMultiFixedItems);
            this.grpInstalledMFI.Location = new System.Drawing.Point(12, 12);
            this.grpInstalledMFI.Name = "grpInstalledMFI";
            this.grpInstalledMFI.Size = new System.Drawing.Size(733, 176);
            this.grpInstalledMFI.TabIndex = 291;
            this.grpInstalledMFI.TabStop = false;
            this.grpInstalledMFI.Tag = "grpMultipleFID";
            this.grpInstalledMFI.Text = "Installed Multiple Fixed Items";
            // 
            // grdMultiFixedItems
            // 
            this.grdMultiFixedItems.AddBtnTag = "NordabexAddBtn";
            this.grdMultiFixedItems.AddBtnText = "";
            this.grdMultiFixedItems.AllowNavigation = true;
            this.grdMultiFixedItems.Controls.Add(this.grdMultiFixedItemsBase);
            this.grdMultiFixedItems.DataMember = "";
            this.grdMultiFixedItems.DataSource = null;
            this.grdMultiFixedItems.DeleteBtnTag = "NordabexDeleteBtn";
            this.grdMultiFixedItems.DeleteBtnText = "";
            this.grdMultiFixedItems.DeleteDialogResult = System.Windows.Forms.DialogResult.None;
            this.grdMultiFixedItems.DeleteTitleID = 63;
            this.grdMultiFixedItems.DialogButtons = System.Windows.Forms.MessageBoxButtons.YesNo;
            this.grdMultiFixedItems.DialogDefaultButton = System.Windows.Forms.MessageBoxDefaultButton.Button1;
            this.grdMultiFixedItems.DialogIcon = System.Windows.Forms.MessageBoxIcon.Question;
            this.grdMultiFixedItems.EditBtnTag = "NordabexEditBtn";
            this.grdMultiFixedItems.EditBtnText = "";
            this.grdMultiFixedItems.EnableAddBtn = true;
            this.grdMultiFixedItems.EnableDeleteBtn = true;
            this.grdMultiFixedItems.EnableEditBtn = true;
            this.grdMultiFixedItems.EnableMultipleSelection = false;
            this.grdMultiFixedItems.FlatMode = false;
            this.grdMultiFixedItems.FormId = 0;
            this.grdMultiFixedItems.GridSize = new System.Drawing.Size(708, 104);
            this.grdMultiFixedItems.HeaderKey = null;
            this.grdMultiFixedItems.HeaderTextID = 0;
            this.grdMultiFixedItems.IsColumnResized = false;
            this.grdMultiFixedItems.Location = new System.Drawing.Point(10, 20);
            this.grdMultiFixedItems.MessageID = 132;
            this.grdMultiFixedItems.Name = "grdMultiFixedItems";
            this.grdMultiFixedItems.ParentElement = null;
            this.grdMultiFixedItems.Position = -1;
            this.grdMultiFixedItems.PrimaryKey = "ServiceLocationItemID";
            this.grdMultiFixedItems.ReadOnly = true;
            this.grdMultiFixedItems.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.SingleRow;
            this.grdMultiFixedItems.Size = new System.Drawing.Size(712, 146);
            this.grdMultiFixedItems.TabIndex = 10;
            this.grdMultiFixedItems.TableName = "ServiceLocationItem";
            this.grdMultiFixedItems.TriBtnLocation = new System.Drawing.Point(476, 114);
            this.grdMultiFixedItems.TriButtonAlignment = NORDABEX.UMS.FWK.UI.ButtonAlignment.Right;
            this.grdMultiFixedItems.WillNotifyStateChange = false;
            this.grdMultiFixedItems.AddClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.AddClickedHandler(this.AddMFI);
            this.grdMultiFixedItems.EditClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.EditClickedHandler(this.EditMFI);
            this.grdMultiFixedItems.DeleteClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.DeleteClickedHandler(this.DeleteMFI);
            // 
            // grdMultiFixedItemsBase
            // 
            this.grdMultiFixedItemsBase.AlternatingBackColor = System.Drawing.SystemColors.ControlLight;
            this.grdMultiFixedItemsBase.DataMember = "";
            this.grdMultiFixedItemsBase.Location = new System.Drawing.Point(0, 0);
            this.grdMultiFixedItemsBase.Name = "object_59cb6dbb_9e69_49a5_87fa_71e4a98c319c";
            this.grdMultiFixedItemsBase.ParentElement = null;
            this.grdMultiFixedItemsBase.PrimaryKey = "ServiceLocationItemID";
            this.grdMultiFixedItemsBase.Size = new System.Drawing.Size(708, 104);
            this.grdMultiFixedItemsBase.TabIndex = 2;
            this.grdMultiFixedItemsBase.TabStop = false;
            // 
            // AddEditMultiFixedItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(759, 238);
            this.Controls.Add(this.grpInstalledMFI);
            this.Name = "AddEditMultiFixedItem";
            this.Text = "Edit Multiple Fixed Items";
            this.Controls.SetChildIndex(this.grpInstalledMFI, 0);
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.grpInstalledMFI.ResumeLayout(false);
            this.grdMultiFixedItems.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdMultiFixedItemsBase)).EndInit();
            this.ResumeLayout(false);

		}


	}
}
