/*
 * Wizard page listing customer documents in a grid, with add, edit and delete driven by the grid's
 * button events. For a customer that already has an ID, the list comes from the ICustomer remote
 * service and deletes go straight to it. For a customer with ID 0, added documents are kept in a
 * local list, numbered by a running record index, appended to the fetched table for display and
 * passed to the wizard on Next. PopulateDocuments is the one refresh path that each handler calls
 * after its change. On PreFinish the page also builds the LocServices table from the location's
 * utility list when no services were selected.
 */
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Forms.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Forms.Wizards.AccountWizard
{
    using Permissions = NORDABEX.UMS.FWK.UI.AccessPermission;

    public class AWDocument : WizardPage
    {
        #region Members

        /// <summary>
        /// Form modes passed to AddEditCustomerDocument.FormMode.
        /// </summary>
        private const int AddMode = 1;
        private const int EditMode = 2;

        private int intCustomerID;

        /// <summary>
        /// Documents added while the customer has no ID yet; each carries a RecordIndex that
        /// PopulateDocuments writes into the grid's DocumentID column, so edit and delete can find
        /// the entry again.
        /// </summary>
        private List<NewCustomerDocument> _NewCustomerDocuments;
        public IEnumerable<NewCustomerDocument> NewCustomerDocuments
        {
            get
            {
                return _NewCustomerDocuments;
            }
        }

        /// <summary>
        /// Next record index to hand out; it starts at 0 and only grows, so indices stay unique
        /// after deletions. Example: adding three documents gives 0, 1, 2; deleting 1 and adding
        /// another gives 3.
        /// </summary>
        private int NewCustomerDocumentRecordIndex;

        #endregion

        #region Designer Members

        private IContainer components;
        private FWK.UI.DataGrid.NordabexDataGridTbg grdDocuments;

        #endregion

        #region Private Members
        DataTable dtbSerID = new DataTable();

        /// <summary>
        /// Replaced by the table fetched in CreateLocServices; OnWizardPreFinish renames it to
        /// LocServices before adding it to the wizard source.
        /// </summary>
        DataTable dtbServices = new DataTable("LocServices");
        #endregion
        public AWDocument()
        {
            this.InitializeComponent();
            _NewCustomerDocuments = new List<NewCustomerDocument>();
            NewCustomerDocumentRecordIndex = 0;
        }

        #region Wizard Page Implementation
        public override string PageTitle
        {
            get { return "Import customer documents."; }
        }

        public override string PageCheckListTitle
        {
            get
            {
                return "Documents";
            }
        }

        /// <summary>
        /// Hides the base Wizard with a typed view; null if the host is not an AccWizPage.
        /// </summary>
        protected AccWizPage Wizard
        {
            get
            {
                return base.Wizard as AccWizPage;
            }
        }

        /// <summary>
        /// Each activation rechecks permissions and reloads the grid, so a customer ID set on an
        /// earlier page is picked up here.
        /// </summary>
        public override bool OnSetActive()
        {
            if (!base.OnSetActive())
            {
                return false;
            }

            this.Wizard.SetWizardButtons(WizardButton.Back | WizardButton.Cancel | WizardButton.Next);

            this.FormLoad();

            return true;
        }

        #endregion

        #region Private Methods

        private void FormLoad()
        {
            intCustomerID = this.Wizard.CustomerID;

            this.CheckSecurity();

            this.LoadData();
        }

        /// <summary>
        /// The style is applied before loading so the CustomerDocument mapping is in place when the
        /// table is bound.
        /// </summary>
        public override bool PreLoadData()
        {
            this.ApplyGridStyle();
            this.LoadData();

            return true;
        }

        /// <summary>
        /// Each button needs a higher permission level than the one before, compared as integers:
        /// Add needs more than View, Edit more than Add, Delete more than Edit.
        /// </summary>
        private void CheckSecurity()
        {
            grdDocuments.AddBtnEnable = Convert.ToInt32(AccessManager.GetPermission((int)UMSActivity.CustomerDocument)) > (int)Permissions.View;
            grdDocuments.EditBtnEnable = Convert.ToInt32(AccessManager.GetPermission((int)UMSActivity.CustomerDocument)) > (int)Permissions.Add;
            grdDocuments.DeleteBtnEnable = Convert.ToInt32(AccessManager.GetPermission((int)UMSActivity.CustomerDocument)) > (int)Permissions.Edit;
        }

        /// <summary>
        /// Fetches the customer's document table, binds it to the grid and returns it; when the
        /// service gives null it returns null and leaves the grid as it was. Example: a customer
        /// with ID 0 and two local documents indexed 0 and 1 shows them as DocumentID 0 and 1 after
        /// whatever rows the service returned.
        /// </summary>
        private DataTable PopulateDocuments(int customerID)
        {
            DataTable dtbDocuments = RemoteObjects.Invoke<ICustomer, DataTable>(objCustomer =>
            {
                return objCustomer.ListCustomerDocument(customerID);
            });           

            if(dtbDocuments == null)
            {
                return null;
            }

            // The name matches the MappingName set in ApplyGridStyle, which is how the grid picks
            // that table style.
            dtbDocuments.TableName = "CustomerDocument";

            if (customerID == 0)
            {
                foreach (var document in NewCustomerDocuments)
                {
                    DataRow row = dtbDocuments.NewRow();

                    row["DocumentID"] = document.RecordIndex;
                    row["DocumentCode"] = document.DocumentCode;
                    row["DocumentTypeID"] = document.DocumentTypeID;
                    row["Description"] = document.Description;
                    row["Filename"] = document.FileName;

                    dtbDocuments.Rows.Add(row);
                }
            }

            grdDocuments.DataSource = dtbDocuments;
            grdDocuments.Refresh();
           
            return dtbDocuments;   
          
        }

        /// <summary>
        /// Returns false after showing a message box when loading fails; FacadeException messages
        /// are shown as they are, and other errors go through CustomMessage.
        /// </summary>
        private bool LoadData()
        {
            try
            {
                grdDocuments.ReadOnly = false;

                //Load Document Records
                this.PopulateDocuments(this.Wizard.CustomerID);

                return true;
            }
            catch (FacadeException facEx)
            {
                MessageBox.Show(this, facEx.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, Enumerations.ErrorType.Customer), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return false;
        }


        /// <summary>
        /// Columns with width 0 stay in the style but are hidden, keeping values such as DocumentID
        /// in the row for edit and delete. The style is added only when the grid has none, so later
        /// calls, such as the one after each delete, build a style that is not used.
        /// </summary>
        private void ApplyGridStyle()
        {
            DataGridTableStyle tbsStyle = new DataGridTableStyle();
            tbsStyle.RowHeadersVisible = false;
            tbsStyle.MappingName = "CustomerDocument";

            DataGridColumnStyle dgcboCustomerId = new DataGridIntegerColumn();
            dgcboCustomerId.MappingName = "CustomerID";
            dgcboCustomerId.HeaderText = "CustomerID";
            dgcboCustomerId.Width = 0;
            tbsStyle.GridColumnStyles.Add(dgcboCustomerId);

            DataGridColumnStyle dgcboDocumentID = new DataGridIntegerColumn();
            dgcboDocumentID.MappingName = "DocumentID";
            dgcboDocumentID.HeaderText = "DocumentID";
            dgcboDocumentID.Width = 0;
            tbsStyle.GridColumnStyles.Add(dgcboDocumentID);

            DataGridColumnStyle dgcboDocumentCode = new DataGridIntegerColumn();
            dgcboDocumentCode.MappingName = "DocumentCode";
            dgcboDocumentCode.HeaderText = "Code";
            dgcboDocumentCode.Width = 80;
            dgcboDocumentCode.ReadOnly = true;
            tbsStyle.GridColumnStyles.Add(dgcboDocumentCode);

            DataGridColumnStyle dgcboDocumentTypeID = new DataGridIntegerColumn();
            dgcboDocumentTypeID.MappingName = "DocumentTypeID";
            dgcboDocumentTypeID.HeaderText = "DocumentTypeID";
            dgcboDocumentTypeID.Width = 0;
            tbsStyle.GridColumnStyles.Add(dgcboDocumentTypeID);

            DataGridColumnStyle dgcboDescription = new DataGridStringColumn();
            dgcboDescription.MappingName = "Description";
            dgcboDescription.HeaderText = "Description";
            dgcboDescription.Width = 298;
            dgcboDescription.NullText = "";
            dgcboDescription.ReadOnly = true;
            tbsStyle.GridColumnStyles.Add(dgcboDescription);

            DataGridColumnStyle dgcboFilename = new DataGridStringColumn();
            dgcboFilename.MappingName = "Filename";
            dgcboFilename.HeaderText = "Filename";
            dgcboFilename.ReadOnly = true;
            dgcboFilename.Width = 180;
            tbsStyle.GridColumnStyles.Add(dgcboFilename);

            DataGridColumnStyle dgcboisSecured = new DataGridDateTimeColumn() { Format = DateTimePickerFormat.Short };
            dgcboisSecured.MappingName = "isSecured";
            dgcboisSecured.HeaderText = "isSecured";
            dgcboisSecured.Width = 0;
            tbsStyle.GridColumnStyles.Add(dgcboisSecured);

            DataGridColumnStyle dgcboDateAltered = new DataGridDateTimeColumn() { Format = DateTimePickerFormat.Short };
            dgcboDateAltered.MappingName = "DateAltered";
            dgcboDateAltered.HeaderText = "DateAltered";
            dgcboDateAltered.Width = 0;
            tbsStyle.GridColumnStyles.Add(dgcboDateAltered);

            DataGridColumnStyle dgcboUserAltered = new DataGridStringColumn();
            dgcboUserAltered.MappingName = "UserAltered";
            dgcboUserAltered.HeaderText = "UserAltered";
            dgcboUserAltered.Width = 0;
            tbsStyle.GridColumnStyles.Add(dgcboUserAltered);

            if (grdDocuments.TableStyles.Count <= 0)
            {
                grdDocuments.TableStyles.Add(tbsStyle);
            }

        }

        /// <summary>
        /// Hands the wizard the list instance itself, typed as IEnumerable, so it reflects this
        /// page's later additions and removals.
        /// </summary>
        public override string OnWizardNext()
        {
            Wizard.NewCustomerDocuments = NewCustomerDocuments;
            return base.OnWizardNext();
        }

        /// <summary>
        /// When no services were chosen earlier, builds LocServices from the location's utilities,
        /// replaces any table of that name in the wizard source, and uses it as both the selected
        /// services and the exemptions. If that still leaves no rows, a message is shown and the
        /// user is sent to AWServices; otherwise the wizard continues to AWConfirmation.
        /// </summary>
        public override string OnWizardPreFinish()
        {

            if (Wizard.SelService == null || Wizard.SelService.Rows.Count == 0)
            {
                CreateLocServices();

                dtbServices.TableName = "LocServices";

                // A DataSet cannot hold two tables with the same name, so the old table is removed
                // before the new one is added.
                if (Wizard.WizardSource.Tables.Contains("LocServices"))
                {
                    Wizard.WizardSource.Tables.Remove("LocServices");
                    Wizard.WizardSource.AcceptChanges();
                }

                if (!Wizard.WizardSource.Tables.Contains("LocServices"))
                {
                    dtbServices.AcceptChanges();
                    Wizard.WizardSource.Tables.Add(dtbServices);
                    Wizard.WizardSource.AcceptChanges();
                }

                // The same DataTable instance serves as both SelService and ServiceExemptions.
                Wizard.SelService = dtbServices;
                Wizard.ServiceExemptions = dtbServices;
            }

            // Rows.Count counts every fetched utility row, not only those marked Selected.
            if (Wizard.SelService == null || Wizard.SelService.Rows.Count <= 0)
            {
                MessageBox.Show(ResourceHolder.GetMessage(ClientExceptionName.locationTypeEmpty));
                return "AWServices";
            }

            return "AWConfirmation";
        }

        #endregion
        #region Event Handlers
        private void grdCustomerDocuments_DeleteClick()
        {
            try
            {

                // For an unsaved customer the selected rows are removed from the local documents;
                // otherwise sends the grid's delete XML with the company ID. Then rebuilds the
                // style and reloads.
                if (this.Wizard.CustomerID == 0)
                {
                    var rows = grdDocuments.GetSelectedRows();
                    if (rows != null)
                    {
                        foreach (DataRow row in rows.Rows)
                        {
                            // This DocumentID holds the RecordIndex written by PopulateDocuments;
                            // RemoveAll drops every local entry with that index.
                            int DocumentID = row.GetValue<int>("DocumentID");
                            _NewCustomerDocuments.RemoveAll(d => d.RecordIndex == DocumentID);
                        }
                    }
                }
                else
                {
                    RemoteObjects.Invoke<ICustomer>(objCustomer =>
                    {
                         objCustomer.DelCustomerDocument(grdDocuments.GetDeleteXML(), AccessManager.CompanyID);
                    });
                }
              
                this.ApplyGridStyle();
                PopulateDocuments(this.Wizard.CustomerID);
            }
            catch (FacadeException fex)
            {
                MessageBox.Show(this, fex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, Enumerations.ErrorType.Customer), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Opens the edit dialog on the grid's current row. For a customer with ID 0, the dialog
        /// also receives the local document whose RecordIndex matches the row's DocumentID, or null
        /// if none matches. The grid is reloaded whatever the dialog returns.
        /// </summary>
        private void grdCustomerDocuments_EditClick()
        {
            try
            {
                using (var addEditCustomerDocument = new AddEditCustomerDocument())
                {
                    addEditCustomerDocument.StartPosition = FormStartPosition.CenterParent;
                    addEditCustomerDocument.FormMode = EditMode;
                    addEditCustomerDocument.CustomerID = this.Wizard.CustomerID;

                    var rows = grdDocuments.EditRow();

                    addEditCustomerDocument.DataSource = rows;

                    if (this.Wizard.CustomerID == 0 && rows != null && rows.Rows.Count > 0)
                    {
                        var row = rows.Rows[0];

                        int DocumentID = row.GetValue<int>("DocumentID");

                        addEditCustomerDocument.NewCustomerDocument = NewCustomerDocuments.Where(d => d.RecordIndex == DocumentID).FirstOrDefault();
                    }

                    addEditCustomerDocument.ShowDialog();
                    PopulateDocuments(this.Wizard.CustomerID);

                }
            }
            catch (FacadeException fex)
            {
                MessageBox.Show(this, fex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, Enumerations.ErrorType.Customer), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// A document is added to the local list only when the dialog returns OK, the customer has
        /// no ID yet and the dialog produced a NewCustomerDocument; in every case the grid is
        /// reloaded afterwards.
        /// </summary>
        private void grdCustomerDocuments_AddClick()
        {
            try
            {
                using (var addEditCustomerDocument = new AddEditCustomerDocument())
                {
                    addEditCustomerDocument.StartPosition = FormStartPosition.CenterParent;
                    addEditCustomerDocument.FormID = (int)UMSActivity.CustomerDocument;
                    addEditCustomerDocument.CustomerID = Wizard.CustomerID;
                    addEditCustomerDocument.FormMode = AddMode;

                    if (addEditCustomerDocument.ShowDialog() == DialogResult.OK && this.Wizard.CustomerID == 0 && addEditCustomerDocument.NewCustomerDocument != null)
                    {
                        // Postfix increment: the document gets the current index and the counter
                        // moves on to the next one.
                        addEditCustomerDocument.NewCustomerDocument.RecordIndex = NewCustomerDocumentRecordIndex++;
                        _NewCustomerDocuments.Add(addEditCustomerDocument.NewCustomerDocument);
                    }

                    PopulateDocuments(this.Wizard.CustomerID);
                }

            }
            catch (FacadeException fex)
            {
                MessageBox.Show(this, fex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, Enumerations.ErrorType.Customer), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Fetches the location's utilities and adds the CustomerID, UtilityStatusID and
        /// DateServiceOn columns if they are missing. It then fills those columns for rows whose
        /// Selected value is 1 with this customer, status 1 and today's date. Errors are shown in a
        /// message box and not rethrown, so the caller checks the table's rows itself.
        /// </summary>
        private void CreateLocServices()
        {
            try
            {
                dtbServices = RemoteObjects.Invoke<ICustomer, DataTable>(objCustomer =>
                {
                    return objCustomer.ListQuickCustomerUtilit(Wizard.LocationID);
                });

                if (!dtbServices.Columns.Contains("CustomerID"))
                {
                    dtbServices.Columns.Add("CustomerID", typeof(System.Int32));
                }

                if (!dtbServices.Columns.Contains("UtilityStatusID"))
                {
                    dtbServices.Columns.Add("UtilityStatusID", typeof(System.Int32));
                }

                if (!dtbServices.Columns.Contains("DateServiceOn"))
                {
                    dtbServices.Columns.Add("DateServiceOn", typeof(System.DateTime));
                }

                // The filter needs a Selected column; rows with any other value keep the added
                // columns null.
                DataRow[] row = dtbServices.Select("Selected = 1 ");
                if (row.Length > 0)
                {
                    foreach (DataRow dr in row)
                    {
                        dr["CustomerID"] = Wizard.CustomerID;
                        dr["UtilityStatusID"] = 1;
                        dr["DateServiceOn"] = DateTime.Today;
                    }
                }
            }
            catch (FacadeException fex)
            {
                MessageBox.Show(this, fex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, Enumerations.ErrorType.Customer), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        #endregion

        #region Designer

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grdDocuments = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridTbg();
            this.SuspendLayout();
            // 
            // grdDocuments
            // 
            this.grdDocuments.AddBtnTag = "NordabexAddBtn";
            this.grdDocuments.AddBtnText = "";
            this.grdDocuments.AllowNavigation = true;
            this.grdDocuments.DataMember = "";
            this.grdDocuments.DataSource = null;
            this.grdDocuments.DeleteBtnTag = "NordabexDeleteBtn";
            this.grdDocuments.DeleteBtnText = "";
            this.grdDocuments.DeleteDialogResult = System.Windows.Forms.DialogResult.None;
            this.grdDocuments.DeleteTitleID = 0;
            this.grdDocuments.DialogButtons = System.Windows.Forms.MessageBoxButtons.YesNo;
            this.grdDocuments.DialogDefaultButton = System.Windows.Forms.MessageBoxDefaultButton.Button1;
            this.grdDocuments.DialogIcon = System.Windows.Forms.MessageBoxIcon.Question;
            this.grdDocuments.EditBtnTag = "NordabexEditBtn";
            this.grdDocuments.EditBtnText = "";
            this.grdDocuments.EnableAddBtn = true;
            this.grdDocuments.EnableDeleteBtn = true;
            this.grdDocuments.EnableEditBtn = true;
            this.grdDocuments.EnableMultipleSelection = true;
            this.grdDocuments.FlatMode = false;
            this.grdDocuments.FormId = 0;
            this.grdDocuments.GridSize = new System.Drawing.Size(570, 270);
            this.grdDocuments.HeaderKey = "AWDocument.grdDocuments";
            this.grdDocuments.HeaderTextID = 0;
            this.grdDocuments.IsColumnResized = false;
            this.grdDocuments.Location = new System.Drawing.Point(10, 10);
            this.grdDocuments.MessageID = 132;
            this.grdDocuments.Name = "grdDocuments";
            this.grdDocuments.Position = -1;
            this.grdDocuments.PrimaryKey = null;
            this.grdDocuments.ReadOnly = true;
            this.grdDocuments.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.Normal;
            this.grdDocuments.Size = new System.Drawing.Size(570, 320);
            this.grdDocuments.TabIndex = 0;
            this.grdDocuments.TableName = null;
            this.grdDocuments.TriBtnLocation = new System.Drawing.Point(318, 275);
            this.grdDocuments.TriButtonAlignment = NORDABEX.UMS.FWK.UI.ButtonAlignment.Right;
            this.grdDocuments.WillNotifyStateChange = false;
            this.grdDocuments.DeleteClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.DeleteClickedHandler(this.grdCustomerDocuments_DeleteClick);
            this.grdDocuments.EditClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.EditClickedHandler(this.grdCustomerDocuments_EditClick);
            this.grdDocuments.AddClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.AddClickedHandler(this.grdCustomerDocuments_AddClick);
            // 
            // AWDocument
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grdDocuments);
            this.Name = "AWDocument";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
