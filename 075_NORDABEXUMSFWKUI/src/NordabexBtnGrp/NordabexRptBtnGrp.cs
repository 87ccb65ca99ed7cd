/*
 * Provides a strip of five report buttons (Preview, Print, Export, Email, Close) that forward
 * clicks to the hosting form. Each button's Click runs a private handler, then a protected virtual
 * On...Clicked method that raises a parameterless event and routes any exception to DisplayError.
 * Preview also handles a FacadeException with error code -1: LocateReportFormat opens a
 * format-search form created by reflection and swaps ReportID and ReportListID with the parent
 * form. If that succeeds, the preview is raised once more. The properties at the end expose each
 * button's text, visibility and focus.
 */
namespace NORDABEX.UMS.FWK.UI.NordabexBtnGrp
{
    using System;
    using System.Security.Cryptography;
    using CrystalDecisions.CrystalReports;
    using System.Windows.Forms;
    using System.Drawing;
    using System.Data;
    using ExceptionManager;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.Shared;
    using CrystalDecisions.Windows.Forms;
    using System.ComponentModel;
    using System.Drawing.Design;
    using System.Drawing.Printing;
    using System.Runtime;
    using NORDABEX.UMS.FWK.UI.Panel;
    using NORDABEX.UMS.FWK.UI.Button;

    public class NordabexRptBtnGrp : NordabexUserControl
    {     
        
        private System.ComponentModel.IContainer components;
        private NORDABEX.UMS.FWK.UI.Panel.NordabexFlowLayoutPanel _panel;
        /// <summary>
        /// These four buttons are public fields. The Close button is private and is reached only
        /// through CloseBtnText, CloseBtnVisible, CloseBtnFocused and NordabexCloseButton.
        /// </summary>
        public NordabexButtonBase NordabexPreviewBtn;
        public NordabexButtonBase NordabexPrintBtn;
        public NordabexButtonBase NordabexExportBtn;
        public NordabexButtonBase NordabexEmailBtn;
        private NordabexButtonBase NordabexCloseBtn1;




        #region Overridden Methods

        /// <summary>
        /// The default body does nothing, and nothing in this class calls it. It exists to be
        /// overridden.
        /// </summary>
        public virtual void ReportPreview()
        {
        }

        #endregion

        public NordabexRptBtnGrp()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The panel flows right to left, so the first control added sits at the right edge. Adding
        /// Close, Email, Export, Print, Preview in that order shows Preview at the left and Close
        /// at the right. The width is five buttons of 59 plus four 5-pixel right margins (Close has
        /// none): 295 + 20 = 315, which matches the panel and control width.
        /// </summary>
        private void InitializeComponent()
        {
            this._panel = new NORDABEX.UMS.FWK.UI.Panel.NordabexFlowLayoutPanel();
            this.NordabexPreviewBtn = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.NordabexPrintBtn = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.NordabexExportBtn = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.NordabexEmailBtn = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.NordabexCloseBtn1 = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.SuspendLayout();

            this._panel.SuspendLayout();

            this.NordabexPreviewBtn.Margin = new Padding(0, 0, 5, 0);
            this.NordabexPreviewBtn.Name = "NordabexPreviewBtn";
            this.NordabexPreviewBtn.ParentElement = null;
            this.NordabexPreviewBtn.Size = new System.Drawing.Size(59, 23);
            this.NordabexPreviewBtn.TabIndex = 0;
            this.NordabexPreviewBtn.Tag = "btnPreview";
            this.NordabexPreviewBtn.Text = "Preview";
            this.NordabexPreviewBtn.Click += new EventHandler(this.NordabexPreviewBtn_Click);

            this.NordabexPrintBtn.Margin = new Padding(0, 0, 5, 0);
            this.NordabexPrintBtn.Name = "NordabexPrintBtn";
            this.NordabexPrintBtn.ParentElement = null;
            this.NordabexPrintBtn.Size = new System.Drawing.Size(59, 23);
            this.NordabexPrintBtn.TabIndex = 1;
            this.NordabexPrintBtn.Tag = "btnPrint";
            this.NordabexPrintBtn.Text = "Print";
            this.NordabexPrintBtn.Click += new System.EventHandler(this.NordabexPrintBtn_Click);

            this.NordabexExportBtn.Margin = new Padding(0, 0, 5, 0);
            this.NordabexExportBtn.Name = "NordabexExportBtn";
            this.NordabexExportBtn.ParentElement = null;
            this.NordabexExportBtn.Size = new System.Drawing.Size(59, 23);
            this.NordabexExportBtn.TabIndex = 2;
            this.NordabexExportBtn.Tag = "btnExport";
            this.NordabexExportBtn.Text = "Export";
            this.NordabexExportBtn.Click += new System.EventHandler(this.NordabexExportBtn_Click);

            this.NordabexCloseBtn1.Margin = new Padding(0, 0, 0, 0);
            this.NordabexCloseBtn1.Name = "NordabexCloseBtn1";
            this.NordabexCloseBtn1.ParentElement = null;
            this.NordabexCloseBtn1.Size = new System.Drawing.Size(59, 23);
            this.NordabexCloseBtn1.TabIndex = 4;
            this.NordabexCloseBtn1.Tag = "btnClose";
            this.NordabexCloseBtn1.Text = "Close";
            this.NordabexCloseBtn1.Click += new System.EventHandler(this.NordabexCloseBtn1_Click);

            this.NordabexEmailBtn.Margin = new Padding(0, 0, 5, 0);
            this.NordabexEmailBtn.Name = "NordabexEmailBtn";
            this.NordabexEmailBtn.ParentElement = null;
            this.NordabexEmailBtn.Size = new System.Drawing.Size(59, 23);
            this.NordabexEmailBtn.TabIndex = 3;
            this.NordabexEmailBtn.Tag = "btnEmail";
            this.NordabexEmailBtn.Text = "Email";
            this.NordabexEmailBtn.Click += new EventHandler(this.NordabexEmailBtn_Click);

            this._panel.Controls.Add(this.NordabexCloseBtn1);
            this._panel.Controls.Add(this.NordabexEmailBtn);
            this._panel.Controls.Add(this.NordabexExportBtn);
            this._panel.Controls.Add(this.NordabexPrintBtn);
            this._panel.Controls.Add(this.NordabexPreviewBtn);
            this._panel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this._panel.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this._panel.Size = new System.Drawing.Size(315, 23);

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this._panel);
            this.Name = "NordabexRptBtnGrp";
            this.Size = new System.Drawing.Size(315, 23);
            this._panel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Subscribers receive no sender and no event arguments, only the notification.
        /// </summary>
        public delegate void ButtonClickHandler();

        /// <summary>
        /// The Category attribute applies only to PreviewClicked. The other four events carry no
        /// designer category.
        /// </summary>
        [Category("Action")]
        public event ButtonClickHandler PreviewClicked;
        public event ButtonClickHandler PrintClicked;
        public event ButtonClickHandler ExportClicked;
        public event ButtonClickHandler CloseClicked;
        public event ButtonClickHandler EmailClicked;

        /// <summary>
        /// Runs the preview handlers and sorts their failures. A FacadeException with code -1 leads
        /// to the format search, any other FacadeException is shown, and other exceptions fall to
        /// the general catch.
        /// </summary>
        protected virtual void OnPreviewClicked()
        {

            try
            {
                // With no subscriber the event field is null, and the click does nothing.
                if (PreviewClicked != null)
                {
                    PreviewClicked();
                }
            }
            catch (FacadeException fex)
            {
                // Error code -1 marks a preview that failed for lack of a report layout. Only that
                // case gets the layout prompt and one retry. Any other FacadeException is
                // shown as an error.
                if (fex.ErrorCode == -1)
                {
                    // The retry happens only when LocateReportFormat returns true. It returns
                    // false if the user's choice comes back as -1 or if any step throws.
                    if (LocateReportFormat())
                    {
                        // This retry sits outside the try block, so if the second preview throws,
                        // the exception reaches NordabexPreviewBtn_Click and is shown there.
                        if (PreviewClicked != null)
                        {
                            PreviewClicked();
                        }
                    }
                }
                else
                {
                    DisplayError(fex);
                }
            }
            catch (System.Exception fex)
            {
                DisplayError(fex);
            }



        }
        /// <summary>
        /// Returns true unless the chosen ReportListID is -1 or an exception occurs. Any exception
        /// is also shown through DisplayError.
        /// </summary>
        private bool LocateReportFormat()
        {
            bool blnOK = true;
            try
            {
                // Type.GetType returns null when the assembly-qualified name cannot be resolved.
                // CreateInstance then throws, and the catch below turns that into false.
                Type GenericClassType = Type.GetType("NORDABEX.UMS.Client.Forms.Reports.ReportFormatSearch, NORDABEX.UMS.Client.Presentation");
                object objTemp = Activator.CreateInstance(GenericClassType);
                if (objTemp != null)
                {
                    // If the created object is not a Form, nothing is shown and the method still
                    // returns true, so the caller retries the preview.
                    if (objTemp is Form)
                    {
                        Form frmTemp = (Form)objTemp;
                        Type frmRptSrch = this.ParentForm.GetType();
                        // The parent form must expose a ReportID property whose value's text
                        // parses as an int. If the property is missing or the text does not parse,
                        // an exception is thrown and caught below.
                        object oRptID = frmRptSrch.GetProperty("ReportID").GetValue(this.ParentForm, null);
                        GenericClassType.GetProperty("ReportID").SetValue(frmTemp, int.Parse(oRptID.ToString()), null);
                        // Blocks until the search dialog closes, with the parent form as its
                        // owner.
                        frmTemp.ShowDialog(this.ParentForm);
                        object ReportListID = GenericClassType.GetProperty("ReportListID").GetValue(frmTemp, null);
                        // -1 means no format was chosen. For example, a ReportListID of -1 sets
                        // blnOK to false, yet -1 is still written back to the parent on the next
                        // step.
                        if (int.Parse(ReportListID.ToString()) == -1)
                        {
                            blnOK = false;
                        }
                        // The chosen ID is copied to the parent form's ReportListID whether or not
                        // it is -1.
                        frmRptSrch.GetProperty("ReportListID").SetValue(this.ParentForm, int.Parse(ReportListID.ToString()), null);
                        frmTemp.Dispose();
                    }
                }
            }
            catch (System.Exception e)
            {
                blnOK = false;
                DisplayError(e);
            }
            return blnOK;
        }

        /// <summary>
        /// Unlike preview, every exception here goes straight to DisplayError. If one subscriber
        /// throws, later subscribers to the same event are not invoked.
        /// </summary>
        protected virtual void OnPrintClicked()
        {

            try
            {
                if (PrintClicked != null)
                {
                    PrintClicked();
                }
            }
            catch (System.Exception ex)
            {
                DisplayError(ex);
            }
        }
        protected virtual void OnExportClicked()
        {

            try
            {
                if (ExportClicked != null)
                {
                    ExportClicked();
                }
            }
            catch (System.Exception ex)
            {
                DisplayError(ex);
            }
        }

        protected virtual void OnEmailClicked()
        {
            try
            {
                if (EmailClicked != null)
                {
                    EmailClicked();
                }
            }
            catch (System.Exception ex)
            {
                DisplayError(ex);
            }
            
        }

        protected virtual void OnCloseClicked()
        {

            try
            {
                if (CloseClicked != null)
                {
                    CloseClicked();
                }
            }
            catch (System.Exception ex)
            {
                DisplayError(ex);
            }
        }
        

        private void NordabexPrintBtn_Click(object sender, System.EventArgs e)
        {
            this.OnPrintClicked();
        }

        private void NordabexExportBtn_Click(object sender, System.EventArgs e)
        {
            OnExportClicked();
        }

        private void NordabexEmailBtn_Click(object sender, System.EventArgs e)
        {
            OnEmailClicked();
        }
        private void NordabexCloseBtn1_Click(object sender, System.EventArgs e)
        {
            OnCloseClicked();
        }

        /// <summary>
        /// This outer catch receives anything that escapes OnPreviewClicked, including a throw from
        /// its DisplayError calls.
        /// </summary>
        private void NordabexPreviewBtn_Click(object sender, System.EventArgs e)
        {
            try
            {
                OnPreviewClicked();
            }
            catch (System.Exception ex)
            {
                DisplayError(ex);
            }
        }

        /// <summary>
        /// Every exception is published first. The user then sees the text of server message 90076
        /// when the exception's message matches it exactly, and the general error text otherwise.
        /// </summary>
        private void DisplayError(System.Exception ex)
        {
            NORDABEX.UMS.ExceptionManager.Publisher.Publish(ex);
            string message = ResourceHolder.GetServerMessage("90076");
            if (!ex.Message.Equals(message))
            {
                message = ResourceHolder.GetMessage("ERR_GENERAL");
            }
            // The caption comes from FindForm().Text, so the control has to be sitting on a form
            // when an error is shown.
            MessageBox.Show(this, message, this.FindForm().Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public string PreviewBtnText
        {
            get { return this.NordabexPreviewBtn.Text; }
            set { this.NordabexPreviewBtn.Text = value; }
        }

        public string PrintBtnText
        {
            get { return this.NordabexPrintBtn.Text; }
            set { this.NordabexPrintBtn.Text = value; }
        }

        public string ExportBtnText
        {
            get { return this.NordabexExportBtn.Text; }
            set { this.NordabexExportBtn.Text = value; }
        }

        public string EmailBtnText
        {
            get { return this.NordabexEmailBtn.Text; }
            set { this.NordabexEmailBtn.Text = value; }
        }

        public string CloseBtnText
        {
            get { return this.NordabexCloseBtn1.Text; }
            set { this.NordabexCloseBtn1.Text = value; }
        }

        /// <summary>
        /// Returned as IButtonControl, the type that Form.AcceptButton and Form.CancelButton
        /// accept.
        /// </summary>
        protected internal IButtonControl NordabexCloseButton
        {
            get { return this.NordabexCloseBtn1; }
        }
        public bool PreviewBtnVisible
        {
            get { return this.NordabexPreviewBtn.Visible; }
            set { this.NordabexPreviewBtn.Visible = value; }
        }

        protected internal IButtonControl NordabexPreviewButton
        {
            get { return this.NordabexPreviewBtn; }
        }

        public bool PrintBtnVisible
        {
            get { return this.NordabexPrintBtn.Visible; }
            set { this.NordabexPrintBtn.Visible = value; }
        }

        public bool ExportBtnVisible
        {
            get { return this.NordabexExportBtn.Visible; }
            set { this.NordabexExportBtn.Visible = value; }
        }

        public bool EmailBtnVisible
        {
            get { return this.NordabexEmailBtn.Visible; }
            set { this.NordabexEmailBtn.Visible = value; }
        }

        public bool CloseBtnVisible
        {
            get { return this.NordabexCloseBtn1.Visible; }
            set { this.NordabexCloseBtn1.Visible = value; }
        }

        /// <summary>
        /// Focused is true only while this button itself holds input focus.
        /// </summary>
        public bool PrintBtnFocused
        {
            get { return this.NordabexPrintBtn.Focused; }
        }

        public bool ExportBtnFocused
        {
            get { return this.NordabexExportBtn.Focused; }
        }

        public bool EmailBtnFocused
        {
            get { return this.NordabexEmailBtn.Focused; }
        }

        public bool CloseBtnFocused
        {
            get { return this.NordabexCloseBtn1.Focused; }
        }

        /// <summary>
        /// Passes the style flag directly to SetStyle on this control.
        /// </summary>
        protected override void SetRuntimeStyles(ControlStyles style, bool value)
        {
            this.SetStyle(style, value);
        }
    }
}
