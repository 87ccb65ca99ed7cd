using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using NORDABEX.UMS.FWK.UI.Label;
using NORDABEX.UMS.FWK.UI.Button;
using NORDABEX.UMS.FWK.UI.TextBox;

namespace NORDABEX.UMS.FWK.UI
{
    /// <summary>
    /// This User control is a custom control designed for NORDABEX_UMS and used for general file dialogs both for reading and saving.
    /// </summary>
    public class NordabexOpenFileDialog : NordabexUserControl, IValidator
    {
        #region Class Variables

        private System.ComponentModel.IContainer components;
        public NordabexTextBoxBase NordabexFileNameTextBox;
        public NordabexButtonBase btnBrowse;
        public NordabexLabel NordabexHeaderLabel;

        private bool _isMandatory = false;
        private string _messageKey;
        private FileMode enumFileMode;
        private string strDefaultExt;
        private string strFilter;
        private string strInitialDirectory;
        private bool _isValid = true;
        private string strParentName = string.Empty;
        private int intFilterIndex;

        #endregion

        #region Delegates

        public delegate void FileTextChangedHandler();

        public delegate void TextBoxLeaveHandler();

        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the NordabexOpenFileDialog class with default settings.
        /// </summary>
        public NordabexOpenFileDialog()
        {
            InitializeComponent();
            // Matches the FileFilter DefaultValue attribute. If this is changed, that attribute
            // must change too, or the designer will stop serialising the real value.
            strFilter = "Text Files|*.txt|All Files|*.*";
            strInitialDirectory = string.Empty;
            strDefaultExt = string.Empty;
            // FileDialog.FilterIndex is one-based, so 1 selects the first description and pattern
            // pair in the filter.
            intFilterIndex = 1;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnBrowse = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.NordabexFileNameTextBox = new NORDABEX.UMS.FWK.UI.TextBox.NordabexTextBoxBase(this.components);
            this.NordabexHeaderLabel = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.SuspendLayout();
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(260, 16);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(75, 23);
            this.btnBrowse.TabIndex = 1;
            this.btnBrowse.Tag = "btnBrowse";
            this.btnBrowse.Text = "Browse";
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // NordabexFileNameTextBox
            // 
            this.NordabexFileNameTextBox.IsMandatory = false;
            this.NordabexFileNameTextBox.IsValid = true;
            this.NordabexFileNameTextBox.IsValidated = false;
            this.NordabexFileNameTextBox.Location = new System.Drawing.Point(0, 16);
            this.NordabexFileNameTextBox.MessageKey = null;
            this.NordabexFileNameTextBox.Name = "NordabexFileNameTextBox";
            this.NordabexFileNameTextBox.Size = new System.Drawing.Size(250, 20);
            this.NordabexFileNameTextBox.TabIndex = 0;
            this.NordabexFileNameTextBox.ViewEnabled = false;
            this.NordabexFileNameTextBox.TextChanged += new System.EventHandler(this.NordabexFileNameTextBox_TextChanged);
            this.NordabexFileNameTextBox.Leave += new System.EventHandler(this.NordabexFileNameTextBox_Leave);
            this.NordabexFileNameTextBox.Enter += new System.EventHandler(this.NordabexFileNameTextBox_Enter);
            // 
            // NordabexHeaderLabel
            // 
            this.NordabexHeaderLabel.AutoSize = true;
            this.NordabexHeaderLabel.FlatStyle = FlatStyle.System;
            this.NordabexHeaderLabel.Location = new System.Drawing.Point(0, 0);
            this.NordabexHeaderLabel.Name = "NordabexHeaderLabel";
            this.NordabexHeaderLabel.Size = new System.Drawing.Size(0, 13);
            this.NordabexHeaderLabel.TabIndex = 2;
            this.NordabexHeaderLabel.Tag = "NordabexFileNameTextBox";
            // 
            // NordabexOpenFileDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.NordabexHeaderLabel);
            this.Controls.Add(this.NordabexFileNameTextBox);
            this.IsLabelFromResource = true;
            this.Name = "NordabexOpenFileDialog";
            this.Size = new System.Drawing.Size(340, 48);
            this.Load += new System.EventHandler(this.NordabexOpenFileDialog_Load);
            this.Leave += new System.EventHandler(this.NordabexOpenFileDialog_Leave);
            this.Enter += new System.EventHandler(this.NordabexOpenFileDialog_Enter);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region Eventhandlers
        /// <summary>
        /// Event handler for FileTextChanged.
        /// </summary>
        [Category("Action")]
        public event FileTextChangedHandler FileTextChanged;

        /// <summary>
        /// Event handler for TextBoxLeave.
        /// </summary>
        public event TextBoxLeaveHandler TextBoxLeave;

        /// <summary>
        /// Event invokation for FileTextChanged.
        /// </summary>
        protected virtual void OnFileTextChanged()
        {
            if (this.FileTextChanged != null)
            {
                this.FileTextChanged();
            }
        }

        /// <summary>
        /// Event invokation for TextBoxLeave.
        /// </summary>
        protected virtual void OnTextBoxLeave()
        {
            if (this.TextBoxLeave != null)
            {
                this.TextBoxLeave();
            }

            // Blank or whitespace-only text is left unchanged, so an empty field never becomes a
            // bare directory path.
            if (string.IsNullOrEmpty(this.NordabexFileNameTextBox.Text.Trim()))
            {
                return;
            }

            // Invalid path characters or an unreadable folder make FileInfo or Path throw. The
            // typed text is then left as it was, and ValidateData reports the error later.
            try
            {
                FileInfo fileinfo;
                // Relative names are resolved against the Personal folder, unless InitialDirectory
                // is set and exists on disk.
                DirectoryInfo directoryinfo = new DirectoryInfo(Environment.GetFolderPath(Environment.SpecialFolder.Personal));

                if (!string.IsNullOrEmpty(this.InitialDirectory) && Directory.Exists(this.InitialDirectory))
                {
                    directoryinfo = new DirectoryInfo(this.InitialDirectory);
                }

                // A typed name such as "report" with InitialDirectory "C:\Data" becomes
                // "C:\Data\report" here. When DefaultExt is "txt", the next step turns it into
                // "C:\Data\report.txt".
                if (Path.IsPathRooted(this.NordabexFileNameTextBox.Text))
                {
                    //Absolute Path
                    fileinfo = new FileInfo(this.NordabexFileNameTextBox.Text);
                }
                else
                {
                    // Relative
                    fileinfo = new FileInfo(Path.Combine(directoryinfo.FullName, this.NordabexFileNameTextBox.Text));
                }

                if (fileinfo != null)
                {
                    // DefaultExt is added only when the name has no extension; a name that already
                    // has one is just expanded to its full path.
                    if (!Path.HasExtension(fileinfo.FullName) && !string.IsNullOrEmpty(this.DefaultExt))
                    {
                        this.NordabexFileNameTextBox.Text = Path.ChangeExtension(fileinfo.FullName, this.DefaultExt);
                    }
                    else
                    {
                        this.NordabexFileNameTextBox.Text = fileinfo.FullName;
                    }
                }
            }
            catch
            {
                // Dont do anything.
            }
        }

        /// <summary>
        /// Eventhandler for the onleave of NordabexFileNameTextBox.
        /// This logic is to append the initial directory if a relative path is given
        /// and to change the extension if not found.
        /// </summary>
        /// <param name="sender">The calling object.</param>
        /// <param name="e">Cotains the event args.</param>
        private void NordabexFileNameTextBox_Leave(object sender, EventArgs e)
        {
            this.OnTextBoxLeave();
        }

        /// <summary>
        /// Eventhandler for the TextChanged of NordabexFileNameTextBox.
        /// This logic is to change the state if the calling object is 
        /// the browse button.
        /// </summary>
        /// <param name="sender">The calling object.</param>
        /// <param name="e">Cotains the event args.</param>
        private void NordabexFileNameTextBox_TextChanged(object sender, EventArgs e)
        {
            // State changes are reported only while the browse button has focus, so text written
            // back from a dialog counts as a user edit. Typing in the text box does not report
            // here, and changes before the handle is created are ignored.
            if (this.Created && this.btnBrowse.Focused)
            {
                this.NotifyStateChange();
            }

            // Raised for every change, including programmatic sets of FileName, so subscribers
            // such as the image preview also run during setup.
            this.OnFileTextChanged();
        }

        /// <summary>
        /// Eventhandler for btnBrowse.
        /// </summary>
        /// <param name="sender">The calling object.</param>
        /// <param name="e">Cotains the event args.</param>
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            try
            {
                // Folder mode uses a different dialog and returns before any file dialog is
                // created.
                if (this.FileMode == FileMode.FolderBrowser)
                {
                    this.ShowFolderBrowserDialog();
                    return;
                }

                FileDialog fileDialog;
                if (this.FileMode == FileMode.Open)
                {
                    fileDialog = new OpenFileDialog();
                }
                else
                {
                    //Default to SaveFileDialog in any other case like for FilMode.Save use
                    fileDialog = new SaveFileDialog();
                }

                /* AddExtension property indicates that if an extension is not 
                 * specified in the File name field then it should be appended. 
                 * The extension which is to be appended, is indicated by the defaultextension property
                 * 
                 * DefaultExt property indicates the default extension, which
                 * should be appended if AddExtension property is set to True
                 */
                fileDialog.AddExtension = true;
                fileDialog.AutoUpgradeEnabled = true;
                /* When checkFileExists is true and if the user opens a file which does not exist a
                 * warning is displayed indicating that the indicated file does not exist.
                 */
                if (this.FileMode == FileMode.Open)
                {
                    // Open requires an existing file. Save only requires the folder to exist, so a
                    // new file name can be chosen.
                    fileDialog.CheckFileExists = true;
                }
                else
                {
                    fileDialog.CheckPathExists = true;
                }

                fileDialog.DefaultExt = this.strDefaultExt;
                fileDialog.Filter = this.strFilter;
                fileDialog.FilterIndex = this.intFilterIndex;

                // An InitialDirectory that is missing or no longer exists falls back to the
                // Personal folder, so the dialog never opens on an invalid path.
                if (string.IsNullOrEmpty(this.strInitialDirectory) || !Directory.Exists(this.strInitialDirectory))
                {
                    fileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                }
                else
                {
                    fileDialog.InitialDirectory = this.strInitialDirectory;
                }

                fileDialog.RestoreDirectory = true;
                fileDialog.ValidateNames = true;

                // A file already in the text box overrides InitialDirectory, so reopening the
                // dialog starts at the current choice. This applies in Open mode only when the
                // file exists, and in Save mode only when its folder exists.
                if ((this.FileMode == FileMode.Open) &&
                    !string.IsNullOrEmpty(this.NordabexFileNameTextBox.Text) &&
                    File.Exists(this.NordabexFileNameTextBox.Text))
                {
                    // To Set the Selected File dir as the open file dialog default dir
                    fileDialog.InitialDirectory = Path.GetDirectoryName(this.NordabexFileNameTextBox.Text);
                    fileDialog.FileName = Path.GetFileName(this.NordabexFileNameTextBox.Text);
                }
                else if ((this.FileMode == FileMode.Save) &&
                    !string.IsNullOrEmpty(this.NordabexFileNameTextBox.Text))
                {
                    FileInfo fileinfo = new FileInfo(this.NordabexFileNameTextBox.Text);

                    // FileInfo.Directory is not null for a rooted name. For a name that is only a
                    // file name, it resolves against the process's current directory.
                    if (fileinfo.Directory.Exists)
                    {
                        fileDialog.InitialDirectory = fileinfo.DirectoryName;
                        fileDialog.FileName = fileinfo.Name;
                    }
                }

                IWin32Window parent = null;
                if (this.ParentForm != null)
                {
                    parent = this.ParentForm;
                }

                // The using block disposes the dialog on every path, including when ShowDialog
                // throws.
                using (fileDialog)
                {
                    if (fileDialog.ShowDialog(parent) == DialogResult.OK)
                    {
                        // To Feed the Selected Filename into the file dialog
                        this.NordabexFileNameTextBox.Text = fileDialog.FileName.Trim();
                        // Focus returns to the text box, so its Leave handler later normalises the
                        // path and DefaultExt is applied.
                        this.NordabexFileNameTextBox.Focus();
                    }
                }
            }
            catch
            {
                // Any failure while building or showing the dialog ends here. Both the owner and
                // the caption come from ParentForm.
                MessageBox.Show(
                    this.ParentForm,
                    ResourceHolder.GetMessage("422"),
                    this.ParentForm.Text,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Displays the folder browser dialog.
        /// </summary>
        private void ShowFolderBrowserDialog()
        {
            FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
            folderBrowserDialog.ShowNewFolderButton = true;

            // Start folder order: the folder in the text box, then InitialDirectory, then
            // Personal, each used only if it exists.
            if (!string.IsNullOrEmpty(this.NordabexFileNameTextBox.Text) &&
                Directory.Exists(this.NordabexFileNameTextBox.Text))
            {
                folderBrowserDialog.SelectedPath = this.NordabexFileNameTextBox.Text;
            }
            else if (!string.IsNullOrEmpty(this.strInitialDirectory) &&
                Directory.Exists(this.strInitialDirectory))
            {
                folderBrowserDialog.SelectedPath = this.strInitialDirectory;
            }
            else
            {
                folderBrowserDialog.SelectedPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            }

            IWin32Window parent = null;
            // Unlike the file dialogs, this owner is the direct parent control, not the parent
            // form.
            if (this.Parent != null)
            {
                parent = this.Parent;
            }

            using (folderBrowserDialog)
            {
                if (folderBrowserDialog.ShowDialog(parent) == DialogResult.OK)
                {
                    this.NordabexFileNameTextBox.Text = folderBrowserDialog.SelectedPath;
                    this.NordabexFileNameTextBox.Focus();
                }
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Sets the focus to the underlying file name textbox.
        /// </summary>
        [Browsable(false)]
        public bool TextBoxFocus
        {
            // Setting any value, true or false, focuses the text box; the value is ignored.
            set
            {
                this.NordabexFileNameTextBox.Focus();
            }
        }

        /// <summary>
        /// Property exposing the color of the underlying textbox.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Setting this property does not have any effect. The BackColor is determined by windows Theme or the Application Skin")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color TextBoxBackColor
        {
            get { return this.NordabexFileNameTextBox.BackColor; }
            set { }
        }

        /// <summary>
        /// Property exposing the color of the underlying textbox.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Setting this property does not have any effect. The ForeColor is determined by windows Theme or the Application Skin")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color TextBoxForeColor
        {
            get { return this.NordabexFileNameTextBox.ForeColor; }
            set { }
        }

        /// <summary>
        /// Property exposing the read only state of the underlying textbox.
        /// </summary>
        [DefaultValue(false)]
        public bool TextBoxReadOnly
        {
            get { return this.NordabexFileNameTextBox.ReadOnly; }
            set { this.NordabexFileNameTextBox.ReadOnly = value; }
        }

        /// <summary>
        /// Property exposing the maxlength of the underlying textbox.
        /// </summary>
        [DefaultValue(32767)]
        [Browsable(false)]
        public int TextBoxMaxLength
        {
            get { return this.NordabexFileNameTextBox.MaxLength; }
            set { this.NordabexFileNameTextBox.MaxLength = value; }
        }

        /// <summary>
        /// Property exposing the width of the underlying textbox.
        /// </summary>
        public int TextBoxWidth
        {
            get { return this.NordabexFileNameTextBox.Width; }
            set { this.NordabexFileNameTextBox.Width = value; }
        }

        /// <summary>
        /// Property exposing the height of the underlying textbox.
        /// </summary>
        public int TextBoxHeight
        {
            get { return this.NordabexFileNameTextBox.Height; }
            set { this.NordabexFileNameTextBox.Height = value; }
        }

        /// <summary>
        /// Property exposing the enabled property of the underlying textbox.
        /// </summary>
        [DefaultValue(true)]
        public bool TextBoxEnabled
        {
            get { return this.NordabexFileNameTextBox.Enabled; }
            set { this.NordabexFileNameTextBox.Enabled = value; }
        }

        /// <summary>
        /// Property exposing the x location of the underlying textbox.
        /// </summary>
        [DefaultValue(0)]
        public int TextBoxLocationX
        {
            get { return this.NordabexFileNameTextBox.Location.X; }
            set { this.NordabexFileNameTextBox.Location = new Point(value, this.NordabexFileNameTextBox.Location.Y); }
        }

        /// <summary>
        /// Property exposing the y location of the underlying textbox.
        /// </summary>
        [DefaultValue(16)]
        public int TextBoxLocationY
        {
            get { return this.NordabexFileNameTextBox.Location.Y; }
            set { this.NordabexFileNameTextBox.Location = new Point(NordabexFileNameTextBox.Location.X, value); }
        }

        /// <summary>
        /// Property exposing the width of the underlying Header label.
        /// </summary>
        public int HeaderLabelWidth
        {
            get
            {
                return this.NordabexHeaderLabel.Width;
            }
            set
            {
                this.NordabexHeaderLabel.Width = value;
            }
        }

        /// <summary>
        /// Property exposing the filter to be used in the open/save file dialog.
        /// </summary>
        [DefaultValue("Text Files|*.txt|All Files|*.*")]
        public string FileFilter
        {
            get { return this.strFilter; }
            set { this.strFilter = value; }
        }

        /// <summary>
        /// Property exposing the index of the selected filter. 
        /// The value can be from 1 to the number of file types in the filter.
        /// If the filter is not set, then the value should be set to 1.
        /// </summary>
        [DefaultValue(1)]
        public int FilterIndex
        {
            // The value is not checked against the number of filter pairs. It is passed to the
            // dialog unchanged.
            get { return this.intFilterIndex; }
            set { this.intFilterIndex = value; }
        }

        /// <summary>
        /// Property exposing the Text value in the Filename textbox.
        /// </summary>
        [DefaultValue("")]
        public string FileName
        {
            // The getter trims but the setter does not, so a value set with surrounding spaces
            // reads back shorter.
            get { return this.NordabexFileNameTextBox.Text.Trim(); }
            set { this.NordabexFileNameTextBox.Text = value; }
        }

        /// <summary>
        /// Property exposing the Text value in the header label.
        /// </summary>
        public string HeaderLabelText
        {
            get { return this.NordabexHeaderLabel.Text; }
            set { this.NordabexHeaderLabel.Text = value; }
        }

        /// <summary>
        /// Property exposing the Text value in the Browse button.
        /// </summary>
        public string BrowseButtonText
        {
            get { return this.btnBrowse.Text; }
            set { this.btnBrowse.Text = value; }
        }

        /// <summary>
        /// Property exposing the Size value in the Browse button.
        /// </summary>
        public Size BrowseButtonSize
        {
            get { return this.btnBrowse.Size; }
            set { this.btnBrowse.Size = value; }
        }

        /// <summary>
        /// Property exposing the X location of  the Browse button.
        /// </summary>
        public int BrowseButtonLocationX
        {
            get { return this.btnBrowse.Location.X; }
            set { this.btnBrowse.Location = new Point(value, this.btnBrowse.Location.Y); }
        }

        /// <summary>
        /// Property exposing the Y location of  the Browse button.
        /// </summary>
        public int BrowseButtonLocationY
        {
            get { return this.btnBrowse.Location.Y; }
            set { this.btnBrowse.Location = new Point(this.btnBrowse.Location.X, value); }
        }

        /// <summary>
        /// Property exposing the Height value in the Browse button.
        /// </summary>
        public int BrowseButtonHeight
        {
            get { return this.btnBrowse.Height; }
            set { this.btnBrowse.Height = value; }
        }

        /// <summary>
        /// Property exposing the Tag value in the Browse button.
        /// </summary>
        public object BrowseButtonTag
        {
            get { return this.btnBrowse.Tag; }
            set { this.btnBrowse.Tag = value; }
        }

        /// <summary>
        /// Property exposing whether the files need be checked for existance in the open/save file dialog.
        /// Open file dialog/File.Exists checks for file existance anyway
        /// This property will not be used.
        /// </summary>
        [Obsolete("Setting this property does not have any effect. File existance will always be checked for opening the file.")]
        [Browsable(false)]
        [DefaultValue(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool CheckFileExists
        {
            // Always true and ignores assignments. btnBrowse_Click sets the dialog's
            // CheckFileExists from FileMode, not from this property.
            get { return true; }
            set { }
        }
        /// <summary>
        /// Property exposing the message to be displayed for the open/save file dialog control.
        /// </summary>
        [DefaultValue(null)]
        public string MessageKey
        {
            get { return this._messageKey; }

            set { this._messageKey = value; }
        }

        /// <summary>
        /// Property exposing whether the open/save file dialog control is mandatory or not.
        /// </summary>
        [DefaultValue(false)]
        public bool IsMandatory
        {
            get { return this._isMandatory; }

            set { this._isMandatory = value; }
        }

        /// <summary>
        /// Property exposing whether the open/save file dialog control is valid or not.
        /// </summary>
        [DefaultValue(true)]
        public bool IsValid
        {
            get { return this._isValid; }

            set { this._isValid = value; }
        }

        /// <summary>
        /// Property exposing the FileMode that represents whether the user is going to use an 
        /// open file dialog, save file dialog or folder browser dialog.
        /// </summary>
        [DefaultValue(NORDABEX.UMS.FWK.UI.FileMode.Open)]
        public FileMode FileMode
        {
            get { return this.enumFileMode; }
            set { this.enumFileMode = value; }
        }

        /// <summary>
        /// Property exposing the Initial directory of the file dialog.
        /// </summary>
        [DefaultValue("")]
        public string InitialDirectory
        {
            get { return this.strInitialDirectory; }
            set { this.strInitialDirectory = value; }
        }

        /// <summary>
        /// Property exposing the Default ext property of the file dialog.
        /// </summary>
        [DefaultValue("")]
        public string DefaultExt
        {
            get { return this.strDefaultExt; }
            set { this.strDefaultExt = value; }
        }

        #endregion

        #region IValidator Members

        /// <summary>
        /// Internal implementation to validate the data.
        /// </summary>
        public void ValidateData()
        {
            string fileName = this.NordabexFileNameTextBox.Text.Trim();
            try
            {
                // A disabled control, or one that is not mandatory or does not cause validation,
                // returns without changing IsValid or MessageKey. Any earlier result stays in
                // place.
                if (!this.Enabled)
                {
                    return;
                }

                if (this.IsMandatory && this.CausesValidation)
                {
                    #region IsMandatoryAndCausesValidation
                    if (fileName.Equals(string.Empty))
                    {
                        this.MessageKey = ResourceHolder.GetMessage("282");
                        this.IsValid = false;
                        return;
                    }

                    this.MessageKey = string.Empty;

                    // For Folder Browser, checking only the folder name validity
                    if (this.FileMode == FileMode.FolderBrowser)
                    {
                        // A folder path whose last part looks like "name.ext" is rejected even if
                        // that folder exists.
                        if (!Directory.Exists(fileName) || Path.HasExtension(fileName))
                        {
                            this.MessageKey = ResourceHolder.GetMessage("284");
                            this.IsValid = false;
                            return;
                        }
                    }
                    else
                    {
                        FileInfo fileinfo = new FileInfo(fileName);

                        if (!Path.HasExtension(fileName))
                        {
                            if (string.IsNullOrEmpty(this.strDefaultExt))
                            {
                                this.MessageKey = ResourceHolder.GetMessage("422");
                                this.IsValid = false;
                                return;
                            }

                            // Validation adds DefaultExt only to a local copy; the text box keeps
                            // the name without an extension.
                            fileName = Path.ChangeExtension(fileName, this.strDefaultExt);
                            fileinfo = new FileInfo(fileName);
                        }

                        // Filter exists valid-invalid
                        if (this.FileFilter.Length > 0)
                        {
                            // A wildcard pattern anywhere in the filter accepts any extension;
                            // only the existence checks below still apply.
                            if (this.FileFilter.IndexOf("*.*") > -1)
                            {
                                this.MessageKey = string.Empty;
                                this.IsValid = true;
                            }
                            else
                            {
                                // The filter must split into description and pattern pairs. For
                                // "JPEG Files|*.jpg|GIF Files|*.gif", the patterns at odd indexes
                                // give ".jpg" and ".gif".
                                string[] strfilter = this.FileFilter.Split('|');

                                if (strfilter.Length % 2 == 0)
                                {
                                    string ext = string.Empty;
                                    bool matched = false;

                                    for (int i = 1; i < strfilter.Length && !matched; i += 2)
                                    {
                                        // Every pattern of a pair is compared, taken from its
                                        // first dot and ignoring case, so "*.jpg;*.jpeg" accepts
                                        // ".jpg" and ".JPEG". A pattern with no dot throws and
                                        // ends in the catch.
                                        foreach (string pattern in strfilter[i].Split(';'))
                                        {
                                            ext = pattern.Substring(pattern.IndexOf("."));

                                            // An extension that matches no pattern marks the entry
                                            // invalid after the loop.
                                            if (fileinfo.Extension.Trim().Equals(ext, StringComparison.OrdinalIgnoreCase))
                                            {
                                                this.MessageKey = string.Empty;
                                                this.IsValid = true;
                                                matched = true;
                                                break;
                                            }
                                        }
                                    }

                                    if (!matched)
                                    {
                                        this.MessageKey = ResourceHolder.GetMessage("422");
                                        this.IsValid = false;
                                        return;
                                    }
                                }
                                else
                                {
                                    this.MessageKey = ResourceHolder.GetMessage("422");
                                    this.IsValid = false;
                                    return;
                                }
                            }
                        }
                        else if (fileinfo.Extension.Trim() != ".txt")
                        {
                            this.MessageKey = ResourceHolder.GetMessage("422");
                            this.IsValid = false;
                            return;
                        }

                        if (this.FileMode == NORDABEX.UMS.FWK.UI.FileMode.Open)
                        {
                            if (!fileinfo.Exists)
                            {
                                this.MessageKey = ResourceHolder.GetMessage("283");
                                this.IsValid = false;
                                return;
                            }
                            else if (string.IsNullOrEmpty(Path.GetDirectoryName(fileName)))
                            {
                                this.MessageKey = ResourceHolder.GetMessage("284");
                                this.IsValid = false;
                                return;
                            }
                            else if (!fileinfo.Directory.Exists)
                            {
                                this.MessageKey = ResourceHolder.GetMessage("284");
                                this.IsValid = false;
                                return;
                            }
                        }
                        else if (!fileinfo.Directory.Exists)
                        {
                            this.MessageKey = ResourceHolder.GetMessage("284");
                            this.IsValid = false;
                            return;
                        }
                    }

                    // Reached only when every check has passed.
                    this.MessageKey = string.Empty;
                    this.IsValid = true;
                    #endregion
                }
            }
            catch (Exception)
            {
                // Any exception, such as a malformed path or filter pattern, marks the entry
                // invalid with the general message, 422.
                this.MessageKey = ResourceHolder.GetMessage("422");
                this.IsValid = false;
                return;
            }
        }

        #endregion

        #region IResourceLabel Members
        /// <summary>
        /// Method to Enable both or either of the file name text box and browse button.
        /// </summary>
        /// <param name="isEnabled">A flag indicating whether to enable a control or not.</param>
        public override void EnableControl(bool isEnabled, bool includeGrid)
        {
            // includeGrid is ignored; the header label keeps its enabled state.
            this.NordabexFileNameTextBox.Enabled = isEnabled;
            this.btnBrowse.Enabled = isEnabled;
        }

        /// <summary>
        /// Gets/Sets a value that specifies whether the Label is a Resource label or not.
        /// The default Value is True.
        /// </summary>
        [DefaultValue(true)]
        public override bool IsLabelFromResource
        {
            get
            {
                return base.IsLabelFromResource;
            }
            set
            {
                base.IsLabelFromResource = value;
            }
        }

        #endregion

        #region Events

        private void NordabexOpenFileDialog_Load(object sender, EventArgs e)
        {
            // Clears any message key set in the designer so the first validation starts with none.
            this.MessageKey = string.Empty;
        }

        private void NordabexOpenFileDialog_Enter(object sender, EventArgs e)
        {
            // Both the whole control and its text box raise the message on Enter, so it may be set
            // twice when focus arrives.
            this.SetMessage(NordabexFileNameTextBox);
        }

        private void NordabexOpenFileDialog_Leave(object sender, EventArgs e)
        {
            this.ResetMessage();
        }

        private void NordabexFileNameTextBox_Enter(object sender, EventArgs e)
        {
            this.SetMessage(NordabexFileNameTextBox);
        }

        #endregion

        /// <param name="style"> The current style.</param>
        /// <param name="value"> The new style flags.</param>
        protected override void SetRuntimeStyles(ControlStyles style, bool value)
        {
            this.SetStyle(style, value);
        }
    }
}
