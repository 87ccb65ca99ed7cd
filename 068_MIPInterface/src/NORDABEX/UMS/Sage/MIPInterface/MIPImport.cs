/*
 * Dialog that collects a MIP user name, password, database and definition file, then drives the
 * MIPInterfaceLib import component. PreLoadData runs first: it checks that the component's ProgID
 * is registered and fills the database list from MIPDatabases. On OK, Save logs on, imports either
 * the supplied import file or the definition file alone, and logs off, with HasError scanning the
 * event array after each step. The blnDisplayWarningOnClose flag links Save and OnClosing: it
 * stays set until an import succeeds, so closing earlier asks the user to confirm abandoning the
 * file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;

using MIPInterfaceLib;
using NORDABEX.UMS.FWK;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexForms;

namespace NORDABEX.UMS.Sage.MIPInterface
{
    public partial class MIPImport : NordabexBaseEditForm
    {
        /// <summary>
        /// Import file passed to the constructors; it stays null only when the parameterless
        /// constructor is used, and Save then calls MIPImport instead of MIPImportNew.
        /// </summary>
        private string strFileName;
        private bool blnDisplayWarningOnClose;

        #region Constructor

        public MIPImport()
        {
            InitializeComponent();
            // Gives the definition file's text box and Browse button their own tab order, 50 then
            // 51, right after the group's other fields.
            this.ofdDefFile.NordabexFileNameTextBox.TabIndex = 50;
            this.ofdDefFile.btnBrowse.TabIndex = 51;
            // Starts set so that closing before a successful Save raises the confirmation in
            // OnClosing.
            this.blnDisplayWarningOnClose = true;
        }

        public MIPImport(string importfile)
            : this()
        {
            strFileName = importfile;
        }

        public MIPImport(string importfile, string definitionfile)
            : this(importfile)
        {
            this.ofdDefFile.FileName = definitionfile;
        }

        #endregion

        #region Overridden Base Methods

        public override bool PreLoadData()
        {
            this.ocgOKCancel.OKBtnTag = "btnImport";

            // Check if the software is installed
            Type eType = Type.GetTypeFromProgID("MIPInterface.MIPImport", false);
            // GetTypeFromProgID with throwOnError false returns null when the ProgID is not
            // registered, so the form refuses to load instead of failing later on the COM call.
            if (eType == null)
            {
                MessageBox.Show(this.Owner, "Sage MIP Fund Accounting Workstation component is not installed", this.Text, MessageBoxButtons.OK);
                return false;
            }

            // Bind the Databases combo box.
            MIPImportClass mipImportInterface = new MIPImportClass();
            object objDatabases = null;
            object objEvents = null;
            // Both arrays come back through ref parameters; the events array is not checked here.
            mipImportInterface.MIPDatabases(ref objDatabases, ref objEvents);

            if (objDatabases == null)
            {
                return false;
            }

            // AddRange receives null when the result is not an object array.
            this.lcgDatabases.ComboBoxItems.AddRange(objDatabases as object[]);

            // If only one database was retrieved automatically select it.
            if (this.lcgDatabases.ComboBoxItems.Count == 1)
            {
                // With exactly one database, it is preselected so the mandatory combo is already
                // filled.
                this.lcgDatabases.ComboBoxSelectedIndex = 0;
            }

            return base.PreLoadData();
        }

        protected override bool Save()
        {
            MIPImportClass mipImportInterface = new MIPImportClass();
            object objEvents = null;
            StringBuilder sbErrorLog = null;

            // Logon to MIP.
            mipImportInterface.MIPLogon(string.Empty, this.ltgUsername.TextBoxText, this.ltgPassword.TextBoxText,
                                        this.lcgDatabases.ComboBoxText, ref objEvents);
            if (this.HasError(objEvents, true, out sbErrorLog))
            {
                return false;
            }
            // Cleared so that the logon's events are not read again if the import leaves the array
            // unset.
            objEvents = null;

            // Syncronize the entries to MIP.
            if (strFileName != null)
            {
                mipImportInterface.MIPImportNew(this.ofdDefFile.FileName, strFileName, ref objEvents);
            }
            else
            {
                mipImportInterface.MIPImport(this.ofdDefFile.FileName, ref objEvents);
            }
            if (this.HasError(objEvents, true, out sbErrorLog))
            {
                // Logs off before returning false so the session does not stay open after a failed
                // import.
                mipImportInterface.MIPLogoff();
                return false;
            }

            // Logoff to MIP
            mipImportInterface.MIPLogoff();

            // Cleared before base.Save so the close that follows a successful import shows no
            // warning.
            blnDisplayWarningOnClose = false;
            return base.Save();
        }

        /// <summary>
        /// Returns true when any event row is an error, and always hands back a builder, which is
        /// empty when objEvents is null.
        /// </summary>
        private bool HasError(object objEvents, bool blnWillDisplay, out StringBuilder sbError)
        {
            sbError = new StringBuilder();
            if (objEvents == null)
            {
                return false;
            }
            int iError = 0;

            object[,] objError = objEvents as object[,];
            // Each row is one event: column 1 is read as a short, and the message and resolution
            // text come from columns 5 and 6.
            for (var iRow = 0; iRow < objError.GetLength(0); iRow++)
            {
                // Once an error has been written, each later row first appends a blank line.
                if (iError > 0)
                {
                    sbError.AppendLine();
                }
                // Only rows whose column 1 equals 2 count; with two such rows the text holds
                // "Error: 1" and "Error: 2" and the method returns true.
                if ((short)objError[iRow, 1] == 2)
                {
                    iError++;
                    sbError.AppendFormat("Error: {0}{1}", iError, Environment.NewLine);
                    sbError.AppendFormat("Message: {0}{1}{2}", Environment.NewLine, objError[iRow, 5], Environment.NewLine);
                    sbError.AppendFormat("Resolution:{0}{1}{2}", Environment.NewLine, objError[iRow, 6], Environment.NewLine);
                }
            }

            if (blnWillDisplay && iError > 0)
            {
                MessageBox.Show(this, sbError.ToString(), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return iError > 0;
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            // The prompt is skipped when another handler has already cancelled the close.
            if (this.blnDisplayWarningOnClose && !e.Cancel)
            {
                string strMessage = string.Format("The import file \"{0}\" has not been processed. Do you want to cancel the import?", this.strFileName);

                if (MessageBox.Show(this, strMessage, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning,
                                    MessageBoxDefaultButton.Button1) == DialogResult.No)
                {
                    // Answering No keeps the form open.
                    e.Cancel = true;
                }
                else
                {
                    strMessage = string.Format("The file \"{0}\" may be imported from MIP software.", this.strFileName);

                    MessageBox.Show(this, strMessage, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);

                    base.IsDirty = false; // will close without warning.
                }
            }
            base.OnClosing(e);
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Read by the caller after the dialog closes so it can store the chosen definition file.
        /// </summary>
        public string DefinitionFile
        {
            get 
            {
                return this.ofdDefFile.FileName;
            }
        }

        #endregion
    }

}
