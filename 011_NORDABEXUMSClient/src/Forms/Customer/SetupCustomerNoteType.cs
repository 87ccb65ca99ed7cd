/*
 * Lists customer note types in a read-only grid and lets the user add, edit and delete them.
 * PreLoadData applies the column styles and fills the grid from the remote ICustomer service. Add
 * and edit open an EditCustomerNoteType dialog through the base setup form's helpers, and delete
 * sends a NoteType model built from the selected row to ICommonUtils. Each successful action
 * reloads the whole grid, and changing the selected row turns the edit and delete buttons off for
 * system rows. Errors appear in message boxes: a FacadeException shows its own message, and other
 * exceptions go through CustomMessage.Get.
 */
using System;
using System.Data;
using System.Windows.Forms;

using NORDABEX.UMS.Client.Forms.CodeLibrary;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;

using DescriptionBase = NORDABEX.UMS.Shared.Models.Common.DescriptionBase;
using NordabexBtnGrp = NORDABEX.UMS.FWK.UI.NordabexBtnGrp;

namespace NORDABEX.UMS.Client.Forms.Customer
{
    using Common = NORDABEX.UMS.Client.Common;
    public class SetupCustomerNoteType : NordabexBaseSetupForm
    {

        #region "Constructor and Finalizer"
        public SetupCustomerNoteType()
        {
            //This call is required by the Windows Form Designer.
            InitializeComponent();
        }
        #endregion

        #region "Windows Form Designer generated code "
        //Required by the Windows Form Designer
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Read-only, single-selection grid bound to the table named NoteTypes; its add, edit,
        /// delete and selection events drive the handlers below.
        /// </summary>
        private NordabexDataGridTbg grdCustomerNoteTypes;

        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.
        //Do not modify it using the code editor.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.grdCustomerNoteTypes = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridTbg();
            this.SuspendLayout();
            //
            //btnClose
            //
            this.btnClose.Location = new System.Drawing.Point(271, 255);
            //
            //grdCustomerNoteTypes
            //
            this.grdCustomerNoteTypes.AddBtnTag = "NordabexAddBtn";
            this.grdCustomerNoteTypes.AddBtnText = "";
            this.grdCustomerNoteTypes.AllowNavigation = true;
            this.grdCustomerNoteTypes.DataMember = "";
            this.grdCustomerNoteTypes.DataSource = null;
            this.grdCustomerNoteTypes.DeleteBtnTag = "NordabexDeleteBtn";
            this.grdCustomerNoteTypes.DeleteBtnText = "";
            this.grdCustomerNoteTypes.DeleteDialogResult = System.Windows.Forms.DialogResult.None;
            this.grdCustomerNoteTypes.DeleteTitleID = ((int)(0));
            this.grdCustomerNoteTypes.DialogButtons = System.Windows.Forms.MessageBoxButtons.YesNo;
            this.grdCustomerNoteTypes.DialogDefaultButton = System.Windows.Forms.MessageBoxDefaultButton.Button1;
            this.grdCustomerNoteTypes.DialogIcon = System.Windows.Forms.MessageBoxIcon.Question;
            this.grdCustomerNoteTypes.EditBtnTag = "NordabexEditBtn";
            this.grdCustomerNoteTypes.EditBtnText = "";
            this.grdCustomerNoteTypes.EnableAddBtn = true;
            this.grdCustomerNoteTypes.EnableMultipleSelection = false;
            this.grdCustomerNoteTypes.FlatMode = false;
            this.grdCustomerNoteTypes.FormId = ((int)(0));
            this.grdCustomerNoteTypes.GridSize = new System.Drawing.Size(335, 240);
            this.grdCustomerNoteTypes.HeaderKey = null;
            this.grdCustomerNoteTypes.HeaderTextID = ((int)(0));
            this.grdCustomerNoteTypes.IsColumnResized = false;
            this.grdCustomerNoteTypes.Location = new System.Drawing.Point(13, 13);
            this.grdCustomerNoteTypes.MessageID = 132;
            this.grdCustomerNoteTypes.Name = "grdCustomerNoteTypes";
            this.grdCustomerNoteTypes.ParentElement = null;
            this.grdCustomerNoteTypes.Position = -1;
            this.grdCustomerNoteTypes.PrimaryKey = null;
            this.grdCustomerNoteTypes.ReadOnly = true;
            this.grdCustomerNoteTypes.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.FullRowSelect;
            this.grdCustomerNoteTypes.Size = new System.Drawing.Size(335, 273);
            this.grdCustomerNoteTypes.TabIndex = 1;
            this.grdCustomerNoteTypes.TableName = "NoteTypes";
            this.grdCustomerNoteTypes.Tag = "grdCustomerNoteTypes";
            this.grdCustomerNoteTypes.TriBtnLocation = new System.Drawing.Point(14, 243);
            this.grdCustomerNoteTypes.TriButtonAlignment = NORDABEX.UMS.FWK.UI.ButtonAlignment.Center;
            this.grdCustomerNoteTypes.WillNotifyStateChange = false;
            this.grdCustomerNoteTypes.EditClick += new NordabexBtnGrp.EditClickedHandler(this.grdCustomerNoteTypes_EditClick);
            this.grdCustomerNoteTypes.AddClick += new NordabexBtnGrp.AddClickedHandler(this.grdCustomerNoteTypes_AddClick);
            this.grdCustomerNoteTypes.DeleteClick += new NordabexBtnGrp.DeleteClickedHandler(this.grdCustomerNoteTypes_DeleteClick);
            this.grdCustomerNoteTypes.SelectedRowChanged += new NORDABEX.UMS.FWK.UI.DataGrid.SelectedRowChangedHandler(this.grdCustomerNoteTypes_SelectedRowChanged);
            //
            //SetupCustomerNoteType
            //
            this.ClientSize = new System.Drawing.Size(358, 290);
            this.Controls.Add(this.grdCustomerNoteTypes);
            this.Name = "SetupCustomerNoteType";
            this.Text = "Setup Customer Note Type";
            this.Tag = "SetupCustomerNoteType";
            this.Controls.SetChildIndex(this.grdCustomerNoteTypes, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.ResumeLayout(false);
        }
        //UserForm overrides dispose to clean up the component list.
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer components container when it exists, then lets the base form
            // release the rest.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        /// <summary>
        /// Edit and delete are disabled only when a row is selected and its IsSystem value is true.
        /// With no selection, or with a non-system row, both buttons are enabled.
        /// </summary>
        private void grdCustomerNoteTypes_SelectedRowChanged()
        {
            DataRow SelectedRow = GetSelectedRow();
            if (SelectedRow != null && (bool)SelectedRow["IsSystem"] == true)
            {
                grdCustomerNoteTypes.nordabexTriBtn.NordabexEditBtn.Enabled = false;
                grdCustomerNoteTypes.nordabexTriBtn.NordabexDeleteBtn.Enabled = false;
            }
            else
            {
                grdCustomerNoteTypes.nordabexTriBtn.NordabexEditBtn.Enabled = true;
                grdCustomerNoteTypes.nordabexTriBtn.NordabexDeleteBtn.Enabled = true;
            }
        }

        /// <summary>
        /// Returns the first row of the grid's selected-rows table, or null when that table is null
        /// or empty. Multiple selection is off in the designer, so that first row is the one
        /// selected row.
        /// </summary>
        private DataRow GetSelectedRow()
        {
            DataRow Row = null;
            DataTable Values = grdCustomerNoteTypes.GetSelectedRows();

            if (Values != null && Values.Rows.Count > 0)
            {
                Row = Values.Rows[0];
            }
            return Row;
        }

        /// <summary>
        /// The state-change notification is raised only after the base load has finished.
        /// </summary>
        public override void FormLoad()
        {
            base.FormLoad();
            this.NotifyStateChange();
        }

        /// <summary>
        /// The grid is reloaded once the dialog returns, whatever its result, and the using block
        /// then disposes the dialog. A FacadeException shows its own message, while any other
        /// exception is shown through CustomMessage.Get.
        /// </summary>
        private void grdCustomerNoteTypes_AddClick()
        {
            try
            {
                using (EditCustomerNoteType AddNoteTypeDialog = new EditCustomerNoteType())
                {
                    AddNoteTypeDialog.StartPosition = FormStartPosition.CenterParent;
                    OpenAddDialog(AddNoteTypeDialog, grdCustomerNoteTypes);
                    PopulateGrid();
                }

            }
            catch (NORDABEX.UMS.ExceptionManager.FacadeException exUMSDB)
            {
                MessageBox.Show(this, exUMSDB.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, Common.CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Same flow as adding, except the dialog goes to OpenEditDialog with the grid; the grid is
        /// reloaded after the dialog returns.
        /// </summary>
        private void grdCustomerNoteTypes_EditClick()
        {

            try
            {
                using (EditCustomerNoteType doEditNoteType = new EditCustomerNoteType())
                {
                    doEditNoteType.StartPosition = FormStartPosition.CenterParent;
                    OpenEditDialog(doEditNoteType, grdCustomerNoteTypes);
                    PopulateGrid();
                }

            }
            catch (NORDABEX.UMS.ExceptionManager.FacadeException exUMSDB)
            {
                MessageBox.Show(this, exUMSDB.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, Common.CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The model is built from the selected row before the remote call. DeleteNoteType receives
        /// it together with the current AccessManager.UserIDNo, and the grid is reloaded only if
        /// that call returns without throwing.
        /// </summary>
        private void grdCustomerNoteTypes_DeleteClick()
        {
            DataRow RowToDelete = this.GetSelectedRow();
            NoteType NoteTypeToDelete = GetNoteTypeModelFromRow(RowToDelete);

            try
            {

                RemoteObjects.Invoke<ICommonUtils>(commonUtilsObject =>
                {
                    commonUtilsObject.DeleteNoteType(NoteTypeToDelete, NORDABEX.UMS.FWK.UI.AccessManager.UserIDNo);
                });
                PopulateGrid();
            }
            catch (NORDABEX.UMS.ExceptionManager.FacadeException exUMSDB)
            {
                MessageBox.Show(this, exUMSDB.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, Common.CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Returns true once the style is applied and the grid is filled, and false after any
        /// error. For a FacadeException with error code 90017 the form is also closed after the
        /// message. Other exceptions are reported with the form's Owner as the message box owner.
        /// </summary>
        public override bool PreLoadData()
        {
            try
            {

                ApplyGridStyle();
                PopulateGrid();
                return true;
            }
            catch (NORDABEX.UMS.ExceptionManager.FacadeException exUMSDB)
            {
                MessageBox.Show(this, exUMSDB.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                if (exUMSDB.ErrorCode == 90017)
                {
                    Close();
                }
                return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this.Owner, Common.CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// The table style's MappingName matches the TableName that PopulateGrid gives the loaded
        /// table, which is how the grid picks this style for that table.
        /// </summary>
        private void ApplyGridStyle()
        {
            var TableStyle = new DataGridTableStyle();
            TableStyle.RowHeadersVisible = false;
            TableStyle.MappingName = "NoteTypes";

            DataGridColumnStyle NoteTypeID = new UMS.FWK.UI.DataGridColumnStyles.DataGridIntegerColumn();
            NoteTypeID.HeaderText = "Note Type ID";
            NoteTypeID.MappingName = "NoteTypeID";
            NoteTypeID.NullText = "Note Type ID";
            // Width 0 keeps the ID column in the style but hides it; NoteForID below is hidden the
            // same way.
            NoteTypeID.Width = 0;
            TableStyle.GridColumnStyles.Add(NoteTypeID);

            DataGridColumnStyle NoteTypeName = new UMS.FWK.UI.DataGridColumnStyles.DataGridStringColumn();
            NoteTypeName.MappingName = "NoteType";
            NoteTypeName.HeaderText = "";
            NoteTypeName.NullText = "";
            NoteTypeName.Width = 250;
            TableStyle.GridColumnStyles.Add(NoteTypeName);

            DataGridColumnStyle NoteForID = new UMS.FWK.UI.DataGridColumnStyles.DataGridIntegerColumn();
            NoteForID.HeaderText = "Note For ID";
            NoteForID.MappingName = "NoteForID";
            NoteForID.NullText = "Note For ID";
            NoteForID.Width = 0;
            TableStyle.GridColumnStyles.Add(NoteForID);


            // IsSystem is shown as a check box; the same column decides in
            // grdCustomerNoteTypes_SelectedRowChanged whether a row can be edited or deleted.
            DataGridColumnStyle IsSystem = new UMS.FWK.UI.DataGridColumnStyles.DataGridCheckBoxColumn();
            IsSystem.HeaderText = "";
            IsSystem.MappingName = "IsSystem";
            IsSystem.NullText = "";
            IsSystem.Width = 80;
            TableStyle.GridColumnStyles.Add(IsSystem);


            this.grdCustomerNoteTypes.TableStyles.Add(TableStyle);
        }

        /// <summary>
        /// Both catch blocks rethrow, so errors reach the caller, which shows the message. A null
        /// result leaves the previous data source bound, yet the state change is still notified.
        /// </summary>
        private void PopulateGrid()
        {
            DataTable Result = null;

            try
            {
                Result = RemoteObjects.Invoke<ICustomer, DataTable>(objCustomer => objCustomer.ListCustomerNoteTypes());

                if (Result != null)
                {
                    Result.TableName = "NoteTypes";
                    grdCustomerNoteTypes.DataSource = Result;
                }
                this.NotifyStateChange();
            }
            catch (NORDABEX.UMS.ExceptionManager.FacadeException)
            {
                throw;
            }
            catch (Exception)
            {
                throw;
            }
        }


        /// <summary>
        /// Returns null for a null row. Otherwise each column is cast to its model type: NoteForID
        /// as short, NoteType as the description set through the DescriptionBase view of the model,
        /// IsSystem as bool, NoteTypeID as int, and Version_No as the byte array kept in
        /// RowVersion.
        /// </summary>
        private NoteType GetNoteTypeModelFromRow(DataRow Row)
        {
            NoteType Model = null;

            if (Row != null)
            {
                Model = new NoteType() { NoteForID = (short)Row["NoteForID"] };
                DescriptionBase descriptionBase = Model;
                descriptionBase.Description = (string)Row["NoteType"];
                Model.IsSystem = (bool)Row["IsSystem"];
                Model.NoteTypeID = (int)Row["NoteTypeID"];
                Model.RowVersion = (byte[])Row["Version_No"];
            }

            return Model;
        }
    }
}
