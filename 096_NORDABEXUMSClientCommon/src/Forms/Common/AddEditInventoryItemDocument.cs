/*
 * Adapts the base document form to a note-attachment data set, where the file name lives in row 0
 * of the "NoteAttachment" table. FormLoad sets a fixed name, tag and title, then binds to an
 * existing DataSource or has the base form build one. In edit mode it also records the previous
 * file name and extension. Both create and edit build NewInventoryItemDocument from the current
 * form values. DataTablePrep stamps row 0 with the user and note, and in add mode with timestamps
 * and a mode flag, before the row is committed.
 */
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Models;
using System.Data;
using System.IO;

// ReSharper disable CheckNamespace
namespace NORDABEX.UMS.Client.Common.Forms.Common
// ReSharper restore CheckNamespace
{
	public class AddEditInventoryItemDocument : NORDABEX.UMS.Client.Forms.Common.AddEditDocument
	{
        protected override string getFileName()
	    {
	        // This assumes DataSource is a DataSet with a "NoteAttachment" table that has at least
	        // one row; otherwise the cast or the row index throws.
	        return ((DataSet) DataSource).Tables["NoteAttachment"].Rows[0]["Filename"].ToString();
	    }

        protected override void setFileName(string strVal)
	    {
            ((DataSet) DataSource).Tables["NoteAttachment"].Rows[0]["Filename"] = strVal;
	    }

	    /// <summary>
	    /// The note that the attachment belongs to; DataTablePrep writes it into the row.
	    /// </summary>
	    public int NoteID { get; set; }

	    /// <summary>
	    /// Set by CreateDocument, so it is null until a create or an edit has run.
	    /// </summary>
	    public Document NewInventoryItemDocument { get; set; }

		public byte[] Contents
		{
			get { return abFileContents; }
			set { abFileContents = value; }
		}

	    public override void FormLoad()
		{
			// The fixed name and tag are set before base.FormLoad, which runs last, so that
			// loading sees them.
			Name = "AddEditNoteAttachment";
			Tag = "AddEditNoteAttachment";
			Text = "AddEditNoteAttachment";

		    // A caller-supplied data set is only bound; otherwise a new "NoteAttachment" table is
		    // built.
		    if (DataSource != null)
		    {
		        SetDataBindings();
		    }
		    else
		    {
                BuildDataSource("NoteAttachment");
		    }

	        if (FormMode == FormModes.EDIT)
	        {
	            // Runs after binding or building the table, because it reads row 0 of that table.
	            strPrevFilename = ((DataSet) DataSource).Tables["NoteAttachment"].Rows[0]["Filename"].ToString();
	            strExtension = Path.GetExtension(strPrevFilename);
	        }

	        base.FormLoad();
		}

        protected override void EditDocument()
        {
            // Edit reuses create, so every save produces a fresh Document rather than updating an
            // earlier one.
            CreateDocument();
        }

        protected override void CreateDocument()
        {
            NewInventoryItemDocument = new Document();
            NewInventoryItemDocument.DocumentType = new DocumentType();

            PopulateNewCustomerDocument();
        }

	    private void PopulateNewCustomerDocument()
	    {
	        NewInventoryItemDocument.FileName = getFileName();
	        NewInventoryItemDocument.DocumentType.DocumentTypeID = DocumentTypeIDValue;
	        NewInventoryItemDocument.DocumentType.DocumentCode = DocumentCodeValue;
	        NewInventoryItemDocument.Description = DescriptionValue;
	        NewInventoryItemDocument.UserAltered = AccessManager.User;

	        // The byte array is copied so that later changes to the form's buffer do not alter the
	        // model; if there are no contents, DocumentContents is left unset.
	        if (abFileContents != null)
	        {
	            NewInventoryItemDocument.DocumentContents= new byte[abFileContents.Length];
	            System.Array.Copy(abFileContents, NewInventoryItemDocument.DocumentContents, abFileContents.Length);
	        }
	    }

		protected override void DataTablePrep()
		{	// grab table from datasource, get login user id
			DataTable dtblAttachment = ((DataSet) DataSource).Tables["NoteAttachment"];


			// An empty table is left as it is; only row 0 is stamped, whatever other rows exist.
			if (dtblAttachment.Rows.Count > 0) //override only row 0
			{
				DataRow aDataRow = dtblAttachment.Rows[0];
                CheckFileExtension();

				// Each column is added when absent so the assignment that follows does not throw.
				if (!aDataRow.Table.Columns.Contains("UserAltered"))
					aDataRow.Table.Columns.Add("UserAltered");
                aDataRow["UserAltered"] = AccessManager.UserIDNo;

				if (!aDataRow.Table.Columns.Contains("NoteID"))
					aDataRow.Table.Columns.Add("NoteID");
                aDataRow["NoteID"] = NoteID;

			    if (FormMode == FormModes.ADD)
			    {
			        if (!aDataRow.Table.Columns.Contains("DateAltered"))
			            aDataRow.Table.Columns.Add("DateAltered");
			        if (!aDataRow.Table.Columns.Contains("Version_No"))
			            aDataRow.Table.Columns.Add("Version_No");
			        aDataRow["Version_No"] = System.DateTime.Now;
						aDataRow["DateAltered"] = System.DateTime.Now;
						aDataRow["Mode"] = 1;
			    }

				// EndEdit commits the pending changes to row 0 before the save reads it.
				aDataRow.EndEdit();
			}
		}
	}
}
