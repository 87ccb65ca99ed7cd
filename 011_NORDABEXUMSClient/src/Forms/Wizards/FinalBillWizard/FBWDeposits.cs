/*
 * Runs a final-bill wizard page that shows a hosted deposit-application view above a grid of the
 * customer's contracts, where the user picks a final method for each contract. Each time the page
 * becomes active it loads the contracts from the billing service, but only if the wizard's shared
 * data set does not yet hold a "finalBill" table. Loaded rows get the current user's ID and a
 * default method, then join the shared data set, and the grid is bound to that table's sorted
 * view. Moving next or back first accepts pending changes. Next then validates the deposit
 * controller and every contract row, and picks the following page from checklist flags.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;


namespace NORDABEX.UMS.Client.Forms.Wizards.FinalBillWizard
{
    using Common = NORDABEX.UMS.Client.Common;

	public class FBWDeposits : WizardPage
	{
        #region DESIGNER CODE


        /// <summary>
        /// Container released by Dispose when disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Hosts _view inside the "Deposit details" group; the same view instance is exposed
        /// through DepositView.
        /// </summary>
        private NORDABEX.UMS.Client.Presentation.Forms.FormElementHost _host;
        private Client.Views.Billing.FinalDepositApplicationView _view;

        private FWK.UI.GroupBox.NordabexGroupBox grpDeposits;
		private FWK.UI.GroupBox.NordabexGroupBox grpContracts;
		private FWK.UI.DataGrid.NordabexDataGridBaseEx grdContracts;
        
		#endregion

        public FBWDeposits()
        {
            InitializeComponent();
        }

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this._host = new NORDABEX.UMS.Client.Presentation.Forms.FormElementHost();
            this._view = new NORDABEX.UMS.Client.Views.Billing.FinalDepositApplicationView();
            this.grpDeposits = new FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.grpContracts = new FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.grdContracts = new FWK.UI.DataGrid.NordabexDataGridBaseEx(this.components);
            this.grpDeposits.SuspendLayout();
            this.grpContracts.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdContracts)).BeginInit();
            this.SuspendLayout();
            // 
            // _host
            // 
            this._host.Child = this._view;
            this._host.Location = new System.Drawing.Point(5, 15);
            this._host.Name = "_host";
            this._host.Size = new System.Drawing.Size(396, 140);
            this._host.TabIndex = 0;
            this._host.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpDeposits.Controls.Add(this._host);
            // 
            // grpDeposits
            // 
            this.grpDeposits.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpDeposits.Location = new System.Drawing.Point(10, 2);
            this.grpDeposits.Name = "grpDeposits";
            this.grpDeposits.Size = new System.Drawing.Size(406, 160);
            this.grpDeposits.TabIndex = 1;
            this.grpDeposits.TabStop = false;
            this.grpDeposits.Tag = "grpDepositDetails";
            this.grpDeposits.Text = "Deposit details";
            // 
            // grpContracts
            // 
            this.grpContracts.Controls.Add(this.grdContracts);
            this.grpContracts.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpContracts.Location = new System.Drawing.Point(10, 172);
            this.grpContracts.Name = "grpContracts";
            this.grpContracts.Size = new System.Drawing.Size(406, 146);
            this.grpContracts.TabIndex = 2;
            this.grpContracts.TabStop = false;
            this.grpContracts.Tag = "grpServiceContractDetails";
            this.grpContracts.Text = "Contract details";
            // 
            // grdContracts
            // 
            this.grdContracts.CaptionVisible = false;
            this.grdContracts.DataMember = "";
            this.grdContracts.EnableMultipleSelection = true;
            this.grdContracts.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.grdContracts.HeaderKey = "FBWDeposits.grdContracts";
            this.grdContracts.IsColumnResized = false;
            this.grdContracts.Location = new System.Drawing.Point(10, 20);
            this.grdContracts.Name = "grdContract";
            this.grdContracts.Position = -1;
            this.grdContracts.PrimaryKey = null;
            this.grdContracts.ReadOnly = false;
            this.grdContracts.RowHeadersVisible = false;
            this.grdContracts.SelectionMode = FWK.UI.GridSelectionMode.FullRowHighlightJagged;
            this.grdContracts.Size = new System.Drawing.Size(386, 118);
            this.grdContracts.TabIndex = 0;
            this.grdContracts.WillNotifyStateChange = false;
            this.grdContracts.SelectedRowChange += new FWK.UI.DataGrid.SelectedRowChangedHandler(this.grdContracts_SelectedRowChange);
            //
            // FBWDeposits
            //
            this.Controls.Add(this.grpContracts);
            this.Controls.Add(this.grpDeposits);
            this.Location = new System.Drawing.Point(175, 75);
            this.Name = "FBWDeposits";
            this.Size = new System.Drawing.Size(425, 328);
            this.Load += new EventHandler(this.FBWDeposits_Load);
            this.grpDeposits.ResumeLayout(false);
            this.grpContracts.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdContracts)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        /// <summary>
        /// Makes the whole grid read-only while the current row has ContractTypeID 1, so the method
        /// combo of such a contract cannot be changed from the default 1 set in PopulateContracts.
        /// Moving to any other row makes the grid editable again.
        /// </summary>
        private void grdContracts_SelectedRowChange()
        {
            if (this.grdContracts.Position != -1)
            {
                CurrencyManager cmgr = (CurrencyManager)grdContracts.BindingContext[grdContracts.DataSource];
                // An empty list has no Current row to read, so the method stops here.
                if (cmgr.Count == 0)
                    return;
                int position = cmgr.Position;
                if (Convert.ToInt32(((DataRowView)cmgr.Current).Row["ContractTypeID"]) == 1)
                {
                    this.grdContracts.ReadOnly = true;
                }
                else
                {
                    this.grdContracts.ReadOnly = false;
                }
            }

        }
        #region Private Property(s)
        /// <summary>
        /// The "as" cast gives null when the hosting wizard is not an FBWPage; IsValidData reads
        /// its DepositApplicationController without a null check.
        /// </summary>
        private FBWPage FinalBillWizard
        {
            get 
            {
                return this.Wizard as FBWPage;
            }
        }
        #endregion

        #region Public Methods

        public override string PageTitle
        {
            get { return "Apply Deposits/Contracts"; }
        }

        /// <summary>
        /// Called on every activation; repeated calls keep earlier edits because PopulateContracts
        /// returns early once "finalBill" exists.
        /// </summary>
        public override bool OnSetActive()
        {
            this.PopulateDetails();
            this.Wizard.SetWizardButtons(WizardButton.Cancel);
            return true;
        }
        
        #endregion

        #region Private Methods
        private void FBWDeposits_Load(System.Object sender, System.EventArgs e)
        {
            
        }   


        private void PopulateDetails()
        {
            this.PopulateContracts();
        }

        private void PopulateContracts()
        {
            try
            {
                // Leaves an already loaded table and the grid's existing binding untouched, so the
                // user's choices survive going back and forth.
                if (Wizard.WizardSource.Tables.Contains("finalBill"))
                    return;

                this.dtbContractsFinal = Utils.RemoteObjects.Invoke<NORDABEX.UMS.Interfaces.IBilling, DataTable>(objBilling => objBilling.FetchFinalBillContract(Wizard.CustomerID, Wizard.LocationID));
               
                if (this.dtbContractsFinal == null)
                    return;
                // This name ties the table to the grid style's MappingName and to every lookup of
                // "finalBill" in the wizard data set.
                this.dtbContractsFinal.TableName = "finalBill";
                if (this.dtbContractsFinal.Rows.Count > 0)
                {
                    for (int i = 0; i < this.dtbContractsFinal.Rows.Count; i++)
                    {
                        // Each row is stamped with the current user's ID as text before it is
                        // shown.
                        this.dtbContractsFinal.Rows[i]["UserAltered"] = Common.NORDABEXInit.UserIDNo.ToString();
                        // Only rows without a method get a default: ContractTypeID "1" gets method
                        // 1, any other type gets 2. For example, a type-3 row with a null method
                        // becomes 2, which IsValidData treats as a transfer that needs a next
                        // customer.
                        if (this.dtbContractsFinal.Rows[i]["FinalContractMethodID"] == DBNull.Value)
                        {
                            if (this.dtbContractsFinal.Rows[i]["ContractTypeID"].ToString() == "1")
                            {
                                this.dtbContractsFinal.Rows[i]["FinalContractMethodID"] = "1";
                            }
                            else
                            {
                                this.dtbContractsFinal.Rows[i]["FinalContractMethodID"] = "2";
                            }
                        }
                    }
                }
                // Styles are added before binding; their MappingName matches the TableName set
                // above.
                this.ApplyGridStylesForContractGrid();
                this.Wizard.WizardSource.Tables.Add(this.dtbContractsFinal);
                // The grid shows the default view ordered by the Service column.
                this.Wizard.WizardSource.Tables["finalBill"].DefaultView.Sort = "Service";
                this.Wizard.WizardSource.Tables["finalBill"].DefaultView.AllowNew = false; // prevent users from using grid to add rows
                this.grdContracts.DataSource = this.Wizard.WizardSource.Tables["finalBill"].DefaultView;
                
            }
            catch (NORDABEX.UMS.ExceptionManager.FacadeException handledException)
            {
                // A failure before Tables.Add leaves no "finalBill" table, so the next activation
                // fetches again.
                MessageBox.Show(Wizard, handledException.Message,Wizard.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            catch (Exception unhandledException)
            {
                MessageBox.Show(Wizard, Common.CustomMessage.Get(unhandledException, Utils.Enumerations.ErrorType.Error), this.Wizard.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        private void ApplyGridStylesForContractGrid()
        {
            try
            {
                // Stops a second style with the same mapping name from being added on later calls.
                if (grdContracts.TableStyles.Contains("finalBill"))
                    return;

                DataGridTableStyle tableContracts = new DataGridTableStyle();
                tableContracts.RowHeadersVisible = false;
                tableContracts.MappingName = "finalBill";

                // Service, Balance and Rate are read-only; only the method combo further down is
                // editable.
                DataGridColumnStyle colStringService = new FWK.UI.DataGridColumnStyles.DataGridStringColumn();
                colStringService.MappingName = "Service";
                colStringService.HeaderText = "";
                colStringService.Width = 80;
                colStringService.ReadOnly = true;
                tableContracts.GridColumnStyles.Add(colStringService);

                DataGridColumnStyle colDecimalBalance = new FWK.UI.DataGridColumnStyles.DataGridDecimalColumn();
                colDecimalBalance.MappingName = "Balance";
                colDecimalBalance.HeaderText = "";
                colDecimalBalance.Width = 80;
                colDecimalBalance.ReadOnly = true;
                tableContracts.GridColumnStyles.Add(colDecimalBalance);

                DataGridColumnStyle colStringRate = new FWK.UI.DataGridColumnStyles.DataGridStringColumn();
                colStringRate.MappingName = "Rate";
                colStringRate.HeaderText = "";
                colStringRate.Width = 60;
                colStringRate.ReadOnly = true;
                tableContracts.GridColumnStyles.Add(colStringRate);

                FWK.UI.DataGridColumnStyles.DataGridComboBoxColumn colComboBoxDetails = new FWK.UI.DataGridColumnStyles.DataGridComboBoxColumn();
                colComboBoxDetails.MappingName = "FinalContractMethodID";
                colComboBoxDetails.DisplayMember = "FinalContractMethod";
                colComboBoxDetails.ValueMember = "FinalContractMethodID";
                // The combo lists the bill methods from the service, shows FinalContractMethod and
                // stores FinalContractMethodID into the row.
                colComboBoxDetails.DataSource = Utils.RemoteObjects.Invoke<NORDABEX.UMS.Interfaces.IBillingUtils, DataView>(objIBillingUtils => objIBillingUtils.ListBillMethod().DefaultView);
                colComboBoxDetails.HeaderText = "";
                colComboBoxDetails.ReadOnly = false; // Making sure Final Contract Method dropdown is enabled.
                colComboBoxDetails.TextBox.Height.ToString();
                colComboBoxDetails.Width = 160;
                tableContracts.GridColumnStyles.Add(colComboBoxDetails);

                grdContracts.TableStyles.Add(tableContracts);

                grdContracts.BuildDataSourceFromGridStyle(tableContracts);
            }
            catch (NORDABEX.UMS.ExceptionManager.FacadeException handledException)
            {
                MessageBox.Show(Wizard, handledException.Message, Wizard.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            catch (Exception unhandledException)
            {
                MessageBox.Show(Wizard, Common.CustomMessage.Get(unhandledException, Utils.Enumerations.ErrorType.Error), this.Wizard.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }


        /// <summary>
        /// Joins the UtilityID values of the "ServiceGrd" table with commas. For example, rows 4
        /// and 7 build "4,7," and the trailing comma is removed to give "4,7"; an empty table gives
        /// "".
        /// </summary>
        private string GetUtilityIDs()
        {
            StringBuilder sBuilder = new StringBuilder("");
            DataTable servicesTable = this.Wizard.WizardSource.Tables["ServiceGrd"];
            for (int i = 0; i < servicesTable.Rows.Count; i++)
            {
                sBuilder.Append(servicesTable.Rows[i]["UtilityID"].ToString() + ",");
            }
            if (sBuilder.Length > 0)
                sBuilder.Replace(",", "", sBuilder.Length - 1, 1);
            return sBuilder.ToString();
        }

        private bool IsValidData()
        {
            // Validation is switched on before CanSave is read, so the controller checks its data.
            if (!this.FinalBillWizard.DepositApplicationController.ValidationEnabled)
            {
                this.FinalBillWizard.DepositApplicationController.ValidationEnabled = true;
            }

            bool canSave = this.FinalBillWizard.DepositApplicationController.CanSave;
            if (!canSave)
            {
                // Raising change notices for every property lets the hosted view show its
                // validation messages.
                this.FinalBillWizard.DepositApplicationController.ViewModel.NotifyAllPropertiesChanged();
            }

            this.Wizard.IsValid = canSave;

            // The contract checks run only when the table has rows; otherwise no grid error is set
            // or cleared here.
            if (this.Wizard.WizardSource.Tables.Contains("finalBill") && this.Wizard.WizardSource.Tables["finalBill"].Rows.Count > 0)
                {
                    bool isValidApplyBill = true;
                    bool isValidTransferCustomer = true;
                    for (int i = 0;i < this.Wizard.WizardSource.Tables["finalBill"].Rows.Count;i++)
                    {
                        if (this.Wizard.WizardSource.Tables["finalBill"].Rows[i]["FinalContractMethodID"] == DBNull.Value)
                        {
                            // A row with no method blocks saving whatever other rows contain.
                            isValidApplyBill = false;
                        }
                        else  if ((int)this.Wizard.WizardSource.Tables["finalBill"].Rows[i]["FinalContractMethodID"] == 2)
                        {
                            // Method 2 needs a next customer: row 0 of "NextCustomer" must hold a
                            // CustomerID that is neither null nor -1.
                            if (this.Wizard.WizardSource.Tables["NextCustomer"].Rows[0]["CustomerID"] == DBNull.Value || (int)this.Wizard.WizardSource.Tables["NextCustomer"].Rows[0]["CustomerID"] == -1)
                            {
                                isValidTransferCustomer = false;
                            }
                        }
                    }

                // A missing method is reported before a missing transfer customer, so only one
                // message shows at a time.
                if (!isValidApplyBill)
                {
                    this.Wizard.SetError(this.grdContracts, "Apply contracts before continuing.");
                    canSave = false;
                    this.Wizard.IsValid = false;
                }
                else if (!isValidTransferCustomer)
                {
                    this.Wizard.SetError(this.grdContracts, "Please select the Next customer from Services page to transfer the contract.");
                    canSave = false;
                    this.Wizard.IsValid = false;
                }
                else
                    this.Wizard.ClearError(this.grdContracts);
            }
            return canSave;
        }

        /// <summary>
        /// Changes are accepted before validation so IsValidData sees the values the user chose in
        /// the grid.
        /// </summary>
        public override string OnWizardNext()
        {
            this.CommitChanges();
            if (this.IsValidData())
            {
                // Checklist row 4 unavailable and row 5 unavailable leads to
                // "FBWReviewCalculations"; row 4 unavailable and row 5 available leads to
                // "FBWMeterReadings"; row 4 available leads to the base class's next page.
                if (!Convert.ToBoolean(this.Wizard.WizardSource.Tables["WizardCheckList"].Rows[4]["IsAvailable"]))
                {
                    if (!Convert.ToBoolean(this.Wizard.WizardSource.Tables["WizardCheckList"].Rows[5]["IsAvailable"]))
                    {
                        return "FBWReviewCalculations";
                    }
                    else
                        return "FBWMeterReadings";
                }
                else
                    return base.OnWizardNext();
            }
            else
            {
                MessageBox.Show(Wizard, FWK.UI.ResourceHolder.GetMessage("123"), this.Wizard.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                // Returning this page's own name keeps the wizard on this page after the error.
                return "FBWDeposits";
            }
        }

        /// <summary>
        /// Going back accepts changes without running IsValidData.
        /// </summary>
        protected internal override string OnWizardBack()
        {
            this.CommitChanges();
            return base.OnWizardBack();
        }

        /// <summary>
        /// Accepting changes also ends any pending row edit and marks all rows unchanged, so the
        /// data set no longer shows which values were edited.
        /// </summary>
        private void CommitChanges()
        {
            if (this.Wizard.WizardSource.Tables.Contains("finalBill"))
                this.Wizard.WizardSource.Tables["finalBill"].AcceptChanges();
            this.Wizard.WizardSource.AcceptChanges();
        }
        #endregion

        #region Private Members

        /// <summary>
        /// The fetched table; the same instance is added to the wizard data set.
        /// </summary>
        private DataTable dtbContractsFinal;

        internal FWK.UI.Views.IUmsView DepositView { get { return _view; } }
        #endregion
	}
}
