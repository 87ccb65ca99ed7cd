using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.CheckBox;
using NORDABEX.UMS.FWK.UI.ComboBox;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.Interfaces;
using System.Data;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Common.Forms.Reports
{
    /// <summary>
    /// Shows the detail usage and amounts for a transaction.
    /// </summary>
    public class CustomerLocationHistoryDetail : NordabexBaseSetupForm
    {
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDecTxtGrp ltgCurrentMeterRead;
        private NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridBaseEx grdDetailusage;
        private NordabexGroupBox grpUsage;
        private NordabexGroupBox grpAmount;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgUserCreatedModified;
        private NordabexLblIntTxtGrp ltgSessionID;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp ltgTranMasterID;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgDueDate;
        private NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridBaseEx grdTransaction;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgPrevMeterReadDate;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgCurrentMeterReadDate;
        private NordabexLblStrTxtGrp ltgAperture;
        private NordabexLblDecTxtGrp ltgMeterMultiplier;
        private NordabexLblStrTxtGrp ltgReadException;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkIsChangeOut;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgSituationCode;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgMeterReadType;
        private NordabexLblDecTxtGrp ltgPrevMeterRead;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgStmtDate;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgIsPrint;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgTranDate;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgTranType;
        private NordabexLblStrTxtGrp ltgSessionDate;
        private NordabexLblStrTxtGrp ltgComment;
        private NordabexLblStrTxtGrp ltgBillStatus;

        private System.ComponentModel.IContainer components = null;
        int intTranMasterID;
        int intCustomerID;
        int intLocationID;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgServiceDateStart;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgServiceDateEnd;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgAdvServiceDateStart;
        private NordabexLblStrTxtGrp ltgAdvServiceDateEnd;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgBatch;
        DataSet dsCustomerHistoryDetails;
        /// <summary>
        /// Constructor
        /// </summary>
        public CustomerLocationHistoryDetail()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpUsage = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.ltgPrevMeterReadDate = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgCurrentMeterReadDate = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgAperture = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgMeterMultiplier = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDecTxtGrp();
            this.ltgReadException = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.chkIsChangeOut = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.grdDetailusage = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridBaseEx(this.components);
            this.ltgSituationCode = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgMeterReadType = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgCurrentMeterRead = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDecTxtGrp();
            this.ltgPrevMeterRead = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDecTxtGrp();
            this.grpAmount = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.ltgServiceDateEnd = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgServiceDateStart = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgAdvServiceDateEnd = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgAdvServiceDateStart = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgSessionDate = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgStmtDate = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgIsPrint = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgDueDate = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgTranDate = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.grdTransaction = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridBaseEx(this.components);
            this.ltgComment = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgUserCreatedModified = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgBillStatus = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgTranType = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgTranMasterID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp();
            this.ltgSessionID = new NordabexLblIntTxtGrp();
            this.ltgBatch = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.grpUsage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDetailusage)).BeginInit();
            this.grpAmount.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdTransaction)).BeginInit();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(639, 642);
            this.btnClose.TabIndex = 250;
            // 
            // grpUsage
            // 
            this.grpUsage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpUsage.Controls.Add(this.ltgPrevMeterReadDate);
            this.grpUsage.Controls.Add(this.ltgCurrentMeterReadDate);
            this.grpUsage.Controls.Add(this.ltgAperture);
            this.grpUsage.Controls.Add(this.ltgMeterMultiplier);
            this.grpUsage.Controls.Add(this.ltgReadException);
            this.grpUsage.Controls.Add(this.chkIsChangeOut);
            this.grpUsage.Controls.Add(this.grdDetailusage);
            this.grpUsage.Controls.Add(this.ltgSituationCode);
            this.grpUsage.Controls.Add(this.ltgMeterReadType);
            this.grpUsage.Controls.Add(this.ltgCurrentMeterRead);
            this.grpUsage.Controls.Add(this.ltgPrevMeterRead);
            this.grpUsage.Location = new System.Drawing.Point(10, 10);
            this.grpUsage.Name = "grpUsage";
            this.grpUsage.Size = new System.Drawing.Size(350, 626);
            this.grpUsage.TabIndex = 10;
            this.grpUsage.TabStop = false;
            // 
            // ltgPrevMeterReadDate
            // 
            this.ltgPrevMeterReadDate.LabelText = "Prior reading date:";
            this.ltgPrevMeterReadDate.Location = new System.Drawing.Point(10, 20);
            this.ltgPrevMeterReadDate.Name = "ltgPrevMeterReadDate";
            this.ltgPrevMeterReadDate.Size = new System.Drawing.Size(126, 36);
            this.ltgPrevMeterReadDate.TabIndex = 20;
            this.ltgPrevMeterReadDate.TabStop = false;
            this.ltgPrevMeterReadDate.Tag = "ltgPriorDate";
            this.ltgPrevMeterReadDate.TextBoxEnabled = false;
            this.ltgPrevMeterReadDate.TextBoxReadOnly = true;
            this.ltgPrevMeterReadDate.TextBoxTabStop = false;
            this.ltgPrevMeterReadDate.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ltgCurrentMeterReadDate
            // 
            this.ltgCurrentMeterReadDate.LabelText = "Current reading date:";
            this.ltgCurrentMeterReadDate.Location = new System.Drawing.Point(215, 20);
            this.ltgCurrentMeterReadDate.Name = "ltgCurrentMeterReadDate";
            this.ltgCurrentMeterReadDate.Size = new System.Drawing.Size(126, 36);
            this.ltgCurrentMeterReadDate.TabIndex = 30;
            this.ltgCurrentMeterReadDate.TabStop = false;
            this.ltgCurrentMeterReadDate.Tag = "ltgCurrentDate";
            this.ltgCurrentMeterReadDate.TextBoxEnabled = false;
            this.ltgCurrentMeterReadDate.TextBoxReadOnly = true;
            this.ltgCurrentMeterReadDate.TextBoxTabStop = false;
            this.ltgCurrentMeterReadDate.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ltgAperture
            // 
            this.ltgAperture.LabelText = "Meter size:";
            this.ltgAperture.Location = new System.Drawing.Point(10, 170);
            this.ltgAperture.Name = "ltgAperture";
            this.ltgAperture.Size = new System.Drawing.Size(126, 36);
            this.ltgAperture.TabIndex = 80;
            this.ltgAperture.TabStop = false;
            this.ltgAperture.Tag = "ltgMeterSize";
            this.ltgAperture.TextBoxEnabled = false;
            this.ltgAperture.TextBoxReadOnly = true;
            this.ltgAperture.TextBoxTabStop = false;
            // 
            // ltgMeterMultiplier
            // 
            this.ltgMeterMultiplier.AllowNegative = true;
            this.ltgMeterMultiplier.compareValidation = false;
            this.ltgMeterMultiplier.ControlToCompare = null;
            this.ltgMeterMultiplier.IsMandatory = false;
            this.ltgMeterMultiplier.IsRequired = false;
            this.ltgMeterMultiplier.LabelTabIndex = 0;
            this.ltgMeterMultiplier.LabelText = "Unit multiplier:";
            this.ltgMeterMultiplier.LabelWidth = 72;
            this.ltgMeterMultiplier.Location = new System.Drawing.Point(215, 170);
            this.ltgMeterMultiplier.Name = "ltgMeterMultiplier";
            this.ltgMeterMultiplier.Precision = ((byte)(15));
            this.ltgMeterMultiplier.Scale = ((byte)(5));
            this.ltgMeterMultiplier.Size = new System.Drawing.Size(126, 36);
            this.ltgMeterMultiplier.TabIndex = 90;
            this.ltgMeterMultiplier.TabStop = false;
            this.ltgMeterMultiplier.Tag = "ltgUnitMultiplier";
            this.ltgMeterMultiplier.TextBoxBackColor = System.Drawing.SystemColors.Control;
            this.ltgMeterMultiplier.TextBoxCausesValidation = true;
            this.ltgMeterMultiplier.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgMeterMultiplier.TextBoxEnabled = false;
            this.ltgMeterMultiplier.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgMeterMultiplier.TextBoxHeight = 20;
            this.ltgMeterMultiplier.TextBoxMaxLength = 32767;
            this.ltgMeterMultiplier.TextBoxMultiline = false;
            this.ltgMeterMultiplier.TextBoxPasswordChar = '\0';
            this.ltgMeterMultiplier.TextBoxReadOnly = true;
            this.ltgMeterMultiplier.TextBoxTabIndex = 2;
            this.ltgMeterMultiplier.TextBoxText = "";
            this.ltgMeterMultiplier.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ltgMeterMultiplier.TextBoxWidth = 126;
            this.ltgMeterMultiplier.ValueToCompare = null;
            // 
            // ltgReadException
            // 
            this.ltgReadException.LabelText = "Messages";
            this.ltgReadException.Location = new System.Drawing.Point(10, 245);
            this.ltgReadException.Name = "ltgReadException";
            this.ltgReadException.Size = new System.Drawing.Size(330, 107);
            this.ltgReadException.TabIndex = 110;
            this.ltgReadException.TabStop = false;
            this.ltgReadException.Tag = "ltgMessages";
            this.ltgReadException.TextBoxEnabled = false;
            this.ltgReadException.TextBoxHeight = 91;
            this.ltgReadException.TextBoxMultiline = true;
            this.ltgReadException.TextBoxReadOnly = true;
            this.ltgReadException.TextBoxTabStop = false;
            // 
            // chkIsChangeOut
            // 
            this.chkIsChangeOut.AutoSize = true;
            this.chkIsChangeOut.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIsChangeOut.Location = new System.Drawing.Point(10, 216);
            this.chkIsChangeOut.Name = "chkIsChangeOut";
            this.chkIsChangeOut.Size = new System.Drawing.Size(89, 18);
            this.chkIsChangeOut.TabIndex = 100;
            this.chkIsChangeOut.Tag = "chkIsChangeOut";
            this.chkIsChangeOut.Text = "Change Out";
            this.chkIsChangeOut.UseVisualStyleBackColor = false;
            // 
            // grdDetailusage
            // 
            this.grdDetailusage.DataMember = "";
            this.grdDetailusage.Location = new System.Drawing.Point(10, 418);
            this.grdDetailusage.Name = "grdDetailusage";
            this.grdDetailusage.ParentElement = null;
            this.grdDetailusage.Size = new System.Drawing.Size(330, 186);
            this.grdDetailusage.TabIndex = 120;
            // 
            // ltgSituationCode
            // 
            this.ltgSituationCode.LabelText = "Meter situation code:";
            this.ltgSituationCode.Location = new System.Drawing.Point(10, 120);
            this.ltgSituationCode.Name = "ltgSituationCode";
            this.ltgSituationCode.Size = new System.Drawing.Size(126, 36);
            this.ltgSituationCode.TabIndex = 60;
            this.ltgSituationCode.TabStop = false;
            this.ltgSituationCode.Tag = "ltgMeterSituationCode";
            this.ltgSituationCode.TextBoxEnabled = false;
            this.ltgSituationCode.TextBoxReadOnly = true;
            this.ltgSituationCode.TextBoxTabStop = false;
            // 
            // ltgMeterReadType
            // 
            this.ltgMeterReadType.LabelText = "Read type:";
            this.ltgMeterReadType.Location = new System.Drawing.Point(215, 120);
            this.ltgMeterReadType.Name = "ltgMeterReadType";
            this.ltgMeterReadType.Size = new System.Drawing.Size(126, 36);
            this.ltgMeterReadType.TabIndex = 70;
            this.ltgMeterReadType.TabStop = false;
            this.ltgMeterReadType.Tag = "lcgReadTypeID";
            this.ltgMeterReadType.TextBoxEnabled = false;
            this.ltgMeterReadType.TextBoxReadOnly = true;
            this.ltgMeterReadType.TextBoxTabStop = false;
            // 
            // ltgCurrentMeterRead
            // 
            this.ltgCurrentMeterRead.AllowNegative = true;
            this.ltgCurrentMeterRead.compareValidation = false;
            this.ltgCurrentMeterRead.ControlToCompare = null;
            this.ltgCurrentMeterRead.IsMandatory = false;
            this.ltgCurrentMeterRead.IsRequired = false;
            this.ltgCurrentMeterRead.LabelTabIndex = 0;
            this.ltgCurrentMeterRead.LabelText = "Current meter read:";
            this.ltgCurrentMeterRead.LabelWidth = 97;
            this.ltgCurrentMeterRead.Location = new System.Drawing.Point(215, 70);
            this.ltgCurrentMeterRead.MaximumValue = new decimal(new int[] {
            -1,
            -1,
            -1,
            0});
            this.ltgCurrentMeterRead.MinimumValue = new decimal(new int[] {
            -1,
            -1,
            -1,
            -2147483648});
            this.ltgCurrentMeterRead.Name = "ltgCurrentMeterRead";
            this.ltgCurrentMeterRead.Precision = ((byte)(15));
            this.ltgCurrentMeterRead.Scale = ((byte)(5));
            this.ltgCurrentMeterRead.Size = new System.Drawing.Size(126, 36);
            this.ltgCurrentMeterRead.TabIndex = 50;
            this.ltgCurrentMeterRead.TabStop = false;
            this.ltgCurrentMeterRead.Tag = "ltgCurrentMeterRead";
            this.ltgCurrentMeterRead.TextBoxBackColor = System.Drawing.SystemColors.Control;
            this.ltgCurrentMeterRead.TextBoxCausesValidation = true;
            this.ltgCurrentMeterRead.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgCurrentMeterRead.TextBoxEnabled = false;
            this.ltgCurrentMeterRead.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgCurrentMeterRead.TextBoxHeight = 20;
            this.ltgCurrentMeterRead.TextBoxMaxLength = 32767;
            this.ltgCurrentMeterRead.TextBoxMultiline = false;
            this.ltgCurrentMeterRead.TextBoxPasswordChar = '\0';
            this.ltgCurrentMeterRead.TextBoxReadOnly = true;
            this.ltgCurrentMeterRead.TextBoxTabIndex = 2;
            this.ltgCurrentMeterRead.TextBoxText = "";
            this.ltgCurrentMeterRead.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ltgCurrentMeterRead.TextBoxWidth = 126;
            this.ltgCurrentMeterRead.ValueToCompare = null;
            // 
            // ltgPrevMeterRead
            // 
            this.ltgPrevMeterRead.AllowNegative = true;
            this.ltgPrevMeterRead.compareValidation = false;
            this.ltgPrevMeterRead.ControlToCompare = null;
            this.ltgPrevMeterRead.IsMandatory = false;
            this.ltgPrevMeterRead.IsRequired = false;
            this.ltgPrevMeterRead.LabelTabIndex = 0;
            this.ltgPrevMeterRead.LabelText = "Prior meter read:";
            this.ltgPrevMeterRead.LabelWidth = 84;
            this.ltgPrevMeterRead.Location = new System.Drawing.Point(10, 70);
            this.ltgPrevMeterRead.MaximumValue = new decimal(new int[] {
            -1,
            -1,
            -1,
            0});
            this.ltgPrevMeterRead.MinimumValue = new decimal(new int[] {
            -1,
            -1,
            -1,
            -2147483648});
            this.ltgPrevMeterRead.Name = "ltgPrevMeterRead";
            this.ltgPrevMeterRead.Precision = ((byte)(15));
            this.ltgPrevMeterRead.Scale = ((byte)(5));
            this.ltgPrevMeterRead.Size = new System.Drawing.Size(126, 36);
            this.ltgPrevMeterRead.TabIndex = 40;
            this.ltgPrevMeterRead.TabStop = false;
            this.ltgPrevMeterRead.Tag = "ltgPriorMeterRead";
            this.ltgPrevMeterRead.TextBoxBackColor = System.Drawing.SystemColors.Control;
            this.ltgPrevMeterRead.TextBoxCausesValidation = true;
            this.ltgPrevMeterRead.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgPrevMeterRead.TextBoxEnabled = false;
            this.ltgPrevMeterRead.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgPrevMeterRead.TextBoxHeight = 20;
            this.ltgPrevMeterRead.TextBoxMaxLength = 32767;
            this.ltgPrevMeterRead.TextBoxMultiline = false;
            this.ltgPrevMeterRead.TextBoxPasswordChar = '\0';
            this.ltgPrevMeterRead.TextBoxReadOnly = true;
            this.ltgPrevMeterRead.TextBoxTabIndex = 2;
            this.ltgPrevMeterRead.TextBoxText = "";
            this.ltgPrevMeterRead.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ltgPrevMeterRead.TextBoxWidth = 126;
            this.ltgPrevMeterRead.ValueToCompare = null;
            // 
            // grpAmount
            // 
            this.grpAmount.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpAmount.Controls.Add(this.ltgBatch);
            this.grpAmount.Controls.Add(this.ltgServiceDateEnd);
            this.grpAmount.Controls.Add(this.ltgServiceDateStart);
            this.grpAmount.Controls.Add(this.ltgAdvServiceDateStart);
            this.grpAmount.Controls.Add(this.ltgAdvServiceDateEnd);
            this.grpAmount.Controls.Add(this.ltgSessionDate);
            this.grpAmount.Controls.Add(this.ltgStmtDate);
            this.grpAmount.Controls.Add(this.ltgIsPrint);
            this.grpAmount.Controls.Add(this.ltgDueDate);
            this.grpAmount.Controls.Add(this.ltgTranDate);
            this.grpAmount.Controls.Add(this.grdTransaction);
            this.grpAmount.Controls.Add(this.ltgComment);
            this.grpAmount.Controls.Add(this.ltgUserCreatedModified);
            this.grpAmount.Controls.Add(this.ltgBillStatus);
            this.grpAmount.Controls.Add(this.ltgTranType);
            this.grpAmount.Controls.Add(this.ltgTranMasterID);
            this.grpAmount.Controls.Add(this.ltgSessionID);
            this.grpAmount.Location = new System.Drawing.Point(370, 10);
            this.grpAmount.Name = "grpAmount";
            this.grpAmount.Size = new System.Drawing.Size(344, 626);
            this.grpAmount.TabIndex = 130;
            this.grpAmount.TabStop = false;
            // 
            // ltgServiceDateEnd
            // 
            this.ltgServiceDateEnd.LabelText = "Service date end:";
            this.ltgServiceDateEnd.Location = new System.Drawing.Point(210, 120);
            this.ltgServiceDateEnd.Name = "ltgServiceDateEnd";
            this.ltgServiceDateEnd.Size = new System.Drawing.Size(126, 36);
            this.ltgServiceDateEnd.TabIndex = 242;
            this.ltgServiceDateEnd.TabStop = false;
            this.ltgServiceDateEnd.Tag = "ltgServiceDateEnd";
            this.ltgServiceDateEnd.TextBoxEnabled = false;
            this.ltgServiceDateEnd.TextBoxReadOnly = true;
            this.ltgServiceDateEnd.TextBoxTabStop = false;
            this.ltgServiceDateEnd.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ltgServiceDateStart
            // 
            this.ltgServiceDateStart.LabelText = "Service date start:";
            this.ltgServiceDateStart.Location = new System.Drawing.Point(10, 120);
            this.ltgServiceDateStart.Name = "ltgServiceDateStart";
            this.ltgServiceDateStart.Size = new System.Drawing.Size(126, 36);
            this.ltgServiceDateStart.TabIndex = 241;
            this.ltgServiceDateStart.TabStop = false;
            this.ltgServiceDateStart.Tag = "ltgServiceDateStart";
            this.ltgServiceDateStart.TextBoxEnabled = false;
            this.ltgServiceDateStart.TextBoxReadOnly = true;
            this.ltgServiceDateStart.TextBoxTabStop = false;
            this.ltgServiceDateStart.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ltgAdvServiceDateEnd
            // 
            this.ltgAdvServiceDateEnd.LabelText = "Adv. service date end:";
            this.ltgAdvServiceDateEnd.Location = new System.Drawing.Point(210, 170);
            this.ltgAdvServiceDateEnd.Name = "ltgAdvServiceDateEnd";
            this.ltgAdvServiceDateEnd.Size = new System.Drawing.Size(126, 36);
            this.ltgAdvServiceDateEnd.TabIndex = 242;
            this.ltgAdvServiceDateEnd.TabStop = false;
            this.ltgAdvServiceDateEnd.Tag = "ltgAdvServiceDateEnd";
            this.ltgAdvServiceDateEnd.TextBoxEnabled = false;
            this.ltgAdvServiceDateEnd.TextBoxReadOnly = true;
            this.ltgAdvServiceDateEnd.TextBoxTabStop = false;
            this.ltgAdvServiceDateEnd.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ltgAdvServiceDateStart
            // 
            this.ltgAdvServiceDateStart.LabelText = "Adv. service date start:";
            this.ltgAdvServiceDateStart.Location = new System.Drawing.Point(10, 170);
            this.ltgAdvServiceDateStart.Name = "ltgAdvServiceDateStart";
            this.ltgAdvServiceDateStart.Size = new System.Drawing.Size(126, 36);
            this.ltgAdvServiceDateStart.TabIndex = 241;
            this.ltgAdvServiceDateStart.TabStop = false;
            this.ltgAdvServiceDateStart.Tag = "ltgAdvServiceDateStart";
            this.ltgAdvServiceDateStart.TextBoxEnabled = false;
            this.ltgAdvServiceDateStart.TextBoxReadOnly = true;
            this.ltgAdvServiceDateStart.TextBoxTabStop = false;
            this.ltgAdvServiceDateStart.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ltgSessionDate
            // 
            this.ltgSessionDate.LabelText = "Post date:";
            this.ltgSessionDate.Location = new System.Drawing.Point(210, 70);
            this.ltgSessionDate.Name = "ltgSessionDate";
            this.ltgSessionDate.Size = new System.Drawing.Size(126, 36);
            this.ltgSessionDate.TabIndex = 170;
            this.ltgSessionDate.TabStop = false;
            this.ltgSessionDate.Tag = "ltgPostDate";
            this.ltgSessionDate.TextBoxEnabled = false;
            this.ltgSessionDate.TextBoxReadOnly = true;
            this.ltgSessionDate.TextBoxTabStop = false;
            this.ltgSessionDate.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ltgStmtDate
            // 
            this.ltgStmtDate.LabelText = "Statement date:";
            this.ltgStmtDate.Location = new System.Drawing.Point(10, 320);
            this.ltgStmtDate.Name = "ltgStmtDate";
            this.ltgStmtDate.Size = new System.Drawing.Size(126, 36);
            this.ltgStmtDate.TabIndex = 220;
            this.ltgStmtDate.TabStop = false;
            this.ltgStmtDate.Tag = "ldpStatementDate";
            this.ltgStmtDate.TextBoxEnabled = false;
            this.ltgStmtDate.TextBoxReadOnly = true;
            this.ltgStmtDate.TextBoxTabStop = false;
            this.ltgStmtDate.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ltgIsPrint
            // 
            this.ltgIsPrint.LabelText = "Statement printed:";
            this.ltgIsPrint.Location = new System.Drawing.Point(10, 366);
            this.ltgIsPrint.Name = "ltgIsPrint";
            this.ltgIsPrint.Size = new System.Drawing.Size(126, 36);
            this.ltgIsPrint.TabIndex = 240;
            this.ltgIsPrint.TabStop = false;
            this.ltgIsPrint.Tag = "ldpIsPrint";
            this.ltgIsPrint.TextBoxEnabled = false;
            this.ltgIsPrint.TextBoxReadOnly = true;
            this.ltgIsPrint.TextBoxTabStop = false;
            // 
            // ltgDueDate
            // 
            this.ltgDueDate.LabelText = "Due date:";
            this.ltgDueDate.Location = new System.Drawing.Point(10, 220);
            this.ltgDueDate.Name = "ltgDueDate";
            this.ltgDueDate.Size = new System.Drawing.Size(126, 36);
            this.ltgDueDate.TabIndex = 180;
            this.ltgDueDate.TabStop = false;
            this.ltgDueDate.Tag = "ldpStatementDueDate";
            this.ltgDueDate.TextBoxEnabled = false;
            this.ltgDueDate.TextBoxReadOnly = true;
            this.ltgDueDate.TextBoxTabStop = false;
            this.ltgDueDate.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ltgTranDate
            // 
            this.ltgTranDate.LabelText = "Trans. date:";
            this.ltgTranDate.Location = new System.Drawing.Point(10, 70);
            this.ltgTranDate.Name = "ltgTranDate";
            this.ltgTranDate.Size = new System.Drawing.Size(126, 36);
            this.ltgTranDate.TabIndex = 160;
            this.ltgTranDate.TabStop = false;
            this.ltgTranDate.Tag = "ltgTranDate";
            this.ltgTranDate.TextBoxEnabled = false;
            this.ltgTranDate.TextBoxReadOnly = true;
            this.ltgTranDate.TextBoxTabStop = false;
            this.ltgTranDate.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // grdTransaction
            // 
            this.grdTransaction.DataMember = "";
            this.grdTransaction.Location = new System.Drawing.Point(10, 418);
            this.grdTransaction.Name = "grdTransaction";
            this.grdTransaction.ParentElement = null;
            this.grdTransaction.SelectionBackColor = System.Drawing.SystemColors.InactiveCaption;
            this.grdTransaction.Size = new System.Drawing.Size(328, 186);
            this.grdTransaction.TabIndex = 240;
            this.grdTransaction.TabStop = false;
            // 
            // ltgComment
            // 
            this.ltgComment.LabelText = "Reference:";
            this.ltgComment.Location = new System.Drawing.Point(210, 320);
            this.ltgComment.Name = "ltgComment";
            this.ltgComment.Size = new System.Drawing.Size(126, 36);
            this.ltgComment.TabIndex = 230;
            this.ltgComment.TabStop = false;
            this.ltgComment.Tag = "ltgReference";
            this.ltgComment.TextBoxEnabled = false;
            this.ltgComment.TextBoxReadOnly = true;
            this.ltgComment.TextBoxTabStop = false;
            // 
            // ltgUserCreatedModified
            // 
            this.ltgUserCreatedModified.LabelText = "Created / Last modified";
            this.ltgUserCreatedModified.Location = new System.Drawing.Point(10, 270);
            this.ltgUserCreatedModified.Name = "ltgUserCreatedModified";
            this.ltgUserCreatedModified.Size = new System.Drawing.Size(126, 36);
            this.ltgUserCreatedModified.TabIndex = 200;
            this.ltgUserCreatedModified.TabStop = false;
            this.ltgUserCreatedModified.Tag = "ltgUserCreatedModified";
            this.ltgUserCreatedModified.TextBoxEnabled = false;
            this.ltgUserCreatedModified.TextBoxReadOnly = true;
            this.ltgUserCreatedModified.TextBoxTabStop = false;
            // 
            // ltgBillStatus
            // 
            this.ltgBillStatus.LabelText = "Bill type:";
            this.ltgBillStatus.Location = new System.Drawing.Point(210, 20);
            this.ltgBillStatus.Name = "ltgBillStatus";
            this.ltgBillStatus.Size = new System.Drawing.Size(126, 36);
            this.ltgBillStatus.TabIndex = 150;
            this.ltgBillStatus.TabStop = false;
            this.ltgBillStatus.Tag = "ltgBillType";
            this.ltgBillStatus.TextBoxEnabled = false;
            this.ltgBillStatus.TextBoxReadOnly = true;
            this.ltgBillStatus.TextBoxTabStop = false;
            // 
            // ltgTranType
            // 
            this.ltgTranType.LabelText = "Trans type:";
            this.ltgTranType.Location = new System.Drawing.Point(10, 20);
            this.ltgTranType.Name = "ltgTranType";
            this.ltgTranType.Size = new System.Drawing.Size(126, 36);
            this.ltgTranType.TabIndex = 140;
            this.ltgTranType.TabStop = false;
            this.ltgTranType.Tag = "ltgTransactionType";
            this.ltgTranType.TextBoxEnabled = false;
            this.ltgTranType.TextBoxReadOnly = true;
            this.ltgTranType.TextBoxTabStop = false;
            // 
            // ltgTranMasterID
            // 
            this.ltgTranMasterID.AllowLeadingZero = false;
            this.ltgTranMasterID.AllowNegative = true;
            this.ltgTranMasterID.compareValidation = false;
            this.ltgTranMasterID.ControlToCompare = null;
            this.ltgTranMasterID.IsMandatory = false;
            this.ltgTranMasterID.IsRequired = false;
            this.ltgTranMasterID.LabelAlign = NordabexLblIntTxtGrp.LabelAlignment.None;
            this.ltgTranMasterID.LabelTabIndex = 0;
            this.ltgTranMasterID.LabelText = "Tran masterID:";
            this.ltgTranMasterID.LabelWidth = 77;
            this.ltgTranMasterID.Location = new System.Drawing.Point(210, 270);
            this.ltgTranMasterID.MaximumValue = ((long)(-1));
            this.ltgTranMasterID.MinimumValue = ((long)(0));
            this.ltgTranMasterID.Name = "ltgTranMasterID";
            this.ltgTranMasterID.Size = new System.Drawing.Size(126, 36);
            this.ltgTranMasterID.TabIndex = 210;
            this.ltgTranMasterID.TabStop = false;
            this.ltgTranMasterID.Tag = "ltgTranMasterID";
            this.ltgTranMasterID.TextBoxBackColor = System.Drawing.SystemColors.Control;
            this.ltgTranMasterID.TextBoxCausesValidation = true;
            this.ltgTranMasterID.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgTranMasterID.TextBoxEnabled = false;
            this.ltgTranMasterID.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgTranMasterID.TextBoxHeight = 20;
            this.ltgTranMasterID.TextBoxMaxLength = 32767;
            this.ltgTranMasterID.TextBoxMultiline = false;
            this.ltgTranMasterID.TextBoxPasswordChar = '\0';
            this.ltgTranMasterID.TextBoxReadOnly = true;
            this.ltgTranMasterID.TextBoxTabIndex = 2;
            this.ltgTranMasterID.TextBoxText = "";
            this.ltgTranMasterID.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ltgTranMasterID.TextBoxWidth = 126;
            this.ltgTranMasterID.ValueToCompare = null;
            this.ltgTranMasterID.ViewEnabled = false;
            // 
            // ltgSessionID
            // 
            this.ltgSessionID.AllowLeadingZero = false;
            this.ltgSessionID.AllowNegative = true;
            this.ltgSessionID.compareValidation = false;
            this.ltgSessionID.ControlToCompare = null;
            this.ltgSessionID.IsMandatory = false;
            this.ltgSessionID.IsRequired = false;
            this.ltgSessionID.LabelAlign = NordabexLblIntTxtGrp.LabelAlignment.None;
            this.ltgSessionID.LabelTabIndex = 0;
            this.ltgSessionID.LabelText = "Session:";
            this.ltgSessionID.LabelWidth = 47;
            this.ltgSessionID.Location = new System.Drawing.Point(210, 220);
            this.ltgSessionID.MaximumValue = ((long)(-1));
            this.ltgSessionID.MinimumValue = ((long)(0));
            this.ltgSessionID.Name = "ltgSessionID";
            this.ltgSessionID.Size = new System.Drawing.Size(126, 36);
            this.ltgSessionID.TabIndex = 190;
            this.ltgSessionID.TabStop = false;
            this.ltgSessionID.Tag = "ltgSessionID";
            this.ltgSessionID.TextBoxBackColor = System.Drawing.SystemColors.Control;
            this.ltgSessionID.TextBoxCausesValidation = true;
            this.ltgSessionID.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgSessionID.TextBoxEnabled = false;
            this.ltgSessionID.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgSessionID.TextBoxHeight = 20;
            this.ltgSessionID.TextBoxMaxLength = 32767;
            this.ltgSessionID.TextBoxMultiline = false;
            this.ltgSessionID.TextBoxPasswordChar = '\0';
            this.ltgSessionID.TextBoxReadOnly = true;
            this.ltgSessionID.TextBoxTabIndex = 2;
            this.ltgSessionID.TextBoxText = "";
            this.ltgSessionID.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ltgSessionID.TextBoxWidth = 126;
            this.ltgSessionID.ValueToCompare = null;
            this.ltgSessionID.ViewEnabled = false;
            // 
            // ltgBatch
            // 
            this.ltgBatch.LabelText = "Batch:";
            this.ltgBatch.Location = new System.Drawing.Point(210, 366);
            this.ltgBatch.Name = "ltgBatch";
            this.ltgBatch.Size = new System.Drawing.Size(126, 36);
            this.ltgBatch.TabIndex = 243;
            this.ltgBatch.TabStop = false;
            this.ltgBatch.Tag = "ltgBatch";
            this.ltgBatch.TextBoxEnabled = false;
            this.ltgBatch.TextBoxReadOnly = true;
            this.ltgBatch.TextBoxTabStop = false;
            // 
            // CustomerLocationHistoryDetail
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(728, 677);
            this.Controls.Add(this.grpUsage);
            this.Controls.Add(this.grpAmount);
            this.Name = "CustomerLocationHistoryDetail";
            this.Text = "Detail Usage / Amount for Transaction";
            this.Controls.SetChildIndex(this.grpAmount, 0);
            this.Controls.SetChildIndex(this.grpUsage, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.grpUsage.ResumeLayout(false);
            this.grpUsage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDetailusage)).EndInit();
            this.grpAmount.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdTransaction)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Load the Data
        /// </summary>
        public override void FormLoad()
        {
            try
            {
                base.FormLoad();

                dsCustomerHistoryDetails = RemoteObjects.Invoke<IReport, DataSet>(r => r.GetCustomerLocationHistoryDetail(TranMasterID, CustomerID, LocationID));

              
                foreach (System.Data.DataRow row in dsCustomerHistoryDetails.Tables[1].Rows)
                {
                    try
                    {
                        if (row["Batch"] != System.DBNull.Value && row["Reference"] != System.DBNull.Value)
                        {
                            row["Batch"] = (string)row["Batch"] + " / " + (string)row["Reference"];
                        }
                        else if (row["Reference"] != System.DBNull.Value)
                        {
                            row["Batch"] = (string)row["Reference"];
                        }

                    }
                    catch (System.Exception)
                    {
                        
                    }
              
                }

                if (dsCustomerHistoryDetails != null)
                {
                    if (dsCustomerHistoryDetails.Tables[0] != null)
                    {
                        dsCustomerHistoryDetails.Tables[0].TableName = "DetailUsage";
                        dsCustomerHistoryDetails.AcceptChanges();
                        grdDetailusage.DataSource = dsCustomerHistoryDetails.Tables[0];
                    }

                    if (dsCustomerHistoryDetails.Tables[1] != null)
                    {
                        dsCustomerHistoryDetails.Tables[1].TableName = "TransactionDetails";
                        dsCustomerHistoryDetails.AcceptChanges();
                        grdTransaction.DataSource = dsCustomerHistoryDetails.Tables[1];
                    }
                }
                DataBindingManager.SetDataBindings(dsCustomerHistoryDetails.Tables["TransactionDetails"], grpAmount);
                DataBindingManager.SetDataBindings(dsCustomerHistoryDetails.Tables["DetailUsage"], grpUsage);
            }
            catch (ExceptionManager.FacadeException facEx)
            {
                MessageBox.Show(this, CustomMessage.Get(facEx, Client.Utils.Enumerations.ErrorType.Display), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, Client.Utils.Enumerations.ErrorType.Display), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Perform any Pre Load Data
        /// </summary>
        public override bool PreLoadData()
        {
            try
            {

                GridUsageStyles();

                TransactionStyles();

                chkIsChangeOut.EnableControl(false);
            }
            catch (ExceptionManager.FacadeException facEx)
            {
                MessageBox.Show(this, CustomMessage.Get(facEx, Client.Utils.Enumerations.ErrorType.Display), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, Client.Utils.Enumerations.ErrorType.Display), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Set Grid Styles 
        /// </summary>
        private void GridUsageStyles()
        {

            DataGridTableStyle dgTableStyle = new DataGridTableStyle();
            dgTableStyle.RowHeadersVisible = false;
          

            dgTableStyle.MappingName = "DetailUsage";
            DataGridColumnStyle textCol1 = new DataGridStringColumn();
            textCol1.MappingName = "Service";
            textCol1.NullText = "";
            textCol1.HeaderText = "Service";
            textCol1.Width = 62;
            dgTableStyle.GridColumnStyles.Add(textCol1);

            DataGridColumnStyle textCol2 = new DataGridStringColumn();
            textCol2.MappingName = "SerialNo";
            textCol2.NullText = "";
            textCol2.HeaderText = "Meter No.";
            textCol2.Width = 72;
            dgTableStyle.GridColumnStyles.Add(textCol2);

            DataGridColumnStyle textCol3 = new DataGridStringColumn();
            textCol3.MappingName = "ReadMeasurementTypeCode";
            textCol3.NullText = "";
            textCol3.HeaderText = "Type";
            textCol3.Width = 45;
            dgTableStyle.GridColumnStyles.Add(textCol3);

            DataGridColumnStyle textCol4 = new DataGridDecimalColumn();
            textCol4.MappingName = "Consumption";
            textCol4.NullText = "";
            textCol4.HeaderText = "Billed Usage";
            textCol4.Width = 82;
            dgTableStyle.GridColumnStyles.Add(textCol4);

            DataGridColumnStyle textCol5 = new DataGridStringColumn();
            textCol5.MappingName = "MeterOp";
            textCol5.NullText = "";
            textCol5.HeaderText = "Consumption Utililzation";
            textCol5.Width = 65;
            dgTableStyle.GridColumnStyles.Add(textCol5);

            DataGridColumnStyle textCol6 = new DataGridIntegerColumn();
            textCol6.MappingName = "Mode";
            textCol6.HeaderText = "Mode";
            textCol6.Width = 0;
            dgTableStyle.GridColumnStyles.Add(textCol6);

            grdDetailusage.TableStyles.Add(dgTableStyle);
            grdDetailusage.BuildDataSourceFromGridStyle(dgTableStyle);

        }

        /// <summary>
        /// Set Grid Styles 
        /// </summary>
        private void TransactionStyles()
        {

            DataGridTableStyle dgTableStyle = new DataGridTableStyle();
            dgTableStyle.RowHeadersVisible = false;


            dgTableStyle.MappingName = "TransactionDetails";
            DataGridColumnStyle textCol1 = new DataGridStringColumn();
            textCol1.MappingName = "Service";
            textCol1.HeaderText = "Service";
            textCol1.Width = 70;
            dgTableStyle.GridColumnStyles.Add(textCol1);

            DataGridColumnStyle textCol2 = new DataGridStringColumn();
            textCol2.MappingName = "Code";
            textCol2.HeaderText = "Rate Code";
            textCol2.Width = 76;
            dgTableStyle.GridColumnStyles.Add(textCol2);

            DataGridColumnStyle textCol3 = new DataGridStringColumn();
            textCol3.MappingName = "TranType";
            textCol3.HeaderText = "TranType";
            textCol3.Width = 86;
            dgTableStyle.GridColumnStyles.Add(textCol3);

            DataGridColumnStyle textCol4 = new DataGridCurrencyColumn();
            textCol4.MappingName = "Amount";
            textCol4.HeaderText = "Amount";
            textCol4.Width = 92;
            dgTableStyle.GridColumnStyles.Add(textCol4);

            DataGridColumnStyle textCol6 = new DataGridIntegerColumn();
            textCol6.MappingName = "Mode";
            textCol6.HeaderText = "Mode";
            textCol6.Width = 0;
            dgTableStyle.GridColumnStyles.Add(textCol6);

            grdTransaction.TableStyles.Add(dgTableStyle);
            grdTransaction.BuildDataSourceFromGridStyle(dgTableStyle);

        }
        #endregion

        public int TranMasterID
        {
            get { return intTranMasterID; }
            set { intTranMasterID = value; }
        }
        public int CustomerID
        {
            get { return intCustomerID; }
            set { intCustomerID = value; }
        }

        public int LocationID
        {
            get { return intLocationID; }
            set { intLocationID = value; }
        }
        
    }
}
