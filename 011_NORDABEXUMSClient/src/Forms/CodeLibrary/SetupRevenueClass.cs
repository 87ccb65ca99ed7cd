/*
 * Lists revenue classes in a read-only grid and lets the user add, edit or delete them.
 * PreLoadData fills the grid through PopulateGrid, which fetches a DataTable from the remote code
 * library service, builds the column style on the first load only, and binds the table to the
 * grid. The Add and Edit handlers open an EditRevenueClass dialog through base-class helpers, and
 * the Delete handler calls the remote service; each one then reloads the grid from the server.
 * Facade errors show their own message, and other exceptions are shown as non-fatal through
 * CustomMessage.
 */
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Forms.CodeLibrary;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Pagination;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using NordabexBtnGrp = NORDABEX.UMS.FWK.UI.NordabexBtnGrp;

namespace NORDABEX.UMS.Client.Forms.CodeLibrary
{
    /// <summary>
    /// Form for setting up revenue classes.
    /// </summary>
    public class SetupRevenueClass : NordabexBaseSetupForm
    {
        #region Controls Definations
        private NordabexDataGridTbg grdSetupRevenueClass;		
        private System.ComponentModel.IContainer components;
        #endregion

        /// <summary>
        /// Each PopulateGrid call replaces this table with a new one from the service, so the empty
        /// instance only lasts until the first load.
        /// </summary>
        private DataTable dtbRevenueClass = new DataTable();

        #region Constructor
        /// <summary>
        /// SetupRevenueClass
        /// </summary>
        public SetupRevenueClass()
        {
            InitializeComponent();                    
        }
        #endregion


        #region Clean Up
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {				
            // The table is released together with the designer components, and base.Dispose runs
            // afterwards in either case.
            if(disposing)
            {
                if(components != null)
                {
                    components.Dispose();
                    // Disposing an object 
                    if(dtbRevenueClass != null)
                        dtbRevenueClass.Dispose();					
                }
            }
            base.Dispose(disposing);
        }
        #endregion


        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.grdSetupRevenueClass = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridTbg();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(272, 260);
            this.btnClose.Name = "btnClose";
            this.btnClose.TabIndex = 20;
            this.btnClose.Tag = "btnClose";
            // 
            // grdSetupRevenueClass
            // 
            this.grdSetupRevenueClass.AddBtnTag = "NordabexAddBtn";
            this.grdSetupRevenueClass.AddBtnText = "Add...";
            this.grdSetupRevenueClass.DataMember = "";
            this.grdSetupRevenueClass.DataSource = null;
            this.grdSetupRevenueClass.DeleteBtnTag = "NordabexDeleteBtn";
            this.grdSetupRevenueClass.DeleteBtnText = "Delete";
            this.grdSetupRevenueClass.DeleteTitleID = 8;
            this.grdSetupRevenueClass.DialogButtons = System.Windows.Forms.MessageBoxButtons.YesNo;
            this.grdSetupRevenueClass.DialogDefaultButton = System.Windows.Forms.MessageBoxDefaultButton.Button1;
            this.grdSetupRevenueClass.DialogIcon = System.Windows.Forms.MessageBoxIcon.Question;
            this.grdSetupRevenueClass.EditBtnTag = "NordabexEditBtn";
            this.grdSetupRevenueClass.EditBtnText = "Edit...";
            this.grdSetupRevenueClass.EnableAddBtn = true;
            this.grdSetupRevenueClass.EnableDeleteBtn = true;
            this.grdSetupRevenueClass.EnableEditBtn = true;
            this.grdSetupRevenueClass.FlatMode = false;
            this.grdSetupRevenueClass.FormId = 0;
			this.grdSetupRevenueClass.GridSize = new System.Drawing.Size(335, 240);
            this.grdSetupRevenueClass.HeaderTextID = 0;
            this.grdSetupRevenueClass.Location = new System.Drawing.Point(10, 10);
            this.grdSetupRevenueClass.MessageID = 132;
            this.grdSetupRevenueClass.Name = "grdSetupRevenueClass";
            this.grdSetupRevenueClass.Position = -1;
            this.grdSetupRevenueClass.PrimaryKey = "RevenueClassID";
            this.grdSetupRevenueClass.ReadOnly = true;
            this.grdSetupRevenueClass.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.grdSetupRevenueClass.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.FullRow;
            this.grdSetupRevenueClass.Size = new System.Drawing.Size(337, 276);
            this.grdSetupRevenueClass.TabIndex = 10;
            this.grdSetupRevenueClass.TableName = "RevenueClass";
            this.grdSetupRevenueClass.TriBtnLocation = new System.Drawing.Point(20, 250);
            this.grdSetupRevenueClass.WillNotifyStateChange = false;
            this.grdSetupRevenueClass.EditClick += new NordabexBtnGrp.EditClickedHandler(this.grdSetupRevenueClass_EditClicked);
            this.grdSetupRevenueClass.AddClick += new NordabexBtnGrp.AddClickedHandler(this.grdSetupRevenueClass_AddClicked);
            this.grdSetupRevenueClass.DeleteClick += new NordabexBtnGrp.DeleteClickedHandler(this.grdSetupRevenueClass_DeleteClicked);
            // 
            // SetupRevenueClass
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(357, 294);
            this.Controls.Add(this.grdSetupRevenueClass);
            this.Name = "SetupRevenueClass";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Tag = "SetupRevenueClass";
            this.Text = "Setup Revenue Class";
            this.Controls.SetChildIndex(this.grdSetupRevenueClass, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.ResumeLayout(false);

        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// Returns true once the grid is filled. On failure it shows the error, owned by
        /// this.Owner, and returns false instead of throwing.
        /// </summary>
        public override bool PreLoadData()
        {
            try
            {
                this.PopulateGrid();
                return true;
            }
            catch (FacadeException fe)
            {
                MessageBox.Show(this.Owner, fe.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this.Owner, CustomMessage.Get(ex, ErrorType.NonFatal), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        private void PopulateGrid()
        {
            dtbRevenueClass = RemoteObjects.Invoke<ICodeLibrary, DataTable>(objCodeLibrary => objCodeLibrary.ListLocationRevenueTypes());

            // The style is added on the first load only. Its MappingName comes from that first
            // table's TableName, so later tables must keep the same name for the style to apply.
            if (this.grdSetupRevenueClass.TableStyles.Count == 0)
            {
                ApplyGridStyle();
            }

            // Assigning the new table rebinds the grid, because the previous table object is no
            // longer the one held in dtbRevenueClass.
            this.grdSetupRevenueClass.DataSource = this.dtbRevenueClass;

            grdSetupRevenueClass.Refresh();
        }

        /// <summary>
        /// customizing grid style
        /// </summary>
        private void ApplyGridStyle()
        {
            DataGridTableStyle ts = new DataGridTableStyle();
            ts.MappingName = this.dtbRevenueClass.TableName;
            ts.RowHeadersVisible = false;

            // Width 0 hides the ID column while keeping it bound. This is the column named by the
            // grid's PrimaryKey.
            DataGridColumnStyle csIDStyle = new DataGridIntegerColumn();
            csIDStyle.MappingName = "RevenueClassID";
            csIDStyle.HeaderText = "";
            csIDStyle.NullText = "";
            csIDStyle.Width = 0;
            ts.GridColumnStyles.Add(csIDStyle);

            DataGridColumnStyle csDescriptionStyle = new DataGridStringColumn();
            csDescriptionStyle.MappingName = "RevenueClass";
            csDescriptionStyle.HeaderText = "";
            csDescriptionStyle.NullText = "";
            // 330 fits inside the 335-wide GridSize set in the designer, and row headers are
            // hidden.
            csDescriptionStyle.Width = 330;
            csDescriptionStyle.ReadOnly = true;
            ts.GridColumnStyles.Add(csDescriptionStyle);

            // Reusing the variable does not affect the ID style, which has already been added to
            // the collection; UserAltered is also hidden with width 0.
            csIDStyle = new DataGridIntegerColumn();
            csIDStyle.HeaderText = "";
            csIDStyle.MappingName = "UserAltered";
            csIDStyle.Width = 0;
            ts.GridColumnStyles.Add(csIDStyle);

            grdSetupRevenueClass.TableStyles.Add(ts);
        }
        #endregion


        #region Event Handler

        private void grdSetupRevenueClass_AddClicked()
        {
            try
            {
                using(EditRevenueClass edit_frm = new EditRevenueClass())
                {
                    // FormMode is set before the base helper opens the dialog, so the helper sees
                    // Add mode.
                    base.FormMode = FormModes.Add;
                    base.OpenAddDialog(edit_frm, this.dtbRevenueClass);
                    // The grid is reloaded after the dialog closes, whatever the dialog's result.
                    this.PopulateGrid();
                }
            }
            catch (FacadeException fe)
            {
                MessageBox.Show(this, fe.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.NonFatal), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }			
        }
		

        private void grdSetupRevenueClass_EditClicked()
        {
            try
            {
                using(EditRevenueClass edit_frm = new EditRevenueClass())
                {
                    // Unlike Add, the edit dialog is given this form as its FormParent. The
                    // selected row is taken from the grid passed to OpenEditDialog.
                    edit_frm.FormParent = this;
                    base.FormMode = FormModes.Edit;

                    this.OpenEditDialog(edit_frm, this.grdSetupRevenueClass);                   
                    this.PopulateGrid();
                }
            }
            catch (FacadeException fe)
            {
                MessageBox.Show(this, fe.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.NonFatal), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void grdSetupRevenueClass_DeleteClicked()
        {
            try
            {
                // The delete payload is built by the grid from its current selection. The grid is
                // reloaded only if the remote call does not throw.
                RemoteObjects.Invoke<ICodeLibrary>(objCodeLibrary => objCodeLibrary.DeleteLocatinRevenueType(grdSetupRevenueClass.GetDeleteXML()));
                PopulateGrid();
            }
            catch (FacadeException fe)
            {
                MessageBox.Show(this, fe.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.NonFatal), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Reloads only when the refresh comes from this grid; refreshes from any other sender are
        /// ignored.
        /// </summary>
        protected override void OnRefreshControl(object sender)
        {
            if (sender == grdSetupRevenueClass)
            {
                this.PopulateGrid();
            }
        }
        #endregion
    }
}
