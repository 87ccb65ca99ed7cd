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
    using NORDABEX.UMS.ELDATO.Company;
    using NORDABEX.UMS.Interfaces;
    
    using NORDABEX.UMS.Client.Utils;
    using NORDABEX.UMS.Client.ELDATO.Company;
    using NORDABEX.UMS.Client.Common;
    using static NORDABEX.UMS.Client.Utils.Enumerations;
    using NORDABEX.UMS.Client.Presentation.Common;

    ///	<summary>
    ///		This form is used to setup the services for the city.
    ///	</summary>
    public class SetupServices : NordabexBaseSetupForm
    {
        #region Class variables

        /// <summary>
        /// This is the service object.
        /// </summary>
        private NordabexService objService = new NordabexService();

        /// <summary>
        /// This is the service form class
        /// </summary>
        private FormService objFormService = new FormService();

        /// <summary>
        /// This is the datatable that contains the services information.
        /// </summary>
        private DataTable dtbService = new DataTable("Service");

        /// <summary>
        /// This format the data. 
        /// </summary>
        private Formatter objFormatter = new NORDABEX.UMS.Client.Common.Formatter();

        /// <summary>
        /// This is the service grid.
        /// </summary>
        private NordabexDataGridTbg grdSetupServices;

        /// <summary>
        /// The service identifier.
        /// </summary>
        private int intServiceID;

        /// <summary>
        /// The company identifier.
        /// </summary>
        private int intCompanyID;

        /// <summary>
        /// The service name.
        /// </summary>
        private string strService;

        /// <summary>
        /// Whether the service is billable.
        /// </summary>
        private bool blnIsBillable;

        /// <summary>
        /// Whether the service is available.
        /// </summary>
        private bool blnIsAvailable;

        /// <summary>
        /// The date the service was altered.
        /// </summary>
        private DateTime dtDateAltered;

        /// <summary>
        /// The user who altered the service.
        /// </summary>
        private int intUserAltered;

        #endregion Class variables
        #region Form Members

        /// <summary>
        ///	The components variable holds references to all of the form's components.
        /// </summary>
        private System.ComponentModel.Container components;

        #endregion Form Members

        #region Initialization

        /// <summary>
        ///	The constructor initializes the form and its components.
        /// </summary>
        public SetupServices()
        {
            //
            // This call is necessary to support the Windows Forms Designer.
            //
            InitializeComponent();

            //
            // Assign a unique form identifier.
            //
            this.FormID = 42;
        }

        /// <summary>
        /// Release any resources allocated.
        /// </summary>
        /// <param name="disposing">true to release both diposed and undiposed resources and false to only release undiposed resources.</param>
        protected override void Dispose (bool disposing)
        {
            // Managed components are released only on an explicit Dispose, not from a finalizer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            // The base form must still release its own resources in both cases.
            base.Dispose (disposing);
        }

        /// <summary>
        /// This method defines all of the form components.
        /// </summary>
        private void InitializeComponent()
        {
            
            grdSetupServices = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridTbg();
            this.SuspendLayout();

            //btnClose
            this.btnClose.Location = new System.Drawing.Point(440, 260);
            this.btnClose.Name = "btnClose";
            this.btnClose.TabIndex = 20;

            // grdSetupServices.
            this.grdSetupServices.AddBtnTag = "NordabexAddBtn";
            this.grdSetupServices.AddBtnText = "Add...";
            this.grdSetupServices.DataMember = "";
            this.grdSetupServices.DataSource = null;
            this.grdSetupServices.DeleteBtnTag = "NordabexDeleteBtn";
            this.grdSetupServices.DeleteBtnText = "Delete";
            this.grdSetupServices.DeleteTitleID = 2;
            this.grdSetupServices.DialogButtons = System.Windows.Forms.MessageBoxButtons.YesNo;
            this.grdSetupServices.DialogDefaultButton = System.Windows.Forms.MessageBoxDefaultButton.Button1;
            this.grdSetupServices.DialogIcon = System.Windows.Forms.MessageBoxIcon.Question;
            this.grdSetupServices.EditBtnTag = "NordabexEditBtn";
            this.grdSetupServices.EditBtnText = "Edit...";
            this.grdSetupServices.EnableAddBtn = true;
            this.grdSetupServices.EnableDeleteBtn = true;
            this.grdSetupServices.EnableEditBtn = true;
            this.grdSetupServices.FlatMode = false;
            this.grdSetupServices.FormId = 0;
            this.grdSetupServices.GridSize = new System.Drawing.Size(507, 240);
            this.grdSetupServices.HeaderTextID = 0;
            this.grdSetupServices.Location = new System.Drawing.Point(10, 10);
            this.grdSetupServices.MessageID = ((short)(132));
            this.grdSetupServices.Name = "grdSetupServices";
            this.grdSetupServices.Position = -1;
            this.grdSetupServices.PrimaryKey = "ServiceID";
            this.grdSetupServices.ReadOnly = true;
            this.grdSetupServices.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.Single;
            this.grdSetupServices.Size = new System.Drawing.Size(507, 278);
            this.grdSetupServices.TabIndex = 10;
            this.grdSetupServices.TableName = "Service";
            this.grdSetupServices.TriBtnLocation = new System.Drawing.Point(190, 250);
            this.grdSetupServices.WillNotifyStateChange=false;
            this.grdSetupServices.DeleteTitleID= 2;
            this.grdSetupServices.EditClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.EditClickedHandler(this.grdSetupServices_EditClick);
            this.grdSetupServices.AddClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.AddClickedHandler(this.grdSetupServices_AddClick);
            this.grdSetupServices.DeleteClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.DeleteClickedHandler(this.grdSetupServices_DeleteClick);
          
            // SetupServices
            //
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(527, 293);
            this.Controls.Add(this.grdSetupServices);
            this.Name = "SetupServices";
            this.Text = "Setup Services";
            this.Controls.SetChildIndex(this.grdSetupServices, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.ResumeLayout(false);
        }

        #endregion Initialization

        #region Properties

        /// <summary>
        /// Gets or sets the ServiceID for the current setup service.
        /// </summary>
        public int ServiceID
        {
            get
            {
                return intServiceID;
            }
            set
            {
                intServiceID = value;
            }
        }

        /// <summary>
        /// Gets or sets the Company ID for the current setup service.
        /// </summary>
        public int CompanyID
        {
            get
            {
                return intCompanyID;
            }
            set
            {
                intCompanyID = value;
            }
        }

        /// <summary>
        /// Gets or sets the Service for the current setup service.
        /// </summary>
        public string Service
        {
            get
            {
                return strService;
            }
            set
            {
                strService = value;
            }
        }

        /// <summary>
        /// Gets or sets the IsBillavle for the current setup service.
        /// </summary>
        public bool IsBillable
        {
            get
            {
                return blnIsBillable;
            }
            set
            {
                blnIsBillable = value;
            }
        }

        /// <summary>
        /// Gets or sets the IsAvailable for the current setup service.
        /// </summary>
        public bool IsAvailable
        {
            get
            {
                return blnIsAvailable;
            }
            set
            {
                blnIsAvailable = value;
            }
        }

        /// <summary>
        /// Gets or sets the DateAltered for the current setup service.
        /// </summary>
        public DateTime DateAltered
        {
            get
            {
                return dtDateAltered;
            }
            set
            {
                dtDateAltered = value;
            }
        }

        /// <summary>
        /// Gets or sets the UserAltered for the current setup service.
        /// </summary>
        public int UserAltered
        {
            get
            {
                return intUserAltered;
            }
            set
            {
                intUserAltered = value;
            }
        }

        #endregion Properties
        #region Event Handlers

        /// <summary>
        /// When the add button is clicked it will open the Edit dialog box.
        /// </summary>
        private void grdSetupServices_AddClick()
        {
            try
            {
                // Create the EditService form object
                using(EditService objEdit = new EditService())
                {
                    // Centre the dialog over this setup form, not over the screen.
                    objEdit.StartPosition = FormStartPosition.CenterParent;

                    // The base form shows the dialog in add mode, bound to this grid.
                    this.OpenAddDialog(objEdit, this.grdSetupServices);

                    // The grid is re-read from the server after the dialog closes, whatever the
                    // user chose. This runs inside the using block, so the dialog is disposed only
                    // after the refresh.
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
                // Any other error is turned into a user-facing text by CustomMessage.
                MessageBox.Show(this,
                    CustomMessage.Get(excGeneralError, ErrorType.Normal),
                                this.Text,
                                MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// When the edit button is clicked it will open the Edit dialog box.
        /// </summary>
        private void grdSetupServices_EditClick()
        {
            try
            {
                // Create the EditService form object
                using(EditService objEdit = new EditService())
                {
                    // Centre the dialog over this setup form, not over the screen.
                    objEdit.StartPosition = FormStartPosition.CenterParent;

                    // The base form opens the dialog in edit mode for the grid's selected row. The
                    // grid's PrimaryKey is "ServiceID".
                    this.OpenEditDialog(objEdit, this.grdSetupServices);

                    // Re-read the list so edits made through the remote service appear in the
                    // grid.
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
        private void grdSetupServices_DeleteClick()
        {
            // The grid builds the delete XML from the selected row, keyed on "ServiceID". It is
            // sent to the company service in one call, then the grid is reloaded.
            try
            {
                // Grab the delete xml
				string ServiceXML = grdSetupServices.GetDeleteXML();

				// Delete these records
                RemoteObjects.Invoke<ICompany>(objCompany => objCompany.DeleteService(ServiceXML));
                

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
                // Delete errors are reported as ErrorType.Warning, while add and edit errors use
                // ErrorType.Normal.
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
            // Styles must be added before the first bind so the "Services" table style applies on
            // the first display.
            try
            {
                ApplyGridStyles();
                // PopulateGrid shows its own errors and swallows them. A failed fetch still lets
                // this method return true.
                PopulateGrid();
                return true;
            }
            catch (FacadeException objFacadeException)
            {
                // The form is not shown yet at this point, so the message box is parented to the
                // owner.
                MessageBox.Show(this.Owner,
                    objFacadeException.Message,
                    this.Text,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Stop);
                // Returning false tells the base form the data could not be loaded.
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
        /// This method applies grid styles to the services grid. 
        /// </summary>
        private void ApplyGridStyles()
        {
            System.Windows.Forms.DataGridTableStyle dgTableStyle = new System.Windows.Forms.DataGridTableStyle();

            // The grid applies this style only to a list whose table name matches this value.
            // PopulateGrid renames the table to match.
            dgTableStyle.MappingName = "Services";
            dgTableStyle.RowHeadersVisible = false;

            // Each column is mapped to a DataTable column by name. A column with no style is not
            // shown once the table style is in use.
            DataGridIntegerColumn dgColStyle2 = new DataGridIntegerColumn();
            DataGridIntegerColumn dgColStyle3 = new DataGridIntegerColumn();
            DataGridStringColumn dgColStyle4 = new DataGridStringColumn();
            DataGridColumnStyle dgColStyle5 = new DataGridCheckBoxColumn();
            DataGridColumnStyle dgColStyle6 = new DataGridCheckBoxColumn();
            DataGridColumnStyle dgColStyle7 = new DataGridIntegerColumn();
            DataGridColumnStyle dgColStyle8 = new DataGridStringColumn();
            DataGridStringColumn dgColStyle9 = new DataGridStringColumn();


            //ServiceType
            dgColStyle9.MappingName = "ServiceType";
            dgColStyle9.HeaderText = "";
            dgColStyle9.Width = 155;
            
            //ServiceAbv
            dgColStyle8.MappingName = "ServiceAbv";
            dgColStyle8.HeaderText = "";
            dgColStyle8.Width = 65;

            // ServiceID.
            dgColStyle7.MappingName = "ServiceID";
            // A width of 0 hides the column. Its value stays in the bound row for the key and the
            // edit dialog.
            dgColStyle7.Width = 0;

            // CompanyID.
            dgColStyle2.MappingName = "CompanyID";
            // Hidden, but kept in the row data.
            dgColStyle2.Width = 0;

            // UserAltered.
            dgColStyle3.MappingName = "UserAltered";
            // Hidden, but kept so the edit dialog can read the altering user.
            dgColStyle3.Width = 0;

            // Service.
            dgColStyle4.MappingName = "Service";
            dgColStyle4.HeaderText = "";
            dgColStyle4.Width = 155;
            // Disabling the cell's text box stops in-place typing in the name column.
            dgColStyle4.TextBox.Enabled = false;

            // IsBillable.
            dgColStyle5.MappingName = "IsBillable";
            dgColStyle5.HeaderText = "";
            dgColStyle5.Width = 62;

            // Is Avaliable
            dgColStyle6.MappingName = "IsAvailable";
            dgColStyle6.HeaderText = "";
            dgColStyle6.Width = 65;

            // Columns show in the order they are added: abbreviation, hidden ServiceID and
            // CompanyID, name, category, hidden UserAltered, then the billable and available check
            // boxes.
            dgTableStyle.GridColumnStyles.Add(dgColStyle8);
            dgTableStyle.GridColumnStyles.Add(dgColStyle7);
            dgTableStyle.GridColumnStyles.Add(dgColStyle2);
            dgTableStyle.GridColumnStyles.Add(dgColStyle4);
            dgTableStyle.GridColumnStyles.Add(dgColStyle9);
            dgTableStyle.GridColumnStyles.Add(dgColStyle3);
            dgTableStyle.GridColumnStyles.Add(dgColStyle5);
            dgTableStyle.GridColumnStyles.Add(dgColStyle6);

            

            // Adding the style to the grid's collection is what activates it for the matching
            // table.
            this.grdSetupServices.TableStyles.Add(dgTableStyle);
        }

        /// <summary>
        /// This method populates the services grid. 
        /// </summary>
        private void PopulateGrid()
        {
            // Every call replaces dtbService with a fresh table from the server, so local changes
            // to the previous table are discarded.
            try
            {
                //Get the services for the company
                this.dtbService = RemoteObjects.Invoke<ICompany, DataTable>(objCompany => objCompany.ListServices(NORDABEXInit.CompanyID));

                // This must equal the MappingName set in ApplyGridStyles, "Services". Otherwise
                // the grid falls back to default columns.
                this.dtbService.TableName = "Services";

                // Add user altered if it isn't already present.
                if (!this.dtbService.Columns.Contains("UserAltered"))
                {
                    // Added only when the server omits the column, so a server-supplied
                    // UserAltered is never overwritten.
                    DataColumn dcUserAltered = new DataColumn();
                    dcUserAltered.ColumnName = "UserAltered";
                    // Existing rows and any new row get the current user's number as their
                    // default.
                    dcUserAltered.DefaultValue = NORDABEXInit.UserIDNo;

                    this.dtbService.Columns.Add(dcUserAltered);
                    // Commits the table so every row starts in the Unchanged state before it is
                    // bound.
                    this.dtbService.AcceptChanges();
                }

                // Binding the default view lets the grid sort without changing the table itself.
                this.grdSetupServices.DataSource = this.dtbService.DefaultView;

                this.grdSetupServices.Refresh();

            }
            catch (FacadeException objFacadeException)
            {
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
            base.OnRefreshControl(sender);

            // Other controls can also raise a refresh. Only a refresh raised by this grid reloads
            // the list.
            if (sender == this.grdSetupServices)
            {
                this.PopulateGrid();
            }
        }

        #endregion Methods
    }
}
