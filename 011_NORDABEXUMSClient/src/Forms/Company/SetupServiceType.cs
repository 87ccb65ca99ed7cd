/*
 * Lists the city's service types in a read-only grid and lets the user add, edit or delete them.
 * Add and Edit open an EditServiceType dialog through the base form's
 * OpenAddDialog/OpenEditDialog. Delete sends the grid's delete XML to the remote ICompany service.
 * Every path ends in PopulateGrid, which replaces dtbServiceType with a fresh server copy and
 * rebinds the grid. PreLoadData must run first so the table style is in place, and errors are
 * shown in message boxes rather than thrown to the caller.
 */
namespace NORDABEX.UMS.Client.Forms.Company
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using NORDABEX.UMS.ExceptionManager;
    using NORDABEX.UMS.FWK.UI.NordabexForms;
    using NORDABEX.UMS.FWK.UI.DataGrid;
    using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
    using NORDABEX.UMS.Interfaces;
    
    using NORDABEX.UMS.Addin;
    using NORDABEX.UMS.Client.Utils;
    using NORDABEX.UMS.Client.ELDATO.Company;
    using NORDABEX.UMS.Client.Common;
    using static NORDABEX.UMS.Client.Utils.Enumerations;
    using NORDABEX.UMS.Client.Presentation.Common;

    /// <summary>
    /// This form is used to setup the service categories.
    /// </summary>
    [Obsolete("Use the SetupServiceTypeEx which is now hosting a XAML user control.", true)]
    public class SetupServiceType : NordabexBaseSetupForm
    {
        #region Class variables

        /// <summary>
        /// This datatable contains the service types for the city.
        /// </summary>
        private DataTable dtbServiceType = new DataTable("ServiceType");

        /// <summary>
        /// This is the grid used to set up the service types.
        /// </summary>
        private NordabexDataGridTbg grdSetupServiceType;

        #endregion Class variables
        #region Form Members

        /// <summary>
        /// Holds designer-created components; it is disposed in Dispose only when it has been
        /// assigned.
        /// </summary>
        private System.ComponentModel.Container components;

        #endregion Form Members
        #region Initialization

        public SetupServiceType()
        {
            // Builds the grid, wires its Add, Edit and Delete events to the handlers below, and
            // places btnClose, which this form inherits from its base class.
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            // Components are released only on an explicit Dispose call, not when disposing is
            // false.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            // Runs in both cases so the base form can release its own resources.
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {

            this.grdSetupServiceType = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridTbg();
            this.SuspendLayout();

            //btnClose
            this.btnClose.Location = new System.Drawing.Point(269, 260);
            this.btnClose.Name = "btnClose";
            this.btnClose.TabIndex = 20;
            
            // grdSetupServiceType.
            this.grdSetupServiceType.AddBtnTag = "NordabexAddBtn";
            this.grdSetupServiceType.AddBtnText = "Add...";
            this.grdSetupServiceType.DataMember = "";
            this.grdSetupServiceType.DataSource = null;
            this.grdSetupServiceType.DeleteBtnTag = "NordabexDeleteBtn";
            this.grdSetupServiceType.DeleteBtnText = "Delete";
            this.grdSetupServiceType.DeleteTitleID = 104;
            this.grdSetupServiceType.DialogButtons = System.Windows.Forms.MessageBoxButtons.YesNo;
            this.grdSetupServiceType.DialogDefaultButton = System.Windows.Forms.MessageBoxDefaultButton.Button1;
            this.grdSetupServiceType.DialogIcon = System.Windows.Forms.MessageBoxIcon.Question;
            this.grdSetupServiceType.EditBtnTag = "NordabexEditBtn";
            this.grdSetupServiceType.EditBtnText = "Edit...";
            this.grdSetupServiceType.EnableAddBtn = true;
            this.grdSetupServiceType.EnableDeleteBtn = true;
            this.grdSetupServiceType.EnableEditBtn = true;
            this.grdSetupServiceType.FlatMode = false;
            this.grdSetupServiceType.FormId = 0;
            this.grdSetupServiceType.GridSize = new System.Drawing.Size(334, 240);
            this.grdSetupServiceType.HeaderTextID = 0;
            this.grdSetupServiceType.Location = new System.Drawing.Point(10, 10);
            this.grdSetupServiceType.MessageID = ((short)(132));
            this.grdSetupServiceType.Name = "grdSetupServiceType";
            this.grdSetupServiceType.Position = -1;
            this.grdSetupServiceType.PrimaryKey = "ServiceTypeID";
            this.grdSetupServiceType.ReadOnly = true;
            this.grdSetupServiceType.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.Single;
            this.grdSetupServiceType.Size = new System.Drawing.Size(352, 278);
            this.grdSetupServiceType.TabIndex = 10;
            this.grdSetupServiceType.TableName = "ServiceType";
            this.grdSetupServiceType.TriBtnLocation = new System.Drawing.Point(20, 250);
            this.grdSetupServiceType.WillNotifyStateChange=false;
            this.grdSetupServiceType.EditClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.EditClickedHandler(this.grdSetupServiceType_EditClick);
            this.grdSetupServiceType.AddClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.AddClickedHandler(this.grdSetupServiceType_AddClick);
            this.grdSetupServiceType.DeleteClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.DeleteClickedHandler(this.grdSetupServiceType_DeleteClick);
          
            // SetupServiceType
            //
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(354, 293);
            this.Controls.Add(this.grdSetupServiceType);
            this.Name = "SetupServiceType";
            this.Text = "Setup Service Category";
            this.Controls.SetChildIndex(this.grdSetupServiceType, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.ResumeLayout(false);
        }

        #endregion Initialization
        #region Event Handlers

        /// <summary>
        /// When the add button is clicked it will open the Edit dialog box.
        /// </summary>
        private void grdSetupServiceType_AddClick()
        {
            // FacadeException is caught before Exception because it is more specific; its message
            // is shown as is, while any other error is formatted by CustomMessage.Get with
            // ErrorType.Normal.
            try
            {
                // Create the EditServiceType form object
                using(EditServiceType objEdit = new EditServiceType())
                {
                    // Centers the dialog over this form rather than at the default position.
                    objEdit.StartPosition = FormStartPosition.CenterParent;

                    // The grid is passed along with the dialog; this method does not check what
                    // the dialog returns.
                    this.OpenAddDialog(objEdit, this.grdSetupServiceType);

                    // Reloads inside the using block, before the dialog is disposed, whether the
                    // user saved or cancelled.
                    PopulateGrid();
                }
            }
            catch (FacadeException objFacadeException)
            {
                // Display the exception message
                // This exception has already been redirected to fit the model
                MessageBox.Show(this,
                                objFacadeException.Message,
                                this.Text,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Stop);
            }
            catch(Exception excGeneralError)
            {
                MessageBox.Show(this,
                    CustomMessage.Get(excGeneralError, ErrorType.Normal),
                                this.Text,
                                MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// When the edit button is clicked it will open the Edit dialog box.
        /// </summary>
        private void grdSetupServiceType_EditClick()
        {
            try
            {
                // Create the EditServiceType form object
                using (EditServiceType objEdit = new EditServiceType())
                {
                    objEdit.StartPosition = FormStartPosition.CenterParent;
                    // Same flow as adding, but through the base form's edit path for the grid's
                    // current row.
                    this.OpenEditDialog(objEdit, this.grdSetupServiceType);

                    // As with adding, the grid reloads however the dialog closed.
                    PopulateGrid();
                }
            }
            catch (FacadeException objFacadeException)
            {
                // Display the exception message
                // This exception has already been redirected to fit the model
                MessageBox.Show(this,
                                objFacadeException.Message,
                                this.Text,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Stop);
            }
            catch(Exception excGeneralError)
            {
                MessageBox.Show(this,
                    CustomMessage.Get(excGeneralError, ErrorType.Normal),
                                this.Text,
                                MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// When the delete button is clicked it will delete the selected row on the grd.
        /// </summary>
        private void grdSetupServiceType_DeleteClick()
        {
            // Same error split as adding and editing, except that the general catch formats the
            // message with ErrorType.Warning.
            try
            {
                // Grab the delete xml
                string ServiceXML = grdSetupServiceType.GetDeleteXML();

                // Delete these records
                RemoteObjects.Invoke<ICompany>(objCompany => objCompany.DeleteServiceType2(ServiceXML));
                

                // Populate the grid
                PopulateGrid();
            }
            catch (FacadeException objFacadeException)
            {
                // Display the exception message
                // This exception has already been redirected to fit the model
                MessageBox.Show(this,
                                objFacadeException.Message,
                                this.Text,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Stop);
            }
            catch(Exception excGeneralError)
            {
                // Unlike the add and edit handlers, the message uses ErrorType.Warning.
                MessageBox.Show(this,
                    CustomMessage.Get(excGeneralError, ErrorType.Warning),
                                this.Text,
                                MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }
        #endregion
        #region Methods

        /// <summary>
        /// This method is fired before the form is shown. It applies the
        /// grid styles and populates the grid.
        /// </summary>
        /// <returns>bool</returns>
        public override bool PreLoadData()
        {
            // Returns false only if an exception reaches this method; PopulateGrid handles its own
            // errors, so a failed load there still returns true.
            try
            {
                // Styles are applied before the first load, and only from this method, so the
                // table style is added once per call.
                ApplyGridStyles();
                PopulateGrid();
                return true;
            }
            catch (FacadeException objFacadeException)
            {
                // The message box is parented to this.Owner because this form is not yet shown
                // when PreLoadData runs.
                MessageBox.Show(this.Owner,
                    objFacadeException.Message,
                    this.Text,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Stop);
                // A false result signals to the caller that loading failed.
                return false;
            }
            catch (Exception excGeneralError)
            {
                MessageBox.Show(this.Owner,
                    CustomMessage.Get(excGeneralError, ErrorType.Normal),
                    this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }
        }

        /// <summary>
        /// This method applies grid styles to the service type grid. 
        /// </summary>
        private void ApplyGridStyles()
        {
            // A DataGridTableStyle applies to the bound table whose name matches MappingName, and
            // each column style binds to the DataTable column named by its own MappingName.
            System.Windows.Forms.DataGridTableStyle dgTableStyle = new System.Windows.Forms.DataGridTableStyle();

            dgTableStyle.MappingName = "Service type";
            dgTableStyle.RowHeadersVisible = false;
            System.Windows.Forms.DataGridColumnStyle dgColStyle1 = new DataGridStringColumn();
            DataGridColumnStyle dgColStyle2 = new DataGridStringColumn();
            DataGridColumnStyle dgColStyle3 = new DataGridCheckBoxColumn();

            // Service type
            dgColStyle1.MappingName = "ServiceTypeAbv";
            dgColStyle1.HeaderText = "";
            // Widths are 100, 154 and 80 pixels, which sum to 334, the width given to GridSize in
            // InitializeComponent.
            dgColStyle1.Width = 100;
                
            // Service
            dgColStyle2.MappingName = "ServiceType";
            dgColStyle2.HeaderText = "";
            dgColStyle2.Width = 154;

            // IsActive
            dgColStyle3.MappingName = "IsActive";
            dgColStyle3.HeaderText = "";
            dgColStyle3.Width = 80;

            // Add order sets display order: abbreviation, name, then the IsActive checkbox. Table
            // columns without a style, such as ServiceTypeID, are not shown.
            dgTableStyle.GridColumnStyles.Add(dgColStyle1);
            dgTableStyle.GridColumnStyles.Add(dgColStyle2);
            dgTableStyle.GridColumnStyles.Add(dgColStyle3);

            // Calling ApplyGridStyles again would add a second table style to the grid.
            this.grdSetupServiceType.TableStyles.Add(dgTableStyle);
        }

        /// <summary>
        /// This method populates the service type grid. 
        /// </summary>
        private void PopulateGrid()
        {
            try
            {
                //Get the service type from the lookup
                RemoteObjects.Invoke<ICompany>(objCompany => this.dtbServiceType = objCompany.ListServiceType());

                // The lambda above replaces the whole dtbServiceType field with the table the
                // server returned, so earlier rows and columns are discarded before it is renamed
                // here.
                this.dtbServiceType.TableName = "Service Type";

                // Add user altered if it isn't already present.
                if (!this.dtbServiceType.Columns.Contains("UserAltered"))
                {
                    // Rows already in the table take DefaultValue for the new column, and rows
                    // added later also get the current user's NORDABEXInit.UserIDNo.
                    DataColumn dcUserAltered = new DataColumn();
                    dcUserAltered.ColumnName = "UserAltered";
                    dcUserAltered.DefaultValue = NORDABEXInit.UserIDNo;

                    this.dtbServiceType.Columns.Add(dcUserAltered);
                    // Commits the filled-in UserAltered values so the loaded rows read as
                    // Unchanged, not Modified.
                    this.dtbServiceType.AcceptChanges();
                }

                
                // Binding to DefaultView rather than the table means any sort or filter on that
                // view is what the grid shows.
                this.grdSetupServiceType.DataSource = this.dtbServiceType.DefaultView;

                // Forces a repaint so the grid shows the newly bound rows.
                this.grdSetupServiceType.Refresh();

            }
            catch (FacadeException objFacadeException)
            {
                // Errors are shown here and not rethrown, so callers such as the delete handler
                // carry on and the grid keeps its previous binding.
                MessageBox.Show(this,
                    objFacadeException.Message,
                    this.Text,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Stop);
            }
            catch (Exception excGeneralError)
            {
                MessageBox.Show(this,
                    CustomMessage.Get(excGeneralError, ErrorType.Normal),
                    this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Refreshes the control when changes occur
        /// in other objects.
        /// </summary>
        /// <param name="sender">The object that fired the event.</param>
        protected override void OnRefreshControl(object sender)
        {
            // The base handling runs first for every sender.
            base.OnRefreshControl(sender);

            if (sender == this.grdSetupServiceType)
            {
                // Only a refresh raised by this form's own grid triggers a reload from the server.
                this.PopulateGrid();
            }
        }

        #endregion Methods
    }
}
