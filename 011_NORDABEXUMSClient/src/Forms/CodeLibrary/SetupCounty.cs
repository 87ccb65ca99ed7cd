/*
 * Shows the county list in a read-only, full-row-select grid and lets the user add, edit or delete
 * counties from it. PreLoadData loads the list when the form opens. The grid's Add and Edit
 * buttons open an EditCounty dialog, and its Delete button sends a delete request to the
 * ICodeLibrary remote service. Each of these paths then reloads the list through PopulateGrid.
 * PopulateGrid keeps the fetched table in dtbCountyDetail, and ApplyGridStyles reads that table's
 * name, so styles are built only after the first fetch that returns a table. OnRefreshControl lets
 * the base form ask for the same reload.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using NORDABEX.UMS.AMS.Client;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using NORDABEX.UMS.Interfaces;

namespace NORDABEX.UMS.Client.Forms.CodeLibrary
{
    /// <summary>
    /// Summary description for SetupCounty.
    /// </summary>
    public class SetupCounty : NordabexBaseSetupForm
    {
        /// <summary>
        /// NordabexDataGridTbg control for setup county
        /// </summary>
        private NordabexDataGridTbg grdSetupCounty;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// DataTable that will hold the county
        /// </summary>
        DataTable dtbCountyDetail;

        /// <summary>
        /// SetupCounty default constructor
        /// </summary>
        public SetupCounty()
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
            // Managed resources are released only when disposing is true. The cached county table
            // is disposed inside the components check, after the designer container.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                    if (this.dtbCountyDetail != null)
                    {
                        dtbCountyDetail.Dispose();
                    }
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
            this.grdSetupCounty = new NordabexDataGridTbg();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(505, 288);
            this.btnClose.TabIndex = 20;
            // 
            // grdSetupCounty
            // 
            this.grdSetupCounty.AddBtnTag = "NordabexAddBtn";
            this.grdSetupCounty.AddBtnText = "";
            this.grdSetupCounty.AllowNavigation = true;
            this.grdSetupCounty.DataMember = "";
            this.grdSetupCounty.DataSource = null;
            this.grdSetupCounty.DeleteBtnTag = "NordabexDeleteBtn";
            this.grdSetupCounty.DeleteBtnText = "";
            this.grdSetupCounty.DeleteDialogResult = System.Windows.Forms.DialogResult.None;
            this.grdSetupCounty.DeleteTitleID = 4;
            this.grdSetupCounty.DialogButtons = System.Windows.Forms.MessageBoxButtons.YesNo;
            this.grdSetupCounty.DialogDefaultButton = System.Windows.Forms.MessageBoxDefaultButton.Button1;
            this.grdSetupCounty.DialogIcon = System.Windows.Forms.MessageBoxIcon.Question;
            this.grdSetupCounty.EditBtnTag = "NordabexEditBtn";
            this.grdSetupCounty.EditBtnText = "";
            this.grdSetupCounty.EnableAddBtn = true;
            this.grdSetupCounty.EnableDeleteBtn = true;
            this.grdSetupCounty.EnableEditBtn = true;
            this.grdSetupCounty.EnableMultipleSelection = true;
            this.grdSetupCounty.FlatMode = false;
            this.grdSetupCounty.FormId = 0;
            this.grdSetupCounty.GridSize = new System.Drawing.Size(570, 250);
            this.grdSetupCounty.HeaderKey = null;
            this.grdSetupCounty.HeaderTextID = 0;
            this.grdSetupCounty.IsColumnResized = false;
            this.grdSetupCounty.Location = new System.Drawing.Point(10, 10);
            this.grdSetupCounty.MessageID = 132;
            this.grdSetupCounty.Name = "grdSetupCounty";
            this.grdSetupCounty.ParentElement = null;
            this.grdSetupCounty.Position = -1;
            this.grdSetupCounty.PrimaryKey = "CountyID";
            this.grdSetupCounty.ReadOnly = true;
            this.grdSetupCounty.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.FullRow;
            this.grdSetupCounty.Size = new System.Drawing.Size(570, 301);
            this.grdSetupCounty.TabIndex = 10;
            this.grdSetupCounty.TableName = "County";
            this.grdSetupCounty.Tag = "grdSetupCounty";
            this.grdSetupCounty.TriBtnLocation = new System.Drawing.Point(250, 275);
            this.grdSetupCounty.TriButtonAlignment = NORDABEX.UMS.FWK.UI.ButtonAlignment.Right;
            this.grdSetupCounty.WillNotifyStateChange = false;
            this.grdSetupCounty.AddClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.AddClickedHandler(this.grdSetupCounty_AddClicked);
            this.grdSetupCounty.EditClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.EditClickedHandler(this.grdSetupCounty_EditClicked);
            this.grdSetupCounty.DeleteClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.DeleteClickedHandler(this.grdSetupCounty_DeleteClicked);
            // 
            // SetupCounty
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(592, 323);
            this.Controls.Add(this.grdSetupCounty);
            this.Name = "SetupCounty";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Tag = "SetupCounty";
            this.Text = "Setup County";
            this.Controls.SetChildIndex(this.grdSetupCounty, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Load the data of the form
        /// </summary>
        /// <returns>a boolean value indicating if the form should continue loading or not</returns>
        public override bool PreLoadData()
        {
            // Any failure while loading stops the form from continuing. A FacadeException shows
            // its own message, while any other exception is mapped through CustomMessage as a
            // generic error, and both paths return false.
            try
            {
                // fill form with data
                this.PopulateGrid();


                return true;
            }
            catch (FacadeException fcdException)
            {
                System.Windows.Forms.MessageBox.Show(this.Owner, fcdException.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (Exception exGeneric)
            {
                System.Windows.Forms.MessageBox.Show(this.Owner, CustomMessage.Get(exGeneric, Utils.Enumerations.ErrorType.Generic), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Called when the add button is clicked.
        /// Adds a new county to the database
        /// </summary>
        private void grdSetupCounty_AddClicked()
        {
            try
            {
                // A new dialog is created for each click and disposed by the using block after the
                // grid has been reloaded.
                using (EditCounty frmEditCounty = new EditCounty())
                {
                    // The form's mode is set to Add before OpenAddDialog runs, and nothing here
                    // resets it afterwards.
                    this.FormMode = FormModes.Add;

                    //Open the add form
                    OpenAddDialog(frmEditCounty, this.grdSetupCounty);

                    //Refresh the grid
                    this.PopulateGrid();
                }
            }
            catch (FacadeException fcdException)
            {
                System.Windows.Forms.MessageBox.Show(this, fcdException.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception exGeneric)
            {
                // Non-facade errors during add, including failures in the reload that follows, are
                // mapped with the Add error type.
                System.Windows.Forms.MessageBox.Show(this, CustomMessage.Get(exGeneric, Utils.Enumerations.ErrorType.Add), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Called when the edit button is clicked.
        /// Edits the currently selected county in the database
        /// </summary>
        private void grdSetupCounty_EditClicked()
        {
            try
            {
                using (EditCounty frmEditCounty = new EditCounty())
                {
                    // The dialog receives this form as FormParent and the selected county's
                    // StateID before OpenEditDialog shows it.
                    frmEditCounty.FormParent = this;
                    // Only the first row returned by EditRow supplies StateID. If that table has
                    // no rows, Rows[0] throws; a DBNull StateID also fails in Convert.ToInt32.
                    // Either way the generic handler below reports it.
                    this.FormMode = FormModes.Edit;

                    //Get the state of the currently selected county
                    frmEditCounty.StateID = Convert.ToInt32(this.grdSetupCounty.EditRow().Rows[0]["StateID"]);

                    //Open the edit form
                    OpenEditDialog(frmEditCounty, this.grdSetupCounty);

                    //Refresh the grid
                    this.PopulateGrid();
                }
            }
            catch (FacadeException fcdException)
            {
                MessageBox.Show(this, fcdException.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception exGeneric)
            {
                // Non-facade errors from editing are mapped with the Add error type as well.
                MessageBox.Show(this, CustomMessage.Get(exGeneric, Utils.Enumerations.ErrorType.Add), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Called when the delete button is clicked.
        /// Deletes the currently selected county from the database
        /// </summary>
        private void grdSetupCounty_DeleteClicked()
        {
            try
            {
                // The delete XML is read from the grid's selection inside the lambda passed to the
                // remote call. The grid is reloaded only if DeleteCounty returns without throwing.
                RemoteObjects.Invoke<ICodeLibrary>(objCodeLibrary => objCodeLibrary.DeleteCounty(this.grdSetupCounty.GetDeleteXML()));

                //Refresh the grid after the delete
                this.PopulateGrid();
            }
            catch (FacadeException fcdException)
            {
                MessageBox.Show(this, fcdException.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception exGeneric)
            {
                MessageBox.Show(this, CustomMessage.Get(exGeneric, Utils.Enumerations.ErrorType.Generic), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Applies the grid styles.
        /// </summary>
        private void ApplyGridStyles()
        {
            // Requires dtbCountyDetail to be set, because the style's MappingName must equal the
            // name of the bound table for the grid to apply it.
            DataGridTableStyle tbsStyle = new DataGridTableStyle();
            tbsStyle.MappingName = this.dtbCountyDetail.TableName;
            tbsStyle.RowHeadersVisible = false;

            // Columns are shown in the order they are added. Width 0 keeps CountyID, DateAltered,
            // StateID and CountryID in the style but hidden. The visible widths 90 + 150 + 100 +
            // 150 + 76 add up to 566 pixels, inside the 570-pixel grid.
            DataGridIntegerColumn icsCountyID = new DataGridIntegerColumn();
            icsCountyID.HeaderText = "";
            icsCountyID.MappingName = "CountyID";
            icsCountyID.NullText = "";
            icsCountyID.Width = 0;
            tbsStyle.GridColumnStyles.Add(icsCountyID);

            DataGridDateTimeColumn icsDateAltered = new DataGridDateTimeColumn();
            icsDateAltered.HeaderText = "";
            icsDateAltered.MappingName = "DateAltered";
            icsDateAltered.NullText = "";
            icsDateAltered.Width = 0;
            tbsStyle.GridColumnStyles.Add(icsDateAltered);

            DataGridStringColumn icsCountyAbv = new DataGridStringColumn();
            icsCountyAbv.HeaderText = "";
            icsCountyAbv.MappingName = "CountyAbv";
            icsCountyAbv.NullText = "";
            icsCountyAbv.Width = 90;
            tbsStyle.GridColumnStyles.Add(icsCountyAbv);

            DataGridStringColumn icsCountyName = new DataGridStringColumn();
            icsCountyName.HeaderText = "";
            icsCountyName.MappingName = "CountyName";
            icsCountyName.NullText = "";
            icsCountyName.Width = 150;
            tbsStyle.GridColumnStyles.Add(icsCountyName);

            DataGridStringColumn icsStateID = new DataGridStringColumn();
            icsStateID.HeaderText = "";
            icsStateID.MappingName = "StateID";
            icsStateID.NullText = "";
            icsStateID.Width = 0;
            tbsStyle.GridColumnStyles.Add(icsStateID);

            DataGridStringColumn icsStateAbv = new DataGridStringColumn();
            icsStateAbv.HeaderText = "";
            icsStateAbv.MappingName = "StateAbv";
            icsStateAbv.NullText = "";
            icsStateAbv.Width = 100;
            tbsStyle.GridColumnStyles.Add(icsStateAbv);

            DataGridStringColumn icsStateName = new DataGridStringColumn();
            icsStateName.HeaderText = "";
            icsStateName.MappingName = "StateName";
            icsStateName.NullText = "";
            icsStateName.Width = 150;
            tbsStyle.GridColumnStyles.Add(icsStateName);

            DataGridStringColumn icsCountryID = new DataGridStringColumn();
            icsCountryID.HeaderText = "";
            icsCountryID.MappingName = "CountryID";
            icsCountryID.NullText = "";
            icsCountryID.Width = 0;
            tbsStyle.GridColumnStyles.Add(icsCountryID);

            DataGridStringColumn icsCountryAbv = new DataGridStringColumn();
            icsCountryAbv.HeaderText = "";
            icsCountryAbv.MappingName = "CountryAbv";
            icsCountryAbv.NullText = "";
            icsCountryAbv.Width = 76;
            tbsStyle.GridColumnStyles.Add(icsCountryAbv);

            //Apply the grid style to the county grid
            this.grdSetupCounty.TableStyles.Add(tbsStyle);
        }

        /// <summary>
        /// Populates the grid.
        /// </summary>
        private void PopulateGrid()
        {
            //Get the counties
            this.dtbCountyDetail = RemoteObjects.Invoke<ICodeLibrary, DataTable>(objCodeLibrary => objCodeLibrary.ListCounties());

            //Set grid styles if necessary
            if (this.grdSetupCounty.TableStyles.Count <= 0 && this.dtbCountyDetail != null)
            {
                // Styles are added once, on the first fetch that returns a table. Later reloads
                // reuse them.
                this.ApplyGridStyles();
            }

            //Refresh the grid with the list
            if (this.dtbCountyDetail != null)
            {
                // The grid is bound to the table's DefaultView. When ListCounties returns null,
                // nothing is rebound and the grid keeps showing its previous rows.
                this.grdSetupCounty.DataSource = this.dtbCountyDetail.DefaultView;
                this.grdSetupCounty.Refresh();
            }
        }

        /// <summary>
        /// Refreshes the control.
        /// </summary>
        /// <param name="sender">Indicates the control to refresh.</param>
        protected override void OnRefreshControl(object sender)
        {
            // Only refresh requests raised by the county grid trigger a reload; any other sender
            // is ignored.
            if (sender == this.grdSetupCounty)
            {
                this.PopulateGrid();
            }
        }
    }
}
