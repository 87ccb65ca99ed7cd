/*
 * A setup screen lists state and country associations in a read-only grid whose rows come from the
 * remote ICodeLibrary service. Add and Edit open an EditState dialog, Delete sends the grid's
 * delete XML to DeleteState, and each of these reloads the grid through PopulateGrid when it
 * finishes. The dtbState field is shared: PopulateGrid replaces it on every load, and Add hands it
 * to the dialog. Column styles are built only on the first load and are keyed to the table name
 * "StateCountry". Each entry point catches its own errors and shows them in a message box.
 */
#region

using System;
using System.Data;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.Interfaces;
using FormModeType = NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseForm.FormModes;

#endregion

namespace NORDABEX.UMS.Client.Forms.CodeLibrary
{
    using Common = NORDABEX.UMS.Client.Common;
    public class SetupStateCountryAssociation : NordabexBaseSetupForm
    {
        private NordabexDataGridTbg grdSetupSCA;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Holds the table from the most recent ListStates call, and stays null until PopulateGrid
        /// first succeeds.
        /// </summary>
        private DataTable dtbState;

        public SetupStateCountryAssociation()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Disposes the designer container only for an explicit dispose, then lets the base form
        /// release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.grdSetupSCA = new NordabexDataGridTbg();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(393, 255);
            this.btnClose.Name = "btnClose";
            this.btnClose.TabIndex = 20;
            this.btnClose.Tag = "btnClose";
            // 
            // grdSetupSCA
            // 
            this.grdSetupSCA.AddBtnTag = "NordabexAddBtn";
            this.grdSetupSCA.AddBtnText = "Add...";
            this.grdSetupSCA.DataMember = "";
            this.grdSetupSCA.DataSource = null;
            this.grdSetupSCA.DeleteBtnTag = "NordabexDeleteBtn";
            this.grdSetupSCA.DeleteBtnText = "Delete";
            this.grdSetupSCA.DeleteTitleID = 5;
            this.grdSetupSCA.DialogButtons = System.Windows.Forms.MessageBoxButtons.YesNo;
            this.grdSetupSCA.DialogDefaultButton = System.Windows.Forms.MessageBoxDefaultButton.Button1;
            this.grdSetupSCA.DialogIcon = System.Windows.Forms.MessageBoxIcon.Question;
            this.grdSetupSCA.EditBtnTag = "NordabexEditBtn";
            this.grdSetupSCA.EditBtnText = "Edit...";
            this.grdSetupSCA.EnableAddBtn = true;
            this.grdSetupSCA.EnableDeleteBtn = true;
            this.grdSetupSCA.EnableEditBtn = true;
            this.grdSetupSCA.FlatMode = false;
            this.grdSetupSCA.FormId = 0;
            this.grdSetupSCA.GridSize = new System.Drawing.Size(458, 230);
            this.grdSetupSCA.HeaderTextID = 0;
            this.grdSetupSCA.Location = new System.Drawing.Point(10, 10);
            this.grdSetupSCA.MessageID = 132;
            this.grdSetupSCA.Name = "grdSetupSCA";
            this.grdSetupSCA.Position = -1;
            this.grdSetupSCA.PrimaryKey = "CountryStateID";
            this.grdSetupSCA.ReadOnly = true;
            this.grdSetupSCA.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.RowHeader;
            this.grdSetupSCA.Size = new System.Drawing.Size(458, 270);
            this.grdSetupSCA.TabIndex = 10;
            this.grdSetupSCA.TableName = "CountryState";
            this.grdSetupSCA.Tag = "grdSetupSCA";
            this.grdSetupSCA.TriBtnLocation = new System.Drawing.Point(143, 245);
            this.grdSetupSCA.WillNotifyStateChange = false;
            this.grdSetupSCA.EditClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.EditClickedHandler(this.grdSetupSCA_EditClicked);
            this.grdSetupSCA.AddClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.AddClickedHandler(this.grdSetupSCA_AddClicked);
            this.grdSetupSCA.DeleteClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.DeleteClickedHandler(this.grdSetupSCA_DeleteClicked);
            // 
            // SetupStateCountryAssociation
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(480, 287);
            this.Controls.Add(this.grdSetupSCA);
            this.Name = "SetupStateCountryAssociation";
            this.Tag = "SetupStateCountryAssociation";
            this.Text = "Setup State Country Association";
            this.Controls.SetChildIndex(this.grdSetupSCA, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.ResumeLayout(false);

        }
        #endregion

        #region Populate Functions

        /// <summary>
        /// Reports a failed first load as false rather than throwing; the error box is owned by
        /// this.Owner, not by this form.
        /// </summary>
        public override bool PreLoadData()
        {
            try
            {
                PopulateGrid();
                return true;
            }
            catch (FacadeException facadeEx)
            {
                MessageBox.Show(this.Owner, facadeEx.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this.Owner, Common.CustomMessage.Get(ex, Enumerations.ErrorType.ApplicationWarning), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        private void grdSetupSCA_AddClicked()
        {
            try
            {
                using (EditState frmEdit = new EditState())
                {
                    // The mode is set before the dialog opens so that it is already in place while
                    // the dialog runs.
                    this.FormMode = FormModeType.AddMode;
                    // Passes whatever table the last PopulateGrid produced, which is null if no
                    // load has succeeded.
                    this.OpenAddDialog(frmEdit, dtbState);
                    // Reloads after the dialog closes, whether or not anything was saved, so the
                    // grid shows the service's current rows.
                    this.PopulateGrid();
                }
            }
            catch (FacadeException facadeEx)
            {
                MessageBox.Show(this, facadeEx.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, Common.CustomMessage.Get(ex, Enumerations.ErrorType.ApplicationWarning), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void grdSetupSCA_EditClicked()
        {
            try
            {
                using (EditState frmEdit = new EditState {FormParent = this})
                {
                    this.FormMode = FormModeType.EditMode;
                    // Reads CountryID from the first row that EditRow returns. If there is no row
                    // or the value is DBNull, this throws, and the general catch below reports it.
                    frmEdit.CountryID = Convert.ToInt32(grdSetupSCA.EditRow().Rows[0]["CountryID"]);

                    this.OpenEditDialog(frmEdit, grdSetupSCA);
                    this.PopulateGrid();
                }
            }

            catch (FacadeException facadeEx)
            {
                MessageBox.Show(this, facadeEx.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, Common.CustomMessage.Get(ex, Enumerations.ErrorType.ApplicationWarning), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        private void grdSetupSCA_DeleteClicked()
        {
            try
            {
                // The grid builds the delete XML from its own selection, and the service call runs
                // through RemoteObjects.Invoke.
                RemoteObjects.Invoke<ICodeLibrary>(objState => objState.DeleteState(grdSetupSCA.GetDeleteXML()));
                // Reached only if DeleteState did not throw; otherwise the grid keeps its old
                // rows.
                PopulateGrid();
            }
            catch (FacadeException facadeEx)
            {
                MessageBox.Show(this, facadeEx.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, Common.CustomMessage.Get(ex, Enumerations.ErrorType.ApplicationWarning), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void PopulateGrid()
        {
            // Each call replaces dtbState with a fresh table, so earlier references, such as the
            // one passed to the Add dialog, are no longer bound to the grid.
            dtbState = RemoteObjects.Invoke<ICodeLibrary, DataTable>(
                objState => objState.ListStates());
            // The name must equal the MappingName of the table style built in ApplyGridStyles, or
            // the grid ignores those column styles.
            dtbState.TableName = "StateCountry";

            // Styles are added only while the grid has none, so later reloads reuse the first
            // style.
            if ((grdSetupSCA.TableStyles.Count <= 0) && (dtbState != null))
            {
                ApplyGridStyles();
            }

            // Binding the DefaultView, not the table, lets the grid sort and filter without
            // changing dtbState.
            grdSetupSCA.DataSource = dtbState.DefaultView;
            grdSetupSCA.Refresh();
        }

        // Set grid table to column style    
        private void ApplyGridStyles()
        {
            try
            {
                DataGridTableStyle gridTableStyle = new DataGridTableStyle();
                // Takes its mapping from the name PopulateGrid assigned, so this must run after
                // that assignment.
                gridTableStyle.MappingName = dtbState.TableName;
                gridTableStyle.RowHeadersVisible = false;

                // Key and timestamp columns get styles but are hidden further down with a width of
                // zero.
                DataGridColumnStyle columnCountryStateID = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridIntegerColumn();
                DataGridColumnStyle columnStateID = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridIntegerColumn();
                DataGridColumnStyle columnCountryStateDateAltered = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridDateTimeColumn();
                DataGridColumnStyle columnStateDateAltered = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridDateTimeColumn();

                NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridStringColumn columnCountryAbv = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridStringColumn();
                NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridStringColumn columnCountryName = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridStringColumn();
                NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridStringColumn columnStateAbv = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridStringColumn();
                NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridStringColumn columnStateName = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridStringColumn();

                columnCountryStateID.MappingName = "CountryStateID";
                // A width of zero keeps the column in the style and its value in the bound row
                // while hiding it from view.
                columnCountryStateID.Width = 0;

                columnStateID.MappingName = "StateID";
                columnStateID.Width = 0;

                columnCountryStateDateAltered.MappingName = "CountryStateDateAltered";
                columnCountryStateDateAltered.Width = 0;

                columnStateDateAltered.MappingName = "StateDateAltered";
                columnStateDateAltered.Width = 0;

                columnCountryAbv.MappingName = "CountryAbv";
                // The header is left empty here; any visible caption has to come from elsewhere.
                columnCountryAbv.HeaderText = "";
                columnCountryAbv.Width = 100;
                // Disabling the cell editor blocks in-place editing, so changes go only through
                // the Edit dialog.
                columnCountryAbv.TextBox.Enabled = false;

                columnCountryName.MappingName = "CountryName";
                columnCountryName.HeaderText = "";
                columnCountryName.Width = 150;
                columnCountryName.TextBox.Enabled = false;

                columnStateAbv.MappingName = "StateAbv";
                columnStateAbv.HeaderText = "";
                columnStateAbv.Width = 90;
                columnStateAbv.TextBox.Enabled = false;

                columnStateName.MappingName = "StateName";
                columnStateName.HeaderText = "";
                columnStateName.Width = 100;
                columnStateName.TextBox.Enabled = false;

                // Columns display in the order they are added: the four hidden columns first, then
                // country abbreviation, country name, state abbreviation and state name.
                gridTableStyle.GridColumnStyles.Add(columnCountryStateID);
                gridTableStyle.GridColumnStyles.Add(columnStateID);
                gridTableStyle.GridColumnStyles.Add(columnCountryStateDateAltered);
                gridTableStyle.GridColumnStyles.Add(columnStateDateAltered);
                gridTableStyle.GridColumnStyles.Add(columnCountryAbv);
                gridTableStyle.GridColumnStyles.Add(columnCountryName);
                gridTableStyle.GridColumnStyles.Add(columnStateAbv);
                gridTableStyle.GridColumnStyles.Add(columnStateName);
                grdSetupSCA.TableStyles.Add(gridTableStyle);
            }
            catch (FacadeException facadeEx)
            {
                MessageBox.Show(this, facadeEx.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, Common.CustomMessage.Get(ex, Enumerations.ErrorType.ApplicationWarning), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        protected override void OnRefreshControl(object sender)
        {
            // Only a refresh request whose sender is this grid reloads data; other senders are
            // ignored.
            if (sender == grdSetupSCA)
            {
                this.PopulateGrid();
            }
        }
    }
}
