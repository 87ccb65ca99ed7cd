/*
 * Lists, adds, edits and deletes the documents attached to one setup menu item inside the shared
 * documents grid. RefreshDocumentsCore fetches the list for the current company and MenuItemID
 * from the administration service and copies it into a DataTable named SetupDocuments, which the
 * table style from CreateGridTableStyleCore maps to. Add and edit open a modal
 * AddEditSetupDocument form and reload on OK; delete builds a model from the selected row, asks
 * for confirmation, calls the service and reloads. Service errors appear in message boxes instead
 * of propagating, and the link column's click handler is detached whenever table styles are
 * cleared.
 */
using NORDABEX.UMS.Client.Controls.Customer;
using NORDABEX.UMS.Client.Presentation.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Admin;
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using FacadeException = NORDABEX.UMS.ExceptionManager.FacadeException;

namespace NORDABEX.UMS.Client.Common.Controls.Admin.ApplicationSetup
{
    public class SetupDocumentsGridControl : DocumentsGridControl
    {
        #region Properties

        /// <summary>
        /// Hidden from designer serialization, so it is never written into designer code; it must
        /// be set before a refresh, because the list call sends whatever value it holds, 0 by
        /// default.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int MenuItemID { get; set; }

        #endregion Properties

        #region Constructors
        public SetupDocumentsGridControl()
        {
            // The same value serves as activity ID, form ID and the grid's form ID, and is also
            // passed to the add and edit forms.
            ActivityID = 467;
            FormID = ActivityID;
            DocumentsGridGroup.grdBaseEx.IsLabelFromResource = false;
            DocumentsGridGroup.PrimaryKey = "DocumentID";
            DocumentsGridGroup.TableName = "SetupDocuments";
            DocumentsGridGroup.FormId = ActivityID;
            DocumentsGridGroup.MessageID = (int)DataTableInitializer.TableMessages.SetupDocuments;
            DocumentsGridGroup.Tag = 260;
        }
        #endregion Constructors

        #region Event Handlers

        /// <summary>
        /// Forwards clicks in the file name link column to the base class's OnLinkClicked; it is
        /// wired in CreateGridTableStyleCore and detached in ClearGridTableStyleCore.
        /// </summary>
        void Filename_LinkColumnClick(object sender, LinkColumnClickEventArgs e)
        {
            OnLinkClicked(e);
        }

        #endregion Event Handlers

        #region Methods
        /// <summary>
        /// Errors from building or showing the dialog, or from the refresh, are caught and shown in
        /// an error box titled with the documents string.
        /// </summary>
        protected override void OnAddClicked()
        {
            try
            {
                using (var frmDocument = new Forms.Admin.AddEditSetupDocument())
                {
                    frmDocument.StartPosition = FormStartPosition.CenterParent;
                    frmDocument.FormID = ActivityID;
                    frmDocument.FormMode = NordabexBaseForm.FormModes.Add;
                    frmDocument.StartPosition = FormStartPosition.CenterParent;
                    frmDocument.FormParent = this.FindFormEx() as NordabexBaseForm;
                    // The list is reloaded only when the dialog returns OK.
                    if (frmDocument.ShowDialog(this) == DialogResult.OK)
                    {
                        RefreshDocuments();
                    }
                }
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), ResourceHolder.GetString("ApplicationSetupDocuments"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), ResourceHolder.GetString("ApplicationSetupDocuments"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        protected override void OnEditClicked()
        {
            try
            {
                // EditRow yields the selected row as a table; with no selection, meaning a null or
                // empty table, editing is skipped without a message.
                DataTable table = DocumentsGridGroup.EditRow();
                if (table == null || table.Rows.Count == 0)
                {
                    return;
                }
                using (var frmDocument = new Forms.Admin.AddEditSetupDocument())
                {
                    frmDocument.StartPosition = FormStartPosition.CenterParent;
                    // The selected row's table, including its hidden ID and Version_No columns, is
                    // handed to the form as its data source.
                    frmDocument.DataSource = table;
                    frmDocument.FormID = ActivityID;
                    frmDocument.FormMode = NordabexBaseForm.FormModes.Edit;
                    frmDocument.StartPosition = FormStartPosition.CenterParent;
                    frmDocument.FormParent = this.FindFormEx() as NordabexBaseForm;
                    if (frmDocument.ShowDialog(this) == DialogResult.OK)
                    {
                        RefreshDocuments();
                    }
                }
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), ResourceHolder.GetString("ApplicationSetupDocuments"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), ResourceHolder.GetString("ApplicationSetupDocuments"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Delete needs a selected row and a Yes to the confirmation before it calls the service.
        /// </summary>
        protected override void OnDeleteClicked()
        {
            try
            {
                DataTable table = DocumentsGridGroup.EditRow();
                if (table == null || table.Rows.Count == 0)
                {
                    return;
                }
                // Only the first row is used; the model carries the association and document IDs,
                // the row version and the current user as the one altering it.
                var row = table.Rows[0];
                var documentModel = new SetupDocument
                {
                    SetupDocAssocID = row.GetValue<int>("SetupDocAssocID"),
                    DocumentID = row.GetValue<int>("DocumentID"),
                    Description = row.GetValue<string>("Description"),
                    FileName = row.GetValue<string>("Filename"),
                    RowVersion = row.GetValue<byte[]>("Version_No"),
                    UserAltered = new User { UserIDNo = AccessManager.UserIDNo }
                };
                // The prompt names the document by its description first, then by its file name,
                // and otherwise uses a generic message. With Description empty and Filename
                // "a.pdf", the prompt names "a.pdf".
                string deleteMessage;
                if (!string.IsNullOrEmpty(documentModel.Description))
                    deleteMessage = CustomMessage.Get(ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.DeleteSpecificItem), documentModel.Description);
                else if (!string.IsNullOrEmpty(documentModel.FileName))
                    deleteMessage = CustomMessage.Get(ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.DeleteSpecificItem), documentModel.FileName);
                else
                    deleteMessage = ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.DeleteDianamicItem);
                // Any answer other than Yes leaves the document untouched.
                if (MessageBox.Show(this, deleteMessage, ResourceHolder.GetString("ApplicationSetupDocuments"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                {
                    return;
                }
                // If the service call throws, the refresh below is skipped and the error is shown
                // instead.
                RemoteObjects.Invoke<IAdministration>(r => r.DestroySetupDocument(AccessManager.CompanyID, documentModel));
                RefreshDocuments();
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), ResourceHolder.GetString("ApplicationSetupDocuments"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), ResourceHolder.GetString("ApplicationSetupDocuments"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        protected override object RefreshDocumentsCore()
        {
            // The table style is rebuilt on every refresh, before any data is loaded.
            CreateGridTableStyle();
            // The table name must stay SetupDocuments to match the style's MappingName, and the
            // column order here is the order that Rows.Add fills below.
            var data = new DataTable("SetupDocuments");
            data.Columns.Add("SetupDocAssocID", typeof(int));
            data.Columns.Add("MenuItemID", typeof(int));
            data.Columns.Add("DocumentID", typeof(long));
            data.Columns.Add("DocumentTypeID", typeof(int));
            data.Columns.Add("DocumentCode", typeof(string));
            data.Columns.Add("Description", typeof(string));
            data.Columns.Add("Filename", typeof(string));
            data.Columns.Add("UserAltered", typeof(int));
            data.Columns.Add("Version_No", typeof(byte[]));
            // Load errors are reported here and leave items null, so the caller still gets the
            // empty but fully shaped table.
            System.Collections.Generic.IEnumerable<SetupDocument> items = null;
            try { items = RemoteObjects.Invoke<IAdministration, System.Collections.Generic.IEnumerable<SetupDocument>>(r => r.ListSetupDocuments(AccessManager.CompanyID, MenuItemID)); }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), ResourceHolder.GetString("ApplicationSetupDocuments"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), ResourceHolder.GetString("ApplicationSetupDocuments"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            if (items == null)
                return data;
            foreach (SetupDocument model in items)
            {
                // A missing document type becomes ID 0 with an empty code, and a missing altering
                // user becomes 0, so these cells are filled even when the nested objects are
                // absent.
                data.Rows.Add(model.SetupDocAssocID, model.MenuItemID, model.DocumentID, (model.DocumentType != null ? model.DocumentType.DocumentTypeID : 0),
                    (model.DocumentType != null ? model.DocumentType.DocumentCode : string.Empty), model.Description, model.FileName,
                    (model.UserAltered == null ? 0 : model.UserAltered.UserIDNo), model.RowVersion);
            }
            return data;
        }

        /// <summary>
        /// Only the code, description and file name are shown; the other DataTable columns stay
        /// hidden but remain available to edit and delete.
        /// </summary>
        protected override DataGridTableStyle CreateGridTableStyleCore()
        {
            var tableStyle = new DataGridTableStyle
            {
                RowHeadersVisible = false,
                MappingName = "SetupDocuments",
            };
            // Widths are fixed in pixels: 40 for the code, 200 for the description and 140 for the
            // file name link.
            DataGridColumnStyle column = new DataGridStringColumn
            {
                MappingName = "DocumentCode",
                HeaderText = ResourceHolder.GetGridHeaders("ApplicationSetupDocuments.DocumentCode"),
                Width = 40
            };
            tableStyle.GridColumnStyles.Add(column);
            // An empty NullText makes a missing description show as blank rather than as the
            // default null text.
            column = new DataGridStringColumn
            {
                MappingName = "Description",
                HeaderText = ResourceHolder.GetGridHeaders("ApplicationSetupDocuments.Description"),
                Width = 200,
                NullText = ""
            };
            tableStyle.GridColumnStyles.Add(column);
            // The click handler is attached here, so each rebuilt style subscribes again; this is
            // why ClearGridTableStyleCore detaches it.
            column = new DataGridLinkLabelColumn
            {
                MappingName = "Filename",
                HeaderText = ResourceHolder.GetGridHeaders("ApplicationSetupDocuments.FileName"),
                Width = 140
            };
            ((DataGridLinkLabelColumn)column).LinkColumnClick += Filename_LinkColumnClick;
            tableStyle.GridColumnStyles.Add(column);
            return tableStyle;
        }
        protected override void ClearGridTableStyleCore()
        {
            // Styles with no Filename column, or whose Filename column is not a link column, fail
            // the pattern match and are skipped.
            foreach (DataGridTableStyle tableStyle in DocumentsGridGroup.TableStyles)
            {
                if (tableStyle.GridColumnStyles["Filename"] is DataGridLinkLabelColumn column)
                    column.LinkColumnClick -= Filename_LinkColumnClick;
            }
            // Handlers are detached first, while the styles still exist, and only then is the base
            // implementation called.
            base.ClearGridTableStyleCore();
        }
        #endregion Methods
    }
}
