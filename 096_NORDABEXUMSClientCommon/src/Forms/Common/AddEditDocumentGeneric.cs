/*
 * Adapts the base document add/edit form for callers that hold a Document model rather than a data
 * set. In edit mode, FormLoad turns the model given to SetEditDocument into a one-row DataTable
 * and binds it before the base load runs, so SetEditDocument has to be called before the form
 * loads. GetDocument and the read-only properties then read the values the user entered back out
 * of the base form's fields.
 */
using System.Data;
using System.IO;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.Common.Forms.Common
{
    public class AddEditDocumentGeneric : NORDABEX.UMS.Client.Forms.Common.AddEditDocument
    {
		private Document _editDocument;

		public Document GetDocument()
		{
			return new Document
			{
				DocumentID = DocumentID,
				Description = DescriptionValue,
				DocumentContents = abFileContents,
				FileName = FileName,
				DocumentType = new DocumentType {DocumentCode = DocumentCodeValue, DocumentTypeID = DocumentTypeIDValue },
			};
		}

		public override void FormLoad()
		{
			if (FormMode == FormModes.Edit)
			{
				// The source table is built before SetDataBindings runs so that the bindings have
				// a row to attach to; if no edit document was set, no table is built here.
				SetEditDocumentAsSource();

				SetDataBindings();
			}

			base.FormLoad();
		}

		public void SetEditDocument(Document editDocument)
		{
			_editDocument = editDocument;
		}

		public int DocumentTypeId => DocumentTypeIDValue;

        public string DocumentCode => DocumentCodeValue;

        public string Description => DescriptionValue;

        public byte[] FileContents => abFileContents;

        protected override string getFileName()
        {
            return FileName;
        }

		private void SetEditDocumentAsSource()
		{
			if (_editDocument == null) return;

			var table = new DataTable("AddEditDocumentGeneric");

			// The column names are the ones the base form's bindings look up, so renaming any of
			// them breaks the binding of that field.
			table.Columns.Add("DocumentID", typeof (long));
			table.Columns.Add("DocumentTypeID", typeof (int));
			table.Columns.Add("DocumentCode", typeof (string));
			table.Columns.Add("Description", typeof (string));
			table.Columns.Add("Filename", typeof (string));

            // A model whose DocumentType is null yields null for both the type ID and the type
            // code in the row.
            table.Rows.Add(
                _editDocument.DocumentID,
                _editDocument.DocumentType?.DocumentTypeID,
                _editDocument.DocumentType?.DocumentCode,
                _editDocument.Description,
                _editDocument.FileName);

            DataSource = table;
		    // The previous file name and its extension are recorded so the base form can compare
		    // them with a newly chosen file; for "plan.pdf" the extension is ".pdf".
		    strPrevFilename = _editDocument.FileName;
		    strExtension = Path.GetExtension(strPrevFilename);
        }
    }
}
