/*
 * Lists the company's services from a remote call so the user can tick which to export and which
 * are metered, then hands back the ticked rows as an XML string plus an optional file path.
 * PreLoadData fetches the table, adds the Selected and IsMetered columns and restores earlier
 * ticks from SelectedOption.xml in the startup folder. FormLoad styles the grid and, when no file
 * name is required, takes out the file picker. IsValidData compares the ticks with totals from
 * ClientSettingsManager, and Save builds the XML, sets FilePath and ServiceXML, and writes the
 * ticks back to SelectedOption.xml for the next run.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Linq;

using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.Settings.Controllers;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.FWK.UI.NordabexForms;

namespace NORDABEX.UMS.Client.Forms.Process
{
    public class SelectServices : NordabexBaseEditForm
    {
        /// <summary>
        /// File picker; FormLoad removes it from the group box when IsFileNameMandatory is false,
        /// but Save still reads its FileName.
        /// </summary>
        private NordabexOpenFileDialog dialog;
        private FWK.UI.GroupBox.NordabexGroupBox grpExportDetails;
        private FWK.UI.Label.NordabexLabel lblService;		
        private System.ComponentModel.IContainer components;
        private FWK.UI.DataGrid.NordabexDataGridBaseEx grdServices;
        /// <summary>
        /// Backing fields for FilePath and ServiceXML; only Save fills them.
        /// </summary>
        private string strFilePath;
        private string strServiceXml;
        /// <summary>
        /// Starts as an empty table and is replaced in PreLoadData by the remote result, which may
        /// be null; the grid, Save, IsValidData and ResetFormStatus all read it.
        /// </summary>
        private DataTable dtbServices = new DataTable();
        private bool blnIsFileNameMandatory = true;

        public SelectServices()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        #region Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dialog = new NORDABEX.UMS.FWK.UI.NordabexOpenFileDialog();
            this.grpExportDetails = new FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.grdServices = new FWK.UI.DataGrid.NordabexDataGridBaseEx(components);
            this.lblService = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            
            this.grpExportDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdServices)).BeginInit();
            this.SuspendLayout();            
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.Location = new System.Drawing.Point(261, 249);
            this.ocgOKCancel.Name = "ocgOKCancel";
            // 
            // dialog
            // 
            this.dialog.BrowseButtonHeight = 23;
            this.dialog.BrowseButtonLocationX = 260;
            this.dialog.BrowseButtonLocationY = 14;
            this.dialog.BrowseButtonText = "Browse...";
            this.dialog.FileFilter = "Text Files|*.txt|All Files|*.*";
            this.dialog.FileMode = NORDABEX.UMS.FWK.UI.FileMode.Save;
            this.dialog.FileName = "";
            this.dialog.HeaderLabelText = "Import file:";
            this.dialog.HeaderLabelWidth = 59;
            this.dialog.IsMandatory = true;
            this.dialog.IsValid = true;
            this.dialog.Location = new System.Drawing.Point(10, 20);            
            this.dialog.MessageKey = "";
            this.dialog.Name = "dialog";
            this.dialog.Size = new System.Drawing.Size(334, 36);
            this.dialog.TabIndex = 41;
            this.dialog.Tag = "NordabexFileNameTextBox";
            this.dialog.TextBoxEnabled = true;
            this.dialog.TextBoxHeight = 20;
            this.dialog.TextBoxLocationX = 0;
            this.dialog.TextBoxLocationY = 16;
            this.dialog.TextBoxMaxLength = 32767;
            this.dialog.TextBoxReadOnly = false;
            this.dialog.TextBoxLeave += new NordabexOpenFileDialog.TextBoxLeaveHandler(this.dialog_TextBoxLeave);
            this.dialog.TextBoxWidth = 250;
            // 
            // grpExportDetails
            // 
            this.grpExportDetails.Controls.Add(this.grdServices);
            this.grpExportDetails.Controls.Add(this.lblService);
            this.grpExportDetails.Controls.Add(this.dialog);
            this.grpExportDetails.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpExportDetails.Location = new System.Drawing.Point(10, 10);
            this.grpExportDetails.Name = "grpExportDetails";
            this.grpExportDetails.Size = new System.Drawing.Size(355, 230);
            this.grpExportDetails.TabIndex = 42;
            this.grpExportDetails.TabStop = false;
            this.grpExportDetails.Tag = "grpExportDetails";
            this.grpExportDetails.Text = "Export Details";
            // grdService
            // 
            this.grdServices.CaptionVisible = false;
            this.grdServices.DataMember = "";
            this.grdServices.EnableMultipleSelection = false;
            this.grdServices.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.grdServices.IsColumnResized = false;
            this.grdServices.Location = new System.Drawing.Point(10, 86);
            this.grdServices.Name = "grdServices";
            this.grdServices.Position = -1;
            this.grdServices.PrimaryKey = null;
            this.grdServices.RowHeadersVisible = false;
            this.grdServices.ReadOnly = false;
            this.grdServices.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.Single;
            this.grdServices.Size = new System.Drawing.Size(334, 138);
            this.grdServices.TabIndex = 253;
            this.grdServices.WillNotifyStateChange = false;
            //
            // lblService
            //
            this.lblService.AutoSize = true;
            this.lblService.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblService.Location = new System.Drawing.Point(10, 66);
            this.lblService.Name = "lblService";
            this.lblService.Size = new System.Drawing.Size(48, 16);
            this.lblService.TabIndex = 252;
            this.lblService.Tag = "lblService";
            this.lblService.Text = "Services";
            // 
            // SelectServices
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(375, 279);
            this.Controls.Add(this.grpExportDetails);
            this.Name = "SelectServices";
            this.Text = "Select Services";            
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            this.Controls.SetChildIndex(this.grpExportDetails, 0);
            this.grpExportDetails.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdServices)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// FormLoad and PreLoadData read this flag, so callers must set it before those run.
        /// </summary>
        public bool IsFileNameMandatory
        {
            get { return blnIsFileNameMandatory; }
            set { blnIsFileNameMandatory = value; }
        }

        /// <summary>
        /// Layout is suspended so the moves apply together. Without the picker, the label takes its
        /// place at y 20 and the grid moves from y 86 to 40 while its height grows from 138 to 184,
        /// so its bottom edge stays at 224.
        /// </summary>
        public override void FormLoad()
        {
            this.SuspendLayout();
            ApplyGridStyle();
            if(!blnIsFileNameMandatory)
            {
                dialog.EnableControl(false);
                this.grpExportDetails.Controls.Remove(dialog);
                this.lblService.Location = new System.Drawing.Point(10,20);
                grdServices.AutoSizeColumnWidth = true;
                grdServices.Location = new System.Drawing.Point(10,40);
                grdServices.Size = new System.Drawing.Size(334, 184);
            }
            this.ResumeLayout(false);
        }

        public override bool PreLoadData()
        {
            // Keeps the picker's own mandatory check in step with the form's flag.
            dialog.IsMandatory = blnIsFileNameMandatory;

            // Fetch services details from database
            dtbServices = NORDABEX.UMS.Client.Utils.RemoteObjects.Invoke<NORDABEX.UMS.Interfaces.ICompany, DataTable>(
                objCompany => objCompany.ListServices(NORDABEX.UMS.Client.Common.NORDABEXInit.CompanyID)
                );

            // Each column is added only if the fetched table lacks it, so values already sent by
            // the service are kept; existing rows get the default false.
            if (dtbServices != null)
            {
                // See if selection performed earlier, if any then load it
                DataColumn col_IsMeteredService = new DataColumn("IsMetered", typeof(System.Boolean));
                col_IsMeteredService.DefaultValue = false;
                if(!dtbServices.Columns.Contains("IsMetered"))
                    dtbServices.Columns.Add(col_IsMeteredService);

                DataColumn col_SelectService = new DataColumn("Selected", typeof(System.Boolean));
                col_SelectService.DefaultValue = false;
                if(!dtbServices.Columns.Contains("Selected"))
                    dtbServices.Columns.Add(col_SelectService); 
                
                // Runs after both columns exist, because LoadPreviousOptions writes into Selected
                // and IsMetered.
                LoadPreviousOptions();
            }
            // New rows are only disallowed when a list was returned.
            if (dtbServices != null)
                dtbServices.DefaultView.AllowNew = false;
            // Bind datasource to grid
            grdServices.DataSource = dtbServices;
            // Returns true even when no list came back, leaving the grid unbound.
            return true;
        }

        protected override bool Save()
        {
            // Read even when the picker was removed, in which case it holds whatever name the
            // picker had.
            FilePath = dialog.FileName;
            // Only ticked rows are exported; unticked ones never reach the XML or
            // SelectedOption.xml.
            DataRow[] rows = dtbServices.Select("Selected = true");
            DataTable dataTable = new DataTable("Service");

            DataColumn col_serviceID = new DataColumn("ServiceID", typeof(System.Int32));
            col_serviceID.DefaultValue = false;
            dataTable.Columns.Add(col_serviceID);
            
            DataColumn col_Service = new DataColumn("Service", typeof(System.String));
            col_Service.DefaultValue = false;
            dataTable.Columns.Add(col_Service);
            
            DataColumn col_IsMetered = new DataColumn("IsMetered", typeof(System.Boolean));
            col_IsMetered.DefaultValue = false;
            dataTable.Columns.Add(col_IsMetered);

            DataColumn col_SelectService = new DataColumn("Selected", typeof(System.Boolean));
            col_SelectService.DefaultValue = false;
            dataTable.Columns.Add(col_SelectService);
            for (int i = 0; i < rows.Length; i++)
            {
                DataRow Row = dataTable.NewRow();
                Row["ServiceID"] = rows[i]["ServiceID"];
                Row["Service"] = rows[i]["Service"];
                // Convert.ToInt32 turns true/false into 1/0, which the Boolean column converts
                // back on assignment.
                Row["IsMetered"] = System.Convert.ToInt32(rows[i]["IsMetered"]);
                Row["Selected"] = System.Convert.ToInt32(rows[i]["Selected"]);

                // Because i always equals the current row count, InsertAt appends, so output order
                // follows the order Select returned.
                dataTable.Rows.InsertAt(Row,i);
                dataTable.AcceptChanges();
            }
            DataSet dataSet = new DataSet();
            dataSet.Tables.Add(dataTable);
            // The table name "Service" becomes the element name of each row in the XML.
            ServiceXML = dataSet.GetXml();

            // Saving the same dataset means only ticked services are remembered; the rest come
            // back unticked next time.
            StoreSelectedOptions(dataSet);

            // The properties are set before base.Save so they are ready when the base completes
            // the save.
            return base.Save();
        }

        /// <summary>
        /// Builds one table style with four columns: ServiceID hidden by width 0, Service read-only
        /// at 140, and editable Selected and IsMetered check boxes at 95 each. The style applies
        /// only if its MappingName matches the bound table's TableName, read from dtbServices at
        /// the time this runs.
        /// </summary>
        private void ApplyGridStyle()
        {
            DataGridTableStyle DataGridTS = new DataGridTableStyle();
            DataGridTS.RowHeadersVisible = false;			
            DataGridTS.MappingName = dtbServices.TableName;
            
            DataGridColumnStyle grdServices_ColServiceId = new DataGridStringColumn();
            grdServices_ColServiceId.MappingName = "ServiceID";
            grdServices_ColServiceId.HeaderText = "";
            grdServices_ColServiceId.Width = 0;
            grdServices_ColServiceId.ReadOnly = true;
            DataGridTS.GridColumnStyles.Add(grdServices_ColServiceId);
            
            DataGridColumnStyle grdServices_ColService = new DataGridStringColumn();
            grdServices_ColService.MappingName = "Service";
            grdServices_ColService.HeaderText = "";
            grdServices_ColService.Width =140;
            grdServices_ColService.ReadOnly = true;
            DataGridTS.GridColumnStyles.Add(grdServices_ColService);
            
            DataGridColumnStyle grdServices_ColSelected = new DataGridCheckBoxColumn();
            grdServices_ColSelected.MappingName = "Selected";
            grdServices_ColSelected.HeaderText = "";
            grdServices_ColSelected.Width = 95;			
            grdServices_ColSelected.ReadOnly = false;
            DataGridTS.GridColumnStyles.Add(grdServices_ColSelected);
            
            DataGridColumnStyle grdServices_ColIsMetered = new DataGridCheckBoxColumn();
            grdServices_ColIsMetered.MappingName = "IsMetered";
            grdServices_ColIsMetered.HeaderText = "";
            grdServices_ColIsMetered.Width = 95;			
            grdServices_ColIsMetered.ReadOnly = false;
            DataGridTS.GridColumnStyles.Add(grdServices_ColIsMetered);
            grdServices.TableStyles.Add(DataGridTS);
        }

        public string FilePath
        {
            get { return strFilePath; }
            set { strFilePath = value; }
        }

        public string ServiceXML
        {
            get { return strServiceXml; }
            set { strServiceXml = value;}
        }
        /// <summary>
        /// Enables OK once a non-blank name is typed and focus leaves the box; it never disables
        /// OK.
        /// </summary>
        private void dialog_TextBoxLeave()
        {
            if (dialog.FileName.Trim().Length > 0)
            {
                ocgOKCancel.OKBtnEnabled = true;
            }
        }

        /// <summary>
        /// Three checks with, say, TotalServices 5 and TotalMeteredServices 2: ticking 4 rows fails
        /// the count check; any unticked row marked metered fails the metered check; otherwise, if
        /// the count passed, exactly 2 rows must be marked metered or the exceed message is set.
        /// Each failure sets its message on the grid.
        /// </summary>
        public override bool IsValidData()
        {
            int noOfSelectedRows;
            
            // Check if all services selected
            int noOfServices = ClientSettingsManager.Instance.TotalServices;
            int noOfMeteredServices = ClientSettingsManager.Instance.TotalMeteredServices;
            
            // Clears errors from the last run first; the picker's error is cleared here but never
            // set by this method.
            this.SetError(grdServices,"");
            this.SetError(dialog,"");
            bool blnIsValidData = true;
            
            noOfSelectedRows = dtbServices.Select("Selected = true").Length;
            if (noOfSelectedRows != noOfServices )
            {
                //All services not selected  - raise error 
                string strErrorMsg = string.Format(Globalization.GetMessage(MessageKeyEnum.EXPORT_ALL_SERVICES.ToString()),noOfServices, noOfMeteredServices);
                this.SetError(grdServices,strErrorMsg);
                blnIsValidData = false;
            }
            // All metered services selected? 
            if(dtbServices.Select("Selected = false AND IsMetered = true").Length > 0)
            {
                //All metered services not selected  - raise error
                string strErrorMsg = string.Format(Globalization.GetMessage(MessageKeyEnum.EXPORT_METERED_SERVICES.ToString()), noOfMeteredServices);
                this.SetError(grdServices,strErrorMsg);
                blnIsValidData = false;
            }
            else
            {
                // Guarded by blnIsValidData so the exceed message is only checked once the total
                // count is right.
                if (blnIsValidData && dtbServices.Select("IsMetered = true").Length != noOfMeteredServices)
                {
                    //All metered services not selected  - raise error
                    string strErrorMsg = string.Format(Globalization.GetMessage(MessageKeyEnum.EXPORT_METERED_SERVICES_EXCEED.ToString()), noOfMeteredServices);
                    this.SetError(grdServices, strErrorMsg);
                    blnIsValidData = false;
                }
            }
            return blnIsValidData;
        }
        /// <summary>
        /// Clearing IsDirty before the base runs means the base sees the form as unchanged while
        /// closing.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            IsDirty = false;
            base.OnClosing(e);
        }

        /// <summary>
        /// After the base resets the buttons, a form without a file picker gets OK enabled as soon
        /// as any row is ticked, since no TextBoxLeave event will enable it.
        /// </summary>
        protected override void ResetFormStatus()
        {
            base.ResetFormStatus();
            if (!ocgOKCancel.OKBtnEnabled)
            {

                // The null-conditional chain treats a null table or a missing Selected column as
                // false.
                if (!blnIsFileNameMandatory && (dtbServices?.Columns?.Contains("Selected")).GetValueOrDefault())
                {
                    // A value that is not a bool, such as DBNull, counts as unticked.
                    if (((dtbServices.Rows?.Cast<DataRow>())?.Any(row => ((row["Selected"] as bool?)).GetValueOrDefault())).GetValueOrDefault())
                        ocgOKCancel.OKBtnEnabled = true;
                }

            }
        }

        /// <summary>
        /// Restores ticks from the first table of SelectedOption.xml. Each saved row with a
        /// ServiceID is matched to the first service with that ID; saved IDs no longer listed are
        /// skipped.
        /// </summary>
        private void LoadPreviousOptions()
        {
            try
            {
                FileInfo fi = new FileInfo(Application.StartupPath + "\\SelectedOption.xml");
                if (fi.Exists == true)
                {
                    DataSet dsSelectedOption = new DataSet();
                    dsSelectedOption.ReadXml(Application.StartupPath+"\\SelectedOption.xml", XmlReadMode.Auto);
                    DataRow[] drSelectedOptionFiltered;
                    for (short i = 0; i < dsSelectedOption.Tables[0].Rows.Count; i++)
                    {
                        if (dsSelectedOption.Tables[0].Rows[i]["ServiceID"] != System.DBNull.Value)
                        { 
                            // The ID is joined straight into the filter expression, so it has to
                            // be a plain number for Select to parse it.
                            drSelectedOptionFiltered = dtbServices.Select("ServiceID = " + dsSelectedOption.Tables[0].Rows[i]["ServiceID"]);
                            if (drSelectedOptionFiltered.Length > 0)
                            {
                                // Values pass through ToString because ReadXml with an inferred
                                // schema reads them as strings such as "true".
                                drSelectedOptionFiltered[0]["Selected"] = Convert.ToBoolean(dsSelectedOption.Tables[0].Rows[i]["Selected"].ToString());
                                drSelectedOptionFiltered[0]["IsMetered"] = Convert.ToBoolean(dsSelectedOption.Tables[0].Rows[i]["IsMetered"].ToString());
                            }
                            // Accepting changes marks the restored ticks as unchanged, so they
                            // count as loaded data rather than edits.
                            dtbServices.AcceptChanges();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure is shown and stops the loop; rows restored before it keep their
                // values.
                MessageBox.Show(ex.Message);
            }
        }

        private void StoreSelectedOptions(DataSet selectedOption)
        {
            try
            {
                // IgnoreSchema writes data only, which is why reading back relies on
                // XmlReadMode.Auto to infer columns; any write error is swallowed.
                selectedOption.WriteXml(Application.StartupPath + "\\SelectedOption.xml", XmlWriteMode.IgnoreSchema);
            }
            catch { }
        }
    }
}
