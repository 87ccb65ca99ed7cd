namespace NORDABEX.UMS.FWK.UI.NordabexForms
{
    partial class NordabexPrintScreenForm
    {
        private System.ComponentModel.IContainer components;

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpPrintOptions = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.btnPreview = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.btnPageSetup = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.lcgPrinters = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.lcgPrintType = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.ofdImagePath = new NordabexOpenFileDialog();
            this.btnClose = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.btnOK = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.eprPrintScreen = new NORDABEX.UMS.FWK.UI.ErrorProvider.NordabexErrorProvider(this.components);
            this.grpPrintOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.eprPrintScreen)).BeginInit();
            this.SuspendLayout();
            // 
            // grpPrintOptions
            // 
            this.grpPrintOptions.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpPrintOptions.Controls.Add(this.btnPreview);
            this.grpPrintOptions.Controls.Add(this.btnPageSetup);
            this.grpPrintOptions.Controls.Add(this.lcgPrintType);
            this.grpPrintOptions.Controls.Add(this.ofdImagePath);
            this.grpPrintOptions.Controls.Add(this.lcgPrinters);
            this.grpPrintOptions.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpPrintOptions.Location = new System.Drawing.Point(10, 20);
            this.grpPrintOptions.Name = "grpPrintOptions";
            this.grpPrintOptions.Size = new System.Drawing.Size(346, 147);
            this.grpPrintOptions.TabIndex = 10;
            this.grpPrintOptions.TabStop = false;
            this.grpPrintOptions.Text = "Print Options";
            this.grpPrintOptions.ViewEnabled = false;
            // 
            // btnPreview
            // 
            this.btnPreview.Location = new System.Drawing.Point(95, 114);
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.Size = new System.Drawing.Size(75, 23);
            this.btnPreview.TabIndex = 40;
            this.btnPreview.Text = "Pre&view";
            this.btnPreview.UseVisualStyleBackColor = true;
            this.btnPreview.Click += new System.EventHandler(this.btnPreview_Click);
            // 
            // btnPageSetup
            // 
            this.btnPageSetup.Location = new System.Drawing.Point(10, 114);
            this.btnPageSetup.Name = "btnPageSetup";
            this.btnPageSetup.Size = new System.Drawing.Size(75, 23);
            this.btnPageSetup.TabIndex = 30;
            this.btnPageSetup.Text = "Page &Setup";
            this.btnPageSetup.UseVisualStyleBackColor = true;
            this.btnPageSetup.Click += new System.EventHandler(this.btnPrinterSettings_Click);
            // 
            // lcgPrinters
            // 
            this.lcgPrinters.AddBlankRow = false;
            this.lcgPrinters.ComboBoxCausesValidation = true;
            this.lcgPrinters.ComboBoxDataSource = null;
            this.lcgPrinters.ComboBoxDescriptionMember = "";
            this.lcgPrinters.ComboBoxDisplayMember = "PrinterName";
            this.lcgPrinters.ComboBoxEnabled = true;
            this.lcgPrinters.ComboBoxItemHeight = 13;
            this.lcgPrinters.ComboBoxMaxDropDownItems = 8;
            this.lcgPrinters.ComboBoxMaxLength = 0;
            this.lcgPrinters.ComboBoxSelectedIndex = -1;
            this.lcgPrinters.ComboBoxSelectedItem = null;
            this.lcgPrinters.ComboBoxSelectedText = "";
            this.lcgPrinters.ComboBoxSelectedValue = null;
            this.lcgPrinters.ComboBoxShowDescription = false;
            this.lcgPrinters.ComboBoxSorted = false;
            this.lcgPrinters.ComboBoxTabIndex = 2;
            this.lcgPrinters.ComboBoxText = "";
            this.lcgPrinters.ComboBoxValueMember = "PrinterName";
            this.lcgPrinters.ComboBoxWidth = 326;
            this.lcgPrinters.IsRequired = false;
            this.lcgPrinters.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Vertical;
            this.lcgPrinters.LabelTabIndex = 0;
            this.lcgPrinters.LabelText = "Printer:";
            this.lcgPrinters.LabelWidth = 40;
            this.lcgPrinters.Location = new System.Drawing.Point(10, 67);
            this.lcgPrinters.Name = "lcgPrinters";
            this.lcgPrinters.Size = new System.Drawing.Size(326, 37);
            this.lcgPrinters.TabIndex = 20;
            this.lcgPrinters.ViewEnabled = false;
            // 
            // lcgPrintType
            // 
            this.lcgPrintType.AddBlankRow = false;
            this.lcgPrintType.ComboBoxCausesValidation = true;
            this.lcgPrintType.ComboBoxDataSource = null;
            this.lcgPrintType.ComboBoxDescriptionMember = "";
            this.lcgPrintType.ComboBoxDisplayMember = "PrintOption";
            this.lcgPrintType.ComboBoxEnabled = true;
            this.lcgPrintType.ComboBoxItemHeight = 13;
            this.lcgPrintType.ComboBoxMaxDropDownItems = 8;
            this.lcgPrintType.ComboBoxMaxLength = 0;
            this.lcgPrintType.ComboBoxSelectedIndex = -1;
            this.lcgPrintType.ComboBoxSelectedItem = null;
            this.lcgPrintType.ComboBoxSelectedText = "";
            this.lcgPrintType.ComboBoxSelectedValue = null;
            this.lcgPrintType.ComboBoxShowDescription = false;
            this.lcgPrintType.ComboBoxSorted = false;
            this.lcgPrintType.ComboBoxTabIndex = 2;
            this.lcgPrintType.ComboBoxText = "";
            this.lcgPrintType.ComboBoxValueMember = "PrintOptionID";
            this.lcgPrintType.ComboBoxWidth = 326;
            this.lcgPrintType.IsMandatory = true;
            this.lcgPrintType.IsRequired = false;
            this.lcgPrintType.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Vertical;
            this.lcgPrintType.LabelTabIndex = 0;
            this.lcgPrintType.LabelText = "Capture screen to:";
            this.lcgPrintType.LabelWidth = 94;
            this.lcgPrintType.Location = new System.Drawing.Point(10, 20);
            this.lcgPrintType.Name = "lcgPrintType";
            this.lcgPrintType.Size = new System.Drawing.Size(326, 37);
            this.lcgPrintType.TabIndex = 10;
            this.lcgPrintType.ViewEnabled = false;
            // 
            // ofdImagePath
            // 
            this.ofdImagePath.BrowseButtonHeight = 23;
            this.ofdImagePath.BrowseButtonLocationX = 251;
            this.ofdImagePath.BrowseButtonLocationY = 16;
            this.ofdImagePath.BrowseButtonSize = new System.Drawing.Size(75, 23);
            this.ofdImagePath.BrowseButtonTag = "btnBrowse";
            this.ofdImagePath.BrowseButtonText = "Browse";
            this.ofdImagePath.DefaultExt = "bmp";
            this.ofdImagePath.FileFilter = "Bitmap File (*.bmp;*.dib)|*.bmp;*.dib|JPEG (*.jpg;*.jpeg;*.jpe;*.jfif)|*.jpg;*.jpeg;*.jpe;*.jfif|PNG (*.png)|*.png|GIF (*.gif)|*.gif|TIFF (*.tif;*.tiff)|*.tif;*.tiff";
            this.ofdImagePath.FileMode = FileMode.Save;
            this.ofdImagePath.FileName = "";
            this.ofdImagePath.HeaderLabelText = "Save image:";
            this.ofdImagePath.HeaderLabelWidth = 66;
            this.ofdImagePath.IsMandatory = false;
            this.ofdImagePath.IsValid = true;
            this.ofdImagePath.Location = new System.Drawing.Point(10, 67);
            this.ofdImagePath.MessageKey = "";
            this.ofdImagePath.Name = "ofdImagePath";
            this.ofdImagePath.Size = new System.Drawing.Size(326, 39);
            this.ofdImagePath.TabIndex = 20;
            this.ofdImagePath.Tag = "ofdImagePath";
            this.ofdImagePath.TextBoxEnabled = true;
            this.ofdImagePath.TextBoxHeight = 20;
            this.ofdImagePath.TextBoxLocationX = 0;
            this.ofdImagePath.TextBoxLocationY = 16;
            this.ofdImagePath.TextBoxMaxLength = 32767;
            this.ofdImagePath.TextBoxReadOnly = true;
            this.ofdImagePath.TextBoxWidth = 246;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(281, 182);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 30;
            this.btnClose.Text = "&Close";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(201, 182);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 20;
            this.btnOK.Tag = "NordabexOKBtn";
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // eprPrintScreen
            // 
            this.eprPrintScreen.ContainerControl = this;
            // 
            // NordabexPrintScreenForm
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(366, 215);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.grpPrintOptions);
            this.Name = "NordabexPrintScreenForm";
            this.Text = "NordabexPrintScreenForm";
            this.grpPrintOptions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.eprPrintScreen)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpPrintOptions;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgPrintType;
        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnClose;
        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnOK;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgPrinters;
        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnPageSetup;
        private NordabexOpenFileDialog ofdImagePath;
        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnPreview;
        private NORDABEX.UMS.FWK.UI.ErrorProvider.NordabexErrorProvider eprPrintScreen;
    }
}
