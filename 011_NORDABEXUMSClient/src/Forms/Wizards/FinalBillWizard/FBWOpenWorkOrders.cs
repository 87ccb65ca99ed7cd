/*
 * Wizard page that lists the work orders returned for the wizard's location and account, shows the
 * customer's work-order detail lines with an editable amount, and captures a completion date, time
 * and note. When the page becomes active it fetches both lists through remote IWorkOrder calls,
 * stores them as named tables in Wizard.WizardSource and binds the two grids, filtering the detail
 * grid to the order selected in the upper grid. A one-row WorkOrderData table holds the completion
 * fields and is bound to the controls in the details group box. Leaving an edited amount cell asks
 * the server for that line's tax. Moving next or back first accepts pending changes; moving next
 * also validates the completion moment and picks the next page from a WizardCheckList table.
 */
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using NORDABEX.UMS.FWK.UI.GroupBox;
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Xml;

namespace NORDABEX.UMS.Client.Forms.Wizards.FinalBillWizard
{
    using Common = NORDABEX.UMS.Client.Common;

    /// <summary>
    /// Summary description for FBWOpenWorkOrders.
    /// </summary>
    public class FBWOpenWorkOrders : WizardPage
    {
        /// <summary>
        /// Frames the upper, read-only grid of work orders.
        /// </summary>
        private NordabexGroupBox grpOpenWO;
        /// <summary>
        /// Holds the completion date, time and note controls and the detail grid; BindControls
        /// binds this group box to the WorkOrderData table.
        /// </summary>
        private NordabexGroupBox grpWODetails;
        /// <summary>
        /// Read-only grid bound to the OpenWorkOrderGrd table; changing its selected row refilters
        /// the detail grid.
        /// </summary>
        private NordabexDataGridBaseEx grdOpenWO;
        /// <summary>
        /// Editable grid bound to the WorkOrderDtlsGrd table, where only the Amount column accepts
        /// input.
        /// </summary>
        private NordabexDataGridBaseEx grdWODetails;
        /// <summary>
        /// Multiline note of up to 1000 characters.
        /// </summary>
        private NordabexLblStrTxtGrp ltgCompletionNote;
        /// <summary>
        /// Supplies the date part of the completion moment that IsValidData checks.
        /// </summary>
        private NordabexLblDatePickerControl ldpCompleteDate;
        /// <summary>
        /// Shown in time format with up/down buttons; only its time of day is used when IsValidData
        /// combines it with the date picker.
        /// </summary>
        private NordabexLblDatePickerControl ldpCompleteTime;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Replaced by the result of ListWorkOrders in BindGrids; IsValidData reads its DateIssued
        /// values, so it must hold the fetched rows for the issue-date check to run.
        /// </summary>
        private DataTable dtbOpenWorkOrder = new DataTable();
        /// <summary>
        /// Replaced by the result of FetchAllWorkOrderList, which holds detail lines for every
        /// order of the customer; the grid's row filter narrows them to one order.
        /// </summary>
        private DataTable dtbWorkOrderDtls = new DataTable();
        /// <summary>
        /// Kept across calls, which is why BindControls checks for each column before adding it.
        /// </summary>
        private DataTable dtbWOData = new DataTable();

        /// <summary>
        /// Builds the designer layout; no data is loaded until the wizard activates the page.
        /// </summary>
        public FBWOpenWorkOrders()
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
            // The components container holds the two grids, which were created with it, so
            // disposing it releases them.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region ---Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpOpenWO = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox();
            this.grdOpenWO = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridBaseEx(this.components);
            this.grpWODetails = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox();
            this.ldpCompleteTime = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.ldpCompleteDate = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.ltgCompletionNote = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.grdWODetails = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridBaseEx(this.components);
            this.grpOpenWO.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdOpenWO)).BeginInit();
            this.grpWODetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdWODetails)).BeginInit();
            this.SuspendLayout();
            // 
            // grpOpenWO
            // 
            this.grpOpenWO.Controls.Add(this.grdOpenWO);
            this.grpOpenWO.Location = new System.Drawing.Point(10, 10);
            this.grpOpenWO.Name = "grpOpenWO";
            this.grpOpenWO.Size = new System.Drawing.Size(399, 105);
            this.grpOpenWO.TabIndex = 10;
            this.grpOpenWO.TabStop = false;
            this.grpOpenWO.Tag = "grpOpenWorkOrders";
            this.grpOpenWO.Text = "Open Work Orders";
            // 
            // grdOpenWO
            // 
            this.grdOpenWO.CaptionVisible = false;
            this.grdOpenWO.DataMember = "";
            this.grdOpenWO.EnableMultipleSelection = true;
            this.grdOpenWO.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.grdOpenWO.HeaderKey = "FBWOpenWorkOrders.grdOpenWO";
            this.grdOpenWO.IsColumnResized = false;
            this.grdOpenWO.Location = new System.Drawing.Point(10, 20);
            this.grdOpenWO.Name = "grdOpenWO";
            this.grdOpenWO.Position = -1;
            this.grdOpenWO.PrimaryKey = null;
            this.grdOpenWO.ReadOnly = true;
            this.grdOpenWO.RowHeadersVisible = false;
            this.grdOpenWO.Size = new System.Drawing.Size(382, 75);
            this.grdOpenWO.TabIndex = 20;
            this.grdOpenWO.WillNotifyStateChange = false;
            // 
            // grpWODetails
            // 
            this.grpWODetails.Controls.Add(this.ldpCompleteTime);
            this.grpWODetails.Controls.Add(this.ldpCompleteDate);
            this.grpWODetails.Controls.Add(this.ltgCompletionNote);
            this.grpWODetails.Controls.Add(this.grdWODetails);
            this.grpWODetails.Location = new System.Drawing.Point(10, 122);
            this.grpWODetails.Name = "grpWODetails";
            this.grpWODetails.Size = new System.Drawing.Size(399, 200);
            this.grpWODetails.TabIndex = 30;
            this.grpWODetails.TabStop = false;
            this.grpWODetails.Tag = "gpWorkorderDetails";
            this.grpWODetails.Text = "Work Order Details";
            // 
            // ldpCompleteTime
            // 
            this.ldpCompleteTime.CompareWith = null;
            this.ldpCompleteTime.DatePickerCausesValidation = true;
            this.ldpCompleteTime.DatePickerEnabled = true;
            this.ldpCompleteTime.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Time;
            this.ldpCompleteTime.DatePickerMaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            this.ldpCompleteTime.DatePickerMinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ldpCompleteTime.DatePickerValue = new System.DateTime(2007, 6, 6, 19, 21, 38, 382);
            this.ldpCompleteTime.DatePickerWidth = 90;
            this.ldpCompleteTime.IsMandatory = false;
            this.ldpCompleteTime.IsRequired = false;
            this.ldpCompleteTime.LabelText = "Completion Time";
            this.ldpCompleteTime.LabelWidth = 90;
            this.ldpCompleteTime.Location = new System.Drawing.Point(296, 20);
            this.ldpCompleteTime.Name = "ldpCompleteTime";
            this.ldpCompleteTime.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.NotSpecified;
            this.ldpCompleteTime.ShowUpDown = true;
            this.ldpCompleteTime.Size = new System.Drawing.Size(90, 36);
            this.ldpCompleteTime.TabIndex = 50;
            this.ldpCompleteTime.Tag = "ldpTimeCompletion";
            this.ldpCompleteTime.ValueToCompare = null;
            // 
            // ldpCompleteDate
            // 
            this.ldpCompleteDate.CompareWith = null;
            this.ldpCompleteDate.DatePickerCausesValidation = true;
            this.ldpCompleteDate.DatePickerEnabled = true;
            this.ldpCompleteDate.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ldpCompleteDate.DatePickerMaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            this.ldpCompleteDate.DatePickerMinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ldpCompleteDate.DatePickerValue = new System.DateTime(2007, 6, 6, 19, 21, 38, 382);
            this.ldpCompleteDate.DatePickerWidth = 90;
            this.ldpCompleteDate.IsMandatory = false;
            this.ldpCompleteDate.IsRequired = false;
            this.ldpCompleteDate.LabelText = "Completion Date";
            this.ldpCompleteDate.LabelWidth = 89;
            this.ldpCompleteDate.Location = new System.Drawing.Point(176, 20);
            this.ldpCompleteDate.Name = "ldpCompleteDate";
            this.ldpCompleteDate.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.NotSpecified;
            this.ldpCompleteDate.ShowUpDown = false;
            this.ldpCompleteDate.Size = new System.Drawing.Size(90, 36);
            this.ldpCompleteDate.TabIndex = 40;
            this.ldpCompleteDate.Tag = "ldpDateComplete";
            this.ldpCompleteDate.ValueToCompare = null;
            // 
            // ltgCompletionNote
            // 
            this.ltgCompletionNote.Expression = "";
            this.ltgCompletionNote.IsMandatory = false;
            this.ltgCompletionNote.IsRequired = false;
            this.ltgCompletionNote.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp.LabelAlignment.Left;
            this.ltgCompletionNote.LabelTabIndex = 0;
            this.ltgCompletionNote.LabelText = "Completion Notes";
            this.ltgCompletionNote.LabelWidth = 94;
            this.ltgCompletionNote.Length = 0;
            this.ltgCompletionNote.Location = new System.Drawing.Point(10, 64);
            this.ltgCompletionNote.Name = "ltgCompletionNote";
            this.ltgCompletionNote.Size = new System.Drawing.Size(382, 40);
            this.ltgCompletionNote.TabIndex = 60;
            this.ltgCompletionNote.Tag = "ltgCompletionNotes";
            this.ltgCompletionNote.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgCompletionNote.TextBoxCausesValidation = true;
            this.ltgCompletionNote.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgCompletionNote.TextBoxEnabled = true;
            this.ltgCompletionNote.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgCompletionNote.TextBoxHeight = 20;
            this.ltgCompletionNote.TextBoxMaxLength = 1000;
            this.ltgCompletionNote.TextBoxMultiline = true;
            this.ltgCompletionNote.TextBoxPasswordChar = '\0';
            this.ltgCompletionNote.TextBoxReadOnly = false;
            this.ltgCompletionNote.TextBoxScrollBar = System.Windows.Forms.ScrollBars.Vertical;
            this.ltgCompletionNote.TextBoxTabIndex = 2;
            this.ltgCompletionNote.TextBoxText = "";
            this.ltgCompletionNote.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgCompletionNote.TextBoxWidth = 382;
            this.ltgCompletionNote.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.NotSpecified;
            this.ltgCompletionNote.ViewEnabled = false;
            // 
            // grdWODetails
            // 
            this.grdWODetails.CaptionVisible = false;
            this.grdWODetails.DataMember = "";
            this.grdWODetails.EnableMultipleSelection = true;
            this.grdWODetails.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.grdWODetails.HeaderKey = "FBWOpenWorkOrders.grdWODetails";
            this.grdWODetails.IsColumnResized = false;
            this.grdWODetails.Location = new System.Drawing.Point(10, 112);
            this.grdWODetails.Name = "grdWODetails";
            this.grdWODetails.Position = -1;
            this.grdWODetails.PrimaryKey = null;
            this.grdWODetails.ReadOnly = false;
            this.grdWODetails.RowHeadersVisible = false;
            this.grdWODetails.Size = new System.Drawing.Size(382, 80);
            this.grdWODetails.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.Row;
            this.grdWODetails.TabIndex = 70;
            this.grdWODetails.WillNotifyStateChange = false;
            // 
            // FBWOpenWorkOrders
            // 
            this.Controls.Add(this.grpWODetails);
            this.Controls.Add(this.grpOpenWO);
            this.Location = new System.Drawing.Point(175, 75);
            this.Name = "FBWOpenWorkOrders";
            this.Size = new System.Drawing.Size(425, 328);
            this.Load += new System.EventHandler(this.FBWOpenWorkOrders_Load);
            this.grpOpenWO.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdOpenWO)).EndInit();
            this.grpWODetails.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdWODetails)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Title the wizard shows for this page.
        /// </summary>
        public override string PageTitle
        {
            get
            {
                return "Close All Service Orders";
            }
        }

        /// <summary>
        /// Reloads data each time the page becomes active; BindGrids and BindControls both return
        /// early once their tables exist in Wizard.WizardSource, so a revisit keeps earlier edits.
        /// </summary>
        public override bool OnSetActive()
        {
            PopulateDetails();            
            // Passes only WizardButton.Cancel to the wizard after the data is loaded.
            Wizard.SetWizardButtons(WizardButton.Cancel);
            return true;
        }

        private void FBWOpenWorkOrders_Load(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Grids must be bound before the controls because BindGrids is what fills
        /// dtbOpenWorkOrder, the table that IsValidData later reads.
        /// </summary>
        private void PopulateDetails()
        {
            BindGrids();
            BindControls();
        }

        /// <summary>
        /// The style is keyed by table name, so it must be applied after BindGrids renames the
        /// table to OpenWorkOrderGrd; the Contains check stops a second style with the same mapping
        /// from being added.
        /// </summary>
        private void ApplyOpenWorkOrderGridStyle()
        {
            if (!grdOpenWO.TableStyles.Contains(dtbOpenWorkOrder.TableName))
            {
                // Shows four columns of the fetched table; any other columns stay hidden because a
                // table style lists only the columns it maps.
                DataGridTableStyle dgts = new DataGridTableStyle();
                dgts.RowHeadersVisible = false;
                dgts.MappingName = dtbOpenWorkOrder.TableName;

                DataGridColumnStyle dgcsWorkOrderNo = new DataGridStringColumn();
                dgcsWorkOrderNo.MappingName = "WorkOrderNo";
                // Header texts are left empty here; the grid's HeaderKey may supply captions
                // elsewhere.
                dgcsWorkOrderNo.HeaderText = "";
                dgcsWorkOrderNo.Width = 100;
                dgts.GridColumnStyles.Add(dgcsWorkOrderNo);

                DataGridColumnStyle dgcsWorkOrderType = new DataGridStringColumn();
                dgcsWorkOrderType.MappingName = "WorkOrderType";
                dgcsWorkOrderType.HeaderText = "";
                dgcsWorkOrderType.Width = 100;
                dgcsWorkOrderType.ReadOnly = true;
                dgts.GridColumnStyles.Add(dgcsWorkOrderType);

                DataGridColumnStyle dgcsIssuedDate = new DataGridDateTimeColumn();
                dgcsIssuedDate.MappingName = "DateIssued";
                dgcsIssuedDate.HeaderText = "";
                dgcsIssuedDate.Width = 88;
                dgts.GridColumnStyles.Add(dgcsIssuedDate);

                DataGridColumnStyle dgcsActualDate = new DataGridDateTimeColumn();
                dgcsActualDate.MappingName = "DateScheduled";
                dgcsActualDate.HeaderText = "";
                dgcsActualDate.Width = 88;
                dgts.GridColumnStyles.Add(dgcsActualDate);

                this.grdOpenWO.TableStyles.Add(dgts);
            }
        }

        private void PopulateOpenWorkOrderGrid()
        {
            try
            {                
                // The initial empty string is overwritten at once by the built search XML.
                string strSearch = "";
                strSearch = GetSearchXML();
                dtbOpenWorkOrder = Utils.RemoteObjects.Invoke<Interfaces.IWorkOrder, DataTable>((objWorkOrder) =>
                    objWorkOrder.ListWorkOrders(strSearch));
                
                if (dtbOpenWorkOrder.Rows.Count > 0)
                {
                    dtbOpenWorkOrder.TableName = "OpenWorkOrderGrd";
                    ApplyOpenWorkOrderGridStyle();
                    if (Wizard.WizardSource.Tables.Contains("OpenWorkOrderGrd"))
                    {
                        Wizard.WizardSource.Tables.Remove("OpenWorkOrderGrd");
                    }
                    Wizard.WizardSource.Tables.Add(dtbOpenWorkOrder);                    
                    Wizard.WizardSource.Tables[dtbOpenWorkOrder.TableName].DefaultView.AllowNew = false;
                    this.grdOpenWO.DataSource = Wizard.WizardSource.Tables[dtbOpenWorkOrder.TableName];
                }
                else
                {
                    OnWizardNext();
                }
            }            
            catch (Exception excep)
            {
                MessageBox.Show(Wizard, Common.CustomMessage.Get(excep, Utils.Enumerations.ErrorType.Unwanted), Wizard.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }            
        }

        /// <summary>
        /// Builds the search criteria sent to ListWorkOrders, e.g.
        /// &lt;SearchWorkOrder&gt;&lt;FilterBy&gt;2&lt;/FilterBy&gt;&lt;FilterText&gt;location&lt;/FilterText&gt;&lt;AdditionalFilterBy&gt;1&lt;/AdditionalFilterBy&gt;&lt;AdditionalFilterText&gt;account&lt;/AdditionalFilterText&gt;&lt;CompanyID&gt;id&lt;/CompanyID&gt;&lt;/SearchWorkOrder&gt;.
        /// </summary>
        private string GetSearchXML()
        {
            XmlDocument XmlDoc = new XmlDocument();
            XmlDoc.LoadXml("<SearchWorkOrder></SearchWorkOrder>");

            XmlElement root = XmlDoc.DocumentElement;

            XmlElement elem;

            elem = (XmlElement)XmlDoc.CreateNode(XmlNodeType.Element, "FilterBy", null);
            elem.InnerText = "2";
            root.AppendChild(elem);

            // Single quotes are doubled before the value goes into the XML, so a location number
            // "A'1" is sent as "A''1"; InnerText escapes XML markup on its own.
            string strLocationNo = "";
            strLocationNo = Wizard.LocationNo;
            strLocationNo = strLocationNo.Replace("'", "''");

            elem = (XmlElement)XmlDoc.CreateNode(XmlNodeType.Element, "FilterText", null);
            elem.InnerText = strLocationNo;
            root.AppendChild(elem);

            elem = (XmlElement)XmlDoc.CreateNode(XmlNodeType.Element, "AdditionalFilterBy", null);
            elem.InnerText = "1";
            root.AppendChild(elem);

            // The same variable is reused for the account number, which gets the same quote
            // doubling.
            strLocationNo = Wizard.AccountNo;
            strLocationNo = strLocationNo.Replace("'", "''");

            elem = (XmlElement)XmlDoc.CreateNode(XmlNodeType.Element, "AdditionalFilterText", null);
            elem.InnerText = strLocationNo;
            root.AppendChild(elem);

            elem = (XmlElement)XmlDoc.CreateNode(XmlNodeType.Element, "CompanyID", null);
            elem.InnerText = Wizard.CompanyID.ToString();
            root.AppendChild(elem);

            return XmlDoc.OuterXml;
        }

        /// <summary>
        /// Runs the fetch only when neither grid table is in Wizard.WizardSource yet, so the remote
        /// calls happen once per wizard data set rather than on every activation.
        /// </summary>
        private void BindGrids()
        {
            try
            {
                if (!Wizard.WizardSource.Tables.Contains("OpenWorkOrderGrd") && !Wizard.WizardSource.Tables.Contains("WorkOrderDtlsGrd"))
                {
                    string strSearch = "";
                    strSearch = GetSearchXML();

                    // Both lists are fetched before checking the order count; the detail call uses
                    // the wizard's company and customer, not the search XML.
                    dtbOpenWorkOrder = Utils.RemoteObjects.Invoke<Interfaces.IWorkOrder, DataTable>((objWorkOrder) =>
                        objWorkOrder.ListWorkOrders(strSearch));
                    dtbWorkOrderDtls = Utils.RemoteObjects.Invoke<Interfaces.IWorkOrder, DataTable>((objWorkOrder) =>
                        objWorkOrder.FetchAllWorkOrderList(Wizard.CompanyID, Wizard.CustomerID));

                    // With no work orders returned, nothing is stored or bound, so both grids stay
                    // empty and the next activation fetches again.
                    if (dtbOpenWorkOrder.Rows.Count > 0)
                    {
                        // These names are the keys the rest of the page uses to find the tables in
                        // Wizard.WizardSource and to map the grid styles, so they must be set
                        // before the styles are applied and the tables added.
                        dtbOpenWorkOrder.TableName = "OpenWorkOrderGrd";
                        dtbWorkOrderDtls.TableName = "WorkOrderDtlsGrd";

                        ApplyOpenWorkOrderGridStyle();
                        ApplyWODetailsGridStyle();

                        Wizard.WizardSource.Tables.Add(dtbOpenWorkOrder);
                        Wizard.WizardSource.Tables.Add(dtbWorkOrderDtls);
                        // Turning off AllowNew stops the grids from showing an append row, so
                        // users cannot add orders or detail lines here.
                        Wizard.WizardSource.Tables[dtbOpenWorkOrder.TableName].DefaultView.AllowNew = false;
                        Wizard.WizardSource.Tables[dtbWorkOrderDtls.TableName].DefaultView.AllowNew = false;

                        // Detaching the handler before binding keeps it from running while the
                        // data source changes, and detaching before the later attach keeps it from
                        // being attached twice.
                        grdOpenWO.SelectedRowChange -= new SelectedRowChangedHandler(grdOpenWO_SelectedRowChange);
                        this.grdOpenWO.DataSource = Wizard.WizardSource.Tables[dtbOpenWorkOrder.TableName];
                        this.grdWODetails.DataSource = Wizard.WizardSource.Tables[dtbWorkOrderDtls.TableName];

                        // After binding, the currency manager's current row is the first order;
                        // the initial filter is set from it because the selection-change handler
                        // is not attached yet.
                        CurrencyManager cm = this.grdOpenWO.BindingContext[this.grdOpenWO.DataSource, this.grdOpenWO.DataMember] as CurrencyManager;

                        if (cm != null && cm.Current is DataRowView)
                        {
                            // Builds a filter such as "WorkOrderID = 42" so the detail grid shows
                            // only the lines of the selected order.
                            Wizard.WizardSource.Tables["WorkOrderDtlsGrd"].DefaultView.RowFilter = "WorkOrderID = " + ((DataRowView)cm.Current)["WorkOrderID"]?.ToString();
                        }
                        grdOpenWO.SelectedRowChange += new SelectedRowChangedHandler(grdOpenWO_SelectedRowChange);
                    }
                }
            }
            catch (Exception excep)
            {
                // Remote or binding failures are reported in a message box and leave the page
                // partly loaded instead of ending the wizard.
                MessageBox.Show(Wizard, Common.CustomMessage.Get(excep, Utils.Enumerations.ErrorType.Unwanted), Wizard.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Returns false when the completion moment is not after every listed issue date or the
        /// completion date falls outside the company posting range; each failure sets an error on
        /// the matching picker.
        /// </summary>
        private bool IsValidData()
        {
            bool blnIsValidData = true;

            // Old error marks are cleared first so that only the failures found in this pass
            // remain shown.
            Wizard.ClearError(ldpCompleteDate);
            Wizard.ClearError(ldpCompleteTime);

            if (dtbOpenWorkOrder.Rows.Count > 0)
            {
                // The latest DateIssued among the listed orders is the lower bound for completion.
                DateTime dtDueDate = Convert.ToDateTime(dtbOpenWorkOrder.Compute("MAX(DateIssued)", ""));
                // Takes the date from one picker and the time of day from the other; a date picker
                // on day D and a time picker at 14:30 give day D at 14:30.
                DateTime datCompleteDateTime = ldpCompleteDate.DatePickerValue.Date.Add(ldpCompleteTime.DatePickerValue.TimeOfDay);

                // The comparison is strict, so a completion equal to the latest issue moment also
                // fails.
                if (dtDueDate >= datCompleteDateTime)
                {
                    Wizard.SetError(ldpCompleteDate, "Complete date must be greater than workorder issuedate " + dtDueDate.ToShortDateString() + ".");
                    Wizard.SetError(ldpCompleteTime, "Complete time must be greater than workorder issuetime " + dtDueDate.ToShortTimeString() + ".");

                    blnIsValidData = false;
                }
            }

            DataTable dtbDateRange = new DataTable();
            // The posting range comes from Common.NORDABEXInit.CompanyID rather than
            // Wizard.CompanyID.
            dtbDateRange = Utils.RemoteObjects.Invoke<Interfaces.IProcessUtils, DataTable>((objProcessUtls) =>
                objProcessUtls.GetCompanyPostDateRange(Common.NORDABEXInit.CompanyID));

            // With no posting range returned, only the issue-date result decides validity.
            if (dtbDateRange.Rows.Count == 0)
            {
                return blnIsValidData;
            }

            // Only the date part is compared, and both range ends are inclusive, so a completion
            // on DateRangeFinal passes.
            if (ldpCompleteDate.DatePickerValue.Date < Convert.ToDateTime(dtbDateRange.Rows[0]["DateRangeInitial"]) ||
                ldpCompleteDate.DatePickerValue.Date > Convert.ToDateTime(dtbDateRange.Rows[0]["DateRangeFinal"]))
            {
                // The text for message 332 is formatted with the date label, with colons removed,
                // to name the failing field.
                string strInvalidDateMessage = Utils.Globalization.GetMessage((332).ToString());
                strInvalidDateMessage = Common.CustomMessage.Get(strInvalidDateMessage, ldpCompleteDate.LabelText.Replace(":", ""));
                Wizard.SetError(ldpCompleteDate, strInvalidDateMessage);

                blnIsValidData = false;
            }

            return blnIsValidData;
        }

        /// <summary>
        /// Changes are accepted before validation so edited grid values are committed to the
        /// tables; on success it returns the name of the page to show next.
        /// </summary>
        public override string OnWizardNext()
        {
            CommitChanges();

            if (IsValidData())
            {
                // When the IsAvailable flag in row index 5 of WizardCheckList is false, the page
                // jumps straight to FBWReviewCalculations; otherwise the base class picks the next
                // page.
                if (!Convert.ToBoolean(Wizard.WizardSource.Tables["WizardCheckList"].Rows[5]["IsAvailable"]))
                {
                    return "FBWReviewCalculations";
                }
                else
                {
                    return base.OnWizardNext();
                }
            }
            else
            {
                MessageBox.Show(Wizard, ResourceHolder.GetMessage("123"), Wizard.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Returning this page's own name after the error message keeps the user here to
                // correct the values.
                return "FBWOpenWorkOrders";
            }
        }

        /// <summary>
        /// The DataTableCollection string indexer returns null for a missing table, so each check
        /// skips tables not yet added.
        /// </summary>
        private void CommitChanges()
        {
            if (Wizard.WizardSource.Tables["OpenWorkOrderGrd"] != null)
            {
                Wizard.WizardSource.Tables["OpenWorkOrderGrd"].AcceptChanges();
            }
            if (Wizard.WizardSource.Tables["WorkOrderDtlsGrd"] != null)
            {
                Wizard.WizardSource.Tables["WorkOrderDtlsGrd"].AcceptChanges();
            }
            if (Wizard.WizardSource.Tables["WorkOrderData"] != null)
            {
                Wizard.WizardSource.Tables["WorkOrderData"].AcceptChanges();
            }
            // Accepting on the whole data set also marks the tables owned by other pages as
            // unchanged.
            Wizard.WizardSource.AcceptChanges();
        }

        /// <summary>
        /// Creates the one-row WorkOrderData table that backs the completion controls, only when it
        /// is not yet in Wizard.WizardSource, so values entered earlier survive later activations.
        /// </summary>
        private void BindControls()
        {
            if (!Wizard.WizardSource.Tables.Contains("WorkOrderData"))
            {
                if (!dtbWOData.Columns.Contains("CompleteDate"))
                    dtbWOData.Columns.Add("CompleteDate", typeof(DateTime));
                if (!dtbWOData.Columns.Contains("CompleteTime"))
                    dtbWOData.Columns.Add("CompleteTime", typeof(DateTime));
                if (!dtbWOData.Columns.Contains("CompletionNote"))
                    dtbWOData.Columns.Add("CompletionNote", typeof(string));

                // Defaults are today's date, the current time and an empty note; CompleteTime
                // stores the full current moment, but only its time of day is used in validation.
                DataRow dtr = dtbWOData.NewRow();
                dtr["CompleteDate"] = DateTime.Today;
                dtr["CompleteTime"] = DateTime.Now;
                dtr["CompletionNote"] = string.Empty;

                // Clearing first guarantees the table holds exactly one row even if the field was
                // filled before.
                dtbWOData.Rows.Clear();
                dtbWOData.Rows.Add(dtr);
                // AcceptChanges makes the defaults the baseline, so the row counts as unchanged
                // until the user edits it.
                dtbWOData.AcceptChanges();

                dtbWOData.TableName = "WorkOrderData";
                if (Wizard.WizardSource.Tables.Contains("WorkOrderData"))
                {
                    Wizard.WizardSource.Tables.Remove("WorkOrderData");
                }

                Wizard.WizardSource.Tables.Add(dtbWOData);

                // Binds the controls inside grpWODetails to the single WorkOrderData row.
                DataBindingManager.SetDataBindings(Wizard.WizardSource.Tables["WorkOrderData"], grpWODetails);
            }
        }

        /// <summary>
        /// Same table-name guard as the open-order style; it must run after the table is renamed to
        /// WorkOrderDtlsGrd.
        /// </summary>
        private void ApplyWODetailsGridStyle()
        {
            if (!grdWODetails.TableStyles.Contains(dtbWorkOrderDtls.TableName))
            {
                DataGridTableStyle dgts = new DataGridTableStyle();
                dgts.RowHeadersVisible = false;
                dgts.MappingName = dtbWorkOrderDtls.TableName;

                DataGridColumnStyle dgcsService = new DataGridStringColumn();
                dgcsService.MappingName = "Service";
                dgcsService.HeaderText = "Service";
                dgcsService.ReadOnly = true;
                dgcsService.Width = 94;
                dgts.GridColumnStyles.Add(dgcsService);

                DataGridColumnStyle dgcsCode = new DataGridStringColumn();
                dgcsCode.MappingName = "WorkOrderCode";
                dgcsCode.HeaderText = "Code";
                dgcsCode.ReadOnly = true;
                dgcsCode.Width = 94;
                dgts.GridColumnStyles.Add(dgcsCode);

                // Amount is the only editable column; AllowNegative rejects values below zero, and
                // leaving the cell starts the tax lookup.
                DataGridCurrencyColumn dccAmount = new DataGridCurrencyColumn();
                dccAmount.MappingName = "WorkOrderCost";
                dccAmount.HeaderText = "Amount";
                dccAmount.ReadOnly = false;
                dccAmount.AllowNegative = false;
                dccAmount.Leave += new DataGridCellLeave(colWorkOrderCost_Leave);
                dccAmount.Precision = 15;
                dccAmount.Scale = 5;
                dccAmount.Width = 94;
                dgts.GridColumnStyles.Add(dccAmount);

                DataGridColumnStyle dccTaxAmount = new DataGridCurrencyColumn();
                dccTaxAmount.MappingName = "TaxAmount";
                dccTaxAmount.HeaderText = "Tax";
                dccTaxAmount.ReadOnly = true;
                dccTaxAmount.Width = 94;
                dgts.GridColumnStyles.Add(dccTaxAmount);

                // Zero-width columns keep identifier and status values in the style without
                // showing them; WorkOrderDetailDate is the only one of these left editable.
                DataGridColumnStyle dgcsWorkOrderID = new DataGridTextBoxColumn();
                dgcsWorkOrderID.MappingName = "WorkOrderID";
                dgcsWorkOrderID.Width = 0;
                dgcsWorkOrderID.ReadOnly = true;
                dgts.GridColumnStyles.Add(dgcsWorkOrderID);

                DataGridColumnStyle dgcsWorkOrderDetailID = new DataGridTextBoxColumn();
                dgcsWorkOrderDetailID.MappingName = "WorkOrderDetailID";
                dgcsWorkOrderDetailID.Width = 0;
                dgcsWorkOrderDetailID.ReadOnly = true;
                dgts.GridColumnStyles.Add(dgcsWorkOrderDetailID);

                DataGridColumnStyle dgcsWorkOrder = new DataGridTextBoxColumn();
                dgcsWorkOrder.MappingName = "WorkOrder";
                dgcsWorkOrder.Width = 0;
                dgcsWorkOrder.ReadOnly = true;
                dgts.GridColumnStyles.Add(dgcsWorkOrder);

                DataGridColumnStyle dgcsopenComment = new DataGridTextBoxColumn();
                dgcsopenComment.MappingName = "openComment";
                dgcsopenComment.Width = 0;
                dgcsopenComment.ReadOnly = true;
                dgts.GridColumnStyles.Add(dgcsopenComment);

                DataGridColumnStyle dgcsIsOpen = new DataGridTextBoxColumn();
                dgcsIsOpen.MappingName = "IsOpen";
                dgcsIsOpen.Width = 0;
                dgcsIsOpen.ReadOnly = true;
                dgts.GridColumnStyles.Add(dgcsIsOpen);

                DataGridColumnStyle dgcsWorkOrderDetailDate = new DataGridTextBoxColumn();
                dgcsWorkOrderDetailDate.MappingName = "WorkOrderDetailDate";
                dgcsWorkOrderDetailDate.Width = 0;
                dgts.GridColumnStyles.Add(dgcsWorkOrderDetailDate);

                DataGridColumnStyle dgcsUserAltered = new DataGridTextBoxColumn();
                dgcsUserAltered.MappingName = "UserAltered";
                dgcsUserAltered.Width = 0;
                dgcsUserAltered.ReadOnly = true;
                dgts.GridColumnStyles.Add(dgcsUserAltered);

                DataGridColumnStyle dgcsMeterID = new DataGridTextBoxColumn();
                dgcsMeterID.MappingName = "MeterID";
                dgcsMeterID.Width = 0;
                dgcsMeterID.ReadOnly = true;
                dgts.GridColumnStyles.Add(dgcsMeterID);

                this.grdWODetails.TableStyles.Add(dgts);
            }
        }

        /// <summary>
        /// Accepts pending changes, then returns FBWServices when the IsAvailable flag in row index
        /// 3 of WizardCheckList is false, otherwise the page the base class picks.
        /// </summary>
        protected internal override string OnWizardBack()
        {
            string strNextPage;

            CommitChanges();

            if (!Convert.ToBoolean(Wizard.WizardSource.Tables["WizardCheckList"].Rows[3]["IsAvailable"]))
            {
                strNextPage = "FBWServices";
            }
            else
            {
                strNextPage = base.OnWizardBack();
            }

            return strNextPage;
        }

        /// <summary>
        /// Runs when the user leaves the Amount cell and writes the tax for that line into its
        /// TaxAmount column.
        /// </summary>
        private void colWorkOrderCost_Leave(object sender, DataGridCellLeaveArgs dgca)
        {
            int intWorkOrderCodeID;
            decimal decAmount;

            try
            {
                CurrencyManager cm = this.grdWODetails.BindingContext[this.grdWODetails.DataSource, this.grdWODetails.DataMember] as CurrencyManager;

                // Without a currency manager or a DataView list the row index cannot be resolved,
                // so the handler does nothing.
                if (cm == null
                    || !(cm.List is DataView))
                {
                    return;
                }

                // dgca.Row is an index into this filtered view, not into the underlying table, so
                // the view must be used to reach the edited row.
                DataView dvw = (DataView)cm.List;

                // A line with a code ID gets a server-calculated tax; a line without one has its
                // tax set to zero.
                if (dvw[dgca.Row]["WorkOrderCodeID"] != DBNull.Value)
                {
                    // The direct casts require WorkOrderCodeID to be an int column and
                    // WorkOrderCost a decimal column; otherwise the generic catch reports the
                    // error.
                    intWorkOrderCodeID = (int)dvw[dgca.Row]["WorkOrderCodeID"];
                    decAmount = (decimal)dvw[dgca.Row]["WorkOrderCost"];
                    DataTable dtbTaxAmount = Utils.RemoteObjects.Invoke<Interfaces.IWorkOrder, DataTable>((objWorkOrder) =>
                        objWorkOrder.FetchWorkOrderCodeTax(GetWorkOrderCodeXML(intWorkOrderCodeID, decAmount)));

                    // When the server returns no rows, the previous tax value is left unchanged.
                    if (dtbTaxAmount.Rows.Count > 0)
                    {
                        dvw[dgca.Row]["TaxAmount"] = dtbTaxAmount.Rows[0]["TaxAmount"];
                    }
                }
                else
                {
                    dvw[dgca.Row]["TaxAmount"] = 0.0m;
                }
            }
            catch (ExceptionManager.FacadeException fexcep)
            {
                // Facade exceptions show their own message; any other exception goes through
                // CustomMessage formatting.
                MessageBox.Show(this, fexcep.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception excep)
            {
                MessageBox.Show(this, Common.CustomMessage.Get(excep, Utils.Enumerations.ErrorType.Unwanted),
                                this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }        

        /// <summary>
        /// Builds the tax request, e.g.
        /// &lt;WorkOrderCode&gt;&lt;WorkOrderCodeID&gt;7&lt;/WorkOrderCodeID&gt;&lt;Amount&gt;12.5&lt;/Amount&gt;&lt;LocationID&gt;…&lt;/LocationID&gt;&lt;CustomerID&gt;…&lt;/CustomerID&gt;&lt;/WorkOrderCode&gt;.
        /// </summary>
        private string GetWorkOrderCodeXML(int intWorkOrderCodeID, decimal decWorkOrderCost)
        {
            XmlDocument XmlDoc = new XmlDocument();
            XmlDoc.LoadXml("<WorkOrderCode></WorkOrderCode>");

            XmlElement root = XmlDoc.DocumentElement;
            XmlElement elem;

            elem = (XmlElement)XmlDoc.CreateNode(XmlNodeType.Element, "WorkOrderCodeID", null);
            elem.InnerText = intWorkOrderCodeID.ToString();
            root.AppendChild(elem);

            elem = (XmlElement)XmlDoc.CreateNode(XmlNodeType.Element, "Amount", null);
            // decimal.ToString uses the current culture, so the decimal separator in Amount
            // follows the user's regional settings.
            elem.InnerText = decWorkOrderCost.ToString();
            root.AppendChild(elem);

            elem = (XmlElement)XmlDoc.CreateNode(XmlNodeType.Element, "LocationID", null);
            elem.InnerText = Wizard.LocationID.ToString();
            root.AppendChild(elem);

            elem = (XmlElement)XmlDoc.CreateNode(XmlNodeType.Element, "CustomerID", null);
            elem.InnerText = Wizard.CustomerID.ToString();
            root.AppendChild(elem);
            
            return XmlDoc.OuterXml;
        }

        /// <summary>
        /// Attached in BindGrids after binding; it refilters the detail table to the WorkOrderID of
        /// the newly selected order, using the same filter form as the initial one.
        /// </summary>
        private void grdOpenWO_SelectedRowChange()
        {
            CurrencyManager cm = this.grdOpenWO.BindingContext[this.grdOpenWO.DataSource, this.grdOpenWO.DataMember] as CurrencyManager;

            // If no row is current, for example in an empty list, the previous filter stays in
            // place.
            if (cm != null && cm.Current is DataRowView)
            {
                Wizard.WizardSource.Tables["WorkOrderDtlsGrd"].DefaultView.RowFilter = "WorkOrderID = " + ((DataRowView)cm.Current)["WorkOrderID"]?.ToString();
            }
        }
    }
}
