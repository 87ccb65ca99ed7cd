/*
 * Shows a company's note categories in a read-only, multi-select grid and lets the user add, edit
 * and delete them. PreLoadData installs the column style and fetches rows through the ICompany
 * remote object. After each add, edit or delete, and on refresh requests for this grid,
 * PopulateGrid reloads the rows. The loaded table is renamed CompanyNoteCategory to match the
 * style's mapping name, which is how the DataGrid picks that style.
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
    public class SetupRouteNote : NordabexBaseSetupForm
    {
        /// <summary>
        /// Grid whose Add, Edit and Delete button events are wired to the handlers below in
        /// InitializeComponent; its DataSource is replaced on every reload.
        /// </summary>
        private NordabexDataGridTbg grdSetupRouteNote;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private Container components = null;

        public SetupRouteNote()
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
            this.grdSetupRouteNote = new NordabexDataGridTbg();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.BackColor = Color.Blue;
            this.btnClose.Location = new System.Drawing.Point(327, 260);
            this.btnClose.Name = "btnClose";
            // 
            // grdSetupRouteNote
            // 
            this.grdSetupRouteNote.AddBtnTag = "NordabexAddBtn";
            this.grdSetupRouteNote.AddBtnText = "Add...";
            this.grdSetupRouteNote.DataMember = "";
            this.grdSetupRouteNote.DataSource = null;
            this.grdSetupRouteNote.DeleteBtnTag = "NordabexDeleteBtn";
            this.grdSetupRouteNote.DeleteBtnText = "Delete";
            this.grdSetupRouteNote.DeleteDialogResult = DialogResult.None;
            this.grdSetupRouteNote.DeleteTitleID = 103;
            this.grdSetupRouteNote.DialogButtons = MessageBoxButtons.YesNo;
            this.grdSetupRouteNote.DialogDefaultButton = MessageBoxDefaultButton.Button1;
            this.grdSetupRouteNote.DialogIcon = MessageBoxIcon.Question;
            this.grdSetupRouteNote.EditBtnTag = "NordabexEditBtn";
            this.grdSetupRouteNote.EditBtnText = "Edit...";
            this.grdSetupRouteNote.EnableAddBtn = true;
            this.grdSetupRouteNote.EnableDeleteBtn = true;
            this.grdSetupRouteNote.EnableEditBtn = true;
            this.grdSetupRouteNote.EnableMultipleSelection = true;
            this.grdSetupRouteNote.FlatMode = false;
            this.grdSetupRouteNote.FormId = 0;
            this.grdSetupRouteNote.GridSize = new Size(390, 240);
            this.grdSetupRouteNote.HeaderKey = null;
            this.grdSetupRouteNote.HeaderTextID = 0;
            this.grdSetupRouteNote.IsColumnResized = false;
            this.grdSetupRouteNote.Location = new System.Drawing.Point(10, 10);
            this.grdSetupRouteNote.MessageID = 132;
            this.grdSetupRouteNote.Name = "grdSetupRouteNote";
            this.grdSetupRouteNote.Position = -1;
            this.grdSetupRouteNote.PrimaryKey = null;
            this.grdSetupRouteNote.ReadOnly = true;
            this.grdSetupRouteNote.SelectionMode = GridSelectionMode.MultiSimple;
            this.grdSetupRouteNote.Size = new Size(392, 273);
            this.grdSetupRouteNote.TabIndex = 1;
            this.grdSetupRouteNote.TableName = null;
            this.grdSetupRouteNote.Tag = "grdSetupRouteNote";
            this.grdSetupRouteNote.TriBtnLocation = new System.Drawing.Point(75, 250);
            this.grdSetupRouteNote.TriButtonAlignment = ButtonAlignment.Left;
            this.grdSetupRouteNote.WillNotifyStateChange = false;
            this.grdSetupRouteNote.EditClick += new NordabexBtnGrp.EditClickedHandler(this.grdSetupRouteNote_EditClick);
            this.grdSetupRouteNote.AddClick += new NordabexBtnGrp.AddClickedHandler(this.grdSetupRouteNote_AddClick);
            this.grdSetupRouteNote.DeleteClick += new NordabexBtnGrp.DeleteClickedHandler(this.grdSetupRouteNote_DeleteClick);
            // 
            // SetupRouteNote
            // 
            this.AutoScaleBaseSize = new Size(5, 13);
            this.ClientSize = new Size(412, 294);
            this.Controls.Add(this.grdSetupRouteNote);
            this.Name = "SetupRouteNote";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Setup Route Note Category";
            this.Controls.SetChildIndex(this.grdSetupRouteNote, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.ResumeLayout(false);
        }

        #endregion

        #region Custom Functions

        private void grdSetupRouteNote_AddClick()
        {
            try
            {
                // The dialog is disposed when the using block ends, after the grid has been
                // reloaded; PopulateGrid runs as soon as OpenAddDialog returns, whatever the user
                // chose.
                using (var edit = new EditNoteCategory())
                {
                    edit.StartPosition = FormStartPosition.CenterParent;
                    OpenAddDialog(edit, grdSetupRouteNote);
                    PopulateGrid();
                }
            }
            catch (FacadeException fe)
            {
                // FacadeException is caught before Exception so its message is shown as is rather
                // than being wrapped by CustomMessage.Get.
                MessageBox.Show(this, fe.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.APPLICATION_ERROR_CODE), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void grdSetupRouteNote_EditClick()
        {
            try
            {
                using (var edit = new EditNoteCategory())
                {
                    edit.StartPosition = FormStartPosition.CenterParent;
                    OpenEditDialog(edit, grdSetupRouteNote);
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

        private void LoadGridData()
        {
            // The company ID is passed to ListNoteCategory as a string. Nothing is caught here, so
            // a failure reaches the caller: PopulateGrid shows it, while PreLoadData may also
            // close the form.
            DataTable dbtResult = RemoteObjects.Invoke<ICompany, DataTable>(objCompany => objCompany.ListNoteCategory(NORDABEXInit.CompanyID.ToString()));
            // A null result leaves the grid bound to its previous DataSource.
            if (dbtResult != null)
            {
                // Must equal the MappingName set in ApplyGridStyle, or the grid shows default
                // columns instead of the styled ones with the hidden ID.
                dbtResult.TableName = "CompanyNoteCategory";
                grdSetupRouteNote.DataSource = dbtResult;
            }
        }

        private void PopulateGrid()
        {
            try
            {
                LoadGridData();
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

        private void ApplyGridStyle()
        {
            #region C - Applying Grid Styles
            var tab = new DataGridTableStyle();
            tab.RowHeadersVisible = false;
            tab.MappingName = "CompanyNoteCategory";

            var col = new DataGridIntegerColumn();
            col.HeaderText = "";
            col.MappingName = "NoteCategoryID";
            col.NullText = "";
            // Width 0 keeps NoteCategoryID in the bound data but hides it from view.
            col.Width = 0;
            tab.GridColumnStyles.Add(col);

            var col2 = new DataGridStringColumn();
            col2.HeaderText = "";
            col2.MappingName = "NoteCategory";
            col2.NullText = "";
            col2.Width = 386;
            tab.GridColumnStyles.Add(col2);

            // Each call adds another style; in this class it is called once, from PreLoadData.
            this.grdSetupRouteNote.TableStyles.Add(tab);
            #endregion
        }

        protected override void OnRefreshControl(object sender)
        {
            // Reloads only when the refresh request comes from this grid; other senders are
            // ignored.
            if (sender == grdSetupRouteNote)
            {
                PopulateGrid();
            }
        }

        #endregion

        private void grdSetupRouteNote_DeleteClick()
        {
            try
            {
                // The string the grid returns is passed unchanged to DeleteCompanyNoteCategory;
                // the grid is reloaded only if that call does not throw.
                string strRouteNoteXml = grdSetupRouteNote.GetDeleteXML();

                RemoteObjects.Invoke<ICompany>(
                    objCompany => { objCompany.DeleteCompanyNoteCategory(strRouteNoteXml); });

                PopulateGrid();
            }
            catch (FacadeException fe)
            {
                MessageBox.Show(this, fe.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                // Delete failures use DELETE_ERROR_CODE rather than the application error code
                // used by the other handlers.
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.DELETE_ERROR_CODE), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// PreLoad Data
        /// </summary>
        public override bool PreLoadData()
        {
            try
            {
                // Style first, then data, so the renamed table finds its matching style.
                // LoadGridData is called directly rather than through PopulateGrid, so its errors
                // reach the catches below and produce a false result.
                ApplyGridStyle();
                LoadGridData();
                return true;
            }
            catch (FacadeException fe)
            {
                MessageBox.Show(this, fe.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // For this one error code the form is closed after the message; any other
                // FacadeException leaves it open, though false is still returned.
                if (fe.ErrorCode == 90017)
                {
                    Close();
                }
                return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this.Owner, CustomMessage.Get(ex, ErrorType.APPLICATION_ERROR_CODE), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }
    }
}
