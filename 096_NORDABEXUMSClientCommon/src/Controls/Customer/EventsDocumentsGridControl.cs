using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common.Forms.Common;
using NORDABEX.UMS.Client.Controls.Customer;
using NORDABEX.UMS.Client.Forms.Common;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.DataGridView.Columns;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using UIEnums = NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseForm;

namespace NORDABEX.UMS.Client.Common.Controls.Customer
{
    /// <summary>
    /// Grid control for "New Event" form, as an example of a document grid that has to handle a to-be-created
    /// parent record.
    /// </summary>
    public class EventsDocumentsGridControl : NotesDocumentsGridControl
    {
        /// <summary>
        /// Documents added while the event is still unsaved are held here and only shown through
        /// RefreshDocumentsCore; nothing in this control writes them anywhere else.
        /// </summary>
        private List<NewCustomerDocument> _NewCustomerDocuments;
        public IEnumerable<NewCustomerDocument> NewCustomerDocuments { get { return _NewCustomerDocuments; } }

        //This tracks what record index we'll assign to the next NewCustomerDocument that's created.
        private int NewCustomerDocumentRecordIndex;

        /// <summary>
        /// An ActivityID and Tag of 0 mean the grid starts with no parent form record attached.
        /// </summary>
        public EventsDocumentsGridControl()
        {
            this.ActivityID = 0;

            this.DocumentsGridGroup.FormId = 0;
            this.DocumentsGridGroup.Tag = 0;

            this._NewCustomerDocuments = new List<NewCustomerDocument>();
        }

        protected override void OnAddClicked()
        {
            try
            {
                //Open the dialog, setting the properties, so when we get back from the dialog that
                //has us adding the document, we'll know which NoteID we're on.
                using (var dlg = new AddEditEventDocument())
                {
                    dlg.StartPosition = FormStartPosition.CenterParent;
                    dlg.FormID = ActivityID;
                    dlg.EventID = NoteID;
                    dlg.FormMode = UIEnums.FormModes.New;

                    dlg.StartPosition = FormStartPosition.CenterParent;
                    dlg.FormParent = this.FindForm() as NordabexBaseForm;
                    // The document is only kept locally when the event has no NoteID yet; after it
                    // is saved, the dialog's result is not captured here.
                    if (dlg.ShowDialog(dlg.FormParent) == DialogResult.OK && NoteID == 0 && dlg.NewCustomerDocument != null)
                    {
                        //If we're allowing adding of documents before save (i.e., NoteID == 0) then capture the dialog results
                        //and assign them to the NewCustomerDocuments collection.
                        dlg.NewCustomerDocument.RecordIndex = NewCustomerDocumentRecordIndex++;
                        _NewCustomerDocuments.Add(dlg.NewCustomerDocument);
                    }

                    // Refreshing runs even on cancel, so the grid is rebuilt from the base table
                    // plus the pending list every time.
                    RefreshDocuments();
                }
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.BlankErrorType), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        //Edits a customer document on the Add New Event form
        protected override void OnEditClicked()
        {
            try
            {
                //Allow editing capabilities on the Add New Event Form
                //prior to it being saved.
                using (var targetForm = new AddEditEventDocument())
                {
                    targetForm.StartPosition = FormStartPosition.CenterParent;
                    targetForm.FormID = ActivityID;
                    targetForm.FormMode = UIEnums.FormModes.Edit;
                    targetForm.EventID = NoteID;

                    var selectedValues = DocumentsGridGroup.EditRow();

                    targetForm.DataSource = selectedValues;
                    targetForm.FormParent = this.FindForm() as NordabexBaseForm;
                    var row = selectedValues.Rows[0];
                    // For unsaved documents the grid's DocumentID column holds the RecordIndex,
                    // not a database key, so this value doubles as the lookup key below.
                    var documentId = row.GetValue<int>("DocumentID");

                    //Find the NewCustomerDocument by its RecordIndex number.
                    var newCustomerDocument = NewCustomerDocuments.Where(d => d.RecordIndex == documentId).FirstOrDefault();

                    NewCustomerDocument newCustomerDocumentClone = null;
                    // A value of -1 marks that the selected row is not one of the pending
                    // documents, so a successful dialog leaves the list unchanged.
                    int newCustomerDocumentIndex = -1;

                    if (newCustomerDocument != null)
                    {
                        //Find index of the actual found document used to fill in the grid. The cloned record will overwrite the original record
                        //upon the successful save by the dialog window.
                        newCustomerDocumentIndex = _NewCustomerDocuments.IndexOf(newCustomerDocument);

                        //Clone the document for potential use in saving changes.
                        newCustomerDocumentClone = newCustomerDocument.CloneEx();
                    }


                    // When NoteID is 0 and no pending document matched the row, the dialog gets
                    // null here.
                    if (NoteID == 0)
                    {
                        //Assign a copy of the original unmodified document to the targetForm, since on cancel the original will still be stored in the control.
                        targetForm.NewCustomerDocument = newCustomerDocumentClone;
                    }


                    if (targetForm.ShowDialog() == DialogResult.OK)
                    {
                        // On OK the stored entry at the same position is replaced by the clone,
                        // keeping list order and therefore grid order unchanged.
                        if (newCustomerDocumentIndex > -1)
                        {
                            //Save changes.
                            _NewCustomerDocuments[newCustomerDocumentIndex] = newCustomerDocumentClone;
                        }
                    }

                    RefreshDocuments();
                }
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.BlankErrorType), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        //Gets the documents table; while the event is not yet saved, the new documents are appended to it.
        protected override object RefreshDocumentsCore()
        {
            var table = base.RefreshDocumentsCore() as System.Data.DataTable;
            // Once the event has an ID, the base table is returned as is and the pending documents
            // are not appended.
            if (NoteID > 0) return table;

            foreach (var doc in NewCustomerDocuments)
            {
                var row = table.NewRow();
                // Pending documents get DocumentID values 0, 1, 2, ... in the order they were
                // added, as assigned in OnAddClicked.
                row["DocumentID"] = doc.RecordIndex;    //Identifying number so the document can be found again by its RecordIndex.
                row["DocumentCode"] = doc.DocumentCode;
                row["DocumentTypeID"] = doc.DocumentTypeID;
                row["Description"] = doc.Description;
                row["Filename"] = doc.FileName;
                table.Rows.Add(row);
            }

            return table;
        }

    }
}
