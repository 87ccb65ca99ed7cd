/*
 * A process form that imports a meter-read text file. The user chooses a device type, a file, a
 * read date and a resequence option. Process reads the file, may cut a multi-company file down to
 * the current company's block, and sends the text to the remote process service. When the run
 * finishes, OnProcessComplete fetches the error rows. A duplicate-import error asks whether to
 * overwrite and, if the user agrees, runs the process again with the overwrite flag set. The file
 * path is kept per user in application settings: FormLoad restores it and Process saves it.
 */
using System;
using System.Data;
using System.IO;

using System.Windows.Forms;
using System.Collections.Generic;
using System.ServiceModel;
using System.Runtime.CompilerServices;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.Settings.Controllers;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.ExceptionManager;

namespace NORDABEX.UMS.Client.Forms.ExternalInterfaces
{
    using Common = NORDABEX.UMS.Client.Common;
    public class ImportMeterReads : NordabexBaseProcessForm
    {
        private NORDABEX.UMS.FWK.UI.NordabexOpenFileDialog dialog;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgDeviceType;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgResequence;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpNameImportMeterRead;
        private NORDABEX.UMS.FWK.UI.DateTimePicker.NordabexDatePicker dtpReadDate;
        private NORDABEX.UMS.FWK.UI.Label.NordabexLabel nordabexDateLabel;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private int intCompanyID = Common.NORDABEXInit.CompanyID;
        private int intUserAltered = Common.NORDABEXInit.UserIDNo;
        private NORDABEX.UMS.FWK.UI.NordabexReportBaseForm objReportBase;


        /// <summary>
        /// Passed to ProcessImportAMRWithOverwrite. It is true only while OnProcessComplete reruns
        /// the import, and is set back to false once OnProcess returns.
        /// </summary>
        private bool overwrite = false;

        public ImportMeterReads()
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
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dtpReadDate = new NORDABEX.UMS.FWK.UI.DateTimePicker.NordabexDatePicker(this.components);
            this.dialog = new NORDABEX.UMS.FWK.UI.NordabexOpenFileDialog();
            this.lcgDeviceType = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.lcgResequence = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.nordabexDateLabel = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.grpNameImportMeterRead = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.grpNameImportMeterRead.SuspendLayout();
            this.SuspendLayout();
            // 
            // pbrProcess
            // 
            this.pbrProcess.Name = "pbrProcess";
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.CancelBtnCausesValidation = false;
            this.ocgOKCancel.Location = new System.Drawing.Point(277, 264);
            this.ocgOKCancel.Name = "ocgOKCancel";
            this.ocgOKCancel.OKBtnCausesValidation = false;
            this.ocgOKCancel.TabIndex = 50;
            // 
            // btnClose
            // 
            this.btnClose.Name = "btnClose";
            // 
            // dtpReadDate
            // 
            this.dtpReadDate.CalendarFont = new System.Drawing.Font("Tahoma", 8F);
            this.dtpReadDate.CompareWith = null;
            this.dtpReadDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpReadDate.IsMandatory = false;
            this.dtpReadDate.IsValid = true;
            this.dtpReadDate.Location = new System.Drawing.Point(20, 141);
            this.dtpReadDate.MaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            this.dtpReadDate.MessageKey = null;
            this.dtpReadDate.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.dtpReadDate.Name = "dtpReadDate";
            this.dtpReadDate.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.None;
            this.dtpReadDate.Size = new System.Drawing.Size(100, 20);
            this.dtpReadDate.TabIndex = 30;
            this.dtpReadDate.ValueToCompare = null;
            // 
            // dialog
            // 
            this.dialog.BrowseButtonHeight = 23;
            this.dialog.BrowseButtonLocationX = 260;
            this.dialog.BrowseButtonLocationY = 18;
            this.dialog.BrowseButtonText = "Browse...";
            this.dialog.FileFilter = "Text Files|*.txt|All Files|*.*";
            this.dialog.FileMode = NORDABEX.UMS.FWK.UI.FileMode.Open;
            this.dialog.FileName = "";
            this.dialog.HeaderLabelText = "File path:";
            this.dialog.HeaderLabelWidth = 50;
            this.dialog.IsMandatory = true;
            this.dialog.IsValid = true;
            this.dialog.Location = new System.Drawing.Point(20, 71);
            this.dialog.MessageKey = "";
            this.dialog.Name = "dialog";
            this.dialog.Size = new System.Drawing.Size(350, 50);
            this.dialog.TabIndex = 20;
            this.dialog.Tag = "NordabexFileNameTextBox";
            this.dialog.TextBoxEnabled = true;
            this.dialog.TextBoxHeight = 20;
            this.dialog.TextBoxLocationX = 0;
            this.dialog.TextBoxLocationY = 16;
            this.dialog.TextBoxMaxLength = 32767;
            this.dialog.TextBoxReadOnly = false;
            this.dialog.TextBoxWidth = 250;
            this.dialog.FileTextChanged += new NORDABEX.UMS.FWK.UI.NordabexOpenFileDialog.FileTextChangedHandler(this.dialog_FileTextChanged);
            this.dialog.TextBoxLeave += new NORDABEX.UMS.FWK.UI.NordabexOpenFileDialog.TextBoxLeaveHandler(this.dialog_TextBoxLeave);
            // 
            // lcgDeviceType
            // 
            this.lcgDeviceType.AddBlankRow = false;
            this.lcgDeviceType.ComboBoxCausesValidation = true;
            this.lcgDeviceType.ComboBoxDataSource = null;
            this.lcgDeviceType.ComboBoxDisplayMember = "";
            this.lcgDeviceType.ComboBoxEnabled = true;
            this.lcgDeviceType.ComboBoxItemHeight = 13;
            this.lcgDeviceType.ComboBoxMaxDropDownItems = 10;
            this.lcgDeviceType.ComboBoxMaxLength = 0;
            this.lcgDeviceType.ComboBoxSelectedIndex = -1;
            this.lcgDeviceType.ComboBoxSelectedItem = null;
            this.lcgDeviceType.ComboBoxSelectedText = "";
            this.lcgDeviceType.ComboBoxSelectedValue = null;
            this.lcgDeviceType.ComboBoxSorted = false;
            this.lcgDeviceType.ComboBoxTabIndex = 20;
            this.lcgDeviceType.ComboBoxText = "";
            this.lcgDeviceType.ComboBoxValueMember = "";
            this.lcgDeviceType.ComboBoxWidth = 250;
            this.lcgDeviceType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgDeviceType.IsMandatory = true;
            this.lcgDeviceType.IsRequired = false;
            this.lcgDeviceType.LabelTabIndex = 0;
            this.lcgDeviceType.LabelText = "Device Type:";
            this.lcgDeviceType.LabelWidth = 67;
            this.lcgDeviceType.Location = new System.Drawing.Point(20, 25);
            this.lcgDeviceType.Name = "lcgDeviceType";
            this.lcgDeviceType.Size = new System.Drawing.Size(250, 37);
            this.lcgDeviceType.TabIndex = 10;
            this.lcgDeviceType.ViewEnabled = false;
            this.lcgDeviceType.ComboBoxSelectedIndexChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.ComboBoxSelectedIndexChangedHandler(this.lcgDeviceType_ComboBoxSelectedIndexChanged);
            // 
            // lcgResequence
            // 
            this.lcgResequence.AddBlankRow = false;
            this.lcgResequence.ComboBoxCausesValidation = false;
            this.lcgResequence.ComboBoxDataSource = null;
            this.lcgResequence.ComboBoxDisplayMember = "";
            this.lcgResequence.ComboBoxEnabled = true;
            this.lcgResequence.ComboBoxItemHeight = 13;
            this.lcgResequence.ComboBoxMaxDropDownItems = 8;
            this.lcgResequence.ComboBoxMaxLength = 0;
            this.lcgResequence.ComboBoxSelectedIndex = -1;
            this.lcgResequence.ComboBoxSelectedItem = null;
            this.lcgResequence.ComboBoxSelectedText = "";
            this.lcgResequence.ComboBoxSelectedValue = null;
            this.lcgResequence.ComboBoxSorted = false;
            this.lcgResequence.ComboBoxTabIndex = 20;
            this.lcgResequence.ComboBoxText = "";
            this.lcgResequence.ComboBoxValueMember = "";
            this.lcgResequence.ComboBoxWidth = 250;
            this.lcgResequence.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgResequence.IsMandatory = false;
            this.lcgResequence.IsRequired = false;
            this.lcgResequence.LabelTabIndex = 0;
            this.lcgResequence.LabelText = "Resequence:";
            this.lcgResequence.LabelWidth = 66;
            this.lcgResequence.Location = new System.Drawing.Point(20, 175);
            this.lcgResequence.Name = "lcgResequence";
            this.lcgResequence.Size = new System.Drawing.Size(265, 50);
            this.lcgResequence.TabIndex = 40;
            this.lcgResequence.Tag = "lcgResequence";
            this.lcgResequence.ViewEnabled = false;
            // 
            // nordabexDateLabel
            // 
            this.nordabexDateLabel.AutoSize = true;
            this.nordabexDateLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.nordabexDateLabel.Location = new System.Drawing.Point(20, 121);
            this.nordabexDateLabel.Name = "nordabexDateLabel";
            this.nordabexDateLabel.Size = new System.Drawing.Size(57, 16);
            this.nordabexDateLabel.TabIndex = 0;
            this.nordabexDateLabel.Text = "Read date:";
            // 
            // grpNameImportMeterRead
            // 
            this.grpNameImportMeterRead.Controls.Add(this.lcgDeviceType);
            this.grpNameImportMeterRead.Controls.Add(this.lcgResequence);
            this.grpNameImportMeterRead.Controls.Add(this.dialog);
            this.grpNameImportMeterRead.Controls.Add(this.dtpReadDate);
            this.grpNameImportMeterRead.Controls.Add(this.nordabexDateLabel);
            this.grpNameImportMeterRead.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpNameImportMeterRead.Location = new System.Drawing.Point(10, 10);
            this.grpNameImportMeterRead.Name = "grpNameImportMeterRead";
            this.grpNameImportMeterRead.Size = new System.Drawing.Size(425, 230);
            this.grpNameImportMeterRead.TabIndex = 0;
            this.grpNameImportMeterRead.TabStop = false;
            this.grpNameImportMeterRead.Text = "Read details";
            // 
            // ImportMeterReads
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(445, 300);
            this.Controls.Add(this.grpNameImportMeterRead);
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.Name = "ImportMeterReads";
            this.Tag = "ImportMeterRead";
            this.Text = "Import Meter Reads";
            this.UseOKCancel = true;
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            this.Controls.SetChildIndex(this.pbrProcess, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.Controls.SetChildIndex(this.grpNameImportMeterRead, 0);
            this.grpNameImportMeterRead.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        public override void FormLoad()
        {
            this.ProcessButton = this.ocgOKCancel.NordabexOKBtn;

            DataTable dtbDeviceType = new DataTable();
            DataTable dtbResequence = new DataTable();
            DataTable dtbFile = new DataTable();
            // Restores the path last saved by Process for this user.
            this.dialog.FileName = ClientSettingsManager.GetApplicationSettingValue("AMRImportDataFilePath", AccessManager.UserIDNo).Trim();

            // If either list fails to load, the error is shown and the form stays open with
            // whatever lists were already bound.
            try
            {
                dtbDeviceType = RemoteObjects.Invoke<IExternalInterfaceUtils, DataTable>(objUtils => objUtils.ListImportDeviceTypes());
                // The blank entry gives the device combo an empty selection, which
                // lcgDeviceType_ComboBoxSelectedIndexChanged treats as "no resequence".
                this.lcgDeviceType.AddBlankRow = true;
                this.lcgDeviceType.Bind(dtbDeviceType, "AMRType", "ApplicationType");
                dtbResequence = RemoteObjects.Invoke<IExternalInterfaceUtils, DataTable>(objUtils => objUtils.ListResequanceTypes());
                this.lcgResequence.Bind(dtbResequence, "CONST_NAME", "CONST_VAL");
                this.lcgResequence.ComboBoxSelectedIndex = 0;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, Common.CustomMessage.Get(ex, Utils.Enumerations.ErrorType.Exception), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Returns the int from the remote import call. On any failure it shows the error, clears
        /// WillProcess and returns 0.
        /// </summary>
        public override int Process()
        {
            string strData;
            try
            {
                this.WillProcess = true;
                string strFile = this.dialog.FileName.Trim();
                strData = "";

                // The path is saved before the file is read, so a path that then fails to read is
                // still remembered.
                ClientSettingsManager.SetApplicationSettingValue("AMRImportDataFilePath", AccessManager.UserIDNo, strFile);
                strData = File.ReadAllText(strFile);
                // The trimming applies only to the AmrDirectComdim device type, and only when the
                // text contains the COMHD marker.
                if (this.lcgDeviceType.ComboBoxSelectedValue.ToString() == Utils.Enumerations.AmrApplicationType.AmrDirectComdim.ToString() && strData.LastIndexOf("COMHD") > -1)
                {
                    // Example: "COMHD0001abcCOMHD0002def" splits into "0001abc" and "0002def".
                    // With CompanyID 2, the second block matches and "COMHD0002def" is sent. Any
                    // text before the first marker becomes a block of its own. If no block
                    // matches, the whole file is sent unchanged.
                    var strTmp = strData.Split(new string[] { "COMHD" }, StringSplitOptions.RemoveEmptyEntries);
                    if (strTmp.Length > 0)
                    {
                        for (int i = 0, loopTo = strTmp.Length - 1; i <= loopTo; i++)
                        {
                            // The company id is the first four characters after the marker. A
                            // block shorter than four characters, or a non-numeric id, throws and
                            // is reported by the generic handler.
                            if (System.Convert.ToInt32(strTmp[i].Substring(0, 4)) == NORDABEXInit.CompanyID)
                            {
                                strData = "COMHD" + strTmp[i].ToString();
                                break;
                            }
                        }
                    }
                }

                this.Cursor = Cursors.WaitCursor;
                // The device type is sent as the combo's value text and the resequence as its
                // value converted to int.
                var response = RemoteObjects.Invoke<IProcess, int>(objProcess => objProcess
                        .ProcessImportAMRWithOverwrite(strData, this.lcgDeviceType.ComboBoxSelectedValue.ToString(), NORDABEXInit.CompanyID, NORDABEXInit.UserIDNo, dtpReadDate.Value, System.Convert.ToInt32(this.lcgResequence.ComboBoxSelectedValue), overwrite));
                return response;
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.WillProcess = false;
                return 0;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, Common.CustomMessage.Get(ex, Utils.Enumerations.ErrorType.Exception), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.WillProcess = false;
                return 0;
            }
        }

        /// <summary>
        /// Asks the process service for the record count of this run. After an error it shows a
        /// message and returns 0.
        /// </summary>
        protected override int GetTotalRecords(int processID)
        {
            try
            {
                var response = RemoteObjects.Invoke<IProcess, int>(objProcess => objProcess.TotalRecords(0, processID));
                return response;
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, Common.CustomMessage.Get(ex, Utils.Enumerations.ErrorType.Exception), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return 0;
        }
        /// <summary>
        /// Same pattern as GetTotalRecords: shows any error and returns 0 instead of a status.
        /// </summary>
        protected override int QueryStatus(int processID)
        {
            try
            {
                var response = RemoteObjects.Invoke<IProcess, int>(objProcess => objProcess.QueryStatus(0, processID));
                return response;
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, Common.CustomMessage.Get(ex, Utils.Enumerations.ErrorType.Exception), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return 0;
        }
        /// <summary>
        /// Reports the outcome of a run from its error rows. A null error table shows nothing. An
        /// empty one shows the all-written message. Otherwise the user sees a warning and the error
        /// rows are sent to a printed report, unless a duplicate import is confirmed for overwrite.
        /// </summary>
        protected override void OnProcessComplete(int processID)
        {
            try
            {
                // Restore  
                this.Cursor = Cursors.Default;
                // GetTotalRecords shows its own errors and gives 0, which feeds the counts below.
                var totalRecords = this.GetTotalRecords(processID);
                var dtbProcessError = RemoteObjects.Invoke<IProcess, DataTable>(objProcess => objProcess.GetProcessErrorRecords(NORDABEXInit.SessionID, processID));
                if (dtbProcessError != null)
                {
                    if (dtbProcessError.Rows.Count > 0)
                    {
                        // Example: 10 records with 3 error rows gives 7, shown alongside the total
                        // of 10.
                        var existingMeterReadsCount = totalRecords - dtbProcessError.Rows.Count;
                        // Only the first error row is checked for the duplicate-import note.
                        if (dtbProcessError.Rows[0]["ERROR_NOTE"] is object && (dtbProcessError.Rows[0]["ERROR_NOTE"]?.ToString()) == "Duplicate Import Attempt")
                        {
                            if (MessageBox.Show(this, Utils.Globalization.GetMessage(Utils.Enumerations.ClientExceptionName.aggAMR_OVERWRITE_CONFIRM), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                            {
                                // The import is rerun with overwrite set. The flag is cleared
                                // after OnProcess returns, and this pass ends without the warning
                                // or the report.
                                dtbProcessError.Rows.RemoveAt(0);
                                overwrite = true;
                                this.OnProcess();
                                overwrite = false;
                                return;
                            }
                            else
                            {
                                // Declining the overwrite reports 0 for the count before the
                                // report is printed.
                                existingMeterReadsCount = 0;
                            }
                        }
                        // Clamps a negative count, e.g. a total of 0 from a failed lookup with 2
                        // error rows gives -2, which becomes 0.
                        if (existingMeterReadsCount < 0)
                        {
                            existingMeterReadsCount = 0;
                        }
                        MessageBox.Show(this, Common.CustomMessage.Get(Utils.Globalization.GetMessage(Utils.Enumerations.ClientExceptionName.aggAMR_READ_EXISTS), new string[] { existingMeterReadsCount.ToString(), totalRecords.ToString() }), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        var dataSet = new DataSet();

                        objReportBase = new NordabexReportBaseForm(true);
                        this.objReportBase.Text = "";

                        // A copy is added so the error table itself is not attached to the
                        // report's DataSet.
                        dataSet.Tables.Add(dtbProcessError.Copy());

                        this.Cursor = Cursors.WaitCursor;
                        // Prints the error rows through the company's report document, then
                        // restores the cursor.
                        objReportBase.GenerateReport(NORDABEX.UMS.FWK.UI.ControlEnumerations.ReportAction.Print, dataSet, Common.Utilities.GetReportDocument(95, NORDABEXInit.CompanyID, 0), dataSet);

                        this.Cursor = Cursors.Default;
                    }
                    else
                    {

                        MessageBox.Show(this, Common.CustomMessage.Get(Utils.Globalization.GetMessage(Utils.Enumerations.ClientExceptionName.aggAMR_WRITE_ALL), new string[] { totalRecords.ToString() }), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }                  
                }
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, Common.CustomMessage.Get(ex, Utils.Enumerations.ErrorType.Exception), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Resequence stays selectable only when the chosen device type's file config allows it.
        /// Otherwise it is forced to value 1 and disabled.
        /// </summary>
        private void lcgDeviceType_ComboBoxSelectedIndexChanged()
        {
            try
            {
                bool IsResequenceEnabled = false;
                // Covers the blank row added in FormLoad as well as a DBNull value.
                if ((this.lcgDeviceType.ComboBoxSelectedValue == DBNull.Value) || (this.lcgDeviceType.ComboBoxSelectedValue.ToString().Length == 0))
                {
                    IsResequenceEnabled = false;
                }
                else
                {
                    // A missing ImportFileConfigID, or one not stored as a long, becomes -1 and
                    // keeps resequence disabled.
                    var fileConfigID = (((DataRowView)this.lcgDeviceType.ComboBoxSelectedItem)["ImportFileConfigID"] as long?).GetValueOrDefault(-1L);
                    if (fileConfigID > -1L)
                    {
                        // A null IsResequence from the file config counts as false.
                        IsResequenceEnabled = RemoteObjects.Invoke<ICommonUtils, bool?>(objCommon => objCommon.GetFileConfig(fileConfigID).IsResequence).GetValueOrDefault();
                    }
                }
                if (IsResequenceEnabled)
                {
                    this.lcgResequence.ComboBoxEnabled = true;
                }
                else
                {
                    this.lcgResequence.ComboBoxSelectedValue = 1;
                    this.lcgResequence.ComboBoxEnabled = false;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, Common.CustomMessage.Get(ex, Utils.Enumerations.ErrorType.Exception), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Only a non-empty path triggers a state change, e.g. so the base form can refresh the
        /// process button.
        /// </summary>
        private void dialog_FileTextChanged()
        {
            if (!this.dialog.FileName.Equals(string.Empty))
                this.NotifyStateChange();
        }

        private void dialog_TextBoxLeave()
        {
            if (!this.dialog.FileName.Equals(string.Empty))
                this.NotifyStateChange();
        }

        /// <summary>
        /// Keeps the OK button's enabled state across the base reset, which would otherwise change
        /// it.
        /// </summary>
        protected override void ResetFormStatus()
        {
            bool processBtnEnabled = this.ocgOKCancel.OKBtnEnabled;
            base.ResetFormStatus();
            this.ocgOKCancel.OKBtnEnabled = processBtnEnabled;
        }
    }
}
