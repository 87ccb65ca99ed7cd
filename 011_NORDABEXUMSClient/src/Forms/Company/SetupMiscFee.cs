/*
 * Lists the current company's miscellaneous fees in a read-only grid and lets the user add, edit
 * or delete them. PreLoadData fills the grid through PopulateGrid. PopulateGrid fetches a
 * DataTable from the remote ICompany service, adds the column styles the first time, and binds the
 * table's default view. Add and Edit open an EditMiscFeeDetails dialog through the base form's
 * helpers, and Delete sends the grid's delete XML to the service. Each of these reloads the grid
 * afterwards, so it shows what the server now holds. Errors appear as message boxes: a
 * FacadeException shows its own text, and any other exception goes through CustomMessage.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;

namespace NORDABEX.UMS.Client.Forms.Company
{
    /// <summary>
    /// Summary description for SetupMiscFee.
    /// </summary>
    public class SetupMiscFee : NordabexBaseSetupForm
    {
        private IContainer components;

        private NordabexDataGridTbg grdSetupMiscellaneousFee;
        /// <summary>
        /// Replaced on every PopulateGrid call; its TableName becomes the table style's
        /// MappingName, so the styles match only while the service keeps returning a table of that
        /// name.
        /// </summary>
        private DataTable dtbMiscFeeList;

        private Formatter objFormatter = new Formatter();

        /// <summary>
        /// Constructor Function.
        /// </summary>
        public SetupMiscFee()
        {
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
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer Code
        private void InitializeComponent()
        {
            this.grdSetupMiscellaneousFee = new NordabexDataGridTbg();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.Blue;
            this.btnClose.Location = new System.Drawing.Point(385, 264);
            this.btnClose.Name = "btnClose";
            this.btnClose.TabIndex = 10;
            // 
            // grdSetupMiscellaneousFee
            // 
            this.grdSetupMiscellaneousFee.AddBtnTag = "NordabexAddBtn";
            this.grdSetupMiscellaneousFee.AddBtnText = "Add...";
            this.grdSetupMiscellaneousFee.DataMember = "";
            this.grdSetupMiscellaneousFee.DataSource = null;
            this.grdSetupMiscellaneousFee.DeleteBtnTag = "NordabexDeleteBtn";
            this.grdSetupMiscellaneousFee.DeleteBtnText = "Delete";
            this.grdSetupMiscellaneousFee.DeleteTitleID = 18;
            this.grdSetupMiscellaneousFee.DialogButtons = System.Windows.Forms.MessageBoxButtons.YesNo;
            this.grdSetupMiscellaneousFee.DialogDefaultButton = System.Windows.Forms.MessageBoxDefaultButton.Button1;
            this.grdSetupMiscellaneousFee.DialogIcon = System.Windows.Forms.MessageBoxIcon.Question;
            this.grdSetupMiscellaneousFee.EditBtnTag = "NordabexEditBtn";
            this.grdSetupMiscellaneousFee.EditBtnText = "Edit...";
            this.grdSetupMiscellaneousFee.EnableAddBtn = true;
            this.grdSetupMiscellaneousFee.EnableDeleteBtn = true;
            this.grdSetupMiscellaneousFee.EnableEditBtn = true;
            this.grdSetupMiscellaneousFee.FlatMode = false;
            this.grdSetupMiscellaneousFee.FormId = 0;
            this.grdSetupMiscellaneousFee.GridSize = new System.Drawing.Size(451, 239);
            this.grdSetupMiscellaneousFee.HeaderTextID = 0;
            this.grdSetupMiscellaneousFee.Location = new System.Drawing.Point(10, 10);
            this.grdSetupMiscellaneousFee.MessageID = 132;
            this.grdSetupMiscellaneousFee.Name = "grdSetupMiscellaneousFee";
            this.grdSetupMiscellaneousFee.Position = -1;
            this.grdSetupMiscellaneousFee.PrimaryKey = "MiscCodeID";
            this.grdSetupMiscellaneousFee.ReadOnly = true;
            this.grdSetupMiscellaneousFee.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.GridRows;
            this.grdSetupMiscellaneousFee.Size = new System.Drawing.Size(451, 278);
            this.grdSetupMiscellaneousFee.TabIndex = 1;
            this.grdSetupMiscellaneousFee.TableName = "MiscCode";
            this.grdSetupMiscellaneousFee.Tag = "grdSetupMiscellaneousFee";
            this.grdSetupMiscellaneousFee.TriBtnLocation = new System.Drawing.Point(136, 254);
            this.grdSetupMiscellaneousFee.WillNotifyStateChange = false;
            this.grdSetupMiscellaneousFee.EditClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.EditClickedHandler(this.grdSetupMiscellaneousFee_EditClick);
            this.grdSetupMiscellaneousFee.AddClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.AddClickedHandler(this.grdSetupMiscellaneousFee_AddClick);
            this.grdSetupMiscellaneousFee.DeleteClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.DeleteClickedHandler(this.grdSetupMiscellaneousFee_DeleteClick);
            // 
            // SetupMiscFee
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = null;
            this.ClientSize = new System.Drawing.Size(471, 294);
            this.Controls.Add(this.grdSetupMiscellaneousFee);
            this.Name = "SetupMiscFee";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Tag = "SetupMiscFee";
            this.Text = "Setup Misc Fee";
            this.Controls.SetChildIndex(this.grdSetupMiscellaneousFee, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Returns true once the grid is loaded; on failure it shows the error, owned by
        /// this.Owner, and returns false instead of letting the exception escape.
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
                MessageBox.Show(this.Owner, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this.Owner, CustomMessage.Get(ex, ErrorType.General), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        private void ApplyGridStyles()
        {
            DataGridTableStyle gridMiscFeeList = new DataGridTableStyle();
            // DataGrid applies a table style only to a source whose table name equals MappingName.
            gridMiscFeeList.MappingName = this.dtbMiscFeeList.TableName;
            gridMiscFeeList.RowHeadersVisible = false;

            // "MiscCodeID" column
            DataGridColumnStyle dgcMiscCodeID = new DataGridStringColumn();
            dgcMiscCodeID.HeaderText = "";
            dgcMiscCodeID.MappingName = "MiscCodeID";
            dgcMiscCodeID.NullText = "";
            // Width 0 keeps the ID column bound but invisible; the grid's PrimaryKey is set to
            // this same field.
            dgcMiscCodeID.Width = 0;
            gridMiscFeeList.GridColumnStyles.Add(dgcMiscCodeID);

            // Also hidden with width 0, so DateAltered stays in the style without taking space.
            DataGridColumnStyle dgcMiscCodeDateAltered = new DataGridDateTimeColumn();
            dgcMiscCodeDateAltered.HeaderText = "";
            dgcMiscCodeDateAltered.MappingName = "DateAltered";
            dgcMiscCodeDateAltered.NullText = "";
            dgcMiscCodeDateAltered.Width = 0;
            gridMiscFeeList.GridColumnStyles.Add(dgcMiscCodeDateAltered);

            // "MiscCode" column
            DataGridColumnStyle dgcMiscCode = new DataGridStringColumn();
            dgcMiscCode.HeaderText = "";
            dgcMiscCode.MappingName = "MiscCode";
            dgcMiscCode.NullText = "";
            dgcMiscCode.Width = 90;
            gridMiscFeeList.GridColumnStyles.Add(dgcMiscCode);

            // "Description" column
            DataGridColumnStyle dgcDescription = new DataGridStringColumn();
            dgcDescription.HeaderText = "";
            // The visible description column reads the "Misc" field, not one named Description.
            dgcDescription.MappingName = "Misc";
            dgcDescription.NullText = "";
            dgcDescription.Width = 270;
            gridMiscFeeList.GridColumnStyles.Add(dgcDescription);

            // "IsActive" column
            DataGridColumnStyle dgcIsActive = new DataGridCheckBoxColumn();
            dgcIsActive.HeaderText = "";
            dgcIsActive.MappingName = "IsActive";
            dgcIsActive.NullText = "";
            dgcIsActive.Width = 87;
            dgcIsActive.Alignment = HorizontalAlignment.Center;
            gridMiscFeeList.GridColumnStyles.Add(dgcIsActive);            
            grdSetupMiscellaneousFee.TableStyles.Add(gridMiscFeeList);
        }
        
        private void PopulateGrid()
        {
            // Asks the service for the fee list of NORDABEXInit.CompanyID; a null result is
            // allowed and is handled below.
            dtbMiscFeeList = RemoteObjects.Invoke<ICompany, DataTable>(objMiscFeeDetail => objMiscFeeDetail.ListMiscFees(NORDABEXInit.CompanyID));

            // Styles are added only when none exist yet, so repeated reloads don't add a second
            // style for the same table.
            if (grdSetupMiscellaneousFee.TableStyles.Count <= 0 && dtbMiscFeeList != null)
            {
                ApplyGridStyles();
            }

            // When the service returns null, the previous data source stays bound and the grid
            // keeps showing the old rows.
            if (dtbMiscFeeList != null)
            {
                grdSetupMiscellaneousFee.DataSource = dtbMiscFeeList.DefaultView;
                grdSetupMiscellaneousFee.Refresh();
            }           
        }        

        #region NordabexBtnGrp Event Handlers        
        private void grdSetupMiscellaneousFee_AddClick()
        {
            try
            {
                using (EditMiscFeeDetails objSetupAddMisc = new EditMiscFeeDetails())
                {
                    // The base form's helper runs the dialog against the grid's current state.
                    OpenAddDialog(objSetupAddMisc, grdSetupMiscellaneousFee);

                    // Reloads whatever the dialog's outcome, since no result from OpenAddDialog is
                    // checked; the using block disposes the dialog only after this reload.
                    PopulateGrid();
                }
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.General), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void grdSetupMiscellaneousFee_EditClick()
        {
            try
            {
                using (EditMiscFeeDetails objSetupEditMisc = new EditMiscFeeDetails())
                {
                    // As with Add, the grid is reloaded here whether or not the edit was saved.
                    OpenEditDialog(objSetupEditMisc, grdSetupMiscellaneousFee);

                    PopulateGrid();
                }
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.General), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void grdSetupMiscellaneousFee_DeleteClick()
        {
            try
            {
                // Sends the XML that the grid builds for its delete to the service, then reloads
                // so the removed rows disappear.
                RemoteObjects.Invoke<ICompany>(objMiscFeeDetail => objMiscFeeDetail.DeleteMiscFee(grdSetupMiscellaneousFee.GetDeleteXML()));

                PopulateGrid();
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.General), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        /// <summary>
        /// Reloads only when the refresh request comes from this form's grid; requests from any
        /// other sender are ignored.
        /// </summary>
        protected override void OnRefreshControl(object sender)
        {
            if (sender == grdSetupMiscellaneousFee)
                this.PopulateGrid();
        }
    }
}
