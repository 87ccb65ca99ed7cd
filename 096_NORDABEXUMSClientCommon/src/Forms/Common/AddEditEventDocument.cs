/*
 * Adds or edits a file attached to an event note, overriding hooks of the AddEditDocument form and
 * keeping its data in a NoteAttachment table. FormLoad binds an existing data set or builds a new
 * one, and in FormMode 2 it saves the current file name and extension. When EventID is nonzero,
 * CreateDocument and EditDocument send the document XML and file bytes to the remote customer
 * service at once. When EventID is zero, they fill a NewCustomerDocument object in memory instead.
 * DataTablePrep stamps the first row with the user and note ID, and in FormMode 1 also with
 * timestamps.
 */
namespace NORDABEX.UMS.Client.Common.Forms.Common
{
    using System;
    using System.Data;
    using System.IO;
    using NORDABEX.UMS.Client.Utils;
    using NORDABEX.UMS.Client.Forms.Common;
    using NORDABEX.UMS.FWK.UI;
    using NORDABEX.UMS.Interfaces;

    public class AddEditEventDocument : AddEditDocument
    {
        public int EventID { get; set; }

        /// <summary>
        /// With EventID 0, documents are kept in NewCustomerDocument instead of being sent through
        /// RemoteObjects.
        /// </summary>
        private bool IsNewEvent => this.EventID == 0;

        public NewCustomerDocument NewCustomerDocument { get; set; }

        /// <summary>
        /// Reads the first NoteAttachment row, so it throws if that table is missing or has no
        /// rows.
        /// </summary>
        protected override string getFileName()
        {
            return ((DataSet)this.DataSource).Tables["NoteAttachment"].Rows[0]["Filename"].ToString();
        }

        protected override void setFileName(string strVal)
        {
            ((DataSet)this.DataSource).Tables["NoteAttachment"].Rows[0]["Filename"] = strVal;
        }

        public override void FormLoad()
        {
            this.Name = "AddEditEventDocument";
            this.Tag = "AddEditEventDocument";

            if(this.DataSource != null)
            {
                this.SetDataBindings();
            }
            else
            {
                this.BuildDataSource("NoteAttachment");
            }

            // The old file name is saved before any change, because EditDocument passes
            // strPrevFilename to both server edit calls.
            if(this.FormMode == 2)
            {
                this.strPrevFilename = ((DataSet)this.DataSource).Tables["NoteAttachment"].Rows[0]["Filename"].ToString();
                this.strExtension = Path.GetExtension(this.strPrevFilename);
            }

            base.FormLoad();
        }

        protected override void CreateDocument()
        {
            string strDocumentXML = this.GetXML();

            if(!this.IsNewEvent)
            {
                // Existing event: the XML and raw bytes go to the service immediately, tagged with
                // the current company ID.
                RemoteObjects.Invoke<ICustomer>(r => r.CreateNoteAttachment(AccessManager.CompanyID, strDocumentXML, this.abFileContents));
            }
            else
            {
                // Each create replaces any earlier NewCustomerDocument with a fresh object.
                this.NewCustomerDocument = new NewCustomerDocument();
                this.PopulateNewCustomerDocument(strDocumentXML);
            }
        }

        protected override void EditDocument()
        {
            string strDocumentXML = this.GetXML();

            if(!this.IsNewEvent)
            {
                // With no file bytes loaded, the overload without contents is called, and it sends
                // only the XML and previous file name.
                if(this.abFileContents != null)
                {
                    RemoteObjects.Invoke<ICustomer>(r => r.NoteAttachmentEdit(AccessManager.CompanyID, strDocumentXML, this.abFileContents, this.strPrevFilename));
                }
                else
                {
                    RemoteObjects.Invoke<ICustomer>(r => r.NoteAttachmentEdit2(AccessManager.CompanyID, strDocumentXML, this.strPrevFilename));
                }
            }
            else
            {
                // For an unsaved event, an edit only updates a NewCustomerDocument that already
                // exists; if there is none, nothing is stored.
                if(this.NewCustomerDocument != null)
                {
                    this.PopulateNewCustomerDocument(strDocumentXML);
                }
            }
        }

        private void PopulateNewCustomerDocument(string DocumentXML)
        {
            this.NewCustomerDocument.FileName = this.getFileName();
            this.NewCustomerDocument.DocumentXML = DocumentXML;
            this.NewCustomerDocument.DocumentTypeID = this.DocumentTypeIDValue;
            this.NewCustomerDocument.DocumentCode = this.DocumentCodeValue;
            this.NewCustomerDocument.Description = this.DescriptionValue;

            // Copies into a new array, so later changes to abFileContents don't alter the stored
            // bytes; with null contents, FileContents keeps its previous value.
            if(this.abFileContents != null)
            {
                this.NewCustomerDocument.FileContents = new byte[this.abFileContents.Length];
                Array.Copy(this.abFileContents, this.NewCustomerDocument.FileContents, this.abFileContents.Length);
            }
        }

        protected override void DataTablePrep()
        {
            DataTable dt = ((DataSet)this.DataSource).Tables["NoteAttachment"];

            // With no rows, nothing is stamped and EndEdit isn't called.
            if(dt.Rows.Count > 0)
            {
                DataRow dr = dt.Rows[0];
                this.CheckFileExtension();

                // Columns added here by name alone get the string type, so the values assigned
                // below are stored as text.
                if(!dr.Table.Columns.Contains("UserAltered"))
                {
                    dr.Table.Columns.Add("UserAltered");
                }

                dr["UserAltered"] = AccessManager.UserIDNo;

                if(!dr.Table.Columns.Contains("NoteID"))
                {
                    dr.Table.Columns.Add("NoteID");
                }

                // For an unsaved event this writes 0 as the note ID.
                dr["NoteID"] = this.EventID;

                if(this.FormMode == 1)
                {
                    if(!dr.Table.Columns.Contains("DateAltered"))
                    {
                        dr.Table.Columns.Add("DateAltered");
                    }

                    if(!dr.Table.Columns.Contains("Version_No"))
                    {
                        dr.Table.Columns.Add("Version_No");
                    }

                    // Both fields get the current time as text; Mode is never added here, so the
                    // table must already have that column or this assignment throws.
                    dr["Version_No"] = DateTime.Now;
                    dr["DateAltered"] = DateTime.Now;
                    dr["Mode"] = 1;
                }

                dr.EndEdit();
            }
        }

    }
}
