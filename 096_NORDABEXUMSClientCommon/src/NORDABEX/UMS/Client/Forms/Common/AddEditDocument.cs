/*
 * Runs a dialog for adding or editing one stored document: the user picks a document type, types a
 * description and a file name, and supplies the bytes by browsing to a file or by scanning pages
 * with a scanner. Scanned pages are merged into one multi-page TIFF held in abFileContents, and
 * strExtension records the extension the stored name must carry. The file name itself is read and
 * written only through the virtual getFileName and setFileName hooks, so CheckFileExtension and
 * the leave handler change whatever row a subclass supplies. Save checks the name length, calls
 * DataTablePrep, and then calls CreateDocument in New mode (only when contents exist) or
 * EditDocument in Edit mode; subclasses fill in all four hooks.
 */
using System;
using System.Data;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Forms.Company;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Client.ExternalInterfaces.Documents.Image_Capture;
using NORDABEX.UMS.FWK.UI.Button;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace NORDABEX.UMS.Client.Forms.Common
{
    public partial class AddEditDocument : NordabexBaseEditForm
    {
        /// <summary>
        /// Holds the document types returned by the server, bound to the type combo box and
        /// replaced each time the list is reloaded.
        /// </summary>
        private DataTable dtbDocumentTypeID;
        /// <summary>
        /// The file or scan bytes to upload; null until the user browses or captures, and Save in
        /// New mode refuses to continue while it is null.
        /// </summary>
        protected byte[] abFileContents;
        protected int intDocumentID;
        protected string strExtension;
        /// <summary>
        /// Set by subclasses in Edit mode to the name the document had when loaded, so the server
        /// call can identify the existing file.
        /// </summary>
        protected string strPrevFilename;
        /// <summary>
        /// Pages scanned so far in this dialog; every capture re-merges the whole list into
        /// abFileContents.
        /// </summary>
        private List<System.Drawing.Image> pages;

        #region Properties

        public int DocumentID
        {
            get
            {
                return intDocumentID;
            }
            set
            {
                intDocumentID = value;
            }
        }
        protected int DocumentTypeIDValue
        {
            get
            {
                // With nothing selected the type ID is reported as 0 rather than converting a null
                // value.
                if (cbgDocumentTypeID.ComboBoxSelectedItem == null)
                    return 0;

                return Convert.ToInt32(cbgDocumentTypeID.ComboBoxSelectedValue);
            }
        }

        protected string DocumentCodeValue
        {
            get
            {
                if (this.cbgDocumentTypeID.SelectedValue == null)
                    return string.Empty;

                return this.cbgDocumentTypeID.ComboBoxText;
            }
        }

        protected string DescriptionValue
        {
            get
            {
                return this.tbgDescription.TextBoxText;
            }
        }

        protected string FileName
        {
            get
            {
                return this.tbgFilename.TextBoxText;
            }
        }

        #endregion

        public AddEditDocument()
        {
            pages = new List<Image>();
            // InitializeComponent must run before PreLoadData, because loading document types
            // binds to cbgDocumentTypeID, which only exists afterwards.
            InitializeComponent();
            PreLoadData();
        }

        #region Overrides

        public override object DataSource
        {
            get
            {
                return base.DataSource;
            }
            set
            {
                base.DataSource = value;
                // Refreshes the form after each new data source so the controls show the new
                // values at once.
                Refresh();
            }
        }

        #endregion

        #region Interface

        #region FormLoad

        public override void FormLoad()
        {
            // The add-type button is configured before base.FormLoad runs, so it is set to the
            // DocumentType activity with at least Write permission.
            btnAddDocumentType.ActivityForm = UMSActivity.DocumentType;
            btnAddDocumentType.MinPermission = AccessPermission.Write;
            base.FormLoad();
        }

        #endregion

        #region PreLoadData

        public override bool PreLoadData()
        {
            this.PreLoadDocumentTypes();
            return base.PreLoadData();
        }

        #endregion

        #endregion

        #region Helpers

        #region PreLoadDocumentTypes

        private void PreLoadDocumentTypes()
        {
            // Fetches the document types for the current company and binds them with DocumentCode
            // shown and DocumentTypeID as the value.
            dtbDocumentTypeID = RemoteObjects.Invoke<ICompany, DataTable>(r => r.ListDocumentType(AccessManager.CompanyID));
            cbgDocumentTypeID.Bind(dtbDocumentTypeID, "DocumentCode", "DocumentTypeID");
        }

        #endregion

        #region DataTablePrep

        protected virtual void DataTablePrep()
        {
        }

        #endregion

        #region CreateDocument

        protected virtual void CreateDocument()
        {
        }

        #endregion

        #region EditDocument

        protected virtual void EditDocument()
        {
        }

        #endregion

        #region btnAddDocumentType_Click

        protected void btnAddDocumentType_Click(object sender, EventArgs e)
        {
            SetupDocumentType frmDocumentType = new SetupDocumentType();
            frmDocumentType.FormID = this.FormID;
            frmDocumentType.ShowDialog(this);

            // The types are reloaded after the setup dialog closes, so a type added there appears
            // in the combo box straight away.
            this.PreLoadDocumentTypes();
        }

        #endregion

        #region btnBrowse_Click
        protected void btnBrowse_Click(object sender, EventArgs e)
        {
            OpenFileDialog oFDialog = new OpenFileDialog();
            oFDialog.Multiselect = false;

            if (oFDialog.ShowDialog() == DialogResult.OK)
            {
                strExtension = Path.GetExtension(oFDialog.FileName);
                // A name the user has already typed is kept, and only its extension is switched to
                // the chosen file's. For example, "contract" with "scan.pdf" picked becomes
                // "contract.pdf". With an empty box, the picked file's own name is used instead.
                if (!string.IsNullOrEmpty(tbgFilename.TextBoxText))
                {
                    CheckFileExtension();
                }
                else
                {
                    string filename = Path.GetFileName(oFDialog.FileName);
                    setFileName(filename);
                    tbgFilename.TextBoxText = filename;
                }

                // The bytes are read after the name is settled, and NotifyStateChange then reports
                // the form as changed.
                abFileContents = File.ReadAllBytes(oFDialog.FileName);
                NotifyStateChange();
            }
        }
        #endregion

        #region btnCapture_Click
        /// <summary>
        /// Scans one page, writes it out as a TIFF and opens it for review. The loop scans again
        /// while the user asks to recapture, and stops when no page comes back or on an error.
        /// </summary>
        protected void btnCapture_Click(object sender, EventArgs e)
        {
            bool scanAgain = true;
            WIAScanner Scanner = new WIAScanner();

            // The temporary file is given a .tif extension, and the stored name is switched to
            // .tif before scanning starts, so a name such as "letter.pdf" becomes "letter.tif".
            string strFile = Path.GetTempFileName();
            strExtension = ".tif";
            strFile = Path.ChangeExtension(strFile, strExtension);
            CheckFileExtension();

            while (scanAgain)
            {
                try
                {
                    Image Image = Scanner.CaptureDocument();
                    if (Image != null)
                    {
                        pages.Add(Image);

                        abFileContents = MergeImagesToMultiFrameTif(pages.ToArray());

                        File.WriteAllBytes(strFile, abFileContents);
                        // Opens the merged TIFF with the program associated with .tif, so the user
                        // can look at the pages before answering the prompt.
                        System.Diagnostics.Process.Start(strFile);

                        DialogResult oDialogResult = MessageBox.Show("Would you like to recapture?", "Scanner", MessageBoxButtons.YesNo);
                        if (oDialogResult == DialogResult.No)
                        {
                            scanAgain = false;
                        }
                        else
                        {
                            // Answering Yes drops the new page from the list and rebuilds
                            // abFileContents without it.
                            pages.Remove(Image);
                            abFileContents = MergeImagesToMultiFrameTif(pages.ToArray());
                        }
                    }
                    else
                    {
                        scanAgain = false;
                    }
                }
                catch
                {
                    scanAgain = false;
                    // The error is rethrown after the loop flag is cleared, so the exception
                    // reaches the caller.
                    throw;
                }
            }
        }

        /// <summary>
        /// Returns null for an empty array; otherwise it encodes every image, in order, as one
        /// frame of a single TIFF.
        /// </summary>
        private static byte[] MergeImagesToMultiFrameTif(params Image[] pages)
        {
            if (!pages.Any())
                return null;

            var ms = new MemoryStream();
            // Single expects exactly one installed encoder with the TIFF MIME type and throws if
            // there are none or several.
            var codec = ImageCodecInfo.GetImageEncoders().Single(x => x.MimeType == "image/tiff");

            var eps = new EncoderParameters(1);
            var ep = new EncoderParameter(Encoder.SaveFlag, (long)EncoderValue.MultiFrame);
            var first = pages.FirstOrDefault();

            eps.Param[0] = ep;
            // The first image opens a multi-frame TIFF in the memory stream. Each later image is
            // added to it as a new page, and the final Flush closes the file. With three pages
            // this means one Save, two page adds and one flush.
            first.Save(ms, codec, eps);

            foreach (var img in pages.Skip(1))
            {
                var eps2 = new EncoderParameters(1);
                var ep2 = new EncoderParameter(Encoder.SaveFlag, (long)EncoderValue.FrameDimensionPage);

                eps2.Param[0] = ep2;
                first.SaveAdd(img, eps2);
            }

            var epsFlush = new EncoderParameters(1);
            epsFlush.Param[0] = new EncoderParameter(Encoder.SaveFlag, (long)EncoderValue.Flush);
            first.SaveAdd(epsFlush);

            return ms.ToArray();
        }
        #endregion

        #region tbgFilename_TextBoxLeave
        protected void tbgFilename_TextBoxLeave()
        {
            string text = tbgFilename.TextBoxText;
            // The name is cleaned only when it holds a character that is invalid in a file name.
            // Both invalid file-name and invalid path characters are then stripped, so "a:b.txt"
            // becomes "ab.txt".
            if (text.IndexOfAny(Path.GetInvalidFileNameChars()) != -1)
            {
                string invalidChars = new string(Path.GetInvalidFileNameChars()) + new string(Path.GetInvalidPathChars());
                Regex replace = new Regex(string.Format("[{0}]", Regex.Escape(invalidChars)));
                text = replace.Replace(text, "");
            }
            // The cleaned name is written through the hook, and the extension is then forced to
            // strExtension.
            setFileName(text);

            tbgFilename.Refresh();

            CheckFileExtension();
        }

        #endregion

        #region CheckFileExtension

        protected void CheckFileExtension()
        {
            string strFile = getFileName();

            // The name is rewritten when it has no extension or a different one.
            // Path.ChangeExtension turns "report" or "report.pdf" into "report.tif" when
            // strExtension is ".tif".
            if (string.IsNullOrEmpty(Path.GetExtension(strFile)) || Path.GetExtension(strFile) != strExtension)
            {
                setFileName(Path.ChangeExtension(strFile, strExtension));
                tbgFilename.Refresh();
            }
        }

        #endregion
        
        /// <summary>
        /// The base form has no name storage, so it returns an empty name and ignores writes;
        /// subclasses supply the real storage.
        /// </summary>
        protected virtual string getFileName()
        {
            return string.Empty;
        }

        protected virtual void setFileName(string strVal)
        {
        }
        #endregion

        protected override bool Save()
        {
            // Names of 300 characters or more are rejected before any data is prepared or sent.
            if (tbgFilename.TextBoxText.Length >= 300)
            {
                System.Windows.Forms.MessageBox.Show("Filename too long.");
                return false;
            }

            try
            {
                // DataTablePrep runs before both create and edit, so the data row is complete
                // before it is sent.
                DataTablePrep();

                if (FormMode == FormModes.New)
                {
                    if (abFileContents != null)
                    {
                        CreateDocument();
                        return true;
                    }
                    else
                    {
                        MessageBox.Show(this, "Please select a file or capture an image.", this.Text,
                                        System.Windows.Forms.MessageBoxButtons.OK,
                                        System.Windows.Forms.MessageBoxIcon.Error);
                        return false;
                    }
                }
                else if (FormMode == FormModes.Edit)
                {
                    // Editing needs no new contents; the subclass decides what to send when
                    // abFileContents is null.
                    EditDocument();
                    return true;
                }
            }
            catch (NORDABEX.UMS.ExceptionManager.FacadeException facadeException)
            {
                // Server errors are shown through eprValidate and the form, while other exceptions
                // are shown as debug messages; in both cases Save returns false.
                MessageBox.Show(this, CustomMessage.Get(facadeException, eprValidate, this), this.Text,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (System.Exception exception)
            {
                MessageBox.Show(this, CustomMessage.Get(exception, Utils.Enumerations.ErrorType.Debug), this.Text,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Also reached when the form is in neither New nor Edit mode.
            return false;
        }
    }
}
