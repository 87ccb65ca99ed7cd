/*
 * Drives an add/edit form for a document attached to a customer, keeping its data in the first row
 * of the "CustomerDocument" table of a DataSet DataSource. FormLoad either binds an existing
 * DataSource or builds a new one. In Edit mode it then records the previous filename and extension
 * before the base load runs. When CustomerID is set, CreateDocument and EditDocument send the
 * form's XML and file bytes to the remote ICustomer service. When CustomerID is zero, they copy
 * the same values into a NewCustomerDocument object for the caller to read instead. DataTablePrep
 * stamps that row with the user and customer, and in Add mode also with timestamps and Mode.
 */
using System;
using System.Data;
using System.IO;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;

namespace NORDABEX.UMS.Client.Forms.Common
{
    public class AddEditCustomerDocument : AddEditDocument
    {
        public int CustomerID { get; set; }
        /// <summary>
        /// A zero CustomerID marks a customer with no saved record, which sends create and edit
        /// down the NewCustomerDocument path.
        /// </summary>
        private bool IsNewCustomer { get { return CustomerID == 0; } }

        /// <summary>
        /// Only CreateDocument assigns this, so an edit of an unsaved customer's document updates
        /// it only if a create already ran.
        /// </summary>
        public NewCustomerDocument NewCustomerDocument { get; set; }

        protected override string getFileName()
        {
            // Expects a DataSet with a "CustomerDocument" table holding at least one row;
            // otherwise the cast or the Rows[0] index throws.
            return ((DataSet)DataSource).Tables["CustomerDocument"].Rows[0]["Filename"].ToString();
        }

        protected override void setFileName(string strVal)
        {
            ((DataSet)DataSource).Tables["CustomerDocument"].Rows[0]["Filename"] = strVal;
        }

        public override void FormLoad()
        {
            base.Name = "AddEditCustomerDocument";
            base.Tag = "AddEditCustomerDocument";

            if (DataSource != null)
                base.SetDataBindings();
            else
                base.BuildDataSource("CustomerDocument");

            if (FormMode == FormModes.Edit)
            {
                // Captured before the user can rename the file, so EditDocument can tell the
                // service which stored file the edit replaces.
                strPrevFilename = ((DataSet)this.DataSource).Tables["CustomerDocument"].Rows[0]["Filename"].ToString();
                // Path.GetExtension keeps the leading dot, e.g. "report.pdf" gives ".pdf", and
                // gives an empty string when the name has none.
                strExtension = Path.GetExtension(strPrevFilename);
            }

            base.FormLoad();
        }

        protected override void CreateDocument()
        {
            string strDocumentXML = base.GetXML();

            if (!IsNewCustomer)
            {
                RemoteObjects.Invoke<ICustomer>(r =>
                {
                    r.CreateCustomerDocument(strDocumentXML, abFileContents, AccessManager.CompanyID);
                });
            }
            else
            {
                NewCustomerDocument = new NewCustomerDocument();

                PopulateNewCustomerDocument(strDocumentXML);
            }
        }

        protected override void EditDocument()
        {
            string strDocumentXML = base.GetXML();

            if(!IsNewCustomer)
            {
                // With file bytes held, the bytes go to the service along with the previous
                // filename; without them, CustomerDocumentEdit2 sends only the XML and the
                // previous filename.
                if(abFileContents != null)
                {
                    RemoteObjects.Invoke<ICustomer>(r =>
                    {
                        r.CustomerDocumentEdit(strDocumentXML, abFileContents, strPrevFilename, AccessManager.CompanyID);
                    });
                }
                else
                {
                    RemoteObjects.Invoke<ICustomer>(r =>
                    {
                        r.CustomerDocumentEdit2(AccessManager.CompanyID, strDocumentXML, strPrevFilename);
                    });
                }                    
            }
            else
            {
                if(NewCustomerDocument != null)
                    PopulateNewCustomerDocument(strDocumentXML);
            }
        }

        private void PopulateNewCustomerDocument(string DocumentXML)
        {
            // Read back from the bound row, so it reflects the name as the form currently holds
            // it.
            NewCustomerDocument.FileName = getFileName();
            NewCustomerDocument.DocumentXML = DocumentXML;
            NewCustomerDocument.DocumentTypeID = DocumentTypeIDValue;
            NewCustomerDocument.DocumentCode = DocumentCodeValue;
            NewCustomerDocument.Description = DescriptionValue;

            if (abFileContents != null)
            {
                // Copying into a new array keeps the held document's bytes apart from later
                // changes to abFileContents.
                NewCustomerDocument.FileContents = new byte[abFileContents.Length];

                Array.Copy(abFileContents, NewCustomerDocument.FileContents, abFileContents.Length);
            }
        }

        protected override void DataTablePrep()
        {
            DataTable dtbCustomerDocument = ((DataSet)this.DataSource).Tables["CustomerDocument"];

            // An empty table is left untouched and raises no error.
            if (dtbCustomerDocument.Rows.Count > 0)
            {
                DataRow drSource = dtbCustomerDocument.Rows[0];

                CheckFileExtension();

                // Columns missing from the table are added on demand;
                // DataColumnCollection.Add(name) makes string columns, so e.g. CustomerID 42 is
                // stored as "42".
                if (!drSource.Table.Columns.Contains("UserAltered")) drSource.Table.Columns.Add("UserAltered");
                drSource["UserAltered"] = AccessManager.UserIDNo;

                if (!drSource.Table.Columns.Contains("CustomerID")) drSource.Table.Columns.Add("CustomerID");
                drSource["CustomerID"] = CustomerID;

                if (FormMode == FormModes.Add)
                {
                    if (!drSource.Table.Columns.Contains("DateAltered")) drSource.Table.Columns.Add("DateAltered");
                    if (!drSource.Table.Columns.Contains("Version_No")) drSource.Table.Columns.Add("Version_No");
                    drSource["Version_No"] = DateTime.Now;
                    drSource["DateAltered"] = DateTime.Now;
                    // Unlike the columns above, Mode gets no Contains check, so the table must
                    // already have it.
                    drSource["Mode"] = 1;
                }
                // Commits the pending edits on the row.
                drSource.EndEdit();
            }
        }
    }

    /// <summary>
    /// Plain holder for an unsaved customer's document values; RecordIndex is not set in this file.
    /// </summary>
    public class NewCustomerDocument
    {
        public int RecordIndex { get; set; }
        public string FileName { get; set; }
        public string DocumentXML { get; set; }
        public byte[] FileContents { get; set; }
        public int DocumentTypeID { get; set; }
        public string DocumentCode { get; set; }
        public string Description { get; set; }
    }
}
