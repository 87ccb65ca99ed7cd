/*
 * A WinForms grid control that lists the documents attached to one note and lets the user add,
 * edit, delete and open them. Setting ActiveNote turns the note's in-memory attachments into a
 * DataTable named "NoteAttachment". That name is the MappingName of every table style built here,
 * so the column styles bind to it. Add and edit open a modal AddEditNoteAttachment dialog, and
 * delete calls the remote ICustomer service. All three then call RefreshDocuments, whose override
 * reloads the list from the server. Each of the three returns early while NoteID is 0, that is,
 * while no note is active.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.ViewModels.Customers.Notes;
using NORDABEX.UMS.Client.ViewModels.Common.Notes;
using NORDABEX.UMS.Client.Forms.Common;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Shared.Models;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Interfaces;

namespace NORDABEX.UMS.Client.Controls.Customer
{
	public class NotesDocumentsGridControl: DocumentsGridControl
	{
		private IAttachmentHostNoteViewModel _ActiveNote;

		public IAttachmentHostNoteViewModel ActiveNote
		{
			get { return _ActiveNote; }
			set
			{
				// The field must be assigned before ExportAttachments runs, because each row's
				// NoteID is read back through ActiveNote. If this line came later, rows would
				// carry the previous note's ID, or 0.
				_ActiveNote = value;

				if (value != null)
				{
					DataSource = ExportAttachments(value.Attachments);
				}
				else
				{
					// Clearing the note empties the grid. The table style is still rebuilt below,
					// in both branches.
					DataSource = null;
				}

				CreateGridTableStyle();
			}
		}
		public int NoteID
		{
			get
			{
				// A return value of 0 means "no active note". Add, edit and delete all treat 0 as
				// a reason to do nothing.
				if (ActiveNote == null) return 0;
				return ActiveNote.NoteID;
			}
		}
		public bool AutoSizeColumnWidth
		{
			// Reads false when the group or its inner grid is missing. The setter below ignores
			// the value in the same case.
			get { return DocumentsGridGroup?.grdBaseEx?.AutoSizeColumnWidth ?? false; }
			set
			{
				if (DocumentsGridGroup?.grdBaseEx == null)
					return;
				DocumentsGridGroup.grdBaseEx.AutoSizeColumnWidth = value;
			}
		}
		public NotesDocumentsGridControl()
			: base()
		{

			// Create the grid style

			DocumentsGridGroup.Validate(true);
			DocumentsGridGroup.PrimaryKey = "DocumentID";
			DocumentsGridGroup.TableName = "Document";
			DocumentsGridGroup.FormId = 260;
			DocumentsGridGroup.MessageID = 132;
			DocumentsGridGroup.Tag = 260;
			DocumentsGridGroup.grdBaseEx.UseColumnHeadersResource = false;
            // ActivityID is passed as FormID to the add and edit dialogs, so it stays equal to the
            // FormId set on the group.
            ActivityID = 260;
			GridStyles();
			// Subscribing after the first GridStyles call means GridStyles runs once here and
			// again on every later data source change.
			DataSourceChanged += NotesDocumentsGridControl_DataSourceChanged;
		}

		private void NotesDocumentsGridControl_DataSourceChanged(object sender, EventArgs e)
		{
			GridStyles();
		}

		/// <summary>
		/// Builds a new three-column style on every call but adds it only when the group has no
		/// table styles yet. So after the first call, later styles, and the link handler wired into
		/// them, are thrown away. The widths here are 40/175/120, while CreateGridTableStyleCore
		/// uses 40/210/140.
		/// </summary>
		public void GridStyles()
		{
			DataGridTableStyle documentGridTableStyle = new DataGridTableStyle();
			documentGridTableStyle.RowHeadersVisible = false;
			documentGridTableStyle.MappingName = "NoteAttachment";

			DataGridColumnStyle colDocumentCode = new DataGridStringColumn();
			colDocumentCode.MappingName = "DocumentCode";
			colDocumentCode.HeaderText = "Type";
			colDocumentCode.Width = 40;
			documentGridTableStyle.GridColumnStyles.Add(colDocumentCode);

			DataGridColumnStyle colDocDescription = new DataGridStringColumn();
			colDocDescription.MappingName = "Description";
			colDocDescription.HeaderText = "Description";
			colDocDescription.Width = 175;
			colDocDescription.NullText = "";
			documentGridTableStyle.GridColumnStyles.Add(colDocDescription);

			DataGridLinkLabelColumn colDocFilename = new DataGridLinkLabelColumn();
			colDocFilename.MappingName = "Filename";
			colDocFilename.HeaderText = "Filename";
			colDocFilename.Width = 120;
			colDocFilename.LinkColumnClick += colDocFilename_LinkColumnClick;
			documentGridTableStyle.GridColumnStyles.Add(colDocFilename);

			if (DocumentsGridGroup.TableStyles.Count <= 0)
			{
				DocumentsGridGroup.TableStyles.Add(documentGridTableStyle);
			}
		}

		private void colDocFilename_LinkColumnClick(object sender, LinkColumnClickEventArgs e)
		{
			// Forwards a click on a Filename link to the base class's OnLinkClicked.
			OnLinkClicked(e);
		}

		/// <summary>
		/// The table name and column names must match the style MappingNames, "NoteAttachment",
		/// "DocumentCode", "Description" and "Filename", for those columns to show. A null list
		/// gives an empty table that still has the full schema.
		/// </summary>
		private DataTable ExportAttachments(IList<DocumentViewModel> attachments)
		{
			DataTable result = new DataTable("NoteAttachment");
			result.Columns.Add("NoteID", typeof(int));
			result.Columns.Add("DocumentID", typeof(long));
			result.Columns.Add("DocumentTypeID", typeof(int));
			result.Columns.Add("DocumentCode", typeof(string));
			result.Columns.Add("Description", typeof(string));
			result.Columns.Add("DateAltered", typeof(DateTime));
			result.Columns.Add("Filename", typeof(string));
			result.Columns.Add("isSecured", typeof(bool));
			result.Columns.Add("UserAltered", typeof(int));
			result.Columns.Add("Version_No", typeof(byte[]));

			if (attachments != null)
			{
				foreach (DocumentViewModel doc in attachments)
				{
					// Every row gets the same NoteID, taken from ActiveNote rather than from the
					// document. Version_No holds the model's RowVersion bytes.
					result.Rows.Add(NoteID, doc.DocumentID, doc.DocumentTypeID, doc.DocumentCode, doc.Description, doc.DateAltered, doc.FileName, doc.IsSecured, doc.UserAltered.UserIDNo, doc.Model.RowVersion);
				}
			}

			return result;
		}

		private void SetAddBtnEnabled()
		{
			DocumentsGridGroup.AddBtnEnable = NoteID > 0;
		}

        /// <summary>
        /// The ShowDialog result is not checked, so the list is refreshed even when the dialog is
        /// cancelled. A FacadeException shows its own message. Any other exception is shown through
        /// CustomMessage.Get with ErrorType.Universal.
        /// </summary>
        protected override void OnAddClicked()
        {
            if (NoteID == 0) return;

            try
            {
                using (AddEditNoteAttachment frmDocument = new AddEditNoteAttachment())
                {
                    frmDocument.StartPosition = FormStartPosition.CenterParent;
                    frmDocument.FormID = ActivityID;
                    frmDocument.NoteID = NoteID;
                    frmDocument.FormMode = FormOpenMode.Add;
                    frmDocument.StartPosition = FormStartPosition.CenterParent;
                    frmDocument.FormParent = FindForm() as NordabexBaseForm;
                    frmDocument.ShowDialog(frmDocument.FormParent);

                    RefreshDocuments();
                }
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Universal), this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        protected override void OnEditClicked()
        {
            if (NoteID == 0) return;

            try
            {
                using (AddEditNoteAttachment frmDocument = new AddEditNoteAttachment())
                {
                    frmDocument.StartPosition = FormStartPosition.CenterParent;

                    frmDocument.FormID = ActivityID;
                    frmDocument.FormMode = FormOpenMode.Update;
                    frmDocument.NoteID = NoteID;
                    // The dialog gets the row data from DocumentsGridGroup.EditRow() rather than
                    // from ActiveNote.
                    frmDocument.DataSource = DocumentsGridGroup.EditRow();
                    frmDocument.FormParent = FindForm() as NordabexBaseForm;
                    frmDocument.ShowDialog(frmDocument.FormParent);

                    RefreshDocuments();
                }
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Universal), this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Sends the XML from GetDeleteXML to DelNoteAttachment for the current CompanyID and then
        /// reloads the list. The catch blocks keep the same order as add and edit; the more
        /// specific FacadeException must come first.
        /// </summary>
        protected override void OnDeleteClicked()
        {
            if (NoteID == 0) return;

            try
            {
                RemoteObjects.Invoke<ICustomer>(r =>
                {
                    r.DelNoteAttachment(AccessManager.CompanyID, DocumentsGridGroup.GetDeleteXML());
                });
                RefreshDocuments();
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Universal), this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Given a DataSet, this returns its "NoteAttachment" table, which is null if the set has
        /// no table by that name. Any other object is passed through unchanged.
        /// </summary>
        protected override object SetDataSourceCore(object DataContainer)
        {
            if (DataContainer is DataSet)
            {
                return ((DataSet)DataContainer).Tables["NoteAttachment"];
            }
            else
            {
                return DataContainer;
            }
        }

        /// <summary>
        /// Rebuilds the style first, then fetches the attachments for the current CompanyID and
        /// NoteID from the server.
        /// </summary>
        protected override object RefreshDocumentsCore()
        {
            CreateGridTableStyle();

            DataTable result = RemoteObjects.Invoke<ICustomer, DataTable>(r => r.ListNoteAttachments(AccessManager.CompanyID, NoteID));

            // The table is renamed so that it matches the style's MappingName, whatever name the
            // server gave it.
            result.TableName = "NoteAttachment";
            return result;
        }

        /// <summary>
        /// Has the same three columns as GridStyles but wider Description and Filename columns. It
        /// returns the style instead of adding it to the group.
        /// </summary>
        protected override DataGridTableStyle CreateGridTableStyleCore()
        {
            // Create the grid style
            DataGridTableStyle documentGridTableStyle = new DataGridTableStyle()
            {
                RowHeadersVisible = false,
                MappingName = "NoteAttachment"
            };

            DataGridColumnStyle colDocumentCode = new DataGridStringColumn();
            colDocumentCode.MappingName = "DocumentCode";
            colDocumentCode.HeaderText = "Type";
            colDocumentCode.Width = 40;
            documentGridTableStyle.GridColumnStyles.Add(colDocumentCode);

            DataGridColumnStyle colDocDescription = new DataGridStringColumn();
            colDocDescription.MappingName = "Description";
            colDocDescription.HeaderText = "Description";
            colDocDescription.Width = 210;
            colDocDescription.NullText = "";
            documentGridTableStyle.GridColumnStyles.Add(colDocDescription);

            DataGridLinkLabelColumn colDocFilename = new DataGridLinkLabelColumn();
            colDocFilename.MappingName = "Filename";
            colDocFilename.HeaderText = "Filename";
            colDocFilename.Width = 140;            
            colDocFilename.LinkColumnClick += colDocFilename_LinkColumnClick;
            documentGridTableStyle.GridColumnStyles.Add(colDocFilename);

            return documentGridTableStyle;
        }
    }
}
