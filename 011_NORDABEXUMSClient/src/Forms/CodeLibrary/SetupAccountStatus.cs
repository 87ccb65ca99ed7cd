using System;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using System.ServiceModel;

using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Common.ViewModels.Common;
using NORDABEX.UMS.Client.Common.Windows.Common;
using Enumerations = NORDABEX.UMS.Client.Utils.Enumerations;

using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using System.Drawing;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;

namespace NORDABEX.UMS.Client.Forms.CodeLibrary
{
    /// <summary>
    /// Setup form that lists account statuses in a read-only grid and opens a WPF dialog to add or
    /// edit one. Every add, edit or delete goes to the ICodeLibrary service and then reloads the
    /// whole grid from the service rather than patching rows locally.
    /// </summary>
    public class SetupAccountStatus : NordabexBaseSetupForm
    {
        #region Variables

        #region Private Variables

        private System.ComponentModel.IContainer components = null;

        ///<summary>
        ///The datagrid that contains the account statuses.
        ///</summary>
        private NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridTbg grdAccountStatus;

        #endregion

        #endregion

        #region Constructor(s)

        ///<summary>
        ///Initializes a new instance of the SetupAccountStatus class.
        ///</summary>
        public SetupAccountStatus()
        {
            InitializeComponent();
        }

        #endregion

        #region IDisposable Member(s)

        ///<summary>
        ///Cleans up any resources being used.
        ///</summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // components is only created by designer code that needs it. It can be null here,
                // so it is checked before disposing.
                if (components != null)
                {
                    components.Dispose();
                }
            }

            // The base dispose runs for both disposing and finalizer paths, after this form's own
            // container.
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        ///<summary>
        ///Required method for Designer support - do not modify
        ///the contents of this method with the code editor.
        ///</summary>
        private void InitializeComponent()
        {
            this.grdAccountStatus = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridTbg();
            this.SuspendLayout();
            //
            // btnClose
            //
            this.btnClose.Location = new System.Drawing.Point(271, 255);
            //
            // grdAccountStatus
            //
            this.grdAccountStatus.AddBtnTag = "NordabexAddBtn";
            this.grdAccountStatus.AddBtnText = "";
            this.grdAccountStatus.AllowNavigation = true;
            this.grdAccountStatus.DataMember = "";
            this.grdAccountStatus.DataSource = null;
            this.grdAccountStatus.DeleteBtnTag = "NordabexDeleteBtn";
            this.grdAccountStatus.DeleteBtnText = "";
            this.grdAccountStatus.DeleteDialogResult = System.Windows.Forms.DialogResult.None;
            this.grdAccountStatus.DeleteTitleID = 0;
            this.grdAccountStatus.DialogButtons = System.Windows.Forms.MessageBoxButtons.YesNo;
            this.grdAccountStatus.DialogDefaultButton = System.Windows.Forms.MessageBoxDefaultButton.Button1;
            this.grdAccountStatus.DialogIcon = System.Windows.Forms.MessageBoxIcon.Question;
            this.grdAccountStatus.EditBtnTag = "NordabexEditBtn";
            this.grdAccountStatus.EditBtnText = "";
            this.grdAccountStatus.EnableAddBtn = true;
            this.grdAccountStatus.EnableMultipleSelection = false;
            this.grdAccountStatus.FlatMode = false;
            this.grdAccountStatus.FormId = 0;
            this.grdAccountStatus.GridSize = new System.Drawing.Size(335, 240);
            this.grdAccountStatus.HeaderKey = null;
            this.grdAccountStatus.HeaderTextID = 0;
            this.grdAccountStatus.IsColumnResized = false;
            this.grdAccountStatus.Location = new System.Drawing.Point(13, 13);
            this.grdAccountStatus.MessageID = 132;
            this.grdAccountStatus.Name = "grdAccountStatus";
            this.grdAccountStatus.ParentElement = null;
            this.grdAccountStatus.Position = -1;
            this.grdAccountStatus.PrimaryKey = null;
            this.grdAccountStatus.ReadOnly = true;
            this.grdAccountStatus.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.None;
            this.grdAccountStatus.Size = new System.Drawing.Size(335, 273);
            this.grdAccountStatus.TabIndex = 1;
            this.grdAccountStatus.TableName = "Account Status";
            this.grdAccountStatus.Tag = "grdAccountStatus";
            this.grdAccountStatus.TriBtnLocation = new System.Drawing.Point(14, 243);
            this.grdAccountStatus.TriButtonAlignment = NORDABEX.UMS.FWK.UI.ButtonAlignment.Left;
            this.grdAccountStatus.WillNotifyStateChange = false;
            this.grdAccountStatus.EditClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.EditClickedHandler(this.grdAccountStatus_EditClick);
            this.grdAccountStatus.AddClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.AddClickedHandler(this.grdAccountStatus_AddClick);
            this.grdAccountStatus.DeleteClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.DeleteClickedHandler(this.grdAccountStatus_DeleteClick);
            this.grdAccountStatus.SelectedRowChanged += new NORDABEX.UMS.FWK.UI.DataGrid.SelectedRowChangedHandler(this.grdCustomerNoteTypes_SelectedRowChanged);

            //
            // SetupAccountStatus
            //
            this.ClientSize = new System.Drawing.Size(358, 290);
            this.Controls.Add(this.grdAccountStatus);
            this.Name = "SetupAccountStatus";
            this.Text = "Setup Account Status";
            this.Tag = "SetupAccountStatus";
            this.Controls.SetChildIndex(this.grdAccountStatus, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.ResumeLayout(false);
        }

        #endregion

        #region Private(s)

        ///<summary>
        ///Disables edit and delete of System AccountStatuses.
        ///</summary>
        private void grdCustomerNoteTypes_SelectedRowChanged()
        {
            DataRow selectedRow = GetSelectedRow();
            // The direct bool cast assumes IsSystem is never DBNull. ConvertAccountStatusToRow
            // always fills it from the model, so this holds. With no selection the row is null and
            // both buttons are re-enabled, so only rows flagged as system lock Edit and Delete.
            // The Add button is never touched here.
            if (selectedRow != null && (bool)selectedRow["IsSystem"] == true)
            {
                this.grdAccountStatus.nordabexTriBtn.NordabexEditBtn.Enabled = false;
                this.grdAccountStatus.nordabexTriBtn.NordabexDeleteBtn.Enabled = false;
            }
            else
            {
                this.grdAccountStatus.nordabexTriBtn.NordabexEditBtn.Enabled = true;
                this.grdAccountStatus.nordabexTriBtn.NordabexDeleteBtn.Enabled = true;
            }
        }

        private DataRow GetSelectedRow()
        {
            DataRow selectedRow = null;
            // Only the first selected row is used. The designer turns off multiple selection, so
            // at most one row is expected. A null or empty result yields null, which each caller
            // must handle.
            DataTable dt = grdAccountStatus.GetSelectedRows();

            if (dt != null && dt.Rows.Count > 0)
            {
                selectedRow = dt.Rows[0];
            }
            return selectedRow;
        }

        ///<summary>
        ///When the form loads, call base.FormLoad()
        ///and update the btnGroupState.
        ///</summary>
        public override void FormLoad()
        {
            base.FormLoad();

            // Runs after the base load so the button group state reflects whatever the base load
            // bound.
            NotifyStateChange();
        }

        ///<summary>
        ///Handle the AddClick event from the grid
        ///and add a new account status.
        ///</summary>
        private void grdAccountStatus_AddClick()
        {
            try
            {
                // Without an MDI parent there is no owner for the dialog, so the click does
                // nothing and shows no message.
                ICUSIMDI CUSIMDI = AccessManager.CUSIMDI;
                if (CUSIMDI == null)
                    return;

                // Both the view model and the window are disposed when these using blocks end,
                // including when an exception escapes.
                using(SetupAccountStatusViewModel accountStatusVM = new SetupAccountStatusViewModel())
                {
                    //configure the account status view model and host it in a window
                    accountStatusVM.Mode = FormModes.Add;
                    accountStatusVM.Title = "Add Account Status";
                    accountStatusVM.Label = "Account Status:";
                    accountStatusVM.IsValueRequired = true;
                    accountStatusVM.Value = String.Empty;
                    accountStatusVM.IsDataAnnotationValidationEnabled = true;
                    accountStatusVM.IsValueRequired = true; // setting it manually since it's required validation is not triggered for the add mode.
                    accountStatusVM.MaxLength = 50;
                    accountStatusVM.CompanyID = NORDABEXInit.CompanyID;
                    accountStatusVM.ImageTypeID = 13; // ID from vwImageType in DB.
                    accountStatusVM.ImageTypeName = "AccountStatus";
                    accountStatusVM.ImageResourceTypeID = 1; // ID from ImageResourceType table in DB.
                    // Called after CompanyID, ImageTypeID, ImageTypeName and ImageResourceTypeID
                    // are set. Keep it after those assignments.
                    accountStatusVM.GetImages();
                    accountStatusVM.HighlightImageInRed = false;

                    using (SetupAccountStatusWindow accountStatusWindow = new SetupAccountStatusWindow())
                    {
                        accountStatusWindow.ViewModel = accountStatusVM;
                        accountStatusWindow.OwnerForm = CUSIMDI;
                        accountStatusWindow.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;

                        //show the account status window
                        bool? result = accountStatusWindow.ShowDialog();

                        //add new account status if user clicked ok.
                        if ((result.HasValue) && (result.Value))
                        {
                            //create an account status model to add based on the user input in the window.
                            NORDABEX.UMS.Shared.Models.AccountStatus NewAccountStatus = new Shared.Models.AccountStatus();
                            NewAccountStatus.AccountStatusDescription = accountStatusVM.Value;
                            NewAccountStatus.ImageModel = new NORDABEX.UMS.Shared.Models.ImageModel();
                            NewAccountStatus.ImageModel.SortOrder = 3; // set it to medium size.
                            NewAccountStatus.ImageModel.ImageType = new NORDABEX.UMS.Shared.Models.ImageType();
                            NewAccountStatus.ImageModel.ImageType.ImageTypeID = accountStatusVM.ImageTypeID;
                            NewAccountStatus.ImageModel.ImageResource = new NORDABEX.UMS.Shared.Models.ImageResource();
                            // Dereferences SelectedImage. If the dialog returns OK with no image
                            // chosen, this throws and the general catch reports it without
                            // creating anything.
                            NewAccountStatus.ImageModel.ImageResource.ImageResourceName = accountStatusVM.SelectedImage.ImageResource.ImageResourceName;
                            NewAccountStatus.ImageModel.ImageResource.ImageResourceType = new ImageResourceType();
                            NewAccountStatus.ImageModel.ImageResource.ImageResourceType.ImageResourceTypeID = accountStatusVM.ImageResourceTypeID;
                            // The highlight is taken from the chosen image only when red is
                            // ticked. Otherwise it is stored as an empty string, never null.
                            if (accountStatusVM.HighlightImageInRed)
                            {
                                NewAccountStatus.ImageModel.ImageResource.ImageResourceHighlight = accountStatusVM.SelectedImage.ImageResourceHighlight;
                            }
                            else
                                NewAccountStatus.ImageModel.ImageResource.ImageResourceHighlight = String.Empty;

                            // If the service call throws, the lines below are skipped. The grid is
                            // not reloaded, and the error is shown by the catch blocks.
                            RemoteObjects.Invoke(
                                (ICodeLibrary objCodeLibrary) => objCodeLibrary.CreateNewAccountStatus(NewAccountStatus, AccessManager.UserIDNo));
                        }

                        // Reached whether the dialog was confirmed or cancelled. The owner link is
                        // cleared before the window is disposed, and the grid reloads in both
                        // cases.
                        accountStatusWindow.OwnerForm = null;
                        PopulateGrid();

                    }
                }
            }
            catch (ExceptionManager.FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (FaultException ex)
            {
                MessageBox.Show(this, ex.Message, Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        ///<summary>
        ///Handle the Edit Click event from the grid and
        ///edit the desired account status.
        ///</summary>
        private void grdAccountStatus_EditClick()
        {
            try
            {
                ICUSIMDI CUSIMDI = AccessManager.CUSIMDI;
                if (CUSIMDI == null)
                    return;

                //get selected row
                DataRow selectedRow = GetSelectedRow();

                //get account status model
                NORDABEX.UMS.Shared.Models.AccountStatus AccountStatusToEdit = GetAccountStatusModelFromRow(selectedRow);
                
                using (SetupAccountStatusViewModel accountStatusVM = new SetupAccountStatusViewModel())
                {
                    //configure the account status view model and host it in a window
                    accountStatusVM.Mode = FormModes.Edit;
                    accountStatusVM.Title = "Edit Account Status";
                    accountStatusVM.Label = "Account Status:";
                    accountStatusVM.IsValueRequired = true;
                    accountStatusVM.Value = AccountStatusToEdit.AccountStatusDescription;
                    accountStatusVM.IsDataAnnotationValidationEnabled = true;
                    accountStatusVM.IsValueRequired = true; // setting it manually since it's required validation is not triggered for the add mode.
                    accountStatusVM.MaxLength = 50;
                    accountStatusVM.CompanyID = NORDABEXInit.CompanyID;
                    // Edit reuses the image type and resource type already stored on the record.
                    // Add, by contrast, uses fixed IDs.
                    accountStatusVM.ImageTypeID = AccountStatusToEdit.ImageModel.ImageType.ImageTypeID;
                    accountStatusVM.ImageTypeName = AccountStatusToEdit.ImageModel.ImageType.ImageTypeName;
                    accountStatusVM.ImageResourceTypeID = AccountStatusToEdit.ImageModel.ImageResource.ImageResourceType.ImageResourceTypeID;
                    accountStatusVM.ImageResourceName = AccountStatusToEdit.ImageModel.ImageResource.ImageResourceName;
                    accountStatusVM.Highlight = AccountStatusToEdit.ImageModel.ImageResource.ImageResourceHighlight;
                    // Called after ImageResourceName and Highlight are set, so those values are
                    // already on the view model when images load.
                    accountStatusVM.GetImages();

                    // Should I highlight the image in red?
                    if (AccountStatusToEdit.ImageModel.ImageResource.ImageResourceHighlight == "Red")
                    {
                        accountStatusVM.HighlightImageInRed = true;
                    }
                    else
                        accountStatusVM.HighlightImageInRed = false;

                    using (SetupAccountStatusWindow accountStatusWindow = new SetupAccountStatusWindow())
                    {
                        accountStatusWindow.ViewModel = accountStatusVM;
                        accountStatusWindow.OwnerForm = CUSIMDI;
                        accountStatusWindow.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;

                        //show the account status window
                        bool? result = accountStatusWindow.ShowDialog();

                        //edit the account status if user clicked ok.
                        if ((result.HasValue) && (result.Value))
                        {
                            AccountStatusToEdit.AccountStatusDescription = accountStatusVM.Value;
                            // Get model's image model properties.
                            AccountStatusToEdit.ImageModel.StatusID = AccountStatusToEdit.AccountStatusID;  
                            AccountStatusToEdit.ImageModel.ImageType.ImageTypeID = accountStatusVM.ImageTypeID;
                            // Same SelectedImage dependency as in Add. A missing selection aborts
                            // the update through the general catch.
                            AccountStatusToEdit.ImageModel.ImageResource.ImageResourceName = accountStatusVM.SelectedImage.ImageResource.ImageResourceName;
                            if (accountStatusVM.HighlightImageInRed)
                            {
                                AccountStatusToEdit.ImageModel.ImageResource.ImageResourceHighlight = accountStatusVM.SelectedImage.ImageResourceHighlight;
                            }
                            else
                                AccountStatusToEdit.ImageModel.ImageResource.ImageResourceHighlight = String.Empty;
                            AccountStatusToEdit.ImageModel.ImageResource.ImageResourceType.ImageResourceTypeID = accountStatusVM.ImageResourceTypeID;

                            // Sends the model rebuilt from the grid row with only the edited
                            // fields replaced. All other values, including row versions, come from
                            // the last load.
                            RemoteObjects.Invoke(
                                (ICodeLibrary objCodeLibrary) => objCodeLibrary.UpdateExistingAccountStatus(AccountStatusToEdit, AccessManager.UserIDNo)); 
                        }

                        // As in Add, this runs for both OK and Cancel. The grid is therefore
                        // reloaded even when nothing changed.
                        accountStatusWindow.OwnerForm = null;
                        PopulateGrid();
                    }
                }
            }
            catch (ExceptionManager.FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        ///<summary>
        ///Handle the DeleteClick event from the grid
        ///and delete the desired account status.
        ///</summary>
        private void grdAccountStatus_DeleteClick()
        {
            //get the selected row
            DataRow selectedRow = GetSelectedRow();

            //get account status model
            NORDABEX.UMS.Shared.Models.AccountStatus AccountStatus = GetAccountStatusModelFromRow(selectedRow);

            //delete the account status
            try
            {
                // The reload runs only if the delete call returns without throwing. On failure the
                // grid keeps its current rows.
                RemoteObjects.Invoke(
                    (ICodeLibrary objCodeLibrary) => objCodeLibrary.DeleteAccountStatus(AccountStatus));


                PopulateGrid();
            }
            catch (ExceptionManager.FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (FaultException ex)
            {
                MessageBox.Show(this, ex.Message, Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        ///<summary>
        ///Loads the account statuses from the database
        ///and applies a grid style.
        ///</summary>
        ///<returns>true if successful, otherwise false.</returns>
        public override bool PreLoadData()
        {
            try
            {
                // The style is added before the first data source is bound, so the grid picks it
                // up when the table appears. Each call adds another style to TableStyles.
                ApplyGridStyle();
                // PopulateGrid catches its own exceptions. A load failure there shows a message
                // but still lets this method return true.
                PopulateGrid();

                return true;
            }
            catch (ExceptionManager.FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);

                // The form closes only for this error code. Every failure still returns false.
                if (ex.ErrorCode == 90017) //license fault exception
                {
                    Close();
                }

                return false;
            }
            catch (Exception ex)
            {
                // This handler uses Owner as the message box parent, unlike the other handlers,
                // which use this form.
                MessageBox.Show(Owner, CustomMessage.Get(ex), Text, 
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        ///<summary> 
        ///Apply a grid style on the account status grid.
        ///</summary>
        private void ApplyGridStyle()
        {
            DataGridTableStyle accountStatusStyle = new DataGridTableStyle();
            accountStatusStyle.RowHeadersVisible = false;
            // Must equal the DataTable name set in BuildAccountStatusesTable, or this style is
            // never applied to the data.
            accountStatusStyle.MappingName = "AccountStatus";

            //the AccountStatusID column (used to update db)
            System.Windows.Forms.DataGridColumnStyle idColStyle = new DataGridIntegerColumn();
            idColStyle.HeaderText = string.Empty;
            idColStyle.MappingName = "AccountStatusID";
            idColStyle.NullText = string.Empty;
            // A width of zero hides the ID but keeps it in the bound row. Edit and delete need it
            // to identify the status.
            idColStyle.Width = 0;
            accountStatusStyle.GridColumnStyles.Add(idColStyle);

            //AccountStatus column (what the user actually sees)
            System.Windows.Forms.DataGridColumnStyle statusColStyle = new DataGridStringColumn();
            statusColStyle.MappingName = "AccountStatus";
            statusColStyle.HeaderText = string.Empty;
            statusColStyle.NullText = string.Empty;
            // Only the description and the IsSystem checkbox are visible. Their widths, 250 and
            // 80, fill most of the 335-pixel grid.
            statusColStyle.Width = 250;
            accountStatusStyle.GridColumnStyles.Add(statusColStyle);

            //system CheckBoxColumn
            System.Windows.Forms.DataGridColumnStyle isSystemColStyle = new DataGridCheckBoxColumn();
            isSystemColStyle.HeaderText = "";
            isSystemColStyle.MappingName = "IsSystem";
            isSystemColStyle.NullText = "";
            isSystemColStyle.Width = 80;
            accountStatusStyle.GridColumnStyles.Add(isSystemColStyle);

            //add the grid style
            grdAccountStatus.TableStyles.Add(accountStatusStyle);
        }

        ///<summary>
        ///Get account statuses from the database and
        ///convert to a datatable.
        ///</summary>
        ///<returns>A DataTable containing the account statuses.</returns>
        private DataTable GetAccountStatusesAsTable()
        {

            //get collection from db
            ModelCollection<NORDABEX.UMS.Shared.Models.AccountStatus> AccountStatuses = RemoteObjects.Invoke(
                (ICodeLibrary objCodeLibrary) => objCodeLibrary.ListAccountStatuses());

            //create table
            DataTable AccountStatusesTable = BuildAccountStatusesTable();

            //loop threw account statuses to get them in a table with an extra column for AccountStatusID
            //The extra column isn't displayed in grid but is necessary to update db on edit/delete
            foreach (NORDABEX.UMS.Shared.Models.AccountStatus AccountStatus in AccountStatuses)
            {
                // Rows are added in the order the service returns them. The grid applies no
                // sorting of its own here.
                DataRow row = ConvertAccountStatusToRow(AccountStatusesTable, AccountStatus);
                AccountStatusesTable.Rows.Add(row);
            }

            return AccountStatusesTable;
        }

        ///<summary>
        ///Build a structure which represents account status.
        ///Needed as there is too much information present in the
        ///image model class to build the grid.
        ///</summary>
        ///<returns>DataTable representing an account status.</returns>
        private DataTable BuildAccountStatusesTable()
        {
            // The table name "AccountStatus" must match the MappingName in ApplyGridStyle, or the
            // grid ignores the style. The first three column names must also match the column
            // MappingNames there. Every column listed here is read back by
            // GetAccountStatusModelFromRow, so renaming or removing one breaks edit and delete.
            DataTable accountStatusTable = new DataTable("AccountStatus")
            {
                Columns = { 
                    { "AccountStatusID", typeof(Int32) },
                    { "AccountStatus", typeof(String) },
                    { "IsSystem", typeof(Boolean) },
                    { "Version_No", typeof(byte[]) },                       // *** Image Model ***
                    { "ImageMappingID", typeof(Int32) },                    // Not currently displayed in grid.
                    { "SortOrder", typeof(Int32) },                         // Not currently displayed in grid.
                    { "StatusID", typeof(Int32) },                          // Should be AccountStatusID
                    { "ImageMappingRowVersion", typeof(byte[]) },           // Not currently displayed in grid.
                    { "ImageTypeID", typeof(Int32) },                       // Not currently displayed in grid.
                    { "ImageTypeName", typeof(String) },                    // Not currently displayed in grid.
                    { "ImageToolTip", typeof(String) },                     // Not currently displayed in grid.
                    { "ImageResourceID", typeof(Int32) },                   // Not currently displayed in grid.
                    { "ImageResourceName", typeof(String) },                // Not currently displayed in grid.
                    { "ImageResourceHighlight", typeof(String) },           // Not currently displayed in grid.
                    { "ImageResourceRowVersion", typeof(byte[]) },          // Not currently displayed in grid.
                    { "ImageResourceTypeID", typeof(Int32)},                // Not currently displayed in grid.
                    { "ImageResourceTypeName", typeof(String)}              // Not currently displayed in grid.
},
                TableName = "AccountStatus"
            };
            return accountStatusTable;
        }

        ///<summary>
        ///Convert an account status object to a datatable row.
        ///</summary>
        ///<param name="AccountStatus">The account status to convert.</param>
        ///<returns>A DataRow version of the passed in account status</returns>
        private DataRow ConvertAccountStatusToRow(DataTable Table, NORDABEX.UMS.Shared.Models.AccountStatus AccountStatus)
        {
            // NewRow gives a row with this table's schema that is not yet in the table. The caller
            // adds it.
            DataRow row = Table.NewRow();
            row["AccountStatusID"] = AccountStatus.AccountStatusID;
            row["AccountStatus"] = AccountStatus.AccountStatusDescription;
            row["IsSystem"] = AccountStatus.IsSystem;
            row["Version_No"] = AccountStatus.RowVersion;
            // Assumes ImageModel, ImageType, ImageResource and ImageResourceType are all
            // populated. A status returned without an image model throws here and aborts the whole
            // load.
            row["ImageMappingID"] = AccountStatus.ImageModel.ImageMappingID;
            row["SortOrder"] = AccountStatus.ImageModel.SortOrder;
            row["StatusID"] = AccountStatus.ImageModel.StatusID;
            row["ImageMappingRowVersion"] = AccountStatus.ImageModel.RowVersion;
            row["ImageTypeID"] = AccountStatus.ImageModel.ImageType.ImageTypeID;
            row["ImageTypeName"] = AccountStatus.ImageModel.ImageType.ImageTypeName;
            row["ImageToolTip"] = AccountStatus.ImageModel.ImageType.ImageToolTip;
            row["ImageResourceID"] = AccountStatus.ImageModel.ImageResource.ImageResourceID;
            row["ImageResourceName"] = AccountStatus.ImageModel.ImageResource.ImageResourceName;
            // Null model strings become DBNull through the indexer; GetAccountStatusModelFromRow
            // reads them back as null.
            row["ImageResourceHighlight"] = AccountStatus.ImageModel.ImageResource.ImageResourceHighlight;
            row["ImageResourceRowVersion"] = AccountStatus.ImageModel.ImageResource.RowVersion;
            row["ImageResourceTypeID"] = AccountStatus.ImageModel.ImageResource.ImageResourceType.ImageResourceTypeID;
            row["ImageResourceTypeName"] = AccountStatus.ImageModel.ImageResource.ImageResourceType.ImageResourceTypeName;
            return row;
        }

        ///<summary>
        ///Populates the grid data source using the
        ///account statuses from the database.
        ///</summary>
        private void PopulateGrid()
        {
            DataTable accountStatusTable = null;

            try
            {
                // Always returns a new table, empty when the service lists no statuses. Binding an
                // empty table clears the grid.
                accountStatusTable = GetAccountStatusesAsTable();

                //if there are account statuses, populate the grid.
                if (accountStatusTable != null)
                {
                    grdAccountStatus.DataSource = accountStatusTable;
                }

                // Runs only after a successful load, so the button state follows the new data. On
                // failure the previous data source and button state stay.
                NotifyStateChange();
            }
            catch (ExceptionManager.FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        ///<summary>
        ///Converts a DataRow to an AccountStatus.
        ///</summary>
        ///<param name="Row">The DataRow to convert.</param>
        ///<returns>An AccountStatus representation of the passed in row.</returns>
        private NORDABEX.UMS.Shared.Models.AccountStatus GetAccountStatusModelFromRow(DataRow Row)
        {
            NORDABEX.UMS.Shared.Models.AccountStatus AccountStatus = null;

            // Returns null for a null row rather than throwing. Callers must check before using
            // the result.
            if (Row != null)
            {
                AccountStatus = new NORDABEX.UMS.Shared.Models.AccountStatus();
                // Text and row-version cells are read with 'as', so a DBNull stored for a null
                // model value reads back as null; the number and flag cells never hold DBNull.
                // The row versions read at load are copied back unchanged, so the update or delete
                // sends the versions the grid last loaded.
                AccountStatus.AccountStatusID = (Int32)Row["AccountStatusID"];
                AccountStatus.AccountStatusDescription = Row["AccountStatus"] as String;
                AccountStatus.IsSystem = (Boolean)Row["IsSystem"];
                AccountStatus.RowVersion = Row["Version_No"] as byte[];
                AccountStatus.ImageModel = new NORDABEX.UMS.Shared.Models.ImageModel();
                AccountStatus.ImageModel.ImageMappingID = (Int32)Row["ImageMappingID"];
                AccountStatus.ImageModel.SortOrder = (Int32)Row["SortOrder"];
                AccountStatus.ImageModel.StatusID = (Int32)Row["StatusID"];
                AccountStatus.ImageModel.RowVersion = Row["ImageMappingRowVersion"] as byte[];
                // Altered date and user are not kept in the grid table. They are set to
                // DateTime.MinValue and an empty User so the model never carries nulls for them.
                AccountStatus.ImageModel.DateAltered = DateTime.MinValue;
                AccountStatus.ImageModel.UserAltered = new NORDABEX.UMS.Shared.Models.User();
                AccountStatus.ImageModel.ImageType = new NORDABEX.UMS.Shared.Models.ImageType();
                AccountStatus.ImageModel.ImageType.ImageTypeID = (Int32)Row["ImageTypeID"];
                AccountStatus.ImageModel.ImageType.ImageTypeName = Row["ImageTypeName"] as String;
                AccountStatus.ImageModel.ImageType.ImageToolTip = Row["ImageToolTip"] as String;
                AccountStatus.ImageModel.ImageResource = new NORDABEX.UMS.Shared.Models.ImageResource();
                AccountStatus.ImageModel.ImageResource.ImageResourceID = (Int32)Row["ImageResourceID"];
                AccountStatus.ImageModel.ImageResource.ImageResourceName = Row["ImageResourceName"] as String;
                AccountStatus.ImageModel.ImageResource.ImageResourceHighlight = Row["ImageResourceHighlight"] as String;
                AccountStatus.ImageModel.ImageResource.RowVersion = Row["ImageResourceRowVersion"] as byte[];
                AccountStatus.ImageModel.ImageResource.DateAltered = DateTime.MinValue;
                AccountStatus.ImageModel.ImageResource.UserAltered = new NORDABEX.UMS.Shared.Models.User();
                AccountStatus.ImageModel.ImageResource.ImageResourceType = new NORDABEX.UMS.Shared.Models.ImageResourceType();
                AccountStatus.ImageModel.ImageResource.ImageResourceType.ImageResourceTypeID = (Int32)Row["ImageResourceTypeID"];
                AccountStatus.ImageModel.ImageResource.ImageResourceType.ImageResourceTypeName = Row["ImageResourceTypeName"] as String;
            }
            return AccountStatus;
        }


        #endregion
    }
}
