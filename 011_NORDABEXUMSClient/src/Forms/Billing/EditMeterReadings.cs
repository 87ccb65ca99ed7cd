/*
 * Lets a user review and correct the unbilled meter readings of one register installation, then
 * save them, delete unbilled usage or preview a report for the selected register. PreLoadData
 * builds the grid's table style and then calls PopulateGrid. PopulateGrid fetches the readings for
 * RegisterInstallationID, adds any missing working columns, and binds the table both to the grid
 * and to a copy that feeds the prior-read controls. Cell edits recompute ActualConsumption and
 * carry a changed read or read date into the row whose PriorReadID equals the edited row's
 * CurrentReadID. Save sends the grid as XML to the billing service, while the delete buttons first
 * remove unbilled usage on the server and then save and reload, sharing dtbMeterReadings,
 * frmDeleteBtn and the grid Position throughout.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.Client.Common;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using NORDABEX.UMS.FWK.UI.TableStyle;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.Button;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.FWK.UI.TextBox;
using NORDABEX.UMS.Interfaces;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using NORDABEX.UMS.FWK.UI.Label;
using ClientExceptionName = NORDABEX.UMS.Client.Utils.Enumerations.ClientExceptionName;
using ErrorType = NORDABEX.UMS.Client.Utils.Enumerations.ErrorType;
using ReportAction = NORDABEX.UMS.FWK.UI.ControlEnumerations.ReportAction;
using ReportName = NORDABEX.UMS.Shared.Models.Reports.ReportTypeEnum;
using ReportSubType = NORDABEX.UMS.Shared.Models.Reports.ReportView;

namespace NORDABEX.UMS.Client.Forms.Billing
{
    /// <summary>
    /// Summary description for EditMeterReadings.
    /// </summary>
    public class EditMeterReadings : NordabexBaseEditForm
    {

        /// <summary>
        /// Set in PreLoadData before ApplyGridStyle runs, because the situation-code lookup and the
        /// CompanyID column default in PopulateGrid both read it.
        /// </summary>
        private int intCompanyID;
        /// <summary>
        /// Holds the CurrentRead parsed in CurrentRead_Leave; that value is then written into the
        /// PriorRead of the row that follows the edited reading.
        /// </summary>
        private decimal decCurrentRead;
        private decimal decPREVRead;
        private decimal decAdjustmentNo;
        private decimal decMeterMultiplier;
        private int intAdjustmentTypeID;
        private byte bytMeterDials;
        private byte bytMeterDecimals;

        /// <summary>
        /// Bound to dtbMeterReadings. Grid positions are used both as DefaultView indexes and as
        /// table row indexes elsewhere, so they only match while the view is unsorted.
        /// </summary>
        private NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridBaseEx grdMeterReadings;
        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnPrint;
        /// <summary>
        /// Read-only multiline box that FormatMessages fills with the ReadException text of the
        /// current grid row.
        /// </summary>
        private NORDABEX.UMS.FWK.UI.TextBox.StringTextBox ltgReadException;
        private NordabexGroupBox grpDetails;
        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnSave;
        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnDelete;
        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnDeleteAll;
        private NORDABEX.UMS.FWK.UI.Label.NordabexLabel lblMeterMessages;
        private System.ComponentModel.IContainer components;
        private NORDABEX.UMS.FWK.UI.Label.NordabexLabel lblMandatory;
        private int intPermision;

        /// <summary>
        /// Replaced on every PopulateGrid call by the service result; its MeterReadings table
        /// becomes dtbMeterReadings.
        /// </summary>
        DataSet dsMeterReadings = new DataSet();
        /// <summary>
        /// The table bound to the grid and sent on Save. ApplyGridStyle first assigns a table built
        /// from the grid style, and PopulateGrid then replaces it with the service table.
        /// </summary>
        DataTable dtbMeterReadings = new DataTable();
        DataTable dtbSituationCode = new DataTable();
        /// <summary>
        /// An independent copy of the loaded readings, used only to bind the prior read date and
        /// prior read controls. Edits to those controls land in this copy, and ltgStartRead_Leave
        /// and ldpStartDate_DatePickerValueChanged push them into row 0 of dtbMeterReadings.
        /// </summary>
        DataTable dtbStartReading = new DataTable();
        private NordabexLblDatePickerControl ldpStartDate;
        private NordabexLblDecTxtGrp ltgStartRead;
        /// <summary>
        /// Set true by DeleteUnbilledUsage before its confirmation prompt, so PopulateGrid does not
        /// show the no-readings message after a delete. It stays true until a PopulateGrid call
        /// finds at least one row.
        /// </summary>
        bool frmDeleteBtn = false;

        /// <summary>
        /// Only builds the controls; no data is loaded here, since that happens in the PreLoadData
        /// and FormLoad overrides.
        /// </summary>
        public EditMeterReadings()
        {
            //
            // Required for Windows Form Designer support
            //
            this.InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // components holds the designer-created components registered with it, such as the
                // text box, labels and grid, so disposing it releases them together.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpDetails = new NordabexGroupBox(this.components);
            this.ltgStartRead = new NordabexLblDecTxtGrp();
            this.ldpStartDate = new NordabexLblDatePickerControl();
            this.btnSave = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.btnDelete = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.btnDeleteAll = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.btnPrint = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.ltgReadException = new NORDABEX.UMS.FWK.UI.TextBox.StringTextBox(this.components);
            this.lblMeterMessages = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.grdMeterReadings = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridBaseEx(this.components);
            this.lblMandatory = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.grpDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdMeterReadings)).BeginInit();
            this.SuspendLayout();
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.CancelBtnVisible = true;
            this.ocgOKCancel.Location = new System.Drawing.Point(479, 488);
            this.ocgOKCancel.TabIndex = 1;
            this.ocgOKCancel.Tag = "ocgOKCancel";
            // 
            // grpDetails
            // 
            this.grpDetails.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpDetails.Controls.Add(this.ltgStartRead);
            this.grpDetails.Controls.Add(this.ldpStartDate);
            this.grpDetails.Controls.Add(this.btnSave);
            this.grpDetails.Controls.Add(this.btnDelete);
            this.grpDetails.Controls.Add(this.btnDeleteAll);
            this.grpDetails.Controls.Add(this.btnPrint);
            this.grpDetails.Controls.Add(this.ltgReadException);
            this.grpDetails.Controls.Add(this.lblMeterMessages);
            this.grpDetails.Controls.Add(this.grdMeterReadings);
            this.grpDetails.Location = new System.Drawing.Point(10, 10);
            this.grpDetails.Name = "grpDetails";
            this.grpDetails.Size = new System.Drawing.Size(712, 471);
            this.grpDetails.TabIndex = 0;
            this.grpDetails.TabStop = false;
            this.grpDetails.Tag = "grpDetails";
            this.grpDetails.Text = "Details";
            // 
            // ltgStartRead
            // 
            this.ltgStartRead.AllowNegative = false;
            this.ltgStartRead.compareValidation = false;
            this.ltgStartRead.ControlToCompare = null;
            this.ltgStartRead.IsMandatory = false;
            this.ltgStartRead.IsRequired = false;
            this.ltgStartRead.LabelTabIndex = 0;
            this.ltgStartRead.LabelText = "Prior read:";
            this.ltgStartRead.Location = new System.Drawing.Point(160, 20);
            this.ltgStartRead.MinimumValue = new decimal(new int[] {
            0,
            0,
            0,
            65536});
            this.ltgStartRead.Name = "ltgStartRead";
            this.ltgStartRead.Precision = ((byte)(20));
            this.ltgStartRead.Scale = ((byte)(5));
            this.ltgStartRead.Size = new System.Drawing.Size(115, 36);
            this.ltgStartRead.TabIndex = 1;
            this.ltgStartRead.Tag = "ltgPriorRead";
            this.ltgStartRead.TextBoxCausesValidation = true;
            this.ltgStartRead.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgStartRead.TextBoxEnabled = true;
            this.ltgStartRead.TextBoxMaxLength = 32767;
            this.ltgStartRead.TextBoxMultiline = false;
            this.ltgStartRead.TextBoxPasswordChar = '\0';
            this.ltgStartRead.TextBoxReadOnly = false;
            this.ltgStartRead.TextBoxTabIndex = 2;
            this.ltgStartRead.TextBoxText = "";
            this.ltgStartRead.TextBoxWidth = 115;
            this.ltgStartRead.ValueToCompare = null;
            this.ltgStartRead.Leave += new System.EventHandler(this.ltgStartRead_Leave);
            // 
            // ldpStartDate
            // 
            this.ldpStartDate.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ldpStartDate.DatePickerCustomFormat = string.Format("{0} {1}", System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern, System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern);
            this.ldpStartDate.LabelText = "Prior read date:";
            this.ldpStartDate.Location = new System.Drawing.Point(10, 20);
            this.ldpStartDate.Name = "ldpStartDate";
            this.ldpStartDate.Size = new System.Drawing.Size(145, 36);
            this.ldpStartDate.TabIndex = 0;
            this.ldpStartDate.Tag = "ldpPriorDate";
            this.ldpStartDate.DatePickerValueChanged += new System.EventHandler(this.ldpStartDate_DatePickerValueChanged);
            // 
            // btnSave
            // 
            this.btnSave.BackColor = System.Drawing.SystemColors.Control;
            this.btnSave.Location = new System.Drawing.Point(596, 426);
            this.btnSave.Name = "btnSave";
            this.btnSave.ParentElement = null;
            this.btnSave.SelectNextWhenDisabled = true;
            this.btnSave.Size = new System.Drawing.Size(108, 23);
            this.btnSave.TabIndex = 8;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = false;
            // 
            // btnDelete
            // 
            this.btnDelete.BackColor = System.Drawing.SystemColors.Control;
            this.btnDelete.Location = new System.Drawing.Point(596, 368);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.ParentElement = null;
            this.btnDelete.SelectNextWhenDisabled = true;
            this.btnDelete.Size = new System.Drawing.Size(108, 23);
            this.btnDelete.TabIndex = 6;
            this.btnDelete.Text = "Delete";
            this.btnDelete.UseVisualStyleBackColor = false;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnDeleteAll
            // 
            this.btnDeleteAll.BackColor = System.Drawing.SystemColors.Control;
            this.btnDeleteAll.Location = new System.Drawing.Point(596, 397);
            this.btnDeleteAll.Name = "btnDeleteAll";
            this.btnDeleteAll.ParentElement = null;
            this.btnDeleteAll.SelectNextWhenDisabled = true;
            this.btnDeleteAll.Size = new System.Drawing.Size(108, 23);
            this.btnDeleteAll.TabIndex = 7;
            this.btnDeleteAll.Text = "Delete All";
            this.btnDeleteAll.UseVisualStyleBackColor = false;
            this.btnDeleteAll.Click += new System.EventHandler(this.btnDeleteAll_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.BackColor = System.Drawing.Color.FromArgb(0, 212, 208, 200);
            this.btnPrint.Location = new System.Drawing.Point(596, 339);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.ParentElement = null;
            this.btnPrint.SelectNextWhenDisabled = true;
            this.btnPrint.Size = new System.Drawing.Size(108, 23);
            this.btnPrint.TabIndex = 5;
            this.btnPrint.Tag = "btnPreview";
            this.btnPrint.Text = "Print";
            this.btnPrint.UseVisualStyleBackColor = false;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // ltgReadException
            // 
            this.ltgReadException.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.ltgReadException.Enabled = false;
            this.ltgReadException.Location = new System.Drawing.Point(10, 355);
            this.ltgReadException.Multiline = true;
            this.ltgReadException.Name = "ltgReadException";
            this.ltgReadException.ReadOnly = true;
            this.ltgReadException.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.ltgReadException.Size = new System.Drawing.Size(256, 104);
            this.ltgReadException.TabIndex = 4;
            this.ltgReadException.Tag = "ltgReadException";
            // 
            // lblMeterMessages
            // 
            this.lblMeterMessages.IsLabelFromResource = true;
            this.lblMeterMessages.Location = new System.Drawing.Point(10, 339);
            this.lblMeterMessages.Name = "lblMeterMessages";
            this.lblMeterMessages.Size = new System.Drawing.Size(58, 13);
            this.lblMeterMessages.TabIndex = 3;
            this.lblMeterMessages.Tag = "lblMeterMessages";
            this.lblMeterMessages.Text = "Messages:";
            // 
            // grdMeterReadings
            // 
            this.grdMeterReadings.DataMember = "";
            this.grdMeterReadings.EnableMultipleSelection = false;
            this.grdMeterReadings.Location = new System.Drawing.Point(10, 62);
            this.grdMeterReadings.Name = "grdMeterReadings";
            this.grdMeterReadings.ParentElement = null;
            this.grdMeterReadings.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.One;
            this.grdMeterReadings.Size = new System.Drawing.Size(694, 272);
            this.grdMeterReadings.TabIndex = 2;
            this.grdMeterReadings.Tag = "grdMeterReadings";
            // 
            // lblMandatory
            // 
            this.lblMandatory.IsLabelFromResource = true;
            this.lblMandatory.Location = new System.Drawing.Point(0, 0);
            this.lblMandatory.Name = "lblMandatory";
            this.lblMandatory.Size = new System.Drawing.Size(0, 16);
            this.lblMandatory.TabIndex = 0;
            // 
            // EditMeterReadings
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(734, 512);
            this.Controls.Add(this.grpDetails);
            this.Name = "EditMeterReadings";
            this.SaveButton = this.btnSave;
            this.Tag = "EditMeterReadings";
            this.Text = "Edit Readings";
            this.Controls.SetChildIndex(this.grpDetails, 0);
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.grpDetails.ResumeLayout(false);
            this.grpDetails.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdMeterReadings)).EndInit();
            this.ResumeLayout(false);
        }

        #region Properties

        /// <summary>
        /// Must be set before PreLoadData, because PopulateGrid passes it to
        /// ListMeterReadingsUnbilled; the delete path reads the installation ID from the row
        /// instead.
        /// </summary>
        public int RegisterInstallationID { get; set; }

        /// <summary>
        /// Reset to false in FormLoad and set true once UpdateMeterReadings returns without
        /// throwing, so a caller can tell whether anything reached the server.
        /// </summary>
        public bool HasSavedChanged { get; set; }

        public DataSet LimitOptionsForExceptionsDataSet { get; set; }

        #endregion

        #region Required Overrides

        /// <summary>
        /// Records permissions, restricts the delete buttons, then builds the grid style and loads
        /// the data. It returns false when loading fails or no readings exist. ApplyGridStyle must
        /// run first because PopulateGrid looks up the table style by name to wire per-row
        /// precision; without the style that wiring is skipped.
        /// </summary>
        public override bool PreLoadData()
        {
            try
            {
                // The billing permission goes both to intPermision and to the base PermissionID,
                // while the delete buttons and editable cells are governed by the Inventory
                // activity instead.
                intPermision = AccessManager.GetPermission((int)UMSActivity.Chapter_3_Billing);
                this.PermissionID = AccessManager.GetPermission((int)UMSActivity.Chapter_3_Billing);
                intCompanyID = NORDABEXInit.CompanyID;

                // Both delete buttons need at least CanDelete on the Inventory activity.
                btnDelete.ActivityForm = UMSActivity.Chapter_3_Inventory;
                btnDelete.MinPermission = AccessPermission.CanDelete;

                btnDeleteAll.ActivityForm = UMSActivity.Chapter_3_Inventory;
                btnDeleteAll.MinPermission = AccessPermission.CanDelete;

                ApplyGridStyle();
                return PopulateGrid();



            }
            catch (ExceptionManager.FacadeException ex)
            {
                // Facade exceptions carry a message ready for display; other exceptions are turned
                // into a UI message by CustomMessage.
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.UI), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Runs base loading, then disables the prior read date and prior read controls when the
        /// Inventory permission is below CanEdit, the same rule ApplyGridStyle uses for the
        /// editable grid columns.
        /// </summary>
        public override void FormLoad()
        {
            try
            {
                base.FormLoad();
                intPermision = AccessManager.GetPermission((int)UMSActivity.Chapter_3_Billing);
                if (AccessManager.GetPermission((int)UMSActivity.Chapter_3_Inventory) < (int)AccessPermission.CanEdit)
                {
                    ldpStartDate.EnableControl(false);
                    ltgStartRead.EnableControl(false);
                }

                // A fresh load starts with nothing saved, whatever value the property held before.
                HasSavedChanged = false;

                base.PermissionID = AccessManager.GetPermission((int)UMSActivity.Chapter_3_Billing);

            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.UI), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Created a table style, set the mapping name
        /// </summary>
        private void ApplyGridStyle()
        {
            try
            {

                //situation code combo box
                dtbSituationCode = WcfFactoryController.Invoke<IBillingUtils, DataTable>(b => b.ListSituationCode(intCompanyID));
                // Inserts a blank entry (ID -1, empty code and text) at index 0, so the situation
                // combo offers an empty choice ahead of the service rows.
                DataRow drSituationCode = dtbSituationCode.NewRow();
                drSituationCode["SituationCodeID"] = -1;
                drSituationCode["SituationCode"] = string.Empty;
                drSituationCode["Situation"] = string.Empty;
                dtbSituationCode.Rows.InsertAt(drSituationCode, 0);

                // The MappingName must equal the name of the service table, because PopulateGrid
                // finds this style with TableStyles[dtbMeterReadings.TableName] and the grid
                // matches styles to tables by that name.
                NordabexDataGridTableStyle tbStyleMeterRead = new NordabexDataGridTableStyle
                {
                    RowHeadersVisible = false,
                    MappingName = "MeterReadings"
                };

                #region PriorReadDate

                // Prior read date and prior read are read-only in the grid; they change only
                // through the controls above the grid or when the preceding row is edited.
                DataGridDateTimeColumn colStartDate = new DataGridDateTimeColumn();
                colStartDate.MappingName = "PriorReadDate";
                colStartDate.Width = 130;
                colStartDate.ReadOnly = true;
                colStartDate.Format = DateTimePickerFormat.Custom;
                colStartDate.CustomFormat = string.Format("{0} {1}", System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern, System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern);
                tbStyleMeterRead.GridColumnStyles.Add(colStartDate);

                #endregion

                #region PriorRead

                DataGridDecimalColumn colStartRead = new DataGridDecimalColumn();
                colStartRead.MappingName = "PriorRead";
                colStartRead.NullText = "";
                colStartRead.Width = 80;
                colStartRead.AllowNegative = false;
                colStartRead.MinimumValue = 0;
                colStartRead.Precision = 20;
                colStartRead.Scale = 5;
                colStartRead.MaxLength = 16;
                colStartRead.ReadOnly = true;
                tbStyleMeterRead.GridColumnStyles.Add(colStartRead);

                #endregion

                #region CurrentReadDate

                DataGridDateTimeColumn colReadDate = new DataGridDateTimeColumn();
                colReadDate.MappingName = "CurrentReadDate";
                colReadDate.Width = 150;
                // Editable only with at least CanEdit on the Inventory activity; the same test
                // guards CurrentRead and the situation combo.
                colReadDate.ReadOnly = AccessManager.GetPermission((int)UMSActivity.Chapter_3_Inventory) < (int)AccessPermission.CanEdit;
                colReadDate.Format = DateTimePickerFormat.Custom;
                colReadDate.CustomFormat = string.Format("{0} {1}", System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern, System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern);
                // Copies a committed date into the PriorReadDate of the following reading.
                colReadDate.DateChangeCommitted += this.colReadDate_DateChangeCommitted;
                tbStyleMeterRead.GridColumnStyles.Add(colReadDate);

                #endregion

                #region CurrentRead

                DataGridDecimalColumn colCurrentRead = new DataGridDecimalColumn();
                colCurrentRead.MappingName = "CurrentRead";
                colCurrentRead.HeaderText = "";
                colCurrentRead.NullText = "";
                colCurrentRead.Width = 80;
                colCurrentRead.ReadOnly = AccessManager.GetPermission((int)UMSActivity.Chapter_3_Inventory) < (int)AccessPermission.CanEdit;
                colCurrentRead.AllowNegative = false;
                colCurrentRead.MinimumValue = 0;
                colCurrentRead.Precision = 20;
                colCurrentRead.Scale = 5;
                colCurrentRead.MaxLength = 21;//A display format need to have one extra character for the decimal sign
                // Leaving this cell recalculates consumption for the row and for the row that
                // follows it.
                colCurrentRead.Leave += CurrentRead_Leave;
                tbStyleMeterRead.GridColumnStyles.Add(colCurrentRead);

                #endregion

                #region CurrentSituationCodeID

                // The combo stores SituationCodeID in the row, shows SituationCode, and also shows
                // the Situation text as a description.
                DataGridComboBoxColumn colStuationCodeID = new DataGridComboBoxColumn()
                {
                    MappingName = "CurrentSituationCodeID",
                    Width = 120,
                    NullText = "",
                    DataSource = dtbSituationCode.DefaultView,
                    DisplayMember = "SituationCode",
                    ValueMember = "SituationCodeID",
                    ComboBoxDescriptionMember = "Situation",
                    ShowDescription = true
                };

                colStuationCodeID.ReadOnly = AccessManager.GetPermission((int)UMSActivity.Chapter_3_Inventory) < (int)AccessPermission.CanEdit;
                // A committed situation change may ask whether to delete an open work order.
                colStuationCodeID.SelectionChangeCommitted += colSituation_SelectionChangeCommitted;
                tbStyleMeterRead.GridColumnStyles.Add(colStuationCodeID);

                #endregion

                #region ActualConsumption

                // Read-only, because CalculateActualConsumptions fills it from the row's reads,
                // multiplier, dials, decimals and adjustment.
                DataGridColumnStyle colConsumption = new DataGridDecimalColumn();
                colConsumption.MappingName = "ActualConsumption";
                colConsumption.NullText = "";
                colConsumption.HeaderText = "";
                colConsumption.Width = 80;
                colConsumption.ReadOnly = true;

                tbStyleMeterRead.GridColumnStyles.Add(colConsumption);

                #endregion

                #region RegisterReadTypeCode

                DataGridColumnStyle colRegRead = new DataGridStringColumn();
                colRegRead.MappingName = "RegisterReadTypeCode";
                colRegRead.NullText = "";
                colRegRead.HeaderText = "";
                colRegRead.Width = 50;
                colRegRead.ReadOnly = true;

                tbStyleMeterRead.GridColumnStyles.Add(colRegRead);

                #endregion

                #region Setup Highlighting

                // Colours each row from its integer ReadSeverity value, mapping the error,
                // estimate, warning and normal reading types to the matching skin highlight.
                TableHighlighter readSeverityHighlighting = new TableHighlighter("ReadSeverity", TableHighLightType.Integer);
                readSeverityHighlighting.Add(Skins.HighlightType.ErrorRow, new object[] { (int)MeterReadingXmlHighlightType.Error });
                readSeverityHighlighting.Add(Skins.HighlightType.EstimateRow, new object[] { (int)MeterReadingXmlHighlightType.Estimate });
                readSeverityHighlighting.Add(Skins.HighlightType.WarningRow, new object[] { (int)MeterReadingXmlHighlightType.Warning });
                readSeverityHighlighting.Add(Skins.HighlightType.ActiveRow, new object[] { (int)MeterReadingXmlHighlightType.Normal });
                tbStyleMeterRead.TableHilighters.Add(readSeverityHighlighting);

                // A second highlighter, keyed on HasChangeOut, marks rows that have a change-out
                // with the warning highlight.
                TableHighlighter hasChangeOutHighlighting = new TableHighlighter("HasChangeOut", TableHighLightType.Integer);
                hasChangeOutHighlighting.Add(Skins.HighlightType.WarningRow, new object[] { true });
                tbStyleMeterRead.TableHilighters.Add(hasChangeOutHighlighting);

                #endregion

                // The style has to be in the grid before PopulateGrid runs, so its lookup by table
                // name succeeds.
                this.grdMeterReadings.TableStyles.Add(tbStyleMeterRead);

                grdMeterReadings.ReadOnly = false;
                // Rows cannot be deleted from inside the grid; deletions go through the Delete and
                // Delete All buttons and the service.
                grdMeterReadings.AllowDelete = false;
                dtbMeterReadings = grdMeterReadings.BuildDataSourceFromGridStyle(tbStyleMeterRead);
                dtbMeterReadings.DefaultView.AllowNew = false;
            }
            catch (Exception ex)
            {

                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.UI), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Returns true when readings were loaded and bound, and false on an empty result or any
        /// exception. Callers react to false: PreLoadData fails, while Save and DeleteUnbilledUsage
        /// close the form.
        /// </summary>
        public bool PopulateGrid()
        {
            try
            {
                this.dsMeterReadings = WcfFactoryController.Invoke<IBilling, DataSet>(b => b.ListMeterReadingsUnbilled(RegisterInstallationID));

                dtbMeterReadings = dsMeterReadings.Tables["MeterReadings"];

                // With no readings the method returns false before touching any bindings. The
                // informational message appears only when no delete has just been made.
                if (dtbMeterReadings.Rows.Count == 0)
                {
                    if (frmDeleteBtn != true)
                    {
                        MessageBox.Show(this.Owner, Utils.Globalization.GetMessage(ClientExceptionName.EditMeterReadFrm_NoReadingExist), Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    return false;
                }

                frmDeleteBtn = false;

                // Working columns are added only when the service table lacks them. Adding a
                // column that has a DefaultValue fills the rows already in the table, so
                // IsReadEstimated becomes false and CompanyID becomes the current company on every
                // loaded row.
                if (!dtbMeterReadings.Columns.Contains("IsReadEstimated"))
                {
                    DataColumn isEstimate = new DataColumn("IsReadEstimated", System.Type.GetType("System.Boolean"))
                    {
                        DefaultValue = false
                    };
                    dtbMeterReadings.Columns.Add(isEstimate);
                }

                if (!dtbMeterReadings.Columns.Contains("Consumption"))
                    dtbMeterReadings.Columns.Add("Consumption", System.Type.GetType("System.Decimal"));

                if (!dtbMeterReadings.Columns.Contains("ActualConsumption"))
                    dtbMeterReadings.Columns.Add("ActualConsumption", System.Type.GetType("System.Decimal"));

                if (!dtbMeterReadings.Columns.Contains("EstimateTypeID"))
                    dtbMeterReadings.Columns.Add("EstimateTypeID", System.Type.GetType("System.Int32"));

                if (!dtbMeterReadings.Columns.Contains("DateFrom"))
                    dtbMeterReadings.Columns.Add("DateFrom", System.Type.GetType("System.DateTime"));

                if (!dtbMeterReadings.Columns.Contains("DateTo"))
                    dtbMeterReadings.Columns.Add("DateTo", System.Type.GetType("System.DateTime"));

                if (!dtbMeterReadings.Columns.Contains("CompanyID"))
                {
                    DataColumn colCompanyID = new DataColumn("CompanyID", System.Type.GetType("System.Int32"))
                    {
                        DefaultValue = intCompanyID
                    };
                    dtbMeterReadings.Columns.Add(colCompanyID);
                }

                if (!dtbMeterReadings.Columns.Contains("DelWorkOrder"))
                    dtbMeterReadings.Columns.Add("DelWorkOrder", System.Type.GetType("System.Boolean"));

                // UserAltered is always removed and re-added, so every loaded row ends up with the
                // current user's ID as its value, replacing any value from the service.
                if (dtbMeterReadings.Columns.Contains("UserAltered"))
                    dtbMeterReadings.Columns.Remove("UserAltered");

                DataColumn colUserAltered = new DataColumn("UserAltered", System.Type.GetType("System.Int32"))
                {
                    DefaultValue = NORDABEXInit.UserIDNo
                };
                dtbMeterReadings.Columns.Add(colUserAltered);

                DataView dv = dtbMeterReadings.DefaultView;
                dv.AllowDelete = true;
                dv.AllowNew = false;


                // Returns null if no style matches the table name, in which case the per-row
                // precision wiring below is skipped.
                DataGridTableStyle tbStyle = this.grdMeterReadings.TableStyles[dtbMeterReadings.TableName];

                if (tbStyle != null)
                {
                    if (tbStyle.GridColumnStyles.Contains("CurrentRead"))
                    {
                        if (tbStyle.GridColumnStyles["CurrentRead"] is DataGridDecimalColumn)
                        {
                            DataGridDecimalColumn dc_decimal = (DataGridDecimalColumn)(tbStyle.GridColumnStyles["CurrentRead"]);
                            // Points the decimal column's PrecisionColumn and ScaleColumn at each
                            // row's Dials and Decimals, rather than the fixed precision 20 and
                            // scale 5 set in ApplyGridStyle.
                            dc_decimal.PrecisionColumn = dtbMeterReadings.Columns["Dials"];
                            dc_decimal.ScaleColumn = dtbMeterReadings.Columns["Decimals"];
                        }
                    }

                    if (tbStyle.GridColumnStyles.Contains("PriorRead"))
                    {
                        if (tbStyle.GridColumnStyles["PriorRead"] is DataGridDecimalColumn)
                        {
                            DataGridDecimalColumn dc_decimal = (DataGridDecimalColumn)(tbStyle.GridColumnStyles["PriorRead"]);

                            if (dc_decimal != null)
                            {
                                dc_decimal.PrecisionColumn = dtbMeterReadings.Columns["Dials"];
                                dc_decimal.ScaleColumn = dtbMeterReadings.Columns["Decimals"];
                            }
                        }
                    }
                }

                grdMeterReadings.DataSource = dtbMeterReadings;

                // Accepting changes after the columns are filled makes the loaded values and added
                // defaults the unchanged baseline of the table.
                dtbMeterReadings.AcceptChanges();

                // Copy duplicates both structure and data, so edits in the prior-read controls do
                // not reach the grid table until the Leave and ValueChanged handlers copy them
                // over.
                dtbStartReading = dtbMeterReadings.Copy();

                if (dtbStartReading.Rows.Count > 0)
                {
                    // The prior read box takes its precision from TotalDialsDecimals and its scale
                    // from Decimals of the first row; for example, 8 and 2 allow up to 8 digits
                    // with 2 after the point.
                    ltgStartRead.Precision = Convert.ToByte(dtbStartReading.Rows[0]["TotalDialsDecimals"]);
                    ltgStartRead.Scale = Convert.ToByte(dtbStartReading.Rows[0]["Decimals"]);
                }

                // Binding both controls to the copy's PriorReadDate and PriorRead means they show
                // the values from when the data was loaded.
                DataBindingManager.SetDataBinding(ldpStartDate.NordabexDatePicker, dtbStartReading, "Value", "PriorReadDate");
                DataBindingManager.SetDataBinding(ltgStartRead, dtbStartReading, "Text", "PriorRead");
                ltgStartRead.NordabexTextBox.Format();

                // Re-registers the data set with the base form, using MeterReadings as the member,
                // before SetDataBindings runs.
                SetDataSource(this.dsMeterReadings);
                this.DataMember = "MeterReadings";
                SetDataBindings();

                if (dtbMeterReadings.Rows.Count > 0)
                {
                    btnPrint.Enabled = true;
                }
                else
                {
                    btnPrint.Enabled = false;
                }

            }
            catch (ExceptionManager.FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.UI), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// With no rows nothing is sent and the method returns true. Otherwise the grid is
        /// serialized to XML and passed to UpdateMeterReadings, and HasSavedChanged is set only if
        /// that call does not throw.
        /// </summary>
        protected override bool Save()
        {
            try
            {
                if (dtbMeterReadings.Rows.Count > 0)
                {
                    string strMeterReadingsXml = grdMeterReadings.GetXML();

                    bool blnerror = false;
                    try
                    {
                        blnerror = WcfFactoryController.Invoke<IBilling, bool>(b => b.UpdateMeterReadings(strMeterReadingsXml));
                        // Also set on the swallowed 90079 path only if the invoke itself returned;
                        // a thrown facade exception skips this line.
                        HasSavedChanged = true;

                    }
                    catch (ExceptionManager.FacadeException fex)
                    {
                        // Error 90079 with problem records opens the import exception report
                        // instead of a message box. In that case the FacadeException is swallowed,
                        // so Save still returns true.
                        if (fex.ErrorCode == 90079 && fex.ProblemRecords != null && fex.ProblemRecords.Rows.Count > 0)
                        {
                            NordabexReportBaseForm frmReport = new NordabexReportBaseForm(true);
                            DataSet dsProb = new DataSet();
                            dsProb.Tables.Add(fex.ProblemRecords.Copy());
                            frmReport.GenerateReport(ReportAction.Preview, dsProb, Utilities.GetReportDocument((int)ReportName.MeterReadingImportException, NORDABEXInit.CompanyID, 0), dsProb);
                        }
                        else
                        {
                            throw;
                        }
                    }

                    // A true result from the service is answered with the Common_SaveSuccess
                    // message.
                    if (blnerror)
                        MessageBox.Show(this, Utils.Globalization.GetMessage(((int)ClientExceptionName.Common_SaveSuccess).ToString()), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    // Only a save started with the Save button reloads the grid and refreshes the
                    // bindings and the message box. For that current row, FormatMessages reads it
                    // from the grid position.
                    if (this.IsSaveClicked)
                    {
                        if (!PopulateGrid())
                        {
                            this.Close();
                        }

                        SetDataSource(this.dsMeterReadings);
                        this.DataMember = "MeterReadings";

                        SetDataBindings();
                        if (dtbMeterReadings.Rows.Count > 0)
                        {
                            FormatMessages(((long)dtbMeterReadings.Rows[this.grdMeterReadings.Position]["CurrentReadID"]));
                        }

                    }
                }
            }
            catch (ExceptionManager.FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.UI), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Each value is read as text and parsed, so a DBNull or unparsable cell becomes 0; for
        /// example, a null Multiplier passes 0. The parsed values go to
        /// Utilities.CalculateConsumption and the result is written to ActualConsumption. A failure
        /// shows a message and leaves the row unchanged.
        /// </summary>
        private void CalculateActualConsumptions(DataRowView drv)
        {
            try
            {
                decimal.TryParse(drv["PriorRead"].ToString(), out decimal prevRead);
                decimal.TryParse(drv["CurrentRead"].ToString(), out decimal curRead);
                decimal.TryParse(drv["Multiplier"].ToString(), out decimal multi);
                decimal.TryParse(drv["AdjustmentNo"].ToString(), out decimal adjustmentNo);
                byte.TryParse(drv["Dials"].ToString(), out byte dials);
                byte.TryParse(drv["Decimals"].ToString(), out byte decimals);
                int.TryParse(drv["AdjustmentTypeID"].ToString(), out int adjustmentTypeID);

                drv["ActualConsumption"] = Utilities.CalculateConsumption(prevRead, curRead, dials, decimals, multi, adjustmentTypeID, adjustmentNo, false);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.UI), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Reads ReadException from the table row at the grid's current position and shows it in
        /// ltgReadException.
        /// </summary>
        private void FormatMessages(long registerReadID)
        {
            try
            {
                string exceptions = dtbMeterReadings.Rows[this.grdMeterReadings.Position]["ReadException"].ToString();

                ltgReadException.Text = exceptions;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.UI), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Builds a small data set holding one company row and one register row, and passes it as
        /// XML to GetReportDataForMeterReading. The result is then previewed with the report
        /// document returned by Utilities.GetReportDocument. Nothing happens when no grid row is
        /// current or when no document is returned.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                DataSet dtsTemp = new DataSet();
                DataTable dtbInvItemMetReg = new DataTable("tblInventoryItemMeterRegister");
                dtbInvItemMetReg.Columns.Add("InventoryItemMeterRegisterID", typeof(int));
                DataTable dtbCompany = new DataTable("tblCompany");
                dtbCompany.Columns.Add("CompanyID", typeof(int));
                DataRow dr = dtbCompany.NewRow();
                dr[0] = NORDABEXInit.CompanyID;
                dtbCompany.Rows.Add(dr);
                dtsTemp.Tables.Add(dtbCompany);
                dtsTemp.Tables.Add(dtbInvItemMetReg);

                if (this.grdMeterReadings.CurrentRowIndex != -1)
                {
                    NordabexReportBaseForm frmReport = new NordabexReportBaseForm(true)
                    {
                        Text = string.Empty
                    };

                    DataTable dtbReportInfo = WcfFactoryController.Invoke<IReport, DataTable>(r => r.GetReportListDetail((int)ReportName.DialChangeOutActivityLog));

                    if (dtbReportInfo.Rows.Count != 0)
                    {
                        int reportQueryID = (int)dtbReportInfo.Rows[0]["ReportQueryID"];
                    }

                    dr = dtbInvItemMetReg.NewRow();
                    // The register ID is taken through DefaultView at the grid position, so it
                    // matches the row the user sees.
                    dr[0] = dtbMeterReadings.DefaultView[this.grdMeterReadings.Position]["InventoryItemMeterRegisterID"];
                    dtbInvItemMetReg.Rows.Add(dr);

                    var rdMeterReadings = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
                    rdMeterReadings = Utilities.GetReportDocument((int)ReportName.DialChangeOutActivityLog, NORDABEXInit.CompanyID, (int)ReportSubType.PageOrientationPortrait);
                    if (rdMeterReadings != null)
                    {
                        // The service receives the same temporary data set as XML, and
                        // GenerateReport receives it again as its last argument.
                        DataSet ds = WcfFactoryController.Invoke<IReport, DataSet>(r => r.GetReportDataForMeterReading((int)ReportName.DialChangeOutActivityLog, NORDABEXInit.CompanyID, dtsTemp.GetXml(), false, Utilities.ReportQueryID));
                        frmReport.GenerateReport(ReportAction.Preview, ds, rdMeterReadings, dtsTemp);
                    }
                }
            }
            catch (ExceptionManager.FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.UI), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// When the situation code changes on a row that has an open work order, the user is asked
        /// whether to delete it, and DelWorkOrder records the answer. Rows without an open work
        /// order are always set to false. The flag is rewritten on every commit, so a later No
        /// replaces an earlier Yes.
        /// </summary>
        private void colSituation_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                if (this.grdMeterReadings.Position >= 0)
                {
                    if (!Convert.ToBoolean(dtbMeterReadings.DefaultView[this.grdMeterReadings.Position]["IsOpenWorkOrderAssociated"]))
                    {
                        dtbMeterReadings.DefaultView[this.grdMeterReadings.Position]["DelWorkOrder"] = false;
                    }
                    else if (MessageBox.Show(this, Utils.Globalization.GetMessage(((int)ClientExceptionName.EditMeterReadFrm_DeleteWorkOrder).ToString()), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                    {
                        dtbMeterReadings.DefaultView[this.grdMeterReadings.Position]["DelWorkOrder"] = true;
                    }
                    else
                    {
                        dtbMeterReadings.DefaultView[this.grdMeterReadings.Position]["DelWorkOrder"] = false;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.UI), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The edited row is found through the grid's CurrencyManager using the row index from the
        /// event args. Its consumption is recomputed, and the row is marked as an actual read: code
        /// ACT, RegisterReadTypeID 1, IsReadEstimated false and no EstimateTypeID.
        /// </summary>
        private void CurrentRead_Leave(object sender, DataGridCellLeaveArgs dgca)
        {
            CurrencyManager currManager = grdMeterReadings.BindingContext[grdMeterReadings.DataSource, grdMeterReadings.DataMember] as CurrencyManager;
            if (currManager == null)
                return;

            DataRowView drv = currManager.List[dgca.Row] as DataRowView;

            // Parsed into fields rather than locals so that decCurrentRead can be copied into the
            // next reading below.
            decimal.TryParse(drv["CurrentRead"].ToString(), out decCurrentRead);
            // A DBNull PriorRead, Multiplier, AdjustmentNo, Dials or Decimals gives 0. When
            // AdjustmentTypeID is null the previous row's value stays in the field.
            decimal.TryParse(drv["PriorRead"].ToString(), out decPREVRead);
            decimal.TryParse(drv["Multiplier"].ToString(), out decMeterMultiplier);
            decimal.TryParse(drv["AdjustmentNo"].ToString(), out decAdjustmentNo);

            if (drv["AdjustmentTypeID"] != DBNull.Value)
            {
                intAdjustmentTypeID = (int)drv["AdjustmentTypeID"];
            }

            byte.TryParse(drv["Dials"].ToString(), out bytMeterDials);
            byte.TryParse(drv["Decimals"].ToString(), out bytMeterDecimals);

            // The recalculation uses the row's own values, not the fields just parsed.
            CalculateActualConsumptions(drv);
            drv["RegisterReadTypeCode"] = "ACT";

            if (drv == null) return;

            drv["RegisterReadTypeID"] = 1;
            drv["IsReadEstimated"] = false;
            drv["EstimateTypeID"] = DBNull.Value;

            // Update next row value
            DataRow drFound = (grdMeterReadings.DataSource as DataTable).Select("PriorReadID = " + drv["CurrentReadID"]?.ToString()).FirstOrDefault();
            if (drFound != null)
            {
                // CalculateActualConsumptions needs a DataRowView, so the view entry that wraps
                // the found row is located.
                DataRowView drvReading = (grdMeterReadings.DataSource as DataTable).DefaultView.Cast<DataRowView>().First(v => v.Row == drFound);
                drFound["PriorRead"] = decCurrentRead;
                CalculateActualConsumptions(drvReading);
            }
        }

        /// <summary>
        /// Copies the current row's CurrentReadDate into the PriorReadDate of the reading whose
        /// PriorReadID matches its CurrentReadID. The row comes from CurrencyManager.Current rather
        /// than from the event, and no consumption is recalculated.
        /// </summary>
        private void colReadDate_DateChangeCommitted(object sender, System.EventArgs e)
        {
            CurrencyManager currManager = grdMeterReadings.BindingContext[grdMeterReadings.DataSource, grdMeterReadings.DataMember] as CurrencyManager;
            if (currManager == null)
                return;

            DataRowView currRow = currManager.Current as DataRowView;

            DateTime date = Convert.ToDateTime(currRow["CurrentReadDate"]);

            // Update next row value
            DataRow drFound = dtbMeterReadings.Select("PriorReadID = " + currRow["CurrentReadID"]?.ToString()).FirstOrDefault();
            if (drFound != null)
            {
                DataRowView drvReading = dtbMeterReadings.DefaultView[dtbMeterReadings.Rows.IndexOf(drFound)];
                drFound["PriorReadDate"] = date;
            }

        }

        #endregion

        #region Grid Buttons

        /// <summary>
        /// btnDelete_Click deletes selected row in grid.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            // CurrentRowIndex is a view index; DeleteUnbilledUsage maps it through DefaultView to
            // the underlying row.
            int row_number = grdMeterReadings.CurrentRowIndex;
            DeleteUnbilledUsage(row_number, false);


        }

        /// <summary>
        /// btnDeleteAll_Click deletes all rows in grid.
        /// </summary>
        private void btnDeleteAll_Click(object sender, EventArgs e)
        {
            // Delete All reads its keys from the first table row and sends deleteAll as true; the
            // service decides which usage is removed.
            DeleteUnbilledUsage(0, true);

        }

        /// <summary>
        /// After confirmation, the unbilled usage ID, installation ID, prior read ID and row
        /// version are read from the start row and passed to DeleteUnbilledUsage on the service.
        /// The grid is then saved and reloaded, and the form closes with message 8001 when no
        /// readings remain. A DBNull in any key cell makes its cast throw, and the exception's text
        /// is shown.
        /// </summary>
        private void DeleteUnbilledUsage(int start, bool deleteAll)
        {
            try
            {
                frmDeleteBtn = true;

                // Message code 8002 is used to confirm a Delete All and 8000 to confirm a single
                // delete.
                int strMessageCode = (deleteAll) ? 8002 : 8000;

                if (MessageBox.Show(this, Utils.Globalization.GetMessage(strMessageCode.ToString()), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    // For a single delete the view index is mapped to its DataRow, so a sorted
                    // grid deletes the row the user picked; Delete All uses table row 0.
                    DataRow drStart = deleteAll ? dtbMeterReadings.Rows[start] : dtbMeterReadings.DefaultView[start].Row;
                    long unbilledUsageID = (long)drStart["UnbilledUsageID"];
                    int registerInstallationID = (int)drStart["RegisterInstallationID"];
                    long mostRecentRegisterReadID = (long)drStart["PriorReadID"];
                    // The row version read from the start row is passed with the keys to the
                    // delete call.
                    byte[] rowVersion = (byte[])drStart["UnbilledUsageRowVersion"];

                    if (WcfFactoryController.Invoke<IBilling, bool>(b => b.DeleteUnbilledUsage(deleteAll, unbilledUsageID, registerInstallationID, mostRecentRegisterReadID, rowVersion)))
                    {
                        MessageBox.Show(this, Utils.Globalization.GetMessage(((int)ClientExceptionName.Common_SaveSuccess).ToString()), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    // Save's result is not checked here; when it runs as a Save-button save it
                    // already calls PopulateGrid once, and the call below reloads again.
                    Save();

                    if (!PopulateGrid())
                    {
                        MessageBox.Show(this, Utils.Globalization.GetMessage(8001.ToString()), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        this.Close();
                    }

                    SetDataSource(this.dsMeterReadings);
                    this.DataMember = "MeterReadings";

                    SetDataBindings();
                    if (dtbMeterReadings.Rows.Count > 0)
                    {
                        FormatMessages(((long)dtbMeterReadings.Rows[this.grdMeterReadings.Position]["CurrentReadID"]));
                    }

                }
            }
            catch (Exception ex)
            {
                // Unlike the other handlers, every exception here shows its raw message rather
                // than going through CustomMessage.
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        /// <summary>
        /// When the prior read entered in the box differs from row 0's PriorRead, the new value is
        /// written into row 0 and that row's consumption is recomputed. For example, entering 1500
        /// over a stored 1450 sets PriorRead to 1500 and recalculates ActualConsumption. No other
        /// row changes.
        /// </summary>
        private void ltgStartRead_Leave(object sender, EventArgs e)
        {
            decimal dcmntext = ltgStartRead.NordabexTextBox.Value;
            decimal Prvrd = Convert.ToDecimal(dtbMeterReadings.Rows[0]["PriorRead"]);


            if (dcmntext != Prvrd)
            {
                dtbMeterReadings.Rows[0]["PriorRead"] = dcmntext;
                DataRowView drv = dtbMeterReadings.DefaultView.Cast<DataRowView>().First(v => v.Row == dtbMeterReadings.Rows[0]);
                CalculateActualConsumptions(drv);

            }

        }

        /// <summary>
        /// Writes a changed prior read date into row 0 of the grid table; unlike the prior read
        /// box, this does not recalculate consumption.
        /// </summary>
        private void ldpStartDate_DatePickerValueChanged(object sender, EventArgs e)
        {
            DateTime newdate = ldpStartDate.DatePickerValue;
            DateTime olddate = Convert.ToDateTime(dtbMeterReadings.Rows[0]["PriorReadDate"]);


            if (newdate != olddate)
            {

                dtbMeterReadings.Rows[0]["PriorReadDate"] = newdate;

            }
        }
    }
}
