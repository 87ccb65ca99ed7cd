/*
 * Adds a demographic list report on top of the shared report base form, with a checked list of
 * demographic types, a sort order combo, a report type combo and an "include waiting customers"
 * checkbox. PreLoadData binds these controls to tables fetched from the remote report service, and
 * FormLoad creates two small tables and checks every listed type. When a report is run,
 * PrepareReport turns the selections into three include flags and two one-row tables, adds those
 * tables to the base limit options, and sends that dataset as XML to fetch the report data.
 * SetParams copies the flags most recently set by PrepareReport, and the report type, into the
 * Crystal parameters.
 */
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.ComboBox;
using NORDABEX.UMS.Interfaces;
using CrystalDecisions.Shared;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;


namespace NORDABEX.UMS.Client.Forms.Reports
{
	using Utilities = NORDABEX.UMS.Client.Common.Utilities;
	public class DemographicList : NordabexReportBaseForm
	{
		//Dataset
		DataTable dtbReportView;
		/// <summary>
		/// Holds one row with the selected sort value and its display text. GetOrderBy rebuilds it
		/// on every run, and PrepareReport adds it to the dataset as table SortBy.
		/// </summary>
		DataTable dtbSortOrder;

		//Include account type
		Boolean blnIncludeAccountType;

		//Include location type
		Boolean blnIncludeLocationType;

		//Include customer type
		Boolean blnIncludeCustomerType;

		//Discrete variables
		ParameterDiscreteValue objDiscerete;

		//private vars
		private System.ComponentModel.IContainer components = null;

		//Form controls
		private NORDABEX.UMS.FWK.UI.CheckedListBox.NordabexCheckedListBox lstDemographicType;
		private FWK.UI.GroupBox.NordabexGroupBox grpDemographicType;
        private FWK.UI.Button.NordabexButtonBase btnDeSelectAll;
        private FWK.UI.Button.NordabexButtonBase btnSelectAll;
		private FWK.UI.GroupBox.NordabexGroupBox grpSort;
		private FWK.UI.GroupBox.NordabexGroupBox grpReportType;
		private NordabexCombo cmbSort;
		private NordabexCombo cmbReportType;
		/// <summary>
		/// Enabled only while the first or third list item is checked. The handlers here uncheck it
		/// whenever they disable it, so a disabled box does not send true with the report data.
		/// </summary>
		private FWK.UI.CheckBox.NordabexCheckBox chkIncludeWaiting;


		public DemographicList()
		{
			InitializeComponent();
		}


		#region Setup Form methods

		/// <summary>
		/// Form load event
		/// </summary>
		public override void FormLoad()
		{
			// The tables must exist before PrepareReport clears and fills them, so they are
			// created once here rather than on each run.
			CreateTables();
			// Checks every item now in the list and enables the waiting checkbox. The next line
			// then leaves that box enabled but unchecked.
			btnSelectAll.PerformClick();
			chkIncludeWaiting.Checked = false;
		}

        /// <summary>
        /// Loads all controls data required for the form.
        /// </summary>
        /// <returns></returns>
        public override bool PreLoadData()
        {
            try
            {
                // Limit options for the current company feed the base form's shared limit
                // controls.
                base.PreloadBaseLimitData(RemoteObjects.Invoke<ICommonUtils, DataSet>(objCommonUtils => objCommonUtils.PrePopulateLimitOptions(NORDABEXInit.CompanyID)));

                var dtsDemographicsListPrePopulate = RemoteObjects.Invoke<IReport, DataSet>(objReportUtils => objReportUtils.DemographicsListPrePopulate());

                // A null or table-less result makes the method return false without a message. A
                // missing named table inside a non-empty set is not checked here.
                if (dtsDemographicsListPrePopulate != null && dtsDemographicsListPrePopulate.Tables.Count > 0)
                {
                    lstDemographicType.DisplayMember = "DemographicType";
                    lstDemographicType.ValueMember = "DemographicTypeID";
                    lstDemographicType.DataSource = dtsDemographicsListPrePopulate.Tables["DemographicType"];

                    cmbSort.DataSource = dtsDemographicsListPrePopulate.Tables["SortOrder"];
                    // Column names are passed in upper case, so the SortOrder and ReportView
                    // tables must expose CONST_VAL and CONST_NAME.
                    cmbSort.ValueMember = "const_val".ToUpper();
                    cmbSort.DisplayMember = "const_name".ToUpper();
					
                    cmbReportType.DataSource = dtsDemographicsListPrePopulate.Tables["ReportView"];
                    cmbReportType.ValueMember = "const_val".ToUpper();
                    cmbReportType.DisplayMember = "const_name".ToUpper();
                }
                else
                {
                    return false;
                }

                return true;
            }
            catch (FacadeException ex)
            {
                // Service faults show their own message, and any other exception is mapped through
                // CustomMessage as a system error. Both paths return false.
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, Enumerations.ErrorType.System), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Set the params for the crystal reports
        /// </summary>
        protected override void SetParams()
        {
            // Each parameter is looked up by name and skipped if the loaded report lacks it. Its
            // current values are cleared first so that repeated runs do not stack values. Flags
            // become the strings 1 or 0: with only the item whose DemographicTypeID is 1 checked,
            // the report gets prmAccount 0, prmLocation 0 and prmCustomer 1.
            ParameterField objParam;

            //Account type
            objParam = Report.ParameterFields.Find("prmAccount", null);
            if (objParam != null)
            {
                objParam.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new ParameterDiscreteValue();

                if (blnIncludeAccountType)
                {
                    objDiscerete.Value = "1";
                }
                else
                {
                    objDiscerete.Value = "0";
                }

                objParam.CurrentValues.Add(objDiscerete);
            }

            //Location type
            objParam = null;
            objParam = Report.ParameterFields.Find("prmLocation", null);
            if (objParam != null)
            {
                objParam.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new ParameterDiscreteValue();

                if (blnIncludeLocationType)
                {
                    objDiscerete.Value = "1";
                }
                else
                {
                    objDiscerete.Value = "0";
                }

                objParam.CurrentValues.Add(objDiscerete);
            }

            //Customer type
            objParam = null;
            objParam = Report.ParameterFields.Find("prmCustomer", null);
            if (objParam != null)
            {
                objParam.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new ParameterDiscreteValue();

                if (blnIncludeCustomerType)
                {
                    objDiscerete.Value = "1";
                }
                else
                {
                    objDiscerete.Value = "0";
                }

                objParam.CurrentValues.Add(objDiscerete);
            }

            //Detailed type
            objParam = null;
            objParam = Report.ParameterFields.Find("prmDetailed", null);
            if (objParam != null)
            {
                objParam.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new ParameterDiscreteValue();

                // A report type value of 3 selects Detailed, and every other value, such as 1 or
                // 2, is sent as Summary. SelectedValue must not be null here.
                if (cmbReportType.SelectedValue.ToString() == "3")
                {
                    objDiscerete.Value = "Detailed";
                }
                else
                {
                    objDiscerete.Value = "Summary";
                }

                objParam.CurrentValues.Add(objDiscerete);
            }
        }

        #endregion

        #region Private methods

        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                // SetItemChecked raises ItemCheck for each item, so lstDemographicType_ItemCheck
                // runs for every item too. The explicit enable that follows also covers an empty
                // list.
                for (var intItem = 0; intItem < lstDemographicType.Items.Count; intItem++)
                {
                    lstDemographicType.SetItemChecked(intItem, true);
                }

                chkIncludeWaiting.EnableControl(true);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, Enumerations.ErrorType.System), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnDeSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                for (var intItem = 0; intItem < lstDemographicType.Items.Count; intItem++)
                {
                    lstDemographicType.SetItemChecked(intItem, false);
                }

                // Unchecking before disabling stops a disabled box from still sending true with
                // the report data.
                chkIncludeWaiting.Checked = false;
                chkIncludeWaiting.EnableControl(false);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, Enumerations.ErrorType.System), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// ItemCheck fires before the list updates its state. The item being changed is therefore
        /// read from e.NewValue, and the other of items 0 and 2 from GetItemChecked. Example: item
        /// 0 is checked, item 2 is not, and the user unchecks item 0; NewValue is Unchecked and
        /// item 2 is false, so the waiting box is cleared and disabled. The checks use list
        /// positions, so they depend on the row order the service returns. With fewer than three
        /// items, GetItemChecked(2) throws, and the catch shows the error.
        /// </summary>
        private void lstDemographicType_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            try
            {
                if (e.Index == 0)
                {
                    if (e.NewValue == CheckState.Checked || lstDemographicType.GetItemChecked(2))
                    {
                        chkIncludeWaiting.EnableControl(true);
                    }
                    else
                    {
                        chkIncludeWaiting.Checked = false;
                        chkIncludeWaiting.EnableControl(false);
                    }
                }
                else if (e.Index == 2)
                {
                    if (e.NewValue == CheckState.Checked || lstDemographicType.GetItemChecked(0))
                    {
                        chkIncludeWaiting.EnableControl(true);
                    }
                    else
                    {
                        chkIncludeWaiting.Checked = false;
                        chkIncludeWaiting.EnableControl(false);
                    }
                }
                else
                {
                    // Changing any other item leaves items 0 and 2 as they are, so their current
                    // states decide.
                    if (lstDemographicType.GetItemChecked(0) || lstDemographicType.GetItemChecked(2))
                    {
                        chkIncludeWaiting.EnableControl(true);
                    }
                    else
                    {
                        chkIncludeWaiting.Checked = false;
                        chkIncludeWaiting.EnableControl(false);
                    }
                }                
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, Enumerations.ErrorType.System), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        protected override bool PrepareReport()
        {
            // The report document is chosen by report ID, company and report type value. int.Parse
            // requires both ReportID and the selected value to be numeric strings.
            PrepareReportDocumentName(r => r.GetReportDocumentName(int.Parse(ReportID), NORDABEXInit.CompanyID, int.Parse(cmbReportType.SelectedValue.ToString())));

            // These three helpers must run before the dataset is built, because their tables are
            // added to it and their flags are passed with it.
            GetReportView();

            GetOrderBy();

            GetInclussions();

            // The base limit options gain the one-row SortBy and ReportView tables, so the XML
            // sent to the service carries the sort and view choices.
            var dtsBaseSource = base.GetLimitOptions(true);
            dtsBaseSource.Tables.Add(dtbSortOrder);
            dtsBaseSource.Tables.Add(dtbReportView);
            base.SetDataSource(dtsBaseSource);

            // Sends the XML along with the include flags, the waiting checkbox state and the query
            // ID from Utilities.
            base.PrepareReportData(r => r.GetReportDataForDemographicList(int.Parse(this.ReportID), NORDABEXInit.CompanyID, dtsBaseSource.GetXml(), this.blnIncludeAccountType, this.blnIncludeLocationType, this.blnIncludeLocationType, this.blnIncludeCustomerType, chkIncludeWaiting.Checked, Utilities.ReportQueryID));
            return true;
        }

		/// <summary>
		/// Get report view
		/// </summary>
		private void GetReportView()
		{
			// Clearing first keeps exactly one row, holding the selected value and its displayed
			// text.
			dtbReportView.Clear();
            DataRow drReportView = dtbReportView.NewRow();
            drReportView["ReportViewID"] = cmbReportType.SelectedValue;
            drReportView["ReportView"] = cmbReportType.Text;
            dtbReportView.Rows.Add(drReportView);
		}

		/// <summary>
		/// Get Sort By
		/// </summary>
		private void GetOrderBy()
		{
			dtbSortOrder.Clear();
            DataRow drSortBy = dtbSortOrder.NewRow();
            drSortBy["OrderBy"] = cmbSort.SelectedValue;
            drSortBy["OrderByDisplay"] = cmbSort.Text;
            dtbSortOrder.Rows.Add(drSortBy);
		}

		/// <summary>
		/// Get inclussions
		/// </summary>
		private void GetInclussions()
		{
			try
			{
				// With nothing checked, all three flags are set to true, so an empty selection
				// behaves like selecting all.
				if (lstDemographicType.CheckedItems.Count > 0)
				{
                    // The flags are reset before the loop so that a type unchecked since the last
                    // run is dropped.
                    blnIncludeAccountType = false;
					blnIncludeLocationType = false;
					blnIncludeCustomerType = false;

                    for (var intItem = 0; intItem < lstDemographicType.Items.Count; intItem++)
					{                        
                        // Only fully Checked items count. IDs 1, 2 and 3 set the customer,
                        // location and account flags, and any other ID sets none. Example: items
                        // with IDs 1 and 3 checked give customer and account true and location
                        // false.
                        if (lstDemographicType.GetItemCheckState(intItem) == CheckState.Checked)
						{
                            if (Convert.ToInt16(((DataRowView)lstDemographicType.Items[intItem])["DemographicTypeID"]) == 1)
							{
								blnIncludeCustomerType = true;
							}

                            if (Convert.ToInt16(((DataRowView)lstDemographicType.Items[intItem])["DemographicTypeID"]) == 2)
							{
								blnIncludeLocationType = true;
							}
							
							if (Convert.ToInt16(((DataRowView)lstDemographicType.Items[intItem])["DemographicTypeID"]) == 3)
							{
								blnIncludeAccountType = true;
							}
						}
					}
				}
				else
				{
					blnIncludeAccountType = true;
					blnIncludeLocationType = true;
					blnIncludeCustomerType = true;
				}
			}
			catch (Exception ex)
			{
				// On an error, the flags keep whatever the loop had set so far, and PrepareReport
				// continues with them.
				MessageBox.Show(this, CustomMessage.Get(ex, Enumerations.ErrorType.System), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

        /// <summary>
        /// Create tables
        /// </summary>
        private void CreateTables()
        {
            //Create sort order
            dtbSortOrder = new DataTable("SortBy");
            // Both columns are strings, so the sort value is stored as text whatever type the
            // combo's value has.
            dtbSortOrder.Columns.Add("OrderBy", typeof(string));
            dtbSortOrder.Columns.Add("OrderByDisplay", typeof(string));

            //Create new report view
            dtbReportView = new DataTable("ReportView");
            dtbReportView.Columns.Add("ReportViewID", typeof(string));
            dtbReportView.Columns.Add("ReportView", typeof(string));
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here, and the base form's Dispose always
            // runs afterwards.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// This function is used to design the Form objects.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
			this.lstDemographicType = new NORDABEX.UMS.FWK.UI.CheckedListBox.NordabexCheckedListBox(this.components);
			this.grpDemographicType = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
			this.btnDeSelectAll = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
			this.btnSelectAll = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
			this.grpSort = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
			this.cmbSort = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(this.components);
			this.grpReportType = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
			this.cmbReportType = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(this.components);
			this.chkIncludeWaiting = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
			this.grpLimitDetails.SuspendLayout();
			this.grpSearchLocationCustomer.SuspendLayout();
			this.grpCodeFilters.SuspendLayout();
			this.grpSearchRoutes.SuspendLayout();
			this.grpSearchCycles.SuspendLayout();
			this.grpSearchBillGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
			this.grpDemographicType.SuspendLayout();
			this.grpSort.SuspendLayout();
			this.grpReportType.SuspendLayout();
			this.SuspendLayout();
			// 
			// rbgReportBar
			// 
			this.rbgReportBar.CloseBtnVisible = true;
			this.rbgReportBar.ExportBtnVisible = true;
			this.rbgReportBar.Location = new System.Drawing.Point(368, 428);
			this.rbgReportBar.PreviewBtnVisible = true;
			this.rbgReportBar.PrintBtnVisible = true;
			// 
			// btnSearchLocation
			// 
			this.btnSearchLocation.BackColor = System.Drawing.Color.Blue;
			// 
			// btnSearchCustomer
			// 
			this.btnSearchCustomer.BackColor = System.Drawing.Color.Blue;
			// 
			// btnSelectCycles
			// 
			this.btnSelectCycles.BackColor = System.Drawing.Color.Blue;
			// 
			// btnSearchBillGroup
			// 
			this.btnSearchBillGroup.BackColor = System.Drawing.Color.Blue;
			// 
			// btnSelectRoutes
			// 
			this.btnSelectRoutes.BackColor = System.Drawing.Color.Blue;
			// 
			// btnClear
			// 
			this.btnClear.BackColor = System.Drawing.Color.Blue;
			// 
			// pbrProcess
			// 
			this.pbrProcess.Location = new System.Drawing.Point(10, 427);
			this.pbrProcess.Size = new System.Drawing.Size(348, 23);
			// 
			// btnClose
			// 
			((FWK.UI.NordabexForms.NordabexBaseSetupForm)this).btnClose.BackColor = System.Drawing.Color.Blue;
			// 
			// lstDemographicType
			// 
			this.lstDemographicType.CheckMember = null;
			this.lstDemographicType.CheckOnClick = true;
			this.lstDemographicType.FormattingEnabled = true;
			this.lstDemographicType.Location = new System.Drawing.Point(10, 53);
			this.lstDemographicType.Name = "lstDemographicType";
			this.lstDemographicType.Size = new System.Drawing.Size(295, 79);
			this.lstDemographicType.TabIndex = 230;
			this.lstDemographicType.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lstDemographicType_ItemCheck);
			// 
			// grpDemographicType
			// 
			this.grpDemographicType.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.grpDemographicType.Controls.Add(this.chkIncludeWaiting);
			this.grpDemographicType.Controls.Add(this.btnDeSelectAll);
			this.grpDemographicType.Controls.Add(this.btnSelectAll);
			this.grpDemographicType.Controls.Add(this.lstDemographicType);
			this.grpDemographicType.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpDemographicType.Location = new System.Drawing.Point(368, 10);
			this.grpDemographicType.Name = "grpDemographicType";
			this.grpDemographicType.Size = new System.Drawing.Size(315, 170);
			this.grpDemographicType.TabIndex = 200;
			this.grpDemographicType.TabStop = false;
			this.grpDemographicType.Text = "Select type";
			this.grpDemographicType.ViewEnabled = false;
			// 
			// btnDeSelectAll
			// 
			this.btnDeSelectAll.ActivityForm = FWK.UI.UMSActivity.None;
			this.btnDeSelectAll.Location = new System.Drawing.Point(95, 20);
			this.btnDeSelectAll.Name = "btnDeSelectAll";
			this.btnDeSelectAll.SelectNextWhenDisabled = false;
			this.btnDeSelectAll.Size = new System.Drawing.Size(85, 23);
			this.btnDeSelectAll.TabIndex = 220;
			this.btnDeSelectAll.Tag = "btnDeselectAll";
			this.btnDeSelectAll.Text = "Deselect All";
			this.btnDeSelectAll.UseVisualStyleBackColor = true;
			this.btnDeSelectAll.Click += new System.EventHandler(this.btnDeSelectAll_Click);
			// 
			// btnSelectAll
			// 
			this.btnSelectAll.ActivityForm = FWK.UI.UMSActivity.None;
			this.btnSelectAll.Location = new System.Drawing.Point(10, 20);
			this.btnSelectAll.Name = "btnSelectAll";
			this.btnSelectAll.SelectNextWhenDisabled = false;
			this.btnSelectAll.Size = new System.Drawing.Size(75, 23);
			this.btnSelectAll.TabIndex = 210;
			this.btnSelectAll.Tag = "btnSelectAll";
			this.btnSelectAll.Text = "Select All";
			this.btnSelectAll.UseVisualStyleBackColor = true;
			this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
			// 
			// grpSort
			// 
			this.grpSort.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.grpSort.Controls.Add(this.cmbSort);
			this.grpSort.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpSort.Location = new System.Drawing.Point(368, 194);
			this.grpSort.Name = "grpSort";
			this.grpSort.Size = new System.Drawing.Size(315, 51);
			this.grpSort.TabIndex = 300;
			this.grpSort.TabStop = false;
			this.grpSort.Tag = "grpSortOrder";
			this.grpSort.Text = "Sort order";
			this.grpSort.ViewEnabled = false;
			// 
			// cmbSort
			// 
			this.cmbSort.AddBlankRow = false;
			this.cmbSort.DescriptionMember = "";
			this.cmbSort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbSort.FormattingEnabled = true;
			this.cmbSort.IsMandatory = false;
			this.cmbSort.IsValid = true;
			this.cmbSort.Location = new System.Drawing.Point(10, 20);
			this.cmbSort.MessageKey = null;
			this.cmbSort.Name = "cmbSort";
			this.cmbSort.ShowDescription = false;
			this.cmbSort.Size = new System.Drawing.Size(295, 21);
			this.cmbSort.TabIndex = 310;
			this.cmbSort.ViewEnabled = false;
			// 
			// grpReportType
			// 
			this.grpReportType.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.grpReportType.Controls.Add(this.cmbReportType);
			this.grpReportType.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpReportType.Location = new System.Drawing.Point(368, 255);
			this.grpReportType.Name = "grpReportType";
			this.grpReportType.Size = new System.Drawing.Size(315, 51);
			this.grpReportType.TabIndex = 400;
			this.grpReportType.TabStop = false;
			this.grpReportType.Tag = "cboReportType";
			this.grpReportType.Text = "Report type";
			this.grpReportType.ViewEnabled = false;
			// 
			// cmbReportType
			// 
			this.cmbReportType.AddBlankRow = false;
			this.cmbReportType.DescriptionMember = "";
			this.cmbReportType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbReportType.FormattingEnabled = true;
			this.cmbReportType.IsMandatory = false;
			this.cmbReportType.IsValid = true;
			this.cmbReportType.Location = new System.Drawing.Point(10, 20);
			this.cmbReportType.MessageKey = null;
			this.cmbReportType.Name = "cmbReportType";
			this.cmbReportType.ShowDescription = false;
			this.cmbReportType.Size = new System.Drawing.Size(295, 21);
			this.cmbReportType.TabIndex = 410;
			this.cmbReportType.ViewEnabled = false;
			// 
			// chkIncludeWaiting
			// 
			this.chkIncludeWaiting.AutoSize = true;
			this.chkIncludeWaiting.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkIncludeWaiting.Location = new System.Drawing.Point(10, 142);
			this.chkIncludeWaiting.Name = "chkIncludeWaiting";
			this.chkIncludeWaiting.Size = new System.Drawing.Size(154, 18);
			this.chkIncludeWaiting.TabIndex = 231;
			this.chkIncludeWaiting.Text = "Include waiting customers";
			this.chkIncludeWaiting.UseVisualStyleBackColor = true;
			// 
			// DemographicList
			// 
			this.ClientSize = new System.Drawing.Size(693, 458);
			this.Controls.Add(this.grpDemographicType);
			this.Controls.Add(this.grpSort);
			this.Controls.Add(this.grpReportType);
			this.Name = "DemographicList";
			this.Text = "Demographic List";
			this.Controls.SetChildIndex(this.grpReportType, 0);
			this.Controls.SetChildIndex(this.grpSort, 0);
			this.Controls.SetChildIndex(this.grpDemographicType, 0);
			this.Controls.SetChildIndex(this.btnClear, 0);
			this.Controls.SetChildIndex(((FWK.UI.NordabexForms.NordabexBaseSetupForm)this).btnClose, 0);
			this.Controls.SetChildIndex(this.grpLimitDetails, 0);
			this.Controls.SetChildIndex(this.grpCodeFilters, 0);
			this.Controls.SetChildIndex(this.pbrProcess, 0);
			this.Controls.SetChildIndex(this.rbgReportBar, 0);
			this.grpLimitDetails.ResumeLayout(false);
			this.grpSearchLocationCustomer.ResumeLayout(false);
			this.grpCodeFilters.ResumeLayout(false);
			this.grpSearchRoutes.ResumeLayout(false);
			this.grpSearchCycles.ResumeLayout(false);
			this.grpSearchBillGroup.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
			this.grpDemographicType.ResumeLayout(false);
			this.grpDemographicType.PerformLayout();
			this.grpSort.ResumeLayout(false);
			this.grpReportType.ResumeLayout(false);
			this.ResumeLayout(false);

        }
		#endregion
	}
}
