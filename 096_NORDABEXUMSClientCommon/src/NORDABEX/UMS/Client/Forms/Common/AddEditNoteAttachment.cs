/*
 * Stores a note attachment, keeping its fields in row 0 of the "NoteAttachment" table of the
 * DataSet data source. The name hooks read and write that row's Filename column, so the base
 * form's extension checks edit the row directly. Load binds an existing data source or builds an
 * empty one, and in Edit mode records the original file name and extension. On save the base form
 * calls DataTablePrep to stamp the row, then CreateDocument or EditDocument, which send the row as
 * XML together with any file bytes through ICustomer.
 */
using System;
using System.Data;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.FWK.UI;
using System.IO;
using NORDABEX.UMS.Interfaces;

namespace NORDABEX.UMS.Client.Forms.Common
{
    public partial class AddEditNoteAttachment : AddEditDocument
    {
        public int NoteID { get; set; }

        #region Overrides

        protected override string getFileName()
        {
            // Expects the DataSource to be a DataSet that has a "NoteAttachment" table with at
            // least one row.
            return (DataSource as DataSet).Tables["NoteAttachment"].Rows[0]["Filename"].ToString();
        }

        protected override void setFileName(string strVal)
        {
            (DataSource as DataSet).Tables["NoteAttachment"].Rows[0]["Filename"] = strVal;
        }

        #endregion

        #region Interface

        #region FormLoad

        public override void FormLoad()
        {
            this.Name = "AddEditNoteAttachment";
            if (DataSource != null)
            {
                SetDataBindings();
            }
            else
            {
                BuildDataSource("NoteAttachment");
            }

            if (this.FormMode == Enumerations.DataEditMode.Edit)
            {
                // The original name is kept so the edit call can refer to the stored file. Its
                // extension becomes the one later name checks enforce until a new file is browsed
                // or captured.
                strPrevFilename = (DataSource as DataSet).Tables["NoteAttachment"].Rows[0]["Filename"].ToString();
                strExtension = Path.GetExtension(strPrevFilename);
            }

            base.FormLoad();
        }

        #endregion

        #region CreateDocument

        protected override void CreateDocument()
        {
            string strDocumentXML = GetXML();

            RemoteObjects.Invoke<ICustomer>(r => r.CreateNoteAttachment(AccessManager.CompanyID, strDocumentXML, abFileContents));
        }

        #endregion

        #region EditDocument

        protected override void EditDocument()
        {
            string strDocumentXML = GetXML();

            // Contents exist only when a file was browsed or a page captured during this edit, and
            // only then are the new bytes sent; otherwise the second call updates the details
            // alone.
            if (this.abFileContents != null)
            {
                RemoteObjects.Invoke<ICustomer>(r => r.NoteAttachmentEdit(AccessManager.CompanyID, strDocumentXML, abFileContents, strPrevFilename));
            }
            else
            {
                RemoteObjects.Invoke<ICustomer>(r => r.NoteAttachmentEdit2(AccessManager.CompanyID, strDocumentXML, strPrevFilename));
            }

        }

        #endregion

        #region DataTablePrep

        protected override void DataTablePrep()
        {
            DataTable dtbDataTable = (DataSource as DataSet).Tables["NoteAttachment"];

            if (dtbDataTable.Rows.Count > 0)
            {
                DataRow drDataRow = dtbDataTable.Rows[0];

                // The name in the row is corrected to the expected extension before the row is
                // stamped and serialized.
                CheckFileExtension();

                // Missing columns are added on demand, so a row built from a bare schema can still
                // carry the user and note IDs.
                if (!drDataRow.Table.Columns.Contains("UserAltered"))
                {
                    drDataRow.Table.Columns.Add("UserAltered");
                }
                drDataRow["UserAltered"] = AccessManager.UserIDNo;

                if (!drDataRow.Table.Columns.Contains("NoteID"))
                {
                    drDataRow.Table.Columns.Add("NoteID");
                }
                drDataRow["NoteID"] = this.NoteID;

                if (this.FormMode == Enumerations.DataEditMode.New)
                {
                    if (!drDataRow.Table.Columns.Contains("DateAltered"))
                    {
                        drDataRow.Table.Columns.Add("DateAltered");
                    }

                    if (!drDataRow.Table.Columns.Contains("Version_No"))
                    {
                        drDataRow.Table.Columns.Add("Version_No");
                    }
                    // In New mode both Version_No and DateAltered are set to the current local
                    // time, and the row's Mode is set to New.
                    drDataRow["Version_No"] = DateTime.Now;
                    drDataRow["DateAltered"] = DateTime.Now;

                    drDataRow["Mode"] = Utils.Enumerations.DataEditMode.New;
                }

                // Ends any pending edit on the row so the values above are committed before GetXML
                // reads them.
                drDataRow.EndEdit();
            }
        }

        #endregion

        #endregion

        public AddEditNoteAttachment()
        {

        }
    }
}
