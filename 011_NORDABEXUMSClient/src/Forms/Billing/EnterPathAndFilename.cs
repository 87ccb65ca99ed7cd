/*
 * A path-and-filename form that wraps a browse control. Before showing it, the caller sets
 * FileMode, FileNamePath and FileFilter, and FormLoad copies them into the control. Edits to the
 * path call NotifyStateChange so the base form can update. Save copies the typed path back into
 * FileNamePath, which the caller reads afterwards.
 */
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using System;

namespace NORDABEX.UMS.Client.Forms.Billing
{
    /// <summary>
    /// Summary description for EnterPathAndFilename.
    /// </summary>
    public partial class EnterPathAndFilename : NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseEditForm
    {
        private string strFileNamePath;
        private NORDABEX.UMS.FWK.UI.FileMode enuFromMode;
        private string fileFilter;
        public string FileNamePath
        {
            get { return strFileNamePath; }
            set { strFileNamePath = value; }
        }
        public FileMode FileMode
        {
            get { return enuFromMode; }
            set { enuFromMode = value; }
        }
        /// <summary>
        /// The getter always returns true, and the setter discards the value.
        /// </summary>
        public bool CheckFileExists
        {
            get { return true; }
            set
            {
            }
        }
        public string FileFilter
        {
            get { return fileFilter; }
            set { fileFilter = value; }
        }
        public EnterPathAndFilename()
        {
            InitializeComponent();
        }
        private void openDialog_TextBoxLeave()
        {
            // Leaving the box only triggers a state refresh when a name has been entered.
            if (openDialog.FileName.Length > 0)
            {
                NotifyStateChange();
            }
        }

        public override void FormLoad()
        {
            // Only Save mode is copied over; otherwise the control keeps the Open mode set in the
            // designer.
            if (FileMode == FileMode.Save)
            {
                openDialog.FileMode = NORDABEX.UMS.FWK.UI.FileMode.Save;
            }
            if (!String.IsNullOrEmpty(strFileNamePath))
            {
                openDialog.FileName = strFileNamePath;
            }

            // An empty filter keeps the designer default of text files and all files.
            if (!string.IsNullOrEmpty(FileFilter))
            {
                openDialog.FileFilter = FileFilter;
            }
        }

        private void openDialog_FileTextChanged()
        {
            NotifyStateChange();
        }

        protected override bool Save()
        {
            try
            {
                // The path is read straight from the text box; an empty box returns false without
                // a message.
                if (openDialog.NordabexFileNameTextBox.Text != "")
                {
                    FileNamePath = openDialog.NordabexFileNameTextBox.Text;
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show((System.Windows.Forms.IWin32Window)this, ex.Message, Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return false;
            }
        }

    }

}
