/*
 * Lists countries in a grid whose add, edit and delete buttons each route to their own handler.
 * PreLoadData first applies the column styles, which also bind a table built from them. It then
 * fetches the country table through the remote code library and binds it under the name Country
 * that the style maps. Add and edit open a WPF country window as a modal dialog owned by this
 * form, while delete calls the library directly. After each of the three actions, and on a refresh
 * raised for the grid, PopulateGrid fetches the whole list again and rebinds it.
 */
using System;
using System.Data;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Common.ViewModels.Common.Address;
using NORDABEX.UMS.Client.Common.Windows.Common.Address;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels.Common.Information;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NordabexBtnGrp = NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
namespace NORDABEX.UMS.Client.Forms.CodeLibrary
{
    public class SetupCountry : NordabexBaseSetupForm
    {
       
        #region "Designer generated code"
        NordabexDataGridTbg grdSetupCountry;
        private DataTable dtbountryGrid = new DataTable();

        #endregion
        private System.ComponentModel.IContainer components = null;

        public SetupCountry() : base()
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
                    if (dtbountryGrid != null)
                    {
                        dtbountryGrid.Dispose();
                    }
                }
            }
            base.Dispose(disposing);
        }

        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        private void InitializeComponent()
        {
            this.grdSetupCountry = new NordabexDataGridTbg();
            this.SuspendLayout();

            //
            //btnClose
            //
            this.btnClose.Location = new System.Drawing.Point(270, 260);
            this.btnClose.Name = "btnClose";
            this.btnClose.TabIndex = 20;
            this.btnClose.Text = "&Close";

            //
            //grdSetupCountry
            //
            this.grdSetupCountry.AddBtnTag = "NordabexAddBtn";
            this.grdSetupCountry.AddBtnText = "Add...";
            this.grdSetupCountry.DataMember = "";
            this.grdSetupCountry.DataSource = null;
            this.grdSetupCountry.DeleteBtnTag = "NordabexDeleteBtn";
            this.grdSetupCountry.DeleteBtnText = "Delete";
            this.grdSetupCountry.DeleteTitleID = 3;
            this.grdSetupCountry.DialogButtons = System.Windows.Forms.MessageBoxButtons.YesNo;
            this.grdSetupCountry.DialogDefaultButton = System.Windows.Forms.MessageBoxDefaultButton.Button1;
            this.grdSetupCountry.DialogIcon = System.Windows.Forms.MessageBoxIcon.Question;
            this.grdSetupCountry.EditBtnTag = "NordabexEditBtn";
            this.grdSetupCountry.EditBtnText = "Edit...";
            this.grdSetupCountry.EnableAddBtn = true;
            this.grdSetupCountry.EnableDeleteBtn = true;
            this.grdSetupCountry.EnableEditBtn = true;
            this.grdSetupCountry.FlatMode = false;
            this.grdSetupCountry.FormId = 0;
            this.grdSetupCountry.GridSize = new System.Drawing.Size(335, 240);
            this.grdSetupCountry.HeaderTextID = 0;
            this.grdSetupCountry.Location = new System.Drawing.Point(10, 10);
            this.grdSetupCountry.MessageID = 132;
            this.grdSetupCountry.Name = "grdSetupCountry";
            this.grdSetupCountry.Position = -1;
            this.grdSetupCountry.PrimaryKey = "CountryID";
            this.grdSetupCountry.ReadOnly = true;
            this.grdSetupCountry.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.Row;
            this.grdSetupCountry.Size = new System.Drawing.Size(337, 276);
            this.grdSetupCountry.TabIndex = 10;
            this.grdSetupCountry.TableName = "Country";
            this.grdSetupCountry.TriBtnLocation = new System.Drawing.Point(20, 250);
            this.grdSetupCountry.WillNotifyStateChange = false;
            this.grdSetupCountry.EditClick += new NordabexBtnGrp.EditClickedHandler(this.grdSetupCountry_EditClick);
            this.grdSetupCountry.AddClick += new NordabexBtnGrp.AddClickedHandler(this.grdSetupCountry_AddClick);
            this.grdSetupCountry.DeleteClick += new NordabexBtnGrp.DeleteClickedHandler(this.grdSetupCountry_DeleteClick);
            //
            //SetupCountry
            //
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(357, 294);
            this.Controls.Add(this.grdSetupCountry);
            this.Name = "SetupCountry";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Setup Country - [Active Company]";
            this.Controls.SetChildIndex(this.grdSetupCountry, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.ResumeLayout(false);

        }

        #region Load and Populate Methods

        /// <summary>
        /// Returns true when the styled grid is bound to the fetched countries. It returns false
        /// after reporting any error, with the message boxes parented to the form's Owner.
        /// </summary>
        public override bool PreLoadData()
        {
            try
            {
                // Styles go on before the data so that the table fetched next, once it is named
                // Country, is shown through them.
                ApplyGridStyles();
                dtbountryGrid = new DataTable();
                dtbountryGrid = RemoteObjects.Invoke<ICodeLibrary, DataTable>(objCodeLibrary => objCodeLibrary.ListCountries());
                dtbountryGrid.TableName = "Country";
                grdSetupCountry.DataSource = dtbountryGrid;
                return true;
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(base.Owner, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(base.Owner, CustomMessage.Get(ex, NordabexConstants.ErrorTypes.MandatoryData),
                                this.Text,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                return false;
            }
        }

        private void ApplyGridStyles()
        {
            DataGridTableStyle dgTable = new DataGridTableStyle();
            dgTable.RowHeadersVisible = false;
            // Set to a literal rather than taken from a table because the styles are built before
            // any data is loaded. Every table bound later must carry this name for the style to
            // apply.
            dgTable.MappingName = "Country";
            
            // Width 0 hides a column: CountryID, DateAltered and UserAltered are hidden. That
            // leaves CountryAbv (80) and CountryName (251), 331 pixels, within the 335-wide grid.
            // CountryID is also the grid's PrimaryKey.
            DataGridColumnStyle dgCountryID = new DataGridIntegerColumn();
            dgCountryID.HeaderText = "";
            dgCountryID.MappingName = "CountryID";
            dgCountryID.Width = 0;
            dgCountryID.ReadOnly = true;
            dgTable.GridColumnStyles.Add(dgCountryID);

            DataGridColumnStyle dgCountryAbv = new DataGridStringColumn();
            dgCountryAbv.HeaderText = "";
            dgCountryAbv.MappingName = "CountryAbv";
            dgCountryAbv.Width = 80;
            dgTable.GridColumnStyles.Add(dgCountryAbv);

            DataGridColumnStyle dgCountryName = new DataGridStringColumn();
            dgCountryName.HeaderText = "";
            dgCountryName.MappingName = "CountryName";
            dgCountryName.Width = 251;
            dgTable.GridColumnStyles.Add(dgCountryName);

            DataGridColumnStyle dgDateAltered = new DataGridDateTimeColumn();
            dgDateAltered.HeaderText = "";
            dgDateAltered.MappingName = "DateAltered";
            dgDateAltered.Width = 0;
            dgTable.GridColumnStyles.Add(dgDateAltered);

            DataGridColumnStyle dgUserAltered = new DataGridIntegerColumn();
            dgUserAltered.HeaderText = "";
            dgUserAltered.MappingName = "UserAltered";
            dgUserAltered.Width = 0;
            dgTable.GridColumnStyles.Add(dgUserAltered);

            grdSetupCountry.TableStyles.Add(dgTable);
            
            // The table returned from the style is bound at once, so the grid has a source
            // matching its columns before PreLoadData replaces it with the fetched countries.
            dtbountryGrid = grdSetupCountry.BuildDataSourceFromGridStyle(dgTable);
            grdSetupCountry.DataSource = dtbountryGrid;
        }

        private void PopulateGrid()
        {
            // The new table is renamed after loading. The style binds only when
            // that name is "Country", as PreLoadData sets.
            dtbountryGrid =
                RemoteObjects.Invoke<ICodeLibrary, DataTable>(objCompany => objCompany.ListCountries());
            dtbountryGrid.TableName = "Country";
            grdSetupCountry.DataSource = dtbountryGrid;
        }
        #endregion

        #region Event handlers

        /// <summary>
        /// Opens the country window for a new record, with the edit view model created with id 0. A
        /// true dialog result only repaints the form. The list is reloaded after the dialog closes
        /// whatever the result.
        /// </summary>
        private void grdSetupCountry_AddClick()
        {
            try
            {
                var model = new Country();
                CountryViewModel coViewModel = new CountryViewModel(model);
                using (var viewModel = new EditCountryViewModel(0))
                {
                    using (var frmEditCountry = new EditCountryWindow())
                    {
                        frmEditCountry.ViewModel = viewModel;
                        frmEditCountry.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
                        frmEditCountry.OwnerForm = this;
                        // ShowDialog on the WPF window returns a nullable bool, so only an
                        // explicit true counts as accepted; false and null both skip the repaint.
                        if (frmEditCountry.ShowDialog() == true)
                        {
                            this.Refresh();
                        }
                        // The owner link is cleared before the using block disposes the window.
                        frmEditCountry.OwnerForm = null;
                    }
                }
                PopulateGrid();
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, NordabexConstants.ErrorTypes.MandatoryData),
                                Text,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
            }

        }

        private void grdSetupCountry_EditClick()
        {
            try
            {
                // The country id is read from the first value of the first row of the table
                // EditRow returns; for example, a row starting with 12 gives CoID 12.
                // Convert.ToInt32 on an empty string throws FormatException, which lands in the
                // general catch.
                int CoID = Convert.ToInt32(grdSetupCountry.EditRow().Rows[0].ItemArray[0].ToString());
                var model = new Country{CountryID = CoID};
                CountryViewModel coViewModel = new CountryViewModel(model);
                // The selected id reaches the window through EditCountryViewModel. The view model
                // and the window are both disposed when the dialog returns.
                using (var viewModel = new EditCountryViewModel(CoID))
                {
                    using (var frmEditCountry = new EditCountryWindow())
                    {
                        frmEditCountry.ViewModel = viewModel;
                        frmEditCountry.OwnerForm = this;
                        frmEditCountry.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
                        if (frmEditCountry.ShowDialog() == true)
                        {
                            this.Refresh();
                        }
                        frmEditCountry.OwnerForm = null;
                    }
                }
                PopulateGrid();
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, NordabexConstants.ErrorTypes.MandatoryData),
                                Text,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
            }
        }

        private void grdSetupCountry_DeleteClick()
        {
            try
            {
                DataTable Item = grdSetupCountry.EditRow();
                int CoID = System.Convert.ToInt32(Item.Rows[0].ItemArray[0].ToString());
                // The delete goes straight to the remote library with the id taken from the first
                // value of the selected row, then the list is fetched again so the removed country
                // disappears. If the delete throws, the reload is skipped and the message box
                // reports the error.
                RemoteObjects.Invoke<ICodeLibrary>(lib => lib.DeleteCountry2(CoID));
                PopulateGrid();
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, NordabexConstants.ErrorTypes.MandatoryData),
                                Text,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
            }

        }
        #endregion

        protected override void OnRefreshControl(object sender)
        {
            // Reloads only for refreshes raised by this form's grid; other senders cause no action
            // here.
            if (sender == this.grdSetupCountry)
            {
                this.PopulateGrid();
            }
        }
    }
}
