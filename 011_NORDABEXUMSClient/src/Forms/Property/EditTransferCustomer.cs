/*
 * Edits a customer transfer. The left side shows a read-only Move-Out summary and reading, and the
 * right side holds editable Move-In address, contact, reading and demographic values. Callers set
 * TransferDetails and MoveInDetails and give the base form a data source before loading.
 * PreLoadData then checks for rows, binds the state list, fills the From and To boxes, reads the
 * transfer ID and loads the demographic grid. FormLoad binds the fields, puts placeholder zeros
 * into empty phone and area code boxes, and applies upper casing. Save writes the user, phone and
 * area code into the first row, attaches the demographic table and sends it all to the property
 * service in one call.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;

namespace NORDABEX.UMS.Client.Forms.Property
{
    /// <summary>
    /// Summary description for EditTransferCustomer.
    /// </summary>
    public class EditTransferCustomer : NordabexBaseEditForm
    {
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpMoveout;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpMovein;
        private NORDABEX.UMS.FWK.UI.Label.NordabexLabel lblCustomerName;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp txtCity;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp txtPhoneNo;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgFrom;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgTo;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDecTxtGrp txtCurrentReadOld;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpMeterReadDateOld;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp txtCustomerAdrs1;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp txtBuildingNo;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgUnitNo;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpMeterReadDate;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDecTxtGrp txtCurrentRead;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp txtEmailAddrs;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp txtZipCode;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgStateID;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgAreaCode;
        private NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridBaseEx grdDemographicVa;
        /// <summary>
        /// Filled by PopulateGrid and edited in place through the grid; Save adds this same table
        /// to the outgoing DataSet, so grid edits are saved with the record.
        /// </summary>
        private DataTable dtbDemographic;
        /// <summary>
        /// Set in PreLoadData from the first row's MoveInTransferID; PopulateGrid reads it, so it
        /// must be set before the grid loads.
        /// </summary>
        private int MovetypeId;

        private string strMoveInCustDetails = string.Empty;
        private string strTransferCustDetails = string.Empty;

        public EditTransferCustomer()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Child components are released only on an explicit dispose, not when called from a
            // finalizer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region NordabexControls

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpMoveout = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.ltgFrom = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ldpMeterReadDateOld = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.txtCurrentReadOld = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDecTxtGrp();
            this.grpMovein = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.ltgUnitNo = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgTo = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ldpMeterReadDate = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.txtCurrentRead = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDecTxtGrp();
            this.txtEmailAddrs = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.txtPhoneNo = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgAreaCode = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.txtZipCode = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.lcgStateID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.txtCity = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.txtBuildingNo = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.lblCustomerName = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.txtCustomerAdrs1 = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.grdDemographicVa = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridBaseEx(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.grpMoveout.SuspendLayout();
            this.grpMovein.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDemographicVa)).BeginInit();
            this.SuspendLayout();
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.CancelBtnVisible = true;
            this.ocgOKCancel.Location = new System.Drawing.Point(445, 545);
            this.ocgOKCancel.TabIndex = 190;
            // 
            // grpMoveout
            // 
            this.grpMoveout.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpMoveout.Controls.Add(this.ltgFrom);
            this.grpMoveout.Controls.Add(this.ldpMeterReadDateOld);
            this.grpMoveout.Controls.Add(this.txtCurrentReadOld);
            this.grpMoveout.Location = new System.Drawing.Point(10, 10);
            this.grpMoveout.Name = "grpMoveout";
            this.grpMoveout.Size = new System.Drawing.Size(240, 516);
            this.grpMoveout.TabIndex = 0;
            this.grpMoveout.TabStop = false;
            this.grpMoveout.Tag = "grpMoveOut";
            this.grpMoveout.Text = "Move-Out";
            // 
            // ltgFrom
            // 
            this.ltgFrom.LabelText = "From:";
            this.ltgFrom.Location = new System.Drawing.Point(10, 15);
            this.ltgFrom.Name = "ltgFrom";
            this.ltgFrom.Size = new System.Drawing.Size(220, 100);
            this.ltgFrom.TabIndex = 10;
            this.ltgFrom.Tag = "ldpDateRangeInitial";
            this.ltgFrom.TextBoxHeight = 80;
            this.ltgFrom.TextBoxMultiline = true;
            this.ltgFrom.TextBoxReadOnly = true;
            this.ltgFrom.TextBoxScrollBar = System.Windows.Forms.ScrollBars.Vertical;
            // 
            // ldpMeterReadDateOld
            // 
            this.ldpMeterReadDateOld.DatePickerValue = new System.DateTime(2005, 8, 30, 16, 45, 17, 202);
            this.ldpMeterReadDateOld.LabelText = "Reading Date:";
            this.ldpMeterReadDateOld.Location = new System.Drawing.Point(122, 125);
            this.ldpMeterReadDateOld.Name = "ldpMeterReadDateOld";
            this.ldpMeterReadDateOld.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.Equal;
            this.ldpMeterReadDateOld.Size = new System.Drawing.Size(100, 36);
            this.ldpMeterReadDateOld.TabIndex = 30;
            this.ldpMeterReadDateOld.Tag = "ldpReadingDt";
            // 
            // txtCurrentReadOld
            // 
            this.txtCurrentReadOld.AllowNegative = true;
            this.txtCurrentReadOld.compareValidation = false;
            this.txtCurrentReadOld.ControlToCompare = null;
            this.txtCurrentReadOld.IsMandatory = false;
            this.txtCurrentReadOld.IsRequired = false;
            this.txtCurrentReadOld.LabelTabIndex = 0;
            this.txtCurrentReadOld.LabelText = "Move-In Reading:";
            this.txtCurrentReadOld.Location = new System.Drawing.Point(10, 125);
            this.txtCurrentReadOld.MinimumValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtCurrentReadOld.Name = "txtCurrentReadOld";
            this.txtCurrentReadOld.Precision = ((byte)(15));
            this.txtCurrentReadOld.Scale = ((byte)(5));
            this.txtCurrentReadOld.Size = new System.Drawing.Size(102, 36);
            this.txtCurrentReadOld.TabIndex = 20;
            this.txtCurrentReadOld.Tag = "ltgMoveoutReading";
            this.txtCurrentReadOld.TextBoxCausesValidation = true;
            this.txtCurrentReadOld.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.txtCurrentReadOld.TextBoxEnabled = true;
            this.txtCurrentReadOld.TextBoxMaxLength = 16;
            this.txtCurrentReadOld.TextBoxMultiline = false;
            this.txtCurrentReadOld.TextBoxPasswordChar = '\0';
            this.txtCurrentReadOld.TextBoxReadOnly = false;
            this.txtCurrentReadOld.TextBoxTabIndex = 2;
            this.txtCurrentReadOld.TextBoxText = "";
            this.txtCurrentReadOld.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.txtCurrentReadOld.TextBoxWidth = 101;
            this.txtCurrentReadOld.ValueToCompare = null;
            // 
            // grpMovein
            // 
            this.grpMovein.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpMovein.Controls.Add(this.ltgUnitNo);
            this.grpMovein.Controls.Add(this.ltgTo);
            this.grpMovein.Controls.Add(this.ldpMeterReadDate);
            this.grpMovein.Controls.Add(this.txtCurrentRead);
            this.grpMovein.Controls.Add(this.txtEmailAddrs);
            this.grpMovein.Controls.Add(this.txtPhoneNo);
            this.grpMovein.Controls.Add(this.ltgAreaCode);
            this.grpMovein.Controls.Add(this.txtZipCode);
            this.grpMovein.Controls.Add(this.lcgStateID);
            this.grpMovein.Controls.Add(this.txtCity);
            this.grpMovein.Controls.Add(this.txtBuildingNo);
            this.grpMovein.Controls.Add(this.lblCustomerName);
            this.grpMovein.Controls.Add(this.txtCustomerAdrs1);
            this.grpMovein.Controls.Add(this.grdDemographicVa);
            this.grpMovein.Location = new System.Drawing.Point(260, 10);
            this.grpMovein.Name = "grpMovein";
            this.grpMovein.Size = new System.Drawing.Size(329, 516);
            this.grpMovein.TabIndex = 40;
            this.grpMovein.TabStop = false;
            this.grpMovein.Tag = "grpMoveIn";
            this.grpMovein.Text = "Move-In";
            // 
            // ltgUnitNo
            //
            this.ltgUnitNo.LabelText = "Unit No.:";
            this.ltgUnitNo.Location = new System.Drawing.Point(180, 171);
            this.ltgUnitNo.Name = "ltgUnitNo";
            this.ltgUnitNo.Size = new System.Drawing.Size(139, 36);
            this.ltgUnitNo.TabIndex = 90;
            this.ltgUnitNo.Tag = "ltgUnitNo";
            this.ltgUnitNo.TextBoxMaxLength = 25; 
            // 
            // ltgTo
            // 
            this.ltgTo.LabelText = "To:";
            this.ltgTo.Location = new System.Drawing.Point(10, 15);
            this.ltgTo.Name = "ltgTo";
            this.ltgTo.Size = new System.Drawing.Size(309, 100);
            this.ltgTo.TabIndex = 50;
            this.ltgTo.Tag = "ldpDateRangeTo";
            this.ltgTo.TextBoxHeight = 80;
            this.ltgTo.TextBoxMultiline = true;
            this.ltgTo.TextBoxReadOnly = true;
            this.ltgTo.TextBoxScrollBar = System.Windows.Forms.ScrollBars.Vertical;
            // 
            // ldpMeterReadDate
            // 
            this.ldpMeterReadDate.DatePickerValue = new System.DateTime(2005, 8, 30, 16, 45, 17, 265);
            this.ldpMeterReadDate.LabelText = "Reading Date:";
            this.ldpMeterReadDate.Location = new System.Drawing.Point(120, 355);
            this.ldpMeterReadDate.Name = "ldpMeterReadDate";
            this.ldpMeterReadDate.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.Equal;
            this.ldpMeterReadDate.Size = new System.Drawing.Size(100, 36);
            this.ldpMeterReadDate.TabIndex = 170;
            this.ldpMeterReadDate.Tag = "ldpReadingDt";
            // 
            // txtCurrentRead
            // 
            this.txtCurrentRead.AllowNegative = true;
            this.txtCurrentRead.compareValidation = false;
            this.txtCurrentRead.ControlToCompare = null;
            this.txtCurrentRead.IsMandatory = false;
            this.txtCurrentRead.IsRequired = false;
            this.txtCurrentRead.LabelTabIndex = 0;
            this.txtCurrentRead.LabelText = "Move-In Reading:";
            this.txtCurrentRead.Location = new System.Drawing.Point(10, 355);
            this.txtCurrentRead.MinimumValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtCurrentRead.Name = "txtCurrentRead";
            this.txtCurrentRead.Precision = ((byte)(15));
            this.txtCurrentRead.Scale = ((byte)(5));
            this.txtCurrentRead.Size = new System.Drawing.Size(102, 36);
            this.txtCurrentRead.TabIndex = 160;
            this.txtCurrentRead.Tag = "ltgMoveinReading";
            this.txtCurrentRead.TextBoxCausesValidation = true;
            this.txtCurrentRead.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.txtCurrentRead.TextBoxEnabled = true;
            this.txtCurrentRead.TextBoxMaxLength = 16;
            this.txtCurrentRead.TextBoxMultiline = false;
            this.txtCurrentRead.TextBoxPasswordChar = '\0';
            this.txtCurrentRead.TextBoxReadOnly = false;
            this.txtCurrentRead.TextBoxTabIndex = 2;
            this.txtCurrentRead.TextBoxText = "";
            this.txtCurrentRead.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.txtCurrentRead.TextBoxWidth = 101;
            this.txtCurrentRead.ValueToCompare = null;
            // 
            // txtEmailAddrs
            // 
            this.txtEmailAddrs.LabelText = "Email Address:";
            this.txtEmailAddrs.Location = new System.Drawing.Point(10, 309);
            this.txtEmailAddrs.Name = "txtEmailAddrs";
            this.txtEmailAddrs.Size = new System.Drawing.Size(309, 36);
            this.txtEmailAddrs.TabIndex = 150;
            this.txtEmailAddrs.Tag = "ltgEmailAddress";
            this.txtEmailAddrs.TextBoxMaxLength = 50;
            this.txtEmailAddrs.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.Email;
            // 
            // txtPhoneNo
            // 
            this.txtPhoneNo.LabelText = "Phone No.:";
            this.txtPhoneNo.Location = new System.Drawing.Point(169, 263);
            this.txtPhoneNo.Name = "txtPhoneNo";
            this.txtPhoneNo.Size = new System.Drawing.Size(151, 36);
            this.txtPhoneNo.TabIndex = 140;
            this.txtPhoneNo.Tag = "ltgPhone";
            this.txtPhoneNo.TextBoxMaxLength = 25;
            // 
            // ltgAreaCode
            // 
            this.ltgAreaCode.LabelText = "Area code:";
            this.ltgAreaCode.Location = new System.Drawing.Point(10, 263);
            this.ltgAreaCode.Name = "ltgAreaCode";
            this.ltgAreaCode.Size = new System.Drawing.Size(149, 36);
            this.ltgAreaCode.TabIndex = 130;
            this.ltgAreaCode.Tag = "ltgAreaCode";
            this.ltgAreaCode.TextBoxMaxLength = 6;
            // 
            // txtZipCode
            // 
            this.txtZipCode.IsMandatory = false;
            this.txtZipCode.LabelText = "Zip:";
            this.txtZipCode.Location = new System.Drawing.Point(231, 217);
            this.txtZipCode.Name = "txtZipCode";
            this.txtZipCode.Size = new System.Drawing.Size(88, 36);
            this.txtZipCode.TabIndex = 120;
            this.txtZipCode.Tag = "ltgCompanyZip";
            this.txtZipCode.TextBoxMaxLength = 25;
            // 
            // lcgStateID
            // 
            this.lcgStateID.AddBlankRow = false;
            this.lcgStateID.ComboBoxCausesValidation = true;
            this.lcgStateID.ComboBoxDataSource = null;
            this.lcgStateID.ComboBoxDescriptionMember = "";
            this.lcgStateID.ComboBoxDisplayMember = "";
            this.lcgStateID.ComboBoxEnabled = true;
            this.lcgStateID.ComboBoxItemHeight = 13;
            this.lcgStateID.ComboBoxMaxDropDownItems = 8;
            this.lcgStateID.ComboBoxMaxLength = 0;
            this.lcgStateID.ComboBoxSelectedIndex = -1;
            this.lcgStateID.ComboBoxSelectedItem = null;
            this.lcgStateID.ComboBoxSelectedText = "";
            this.lcgStateID.ComboBoxSelectedValue = null;
            this.lcgStateID.ComboBoxShowDescription = false;
            this.lcgStateID.ComboBoxSorted = false;
            this.lcgStateID.ComboBoxTabIndex = 2;
            this.lcgStateID.ComboBoxText = "";
            this.lcgStateID.ComboBoxValueMember = "";
            this.lcgStateID.ComboBoxWidth = 81;
            this.lcgStateID.IsRequired = false;
            this.lcgStateID.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.TopLeft;
            this.lcgStateID.LabelTabIndex = 0;
            this.lcgStateID.LabelText = "State:";
            this.lcgStateID.LabelWidth = 35;
            this.lcgStateID.Location = new System.Drawing.Point(140, 217);
            this.lcgStateID.Name = "lcgStateID";
            this.lcgStateID.SelectedValue = null;
            this.lcgStateID.Size = new System.Drawing.Size(81, 37);
            this.lcgStateID.TabIndex = 110;
            this.lcgStateID.Tag = "lcgState";
            this.lcgStateID.ViewEnabled = false;
            // 
            // txtCity
            // 
            this.txtCity.LabelText = "City:";
            this.txtCity.Location = new System.Drawing.Point(10, 217);
            this.txtCity.Name = "txtCity";
            this.txtCity.Size = new System.Drawing.Size(120, 36);
            this.txtCity.TabIndex = 100;
            this.txtCity.Tag = "ltgCity";
            this.txtCity.TextBoxMaxLength = 50;
            // 
            // txtBuildingNo
            // 
            this.txtBuildingNo.LabelText = "Building No.:";
            this.txtBuildingNo.Location = new System.Drawing.Point(10, 171);
            this.txtBuildingNo.Name = "txtBuildingNo";
            this.txtBuildingNo.Size = new System.Drawing.Size(160, 36);
            this.txtBuildingNo.TabIndex = 80;
            this.txtBuildingNo.Tag = "ltgBuildingNo";
            this.txtBuildingNo.TextBoxMaxLength = 25;
            // 
            // lblCustomerName
            // 
            this.lblCustomerName.IsLabelFromResource = true;
            this.lblCustomerName.Location = new System.Drawing.Point(10, 125);
            this.lblCustomerName.Name = "lblCustomerName";
            this.lblCustomerName.Size = new System.Drawing.Size(82, 13);
            this.lblCustomerName.TabIndex = 60;
            this.lblCustomerName.Tag = "lblCustomerName";
            this.lblCustomerName.Text = "Customer Name";
            // 
            // txtCustomerAdrs1
            // 
            this.txtCustomerAdrs1.IsMandatory = true;
            this.txtCustomerAdrs1.LabelText = "Billing Address:";
            this.txtCustomerAdrs1.Location = new System.Drawing.Point(10, 125);
            this.txtCustomerAdrs1.Name = "txtCustomerAdrs1";
            this.txtCustomerAdrs1.Size = new System.Drawing.Size(309, 36);
            this.txtCustomerAdrs1.TabIndex = 70;
            this.txtCustomerAdrs1.Tag = "ltgBillAddrs";
            this.txtCustomerAdrs1.TextBoxMaxLength = 100;
            // 
            // grdDemographicVa
            // 
            this.grdDemographicVa.AlternatingBackColor = System.Drawing.SystemColors.ControlLight;
            this.grdDemographicVa.DataMember = "";
            this.grdDemographicVa.EnableMultipleSelection = false;
            this.grdDemographicVa.Location = new System.Drawing.Point(10, 401);
            this.grdDemographicVa.Name = "grdDemographicVa";
            this.grdDemographicVa.ParentElement = null;
            this.grdDemographicVa.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.MultiCheck;
            this.grdDemographicVa.Size = new System.Drawing.Size(309, 105);
            this.grdDemographicVa.TabIndex = 180;
            this.grdDemographicVa.Tag = "grdDemographicVa";
            // 
            // EditTransferCustomer
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(600, 565);
            this.Controls.Add(this.grpMovein);
            this.Controls.Add(this.grpMoveout);
            this.Name = "EditTransferCustomer";
            this.Text = "Edit Transfer Customer";
            this.Controls.SetChildIndex(this.grpMoveout, 0);
            this.Controls.SetChildIndex(this.grpMovein, 0);
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.grpMoveout.ResumeLayout(false);
            this.grpMovein.ResumeLayout(false);
            this.grpMovein.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDemographicVa)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Text shown read-only in the To box; it is copied only in PreLoadData, so it must be
        /// assigned before the form loads.
        /// </summary>
        public string MoveInDetails
        {
            get { return strMoveInCustDetails; }
            set { strMoveInCustDetails = value; }
        }

        /// <summary>
        /// Text shown read-only in the From box; like MoveInDetails, it must be set before
        /// PreLoadData runs.
        /// </summary>
        public string TransferDetails
        {
            get { return strTransferCustDetails; }
            set { strTransferCustDetails = value; }
        }
        #endregion NordabexControls

        #region Overridden CustomMethods

        /// <summary>
        /// Returns false and shows a message when the data source is null or has no rows, so
        /// loading stops before the base preload runs.
        /// </summary>
        public override bool PreLoadData()
        {
            #region userdefined

            if (base.DataSource != null)
            {
                if (((DataTable)base.DataSource).Rows.Count > 0)
                {
                    // The state list is fetched only when there is data to edit; a null result
                    // leaves the State combo unbound.
                    DataTable dtb = RemoteObjects.Invoke<ICodeLibrary, DataTable>(objCodeLib => objCodeLib.ListStates());
                    if (dtb != null)
                    {
                        lcgStateID.Bind(dtb, "StateAbv", "StateID");
                    } 

                    ltgFrom.TextBoxText = TransferDetails;
                    ltgTo.TextBoxText = MoveInDetails;
                    // Only the first row is read; a DBNull in this column makes Convert.ToInt32
                    // throw here.
                    MovetypeId = Convert.ToInt32(((DataTable)base.DataSource).Rows[0]["MoveInTransferID"]);
                    // Runs after MovetypeId is set, because the grid query depends on it.
                    PopulateGrid();
                }
                else
                { MessageBox.Show(this, "In-Sufficient data, please check the details entered while Transfering Customer", Text, MessageBoxButtons.OK, MessageBoxIcon.Information); return false; }
            }
            else
            { MessageBox.Show(this, "In-Sufficient data, please check the details entered while Transfering Customer", Text, MessageBoxButtons.OK, MessageBoxIcon.Information); return false; }
            return base.PreLoadData();
            #endregion userdefined
        }
        public override void FormLoad()
        {
            #region userdefined
            base.FormLoad();
            if (base.DataSource != null)
            {
                // Bindings are made only when there is a source, so the boxes below may still be
                // empty.
                base.SetDataBindings();
            }
            // A phone or area code that is blank or only spaces is filled with zeros ("00000",
            // "000"). Save writes these boxes back, so a value left blank at load is stored as
            // zeros unless the user edits it.
            if (txtPhoneNo.TextBoxText.Trim().Length == 0)
            {
                txtPhoneNo.TextBoxText = "00000";
            }
            if (ltgAreaCode.TextBoxText.Trim().Length == 0)
            {
                ltgAreaCode.TextBoxText = "000";
            }
            // Casing is applied last, after bindings have filled the boxes.
            DisplayTextUpperCase();

            #endregion userdefined
        }
        protected override bool Save()
        {
            #region userdefined
            try
            {
                ((DataSet)base.DataSource).Tables[0].Rows[0]["UserAltered"] = Convert.ToInt32(NORDABEXInit.UserIDNo);
                ((DataSet)base.DataSource).Tables[0].Rows[0]["PhoneNo"] = txtPhoneNo.TextBoxText;
                ((DataSet)base.DataSource).Tables[0].Rows[0]["AreaCode"] = ltgAreaCode.TextBoxText;
                grdDemographicVa.GetXML();
                ((DataSet)base.DataSource).Tables.Add(dtbDemographic);

                // One service call carries both the edited row and the demographic values, built
                // from the base form's XML.
                RemoteObjects.Invoke<IProperty>(objProp => objProp.EditMoveInTransferDetails(base.GetXML()));


                return true;
            }
            catch (FacadeException ex)
            {
                // Service faults are turned into a message with eprValidate, and returning false
                // keeps the form open.
                MessageBox.Show(this, CustomMessage.Get(ex, eprValidate, this), Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            #endregion userdefined
        }

        #endregion Overridden

        #region HelperMethods

        private void PopulateGrid()
        {
            #region userdefined
            try
            {
                // If the service returns null, setting TableName throws and the general handler
                // below reports it.
                dtbDemographic = RemoteObjects.Invoke<IProperty, DataTable>(objProp => objProp.GetDemographicValue(MovetypeId)); 
                dtbDemographic.TableName = "Demographic";

                // Styles are added only once; each ApplyGridStyles call adds a new table style, so
                // reloading would otherwise stack duplicates.
                if (grdDemographicVa.TableStyles.Count == 0)
                {
                    ApplyGridStyles();
                }

                grdDemographicVa.DataSource = dtbDemographic;
            }
            catch (FacadeException ex)
            {
                // Service faults show their own message here, unlike Save, which formats them
                // through CustomMessage.
                MessageBox.Show(this.Owner, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this.Owner, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

            #endregion userdefined
        }

        /// <summary>
        /// Builds a two-column style: a read-only description and an editable decimal value. It
        /// binds the table and allows no deletes or new rows, so users can change values but not
        /// the set of rows.
        /// </summary>
        private void ApplyGridStyles()
        {
            #region userdefined

            DataGridTableStyle dataGridTableStyle = new DataGridTableStyle();
            // MappingName must equal the DataTable's TableName, "Demographic", or the DataGrid
            // ignores this style.
            dataGridTableStyle.MappingName = "Demographic";
            dataGridTableStyle.RowHeadersVisible = false;

            DataGridStringColumn validationDescriptionGridColumnStyle = new DataGridStringColumn();
            // Read-only text column bound to the DemographicVa field, with no header.
            validationDescriptionGridColumnStyle.MappingName = "DemographicVa";
            validationDescriptionGridColumnStyle.HeaderText = "";
            validationDescriptionGridColumnStyle.ReadOnly = true;
            validationDescriptionGridColumnStyle.Width = 230;

            // Editable value column: with Precision 7 and Scale 2 it holds five integer digits and
            // two decimals, for example 12345.67, which is exactly 8 characters and fits MaxLength
            // 8.
            DataGridDecimalColumn VacancyGridColumnStyle = new DataGridDecimalColumn();
            VacancyGridColumnStyle.MappingName = "DeValue";
            VacancyGridColumnStyle.HeaderText = "";
            VacancyGridColumnStyle.Width = 74;
            VacancyGridColumnStyle.ReadOnly = false;
            VacancyGridColumnStyle.AllowNegative = false;
            VacancyGridColumnStyle.MinimumValue = 0;
            VacancyGridColumnStyle.Precision = 7;
            VacancyGridColumnStyle.Scale = 2;
            VacancyGridColumnStyle.MaxLength = 8;

            dataGridTableStyle.GridColumnStyles.Add(validationDescriptionGridColumnStyle);
            dataGridTableStyle.GridColumnStyles.Add(VacancyGridColumnStyle);

            grdDemographicVa.TableStyles.Add(dataGridTableStyle);
            dtbDemographic.TableName = "Demographic";
            grdDemographicVa.DataSource = dtbDemographic;
            grdDemographicVa.ReadOnly = false;
            grdDemographicVa.AllowDelete = false;
            // Stops the grid from offering a blank row for new entries.
            dtbDemographic.DefaultView.AllowNew = false;

            if (grdDemographicVa.TableStyles.Count <= 0)
                grdDemographicVa.TableStyles.Add(dataGridTableStyle);

            #endregion userdefined
        }


        /// <summary>
        /// Forces upper case only on the address, area code, unit and From/To boxes when the global
        /// setting is on. Phone, email and reading boxes keep normal casing.
        /// </summary>
        private void DisplayTextUpperCase()
        {
            if (NORDABEXInit.IsTextUpperCase)
            {
                ltgAreaCode.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
                ltgFrom.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
                ltgTo.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
                ltgUnitNo.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
                txtZipCode.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
                txtCustomerAdrs1.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
                txtCity.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
                txtBuildingNo.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
            }

        }
        #endregion HelperMethods
    }
}
