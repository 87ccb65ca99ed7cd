/*
 * Shows a dialog where the user picks an export action (one file or one per group), an export
 * format, an output path and whether to email the result as an attachment. PreLoadData builds two
 * in-memory tables, binds them to the combos, wires their change handlers and restores the user's
 * last choices from ClientSettingsManager. The change handlers keep reportAction, exportFormat and
 * the path control's mode, filter and extension in step with the combos. The OK handler validates
 * all inputs, writes the choices back per user and closes, after which callers read the results
 * through the read-only properties.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Windows.Forms;

using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Client.Settings.Controllers;

namespace NORDABEX.UMS.FWK.UI.NordabexForms
{
    /// <summary>
    /// This class displays all options that are available for exporting grouping listing
    /// </summary>
    public class NordabexExportReportOptionsDialog : NordabexBaseForm
    {
        #region Private Members

        /// <summary>
        /// Mirrors the Export As combo; reset by ConfigureOptionsForExportAs each time that runs,
        /// so it holds the constructor default only until PreLoadData.
        /// </summary>
        private ControlEnumerations.ReportAction reportAction;
        /// <summary>
        /// Mirrors the Export Format combo; reset by ConfigureOptionsForExportFormat.
        /// </summary>
        private ControlEnumerations.ExportFormat exportFormat;
        private DataTable dtExportAs;
        /// <summary>
        /// Kept after binding so ConfigureOptionsForExportFormat can look up the filter and
        /// extension for the chosen ID.
        /// </summary>
        private DataTable dtExportFormat;
        /// <summary>
        /// Extension of the current format, such as ".csv"; null until a format row has been
        /// matched, and read by UpdateFileExtension.
        /// </summary>
        private string strFileExtension;

        #endregion //#region Private Members

        #region Common Variable
        /// <summary>
        /// Must be set before PreLoadData runs; when true, neither the last path nor the last email
        /// flag is restored.
        /// </summary>
        public bool HidePath;
        #endregion // #region Common Variable

        #region Constructor

        /// <summary>
        /// Default constructor
        /// </summary>
        public NordabexExportReportOptionsDialog()
        {
            // Defaults below hold only until PreLoadData reconfigures from the combos.
            InitializeComponent();

            //set the value to default
            reportAction = ControlEnumerations.ReportAction.Export;
            exportFormat = ControlEnumerations.ExportFormat.PDF;
        }

        #endregion //#region Constructor

        #region Public Methods
        /// <summary>
        /// Read-only property that returns the report action selected
        /// </summary>
        public ControlEnumerations.ReportAction ReportAction
        {
            get { return reportAction; }
        }

        /// <summary>
        /// Read-only property that returns the export format selected
        /// </summary>
        public ControlEnumerations.ExportFormat ExportFormat
        {
            get { return exportFormat; }
        }

        /// <summary>
        /// Read-only property that returns the export filename
        /// </summary>
        public string ExportFileName
        {
            // Read live from the path control, so it reflects whatever is in the box when read,
            // not only what was saved on OK.
            get { return ofdExportPath.FileName; }
        }

        /// <summary>
        /// Returns whether the export should be emailed as an attachment.
        /// </summary>
        public bool ExportAsAttachment
        {
            get { return this.chkEmailAsAttachment.Checked; }
        }

        #endregion //#region Public Methods

        #region NordabexBaseForm Overrides

        /// <summary>
        /// Overrides the PreLoadData Method
        /// </summary>
        public override bool PreLoadData()
        {
            //Build the Export As table and bind data to the combo
            dtExportAs = BuildExportAsTable();
            // Binding comes before the handler is attached and before the configure calls, so
            // those calls read a combo that already has its items.
            lcgExportAs.Bind(dtExportAs, "ExportType", "ExportTypeID");
            lcgExportAs.ComboBoxSelectedIndexChanged += new NordabexBtnGrp.ComboBoxSelectedIndexChangedHandler(lcgExportAs_ComboBoxSelectedIndexChanged);

            //Build the Export Format table and bind data to the combo
            dtExportFormat = BuildExportFormatTable();
            lcgExportFormat.Bind(dtExportFormat, "ExportFormat", "ExportFormatID");
            lcgExportFormat.ComboBoxSelectedIndexChanged += new NordabexBtnGrp.ComboBoxSelectedIndexChangedHandler(lcgExportFormat_ComboBoxSelectedIndexChanged);

            //Configure options for Export As
            ConfigureOptionsForExportAs();

            //Configure options for Export Format
            ConfigureOptionsForExportFormat();

            // The stored ints are cast straight to the enums, so any stored number becomes an enum
            // value even if it names no member; the checks below filter what gets applied.
            ControlEnumerations.ReportAction lastAction =
                (ControlEnumerations.ReportAction)
                ClientSettingsManager.Instance.GetLastReportExportAction(AccessManager.UserIDNo);

            ControlEnumerations.ExportFormat lastFormat =
                (ControlEnumerations.ExportFormat)
                ClientSettingsManager.Instance.GetLastReportExportFormat(AccessManager.UserIDNo);

            string lastPath = ClientSettingsManager.Instance.GetLastReportExportPath(AccessManager.UserIDNo);

            // get the last email status.
            bool isEmail = ClientSettingsManager.Instance.GetLastReportExportEmail(AccessManager.UserIDNo);

            // Only the two actions this dialog offers are restored; any other stored action leaves
            // the bound default selection.
            if (lastAction == ControlEnumerations.ReportAction.Export || lastAction == ControlEnumerations.ReportAction.ExportByGroup)
            {
                // Finds the row whose ExportTypeID equals the stored action; FirstOrDefault yields
                // null when no row matches.
                lcgExportAs.ComboBoxSelectedItem = (lcgExportAs.ComboBoxDataSource as DataTable).DefaultView.
                                                     Cast<DataRowView>().FirstOrDefault(o =>
                                                     o.GetValue<int>("ExportTypeID") == (int)lastAction);
            }

            // None means no format was stored, so the bound default stays.
            if (lastFormat != ControlEnumerations.ExportFormat.None)
            {
                // Same lookup as above against ExportFormatID.
                lcgExportFormat.ComboBoxSelectedItem = (lcgExportFormat.ComboBoxDataSource as DataTable).DefaultView.
                                                         Cast<DataRowView>().FirstOrDefault(o =>
                                                         o.GetValue<int>("ExportFormatID") == (int)lastFormat);
            }

            // An empty stored path is skipped so the box is not overwritten with nothing.
            if (!string.IsNullOrEmpty(lastPath) && !HidePath)
            {
                ofdExportPath.FileName = lastPath;
            }

            if (!HidePath)
            {
                chkEmailAsAttachment.Checked = isEmail;
            }

            // Base result is returned after all local setup has run.
            return base.PreLoadData();
        }

        #endregion //#region NordabexBaseForm Overrides

        #region Private Methods

        /// <summary>
        /// This methods creates the data table for Export As combobox
        /// </summary>
        /// <returns>DataTable exportAsTable</returns>
        private DataTable BuildExportAsTable()
        {
            // Column names here must match the display and value members passed to Bind in
            // PreLoadData.
            DataTable dtExportAsTable = new DataTable("ExportAs")
            {
                Columns = 
                { 
                    { "ExportTypeID", typeof(int) },
                    { "ExportType", typeof(string) }
                }
            };

            // Row order sets the combo order: single export first, then one export per group.
            DataRow drExport = dtExportAsTable.NewRow();
            drExport["ExportTypeID"] = (int)ControlEnumerations.ReportAction.Export;
            drExport["ExportType"] = ResourceHolder.GetString("NordabexExportReportGroupingDialog.Export");
            dtExportAsTable.Rows.Add(drExport);

            DataRow drExportEach = dtExportAsTable.NewRow();
            drExportEach["ExportTypeID"] = (int)ControlEnumerations.ReportAction.ExportByGroup;
            drExportEach["ExportType"] = ResourceHolder.GetString("NordabexExportReportGroupingDialog.ExportByGroup");
            dtExportAsTable.Rows.Add(drExportEach);

            // Marks the added rows Unchanged so the table carries no pending edits.
            dtExportAsTable.AcceptChanges();

            return dtExportAsTable;
        }

        /// <summary>
        /// This methods creates the data table for Export Format combobox
        /// </summary>
        /// <returns>DataTable exportFormatTable</returns>
        private DataTable BuildExportFormatTable()
        {
            // Filter uses the file dialog form "description|pattern"; Extension is what
            // UpdateFileExtension applies.
            DataTable dtExportFormatTable = new DataTable("ExportFormat")
            {
                Columns = 
                {
                    { "ExportFormatID", typeof(int) },
                    { "ExportFormat", typeof(string) },
                    { "Filter", typeof(string) },
                    { "Extension", typeof(string) }
                }
            };

            DataRow drPDF = dtExportFormatTable.NewRow();
            drPDF["ExportFormatID"] = (int)ControlEnumerations.ExportFormat.PDF;
            drPDF["ExportFormat"] = "Adobe Acrobat (*.pdf)";
            drPDF["Filter"] = "Adobe Acrobat(*.pdf)|*.pdf";
            drPDF["Extension"] = ".pdf";
            dtExportFormatTable.Rows.Add(drPDF);

            // Both Excel rows share ".xls", so switching between them leaves a file name's
            // extension as it is.
            DataRow drExcelDataOnly = dtExportFormatTable.NewRow();
            drExcelDataOnly["ExportFormatID"] = (int)ControlEnumerations.ExportFormat.MSExcel;
            drExcelDataOnly["ExportFormat"] = "Microsoft Excel (*.xls)";
            drExcelDataOnly["Filter"] = "Microsoft Excel(*.xls)|*.xls";
            drExcelDataOnly["Extension"] = ".xls";
            dtExportFormatTable.Rows.Add(drExcelDataOnly);

            DataRow drExcel = dtExportFormatTable.NewRow();
            drExcel["ExportFormatID"] = (int)ControlEnumerations.ExportFormat.ExcelRecord;
            drExcel["ExportFormat"] = "Microsoft Excel Data Only (*.xls)";
            drExcel["Filter"] = "Microsoft Excel Data Only(*.xls)|*.xls";
            drExcel["Extension"] = ".xls";
            dtExportFormatTable.Rows.Add(drExcel);

            DataRow drDOC = dtExportFormatTable.NewRow();
            drDOC["ExportFormatID"] = (int)ControlEnumerations.ExportFormat.MSWord;
            drDOC["ExportFormat"] = "Microsoft Word (*.doc)";
            drDOC["Filter"] = "Microsoft Word(*.doc)|*.doc";
            drDOC["Extension"] = ".doc";
            dtExportFormatTable.Rows.Add(drDOC);

            DataRow drRTF = dtExportFormatTable.NewRow();
            drRTF["ExportFormatID"] = (int)ControlEnumerations.ExportFormat.RTF;
            drRTF["ExportFormat"] = "Rich Text Format (*.rtf)";
            drRTF["Filter"] = "Rich Text Format(*.rtf)|*.rtf";
            drRTF["Extension"] = ".rtf";
            dtExportFormatTable.Rows.Add(drRTF);

            DataRow drCrystal = dtExportFormatTable.NewRow();
            drCrystal["ExportFormatID"] = (int)ControlEnumerations.ExportFormat.CrystalReport;
            drCrystal["ExportFormat"] = "Crystal Report (*.rpt)";
            drCrystal["Filter"] = "Crystal Report(*.rpt)|*.rpt";
            drCrystal["Extension"] = ".rpt";
            dtExportFormatTable.Rows.Add(drCrystal);

            DataRow drXML = dtExportFormatTable.NewRow();
            drXML["ExportFormatID"] = (int)ControlEnumerations.ExportFormat.XML;
            drXML["ExportFormat"] = "XML (*.xml)";
            drXML["Filter"] = "XML(*.xml)|*.xml";
            drXML["Extension"] = ".xml";
            dtExportFormatTable.Rows.Add(drXML);

            // Selecting CSV sets the filter to "CSV(Comma delimited)(*.csv)|*.csv" and the
            // extension to ".csv".
            DataRow drCSV = dtExportFormatTable.NewRow();
            drCSV["ExportFormatID"] = (int)ControlEnumerations.ExportFormat.CSV;
            drCSV["ExportFormat"] = "CSV (*.csv)";
            drCSV["Filter"] = "CSV(Comma delimited)(*.csv)|*.csv";
            drCSV["Extension"] = ".csv";
            dtExportFormatTable.Rows.Add(drCSV);

            // Same as for the Export As table: rows are left Unchanged.
            dtExportFormatTable.AcceptChanges();

            return dtExportFormatTable;
        }

        /// <summary>
        /// Handler for ExportAs combo change
        /// </summary>
        private void lcgExportAs_ComboBoxSelectedIndexChanged()
        {
            // Only the action changes here; the file name is not touched.
            ConfigureOptionsForExportAs();
        }

        /// <summary>
        /// This methods configures the dialog box, based on the export type selected
        /// </summary>
        private void ConfigureOptionsForExportAs()
        {
            // Stays 0 when nothing is selected or the value is null.
            int exportTypeID = 0;

            if (lcgExportAs.ComboBoxSelectedValue != null && lcgExportAs.ComboBoxSelectedIndex > -1)
            {
                exportTypeID = (int)lcgExportAs.ComboBoxSelectedValue;
            }

            // Enum.Parse accepts a numeric string even when no member has that value, so with no
            // selection this yields whatever 0 maps to.
            reportAction = (ControlEnumerations.ReportAction)Enum.Parse(typeof(ControlEnumerations.ReportAction),
                            exportTypeID.ToString());

            // Export asks for a single file to save; ExportByGroup asks for a folder. Any other
            // value leaves FileMode as it was.
            switch (reportAction)
            {
                case ControlEnumerations.ReportAction.Export:
                    {
                        ofdExportPath.FileMode = FileMode.Save;
                        break;
                    }

                case ControlEnumerations.ReportAction.ExportByGroup:
                    {
                        ofdExportPath.FileMode = FileMode.FolderBrowser;
                        break;
                    }
            }
        }

        /// <summary>
        /// Handler for ExportFormat combo change
        /// </summary>
        private void lcgExportFormat_ComboBoxSelectedIndexChanged()
        {
            // Order matters: the configure call sets strFileExtension, which UpdateFileExtension
            // then applies.
            ConfigureOptionsForExportFormat();

            //Update the file extension as the user has selected a different format
            UpdateFileExtension();
        }

        /// <summary>
        /// This methods configures the dialog box, based on the export format selected
        /// </summary>
        private void ConfigureOptionsForExportFormat()
        {
            // Stays 0 when nothing is selected, as in the Export As case.
            int exportFormatID = 0;

            if (lcgExportFormat.ComboBoxSelectedValue != null && lcgExportFormat.ComboBoxSelectedIndex > -1)
            {
                exportFormatID = (int)lcgExportFormat.ComboBoxSelectedValue;
            }

            exportFormat = (ControlEnumerations.ExportFormat)Enum.Parse(typeof(ControlEnumerations.ExportFormat),
                            exportFormatID.ToString());

            // Builds a DataTable.Select expression, e.g. "ExportFormatID = 5" for an ID of 5.
            string filterExpression = string.Format("ExportFormatID = {0}", exportFormatID.ToString());

            DataRow[] filterRows = dtExportFormat.Select(filterExpression);

            // With no matching row (e.g. ID 0 when no format uses 0) the previous filter and
            // extension are kept.
            if (filterRows.Length > 0)
            {
                ofdExportPath.FileFilter = filterRows[0]["Filter"].ToString();
                strFileExtension = filterRows[0]["Extension"].ToString();
            }
        }

        /// <summary>
        /// This method updates the file extension based on the export format selected
        /// </summary>
        private void UpdateFileExtension()
        {
            // An empty name means nothing has been chosen yet, so there is nothing to rename.
            string selectedFile = ofdExportPath.FileName;

            if (string.IsNullOrEmpty(selectedFile))
            {
                return;
            }

            // A bare name such as "out.pdf" gives an empty directory, which fails the Exists check
            // and is left alone.
            string directoryName = Path.GetDirectoryName(selectedFile);

            // Only a name in an existing folder that already has an extension is changed:
            // "C:\Reports\out.pdf" with ".csv" becomes "C:\Reports\out.csv", while
            // "C:\Reports\out" stays as typed.
            if (Directory.Exists(directoryName) && Path.HasExtension(selectedFile) == true)
            {
                //Change the file extension
                ofdExportPath.FileName = Path.ChangeExtension(selectedFile, strFileExtension);
            }
        }

        /// <summary>
        /// This method validates all of the required inputs
        /// </summary>
        /// <returns>True if all inputs are valid, False otherwise</returns>
        private bool IsValidData()
        {
            // Starts valid; any failing control below makes it false.
            bool valid = true;
            // Each failure overwrites this, so the last failing control in check order (path, then
            // format, then action) gets focus.
            Control focusCtrl = null;

            //reset all error
            eprExportOptions.SetError(lcgExportAs, string.Empty);
            // All three errors are cleared first so messages from an earlier attempt don't linger
            // on now-valid controls.
            eprExportOptions.SetError(lcgExportFormat, string.Empty);
            eprExportOptions.SetError(ofdExportPath, string.Empty);

            #region Export As Validation

            // The combo's own check sets IsValid and MessageKey, which are read right after.
            lcgExportAs.NordabexCombo.ValidateData();

            if (!lcgExportAs.NordabexCombo.IsValid)
            {
                eprExportOptions.SetError(lcgExportAs, lcgExportAs.NordabexCombo.MessageKey);
                focusCtrl = lcgExportAs;
            }

            #endregion //#region Export As Validation

            #region Export Format Validation

            lcgExportFormat.NordabexCombo.ValidateData();

            if (!lcgExportFormat.NordabexCombo.IsValid)
            {
                eprExportOptions.SetError(lcgExportFormat, lcgExportFormat.NordabexCombo.MessageKey);
                focusCtrl = lcgExportFormat;
            }

            #endregion //#region Export Format Validation

            #region Export Path Validation

            // The path control is mandatory (set in InitializeComponent), so an empty path fails
            // here.
            ofdExportPath.ValidateData();

            if (!ofdExportPath.IsValid)
            {
                eprExportOptions.SetError(ofdExportPath, ofdExportPath.MessageKey);
                focusCtrl = ofdExportPath;
            }

            #endregion //#region Export Path Validation

            // One message box is shown however many controls failed.
            if (focusCtrl != null)
            {
                valid = false;
                MessageBox.Show(this, ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.MSG_VALIDATION_FAIL),
                    this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                focusCtrl.Focus();
            }

            return valid;
        }

        /// <summary>
        /// Handler for OK button click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // btnOK carries DialogResult.OK, which would close the dialog; resetting it to None
            // keeps the dialog open on invalid input.
            if (!IsValidData())
            {
                DialogResult = DialogResult.None;
                return;
            }

            //Save the selections and close the form
            ClientSettingsManager.Instance.SetLastReportExportAction(AccessManager.UserIDNo, (int)ReportAction);
            ClientSettingsManager.Instance.SetLastReportExportFormat(AccessManager.UserIDNo, (int)ExportFormat);
            ClientSettingsManager.Instance.SetLastReportExportPath(AccessManager.UserIDNo, ExportFileName);
            ClientSettingsManager.Instance.SetLastReportExportEmail(AccessManager.UserIDNo, chkEmailAsAttachment.Checked);

            // Closes with the OK result set on the button.
            Close();
        }

        #endregion //#region Private Methods

        #region Component Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only managed components are released, and only on an explicit dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpExportOptions;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgExportAs;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgExportFormat;
        public NordabexOpenFileDialog ofdExportPath;
        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnClose;
        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnOK;
        private NORDABEX.UMS.FWK.UI.ErrorProvider.NordabexErrorProvider eprExportOptions;
        public System.Windows.Forms.CheckBox chkEmailAsAttachment;
        
        /// <summary>
        /// Sets up the layout. OK is the accept button with DialogResult.OK and its Click wired to
        /// btnOK_Click; Cancel is the cancel button with DialogResult.Cancel and no handler, so
        /// cancelling saves nothing.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpExportOptions = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.ofdExportPath = new NORDABEX.UMS.FWK.UI.NordabexOpenFileDialog();
            this.lcgExportFormat = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.lcgExportAs = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.btnClose = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.btnOK = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.eprExportOptions = new NORDABEX.UMS.FWK.UI.ErrorProvider.NordabexErrorProvider(this.components);
            this.chkEmailAsAttachment = new System.Windows.Forms.CheckBox();
            this.grpExportOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.eprExportOptions)).BeginInit();
            this.SuspendLayout();
            // 
            // grpExportOptions
            // 
            this.grpExportOptions.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpExportOptions.Controls.Add(this.chkEmailAsAttachment);
            this.grpExportOptions.Controls.Add(this.ofdExportPath);
            this.grpExportOptions.Controls.Add(this.lcgExportFormat);
            this.grpExportOptions.Controls.Add(this.lcgExportAs);
            this.grpExportOptions.Location = new System.Drawing.Point(10, 20);
            this.grpExportOptions.Name = "grpExportOptions";
            this.grpExportOptions.Size = new System.Drawing.Size(360, 185);
            this.grpExportOptions.TabIndex = 10;
            this.grpExportOptions.TabStop = false;
            this.grpExportOptions.Tag = "grpExportOptions";
            this.grpExportOptions.Text = "Export options";
            // 
            // ofdExportPath
            // 
            this.ofdExportPath.BrowseButtonHeight = 23;
            this.ofdExportPath.BrowseButtonLocationX = 260;
            this.ofdExportPath.BrowseButtonLocationY = 14;
            this.ofdExportPath.BrowseButtonSize = new System.Drawing.Size(75, 23);
            this.ofdExportPath.BrowseButtonTag = "btnBrowse";
            this.ofdExportPath.BrowseButtonText = "Browse";
            this.ofdExportPath.FileMode = NORDABEX.UMS.FWK.UI.FileMode.Save;
            this.ofdExportPath.HeaderLabelText = "Record path and filename:";
            this.ofdExportPath.HeaderLabelWidth = 132;
            this.ofdExportPath.IsMandatory = true;
            this.ofdExportPath.Location = new System.Drawing.Point(10, 111);
            this.ofdExportPath.MessageKey = "";
            this.ofdExportPath.Name = "ofdExportPath";
            this.ofdExportPath.Size = new System.Drawing.Size(340, 40);
            this.ofdExportPath.TabIndex = 40;
            this.ofdExportPath.Tag = "ltgExportFileName";
            this.ofdExportPath.TextBoxHeight = 20;
            this.ofdExportPath.TextBoxWidth = 250;
            // 
            // lcgExportFormat
            // 
            this.lcgExportFormat.AddBlankRow = false;
            this.lcgExportFormat.ComboBoxCausesValidation = true;
            this.lcgExportFormat.ComboBoxDataSource = null;
            this.lcgExportFormat.ComboBoxDescriptionMember = "";
            this.lcgExportFormat.ComboBoxDisplayMember = "";
            this.lcgExportFormat.ComboBoxEnabled = true;
            this.lcgExportFormat.ComboBoxItemHeight = 13;
            this.lcgExportFormat.ComboBoxMaxDropDownItems = 8;
            this.lcgExportFormat.ComboBoxMaxLength = 0;
            this.lcgExportFormat.ComboBoxSelectedIndex = -1;
            this.lcgExportFormat.ComboBoxSelectedItem = null;
            this.lcgExportFormat.ComboBoxSelectedText = "";
            this.lcgExportFormat.ComboBoxSelectedValue = null;
            this.lcgExportFormat.ComboBoxShowDescription = false;
            this.lcgExportFormat.ComboBoxSorted = false;
            this.lcgExportFormat.ComboBoxTabIndex = 2;
            this.lcgExportFormat.ComboBoxText = "";
            this.lcgExportFormat.ComboBoxValueMember = "";
            this.lcgExportFormat.ComboBoxWidth = 340;
            this.lcgExportFormat.IsMandatory = true;
            this.lcgExportFormat.IsRequired = false;
            this.lcgExportFormat.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Vertical;
            this.lcgExportFormat.LabelTabIndex = 0;
            this.lcgExportFormat.LabelText = "Export format:";
            this.lcgExportFormat.LabelWidth = 72;
            this.lcgExportFormat.Location = new System.Drawing.Point(10, 67);
            this.lcgExportFormat.Name = "lcgExportFormat";
            this.lcgExportFormat.SelectedValue = null;
            this.lcgExportFormat.Size = new System.Drawing.Size(340, 37);
            this.lcgExportFormat.TabIndex = 30;
            this.lcgExportFormat.Tag = "lcgExpFormat";
            this.lcgExportFormat.ViewEnabled = false;
            // 
            // lcgExportAs
            // 
            this.lcgExportAs.AddBlankRow = false;
            this.lcgExportAs.ComboBoxCausesValidation = true;
            this.lcgExportAs.ComboBoxDataSource = null;
            this.lcgExportAs.ComboBoxDescriptionMember = "";
            this.lcgExportAs.ComboBoxDisplayMember = "";
            this.lcgExportAs.ComboBoxEnabled = true;
            this.lcgExportAs.ComboBoxItemHeight = 13;
            this.lcgExportAs.ComboBoxMaxDropDownItems = 8;
            this.lcgExportAs.ComboBoxMaxLength = 0;
            this.lcgExportAs.ComboBoxSelectedIndex = -1;
            this.lcgExportAs.ComboBoxSelectedItem = null;
            this.lcgExportAs.ComboBoxSelectedText = "";
            this.lcgExportAs.ComboBoxSelectedValue = null;
            this.lcgExportAs.ComboBoxShowDescription = false;
            this.lcgExportAs.ComboBoxSorted = false;
            this.lcgExportAs.ComboBoxTabIndex = 2;
            this.lcgExportAs.ComboBoxText = "";
            this.lcgExportAs.ComboBoxValueMember = "";
            this.lcgExportAs.ComboBoxWidth = 340;
            this.lcgExportAs.IsMandatory = true;
            this.lcgExportAs.IsRequired = false;
            this.lcgExportAs.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Vertical;
            this.lcgExportAs.LabelTabIndex = 0;
            this.lcgExportAs.LabelText = "Export as:";
            this.lcgExportAs.LabelWidth = 54;
            this.lcgExportAs.Location = new System.Drawing.Point(10, 20);
            this.lcgExportAs.Name = "lcgExportAs";
            this.lcgExportAs.SelectedValue = null;
            this.lcgExportAs.Size = new System.Drawing.Size(340, 37);
            this.lcgExportAs.TabIndex = 20;
            this.lcgExportAs.Tag = "lcgExportAs";
            this.lcgExportAs.ViewEnabled = false;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(294, 215);
            this.btnClose.Name = "btnClose";
            this.btnClose.ParentElement = null;
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 60;
            this.btnClose.Tag = "NordabexCancelBtn";
            this.btnClose.Text = "&Cancel";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(213, 215);
            this.btnOK.Name = "btnOK";
            this.btnOK.ParentElement = null;
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 50;
            this.btnOK.Tag = "NordabexOKBtn";
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // eprExportOptions
            // 
            this.eprExportOptions.ContainerControl = this;
            // 
            // chkEmailAsAttachment
            // 
            this.chkEmailAsAttachment.AutoSize = true;
            this.chkEmailAsAttachment.Location = new System.Drawing.Point(10, 157);
            this.chkEmailAsAttachment.Name = "chkEmailAsAttachment";
            this.chkEmailAsAttachment.Size = new System.Drawing.Size(121, 17);
            this.chkEmailAsAttachment.TabIndex = 41;
            this.chkEmailAsAttachment.Text = "Email as attachment";
            this.chkEmailAsAttachment.UseVisualStyleBackColor = true;
            // 
            // NordabexExportReportOptionsDialog
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(380, 250);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.grpExportOptions);
            this.Name = "NordabexExportReportOptionsDialog";
            this.Tag = "NordabexExportReportOptionsDialog";
            this.Text = "Export Grouping Selection";
            this.grpExportOptions.ResumeLayout(false);
            this.grpExportOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.eprExportOptions)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
