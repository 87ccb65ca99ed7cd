/*
 * Implements a setup form that lists contact types in a read-only grid, whose add, edit and delete
 * buttons depend on the user's permission level. PreLoadData reads the permission, applies the
 * grid style and fills the grid from ICommonUtils.ListContactTypes through RemoteObjects. Add,
 * edit and delete each call the server or a dialog and then reload the grid. Errors from the
 * server are shown in message boxes instead of being rethrown.
 */
using NORDABEX.UMS.Interfaces;
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common.Controllers.Contact;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using NORDABEX.UMS.Shared.Models;


namespace NORDABEX.UMS.Client.Common.Forms.Contacts
{
	public class SetupContactType : NordabexBaseSetupForm
    {

		#region private member variables

		/// <summary>
		/// Set once in PreLoadData; grdContactTypes_SelectedRowChanged uses it to decide which
		/// buttons stay enabled.
		/// </summary>
		private AccessPermission PermissionLevel;
		#endregion
        #region private member variables



		private System.ComponentModel.Container components = null;
		/// <summary>
		/// The grid's TableName and the style's MappingName are both "ContactTypes", matching the
		/// table that PopulateGrid builds.
		/// </summary>
		private NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridTbg grdContactTypes;
		#endregion




		#region constructors and destructor	
	
		public SetupContactType()
		{
			InitializeComponent();
			
		}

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
		#endregion

        #region private methods

		private void InitializeComponent()
		{
            this.grdContactTypes = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridTbg();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(300, 257);
            // 
            // grdContactTypes
            // 
            this.grdContactTypes.AddBtnTag = "NordabexAddBtn";
            this.grdContactTypes.AddBtnText = "";
            this.grdContactTypes.AllowNavigation = true;
            this.grdContactTypes.DataMember = "";
            this.grdContactTypes.DataSource = null;
            this.grdContactTypes.DeleteBtnTag = "NordabexDeleteBtn";
            this.grdContactTypes.DeleteBtnText = "";
            this.grdContactTypes.DeleteDialogResult = System.Windows.Forms.DialogResult.None;
            this.grdContactTypes.DeleteTitleID = 0;
            this.grdContactTypes.DialogButtons = System.Windows.Forms.MessageBoxButtons.YesNo;
            this.grdContactTypes.DialogDefaultButton = System.Windows.Forms.MessageBoxDefaultButton.Button1;
            this.grdContactTypes.DialogIcon = System.Windows.Forms.MessageBoxIcon.Question;
            this.grdContactTypes.EditBtnTag = "NordabexEditBtn";
            this.grdContactTypes.EditBtnText = "";
            this.grdContactTypes.EnableAddBtn = true;
            this.grdContactTypes.EnableDeleteBtn = true;
            this.grdContactTypes.EnableEditBtn = true;
            this.grdContactTypes.EnableMultipleSelection = false;
            this.grdContactTypes.FlatMode = false;
            this.grdContactTypes.FormId = 0;
            this.grdContactTypes.GridSize = new System.Drawing.Size(400, 240);
            this.grdContactTypes.HeaderKey = null;
            this.grdContactTypes.HeaderTextID = 0;
            this.grdContactTypes.IsColumnResized = false;
            this.grdContactTypes.Location = new System.Drawing.Point(13, 13);
            this.grdContactTypes.MessageID = 132;
            this.grdContactTypes.Name = "grdContactTypes";
            this.grdContactTypes.ParentElement = null;
            this.grdContactTypes.Position = -1;
            this.grdContactTypes.PrimaryKey = null;
            this.grdContactTypes.ReadOnly = true;
            this.grdContactTypes.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.SingleRow;
            this.grdContactTypes.Size = new System.Drawing.Size(362, 273);
            this.grdContactTypes.TabIndex = 1;
            this.grdContactTypes.TableName = "ContactTypes";
            this.grdContactTypes.Tag = "grdContactTypes";
            this.grdContactTypes.TriBtnLocation = new System.Drawing.Point(40, 243);
            this.grdContactTypes.TriButtonAlignment = NORDABEX.UMS.FWK.UI.ButtonAlignment.ButtonRight;
            this.grdContactTypes.WillNotifyStateChange = false;
            this.grdContactTypes.AddClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.AddClickedHandler(this.grdContactTypes_AddClick);
            this.grdContactTypes.EditClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.EditClickedHandler(this.grdContactTypes_EditClick);
            this.grdContactTypes.DeleteClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.DeleteClickedHandler(this.grdContactTypes_DeleteClick);
            this.grdContactTypes.SelectedRowChanged += new NORDABEX.UMS.FWK.UI.DataGrid.SelectedRowChangedHandler(this.grdContactTypes_SelectedRowChanged);
            // 
            // SetupContactType
            // 
            this.ClientSize = new System.Drawing.Size(386, 290);
            this.Controls.Add(this.grdContactTypes);
            this.Name = "SetupContactType";
            this.Tag = "SetupContactType";
            this.Text = "Setup Contact Type";
            this.Controls.SetChildIndex(this.grdContactTypes, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.ResumeLayout(false);

		}

		/// <summary>
		/// All three buttons are disabled first and then re-enabled by level, each level adding to
		/// the one below it: Add enables add, Edit also enables edit, and Delete enables all three.
		/// None or any unknown level closes the form.
		/// </summary>
		private void grdContactTypes_SelectedRowChanged()
		{
            GetSelectedRow();
			grdContactTypes.AddBtnEnable =false;
			grdContactTypes.EditBtnEnable = false;
			grdContactTypes.DeleteBtnEnable = false;
			switch (PermissionLevel)
			{
				case AccessPermission.View:
					break;
				case AccessPermission.Add:
					grdContactTypes.AddBtnEnable = true;
					break;
				case AccessPermission.Edit:
					grdContactTypes.EditBtnEnable = true;
					grdContactTypes.AddBtnEnable = true;
					break;
				case AccessPermission.Delete:
					grdContactTypes.DeleteBtnEnable = true;
					grdContactTypes.EditBtnEnable = true;
					grdContactTypes.AddBtnEnable = true;
					break;
				case AccessPermission.None:
				default:
					Close();
					break;
			}
		}

		/// <summary>
		/// Returns the first selected row, or null when nothing is selected. The grid uses
		/// single-row selection.
		/// </summary>
		private DataRow GetSelectedRow()
		{
			DataRow selectedRow = null;
			DataTable selectedRows = grdContactTypes.GetSelectedRows();
			if (selectedRows != null && selectedRows.Rows.Count > 0 )
			{
				selectedRow = selectedRows.Rows[0];
			}
			return selectedRow;
		}
		#endregion

		#region overrides

		/// <summary>
		/// The grid is selected and focused after the base load so that keyboard input goes to it.
		/// </summary>
		public override void FormLoad()
		{
			base.FormLoad ();
			grdContactTypes.Select();
			grdContactTypes.Focus();
			NotifyStateChange();
		}

		/// <summary>
		/// Builds a model without RowVersion. The casts throw if a cell holds DBNull, and a null
		/// row gives a null model.
		/// </summary>
		private NORDABEX.UMS.Shared.Models.ContactType GetContactTypeModelFromEditingRow(DataRow Row)
		{
			NORDABEX.UMS.Shared.Models.ContactType contactType = null;
			if (Row != null)
			{
				contactType = new NORDABEX.UMS.Shared.Models.ContactType {
						Name = (string)Row["ContactType"], 
						IsSystem = (bool)Row["IsSystem"], 
						ContactTypeID = (int)Row["ContactTypeID"],
						ContactTypeEntity = new NORDABEX.UMS.Shared.Models.ContactTypeEntity{ContactTypeEntityID = (int)Row["ContactTypeEntityID"], Name = (string)Row["ContactTypeEntity"]}
				};
			}				
			return contactType;
		}

		private void grdContactTypes_EditClick()
		{
			DataRow dr = GetSelectedRow();
			NORDABEX.UMS.Shared.Models.ContactType currentContactType = GetContactTypeModelFromEditingRow(dr); 
			// With no selected row, the model is null and there is nothing to edit.
			if (currentContactType == null)
				return;
			// The edit goes through the controller by ID, and the grid is reloaded afterwards so
			// that any change appears.
			EditContactTypeController.EditContact(this, currentContactType.ContactTypeID);
					
            this.PopulateGrid();
		}
		
		private void grdContactTypes_AddClick()
		{
			try
			{
				// The using block disposes the dialog once it has closed. The grid is reloaded
				// whatever the dialog returned.
				using(EditContactType editContactTypeForm = new EditContactType())
				{
					editContactTypeForm.StartPosition = FormStartPosition.CenterParent;
				    OpenAddDialog(editContactTypeForm, grdContactTypes);
					PopulateGrid();
				}
			}
			catch (FacadeException fe)
			{
				// Facade errors show their own message; other exceptions are turned into text by
				// CustomMessage.
				MessageBox.Show(this, fe.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception ex)				
			{
				MessageBox.Show(this,CustomMessage.Get(ex, ErrorType.Standard), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}	
		}

		private void grdContactTypes_DeleteClick()
		{
			DataRow selectedRow = GetSelectedRow();
			// This conversion includes RowVersion, so the delete sends the version that was read
			// when the grid was last filled.
			NORDABEX.UMS.Shared.Models.ContactType ContactTypeToDelete = GetContactTypeModelFromRow(selectedRow);
			
			try
			{
                RemoteObjects.Invoke(
                    (ICommonUtils r) => r.DeleteContactType(ContactTypeToDelete));
                // The grid is reloaded only when the delete call returns without throwing.
                PopulateGrid();
			}
			catch (FacadeException fe)
			{
				MessageBox.Show(this, fe.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception ex)				
			{
				MessageBox.Show(this,CustomMessage.Get(ex, ErrorType.Standard), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}	
		}

        /// <summary>
        /// Returns true only when reading the permission, styling the grid and filling it all
        /// complete without an exception. On a facade error it shows the message and returns false,
        /// and for error code 90017 it also closes the form.
        /// </summary>
        public override bool PreLoadData()
        {
            try
            {
                // Read before the grid is filled, so the button rules have a level to check when
                // rows change.
                PermissionLevel = (AccessPermission)AccessManager.GetPermission(UMSActivity.SetupContactTypes);


                ApplyGridStyle();


                PopulateGrid();

                

                return true;
            }
            catch (FacadeException fe)
            {
                MessageBox.Show(this, fe.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);

                if (fe.ErrorCode == 90017)
                {
                    Close();
                }

                return false;

            }
            catch (Exception ex)
            {
                // Unlike the facade branch, this message box is owned by the form's owner.
                MessageBox.Show(this.Owner, CustomMessage.Get(ex, ErrorType.Standard), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// The DataGrid applies a table style only when its MappingName matches the bound table's
        /// name. Only the three styled columns, at widths 200, 100 and 60, are shown; the ID and
        /// RowVersion columns stay hidden.
        /// </summary>
        private void ApplyGridStyle()
		{

			//Create a new DataGridTableStyle mapped to the ContactTypes mapping name
			DataGridTableStyle style = new DataGridTableStyle();
			style.RowHeadersVisible = false;
			style.MappingName = "ContactTypes";

			//Setup the ContactType column in the grid
			DataGridColumnStyle gridCol;
			gridCol = new DataGridStringColumn();
			gridCol.MappingName = "ContactType";
			gridCol.HeaderText = "";
			gridCol.NullText = "";
			gridCol.Width = 200;
			style.GridColumnStyles.Add(gridCol);

			//Setup the ContactTypeEntity column in the grid
			gridCol = new DataGridStringColumn();
			gridCol.MappingName = "ContactTypeEntity";
			gridCol.HeaderText = "";
			gridCol.NullText = "";
			gridCol.Width = 100;
			style.GridColumnStyles.Add(gridCol);

            gridCol = new DataGridCheckBoxColumn();
            gridCol.HeaderText = "";
            gridCol.MappingName = "IsSystem";
            gridCol.NullText = "";
            gridCol.Width = 60;
            style.GridColumnStyles.Add(gridCol);

			grdContactTypes.TableStyles.Add(style); 
		}

		/// <summary>
		/// Builds a new table on each call, so every reload replaces the rows that were shown
		/// before.
		/// </summary>
		private void PopulateGrid()
		{
			DataTable dtContactTypes = new DataTable();
			dtContactTypes.Columns.Add("ContactTypeID", typeof(int));
			dtContactTypes.Columns.Add("ContactType", typeof(string));
			dtContactTypes.Columns.Add("ContactTypeEntity", typeof(string));
			dtContactTypes.Columns.Add("ContactTypeEntityID", typeof(int));
            dtContactTypes.Columns.Add("IsSystem", typeof(bool));
            dtContactTypes.Columns.Add("RowVersion", typeof(byte[]));
			dtContactTypes.TableName = "ContactTypes";

			try
			{
			    var contactTypes = RemoteObjects.Invoke(
			        (ICommonUtils r) => r.ListContactTypes());
                foreach (NORDABEX.UMS.Shared.Models.ContactType contactType in contactTypes)
                {

                    // Entries with an ID of zero or less are skipped; for IDs 0, 3 and 5, the
                    // table gets two rows.
                    if (contactType.ContactTypeID > 0)
                    {
                        DataRow row = dtContactTypes.NewRow();

                        row["ContactTypeID"] = contactType.ContactTypeID;
                        row["ContactType"] = contactType.Name;
                        // ContactTypeEntity is read without a null check, so a null value throws
                        // and is reported by the generic catch.
                        row["ContactTypeEntityID"] = contactType.ContactTypeEntity.ContactTypeEntityID;
                        row["ContactTypeEntity"] = contactType.ContactTypeEntity.Name;
                        row["IsSystem"] = contactType.IsSystem;
                        // RowVersion is kept in the hidden column so that
                        // GetContactTypeModelFromRow can pass it to the delete.
                        row["RowVersion"] = contactType.RowVersion; 

                        dtContactTypes.Rows.Add(row);
                    }
                }



                if (dtContactTypes != null)
				{
					dtContactTypes.TableName = "ContactTypes";
					// Assigning a new DataSource rebinds the grid, and NotifyStateChange runs
					// after the new data is in place.
					grdContactTypes.DataSource = dtContactTypes;
				}
				NotifyStateChange();
			}
			catch (FacadeException fe)
			{
				MessageBox.Show(this, fe.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception ex)				
			{
				MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Standard), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}	
		}

		/// <summary>
		/// Like GetContactTypeModelFromEditingRow, but this one also copies RowVersion. A DBNull in
		/// any cell makes its cast throw.
		/// </summary>
		private NORDABEX.UMS.Shared.Models.ContactType GetContactTypeModelFromRow(DataRow Row)
		{
			NORDABEX.UMS.Shared.Models.ContactType contactType = null;
			if (Row != null)
			{
				contactType = new NORDABEX.UMS.Shared.Models.ContactType {
                        Name = (string)Row["ContactType"], 
                        IsSystem = (bool)Row["IsSystem"], 
                        ContactTypeID = (int)Row["ContactTypeID"],
                        RowVersion = (byte[])Row["RowVersion"],
                        ContactTypeEntity = new NORDABEX.UMS.Shared.Models.ContactTypeEntity{ContactTypeEntityID = (int)Row["ContactTypeEntityID"], Name = (string)Row["ContactTypeEntity"]}
				};
			}
			
			return contactType;
		}
		#endregion
	}
}
