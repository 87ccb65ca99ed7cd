/*
 * Captures a bitmap of another form and sends it to a printer, the clipboard or an image file. The
 * static CaptureScreenshot entry point checks the target first. It then either copies or saves the
 * image directly, or opens this form as a modal dialog. When PreLoadData runs, it binds the two
 * combo lists, adds the capture types, restores the user's last choice and loads printers on a
 * thread-pool thread. OK and Preview validate the inputs, take a fresh capture and then dispatch.
 * Printing tiles the bitmap across pages using two offsets that are shared by the PrintPage and
 * EndPrint handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

using NORDABEX.UMS.SDK.Common.Utils;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;

using NORDABEX.UMS.Client.Settings.Controllers;

using NORDABEX.UMS.FWK.UI.Button;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.ErrorProvider;
using NORDABEX.UMS.FWK.UI.PrintPreviewDialog;
using NORDABEX.UMS.FWK.UI.GroupBox;


namespace NORDABEX.UMS.FWK.UI.NordabexForms
{
    public partial class NordabexPrintScreenForm : NordabexBaseForm
    {
        #region Inner Classes

        /// <summary>
        /// One row of the capture-type combo: the designer binds PrintOption as the display member
        /// and PrintOptionID as the value member, so the combo's selected value is a
        /// PrintScreenOptions.
        /// </summary>
        public class CaptureOption
        {
            #region Properties

            public string PrintOption { get; set; }

            public PrintScreenOptions PrintOptionID { get; set; }

            #endregion
        }

        /// <summary>
        /// One row of the printer combo; PrinterName is both display and value member, so the
        /// selected value is passed straight on as the printer name.
        /// </summary>
        public class PrinterInfo
        {
            #region Properties

            public string PrinterName { get; set; }

            public bool IsDefault { get; set; }

            public string PortName { get; set; }

            public string PortDesc { get; set; }

            #endregion
        }

        #endregion

        #region Instance Variables

        /// <summary>
        /// Backing field for the document property; the same instance serves Page Setup, Preview
        /// and Print, so page settings chosen in Page Setup carry over to later printing.
        /// </summary>
        private PrintDocument _document;

        /// <summary>
        /// Most recent capture; CaptureImage disposes the previous bitmap before replacing it, and
        /// Dispose releases the last one.
        /// </summary>
        private Bitmap img = null;

        private Form target = null;

        /// <summary>
        /// Offsets into the image, in the image's units, of what has already been printed;
        /// document_PrintPage advances them, and each print run must start with both at 0.
        /// </summary>
        private float fltPrintedHeight = 0;
        private float fltPrintedWidth = 0;

        /// <summary>
        /// Set by document_EndPrint when a run other than PrintToPreview finishes, meaning the user
        /// printed from inside the preview window.
        /// </summary>
        private bool blnPreviewPrinted = false;

        private BindingList<CaptureOption> Options = null;

        private BindingList<PrinterInfo> Printers = null;

        /// <summary>
        /// Kept so SetupPrinters can remove the printer option from Options when no printers are
        /// found.
        /// </summary>
        private CaptureOption PrintersCaptureOption = null;

        #endregion

        #region Constructors
                
        /// <summary>
        /// The lists start empty here; PreLoadData and SetupPrinters fill them after binding.
        /// </summary>
        public NordabexPrintScreenForm(Form frm)
        {
            InitializeComponent();

            target = frm;

            Options = new BindingList<CaptureOption>();

            Printers = new BindingList<PrinterInfo>();
        }

        #endregion

        #region Static Methods

        public static bool CaptureScreenshot(Form target)
        {
            return CaptureScreenshot(target, PrintScreenOptions.None);
        }

        /// <summary>
        /// Checks run in order: null, no handle, disposed. CopyToClipBoard and SaveToFile act at
        /// once without showing this form; every other value, including None and PrintToPrinter,
        /// opens the dialog. Returns true once the image is placed or saved, or the dialog closes
        /// with OK.
        /// </summary>
        public static bool CaptureScreenshot(Form target, PrintScreenOptions printScreenOptions)
        {
            if (target == null)
            {
                throw new ArgumentNullException("target");
            }

            if (!target.IsHandleCreated)
            {
                throw new ArgumentException("Target not created.", "target"); //should never arise during runtime when IsHandleCreated is always true
            }

            if (target.IsDisposed)
            {
                throw new ObjectDisposedException("target");
            }

            switch (printScreenOptions)
            {
                case PrintScreenOptions.CopyToClipBoard:
                    Clipboard.SetImage(target.CaptureBitBlt());
                    return true;
                case PrintScreenOptions.SaveToFile:
                    SaveFileDialog sfd = new SaveFileDialog();

                    sfd.Title = ResourceHolder.GetString("NordabexPrintScreenForm");

                    sfd.DefaultExt = ".bmp";
                    sfd.Filter = "Bitmap files|*.bmp|PNG files|*.png|JPEG files|*.jpg|TIFF|*.TIFF";

                    if (sfd.ShowDialog(target) == DialogResult.OK)
                    {
                        // The chosen extension picks the format, for example "photo.TIFF" gives
                        // ".TIFF", which is lowercased to ".tiff" and maps to Tiff.
                        ImageFormat format = NordabexPrintScreenForm.GetImageFormat(Path.GetExtension(sfd.FileName));

                        target.CaptureBitBlt().Save(sfd.FileName, format);

                        return true;
                    }
                    else
                    {
                        return false;
                    }
                default:
                    return NordabexPrintScreenForm.ShowCaptureScreenshot(target);
            }
        }

        /// <summary>
        /// The using block disposes the dialog after it closes, and with it the captured bitmap and
        /// print document.
        /// </summary>
        private static bool ShowCaptureScreenshot(Form target)
        {
            using (NordabexPrintScreenForm frm = new NordabexPrintScreenForm(target))
            {
                if (frm.ShowDialog(target) == DialogResult.OK)
                {
                    return true;
                }
            }

            return false;
        }

        #endregion

        #region Instance Properties

        /// <summary>
        /// Created on first use; DocumentName is taken from the target's caption at that moment.
        /// </summary>
        private PrintDocument document
        {
            get
            {
                //Lazy loading 
                if (_document == null)
                {
                    _document = new PrintDocument();
                    _document.DocumentName = this.target.Text;
                }

                return _document;
            }
        }

        /// <summary>
        /// Returns None while nothing is selected; otherwise it casts the bound PrintOptionID
        /// value.
        /// </summary>
        private PrintScreenOptions SelectedOption
        {
            get
            {
                if (lcgPrintType.ComboBoxSelectedValue == null)
                {
                    return PrintScreenOptions.None;
                }

                return (PrintScreenOptions)this.lcgPrintType.ComboBoxSelectedValue;
            }
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Overridden to do nothing and return false.
        /// </summary>
        public override bool PrintScreen()
        {
            return false;
        }

        /// <summary>
        /// Runs on every close, Cancel included, storing the choice per user as an int; 0 stands
        /// for no selection, which SetupPrintType treats as nothing stored.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            int intDefaultOption = 0;

            if (lcgPrintType.ComboBoxSelectedValue != null)
            {
                intDefaultOption = Convert.ToInt32(lcgPrintType.ComboBoxSelectedValue);
            }

            ClientSettingsManager.Instance.SetLastPrintScreenOption(AccessManager.UserIDNo, intDefaultOption);

            base.OnFormClosing(e);
        }

        /// <summary>
        /// Prints one page-sized tile of img, working down a column and then moving right. Example:
        /// image 700 wide by 1000 high, margins 600 by 650. Page 1 copies 600x650 from (0,0). Page
        /// 2 copies 600x350 from (0,650), which completes the column, so width becomes 600 and
        /// height resets. Page 3 copies 100x650 from (600,0). Page 4 copies 100x350; width reaches
        /// 700 and HasMorePages is false.
        /// </summary>
        private void document_PrintPage(object sender, PrintPageEventArgs e)
        {
            //Adjust the size of the image to the page

            float adjImageHeight;
            float adjImageWidth;

            GraphicsUnit graphsUnit = e.Graphics.PageUnit;

            // GetBounds reports the bitmap's bounds and sets graphsUnit to the image's own unit,
            // which DrawImage later uses for the source rectangle.
            RectangleF entireImage = img.GetBounds(ref graphsUnit);
            RectangleF adjustedimageBounds = e.MarginBounds;

            // Tile height is the smaller of the margin height and the part of the image still
            // unprinted in this column.
            if (adjustedimageBounds.Height >= entireImage.Height - fltPrintedHeight)
            {
                adjImageHeight = entireImage.Height - fltPrintedHeight;
            }
            else
            {
                adjImageHeight = adjustedimageBounds.Height;
            }

            // Tile width is chosen the same way, against what remains to the right.
            if (adjustedimageBounds.Width >= entireImage.Width - fltPrintedWidth)
            {
                adjImageWidth = entireImage.Width - fltPrintedWidth;
            }
            else
            {
                adjImageWidth = adjustedimageBounds.Width;
            }

            // Destination is the page's margin area; the source rectangle starts at the current
            // offsets.
            RectangleF imageSectionToprintOut = new RectangleF(adjustedimageBounds.X, adjustedimageBounds.Y, adjImageWidth, adjImageHeight);
            RectangleF portionToBeCopied = new RectangleF(fltPrintedWidth, fltPrintedHeight, adjImageWidth, adjImageHeight);

            e.Graphics.DrawImage(img, imageSectionToprintOut, portionToBeCopied, graphsUnit);

            fltPrintedHeight += adjImageHeight;

            // A column is complete only when the height reaches exactly the image height; only
            // then does the horizontal offset move.
            if (fltPrintedHeight == entireImage.Height)
            {
                fltPrintedWidth += adjImageWidth;
            }

            // When more columns remain, the height restarts at the top for the next column; after
            // the last column it stays at the full height, which ends the run.
            if (fltPrintedWidth < entireImage.Width && fltPrintedHeight == entireImage.Height)
            {
                fltPrintedHeight = 0;
            }

            e.HasMorePages = (fltPrintedHeight < entireImage.Height && fltPrintedWidth < entireImage.Width);
        }

        /// <summary>
        /// Resets the offsets so the next run, such as printing from the preview after it has
        /// rendered, starts again at the top-left.
        /// </summary>
        private void document_EndPrint(object sender, PrintEventArgs e)
        {
            this.fltPrintedHeight = fltPrintedWidth = 0;

            if (e.PrintAction != PrintAction.PrintToPreview)
            {
                blnPreviewPrinted = true;
            }
        }

        #endregion

        #region Control Events

        /// <summary>
        /// Attached in PreLoadData only after the initial selection is made.
        /// </summary>
        private void lcgPrintType_ComboBoxSelectedIndexChanged()
        {
            this.ConfigureOptionsForType();
        }

        /// <summary>
        /// Edits the page settings of the shared document, creating it if it does not exist yet.
        /// </summary>
        private void btnPrinterSettings_Click(object sender, EventArgs e)
        {
            using (PageSetupDialog pd = new PageSetupDialog())
            {
                pd.Document = document;

                pd.ShowDialog(this);
            }
        }

        /// <summary>
        /// Validates and captures a fresh image, then shows the preview. Handlers stay attached
        /// only while the preview is open, so repeated previews do not stack them. If the user
        /// printed from the preview, the form closes with OK.
        /// </summary>
        private void btnPreview_Click(object sender, EventArgs e)
        {
            if (!this.IsValidData())
            {
                return;
            }

            this.CaptureImage();

            // A previous run may have left the offsets part-way, and the tiling depends on both
            // starting at 0.
            this.fltPrintedHeight = this.fltPrintedWidth = 0;

            blnPreviewPrinted = false;

            document.PrinterSettings.PrinterName = Convert.ToString(this.lcgPrinters.ComboBoxSelectedValue);

            this.document.PrintPage += new PrintPageEventHandler(document_PrintPage);
            this.document.EndPrint += new PrintEventHandler(document_EndPrint);

            try
            {
                using (NordabexPrintPreviewDialog printPreviewDialog = new NordabexPrintPreviewDialog())
                {
                    printPreviewDialog.Document = document;
                    printPreviewDialog.StartPosition = FormStartPosition.CenterParent;
                    printPreviewDialog.WindowState = FormWindowState.Maximized;

                    printPreviewDialog.ShowDialog(this);
                }
            }
            finally
            {
                // Removal works with a new delegate because delegates compare equal by target and
                // method.
                this.document.PrintPage -= new PrintPageEventHandler(document_PrintPage);
                this.document.EndPrint -= new PrintEventHandler(document_EndPrint);
            }

            // Set by document_EndPrint only for a real print, so closing the preview without
            // printing leaves this dialog open.
            if (blnPreviewPrinted)
            {
                this.DialogResult = DialogResult.OK;

                this.Close();
            }
        }

        /// <summary>
        /// btnOK carries DialogResult.OK from the designer, so setting None on invalid input stops
        /// the button from closing the dialog. Valid input is captured and dispatched; None needs
        /// no case because btnOK is disabled then.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            //If invalid...
            if (!this.IsValidData())
            {
                //OK button does not close the form

                this.DialogResult = DialogResult.None;

                return;
            }

            this.CaptureImage();

            switch (this.SelectedOption)
            {
                case PrintScreenOptions.CopyToClipBoard:
                    this.CopyToClipBoard();
                    break;
                case PrintScreenOptions.PrintToPrinter:
                    this.PrintToPrinter();
                    break;
                case PrintScreenOptions.SaveToFile:
                    this.SaveToFile();
                    break;
            }

            this.Close();
        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// Shows only the controls for the selected destination and makes them mandatory, so
        /// IsValidData checks only what is visible; OK stays disabled until a type is chosen.
        /// </summary>
        private void ConfigureOptionsForType()
        {
            PrintScreenOptions printScreenOption = this.SelectedOption;

            this.lcgPrinters.Visible = (printScreenOption == PrintScreenOptions.PrintToPrinter);
            this.lcgPrinters.IsMandatory = (printScreenOption == PrintScreenOptions.PrintToPrinter);

            this.btnPageSetup.Visible = (printScreenOption == PrintScreenOptions.PrintToPrinter);

            this.btnPreview.Visible = (printScreenOption == PrintScreenOptions.PrintToPrinter);

            this.ofdImagePath.Visible = (printScreenOption == PrintScreenOptions.SaveToFile);
            this.ofdImagePath.IsMandatory = (printScreenOption == PrintScreenOptions.SaveToFile);

            this.btnOK.Enabled = (printScreenOption != PrintScreenOptions.None);
        }

        /// <summary>
        /// Data sources are bound before SetupPrintType so the restored value can be selected.
        /// ConfigureOptionsForType is called directly because the change handler is attached
        /// afterwards. Printers are enumerated on a pool thread so the dialog opens without waiting
        /// for them.
        /// </summary>
        public override bool PreLoadData()
        {
            this.lcgPrinters.ComboBoxDataSource = this.Printers;
            this.lcgPrintType.ComboBoxDataSource = this.Options;

            SetupPrintType();
            ConfigureOptionsForType();

            lcgPrintType.ComboBoxSelectedIndexChanged += new ComboBoxSelectedIndexChangedHandler(lcgPrintType_ComboBoxSelectedIndexChanged);

            ThreadPool.QueueUserWorkItem(o => SetupPrinters());
            
            return base.PreLoadData();
        }

        /// <summary>
        /// Printer comes first in the list; a stored value of 0 leaves the combo unselected.
        /// </summary>
        private void SetupPrintType()
        {
            CaptureOption coPrintToPrinter = new CaptureOption() { PrintOptionID = PrintScreenOptions.PrintToPrinter, PrintOption = ResourceHolder.GetString("itmPrintScreenOptionsPrinter") };

            //Assign to a Global var so that if Printers are not loaded the option can be removed
            PrintersCaptureOption = coPrintToPrinter;

            Options.AddRange(new CaptureOption[]
            {
                coPrintToPrinter,
                new CaptureOption() { PrintOptionID = PrintScreenOptions.CopyToClipBoard, PrintOption = ResourceHolder.GetString("itmPrintScreenOptionsClipboard")},
                new CaptureOption() { PrintOptionID = PrintScreenOptions.SaveToFile, PrintOption=  ResourceHolder.GetString("itmPrintScreenOptionsFile")}
            });

            int defaultValue = ClientSettingsManager.Instance.GetLastPrintScreenOption(AccessManager.UserIDNo);

            if (defaultValue != 0)
            {
                lcgPrintType.ComboBoxSelectedValue = (PrintScreenOptions)defaultValue;
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread. Each printer is added to the bound list through
        /// InvokeExpression, and the loop returns early once the form is closed or disposed. After
        /// the loop the default printer is selected. If no printers are found, the printer option
        /// is removed and the controls are reconfigured.
        /// </summary>
        private void SetupPrinters()
        {
            PrinterInfo DefaultPrinter = null;

            foreach (Win32_Printer printerInfo in SharedUtilities.GetPrintersInfo())
            {
                PrinterInfo Info = new PrinterInfo() 
                { 
                    PrinterName = printerInfo.Name, 
                    IsDefault = printerInfo.IsDefault,
                    PortName = printerInfo.PortName,
                    PortDesc = printerInfo.PortDesc
                };

                if (Info.IsDefault)
                {
                    DefaultPrinter = Info;
                }

                if (this.IsFormClosed || this.IsDisposed)
                {
                    return;
                }

                // Info is declared inside the loop, so each lambda captures its own printer.
                this.InvokeExpression(() => Printers.Add(Info));
            }

            if (Printers.Any()) //If Printers are found....select default
            {
                if (DefaultPrinter != null)
                {
                    if (this.IsFormClosed || this.IsDisposed)
                    {
                        return;
                    }

                    //While thread is on processing a 'Cancel' could happen ..so 
                    //InvokeExpression is safer
                    this.InvokeExpression(() => this.lcgPrinters.ComboBoxSelectedItem = DefaultPrinter);
                }
            }
            else if (this.PrintersCaptureOption != null) // no printers found? hide print options ..
            {
                if (this.IsFormClosed || this.IsDisposed)
                {
                    return;
                }

                this.InvokeExpression(
                    () =>
                    {
                        Options.Remove(PrintersCaptureOption);

                        ConfigureOptionsForType();
                    }
                );
            }
        }

        /// <summary>
        /// Clears old errors, validates the capture type and then only the destination that type
        /// needs. The first invalid control receives focus, and a single message box is shown for
        /// all failures. Returns false if any check failed.
        /// </summary>
        private bool IsValidData()
        {
            bool valid = true;

            eprPrintScreen.SetError(this.lcgPrintType, string.Empty);
            eprPrintScreen.SetError(this.lcgPrinters, string.Empty);
            eprPrintScreen.SetError(this.ofdImagePath, string.Empty);

            Control ctrlToFocus = null;

            //Step 1 -- Validate Print Type...
            this.lcgPrintType.NordabexCombo.ValidateData();

            if (!this.lcgPrintType.NordabexCombo.IsValid)
            {
                eprPrintScreen.SetError(this.lcgPrintType, lcgPrintType.NordabexCombo.MessageKey);

                ctrlToFocus = this.lcgPrintType.NordabexCombo;
            }

            //Step 2 -- Based in print type Validate Destination 
            switch (SelectedOption)
            {
                case PrintScreenOptions.PrintToPrinter:
                    this.lcgPrinters.NordabexCombo.ValidateData();

                    if (!this.lcgPrinters.NordabexCombo.IsValid)
                    {
                        eprPrintScreen.SetError(this.lcgPrinters, this.lcgPrinters.NordabexCombo.MessageKey);

                        if (ctrlToFocus == null)
                        {
                            ctrlToFocus = this.lcgPrinters.NordabexCombo;
                        }
                    }

                    break;

                case PrintScreenOptions.SaveToFile:
                    this.ofdImagePath.ValidateData();

                    if (!this.ofdImagePath.IsValid)
                    {
                        eprPrintScreen.SetError(this.ofdImagePath.NordabexFileNameTextBox, this.ofdImagePath.MessageKey);

                        if (ctrlToFocus == null)
                        {
                            ctrlToFocus = this.ofdImagePath.NordabexFileNameTextBox;
                        }
                    }

                    break;
            }

            if (ctrlToFocus != null)
            {
                valid = false;

                MessageBox.Show(this, ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.MSG_VALIDATION_FAIL), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);

                ctrlToFocus.Focus();
            }

            return valid;
        }

        /// <summary>
        /// When the target is gone, this closes the dialog and returns without taking a new
        /// capture.
        /// </summary>
        private void CaptureImage()
        {
            if (target == null || target.IsDisposed)
            {
                Close();
                return;                
            }

            if (this.img != null)
            {
                img.Dispose();
                img = null;
            }

            this.img = target.CaptureBitBlt();
        }

        private void CopyToClipBoard()
        {
            // Passing true for copy keeps the image on the clipboard after the application exits.
            Clipboard.SetDataObject(new DataObject(DataFormats.Bitmap, img), true);
        }

        /// <summary>
        /// Offsets are reset here because document_EndPrint is not attached on this path; the
        /// PrintPage handler is removed in finally even when Print throws.
        /// </summary>
        private void PrintToPrinter()
        {
            this.fltPrintedHeight = this.fltPrintedWidth = 0;

            document.PrinterSettings.PrinterName = Convert.ToString(this.lcgPrinters.ComboBoxSelectedValue);

            this.document.PrintPage += new PrintPageEventHandler(document_PrintPage);

            try
            {
                this.document.Print();
            }
            finally
            {
                this.document.PrintPage -= new PrintPageEventHandler(document_PrintPage);
            }
        }

        /// <summary>
        /// Picks the format from the file extension, then the encoder whose FormatID matches it,
        /// and saves with no encoder parameters.
        /// </summary>
        private void SaveToFile()
        {
            FileInfo fi = new FileInfo(this.ofdImagePath.FileName);

            ImageFormat format = GetImageFormat(fi.Extension);

            ImageCodecInfo codecInfo = GetImageCodecInfo(format);

            img.Save(fi.FullName, codecInfo, null);
        }

        /// <summary>
        /// Matching ignores case; any unrecognised or empty extension falls back to Bmp.
        /// </summary>
        private static ImageFormat GetImageFormat(string extension)
        {
            switch (extension.ToLower())
            {
                case ".bmp":
                case ".dib":
                    return ImageFormat.Bmp;
                case ".gif":
                    return ImageFormat.Gif;
                case ".jpg":
                case ".jpe":
                case ".jpeg":
                case ".jfif":
                    return ImageFormat.Jpeg;
                case ".png":
                    return ImageFormat.Png;
                case ".tif":
                case ".tiff":
                    return ImageFormat.Tiff;
                default:
                    return ImageFormat.Bmp;
            }
        }

        /// <summary>
        /// Returns null for a null format, or when no installed encoder matches the format's Guid.
        /// </summary>
        private static ImageCodecInfo GetImageCodecInfo(ImageFormat format)
        {
            if (format == null)
            {
                return null;
            }

            return ImageCodecInfo.GetImageEncoders().FirstOrDefault(o => o.FormatID == format.Guid);
        }
        
        /// <summary>
        /// img and the print document are released only on the disposing path, together with
        /// components.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                //Dispose managed resources
                components.Dispose();
                                
                if(img != null)
                {
                    img.Dispose();
                }
                
                if (_document != null)
                {
                    _document.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        #endregion
    }
}
