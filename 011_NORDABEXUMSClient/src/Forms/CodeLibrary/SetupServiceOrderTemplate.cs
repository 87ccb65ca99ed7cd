/*
 * Lists a company's service order templates in a read-only, multi-select grid and lets the user
 * add, edit or delete them, with a double-click acting as edit. PreLoadData applies the table
 * style once and then loads rows through the ICodeLibrary remote object. PopulateGrid reloads the
 * grid after every dialog or delete and on refresh requests for this grid. The loaded table is
 * kept in dtbSOT and renamed ServiceOrderTemplate to match the style's mapping name. PopulateGrid
 * reads TableStyles[0], so ApplyGridStyles must have run before any reload.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using NORDABEX.UMS.SDK.Common;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Interfaces;
using NordabexBtnGrp = NORDABEX.UMS.FWK.UI.NordabexBtnGrp;


namespace NORDABEX.UMS.Client.Forms.CodeLibrary
{
    public class SetupServiceOrderTemplate : NordabexBaseSetupForm
    {
        /// <summary>
        /// Grid whose PrimaryKey is ServiceOrderTemplateID and whose Add, Edit, Delete and
        /// DoubleClick events are wired in InitializeComponent.
        /// </summary>
        private NordabexDataGridTbg grdSOT;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        public SetupServiceOrderTemplate()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grdSOT = new NordabexDataGridTbg();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(319, 242);
            this.btnClose.TabIndex = 30;
            // 
            // grdSOT
            // 
            this.grdSOT.AddBtnTag = "NordabexAddBtn";
            this.grdSOT.AddBtnText = "";
            this.grdSOT.AllowNavigation = true;
            this.grdSOT.DataMember = "";
            this.grdSOT.DataSource = null;
            this.grdSOT.DeleteBtnTag = "NordabexDeleteBtn";
            this.grdSOT.DeleteBtnText = "";
            this.grdSOT.DeleteDialogResult = DialogResult.None;
            this.grdSOT.DeleteTitleID = 114;
            this.grdSOT.DialogButtons = MessageBoxButtons.YesNo;
            this.grdSOT.DialogDefaultButton = MessageBoxDefaultButton.Button1;
            this.grdSOT.DialogIcon = MessageBoxIcon.Question;
            this.grdSOT.EditBtnTag = "NordabexEditBtn";
            this.grdSOT.EditBtnText = "";
            this.grdSOT.EnableAddBtn = true;
            this.grdSOT.EnableDeleteBtn = true;
            this.grdSOT.EnableEditBtn = true;
            this.grdSOT.EnableMultipleSelection = true;
            this.grdSOT.FlatMode = false;
            this.grdSOT.FormId = 0;
            this.grdSOT.GridSize = new Size(385, 217);
            this.grdSOT.HeaderKey = null;
            this.grdSOT.HeaderTextID = 0;
            this.grdSOT.IsColumnResized = false;
            this.grdSOT.Location = new System.Drawing.Point(10, 10);
            this.grdSOT.MessageID = 132;
            this.grdSOT.Name = "grdSOT";
            this.grdSOT.Position = -1;
            this.grdSOT.PrimaryKey = "ServiceOrderTemplateID";
            this.grdSOT.ReadOnly = true;
            this.grdSOT.SelectionMode = GridSelectionMode.MultiSimple;
            this.grdSOT.Size = new Size(385, 255);
            this.grdSOT.TabIndex = 20;
            this.grdSOT.TableName = "ServiceOrderTemplate";
            this.grdSOT.Tag = "ServiceOrderTemplate";
            this.grdSOT.TriBtnLocation = new System.Drawing.Point(70, 232);
            this.grdSOT.TriButtonAlignment = ButtonAlignment.Left;
            this.grdSOT.WillNotifyStateChange = false;
            this.grdSOT.DeleteClick += new NordabexBtnGrp.DeleteClickedHandler(this.grdSOT_DeleteClick);
            this.grdSOT.EditClick += new NordabexBtnGrp.EditClickedHandler(this.grdSOT_EditClick);
            this.grdSOT.AddClick += new NordabexBtnGrp.AddClickedHandler(this.grdSOT_AddClick);
            this.grdSOT.DoubleClick += new System.EventHandler(this.grdSOT_DoubleClick);
            // 
            // SetupServiceOrderTemplate
            // 
            this.AutoScaleBaseSize = new Size(5, 13);
            this.ClientSize = new Size(405, 273);
            this.Controls.Add(this.grdSOT);
            this.Name = "SetupServiceOrderTemplate";
            this.Tag = "SetupServiceOrderTemplate";
            this.Text = "Setup Service Order Template";
            this.Controls.SetChildIndex(this.grdSOT, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.ResumeLayout(false);
        }

        #endregion

        #region Custom Functions
        /// <summary>
        /// Holds the table from the latest load; it starts empty, and a null result from the remote
        /// call replaces it with null while the grid keeps its previous source.
        /// </summary>
        private DataTable dtbSOT = new DataTable();

        /// <summary>
        /// PreLoad Data
        /// </summary>
        public override bool PreLoadData()
        {
            try
            {
                // Styles must exist before PopulateGrid, which reads TableStyles[0].
                // ApplyGridStyles and PopulateGrid each show their own errors in a message box.
                ApplyGridStyles();

                PopulateGrid();
                return true;
            }
            catch (FacadeException fe)
            {
                MessageBox.Show(this, fe.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.APPLICATION_ERROR_CODE), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        private void grdSOT_AddClick()
        {
            try
            {
                // The dialog is disposed when the using block ends; the grid is reloaded as soon
                // as OpenAddDialog returns, whatever the user chose.
                using (var edit = new EditServiceOrderTemplate())
                {
                    edit.StartPosition = FormStartPosition.CenterParent;
                    OpenAddDialog(edit, grdSOT);
                    PopulateGrid();
                }
            }
            catch (FacadeException fe)
            {
                MessageBox.Show(this, fe.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.APPLICATION_ERROR_CODE), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void grdSOT_EditClick()
        {
            try
            {
                // Same flow as the add handler but with OpenEditDialog; also reached by
                // double-clicking the grid.
                using (var edit = new EditServiceOrderTemplate())
                {
                    edit.StartPosition = FormStartPosition.CenterParent;
                    OpenEditDialog(edit, grdSOT);
                    PopulateGrid();
                }
            }
            catch (FacadeException fe)
            {
                MessageBox.Show(this, fe.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.APPLICATION_ERROR_CODE), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void grdSOT_DeleteClick()
        {
            try
            {
                // The string the grid returns is passed unchanged to DeleteServiceOrderTemplate;
                // the reload runs only if that remote call does not throw.
                string strSOTXml = grdSOT.GetDeleteXML();

                RemoteObjects.Invoke<ICodeLibrary>(
                    objCodeLibrary => { objCodeLibrary.DeleteServiceOrderTemplate(strSOTXml); }
                );

                PopulateGrid();
            }
            catch (FacadeException fe)
            {
                MessageBox.Show(this, fe.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                // Delete failures are reported with DELETE_ERROR_CODE rather than the application
                // error code.
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.DELETE_ERROR_CODE), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void ApplyGridStyles()
        {
            try
            {
                #region C - Applying Grid Styles

                // MappingName must equal the TableName that PopulateGrid sets on the loaded table,
                // or the DataGrid ignores this style.
                DataGridTableStyle tab = new DataGridTableStyle();
                tab.RowHeadersVisible = false;
                tab.MappingName = "ServiceOrderTemplate";

                DataGridColumnStyle col = new DataGridIntegerColumn();
                col.MappingName = "ServiceOrderTemplateID";
                col.NullText = "";
                // Width 0 keeps the ID column bound but out of view.
                col.Width = 0;
                tab.GridColumnStyles.Add(col);

                DataGridColumnStyle col2 = new DataGridStringColumn();
                col2.HeaderTextChanged += new System.EventHandler(this.colCode_HeaderTextChanged);
                col2.MappingName = "Code";
                col2.HeaderText = "";
                col2.NullText = "";
                col2.Width = 87;
                col2.ReadOnly = true;
                tab.GridColumnStyles.Add(col2);

                DataGridColumnStyle col3 = new DataGridStringColumn();
                col3.MappingName = "Description";
                col3.NullText = "";
                col3.Width = 200;
                tab.GridColumnStyles.Add(col3);

                DataGridColumnStyle col4 = new DataGridStringColumn();
                col4.MappingName = "Category";
                col4.NullText = "";
                col4.Width = 94;
                tab.GridColumnStyles.Add(col4);

                // Added only while the grid has no style, so a repeated call does not add a second
                // one; any style already present is kept even if it differs.
                if (this.grdSOT.TableStyles.Count <= 0)
                {
                    this.grdSOT.TableStyles.Add(tab);
                }
                #endregion
            }
            catch (FacadeException fe)
            {
                MessageBox.Show(this, fe.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                // This message box is owned by the form's Owner rather than by the form itself.
                MessageBox.Show(this.Owner, CustomMessage.Get(ex, ErrorType.APPLICATION_ERROR_CODE), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void PopulateGrid()
        {
            // Read once before the call and captured by the lambda, so the request uses the
            // company ID current at that moment.
            int iCompanyID = NORDABEXInit.CompanyID;
            try
            {
                dtbSOT = RemoteObjects.Invoke<ICodeLibrary, DataTable>(
                    objCodeLibrary => objCodeLibrary.ListServiceOrderTemplates(iCompanyID)
                );

                // A null result skips the update, leaving the grid bound to its previous table.
                if (dtbSOT != null)
                {
                    dtbSOT.TableName = "ServiceOrderTemplate";
                    grdSOT.DataSource = dtbSOT;
                    // Assumes ApplyGridStyles has already added a style; with none, the index
                    // throws and the generic catch below shows the error.
                    grdSOT.TableStyles[0].ColumnHeadersVisible = true;

                }
            }
            catch (FacadeException fe)
            {
                MessageBox.Show(this, fe.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.APPLICATION_ERROR_CODE), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        protected override void OnRefreshControl(object sender)
        {
            // Only refresh requests from this grid trigger a reload.
            if (sender == grdSOT)
            {
                PopulateGrid();
            }
        }
        #endregion

        private void colCode_HeaderTextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Double-click runs the same code as the Edit button, including its error handling.
        /// </summary>
        private void grdSOT_DoubleClick(object sender, EventArgs e)
        {
            grdSOT_EditClick();
        }

    }
}
