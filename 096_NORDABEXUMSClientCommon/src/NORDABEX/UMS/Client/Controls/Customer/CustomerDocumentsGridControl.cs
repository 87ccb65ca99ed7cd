/*
 * Specialises the shared documents grid to list, add, edit, delete and open the documents of one
 * customer. The base control's grid buttons call the overrides here. Add and edit open a modal
 * AddEditCustomerDocument dialog and then reload the list. Delete sends the grid's delete XML to
 * the ICustomer service and then reloads. Each reload rebuilds the column style and fetches
 * ListCustomerDocument for CustomerID, naming the returned table "CustomerDocument" so that it
 * matches the style's MappingName. CustomerID must be set before RefreshDocuments is called.
 */
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Common.Utils;
using NORDABEX.UMS.Client.Controls.Customer;
using NORDABEX.UMS.Client.Forms.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using NORDABEX.UMS.Interfaces;
using System;
using System.Data;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Controls.Customer
{
    public class CustomerDocumentsGridControl : DocumentsGridControl
    {
        #region Public Properties

        /// <summary>
        /// This property is separate from the base class's CustomerID of the same name. The dialogs
        /// and ListCustomerDocument read this one, so callers must set it through this type.
        /// </summary>
        public int CustomerID { get; set; }

        #endregion Public Properties


        #region Constructor

        public CustomerDocumentsGridControl()
        {
            InitializeComponent();
            DocumentsGridGroup.Validate(true);

            // grdDocuments
            this.DocumentsGridGroup.PrimaryKey = "DocumentID";
            // MessageID replaces the designer default of 132 with the customer delete
            // confirmation. FormId, Tag and ActivityID all receive the same CustomerDocument
            // activity value, and ActivityID is later passed to the dialogs as their FormID.
            this.DocumentsGridGroup.TableName = "Document";
            this.DocumentsGridGroup.FormId = (int)UMSActivity.CustomerDocument;
            this.DocumentsGridGroup.MessageID = MessageItems.CustomerDocumentDeleteConfirm;
            this.DocumentsGridGroup.Tag = (int)UMSActivity.CustomerDocument;

            this.ActivityID = (int)UMSActivity.CustomerDocument;
        }

        #endregion Constructor


        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // CustomerDocumentsGridControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "CustomerDocumentsGridControl";
            this.Size = new System.Drawing.Size(516, 360);
            this.ResumeLayout(false);

        }

        #endregion Component Designer generated code


        #region Private Methods

        /// <summary>
        /// Runs when the grid's Add button is clicked, through the base constructor's wiring. A
        /// FacadeException shows its own message, and any other exception is shown through
        /// CustomMessage.Get, so no exception leaves the handler.
        /// </summary>
        protected override void OnAddClicked()
        {
            try
            {
                using (AddEditCustomerDocument dialog = new AddEditCustomerDocument())
                {
                    dialog.StartPosition = FormStartPosition.CenterParent;

                    dialog.FormID = this.ActivityID;
                    dialog.CustomerID = this.CustomerID;
                    dialog.FormMode = (int)UMSConstants.Enumerations.Action.Add;

                    dialog.StartPosition = FormStartPosition.CenterParent;
                    // FormParent is null when the control is not hosted in a NordabexBaseForm, and
                    // ShowDialog then uses the active window as owner.
                    dialog.FormParent = this.FindForm() as NordabexBaseForm;
                    // ShowDialog blocks until the dialog closes, so the refresh below only runs
                    // after any save has finished.
                    dialog.ShowDialog(dialog.FormParent);

                    // The dialog result is not checked, so the list is reloaded whether the user
                    // saved or cancelled.
                    RefreshDocuments();
                }
            }
            catch (NORDABEX.UMS.ExceptionManager.FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        protected override void OnEditClicked()
        {
            try
            {
                using (AddEditCustomerDocument dialog = new AddEditCustomerDocument())
                {
                    dialog.StartPosition = FormStartPosition.CenterParent;

                    dialog.FormID = this.ActivityID;
                    dialog.FormMode = (int)UMSConstants.Enumerations.Action.Update;
                    dialog.CustomerID = this.CustomerID;
                    // The dialog receives whatever EditRow returns for the grid's current row, and
                    // Update mode makes the dialog edit that record instead of creating one.
                    dialog.DataSource = this.DocumentsGridGroup.EditRow();

                    dialog.StartPosition = FormStartPosition.CenterParent;
                    dialog.FormParent = this.FindForm() as NordabexBaseForm;
                    dialog.ShowDialog(dialog.FormParent);

                    RefreshDocuments();
                }

            }
            catch (NORDABEX.UMS.ExceptionManager.FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        protected override void OnDeleteClicked()
        {
            try
            {
                // The service call receives the XML the grid builds for the rows to delete, plus
                // the current company ID. If the call throws, the refresh is skipped and the grid
                // keeps its current rows while the error is shown.
                RemoteObjects.Invoke<ICustomer>(r => r.DelCustomerDocument(this.DocumentsGridGroup.GetDeleteXML(),AccessManager.CompanyID));
                RefreshDocuments();
            }
            catch (NORDABEX.UMS.ExceptionManager.FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Opens the clicked row's document. Whether the user may see it is decided by the result
        /// of DocumentUtils.OpenDocument.
        /// </summary>
        protected override void OnLinkClicked(LinkColumnClickEventArgs e)
        {
            try
            {
                long docID = -1;
                bool isSecure = true;

                DataRowView row = (DataRowView)e.RowView;

                // When parsing fails, TryParse overwrites the initial values with 0 and false. For
                // example, a DBNull cell gives "" and ends as docID 0 with isSecure false.
                long.TryParse(row.Row["DocumentID"].ToString(), out docID);
                bool.TryParse(row.Row["isSecured"].ToString(), out isSecure);

                OpenDocumentResult result = DocumentUtils.OpenDocument(docID, isSecure);

                // Only the NoPermission result produces a message; every other result returns
                // silently.
                if (result == OpenDocumentResult.NoPermission)
                    MessageBox.Show(ResourceHolder.GetMessage(ClientExceptionName.UnauthorizedAccess));

            }
            catch (NORDABEX.UMS.ExceptionManager.FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Called by the base DataSource setter. For a DataSet it returns the "CustomerDocument"
        /// table, or null if the set has no table of that name. Any other value, such as the
        /// DataTable from RefreshDocumentsCore, passes through unchanged.
        /// </summary>
        protected override object SetDataSourceCore(object DataContainer)
        {
            if (DataContainer is DataSet)
            {
                return ((DataSet)DataContainer).Tables["CustomerDocument"];
            }
            else
            {
                return DataContainer;
            }
        }

        protected override object RefreshDocumentsCore()
        {
            // Rebuilds the table style on every reload. The base CreateGridTableStyle clears the
            // existing styles first, so repeated refreshes do not stack styles.
            CreateGridTableStyle();
            DataTable dt = RemoteObjects.Invoke<ICustomer, DataTable>(r => r.ListCustomerDocument(CustomerID));
            // The WinForms DataGrid applies a table style only when its MappingName equals the
            // bound table's name, so this name must stay in step with CreateGridTableStyleCore.
            dt.TableName = "CustomerDocument";

            return (dt);
        }

        /// <summary>
        /// Builds the column layout in display order. Columns with width 0 are hidden but stay
        /// bound, so their values, such as DocumentID and isSecured, remain on each row for the
        /// link handler.
        /// </summary>
        protected override DataGridTableStyle CreateGridTableStyleCore()
        {
            // *******************************
            // Create Grid
            // *******************************

            DataGridTableStyle tableStyle = new DataGridTableStyle
            {
                RowHeadersVisible = false,
                MappingName = "CustomerDocument"
            };

            // Col 01
            DataGridColumnStyle colCustomerID = new DataGridIntegerColumn();
            colCustomerID.MappingName = "CustomerID";
            colCustomerID.HeaderText = "CustomerID";
            colCustomerID.Width = 0;
            tableStyle.GridColumnStyles.Add(colCustomerID);

            // Col 02
            DataGridColumnStyle colDocID = new DataGridIntegerColumn();
            colDocID.MappingName = "DocumentID";
            colDocID.HeaderText = "DocumentID";
            colDocID.Width = 0;
            tableStyle.GridColumnStyles.Add(colDocID);

            // Col 03
            DataGridColumnStyle colDocCode = new DataGridStringColumn();
            colDocCode.MappingName = "DocumentCode";
            colDocCode.HeaderText = "";
            colDocCode.Width = 40;
            tableStyle.GridColumnStyles.Add(colDocCode);

            // Col 04
            DataGridColumnStyle colDocTypeID = new DataGridIntegerColumn();
            colDocTypeID.MappingName = "DocumentTypeID";
            colDocTypeID.HeaderText = "DocumentTypeID";
            colDocTypeID.Width = 0;
            tableStyle.GridColumnStyles.Add(colDocTypeID);

            // Col 05
            DataGridColumnStyle colDocDescription = new DataGridStringColumn();
            colDocDescription.MappingName = "Description";
            colDocDescription.HeaderText = "";
            colDocDescription.Width = 325;
            colDocDescription.NullText = "";
            tableStyle.GridColumnStyles.Add(colDocDescription);

            // Col 06
            DataGridLinkLabelColumn colDocFilename = new DataGridLinkLabelColumn();
            colDocFilename.MappingName = "Filename";
            colDocFilename.HeaderText = "";
            colDocFilename.Width = 140;
            // Each click on a filename link goes through colDocFilename_LinkColumnClick to
            // OnLinkClicked. Because the style is rebuilt on each refresh, every rebuild creates a
            // new column with its own subscription.
            colDocFilename.LinkColumnClick += new LinkColumnClickEventHandler(colDocFilename_LinkColumnClick);
            tableStyle.GridColumnStyles.Add(colDocFilename);

            // Col 07
            DataGridColumnStyle colDocSecured = new DataGridDateTimeColumn();
            // Hidden, but OnLinkClicked reads this value to decide whether the document is
            // secured.
            colDocSecured.MappingName = "isSecured";
            colDocSecured.HeaderText = "isSecured";
            colDocSecured.Width = 0;
            tableStyle.GridColumnStyles.Add(colDocSecured);

            // Col 08
            DataGridColumnStyle colDocAltDate = new DataGridDateTimeColumn();
            colDocAltDate.MappingName = "DateAltered";
            colDocAltDate.HeaderText = "DateAltered";
            colDocAltDate.Width = 0;
            tableStyle.GridColumnStyles.Add(colDocAltDate);

            // Col 09
            DataGridColumnStyle colDocAltUser = new DataGridStringColumn();
            colDocAltUser.MappingName = "UserAltered";
            colDocAltUser.HeaderText = "UserAltered";
            colDocAltUser.Width = 0;
            tableStyle.GridColumnStyles.Add(colDocAltUser);


            return tableStyle;
        }

        /// <summary>
        /// Forwards to the virtual OnLinkClicked, so the override in this class handles the click.
        /// </summary>
        private void colDocFilename_LinkColumnClick(object sender, LinkColumnClickEventArgs e)
        {
            OnLinkClicked(e);
        }

        #endregion Private Methods
    }

}
