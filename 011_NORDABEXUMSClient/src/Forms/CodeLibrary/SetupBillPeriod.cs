/*
 * Shows the bill periods in a read-only grid whose add and delete buttons are disabled, so editing
 * the selected row is the only action it offers. PreLoadData calls PopulateGrid, which fetches the
 * table through the remote code library, styles the grid on the first load and binds it. The edit
 * handler and OnRefreshControl both call PopulateGrid again so the grid shows the latest rows. The
 * fetched table is held in dtbBillPeriodDetail, which Dispose releases.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using NORDABEX.UMS.Interfaces;
using NordabexBtnGrp = NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
namespace NORDABEX.UMS.Client.Forms.CodeLibrary
{
    public class SetupBillPeriod : NordabexBaseSetupForm
    {

        #region  Windows Form Designer generated code
        private System.ComponentModel.IContainer components = null;

        public SetupBillPeriod()
            : base()
        {

            //This call is required by the Windows Form Designer.
            InitializeComponent();

        }

        //Form overrides dispose to clean up the component list.
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // The fetched table is disposed whether or not disposing is true, after the designer
            // components have been released.
            if (dtbBillPeriodDetail != null)
            {
                dtbBillPeriodDetail.Dispose();
            }
            base.Dispose(disposing);
        }

        //Required by the Windows Form Designer
        NordabexDataGridTbg grdBillPeriod;

        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        private void InitializeComponent()
        {
            this.grdBillPeriod = new NordabexDataGridTbg();
            this.SuspendLayout();

            this.btnClose.Location = new System.Drawing.Point(293, 264);
            this.btnClose.Name = "btnClose";
            this.btnClose.TabIndex = 10;

            this.grdBillPeriod.EnableAddBtn = false;
            this.grdBillPeriod.AddBtnTag = "NordabexAddBtn";
            this.grdBillPeriod.AddBtnText = "Add...";
            this.grdBillPeriod.DataMember = "";
            this.grdBillPeriod.DataSource = null;
            this.grdBillPeriod.EnableDeleteBtn = false;
            this.grdBillPeriod.DeleteBtnTag = "NordabexDeleteBtn";
            this.grdBillPeriod.DeleteBtnText = "Delete";
            this.grdBillPeriod.DeleteTitleID = 0;
            this.grdBillPeriod.DialogButtons = System.Windows.Forms.MessageBoxButtons.YesNo;
            this.grdBillPeriod.DialogDefaultButton = System.Windows.Forms.MessageBoxDefaultButton.Button1;
            this.grdBillPeriod.DialogIcon = System.Windows.Forms.MessageBoxIcon.Question;
            this.grdBillPeriod.EditBtnTag = "NordabexEditBtn";
            this.grdBillPeriod.EditBtnText = "Edit...";
            this.grdBillPeriod.FlatMode = false;
            this.grdBillPeriod.FormId = 0;
            this.grdBillPeriod.GridSize = new System.Drawing.Size(358, 240);
            this.grdBillPeriod.HeaderTextID = 0;
            this.grdBillPeriod.Location = new System.Drawing.Point(10, 10);
            this.grdBillPeriod.MessageID = 132;
            this.grdBillPeriod.Name = "grdBillPeriod";
            this.grdBillPeriod.Position = -1;
            this.grdBillPeriod.PrimaryKey = "BillPeriodID";
            this.grdBillPeriod.ReadOnly = true;
            this.grdBillPeriod.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.Row;
            this.grdBillPeriod.Size = new System.Drawing.Size(358, 278);
            this.grdBillPeriod.TabIndex = 1;
            this.grdBillPeriod.TableName = "BillPeriod";
            this.grdBillPeriod.TriBtnLocation = new System.Drawing.Point(42, 255);
            this.grdBillPeriod.EditClick += new NordabexBtnGrp.EditClickedHandler(this.grdBillPeriod_EditClick);
            //
            //SetupBillPeriod
            //
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(378, 294);
            this.Controls.Add(this.grdBillPeriod);
            this.Name = "SetupBillPeriod";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Tag = "SetupBillPeriod";
            this.Text = "Setup Bill Period";
            this.Controls.SetChildIndex(this.grdBillPeriod, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.ResumeLayout(false);

        }

        #endregion
        //Home private vars
        private DataTable dtbBillPeriodDetail;

        #region Load and Populate Methods

        /// <summary>
        /// Returns true once the grid is loaded. On failure it shows a message box and returns
        /// false: a facade error shows its own message, and any other exception is turned into text
        /// by CustomMessage.Get with the MandatoryData error type.
        /// </summary>
        public override bool PreLoadData()
        {
            try
            {
                //Populate the datagrids
                this.PopulateGrid();
                return true;
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, NordabexConstants.ErrorTypes.MandatoryData),
                                this.Text,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                return false;
            }
        }

        private void ApplyGridStyles()
        {
            // The style's MappingName is copied from the table, so it equals the tblBillPeriod
            // name that PopulateGrid assigns before calling here. A different name would leave the
            // style unmatched by the bound view.
            DataGridTableStyle dgTable = new DataGridTableStyle();
            dgTable.MappingName = dtbBillPeriodDetail.TableName;
            dgTable.RowHeadersVisible = false;

            // Width 0 keeps a column in the style but hides it. Only BillPeriod (220) and
            // MedianDays (134) are visible, 354 pixels in all, which fits the 358-wide grid. The
            // hidden BillPeriodID is the column named as the grid's PrimaryKey.
            DataGridColumnStyle dgBillPeriodID = new DataGridIntegerColumn();
            dgBillPeriodID.HeaderText = "";
            dgBillPeriodID.MappingName = "BillPeriodID";
            dgBillPeriodID.NullText = "";
            dgBillPeriodID.Width = 0;
            dgTable.GridColumnStyles.Add(dgBillPeriodID);

            DataGridColumnStyle dgBillPeriod = new DataGridStringColumn();
            dgBillPeriod.HeaderText = "";
            dgBillPeriod.MappingName = "BillPeriod";
            dgBillPeriod.NullText = "";
            dgBillPeriod.Width = 220;
            dgTable.GridColumnStyles.Add(dgBillPeriod);

            DataGridColumnStyle dgMedianDays = new DataGridIntegerColumn();
            dgMedianDays.HeaderText = "";
            dgMedianDays.MappingName = "MedianDays";
            dgMedianDays.NullText = "";
            dgMedianDays.Width = 134;
            dgTable.GridColumnStyles.Add(dgMedianDays);

            DataGridColumnStyle dgMinDays = new DataGridIntegerColumn();
            dgMinDays.HeaderText = "";
            dgMinDays.MappingName = "MinDays";
            dgMinDays.NullText = "";
            dgMinDays.Width = 0;
            dgTable.GridColumnStyles.Add(dgMinDays);

            DataGridColumnStyle dgMaxDays = new DataGridIntegerColumn();
            dgMaxDays.HeaderText = "";
            dgMaxDays.MappingName = "MaxDays";
            dgMaxDays.NullText = "";
            dgMaxDays.Width = 0;
            dgTable.GridColumnStyles.Add(dgMaxDays);

            DataGridColumnStyle dgDateAltered = new DataGridDateTimeColumn();
            dgDateAltered.HeaderText = "";
            dgDateAltered.MappingName = "DateAltered";
            dgDateAltered.NullText = "";
            dgDateAltered.Width = 0;
            dgTable.GridColumnStyles.Add(dgDateAltered);

            grdBillPeriod.TableStyles.Add(dgTable);

        }

        private void PopulateGrid()
        {
            // Each call replaces dtbBillPeriodDetail with a freshly fetched table, and the
            // previous one is not kept.
            dtbBillPeriodDetail =
                RemoteObjects.Invoke<ICodeLibrary, DataTable>(objCodeLibrary => objCodeLibrary.ListBillPeriod());
            dtbBillPeriodDetail.TableName = "tblBillPeriod";


            // Styles are added only while the grid has none, so reloads after an edit or a refresh
            // do not stack a second table style.
            if (grdBillPeriod.TableStyles.Count <= 0 && dtbBillPeriodDetail != null)
            {
                this.ApplyGridStyles();
            }
            if (dtbBillPeriodDetail != null)
            {
                // The table's DefaultView is bound rather than the table itself. The view's list
                // name is the table name, which is what the style maps to.
                grdBillPeriod.DataSource = dtbBillPeriodDetail.DefaultView;
                grdBillPeriod.Refresh();
            }
        }
        #endregion

        #region EventHanlder

        /// <summary>
        /// Handles the grid's edit button, the only button event this form wires.
        /// </summary>
        private void grdBillPeriod_EditClick()
        {
            try
            {
                using (EditBillPeriod frmEditBillPeriod = new EditBillPeriod())
                {
                    frmEditBillPeriod.FormParent = this;
                    // The form mode is set to View before OpenEditDialog is handed the dialog
                    // together with the grid.
                    FormMode = NordabexConstants.FormModes.View;
                    OpenEditDialog(frmEditBillPeriod, grdBillPeriod);
                    // Reloads after the dialog closes, whatever its result, so saved changes
                    // appear in the grid.
                    PopulateGrid();
                }
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, NordabexConstants.ErrorTypes.MandatoryData),
                                this.Text,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
            }
        }
        #endregion

        protected override void OnRefreshControl(object sender)
        {
            base.OnRefreshControl(sender);
            // Only a refresh raised for this form's grid triggers a reload, and that reload runs
            // after the base handling.
            if (sender == this.grdBillPeriod)
            {
                this.PopulateGrid();
            }
        }
    }
}
