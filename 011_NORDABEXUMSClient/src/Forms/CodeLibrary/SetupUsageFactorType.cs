/*
 * Shows the current company's usage factor types in a read-only grid, with add, edit and delete
 * buttons that the grid supplies. PreLoadData names the grid's table and key, then PopulateGrid
 * fetches the table through the remote code library and binds it. Column styles are built only on
 * the first load. Add and edit open an EditUsageFactorType dialog through base-class helpers and
 * then reload. Delete flags the selected row and sends it as DataSet XML to EditUsageFactorType,
 * and reloads even when that call fails. Service-layer errors show their own message, and other
 * errors are worded by CustomMessage.
 */
using System;
using System.Data;
using System.Windows.Forms;

using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;

namespace NORDABEX.UMS.Client.Forms.CodeLibrary
{
    using Common = NORDABEX.UMS.Client.Common;
    public class SetupUsageFactorType : NordabexBaseSetupForm
    {
        private System.ComponentModel.IContainer components;
		/// <summary>
		/// Replaced by every PopulateGrid call; the last table fetched is disposed with the form.
		/// </summary>
		DataTable dtbUsageFactorType = new DataTable();
        NordabexDataGridTbg grdSetupUsageFactorType;
        DataSet dsUsageFactorTypeOptions = new DataSet();

        public SetupUsageFactorType()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }
		
        /// <summary>
        /// The designer leaves PrimaryKey null, so the key is set here before the first load;
        /// returns false after showing the error if loading fails.
        /// </summary>
        public override bool PreLoadData()
		{
            try
            {
                grdSetupUsageFactorType.TableName = "UsageFactorType";
                grdSetupUsageFactorType.PrimaryKey = "UsageFactorTypeID";
                PopulateGrid();
                return true;
            }
            catch (UMS.ExceptionManager.FacadeException ex)
            {
                MessageBox.Show(Owner, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(Owner, Common.CustomMessage.Get(ex, Enumerations.ErrorType.Error), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        private void PopulateGrid()
        {
            dtbUsageFactorType = RemoteObjects.Invoke<ICodeLibrary, DataTable>(objCodeLibrary =>
                objCodeLibrary.ListUsageFactorTypes(NORDABEXInit.CompanyID));

            // The style is added only once, so repeated reloads do not stack duplicate table
            // styles. Its MappingName comes from the first table fetched, so later tables must
            // keep that TableName to stay styled.
            if (grdSetupUsageFactorType.TableStyles.Count == 0)
            {
                ApplyGridStyle();
            }
            grdSetupUsageFactorType.DataSource = dtbUsageFactorType;
            grdSetupUsageFactorType.Refresh();
        }

        private void ApplyGridStyle()
        {
            DataGridTableStyle dgTableStyleUsageFactorType = new DataGridTableStyle();
            dgTableStyleUsageFactorType.MappingName = dtbUsageFactorType.TableName;
            dgTableStyleUsageFactorType.RowHeadersVisible = false;

            // Width 0 hides the ID column while keeping it in the table style; the UserAltered
            // column below is hidden the same way.
            DataGridColumnStyle colUsageFactorTypeID = new DataGridIntegerColumn();
            colUsageFactorTypeID.MappingName = "UsageFactorTypeID";
            colUsageFactorTypeID.HeaderText = "";
            colUsageFactorTypeID.NullText = "";
            colUsageFactorTypeID.Width = 0;
            dgTableStyleUsageFactorType.GridColumnStyles.Add(colUsageFactorTypeID);

            DataGridColumnStyle colUsageFactorType = new DataGridStringColumn();
            colUsageFactorType.MappingName = "UsageFactorType";
            colUsageFactorType.HeaderText = "";
            colUsageFactorType.NullText = "";
            colUsageFactorType.Width = 330;
            dgTableStyleUsageFactorType.GridColumnStyles.Add(colUsageFactorType);

            DataGridColumnStyle colUserAlteredID = new DataGridIntegerColumn();
            colUserAlteredID.MappingName = "UserAltered";
            colUserAlteredID.HeaderText = "";
            colUserAlteredID.NullText = "";
            colUserAlteredID.Width = 0;
            dgTableStyleUsageFactorType.GridColumnStyles.Add(colUserAlteredID);

            grdSetupUsageFactorType.TableStyles.Add(dgTableStyleUsageFactorType);
        }


		#region EVENT HANDLERS OF BUTTON GROUP

        private void grpSetupUsageFactorType_AddClicked()
		{
			try
			{
				using (EditUsageFactorType frmEditUsageFactorType = new EditUsageFactorType())
				{
					// The grid is reloaded once OpenAddDialog returns, whatever the dialog's
					// result was.
					OpenAddDialog(frmEditUsageFactorType,grdSetupUsageFactorType);
                    PopulateGrid();
				}
			}
			catch (UMS.ExceptionManager.FacadeException ex)
			{
				MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception ex) 
			{
				MessageBox.Show(this, Common.CustomMessage.Get(ex, Enumerations.ErrorType.Error), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
        }

        private void grpSetupUsageFactorType_EditClicked()
		{
			try
			{
				using (EditUsageFactorType frmEditUsageFactorType = new EditUsageFactorType() )
				{
					// Unlike the add path, the edit dialog is given this form as FormParent.
					frmEditUsageFactorType.FormParent = this;
					OpenEditDialog(frmEditUsageFactorType , grdSetupUsageFactorType);
                    PopulateGrid(); 
				}
			}
			catch (UMS.ExceptionManager.FacadeException ex)
			{
				MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception ex) 
			{
				MessageBox.Show(this, Common.CustomMessage.Get(ex, Enumerations.ErrorType.Error), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void grpSetupUsageFactorType_DeleteClicked()
		{
			try
			{
                // The designer turns off multiple selection, so Rows[0] is the one selected row.
                // If the table is empty, Rows[0] throws, and the general catch below reports it.
                DataTable dtDelete = grdSetupUsageFactorType.GetSelectedRows();
	            // Deletion is expressed as an IsDelete flag on the row, which is sent to
	            // EditUsageFactorType rather than to a separate delete call.
	            dtDelete.Rows[0]["IsDelete"] = true;
                DataSet dsDelete = new DataSet();
                dsDelete.Tables.Add(dtDelete);
               
                RemoteObjects.Invoke<ICodeLibrary>(objCodeLibrary =>
                   objCodeLibrary.EditUsageFactorType(dsDelete.GetXml()));

                PopulateGrid();
            }
			catch (UMS.ExceptionManager.FacadeException ex)
			{
				MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Reloads so the grid matches the server after the failed call; ReloadAfterFailure
                // keeps a second failure from raising another error.
                ReloadAfterFailure();
			}
			catch (Exception ex) 
			{
				MessageBox.Show(this, Common.CustomMessage.Get(ex, Enumerations.ErrorType.Error), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                ReloadAfterFailure();
            }
        }

        private void ReloadAfterFailure()
        {
            try
            {
                PopulateGrid();
            }
            catch (Exception)
            {
                // The original error has already been shown; a failed reload leaves the grid as it was.
            }
        }

        /// <summary>
        /// Only refresh requests from this grid cause a reload; other senders are ignored.
        /// </summary>
        protected override void OnRefreshControl(object sender)
        {
            if( sender == grdSetupUsageFactorType )
            {
                PopulateGrid();
            }
        }

        #endregion

        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                // The fetched DataTable is disposed along with the designer components.
                if( components != null )
                {
                    components.Dispose();
                }
				if (dtbUsageFactorType != null)
				{ 
					dtbUsageFactorType.Dispose();
				}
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
            this.components = new System.ComponentModel.Container();
            this.grdSetupUsageFactorType = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridTbg();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.Blue;
            this.btnClose.Location = new System.Drawing.Point(272, 260);
            this.btnClose.TabIndex = 20;
            // 
            // grdSetupUsageFactorType
            // 
            this.grdSetupUsageFactorType.AddBtnTag = "NordabexAddBtn";
            this.grdSetupUsageFactorType.AddBtnText = "Add...";
            this.grdSetupUsageFactorType.DataMember = "";
            this.grdSetupUsageFactorType.DataSource = null;
            this.grdSetupUsageFactorType.DeleteBtnTag = "NordabexDeleteBtn";
            this.grdSetupUsageFactorType.DeleteBtnText = "Delete";
            this.grdSetupUsageFactorType.DeleteDialogResult = System.Windows.Forms.DialogResult.None;
            this.grdSetupUsageFactorType.DeleteTitleID = 108;
            this.grdSetupUsageFactorType.DialogButtons = System.Windows.Forms.MessageBoxButtons.YesNo;
            this.grdSetupUsageFactorType.DialogDefaultButton = System.Windows.Forms.MessageBoxDefaultButton.Button1;
            this.grdSetupUsageFactorType.DialogIcon = System.Windows.Forms.MessageBoxIcon.Question;
            this.grdSetupUsageFactorType.EditBtnTag = "NordabexEditBtn";
            this.grdSetupUsageFactorType.EditBtnText = "Edit...";
            this.grdSetupUsageFactorType.EnableAddBtn = true;
            this.grdSetupUsageFactorType.EnableDeleteBtn = true;
            this.grdSetupUsageFactorType.EnableEditBtn = true;
            this.grdSetupUsageFactorType.EnableMultipleSelection = false;
            this.grdSetupUsageFactorType.FlatMode = false;
            this.grdSetupUsageFactorType.FormId = 0;
            this.grdSetupUsageFactorType.GridSize = new System.Drawing.Size(335, 240);
            this.grdSetupUsageFactorType.HeaderKey = null;
            this.grdSetupUsageFactorType.HeaderTextID = 0;
            this.grdSetupUsageFactorType.IsColumnResized = false;
            this.grdSetupUsageFactorType.Location = new System.Drawing.Point(10, 10);
            this.grdSetupUsageFactorType.MessageID = 132;
            this.grdSetupUsageFactorType.Name = "grdSetupUsageFactorType";
            this.grdSetupUsageFactorType.Position = -1;
            this.grdSetupUsageFactorType.PrimaryKey = null;
            this.grdSetupUsageFactorType.ReadOnly = true;
            this.grdSetupUsageFactorType.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.Row;
            this.grdSetupUsageFactorType.Size = new System.Drawing.Size(335, 273);
            this.grdSetupUsageFactorType.TabIndex = 10;
            this.grdSetupUsageFactorType.TableName = "UsageFactorType";
            this.grdSetupUsageFactorType.TriBtnLocation = new System.Drawing.Point(20, 250);
            this.grdSetupUsageFactorType.TriButtonAlignment = NORDABEX.UMS.FWK.UI.ButtonAlignment.Left;
            this.grdSetupUsageFactorType.WillNotifyStateChange = false;
            this.grdSetupUsageFactorType.DeleteClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.DeleteClickedHandler(this.grpSetupUsageFactorType_DeleteClicked);
            this.grdSetupUsageFactorType.EditClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.EditClickedHandler(this.grpSetupUsageFactorType_EditClicked);
            this.grdSetupUsageFactorType.AddClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.AddClickedHandler(this.grpSetupUsageFactorType_AddClicked);
            // 
            // SetupUsageFactorType
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(357, 294);
            this.Controls.Add(this.grdSetupUsageFactorType);
            this.Name = "SetupUsageFactorType";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Tag = "SetupUsageFactorType";
            this.Text = "SetupUsageFactorType";
            this.FormID = 231;
            this.Controls.SetChildIndex(this.grdSetupUsageFactorType, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
