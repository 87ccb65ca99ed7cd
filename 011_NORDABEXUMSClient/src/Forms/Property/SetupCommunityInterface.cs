/*
 * A dialog for editing one property's management interface settings: the export start date, the
 * charge transaction date, the import and balance flags, a grid of export charge codes, and a
 * pluggable connection-details panel. FormLoad takes PropertyID from row 0 of the base DataSource
 * and fetches the interface row remotely. It binds that row to the options panel, then creates the
 * user control whose type name is stored in ClientModuleType and fills it with connection details.
 * Those details come from the XML saved in ConnDetails, or from a freshly built table when that
 * column is empty. Save copies control values back into row 0, serializes the connection-details
 * table into ConnDetails, and PersistData sends both tables to the server. Save relies on the
 * tables and intPropertyID that FormLoad sets.
 */
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.TableStyle;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Client.ExternalInterfaces.PropMgmtInterface;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.DataExchange;
using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Forms.Property
{
    public class SetupCommunityInterface : NordabexBaseEditForm
    {
        /// <summary>
        /// Set once in FormLoad and passed to every remote read and to the interface save.
        /// </summary>
        private int intPropertyID;

        /// <summary>
        /// All settings live in Rows[0]; every read and write here indexes row 0, so the table must
        /// hold at least one row.
        /// </summary>
        private DataTable dtbPropertyInterfaceData;
        private DataTable dtbExportDayDesc;
        private DataTable dtbExportChargeCodes;
        /// <summary>
        /// Round-trips through the ConnDetails column as XML with an inline schema: read in
        /// FormLoad, written in Save.
        /// </summary>
        private DataTable dtbConnectionDetails;

        /// <summary>
        /// Created from the resolved module type; PopulateProxies and btnAddProxy_Click search its
        /// first child control for lcgProxyID and btnAddProxy.
        /// </summary>
        private NordabexUserControl objIConnDetailsCtrl;
        private Type connDetailsType;
        private IContainer components = null;
        private FWK.UI.TabControl.NordabexTabControl nordabexTabControl1;
        private FWK.UI.TabPage.NordabexTabPage tpgInterfaceOptions;
        private FWK.UI.TabPage.NordabexTabPage tpgConnectionDetails;
        private FWK.UI.Panel.NordabexPanel cgbPropMgmtInterface;
        private FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpStartDate;
        private FWK.UI.CheckBox.NordabexCheckBox chkIsImportCharge;
        private FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp ltgExportDays;
        private FWK.UI.CheckBox.NordabexCheckBox chkIsPaymentSummary;
        private FWK.UI.CheckBox.NordabexCheckBox chkIsUpdateBalance;
        private FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp ltgDayOfMonth;
        private FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgChargeTransactionDate;
        private FWK.UI.CheckBox.NordabexCheckBox chkIsNewCustomerEBill;
        private FWK.UI.GroupBox.NordabexGroupBox grpExportChargeCodes;
        private FWK.UI.Button.NordabexButtonBase btnSave;
        private FWK.UI.DataGrid.NordabexDataGridBaseEx grdExportChargeCodes;
        private FWK.UI.Panel.NordabexFlowLayoutPanel flpConnectionDetails;

        public SetupCommunityInterface()
        {
            InitializeComponent();

            // The designer sets the grid to ReadOnly, so this must run after InitializeComponent
            // for the charge-code cells to be editable.
            this.grdExportChargeCodes.ReadOnly = false;
            this.grdExportChargeCodes.EnableMultipleSelection = false;
        }

        public DialogResult ShowDialog(IWin32Window owner)
        {
            return base.ShowDialog(owner);
        }

        public override void FormLoad()
        {
            try
            {
                // The form is only filled when the caller's DataSource has a row carrying
                // PropertyID; otherwise it opens empty.
                if (((DataTable)DataSource).Rows.Count > 0 && ((DataTable)DataSource).Rows[0]["PropertyID"] != null)
                {
                    FormMode = Convert.ToInt32(FWK.UI.FormMode.LOAD_OBJECT_MODE);

                    intPropertyID = (int)((DataTable)DataSource).Rows[0]["PropertyID"];

                    this.dtbPropertyInterfaceData = Client.Utils.RemoteObjects.Invoke<IPropertyManagement, DataTable>(objIPropertyManagement => objIPropertyManagement.GetPropertyInterfaceData(this.intPropertyID));
                    this.dtbPropertyInterfaceData.TableName = "PropMgmtInterface";

                    // PopulateData binds the options panel and loads the grid before the
                    // connection control exists; it does not touch objIConnDetailsCtrl.
                    PopulateData();

                    this.connDetailsType = GetInterfaceType(this.dtbPropertyInterfaceData);

                    // The module type named in the interface row must implement IConnDetailsConfig
                    // and derive from NordabexUserControl; if the type cannot be resolved,
                    // CreateInstance throws and the message box in the catch shows it.
                    IConnDetailsConfig iConnDetailsConfig = Activator.CreateInstance(this.connDetailsType) as IConnDetailsConfig;
                    Text = string.Format("{0} Interface", iConnDetailsConfig.FormTitle);
                    this.objIConnDetailsCtrl = iConnDetailsConfig as NordabexUserControl;

                    // An empty ConnDetails (for example a first-time setup) builds a new table
                    // from the control's own DataSource; anything else is parsed as stored XML.
                    if (this.dtbPropertyInterfaceData.Columns.Contains("ConnDetails") && (this.dtbPropertyInterfaceData.Rows[0]["ConnDetails"].ToString() ?? string.Empty) == string.Empty)
                    {
                        this.dtbConnectionDetails = FWK.UI.DataBindingManager.BuildDataSource(this.objIConnDetailsCtrl, iConnDetailsConfig.DataSource, null);
                    }
                    else
                    {
                        using (StringReader stringReader = new StringReader(this.dtbPropertyInterfaceData.Rows[0]["ConnDetails"].ToString()))
                        {
                            DataSet dataSet = new DataSet();
                            // ReadSchema restores the column types that Save wrote with
                            // WriteSchema; only the first table in the set is used.
                            dataSet.ReadXml(stringReader, XmlReadMode.ReadSchema);
                            this.dtbConnectionDetails = dataSet.Tables[0];
                            stringReader.Close();
                        }
                    }

                    // Marks the loaded values as the unchanged baseline before they are bound to
                    // the control.
                    this.dtbConnectionDetails.AcceptChanges();

                    FWK.UI.DataBindingManager.SetDataBindings(this.dtbConnectionDetails, this.objIConnDetailsCtrl);

                    // The binding manager and the config object now share this same table
                    // instance, so edits in the control land in the table that Save serializes.
                    iConnDetailsConfig.DataSource = this.dtbConnectionDetails;

                    // Runs after PopulateData has chosen the combo value, so the Day field starts
                    // in the state that matches the stored setting.
                    SetDayOfMonthUsage();

                    // Needs objIConnDetailsCtrl, so it must follow the control's creation.
                    PopulateProxies();

                    this.flpConnectionDetails.Controls.Add(this.objIConnDetailsCtrl);
                }
            }
            catch (Exception ex)
            {
                // Any load failure, including an unresolved module type, is only shown; the form
                // stays open with whatever was filled so far.
                MessageBox.Show(ex.Message);
            }
        }

        private void PopulateData()
        {
            FWK.UI.DataBindingManager.SetDataBindings(dtbPropertyInterfaceData, cgbPropMgmtInterface);

            dtbExportDayDesc = Client.Utils.RemoteObjects.Invoke<IDataExchangeService, DataTable>(objIProperty => objIProperty.GetExportDayDesc());

            // The combo displays Description and uses ChargeTranDateID as its value.
            lcgChargeTransactionDate.NordabexCombo.Bind(dtbExportDayDesc, "Description", "ChargeTranDateID");

            this.lcgChargeTransactionDate.NordabexCombo.SelectedValue = this.dtbPropertyInterfaceData.Rows[0]["ChargeTranDateID"];
            // A stored ID that is not in the list leaves SelectedValue null. For example, a stored
            // ID of 7 with list IDs 1–3 falls back to the first item.
            if (this.lcgChargeTransactionDate.NordabexCombo.SelectedValue == null)
            {
                this.lcgChargeTransactionDate.NordabexCombo.SelectedIndex = 0;
            }

            // The direct cast needs a non-null ExportStartDate in row 0.
            this.ldpStartDate.NordabexDatePicker.Value = (DateTime)this.dtbPropertyInterfaceData.Rows[0]["ExportStartDate"];

            // Applies the same rule as chkIsImportCharge_CheckedChanged to the state set by
            // binding.
            if (!this.chkIsImportCharge.Checked)
            {
                this.chkIsUpdateBalance.Checked = false;
                this.chkIsUpdateBalance.Enabled = false;
            }

            PopulateGrid();
        }

        private void PopulateGrid()
        {
            this.dtbExportChargeCodes = Client.Utils.RemoteObjects.Invoke<IPropertyUtils, DataTable>(objPropertyUtil => objPropertyUtil.ListPropertyServiceDtls(Client.Common.NORDABEXInit.CompanyID, this.intPropertyID));
            // This name must equal the table style's MappingName in ApplyGridStyles, or the grid
            // ignores the style.
            this.dtbExportChargeCodes.TableName = "ExportChargeCodes";
            // Stops the grid from offering a new-row line; users can only edit the listed
            // services.
            this.dtbExportChargeCodes.DefaultView.AllowNew = false;

            // Styles are installed before the DataSource is assigned so the grid shows the styled
            // columns from the start.
            ApplyGridStyles();

            this.grdExportChargeCodes.DataSource = this.dtbExportChargeCodes;
        }

        private void PopulateProxies()
        {
            // The key indexer yields null when no child has that name, so connection controls
            // without a proxy combo skip this block.
            FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lblComboCboProxies = (FWK.UI.NordabexBtnGrp.NordabexLblComboGrp)this.objIConnDetailsCtrl.Controls[0].Controls["lcgProxyID"];

            if (lblComboCboProxies != null)
            {
                DataTable dtbProxies = Client.Utils.RemoteObjects.Invoke<ICompany, DataTable>(objCompany => objCompany.ListProxies());

                // The blank entry lets the user pick no proxy.
                lblComboCboProxies.AddBlankRow = true;
                lblComboCboProxies.Bind(dtbProxies, "ProxyName", "ProxyID");

                FWK.UI.Button.ImageButton btnAddProxy = (FWK.UI.Button.ImageButton)this.objIConnDetailsCtrl.Controls[0].Controls["btnAddProxy"];
                // Removing before adding keeps a single handler when this method runs again after
                // a proxy is added.
                btnAddProxy.Click -= new EventHandler(this.btnAddProxy_Click);
                btnAddProxy.Click += new EventHandler(this.btnAddProxy_Click);
            }
        }

        private void ApplyGridStyles()
        {
            DataGridTableStyle dtgChargeTable = new NordabexDataGridTableStyle();

            dtgChargeTable.RowHeadersVisible = false;
            dtgChargeTable.MappingName = "ExportChargeCodes";
            dtgChargeTable.ReadOnly = false;
            dtgChargeTable.ColumnHeadersVisible = true;

            FWK.UI.DataGridColumnStyles.DataGridIntegerColumn dgtxtColChargeDefID = new FWK.UI.DataGridColumnStyles.DataGridIntegerColumn();
            dgtxtColChargeDefID.MappingName = "ServiceID";
            dgtxtColChargeDefID.NullText = "";
            // Width 0 hides the ServiceID key while it stays part of the style.
            dgtxtColChargeDefID.Width = 0;

            dtgChargeTable.GridColumnStyles.Add(dgtxtColChargeDefID);

            FWK.UI.DataGridColumnStyles.DataGridStringColumn dgtxtServiceName = new FWK.UI.DataGridColumnStyles.DataGridStringColumn();
            dgtxtServiceName.MappingName = "Service";
            dgtxtServiceName.Width = 100;
            // Only ExportService and ExportChargeCode are editable; the service name is display
            // only.
            dgtxtServiceName.ReadOnly = true;

            dtgChargeTable.GridColumnStyles.Add(dgtxtServiceName);

            FWK.UI.DataGridColumnStyles.DataGridStringColumn dgtxtExportServiceName = new FWK.UI.DataGridColumnStyles.DataGridStringColumn();
            dgtxtExportServiceName.MappingName = "ExportService";
            dgtxtExportServiceName.Width = 198;
            dgtxtExportServiceName.NullText = string.Empty;
            dgtxtExportServiceName.ReadOnly = false;

            dtgChargeTable.GridColumnStyles.Add(dgtxtExportServiceName);

            FWK.UI.DataGridColumnStyles.DataGridStringColumn dgtxtExportChargeCode = new FWK.UI.DataGridColumnStyles.DataGridStringColumn();
            dgtxtExportChargeCode.MappingName = "ExportChargeCode";
            dgtxtExportChargeCode.Width = 198;
            dgtxtExportChargeCode.NullText = string.Empty;
            dgtxtExportChargeCode.ReadOnly = false;

            dtgChargeTable.GridColumnStyles.Add(dgtxtExportChargeCode);

            // Clearing first avoids adding a second style with the same mapping name when the grid
            // is reloaded.
            if (this.grdExportChargeCodes.TableStyles.Count > 0)
            {
                this.grdExportChargeCodes.TableStyles.Clear();
            }

            this.grdExportChargeCodes.TableStyles.Add(dtgChargeTable);
        }

        private void SetDayOfMonthUsage()
        {
            // Compares the displayed description text, so the Day field depends on this exact
            // wording.
            var isVisible = this.lcgChargeTransactionDate.NordabexCombo.Text == "Specific Day Of Month";

            this.ltgDayOfMonth.Enabled = isVisible;
            this.ltgDayOfMonth.Visible = isVisible;
            // The Day value is required only while it is shown.
            this.ltgDayOfMonth.IsMandatory = isVisible;
        }

        protected override bool Save()
        {
            try
            {
                var sbrSettings = new StringBuilder();

                // Any other choice stores 0. For example, picking a non-specific option saves
                // DayOfMonth = 0 whatever the Day box holds.
                if (this.lcgChargeTransactionDate.NordabexCombo.Text != "Specific Day Of Month")
                {
                    this.dtbPropertyInterfaceData.Rows[0]["DayOfMonth"] = 0;
                }

                // Keeps the saved IsUpdateBalance consistent with the disabled checkbox.
                if (!this.chkIsImportCharge.Checked)
                {
                    this.dtbPropertyInterfaceData.Rows[0]["IsUpdateBalance"] = false;
                }

                this.dtbPropertyInterfaceData.Rows[0]["ExportStartDate"] = this.ldpStartDate.NordabexDatePicker.Value;
                this.dtbPropertyInterfaceData.Rows[0]["ChargeTranDateID"] = this.lcgChargeTransactionDate.NordabexCombo.SelectedValue;

                // After these calls every row is Unchanged, so the tables passed to PersistData
                // carry no Added or Modified row states.
                this.dtbConnectionDetails.AcceptChanges();
                this.dtbExportChargeCodes.AcceptChanges();

                //Generate the schema for the connection details datatable
                using (StringWriter stringWriter = new StringWriter(sbrSettings))
                {
                    // WriteSchema embeds the column definitions that FormLoad's ReadSchema needs
                    // to rebuild the table.
                    this.dtbConnectionDetails.WriteXml(stringWriter, XmlWriteMode.WriteSchema);
                    this.dtbPropertyInterfaceData.Rows[0]["ConnDetails"] = sbrSettings.ToString();
                    stringWriter.Close();
                }

                this.dtbPropertyInterfaceData.AcceptChanges();

                // Remote errors surface here; on a FacadeException DialogResult stays unset.
                PersistData();

                DialogResult = DialogResult.OK;

                return true;
            }
            catch (FacadeException FEx)
            {
                // Only FacadeException is caught and shown; other exception types propagate out of
                // Save.
                MessageBox.Show(this, FEx.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return false;
        }

        private void PersistData()
        {
            // The two remote calls are independent: if the charge-code save fails, the interface
            // details are already stored.
            Client.Utils.RemoteObjects.Invoke<IPropertyManagement>(objIPropertyManagement =>
            {
                objIPropertyManagement.SavePropMgmtInterfaceDetails(this.intPropertyID, Client.Common.NORDABEXInit.UserIDNo, this.dtbPropertyInterfaceData);
            });

            Client.Utils.RemoteObjects.Invoke<IPropertyManagement>(objIPropertyManagement =>
            {
                objIPropertyManagement.SaveExportChargeCodes(Client.Common.NORDABEXInit.UserIDNo, this.dtbExportChargeCodes);
            });
        }

        /// <summary>
        /// Returns null when the column is missing. Type.GetType also yields null for a name it
        /// cannot resolve, and CreateInstance in FormLoad then throws.
        /// </summary>
        private Type GetInterfaceType(DataTable dtbInterfaceDetails)
        {
            Type returnType = null;

            if (dtbInterfaceDetails.Columns.Contains("ClientModuleType"))
            {
                if (dtbInterfaceDetails.Rows[0]["ClientModuleType"] != null)
                {
                    returnType = Type.GetType(dtbInterfaceDetails.Rows[0]["ClientModuleType"].ToString());
                }
            }

            return returnType;
        }

        private void btnAddProxy_Click(object sender, EventArgs e)
        {
            // Taken before the dialog; PopulateProxies rebinds this same combo, so the reference
            // stays valid.
            FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lblComboCboProxies = (FWK.UI.NordabexBtnGrp.NordabexLblComboGrp)this.objIConnDetailsCtrl.Controls[0].Controls["lcgProxyID"];

            using (Admin.EditProxy editProxy = new Admin.EditProxy())
            {
                editProxy.FormMode = (int)NORDABEX.UMS.FWK.UI.FormMode.ADD_OBJECT_MODE;

                DialogResult dlgResult = editProxy.ShowDialog(this);

                if (dlgResult == DialogResult.OK)
                {
                    // Reloads the proxy list so the new proxy appears.
                    PopulateProxies();

                    DataTable dtbProxies = lblComboCboProxies.ComboBoxDataSource as DataTable;
                    if (dtbProxies != null)
                    {
                        if (dtbProxies.Rows.Count > 0)
                        {
                            // Picks the highest ProxyID as the newly added proxy. For example, IDs
                            // 3, 5 and 9 select 9.
                            int maxID = Convert.ToInt32(dtbProxies.Compute("MAX(ProxyID)", ""));
                            lblComboCboProxies.Focus();
                            lblComboCboProxies.ComboBoxSelectedValue = maxID;

                            // Moves focus back to the clicked button after the combo received it
                            // for the selection.
                            if (sender is Control)
                            {
                                ((Control)sender).Focus();
                            }

                            this.NotifyStateChange();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Wired to ltgExportDays.Load in InitializeComponent; it does nothing.
        /// </summary>
        private void ltgExportDays_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Unchecking import clears and locks Update Balance; checking only re-enables it and
        /// leaves it unchecked.
        /// </summary>
        private void chkIsImportCharge_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.chkIsImportCharge.Checked)
            {
                this.chkIsUpdateBalance.Checked = false;
                this.chkIsUpdateBalance.Enabled = false;
                return;
            }
            this.chkIsUpdateBalance.Enabled = true;
        }

        /// <summary>
        /// Re-evaluates the Day field whenever the transaction date choice changes.
        /// </summary>
        private void lcgChargeTransactionDate_ComboBoxSelectedIndexChanged()
        {
            SetDayOfMonthUsage();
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
        /// Designer layout: the options tab holds the bound panel and the grid, and the connection
        /// tab holds the flow panel that FormLoad fills. The Day field starts hidden and disabled,
        /// and btnSave is registered as the base form's SaveButton.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new global::System.ComponentModel.Container();
            this.nordabexTabControl1 = new global::NORDABEX.UMS.FWK.UI.TabControl.NordabexTabControl(this.components);
            this.tpgInterfaceOptions = new global::NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage(this.components);
            this.cgbPropMgmtInterface = new global::NORDABEX.UMS.FWK.UI.Panel.NordabexPanel(this.components);
            this.grpExportChargeCodes = new global::NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.grdExportChargeCodes = new global::NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridBaseEx(this.components);
            this.chkIsNewCustomerEBill = new global::NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.ltgDayOfMonth = new global::NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp();
            this.lcgChargeTransactionDate = new global::NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.chkIsUpdateBalance = new global::NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkIsPaymentSummary = new global::NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkIsImportCharge = new global::NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.ltgExportDays = new global::NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp();
            this.ldpStartDate = new global::NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.tpgConnectionDetails = new global::NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage(this.components);
            this.flpConnectionDetails = new global::NORDABEX.UMS.FWK.UI.Panel.NordabexFlowLayoutPanel();
            this.btnSave = new global::NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            ((global::System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.nordabexTabControl1.SuspendLayout();
            this.tpgInterfaceOptions.SuspendLayout();
            this.cgbPropMgmtInterface.SuspendLayout();
            this.grpExportChargeCodes.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.grdExportChargeCodes)).BeginInit();
            this.tpgConnectionDetails.SuspendLayout();
            this.SuspendLayout();
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.Location = new global::System.Drawing.Point(441, 610);
            // 
            // ttpCellInfo
            // 
            this.ttpCellInfo.Active = true;
            // 
            // nordabexTabControl1
            // 
            this.nordabexTabControl1.Anchor = ((global::System.Windows.Forms.AnchorStyles)((((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Bottom)
            | global::System.Windows.Forms.AnchorStyles.Left)
            | global::System.Windows.Forms.AnchorStyles.Right)));
            this.nordabexTabControl1.Controls.Add(this.tpgInterfaceOptions);
            this.nordabexTabControl1.Controls.Add(this.tpgConnectionDetails);
            this.nordabexTabControl1.Location = new global::System.Drawing.Point(12, 12);
            this.nordabexTabControl1.Name = "nordabexTabControl1";
            this.nordabexTabControl1.SelectedIndex = 0;
            this.nordabexTabControl1.Size = new global::System.Drawing.Size(585, 573);
            this.nordabexTabControl1.TabIndex = 0;
            // 
            // tpgInterfaceOptions
            // 
            this.tpgInterfaceOptions.BackColor = global::System.Drawing.SystemColors.Control;
            this.tpgInterfaceOptions.BackgroundImageLayout = global::System.Windows.Forms.ImageLayout.None;
            this.tpgInterfaceOptions.Controls.Add(this.cgbPropMgmtInterface);
            this.tpgInterfaceOptions.Location = new global::System.Drawing.Point(4, 22);
            this.tpgInterfaceOptions.Name = "tpgInterfaceOptions";
            this.tpgInterfaceOptions.Size = new global::System.Drawing.Size(577, 547);
            this.tpgInterfaceOptions.TabIndex = 0;
            this.tpgInterfaceOptions.Tag = "tpgInterfaceOptions";
            this.tpgInterfaceOptions.Text = "Interface Options";
            // 
            // cgbPropMgmtInterface
            // 
            this.cgbPropMgmtInterface.BackgroundImageLayout = global::System.Windows.Forms.ImageLayout.None;
            this.cgbPropMgmtInterface.Controls.Add(this.grpExportChargeCodes);
            this.cgbPropMgmtInterface.Controls.Add(this.chkIsNewCustomerEBill);
            this.cgbPropMgmtInterface.Controls.Add(this.ltgDayOfMonth);
            this.cgbPropMgmtInterface.Controls.Add(this.lcgChargeTransactionDate);
            this.cgbPropMgmtInterface.Controls.Add(this.chkIsUpdateBalance);
            this.cgbPropMgmtInterface.Controls.Add(this.chkIsPaymentSummary);
            this.cgbPropMgmtInterface.Controls.Add(this.chkIsImportCharge);
            this.cgbPropMgmtInterface.Controls.Add(this.ltgExportDays);
            this.cgbPropMgmtInterface.Controls.Add(this.ldpStartDate);
            this.cgbPropMgmtInterface.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.cgbPropMgmtInterface.Location = new global::System.Drawing.Point(15, 9);
            this.cgbPropMgmtInterface.Name = "cgbPropMgmtInterface";
            this.cgbPropMgmtInterface.Size = new global::System.Drawing.Size(546, 498);
            this.cgbPropMgmtInterface.TabIndex = 1;
            this.cgbPropMgmtInterface.TabStop = false;
            this.cgbPropMgmtInterface.Tag = "cgbPropMgmtInterface";
            // 
            // grpExportChargeCodes
            // 
            this.grpExportChargeCodes.BackgroundImageLayout = global::System.Windows.Forms.ImageLayout.None;
            this.grpExportChargeCodes.Controls.Add(this.grdExportChargeCodes);
            this.grpExportChargeCodes.FlatStyle = global::System.Windows.Forms.FlatStyle.System;
            this.grpExportChargeCodes.Location = new global::System.Drawing.Point(15, 219);
            this.grpExportChargeCodes.Name = "grpExportChargeCodes";
            this.grpExportChargeCodes.Size = new global::System.Drawing.Size(513, 239);
            this.grpExportChargeCodes.TabIndex = 8;
            this.grpExportChargeCodes.TabStop = false;
            this.grpExportChargeCodes.Tag = "grpExportChargeCodes";
            this.grpExportChargeCodes.Text = "Export Charge Codes";
            // 
            // grdExportChargeCodes
            // 
            this.grdExportChargeCodes.CaptionVisible = false;
            this.grdExportChargeCodes.DataMember = "";
            this.grdExportChargeCodes.EnableMultipleSelection = false;
            this.grdExportChargeCodes.HeaderForeColor = global::System.Drawing.SystemColors.ControlText;
            this.grdExportChargeCodes.HeaderKey = null;
            this.grdExportChargeCodes.IsColumnResized = false;
            this.grdExportChargeCodes.Location = new global::System.Drawing.Point(6, 19);
            this.grdExportChargeCodes.Name = "grdExportChargeCodes";
            this.grdExportChargeCodes.Position = -1;
            this.grdExportChargeCodes.PrimaryKey = null;
            this.grdExportChargeCodes.ReadOnly = true;
            this.grdExportChargeCodes.RowHeadersVisible = false;
            this.grdExportChargeCodes.SelectionMode = global::NORDABEX.UMS.FWK.UI.GridSelectionMode.SelectMouse;
            this.grdExportChargeCodes.Size = new global::System.Drawing.Size(500, 214);
            this.grdExportChargeCodes.TabIndex = 0;
            this.grdExportChargeCodes.WillNotifyStateChange = true;
            // 
            // chkIsNewCustomerEBill
            // 
            this.chkIsNewCustomerEBill.AutoSize = true;
            this.chkIsNewCustomerEBill.FlatStyle = global::System.Windows.Forms.FlatStyle.System;
            this.chkIsNewCustomerEBill.Location = new global::System.Drawing.Point(15, 173);
            this.chkIsNewCustomerEBill.Name = "chkIsNewCustomerEBill";
            this.chkIsNewCustomerEBill.Size = new global::System.Drawing.Size(166, 18);
            this.chkIsNewCustomerEBill.TabIndex = 7;
            this.chkIsNewCustomerEBill.Tag = "chkIsNewCustomerEBill";
            this.chkIsNewCustomerEBill.Text = "Email bills to New Customers";
            this.chkIsNewCustomerEBill.UseVisualStyleBackColor = true;
            // 
            // ltgDayOfMonth
            // 
            this.ltgDayOfMonth.AllowLeadingZero = false;
            this.ltgDayOfMonth.AllowNegative = false;
            this.ltgDayOfMonth.compareValidation = false;
            this.ltgDayOfMonth.ControlToCompare = null;
            this.ltgDayOfMonth.Enabled = false;
            this.ltgDayOfMonth.IsMandatory = false;
            this.ltgDayOfMonth.IsRequired = false;
            this.ltgDayOfMonth.LabelAlign = global::NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp.LabelAlignment.Left;
            this.ltgDayOfMonth.LabelTabIndex = 0;
            this.ltgDayOfMonth.LabelText = "Day";
            this.ltgDayOfMonth.LabelWidth = 26;
            this.ltgDayOfMonth.Location = new global::System.Drawing.Point(266, 120);
            this.ltgDayOfMonth.MaximumValue = 31L;
            this.ltgDayOfMonth.MinimumValue = 0L;
            this.ltgDayOfMonth.Name = "ltgDayOfMonth";
            this.ltgDayOfMonth.Size = new global::System.Drawing.Size(118, 49);
            this.ltgDayOfMonth.TabIndex = 6;
            this.ltgDayOfMonth.Tag = "ltgDayOfMonth";
            this.ltgDayOfMonth.TextBoxBackColor = global::System.Drawing.SystemColors.Window;
            this.ltgDayOfMonth.TextBoxCausesValidation = true;
            this.ltgDayOfMonth.TextBoxCharacterCasing = global::System.Windows.Forms.CharacterCasing.Normal;
            this.ltgDayOfMonth.TextBoxEnabled = true;
            this.ltgDayOfMonth.TextBoxForeColor = global::System.Drawing.SystemColors.WindowText;
            this.ltgDayOfMonth.TextBoxHeight = 20;
            this.ltgDayOfMonth.TextBoxMaxLength = 32767;
            this.ltgDayOfMonth.TextBoxMultiline = false;
            this.ltgDayOfMonth.TextBoxPasswordChar = '\0';
            this.ltgDayOfMonth.TextBoxReadOnly = false;
            this.ltgDayOfMonth.TextBoxTabIndex = 2;
            this.ltgDayOfMonth.TextBoxText = "";
            this.ltgDayOfMonth.TextBoxTextAlign = global::System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgDayOfMonth.TextBoxWidth = 30;
            this.ltgDayOfMonth.ValueToCompare = null;
            this.ltgDayOfMonth.ViewEnabled = false;
            this.ltgDayOfMonth.Visible = false;
            // 
            // lcgChargeTransactionDate
            // 
            this.lcgChargeTransactionDate.AddBlankRow = false;
            this.lcgChargeTransactionDate.ComboBoxCausesValidation = true;
            this.lcgChargeTransactionDate.ComboBoxDataSource = null;
            this.lcgChargeTransactionDate.ComboBoxDescriptionMember = "";
            this.lcgChargeTransactionDate.ComboBoxDisplayMember = "";
            this.lcgChargeTransactionDate.ComboBoxEnabled = true;
            this.lcgChargeTransactionDate.ComboBoxItemHeight = 13;
            this.lcgChargeTransactionDate.ComboBoxMaxDropDownItems = 8;
            this.lcgChargeTransactionDate.ComboBoxMaxLength = 0;
            this.lcgChargeTransactionDate.ComboBoxSelectedIndex = -1;
            this.lcgChargeTransactionDate.ComboBoxSelectedItem = null;
            this.lcgChargeTransactionDate.ComboBoxSelectedText = "";
            this.lcgChargeTransactionDate.ComboBoxSelectedValue = null;
            this.lcgChargeTransactionDate.ComboBoxShowDescription = false;
            this.lcgChargeTransactionDate.ComboBoxSorted = false;
            this.lcgChargeTransactionDate.ComboBoxTabIndex = 2;
            this.lcgChargeTransactionDate.ComboBoxText = "";
            this.lcgChargeTransactionDate.ComboBoxValueMember = "";
            this.lcgChargeTransactionDate.ComboBoxWidth = 230;
            this.lcgChargeTransactionDate.IsRequired = false;
            this.lcgChargeTransactionDate.LabelAlign = global::NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
            this.lcgChargeTransactionDate.LabelTabIndex = 0;
            this.lcgChargeTransactionDate.LabelText = "Charge Transaction Date*";
            this.lcgChargeTransactionDate.LabelWidth = 130;
            this.lcgChargeTransactionDate.Location = new global::System.Drawing.Point(15, 119);
            this.lcgChargeTransactionDate.Name = "lcgChargeTransactionDate";
            this.lcgChargeTransactionDate.Size = new global::System.Drawing.Size(297, 37);
            this.lcgChargeTransactionDate.TabIndex = 5;
            this.lcgChargeTransactionDate.Tag = "lcgChargeTransactionDate";
            this.lcgChargeTransactionDate.ViewEnabled = false;
            this.lcgChargeTransactionDate.ComboBoxSelectedIndexChanged += new global::NORDABEX.UMS.FWK.UI.NordabexBtnGrp.ComboBoxSelectedIndexChangedHandler(this.lcgChargeTransactionDate_ComboBoxSelectedIndexChanged);
            // 
            // chkIsUpdateBalance
            // 
            this.chkIsUpdateBalance.AutoSize = true;
            this.chkIsUpdateBalance.FlatStyle = global::System.Windows.Forms.FlatStyle.System;
            this.chkIsUpdateBalance.Location = new global::System.Drawing.Point(203, 66);
            this.chkIsUpdateBalance.Name = "chkIsUpdateBalance";
            this.chkIsUpdateBalance.Size = new global::System.Drawing.Size(109, 18);
            this.chkIsUpdateBalance.TabIndex = 4;
            this.chkIsUpdateBalance.Tag = "chkIsUpdateBalance";
            this.chkIsUpdateBalance.Text = "Update Balance";
            this.chkIsUpdateBalance.UseVisualStyleBackColor = true;
            // 
            // chkIsPaymentSummary
            // 
            this.chkIsPaymentSummary.AutoSize = true;
            this.chkIsPaymentSummary.FlatStyle = global::System.Windows.Forms.FlatStyle.System;
            this.chkIsPaymentSummary.Location = new global::System.Drawing.Point(15, 90);
            this.chkIsPaymentSummary.Name = "chkIsPaymentSummary";
            this.chkIsPaymentSummary.Size = new global::System.Drawing.Size(132, 18);
            this.chkIsPaymentSummary.TabIndex = 3;
            this.chkIsPaymentSummary.Tag = "chkIsPaymentSummary";
            this.chkIsPaymentSummary.Text = "Summarize Payments";
            this.chkIsPaymentSummary.UseVisualStyleBackColor = true;
            // 
            // chkIsImportCharge
            // 
            this.chkIsImportCharge.AutoSize = true;
            this.chkIsImportCharge.FlatStyle = global::System.Windows.Forms.FlatStyle.System;
            this.chkIsImportCharge.Location = new global::System.Drawing.Point(15, 66);
            this.chkIsImportCharge.Name = "chkIsImportCharge";
            this.chkIsImportCharge.Size = new global::System.Drawing.Size(103, 18);
            this.chkIsImportCharge.TabIndex = 2;
            this.chkIsImportCharge.Tag = "chkIsImportCharge";
            this.chkIsImportCharge.Text = "Import Charges";
            this.chkIsImportCharge.UseVisualStyleBackColor = true;
            this.chkIsImportCharge.CheckedChanged += new global::System.EventHandler(this.chkIsImportCharge_CheckedChanged);
            // 
            // ltgExportDays
            // 
            this.ltgExportDays.AllowLeadingZero = false;
            this.ltgExportDays.AllowNegative = false;
            this.ltgExportDays.compareValidation = false;
            this.ltgExportDays.ControlToCompare = null;
            this.ltgExportDays.IsMandatory = true;
            this.ltgExportDays.IsRequired = true;
            this.ltgExportDays.LabelAlign = global::NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp.LabelAlignment.Left;
            this.ltgExportDays.LabelTabIndex = 0;
            this.ltgExportDays.LabelText = "Export days";
            this.ltgExportDays.LabelWidth = 62;
            this.ltgExportDays.Location = new global::System.Drawing.Point(121, 19);
            this.ltgExportDays.MaximumValue = 1000L;
            this.ltgExportDays.MinimumValue = 0L;
            this.ltgExportDays.Name = "ltgExportDays";
            this.ltgExportDays.Size = new global::System.Drawing.Size(113, 36);
            this.ltgExportDays.TabIndex = 1;
            this.ltgExportDays.Tag = "ltgExportDays";
            this.ltgExportDays.TextBoxBackColor = global::System.Drawing.SystemColors.Window;
            this.ltgExportDays.TextBoxCausesValidation = true;
            this.ltgExportDays.TextBoxCharacterCasing = global::System.Windows.Forms.CharacterCasing.Normal;
            this.ltgExportDays.TextBoxEnabled = true;
            this.ltgExportDays.TextBoxForeColor = global::System.Drawing.SystemColors.WindowText;
            this.ltgExportDays.TextBoxHeight = 20;
            this.ltgExportDays.TextBoxMaxLength = 32767;
            this.ltgExportDays.TextBoxMultiline = false;
            this.ltgExportDays.TextBoxPasswordChar = '\0';
            this.ltgExportDays.TextBoxReadOnly = false;
            this.ltgExportDays.TextBoxTabIndex = 2;
            this.ltgExportDays.TextBoxText = "";
            this.ltgExportDays.TextBoxTextAlign = global::System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgExportDays.TextBoxWidth = 67;
            this.ltgExportDays.ValueToCompare = "";
            this.ltgExportDays.ViewEnabled = false;
            this.ltgExportDays.Load += new global::System.EventHandler(this.ltgExportDays_Load);
            // 
            // ldpStartDate
            // 
            this.ldpStartDate.CompareWith = null;
            this.ldpStartDate.DatePickerCausesValidation = true;
            this.ldpStartDate.DatePickerEnabled = true;
            this.ldpStartDate.DatePickerFormat = global::System.Windows.Forms.DateTimePickerFormat.Short;
            this.ldpStartDate.DatePickerMaxDate = new global::System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            this.ldpStartDate.DatePickerMinDate = new global::System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ldpStartDate.DatePickerValue = new global::System.DateTime(2003, 10, 9, 0, 0, 0, 0);
            this.ldpStartDate.DatePickerWidth = 90;
            this.ldpStartDate.IsMandatory = true;
            this.ldpStartDate.IsRequired = true;
            this.ldpStartDate.LabelText = "Start Date";
            this.ldpStartDate.LabelWidth = 55;
            this.ldpStartDate.Location = new global::System.Drawing.Point(15, 19);
            this.ldpStartDate.Name = "ldpStartDate";
            this.ldpStartDate.Operator = global::NORDABEX.UMS.FWK.UI.ValidationCompareOperator.GreaterThanEqualTo;
            this.ldpStartDate.ShowUpDown = false;
            this.ldpStartDate.Size = new global::System.Drawing.Size(90, 36);
            this.ldpStartDate.TabIndex = 0;
            this.ldpStartDate.Tag = "ldpExportStartDate";
            this.ldpStartDate.ValueToCompare = null;
            // 
            // tpgConnectionDetails
            // 
            this.tpgConnectionDetails.BackColor = global::System.Drawing.SystemColors.Control;
            this.tpgConnectionDetails.BackgroundImageLayout = global::System.Windows.Forms.ImageLayout.None;
            this.tpgConnectionDetails.Controls.Add(this.flpConnectionDetails);
            this.tpgConnectionDetails.Location = new global::System.Drawing.Point(4, 22);
            this.tpgConnectionDetails.Name = "tpgConnectionDetails";
            this.tpgConnectionDetails.Size = new global::System.Drawing.Size(577, 547);
            this.tpgConnectionDetails.TabIndex = 1;
            this.tpgConnectionDetails.Tag = "tpgConnectionDetails";
            this.tpgConnectionDetails.Text = "Connection Details";
            // 
            // flpConnectionDetails
            // 
            this.flpConnectionDetails.AutoSize = true;
            this.flpConnectionDetails.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.flpConnectionDetails.Location = new global::System.Drawing.Point(14, 15);
            this.flpConnectionDetails.Name = "flpConnectionDetails";
            this.flpConnectionDetails.Size = new global::System.Drawing.Size(550, 4);
            this.flpConnectionDetails.TabIndex = 0;
            // 
            // btnSave
            // 
            this.btnSave.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.btnSave.ForeColor = global::System.Drawing.Color.Yellow;
            this.btnSave.Location = new global::System.Drawing.Point(360, 610);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new global::System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 1;
            this.btnSave.Text = "Save";
            // 
            // SetupCommunityInterface
            // 
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new global::System.Drawing.Size(606, 640);
            this.Controls.Add(this.nordabexTabControl1);
            this.Controls.Add(this.btnSave);
            this.Name = "SetupCommunityInterface";
            this.SaveButton = this.btnSave;
            this.ShowIcon = false;
            this.Text = "Interface";
            this.Controls.SetChildIndex(this.btnSave, 0);
            this.Controls.SetChildIndex(this.nordabexTabControl1, 0);
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            ((global::System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.nordabexTabControl1.ResumeLayout(false);
            this.tpgInterfaceOptions.ResumeLayout(false);
            this.cgbPropMgmtInterface.ResumeLayout(false);
            this.cgbPropMgmtInterface.PerformLayout();
            this.grpExportChargeCodes.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)(this.grdExportChargeCodes)).EndInit();
            this.tpgConnectionDetails.ResumeLayout(false);
            this.tpgConnectionDetails.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
