/*
 * Edits one setup document record held in the first row of a "SetupDocuments" table, reached
 * through the form's DataSource whether that is a DataSet or a bare DataTable. FormLoad either
 * binds the existing data source or builds a new one, records the current file name and extension
 * in Edit mode, and then hands over to the base form. The base form reads and writes the file name
 * through the getFileName and setFileName overrides, which map to the row's "Filename" column. On
 * save, a SetupDocument model is built from the row and sent through the IAdministration remote
 * interface. A create, or an edit with new contents, sends the file contents, while an edit
 * without new contents only renames.
 */
using NORDABEX.UMS.Client.Forms.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Admin;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Common.Forms.Admin
{
    public class AddEditSetupDocument : AddEditDocument
    {
        // UI
        //<Controls: None>
              
        public AddEditSetupDocument()
            : base()
        {
            Name = "AddEditSetupDocument";
            Tag = "ApplicationSetupDocuments";

        }        

        /// <summary>
        /// The order matters here: the data source must exist before GetDataRow runs, and the
        /// previous file name must be recorded before base.FormLoad.
        /// </summary>
        public override void FormLoad()
        {
            if (this.DataSource != null)            
            {
                // sets bindings on inherited data source
                this.SetDataBindings();                
            }
            else
            {
                // builds a new datatable and sets up columns
                this.BuildDataSource("SetupDocuments");
            }
            // get the current row
            var dr = GetDataRow();
           
            if (dr != null)
            {
                // In Edit mode the current file name and its extension are kept, so that a later
                // rename can name the old file.
                if (FormMode == FormModes.Edit)
                {
                    strPrevFilename = dr["Filename"].ToString();
                    // For a stored name of report.pdf this gives .pdf, and a name without an
                    // extension gives an empty string.
                    strExtension = Path.GetExtension(strPrevFilename);
                }
            }
                                              
            base.FormLoad();   
           
        }

        /// <summary>
        /// With no row this returns null instead of throwing, so callers see no name.
        /// </summary>
        protected override string getFileName()
        {
            DataRow dataRow = GetDataRow();
            if (dataRow == null)
                return null;

            return dataRow.GetValue<string>("Filename");
        }

        /// <summary>
        /// Writes straight into the bound row; when there is no row, the value is dropped without
        /// error.
        /// </summary>
        protected override void setFileName(string strVal)
        {
            DataRow dataRow = GetDataRow();
            if (dataRow == null)
                return;

            dataRow["Filename"] = strVal;
            return;
        }

        protected override void DataTablePrep()
        {
            // The base preparation runs before the extension check, so the check sees the prepared
            // table.
            base.DataTablePrep();
            // Checks to make sure file extension is properly set. 
            CheckFileExtension();
        }

        protected override void CreateDocument()
        {
            base.CreateDocument();

            // If there is no row there is no model, and then no remote call is made.
            var Model = CreateDocumentModel();
            if (Model == null)
                return;

            RemoteObjects.Invoke<IAdministration>(r => r.EditSetupDocument(AccessManager.CompanyID, abFileContents, Model));
        }

        protected override void EditDocument()
        {
            base.EditDocument();

            var Model = CreateDocumentModel();
            if (Model == null)
                return;

            // A null contents field means no new file was picked, so only the stored name changes,
            // with the name recorded at load passed as the old name.
            if (abFileContents != null)
            {
                // only update document if file has changed.  
                RemoteObjects.Invoke<IAdministration>(r => r.EditSetupDocument(AccessManager.CompanyID, abFileContents, Model));
            }
            else
            {
                RemoteObjects.Invoke<IAdministration>(r => r.RenameSetupDocument(AccessManager.CompanyID, strPrevFilename, Model));
            }

            return;
        }

        /// <summary>
        /// Only the first row is ever used. A data source of any other type, a DataSet without the
        /// table, or an empty table all give null.
        /// </summary>
        private DataRow GetDataRow()
        {
            DataTable dt = null;
            object dataSource = this.DataSource;
            if (dataSource is DataSet)
            {
                dt = (dataSource as DataSet).Tables["SetupDocuments"];
            }
            else if (dataSource is DataTable)
            {
                dt = dataSource as DataTable;
            }

            if (dt == null || dt.Rows.Count == 0)
                return null;

            return dt.Rows[0];
        }

        /// <summary>
        /// Version_No is copied into RowVersion, and the altering user always comes from
        /// AccessManager rather than from the row.
        /// </summary>
        private SetupDocument CreateDocumentModel()
        {
            // return the model representation of the add/edit modal form
            var dr = GetDataRow();

            if (dr == null)
                return null;


            return new SetupDocument()
            {
                SetupDocAssocID = dr.GetValue<int>("SetupDocAssocID"),
                MenuItemID = dr.GetValue<int>("MenuItemID"),
                DocumentID = dr.GetValue<long>("DocumentID"),
                DocumentType = new Shared.Models.DocumentType()
                {
                    DocumentTypeID = dr.GetValue<int>("DocumentTypeID")
                },
                Description = dr.GetValue<string>("Description"),
                FileName = dr.GetValue<string>("Filename"),
                UserAltered = new User()
                {
                    UserIDNo = AccessManager.UserIDNo
                },
                RowVersion = dr.GetValue<byte[]>("Version_No")
            };
        }
    }
}
