/*
 * Shows, in an editable grid, the services chosen earlier in the account wizard, with one checkbox
 * column for each exemption flag. When the wizard activates the page, OnSetActive leaves only the
 * Cancel button flag set and calls FormLoad. FormLoad takes the wizard's selected-service table,
 * and LoadData binds it through PopulateGrid. ApplyGridStyle builds a table style mapped by the
 * name "LocServices", so PopulateGrid renames the bound table to that name first. Load errors are
 * reported in a message box rather than thrown to the wizard.
 */
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using System;
using System.Data;
using System.Windows.Forms;
using static NORDABEX.UMS.Client.Utils.Enumerations;

namespace NORDABEX.UMS.Client.Forms.Wizards.AccountWizard
{
	/// <summary>
	/// Account wizard page for the exemptions of the selected services.
	/// </summary>
	public class AWExemptions : WizardPage
	{

		#region Class Properties

        /// <summary>
        /// Title of this page in the wizard; the check-list title below reuses it.
        /// </summary>
        public override string PageTitle
        {
            get { return "Exemptions"; }
        }

        public override string PageCheckListTitle
        {
            get { return this.PageTitle; }
        }      
        /// <summary>
        /// Casts the hosting wizard to AccWizPage; it is null under any other wizard type, and
        /// every use of Wizard below would then throw NullReferenceException.
        /// </summary>
        protected AccWizPage Wizard
        {
            get { return base.Wizard as AccWizPage; }
        }

		#endregion Class Properties

		#region Class Variables

        /// <summary>
        /// Table read from Wizard.SelService on each activation. Its rows need a Selected column
        /// for the filter, plus the Service and IsExempt* columns that the table style maps.
        /// </summary>
        private DataTable dtbServID;
        
		#endregion Class Variables
       
        #region Private Controls
        private NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridBaseEx grdExemptions;
		private System.ComponentModel.IContainer components = null;
		#endregion

		#region Class Constructors

		public AWExemptions()
		{
			InitializeComponent();
        }

		#endregion Class Constructors

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.grdExemptions = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridBaseEx(this.components);
			((System.ComponentModel.ISupportInitialize)(this.grdExemptions)).BeginInit();
			this.SuspendLayout();
			// 
			// grdExemptions
			// 
			this.grdExemptions.CaptionVisible = false;
			this.grdExemptions.DataMember = "";
			this.grdExemptions.EnableMultipleSelection = false;
			this.grdExemptions.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.grdExemptions.HeaderKey = "AWExemptions.grdExemptions";
			this.grdExemptions.IsColumnResized = false;
			this.grdExemptions.Location = new System.Drawing.Point(10, 10);
			this.grdExemptions.Name = "grdExemptions";
			this.grdExemptions.Position = -1;
			this.grdExemptions.PrimaryKey = null;
			this.grdExemptions.ReadOnly = true;
			this.grdExemptions.RowHeadersVisible = false;
			this.grdExemptions.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.Row;
			this.grdExemptions.Size = new System.Drawing.Size(560, 302);
			this.grdExemptions.TabIndex = 4;
			this.grdExemptions.WillNotifyStateChange = false;
			this.grdExemptions.Scroll += new System.EventHandler(this.grdExemptions_Scroll);
			// 
			// AWExemptions
			// 
			this.Controls.Add(this.grdExemptions);
			this.Name = "AWExemptions";
			((System.ComponentModel.ISupportInitialize)(this.grdExemptions)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion


        /// <summary>
        /// Returns false without loading if the base page refuses activation. Data is reloaded on
        /// every activation, so changes made on earlier pages show up here.
        /// </summary>
        public override bool OnSetActive()
        {
            if (!base.OnSetActive()) return false;
            this.Wizard.SetWizardButtons(WizardButton.Cancel);
            this.FormLoad();
            return true;

        }        
        private void FormLoad()
        {
            this.dtbServID = this.Wizard.SelService;
            this.LoadData();
        }

        /// <summary>
        /// Returns true once the grid is bound. A FacadeException shows its own message; any other
        /// exception is turned into a UI message by CustomMessage.Get. Both then fall through to
        /// false, which FormLoad ignores.
        /// </summary>
        private Boolean LoadData()
        {

            try
            {
                // The designer creates the grid read-only. Opening it here lets the checkbox
                // columns, whose styles are not read-only, be toggled, while the Service column
                // stays locked by its own style.
                this.grdExemptions.ReadOnly = false;                
                this.PopulateGrid(Wizard.LocationID);              

                return true;
            }
            catch (ExceptionManager.FacadeException exfacade)
            {
                System.Windows.Forms.MessageBox.Show(this, exfacade.Message, this.Text,
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.UI), this.Text,
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            return false;
        }        

        private void PopulateGrid(int LocationID)
        {
            var dtbLocations  = RemoteObjects.Invoke<Interfaces.ICustomer, DataTable>(objCustomer => objCustomer.ListQuickCustomerUtilit(Wizard.LocationID));
         
            DataRow[] utilDataRows = dtbServID.Select("Selected = 1 ");

            if (utilDataRows.Length != 0 || utilDataRows.Length == 0)
            {  
                // DataGridTableStyle is matched by MappingName against the bound table's name.
                // Without this rename the grid would fall back to a default style showing every
                // column.
                this.dtbServID.TableName = "LocServices";
                // Hides the grid's empty new-row line so no service rows can be added from this
                // page.
                this.dtbServID.DefaultView.AllowNew = false;  
                // Filters only the default view; unselected rows stay in the table. For example,
                // with three services where two have Selected = 1, the grid shows two rows.
                this.dtbServID.DefaultView.RowFilter = "Selected = 1";  // filtering what to show

                // The page can be activated many times. Adding a second style with the same
                // MappingName makes the table-style collection throw, so the style is built only
                // on the first load.
                if (this.grdExemptions.TableStyles.Count == 0)
                {
                    this.ApplyGridStyle();
                }
                this.grdExemptions.DataSource = this.dtbServID;
            }
            else
            {
                if (dtbLocations != null)
                {
                    dtbLocations.TableName = "LocServices";
                    dtbLocations.DefaultView.AllowNew = false;

                    if (this.grdExemptions.TableStyles.Count == 0)
                    {
                        this.ApplyGridStyle();
                    }

                    this.grdExemptions.DataSource = dtbLocations;
                }
            }

        }


        /// <summary>
        /// Builds a single style: a read-only Service text column 120 wide, followed by eleven
        /// editable checkbox columns 105 wide each, added in display order. The total width of 120
        /// + 11 × 105 = 1275 exceeds the 560-wide grid, so the grid scrolls horizontally. Header
        /// texts are left empty here.
        /// </summary>
        private void ApplyGridStyle()
        {
            DataGridTableStyle grdTableStyle = new DataGridTableStyle();
            grdTableStyle.MappingName = "LocServices";
            grdTableStyle.ReadOnly = false;
            grdTableStyle.RowHeadersVisible = false;

            DataGridStringColumn txtService = new DataGridStringColumn();
            txtService.MappingName = "Service";
            txtService.HeaderText = "";
            txtService.ReadOnly = true;
            txtService.Width = 120;
            grdTableStyle.GridColumnStyles.Add(txtService);

            // Each checkbox column binds one IsExempt* field of the row. An empty NullText leaves
            // DBNull cells blank instead of showing the grid's default null text.
            DataGridCheckBoxColumn chkInterest = new DataGridCheckBoxColumn();
            chkInterest.HeaderText = "";
            chkInterest.MappingName = "IsExemptInterest";
            chkInterest.NullText = "";
            chkInterest.ReadOnly = false;
            chkInterest.Width = 105;
            chkInterest.Alignment = HorizontalAlignment.Center;
            grdTableStyle.GridColumnStyles.Add(chkInterest);

            DataGridCheckBoxColumn chkPenalty = new DataGridCheckBoxColumn();
            chkPenalty.HeaderText = "";
            chkPenalty.MappingName = "IsExemptPenalty";
            chkPenalty.NullText = "";
            chkPenalty.ReadOnly = false;
            chkPenalty.Width = 105;
            chkPenalty.Alignment = HorizontalAlignment.Center;
            grdTableStyle.GridColumnStyles.Add(chkPenalty);


            // Same settings as the columns above; only the mapped field changes. A new exemption
            // flag needs a matching column in the bound table, or nothing will display for it.
            DataGridCheckBoxColumn chkShutoff = new DataGridCheckBoxColumn();
            chkShutoff.HeaderText = "";
            chkShutoff.MappingName = "IsExemptShutoff";
            chkShutoff.NullText = "";
            chkShutoff.ReadOnly = false;
            chkShutoff.Width = 105;
            chkShutoff.Alignment = HorizontalAlignment.Center;
            grdTableStyle.GridColumnStyles.Add(chkShutoff);

            DataGridCheckBoxColumn chkState = new DataGridCheckBoxColumn();
            chkState.HeaderText = "";
            chkState.MappingName = "IsExemptState";
            chkState.NullText = "";
            chkState.ReadOnly = false;
            chkState.Width = 105;
            chkState.Alignment = HorizontalAlignment.Center;
            grdTableStyle.GridColumnStyles.Add(chkState);


            DataGridCheckBoxColumn chkCity = new DataGridCheckBoxColumn();
            chkCity.HeaderText = "";
            chkCity.MappingName = "IsExemptCity";
            chkCity.NullText = "";
            chkCity.ReadOnly = false;
            chkCity.Width = 105;
            chkCity.Alignment = HorizontalAlignment.Center;
            grdTableStyle.GridColumnStyles.Add(chkCity);


            DataGridCheckBoxColumn chkCounty = new DataGridCheckBoxColumn();
            chkCounty.HeaderText = "";
            chkCounty.MappingName = "IsExemptCounty";
            chkCounty.NullText = "";
            chkCounty.ReadOnly = false;
            chkCounty.Width = 105;
            chkCounty.Alignment = HorizontalAlignment.Center;
            grdTableStyle.GridColumnStyles.Add(chkCounty);

            DataGridCheckBoxColumn chkFederal = new DataGridCheckBoxColumn();
            chkFederal.HeaderText = "";
            chkFederal.MappingName = "IsExemptFederal";
            chkFederal.NullText = "";
            chkFederal.ReadOnly = false;
            chkFederal.Width = 105;
            chkFederal.Alignment = HorizontalAlignment.Center;
            grdTableStyle.GridColumnStyles.Add(chkFederal);


            DataGridCheckBoxColumn chkOther = new DataGridCheckBoxColumn();
            chkOther.HeaderText = "";
            chkOther.MappingName = "IsExemptOther";
            chkOther.NullText = "";
            chkOther.ReadOnly = false;
            chkOther.Width = 105;
            chkOther.Alignment = HorizontalAlignment.Center;
            grdTableStyle.GridColumnStyles.Add(chkOther);

            // The column mapping names must match the table's column names exactly, because the
            // mapping is done by string.
            DataGridCheckBoxColumn chkNSF = new DataGridCheckBoxColumn();
            chkNSF.HeaderText = "";
            chkNSF.MappingName = "IsExemptNSF";
            chkNSF.NullText = "";
            chkNSF.ReadOnly = false;
            chkNSF.Width = 105;
            chkNSF.Alignment = HorizontalAlignment.Center;
            grdTableStyle.GridColumnStyles.Add(chkNSF);

            DataGridCheckBoxColumn chkLien = new DataGridCheckBoxColumn();
            chkLien.HeaderText = "";
            chkLien.MappingName = "IsExemptLien";
            chkLien.NullText = "";
            chkLien.ReadOnly = false;
            chkLien.Width = 105;
            chkLien.Alignment = HorizontalAlignment.Center;
            grdTableStyle.GridColumnStyles.Add(chkLien);


            DataGridCheckBoxColumn chkDiscount = new DataGridCheckBoxColumn();
            chkDiscount.HeaderText = "";
            chkDiscount.MappingName = "IsExemptDiscount";
            chkDiscount.NullText = "";
            chkDiscount.ReadOnly = false;
            chkDiscount.Width = 105;
            chkDiscount.Alignment = HorizontalAlignment.Center;
            grdTableStyle.GridColumnStyles.Add(chkDiscount);

            grdTableStyle.ReadOnly = false;
            // Registering the style here takes effect when PopulateGrid binds a table named
            // "LocServices".
            this.grdExemptions.TableStyles.Add(grdTableStyle);
        }

        /// <summary>
        /// Forces the whole grid to repaint after every scroll, instead of relying only on the
        /// grid's own redraw of the scrolled area.
        /// </summary>
        private void grdExemptions_Scroll(object sender, EventArgs e)
        {
            this.grdExemptions.Invalidate();
        }

	}
}
