/*
 * Shows stored documents to the user and packs setup-document records into a table. Both
 * OpenDocument paths write the document's bytes to a temporary file carrying the original file
 * extension and start that file, so the viewer registered for the extension opens it. The Document
 * overload checks its argument and hands the ID and the document type's secured flag to the ID
 * overload. That overload checks the user's secure-document permission, fetches name and content
 * from the server, and reports success or lack of permission. CreateDocumentTable lays out the
 * fixed column set and fills one row per setup document.
 */
using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Admin;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Windows.Forms;

using AccessHelper = NORDABEX.UMS.FWK.UI.AccessHelper;
using AccessManager = NORDABEX.UMS.FWK.UI.AccessManager;
using MessageBox = System.Windows.MessageBox;
using RemoteObjects = NORDABEX.UMS.Client.Utils.RemoteObjects;
using SaveFileDialog = System.Windows.Forms.SaveFileDialog;

namespace NORDABEX.UMS.Client.Common.Utils
{
    /// <summary>
    /// Provides common functionality for dealing with documents in the
    /// Client library.
    /// </summary>
    public static class DocumentUtils
    {
        /// <summary>
        /// Opens the specified document's contents using the 
        /// default viewing mechanism.
        /// </summary>
        /// <param name="fileName">The file name and extension.</param>
        /// <param name="docContents">The content of the document.</param>
        public static void OpenDocument(string fileName, byte[] docContents)
        {
            // Any failure here is handed to the exception publisher and not rethrown, so the
            // caller is not told whether the document opened.
            try
            {
                string extension = Path.GetExtension(fileName);

                // The temporary name is given the document's extension so the shell picks the
                // matching viewer.
                string ptrDocPath = Path.ChangeExtension(Path.GetTempFileName(), extension);
                File.WriteAllBytes(ptrDocPath, docContents);

                System.Diagnostics.Process.Start(ptrDocPath);
            }
            catch (Exception ex)
            {
                NORDABEX.UMS.ExceptionManager.Publisher.Publish(ex);
            }
        }

        /// <summary>
        /// Opens the specified document's contents using the 
        /// default viewing mechanism.
        /// </summary>
        /// <param name="document">The document to open.</param>
        public static OpenDocumentResult OpenDocument(Document document)
        {
            if (document == null)
            {
                throw new ArgumentNullException(nameof(document));
            }

            if (document.DocumentType == null)
            {
                throw new ArgumentException("No document type provided.", nameof(document));
            }

            // The secured flag comes from the document type, which is why a missing type is
            // rejected above.
            return OpenDocument(document.DocumentID, document.DocumentType.IsSecured);
        }

        /// <summary>
        /// Opens the specified document's contents using the 
        /// default viewing mechanism.
        /// </summary>
        /// <param name="documentID">The ID of the document to open.</param>
        /// <param name="isSecured">Boolean indicating whether the permission of the document is secured.</param>
        public static OpenDocumentResult OpenDocument(long documentID, bool isSecured)
        {
            // Unsecured documents open for everyone; secured ones only when the user has the
            // secure-document view activity.
            bool userPermitted = AccessHelper.CanView(UMSActivity.ADM_VIEW_SECURE_DOCUMENT);

            if (!isSecured || userPermitted)
            {
                // The fetched array holds the file name at index 0 and the content bytes at index
                // 1; unlike the byte-array overload, failures from here on reach the caller.
                object[] oFetchedData = RemoteObjects.Invoke((IAdministration o) => (object[])o.FetchDocument(documentID, AccessManager.CompanyID));

                string fileName = oFetchedData[0].ToString();
                byte[] docContents = (byte[])oFetchedData[1];
                string extension = Path.GetExtension(fileName);

                string ptrDocPath = Path.ChangeExtension(Path.GetTempFileName(), extension);
                File.WriteAllBytes(ptrDocPath, docContents);

                System.Diagnostics.Process.Start(ptrDocPath);

                return OpenDocumentResult.Success;
            }
            else
            {
                return OpenDocumentResult.NoPermission;
            }
        }

        /// <summary>
        /// A null document is cast to the enumerable overload, which returns the column layout with
        /// no rows.
        /// </summary>
        public static DataTable CreateDocumentTable(SetupDocument setupDocument)
        {
            if (setupDocument == null)
            {
                return CreateDocumentTable((IEnumerable<SetupDocument>)null);
            }
            return CreateDocumentTable(new[] { setupDocument });
        }

        public static DataTable CreateDocumentTable(IEnumerable<SetupDocument> setupDocuments)
        {
            // Rows.Add fills columns by position, so the order of the values added below must
            // match this column order.
            var documentsToSave = new DataTable("SetupDocuments");

            documentsToSave.Columns.Add("SetupDocAssocID", typeof(int));
            documentsToSave.Columns.Add("MenuItemID", typeof(int));
            documentsToSave.Columns.Add("DocumentID", typeof(Int64));
            documentsToSave.Columns.Add("DocumentTypeID", typeof(int));
            documentsToSave.Columns.Add("DocumentCode", typeof(string));
            documentsToSave.Columns.Add("isSecured", typeof(bool));
            documentsToSave.Columns.Add("Description", typeof(string));
            documentsToSave.Columns.Add("Filename", typeof(string));
            documentsToSave.Columns.Add("UserAltered", typeof(int));
            documentsToSave.Columns.Add("Version_No", typeof(byte[]));

            // Null input still returns the full set of columns so callers always receive the same
            // table shape.
            if (setupDocuments == null)
            {
                return documentsToSave;
            }

            foreach (var currentDoc in setupDocuments)
            {
                // A document without a type is written with type ID 0, an empty code and isSecured
                // true; a missing UserAltered becomes user 0; RowVersion goes to the Version_No
                // column.
                documentsToSave.Rows.Add(
                    currentDoc.SetupDocAssocID,
                    currentDoc.MenuItemID,
                    currentDoc.DocumentID,
                    currentDoc.DocumentType != null ?
                        currentDoc.DocumentType.DocumentTypeID :
                        0,
                    currentDoc.DocumentType != null ?
                        currentDoc.DocumentType.DocumentCode :
                        string.Empty,
                    currentDoc.DocumentType != null ?
                        currentDoc.DocumentType.IsSecured :
                        true,
                    currentDoc.Description,
                    currentDoc.FileName,
                    currentDoc.UserAltered != null ? currentDoc.UserAltered.UserIDNo : 0,
                    currentDoc.RowVersion);
            }

            return documentsToSave;
        }

    } // end DocumentUtils
}
