/*
 * Shows a preview of an image file above a file picker and keeps the two in step. Each change to
 * the picker's text runs ofdImage_FileTextChanged, which loads the named file and swaps it into
 * the picture box. The loaded image is held in loadedImage so it can be released when the next one
 * replaces it. Nearly every property passes straight through to the picker or the picture box, so
 * the composite keeps no copy of their values, and the state and message calls are handed to
 * StateController with this control's parent.
 */
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using NORDABEX.UMS.FWK.UI.PictureBox;
using NORDABEX.UMS.FWK.UI;

namespace NORDABEX.UMS.FWK.UI
{
    /// <summary>
    /// Composite control that places a picture box above a NordabexOpenFileDialog and forwards most
    /// picker settings to that inner control, so the picker's layout and validation can be
    /// configured from here.
    /// </summary>
    public class NordabexImagePreview : UserControl, IStateController, IResourceLabel
    {
        #region Component Designer generated code

        private NordabexPictureBox pbxImage;
        private NordabexOpenFileDialog ofdImage;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Holds only images loaded from the picker's text; an image assigned through the Image
        /// property never goes here, so this control does not dispose it.
        /// </summary>
        private Image loadedImage;

        public NordabexImagePreview()
        {
            InitializeComponent();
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

        /// <summary>
        /// Stacks the 340 by 184 picture box above the picker at y 184, so the 340 by 232 total is
        /// the two heights added. The filter limits the browse dialog to JPEG, GIF and bitmap
        /// files. Subscribing to FileTextChanged here is what makes typing or browsing refresh the
        /// preview.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pbxImage = new NordabexPictureBox(this.components);
            this.ofdImage = new NordabexOpenFileDialog();
            this.SuspendLayout();

            this.pbxImage.Location = new System.Drawing.Point(0, 0);
            this.pbxImage.Name = "pbxImage";
            this.pbxImage.Size = new System.Drawing.Size(340, 184);
            this.pbxImage.SizeMode = PictureBoxSizeMode.CenterImage;
            this.pbxImage.TabIndex = 0;
            this.pbxImage.TabStop = false;

            this.ofdImage.BrowseButtonHeight = 23;
            this.ofdImage.BrowseButtonLocationX = 260;
            this.ofdImage.BrowseButtonLocationY = 16;
            this.ofdImage.BrowseButtonSize = new System.Drawing.Size(75, 23);
            this.ofdImage.BrowseButtonTag = "btnBrowse";
            this.ofdImage.BrowseButtonText = "Browse";
            this.ofdImage.FileFilter = "JPEG Files|*.jpg|GIF Files|*.gif|Bitmap Files|*.bmp";
            this.ofdImage.FileMode = NORDABEX.UMS.FWK.UI.FileMode.Open;
            this.ofdImage.FileName = "";
            this.ofdImage.HeaderLabelText = "";
            this.ofdImage.HeaderLabelWidth = 0;
            this.ofdImage.IsMandatory = false;
            this.ofdImage.IsValid = true;
            this.ofdImage.Location = new System.Drawing.Point(0, 184);
            this.ofdImage.MessageKey = "";
            this.ofdImage.Name = "ofdImage";
            this.ofdImage.Size = new System.Drawing.Size(340, 48);
            this.ofdImage.TabIndex = 1;
            this.ofdImage.TextBoxEnabled = true;
            this.ofdImage.TextBoxHeight = 20;
            this.ofdImage.TextBoxLocationX = 0;
            this.ofdImage.TextBoxLocationY = 16;
            this.ofdImage.TextBoxMaxLength = 32767;
            this.ofdImage.TextBoxReadOnly = false;
            this.ofdImage.TextBoxWidth = 250;
            this.ofdImage.FileTextChanged +=
                new NordabexOpenFileDialog.FileTextChangedHandler(ofdImage_FileTextChanged);

            this.Controls.Add(pbxImage);
            this.Controls.Add(ofdImage);
            this.Name = "NordabexImagePreview";
            this.Size = new System.Drawing.Size(340, 232);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Runs on every change to the picker's text, so a partly typed path fails File.Exists and
        /// leaves the current preview in place; FileName arrives trimmed from the picker.
        /// </summary>
        private void ofdImage_FileTextChanged()
        {
            if (this.FileName != null && File.Exists(this.FileName))
            {
                Image img = null;
                // Image.FromFile keeps the file open until the image is disposed, so the image this
                // control loaded earlier is disposed once it has been replaced.
                try
                {
                    img = Image.FromFile(this.FileName);
                }
                catch (System.OutOfMemoryException)
                {
                    // Image.FromFile throws OutOfMemoryException for a file it cannot read as an
                    // image, so a non-image file, a locked file or a denied path all return here
                    // with the previous image still shown.
                    return;
                }
                catch (IOException)
                {
                    return;
                }
                catch (System.UnauthorizedAccessException)
                {
                    return;
                }
                // The new image is shown before the old one is disposed, so the picture box never
                // holds a disposed image; picking a.jpg and then b.gif shows b.gif first and then
                // releases a.jpg and its file.
                pbxImage.Image = img;
                if (loadedImage != null)
                {
                    loadedImage.Dispose();
                }
                loadedImage = img;
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Bypasses loadedImage: an image set here replaces the preview, but neither this setter
        /// nor the next file change disposes it.
        /// </summary>
        public Image Image
        {
            get { return this.pbxImage.Image; }
            set { this.pbxImage.Image = value; }
        }

        public string FileName
        {
            get { return ofdImage.FileName; }
            set { ofdImage.FileName = value; }
        }

        public int BrowseButtonHeight
        {
            get { return ofdImage.BrowseButtonHeight; }
            set { ofdImage.BrowseButtonHeight = value; }
        }

        public int BrowseButtonLocationX
        {
            get { return ofdImage.BrowseButtonLocationX; }
            set { ofdImage.BrowseButtonLocationX = value; }
        }

        public int BrowseButtonLocationY
        {
            get { return ofdImage.BrowseButtonLocationY; }
            set { ofdImage.BrowseButtonLocationY = value; }
        }

        public Size BrowseButtonSize
        {
            get { return ofdImage.BrowseButtonSize; }
            set { ofdImage.BrowseButtonSize = value; }
        }

        public object BrowseButtonTag
        {
            get { return ofdImage.BrowseButtonTag; }
            set { ofdImage.BrowseButtonTag = value; }
        }

        public string BrowseButtonText
        {
            get { return ofdImage.BrowseButtonText; }
            set { ofdImage.BrowseButtonText = value; }
        }

        [System.ComponentModel.DefaultValue(true)]
        public bool CheckFileExists
        {
            // Always reports true and ignores writes; the preview checks existence with
            // File.Exists itself before loading.
            get { return true; }
            set { }
        }

        public string FileFilter
        {
            get { return ofdImage.FileFilter; }
            set { ofdImage.FileFilter = value; }
        }

        public FileMode FileMode
        {
            get { return ofdImage.FileMode; }
            set { ofdImage.FileMode = value; }
        }

        public string HeaderLabelText
        {
            get { return ofdImage.HeaderLabelText; }
            set { ofdImage.HeaderLabelText = value; }
        }

        public int HeaderLabelWidth
        {
            get { return ofdImage.HeaderLabelWidth; }
            set { ofdImage.HeaderLabelWidth = value; }
        }

        public bool IsMandatory
        {
            get { return ofdImage.IsMandatory; }
            set { ofdImage.IsMandatory = value; }
        }

        public bool IsValid
        {
            get { return ofdImage.IsValid; }
            set { ofdImage.IsValid = value; }
        }

        public string MessageKey
        {
            get { return ofdImage.MessageKey; }
            set { ofdImage.MessageKey = value; }
        }

        public Color TextBoxBackColor
        {
            // Returns Color.Empty and discards writes instead of reading the picker's text box,
            // and TextBoxForeColor below does the same.
            get { return Color.Empty; }
            set { }
        }

        public bool TextBoxEnabled
        {
            get { return ofdImage.TextBoxEnabled; }
            set { ofdImage.TextBoxEnabled = value; }
        }

        public bool TextBoxFocus
        {
            // The picker focuses its text box on any assignment, so setting false focuses it too.
            set { ofdImage.TextBoxFocus = value; }
        }

        public Color TextBoxForeColor
        {
            get { return Color.Empty; }
            set { }
        }

        public int TextBoxHeight
        {
            get { return ofdImage.TextBoxHeight; }
            set { ofdImage.TextBoxHeight = value; }
        }

        public int TextBoxLocationX
        {
            get { return ofdImage.TextBoxLocationX; }
            set { ofdImage.TextBoxLocationX = value; }
        }

        public int TextBoxLocationY
        {
            get { return ofdImage.TextBoxLocationY; }
            set { ofdImage.TextBoxLocationY = value; }
        }

        public int TextBoxMaxLength
        {
            get { return ofdImage.TextBoxMaxLength; }
            set { ofdImage.TextBoxMaxLength = value; }
        }

        public bool TextBoxReadOnly
        {
            get { return ofdImage.TextBoxReadOnly; }
            set { ofdImage.TextBoxReadOnly = value; }
        }

        public int TextBoxWidth
        {
            get { return ofdImage.TextBoxWidth; }
            set { ofdImage.TextBoxWidth = value; }
        }

        public Point PictureBoxLocation
        {
            get { return this.pbxImage.Location; }
            set { this.pbxImage.Location = value; }
        }

        public Size PictureBoxSize
        {
            get { return this.pbxImage.Size; }
            set { this.pbxImage.Size = value; }
        }

        public Point FileDialogLocation
        {
            get { return this.ofdImage.Location; }
            // Moving the picker does not move the picture box; together with PictureBoxLocation
            // and PictureBoxSize, this setter rearranges the stacked layout by hand.
            set { this.ofdImage.Location = value; }
        }

        public PictureBoxSizeMode PictureBoxSizeMode
        {
            get { return this.pbxImage.SizeMode; }
            set { this.pbxImage.SizeMode = value; }
        }

        [System.ComponentModel.DefaultValue(null)]
        public string HeaderLabelTag
        {
            // Stored on the picker control's own Tag, not on its header label, and a tag that is
            // not a string reads back as null.
            get { return this.ofdImage.Tag as string; }
            set { this.ofdImage.Tag = value; }
        }

        #endregion

        #region IResourceLabel Members

        public void EnableControl(bool isEnabled)
        {
            // Passes includeGrid as true, though the picker ignores it and sets its text box and
            // browse button to isEnabled.
            this.EnableControl(isEnabled, true);
        }

        public void EnableControl(bool isEnabled, bool includeGrid)
        {
            ofdImage.EnableControl(isEnabled, includeGrid);
        }

        #endregion

        #region IStateController Members

        public void NotifyStateChange()
        {
            StateController.NotifyStateChange(this);
        }

        public void SetMessage(Control sender)
        {
            // The sender argument is not used; the message is set on the parent with this
            // composite as its source.
            StateController.SetMessage(this.Parent, this);
        }

        public void ResetMessage()
        {
            StateController.ResetMessage(this.Parent);
        }

        public void SetToolTip(Control ctl, string strToolTip)
        {
            StateController.SetToolTip(this.Parent, ctl, strToolTip);
        }

        #endregion

        #region IResourceLabel Members

        [System.ComponentModel.DefaultValue(false)]
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual bool IsLabelFromResource
        {
            // Always false and ignores writes, unlike the inner picker, whose default is true.
            get { return false; }
            set { }
        }
        #endregion

    }
}
