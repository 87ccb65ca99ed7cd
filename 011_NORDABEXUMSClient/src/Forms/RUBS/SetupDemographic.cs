using System;
using System.Linq;

using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Interfaces;

using System.Windows.Forms;
using System.Data;


namespace NORDABEX.UMS.Client.Forms.RUBS
{
    /// <summary>
    /// Setup Form to setup the Demographic Records.
    /// </summary>

    public class SetupDemographic : NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseSetupForm
    {
        #region Controls

        private NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridTbg grdDemographic;

        // Required designer variable.
        private System.ComponentModel.Container components;

        #endregion

        #region Constructors

        public SetupDemographic()
            : base()
        {
            InitializeComponent();
        }

        #endregion

        #region Disposal

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.grdDemographic = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridTbg();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(272, 270);
            this.btnClose.Name = "btnClose";
            this.btnClose.TabIndex = 20;
            // 
            // grdDemographic
            // 
            this.grdDemographic.AddBtnTag = "NordabexAddBtn";
            this.grdDemographic.AddBtnText = "Add...";
            this.grdDemographic.DataMember = "";
            this.grdDemographic.DataSource = null;
            this.grdDemographic.DeleteBtnTag = "NordabexDeleteBtn";
            this.grdDemographic.DeleteBtnText = "Delete";
            this.grdDemographic.DeleteTitleID = 96;
            this.grdDemographic.DialogButtons = System.Windows.Forms.MessageBoxButtons.YesNo;
            this.grdDemographic.DialogDefaultButton = System.Windows.Forms.MessageBoxDefaultButton.Button1;
            this.grdDemographic.DialogIcon = System.Windows.Forms.MessageBoxIcon.Question;
            this.grdDemographic.EditBtnTag = "NordabexEditBtn";
            this.grdDemographic.EditBtnText = "Edit...";
            this.grdDemographic.EnableAddBtn = true;
            this.grdDemographic.EnableDeleteBtn = true;
            this.grdDemographic.EnableEditBtn = true;
            this.grdDemographic.EnableMultipleSelection = true;
            this.grdDemographic.FlatMode = false;
            this.grdDemographic.FormId = 0;
            this.grdDemographic.GridSize = new System.Drawing.Size(335, 240);
            this.grdDemographic.HeaderKey = null;
            this.grdDemographic.HeaderTextID = 0;
            this.grdDemographic.IsColumnResized = false;
            this.grdDemographic.Location = new System.Drawing.Point(10, 20);
            this.grdDemographic.MessageID = 132;
            this.grdDemographic.Name = "grdDemographic";
            this.grdDemographic.Position = -1;
            this.grdDemographic.PrimaryKey = "DemographicID";
            this.grdDemographic.ReadOnly = true;
            this.grdDemographic.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.OnMouseDown;
            this.grdDemographic.Size = new System.Drawing.Size(335, 273);
            this.grdDemographic.TabIndex = 10;
            this.grdDemographic.TableName = "Demographic";
            this.grdDemographic.TriBtnLocation = new System.Drawing.Point(20, 250);
            this.grdDemographic.TriButtonAlignment = NORDABEX.UMS.FWK.UI.ButtonAlignment.Left;
            this.grdDemographic.WillNotifyStateChange = false;
            this.grdDemographic.AddClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.AddClickedHandler(this.grdDemographic_AddClick);
            this.grdDemographic.EditClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.EditClickedHandler(this.grdDemographic_EditClick);
            this.grdDemographic.DeleteClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.DeleteClickedHandler(this.grdDemographic_DeleteClick);
            // 
            // SetupDemographic
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(354, 304);
            this.Controls.Add(this.grdDemographic);
            this.Name = "SetupDemographic";
            this.Text = "Setup Demographic";
            this.Controls.SetChildIndex(this.grdDemographic, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.ResumeLayout(false);
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// This method is called to pre-load the data into the screen.
        /// </summary>
        /// <returns></returns>
        public override bool PreLoadData()
        {
            // Styles go on before data is bound so the grid shows only the mapped columns from its
            // first paint.
            ApplyGridStyles();
            PopulateDemographic();
            return base.PreLoadData();
        }

        /// <summary>
        /// This method calls the remote method to get the
        /// Demographic records and populates them in the Grid Control.
        /// </summary>
        private void PopulateDemographic()
        {
            /*Calls the ListDemographic() method of the remote object
             * to get all the Demographic table data.
             * This method will thrown an exception if any, which
             * would be then displayed in the message box.*/

            DataTable dtb =
                RemoteObjects.Invoke<IRUBSUtils, DataTable>(
                objRubsUtils => objRubsUtils.ListDemographic(NORDABEXInit.CompanyID)
                );

            // The table name must equal the style's MappingName "Demographic"; if they differ the
            // grid ignores the style and shows every column.
            dtb.TableName = "Demographic";
            this.grdDemographic.DataSource = dtb;
        }

        /// <summary>
        /// This method is the entry method for this form. When the
        /// form is loaded this method is called. It calls the
        /// base FormLoad() method.
        /// </summary>
        public override void FormLoad()
        {
            base.FormLoad();
        }
        private void ApplyGridStyles()
        {

            /*Create Demographic DataGridTableStyle and assign it to the Grid Control*/
            DataGridTableStyle tableStyle = new DataGridTableStyle();
            // Must match the TableName set in PopulateDemographic for this style to apply.
            tableStyle.MappingName = "Demographic";

            tableStyle.RowHeadersVisible = false;
            tableStyle.ReadOnly = true;


            NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridStringColumn txtDemographicDesc = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridStringColumn();
            txtDemographicDesc.MappingName = "DemographicDesc";
            txtDemographicDesc.Width = 165;

            tableStyle.GridColumnStyles.Add(txtDemographicDesc);


            NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridStringColumn txtDemographicTypeDesc = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridStringColumn();
            txtDemographicTypeDesc.MappingName = "DemographicType";
            txtDemographicTypeDesc.Width = 165;

            tableStyle.GridColumnStyles.Add(txtDemographicTypeDesc);

            this.grdDemographic.TableStyles.Add(tableStyle);
        }

        /// <summary>
        /// This method is called when the Add button is clicked on the Grid.
        /// It opens the EditDemographic Form and re-populates
        /// the records.
        /// </summary>
        private void grdDemographic_AddClick()
        {
            // Reloading after the dialog closes picks up any row the dialog saved, and it also
            // runs when the dialog is cancelled.
            this.OpenAddDialog(new EditDemographic(), this.grdDemographic);
            this.PopulateDemographic();
        }

        /// <summary>
        /// This method is called when the Edit button is clicked on the Grid.
        /// It opens the EditDemographic Form and re-populates
        /// the records.
        /// </summary>
        private void grdDemographic_EditClick()
        {
            // New EditDemographic instance per click; the reload shows the saved edits, including
            // any server-side changes.
            this.OpenEditDialog(new EditDemographic(), this.grdDemographic);
            this.PopulateDemographic();
        }

        /// <summary>
        /// This method is called when the Delete button is clicked on the grid.
        /// It first gets all the Deleted records then calls the remote method to
        /// first delete the record in the database then re-populates the records.
        /// </summary>
        private void grdDemographic_DeleteClick()
        {
            // GetDeleteXML covers every selected row, since multiple selection is enabled, so one
            // remote call deletes all of them together.
            try
            {

                /*Call the DeleteDemographic() method of the remote
                 * object passing the Deleted records of 
                 * the grid control. This method will delete the records
                 * from the database and throw an exception if any,
                 * that would be displayed in the message box.*/


                RemoteObjects.Invoke<IRUBS>(
                objRubs => objRubs.DeleteDemographic(grdDemographic.GetDeleteXML())
                );

                // The reload runs only on success; on failure the grid keeps its current rows.
                this.PopulateDemographic();            
            
            }
            catch (FacadeException exp)
            {
                // Facade errors show their own message as-is; other errors go through
                // CustomMessage as data errors.
                MessageBox.Show(this, exp.Message, this.Text,
                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception exp)
            {
                // Handle the exception
                MessageBox.Show(this, CustomMessage.Get(exp, Enumerations.ErrorType.Data), this.Text,
               MessageBoxButtons.OK, MessageBoxIcon.Error);            
            }
        }


        #endregion

        
    }
}
