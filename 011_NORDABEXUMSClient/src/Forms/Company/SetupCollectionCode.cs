/*
 * Lists a company's collection codes in a grid and lets the user add, edit and delete them.
 * PopulateGrid fetches the list from the remote ICompany service for NORDABEXInit.CompanyID,
 * applies the column styles once and binds the table's default view. PreLoadData, the three grid
 * button handlers and OnRefreshControl all reload through it. The add and edit handlers preset the
 * default flag on an EditCollectionCode dialog, and delete refuses to run while a default row is
 * selected. The shared DataTable field holds the last fetched list, and the add handler reads it
 * to decide whether a new code must become the default.
 */
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common;
using System;
using System.Data;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Forms.Company
{
    public class SetupCollectionCode : NordabexBaseSetupForm
    {
        private System.ComponentModel.IContainer components;
        private NordabexDataGridTbg grdSetupCollectionCode;
        /// <summary>
        /// Set only by PopulateGrid and replaced on every reload. If the service returns null, this
        /// field becomes null while the grid keeps its previous data source.
        /// </summary>
        private DataTable dtbCollectionCodeList;

        private Formatter objFormatter = new Formatter();

        #region "Constructor"
        public SetupCollectionCode()
        {
            InitializeComponent();
        }
        #endregion

        #region "Desconstructor"
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region "Private"
        /// <summary>
        /// Builds a read-only grid with multi-row selection and add, edit and delete buttons, and
        /// wires those buttons to the three handlers below. btnClose belongs to the base form and
        /// is only restyled and repositioned here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grdSetupCollectionCode = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridTbg();
            this.SuspendLayout();
            //
            // btnClose
            //
            this.btnClose.BackColor = System.Drawing.Color.Blue;
            this.btnClose.Location = new System.Drawing.Point(385, 264);
            this.btnClose.TabIndex = 10;
            //
            // grdSetupCollectionCode
            //
            this.grdSetupCollectionCode.AddBtnTag = "NordabexAddBtn";
            this.grdSetupCollectionCode.AddBtnText = "";
            this.grdSetupCollectionCode.AllowNavigation = true;
            this.grdSetupCollectionCode.DataMember = "";
            this.grdSetupCollectionCode.DataSource = null;
            this.grdSetupCollectionCode.DeleteBtnTag = "NordabexDeleteBtn";
            this.grdSetupCollectionCode.DeleteBtnText = "";
            this.grdSetupCollectionCode.DeleteDialogResult = System.Windows.Forms.DialogResult.None;
            this.grdSetupCollectionCode.DeleteTitleID = 113;
            this.grdSetupCollectionCode.DialogButtons = System.Windows.Forms.MessageBoxButtons.YesNo;
            this.grdSetupCollectionCode.DialogDefaultButton = System.Windows.Forms.MessageBoxDefaultButton.Button1;
            this.grdSetupCollectionCode.DialogIcon = System.Windows.Forms.MessageBoxIcon.Question;
            this.grdSetupCollectionCode.EditBtnTag = "NordabexEditBtn";
            this.grdSetupCollectionCode.EditBtnText = "";
            this.grdSetupCollectionCode.EnableAddBtn = true;
            this.grdSetupCollectionCode.EnableDeleteBtn = true;
            this.grdSetupCollectionCode.EnableEditBtn = true;
            this.grdSetupCollectionCode.EnableMultipleSelection = true;
            this.grdSetupCollectionCode.FlatMode = false;
            this.grdSetupCollectionCode.FormId = 0;
            this.grdSetupCollectionCode.GridSize = new System.Drawing.Size(451, 239);
            this.grdSetupCollectionCode.HeaderKey = null;
            this.grdSetupCollectionCode.HeaderTextID = 0;
            this.grdSetupCollectionCode.IsColumnResized = false;
            this.grdSetupCollectionCode.Location = new System.Drawing.Point(10, 10);
            this.grdSetupCollectionCode.MessageID = 132;
            this.grdSetupCollectionCode.Name = "grdSetupCollectionCode";
            this.grdSetupCollectionCode.Position = -1;
            this.grdSetupCollectionCode.PrimaryKey = "CollectionsID";
            this.grdSetupCollectionCode.ReadOnly = true;
            this.grdSetupCollectionCode.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.MultiSimple;
            this.grdSetupCollectionCode.Size = new System.Drawing.Size(451, 278);
            this.grdSetupCollectionCode.TabIndex = 1;
            this.grdSetupCollectionCode.TableName = "Collections";
            this.grdSetupCollectionCode.Tag = "grdSetupCollectionCode";
            this.grdSetupCollectionCode.TriBtnLocation = new System.Drawing.Point(136, 254);
            this.grdSetupCollectionCode.TriButtonAlignment = NORDABEX.UMS.FWK.UI.ButtonAlignment.Center;
            this.grdSetupCollectionCode.WillNotifyStateChange = false;
            this.grdSetupCollectionCode.DeleteClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.DeleteClickedHandler(this.grdSetupCollectionCode_DeleteClick);
            this.grdSetupCollectionCode.EditClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.EditClickedHandler(this.grdSetupCollectionCode_EditClick);
            this.grdSetupCollectionCode.AddClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.AddClickedHandler(this.grdSetupCollectionCode_AddClick);
            //
            // SetupCollectionCode
            //
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = null;
            this.ClientSize = new System.Drawing.Size(471, 294);
            this.Controls.Add(this.grdSetupCollectionCode);
            this.Name = "SetupCollectionCode";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Tag = "SetupCollectionCode";
            this.Text = "Setup Collection Code";
            this.Controls.SetChildIndex(this.grdSetupCollectionCode, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Builds one table style whose MappingName matches the fetched table's name, since the
        /// grid applies a table style only to a table of that name. This is why the style can only
        /// be built once the list is non-null.
        /// </summary>
        private void ApplyGridStyles()
        {
            DataGridTableStyle objDataGridTableStyle = new DataGridTableStyle();
            objDataGridTableStyle.MappingName = dtbCollectionCodeList.TableName;
            objDataGridTableStyle.RowHeadersVisible = false;

            // Column Collections ID
            DataGridColumnStyle objDataColumnStyleID = new DataGridStringColumn();
            objDataColumnStyleID.HeaderText = "";
            objDataColumnStyleID.MappingName = "CollectionsID";
            objDataColumnStyleID.NullText = "";
            // A zero width keeps the key column bound but hidden from the user.
            objDataColumnStyleID.Width = 0;
            objDataGridTableStyle.GridColumnStyles.Add(objDataColumnStyleID);

            // Column Collection Code
            DataGridColumnStyle objDataColumnStyleCode = new DataGridStringColumn();
            objDataColumnStyleCode.HeaderText = "";
            objDataColumnStyleCode.MappingName = "CollectionCode";
            objDataColumnStyleCode.NullText = "";
            objDataColumnStyleCode.Width = 90;
            objDataGridTableStyle.GridColumnStyles.Add(objDataColumnStyleCode);

            // Column Collection
            DataGridColumnStyle objDataColumnStyleCollection = new DataGridStringColumn();
            objDataColumnStyleCollection.HeaderText = "";
            objDataColumnStyleCollection.MappingName = "Collection";
            objDataColumnStyleCollection.NullText = "";
            objDataColumnStyleCollection.Width = 270;
            objDataGridTableStyle.GridColumnStyles.Add(objDataColumnStyleCollection);

            DataGridColumnStyle objDataColumnIsDefault = new DataGridBoolColumn();
            objDataColumnIsDefault.HeaderText = "";
            objDataColumnIsDefault.MappingName = "IsDefault";
            objDataColumnIsDefault.NullText = "";
            objDataColumnIsDefault.Width = 87;
            ((DataGridBoolColumn)objDataColumnIsDefault).Alignment = System.Windows.Forms.HorizontalAlignment.Center;
            objDataGridTableStyle.GridColumnStyles.Add(objDataColumnIsDefault);

            DataGridColumnStyle objDataColumnDateAltered = new DataGridDateTimeColumn();
            objDataColumnDateAltered.HeaderText = "";
            objDataColumnDateAltered.MappingName = "DateAltered";
            objDataColumnDateAltered.NullText = "";
            // DateAltered is bound but hidden in the same way as the key column.
            objDataColumnDateAltered.Width = 0;
            objDataGridTableStyle.GridColumnStyles.Add(objDataColumnDateAltered);

            // PopulateGrid calls this only while the grid has no table styles, so the style is
            // added once for the life of the form.
            grdSetupCollectionCode.TableStyles.Add(objDataGridTableStyle);
        }

        private void PopulateGrid()
        {
            // Each call makes a fresh round trip to the service, so the grid always shows the
            // server's current list rather than local edits.
            dtbCollectionCodeList = RemoteObjects.Invoke<ICompany, DataTable>(company => company.ListCollectionCodes(NORDABEXInit.CompanyID));

            // Apply Grid Styles
            if (grdSetupCollectionCode.TableStyles.Count <= 0 && dtbCollectionCodeList != null)
                ApplyGridStyles();

            // On a null result the grid is left untouched and still shows whatever it was bound to
            // before.
            if (dtbCollectionCodeList != null)
            {
                grdSetupCollectionCode.DataSource = dtbCollectionCodeList.DefaultView;
                grdSetupCollectionCode.Refresh();
            }
        }
        #endregion

        #region "Public Methods"
        /// <summary>
        /// Returns false after showing the error, so the caller can tell the load failed. Facade
        /// errors show their own message, and any other exception is turned into text by
        /// CustomMessage. Here the message boxes are parented to this.Owner, while the handlers
        /// below parent them to the form itself.
        /// </summary>
        public override bool PreLoadData()
        {
            try
            {
                PopulateGrid();

                return true;
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this.Owner, ex.Message, this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this.Owner, CustomMessage.Get(ex, Utils.Enumerations.ErrorType.Application), this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }
        #endregion

        private void grdSetupCollectionCode_AddClick()
        {
            try
            {
                using (EditCollectionCode objEditCollectionCode = new EditCollectionCode())
                {
                    // The first code added to an empty list is forced to be the default and its
                    // checkbox is locked. For example, with 0 rows IsDefault is true and disabled,
                    // and with 3 rows it is false and editable. A null list falls into the else
                    // branch.
                    if (((this.dtbCollectionCodeList != null) && (this.dtbCollectionCodeList.Rows.Count <= 0)))
                    {
                        objEditCollectionCode.IsDefault = true;
                        objEditCollectionCode.IsDefaultEnabled = false;
                    }
                    else
                    {
                        objEditCollectionCode.IsDefault = false;
                        objEditCollectionCode.IsDefaultEnabled = true;
                    }

                    OpenAddDialog(objEditCollectionCode, grdSetupCollectionCode);

                    // The list is reloaded after the dialog closes whatever the user chose in it.
                    PopulateGrid();
                }
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, Utils.Enumerations.ErrorType.Application), this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void grdSetupCollectionCode_EditClick()
        {
            try
            {
                using (EditCollectionCode objEditCollectionCode = new EditCollectionCode())
                {
                    // The dialog edits the row returned by the grid's EditRow.
                    objEditCollectionCode.DataSource = grdSetupCollectionCode.EditRow();

                    // IsDefault is cast straight to bool, so a DBNull value throws an
                    // InvalidCastException, which the general catch reports.
                    if (((bool)grdSetupCollectionCode.EditRow().Rows[0]["IsDefault"])) // Disable check box for default row
                    {
                        // A default code cannot be unmarked from its own dialog.
                        objEditCollectionCode.IsDefault = true;
                        objEditCollectionCode.IsDefaultEnabled = false;
                    }
                    else
                    {
                        objEditCollectionCode.IsDefault = false;
                        objEditCollectionCode.IsDefaultEnabled = true;
                    }
                    OpenEditDialog(objEditCollectionCode, grdSetupCollectionCode);
                    PopulateGrid();
                }
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, Utils.Enumerations.ErrorType.Application), this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void grdSetupCollectionCode_DeleteClick()
        {
            try
            {
                // When any selected row is the default, a message is shown and nothing is
                // deleted, not even other selected rows.
                if (grdSetupCollectionCode.GetSelectedRows().Select("IsDefault = true").Length > 0) // Prompt message if row to be deleted default
                {
                    MessageBox.Show(this, Globalization.GetMessage(Utils.Enumerations.ClientExceptionName.CollectionDefault), this.Text,
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // The grid supplies the delete request as XML through GetDeleteXML. It is sent in
                // one service call, and the list is then reloaded so removed rows disappear.
                RemoteObjects.Invoke<ICompany>(company => company.DeleteCollectionCode(grdSetupCollectionCode.GetDeleteXML()));
                PopulateGrid();
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, Utils.Enumerations.ErrorType.Application), this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Only a refresh raised by this grid reloads the list, and refreshes from any other sender
        /// are ignored.
        /// </summary>
        protected override void OnRefreshControl(object sender)
        {
            if (sender == grdSetupCollectionCode)
                PopulateGrid();
        }
    }
}
