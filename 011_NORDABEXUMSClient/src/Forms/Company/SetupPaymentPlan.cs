/*
 * Lets the user filter a company's payment plans by type, code, name or active flag, and list,
 * add, edit and delete them in a read-only grid. PreLoadData loads the filter choices into the
 * combo, lays out the grid with an empty table, and then selects the second entry, which runs the
 * selection handler. The Search button turns the chosen filter into an XML search string kept in
 * strXMLSearch, and PopulateGrid sends that string to the server and rebinds the grid. Add, edit
 * and delete each end by calling PopulateGrid with the same stored search, so the grid is reloaded
 * with the last query.
 */
#region System Namespaces

using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Security;
using System.Text;

#endregion

#region NORDABEX Framework Namespaces

using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.Button;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Settings;

#endregion

#region NORDABEX API Namespaces

using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;

#endregion

namespace NORDABEX.UMS.Client.Forms.Company
{
    #region Class Definition

    public class SetupPaymentPlan : NordabexBaseSetupForm
	{
		#region Constructor / Destructor

		public SetupPaymentPlan()
		{
			InitializeComponent();
		}

		/// <summary>
		/// When disposing, also releases the table bound to the grid, but only inside the check
		/// that components is non-null.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if( disposing && components != null )
			{
				components.Dispose();
				if( dtbPaymentPlanDetails != null )
					dtbPaymentPlanDetails.Dispose();
			}
			base.Dispose( disposing );
		}

		#endregion

		#region Component Designer generated code

		private NordabexGroupBox grpSearchOption;
		private NordabexLblComboGrp lcgFilter;
		private NordabexLblStrTxtGrp ltgFor;
		private NordabexButtonBase btnSearch;
		private NordabexDataGridTbg grdSetupPaymentPlan;

		private System.ComponentModel.IContainer components;

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.grpSearchOption = new NordabexGroupBox( this.components );
			this.btnSearch = new NordabexButtonBase();
			this.ltgFor = new NordabexLblStrTxtGrp();
			this.lcgFilter = new NordabexLblComboGrp();
			this.grdSetupPaymentPlan = new NordabexDataGridTbg();
			this.grpSearchOption.SuspendLayout();
			this.SuspendLayout();
			//
			// btnClose
			//
			this.btnClose.Location = new System.Drawing.Point(340, 341);
			this.btnClose.Name = "btnClose";
			this.btnClose.TabIndex = 60;
			//
			// grpSearchOption
			//
			this.grpSearchOption.Controls.Add(this.btnSearch);
			this.grpSearchOption.Controls.Add(this.ltgFor);
			this.grpSearchOption.Controls.Add(this.lcgFilter);
			this.grpSearchOption.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpSearchOption.Location = new System.Drawing.Point(10, 10);
			this.grpSearchOption.Name = "grpSearchOption";
			this.grpSearchOption.Size = new System.Drawing.Size(405, 67);
			this.grpSearchOption.TabIndex = 10;
			this.grpSearchOption.TabStop = false;
			this.grpSearchOption.Tag = "grpSearchOption";
			this.grpSearchOption.Text = "Search";
			//
			// btnSearch
			//
			this.btnSearch.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnSearch.Image = null;
			this.btnSearch.Location = new System.Drawing.Point(291, 34);
			this.btnSearch.Name = "btnSearch";
			this.btnSearch.Size = new System.Drawing.Size(75, 23);
			this.btnSearch.TabIndex = 40;
			this.btnSearch.Tag = "btnSearch";
			this.btnSearch.Text = "Search";
			this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
			//
			// ltgFor
			//
			this.ltgFor.Expression = "";
			this.ltgFor.IsMandatory = false;
			this.ltgFor.IsRequired = false;
			this.ltgFor.LabelTabIndex = 0;
			this.ltgFor.LabelText = "For:";
			this.ltgFor.LabelWidth = 24;
			this.ltgFor.Length = 0;
			this.ltgFor.Location = new System.Drawing.Point(141, 20);
			this.ltgFor.Name = "ltgFor";
			this.ltgFor.Size = new System.Drawing.Size(140, 36);
			this.ltgFor.TabIndex = 30;
			this.ltgFor.Tag = "ltgFor";
			this.ltgFor.TextBoxBackColor = System.Drawing.SystemColors.Window;
			this.ltgFor.TextBoxCausesValidation = true;
			this.ltgFor.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.ltgFor.TextBoxEnabled = true;
			this.ltgFor.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
			this.ltgFor.TextBoxHeight = 20;
			this.ltgFor.TextBoxMaxLength = 25;
			this.ltgFor.TextBoxMultiline = false;
			this.ltgFor.TextBoxPasswordChar = '\0';
			this.ltgFor.TextBoxReadOnly = false;
			this.ltgFor.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
			this.ltgFor.TextBoxTabIndex = 2;
			this.ltgFor.TextBoxText = "";
			this.ltgFor.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.ltgFor.TextBoxWidth = 140;
			this.ltgFor.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.UPPER_AND_LOWER_CASE_ALPHA_NUMERIC;
			this.ltgFor.ViewEnabled = false;
			//
			// lcgFilter
			//
			this.lcgFilter.AddBlankRow = false;
			this.lcgFilter.ComboBoxCausesValidation = true;
			this.lcgFilter.ComboBoxDataSource = null;
			this.lcgFilter.ComboBoxDisplayMember = "";
			this.lcgFilter.ComboBoxEnabled = true;
			this.lcgFilter.ComboBoxItemHeight = 13;
			this.lcgFilter.ComboBoxMaxDropDownItems = 8;
			this.lcgFilter.ComboBoxMaxLength = 0;
			this.lcgFilter.ComboBoxSelectedIndex = -1;
			this.lcgFilter.ComboBoxSelectedItem = null;
			this.lcgFilter.ComboBoxSelectedText = "";
			this.lcgFilter.ComboBoxSelectedValue = null;
			this.lcgFilter.ComboBoxSorted = false;
			this.lcgFilter.ComboBoxTabIndex = 2;
			this.lcgFilter.ComboBoxText = "";
			this.lcgFilter.ComboBoxValueMember = "";
			this.lcgFilter.ComboBoxWidth = 121;
			this.lcgFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.lcgFilter.IsMandatory = false;
			this.lcgFilter.IsRequired = false;
			this.lcgFilter.LabelTabIndex = 0;
			this.lcgFilter.LabelText = "Filter:";
			this.lcgFilter.LabelWidth = 32;
			this.lcgFilter.Location = new System.Drawing.Point(10, 20);
			this.lcgFilter.Name = "lcgFilter";
			this.lcgFilter.Size = new System.Drawing.Size(121, 37);
			this.lcgFilter.TabIndex = 20;
			this.lcgFilter.Tag = "lcgFilter";
			this.lcgFilter.ViewEnabled = false;
			this.lcgFilter.ComboBoxSelectedIndexChanged += new ComboBoxSelectedIndexChangedHandler(this.lcgFilter_ComboBoxSelectedIndexChanged);
			//
			// grdSetupPaymentPlan
			//
			this.grdSetupPaymentPlan.AddBtnTag = "NordabexAddBtn";
			this.grdSetupPaymentPlan.AddBtnText = "Add...";
			this.grdSetupPaymentPlan.DataMember = "";
			this.grdSetupPaymentPlan.DataSource = null;
			this.grdSetupPaymentPlan.DeleteBtnTag = "NordabexDeleteBtn";
			this.grdSetupPaymentPlan.DeleteBtnText = "Delete";
			this.grdSetupPaymentPlan.DeleteTitleID = 19;
			this.grdSetupPaymentPlan.DialogButtons = System.Windows.Forms.MessageBoxButtons.YesNo;
			this.grdSetupPaymentPlan.DialogDefaultButton = System.Windows.Forms.MessageBoxDefaultButton.Button1;
			this.grdSetupPaymentPlan.DialogIcon = System.Windows.Forms.MessageBoxIcon.Question;
			this.grdSetupPaymentPlan.EditBtnTag = "NordabexEditBtn";
			this.grdSetupPaymentPlan.EditBtnText = "Edit...";
			this.grdSetupPaymentPlan.EnableAddBtn = true;
			this.grdSetupPaymentPlan.EnableDeleteBtn = true;
			this.grdSetupPaymentPlan.EnableEditBtn = true;
			this.grdSetupPaymentPlan.FlatMode = false;
			this.grdSetupPaymentPlan.FormId = 0;
			this.grdSetupPaymentPlan.GridSize = new System.Drawing.Size( 405, 240 );
			this.grdSetupPaymentPlan.HeaderTextID = 0;
			this.grdSetupPaymentPlan.Location = new System.Drawing.Point( 10, 87 );
			this.grdSetupPaymentPlan.MessageID = 132;
			this.grdSetupPaymentPlan.Name = "grdSetupPaymentPlan";
			this.grdSetupPaymentPlan.Position = -1;
			this.grdSetupPaymentPlan.PrimaryKey = "BillPlanID";
			this.grdSetupPaymentPlan.ReadOnly = true;
			this.grdSetupPaymentPlan.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.FullRow;
			this.grdSetupPaymentPlan.Size = new System.Drawing.Size(405, 281);
			this.grdSetupPaymentPlan.TabIndex = 50;
			this.grdSetupPaymentPlan.TableName = "BillPlan";
			this.grdSetupPaymentPlan.TriBtnLocation = new System.Drawing.Point( 90, 255 );
			this.grdSetupPaymentPlan.WillNotifyStateChange = false;
            this.grdSetupPaymentPlan.EditClick += new EditClickedHandler( this.grdSetupPaymentPlan_EditClick );
            this.grdSetupPaymentPlan.AddClick += new AddClickedHandler( this.grdSetupPaymentPlan_AddClick );
            this.grdSetupPaymentPlan.DeleteClick += new DeleteClickedHandler( this.grdSetupPaymentPlan_DeleteClick );
			//
			// SetupPaymentPlan
			//
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size( 425, 371 );
			this.Controls.Add(this.grdSetupPaymentPlan);
			this.Controls.Add(this.grpSearchOption);
			this.Name = "SetupPaymentPlan";
			this.Tag = "SetupPaymentPlan";
			this.Text = "Setup Payment Plan";
			this.Controls.SetChildIndex(this.grpSearchOption, 0);
			this.Controls.SetChildIndex(this.grdSetupPaymentPlan, 0);
			this.Controls.SetChildIndex(this.btnClose, 0);
			this.grpSearchOption.ResumeLayout(false);
			this.ResumeLayout(false);
        }

        #endregion
            /// <summary>
            /// Last search sent to the server; while it is empty, PopulateGrid makes no server call
            /// and only rebinds the current table.
            /// </summary>
            private string strXMLSearch = "";
        /// <summary>
        /// Table bound to the grid, replaced on every fetch; its TableName must stay "PaymentPlan"
        /// so the grid's table style applies to it.
        /// </summary>
        private DataTable dtbPaymentPlanDetails = new DataTable();

        #region NordabexBaseForm Overrides

        //******************************************************************

		//******************************************************************
		public override bool PreLoadData()
		{
			try
			{
				DataTable dtbFilter = null;

                dtbFilter = RemoteObjects.Invoke( ( ICompanyUtils objComUtil ) =>
                {
                    return objComUtil.ListPaymentPlanFilter();
                } );
				// Inserts a blank row at position 0, so combo index 0 means no filter chosen and
				// the selection handler disables searching for it.
				if(dtbFilter != null)
				{
					DataRow dtrMarker	= dtbFilter.NewRow();
					dtrMarker[0] = "";
					dtbFilter.Rows.InsertAt(dtrMarker,0);

				}
				dtbFilter.AcceptChanges(); 					
				lcgFilter.ComboBoxDataSource = dtbFilter.DefaultView;
				// The combo takes its text and value from the CONST_NAME and CONST_VAL columns,
				// upper-cased here.
				lcgFilter.ComboBoxDisplayMember = "const_name".ToString().ToUpper();
				lcgFilter.ComboBoxValueMember = "const_val".ToString().ToUpper();
				// The grid is laid out before a filter is selected, because the selection handler
				// clears dtbPaymentPlanDetails and may start a search.
				ApplyGridStyles();
				// Selecting index 1 raises lcgFilter_ComboBoxSelectedIndexChanged; if that entry's
				// value is "ALL" it clicks Search, so the form opens with plans already listed.
				lcgFilter.ComboBoxSelectedIndex = 1;
				return true;
			}
			catch(FacadeException exc)
			{
				MessageBox.Show( this, exc.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error );
				return false;
			}
			catch(Exception exc)
			{
                MessageBox.Show( this, CustomMessage.Get( exc ), Text, MessageBoxButtons.OK, MessageBoxIcon.Error );
				return false;
            }
        }

        //******************************************************************
        private void ApplyGridStyles()
        {
            var dgt = new DataGridTableStyle();

            dgt.RowHeadersVisible = false;
            // MappingName must equal the TableName set on dtbPaymentPlanDetails, or the grid will
            // not use these column styles.
            dgt.MappingName = "PaymentPlan";

            DataGridColumnStyle dgcCompanyIDColumn = new DataGridIntegerColumn();
            dgcCompanyIDColumn.HeaderText = "";
            dgcCompanyIDColumn.MappingName = "CompanyID";
            dgcCompanyIDColumn.NullText = "";
            // Width 0 keeps the key columns in the bound data but out of sight; the visible
            // columns take 80+60+215+45 = 400 pixels of the 405-pixel grid.
            dgcCompanyIDColumn.Width = 0;
            dgt.GridColumnStyles.Add( dgcCompanyIDColumn );

            DataGridColumnStyle dgcBillPlanIDColumn = new DataGridIntegerColumn();
            dgcBillPlanIDColumn.HeaderText = "";
            dgcBillPlanIDColumn.MappingName = "BillPlanID";
            dgcBillPlanIDColumn.NullText = "";
            dgcBillPlanIDColumn.Width = 0;
            dgt.GridColumnStyles.Add( dgcBillPlanIDColumn );

            DataGridColumnStyle dgcBillPlanTypeColumn = new DataGridStringColumn();
            dgcBillPlanTypeColumn.HeaderText = "";
            dgcBillPlanTypeColumn.MappingName = "BillPlanType";
            dgcBillPlanTypeColumn.NullText = "";
            dgcBillPlanTypeColumn.Width = 80;
            dgt.GridColumnStyles.Add( dgcBillPlanTypeColumn );

            DataGridColumnStyle dgcBillPlanCodeColumn = new DataGridStringColumn();
            dgcBillPlanCodeColumn.HeaderText = "";
            dgcBillPlanCodeColumn.MappingName = "BillPlanCode";
            dgcBillPlanCodeColumn.NullText = "";
            dgcBillPlanCodeColumn.Width = 60;
            dgt.GridColumnStyles.Add( dgcBillPlanCodeColumn );

            DataGridColumnStyle dgcBillPlanColumn = new DataGridStringColumn();
            dgcBillPlanColumn.HeaderText = "";
            dgcBillPlanColumn.MappingName = "BillPlan";
            dgcBillPlanColumn.NullText = "";
            dgcBillPlanColumn.Width = 215;
            dgt.GridColumnStyles.Add( dgcBillPlanColumn );

            DataGridColumnStyle dgcIsActiveColumn = new DataGridCheckBoxColumn();
            dgcIsActiveColumn.HeaderText = "";
            dgcIsActiveColumn.MappingName = "IsActive";
            dgcIsActiveColumn.NullText = "";
            dgcIsActiveColumn.Width = 45;
            dgt.GridColumnStyles.Add( dgcIsActiveColumn );

            // The style is added only when none exists, so repeat calls do not stack styles;
            // PopulateGrid clears the styles first when it needs a fresh one.
            if(grdSetupPaymentPlan.TableStyles.Count <= 0) grdSetupPaymentPlan.TableStyles.Add( dgt );

            // Builds an empty table whose columns follow the style, so the grid shows headers and
            // no rows.
            dtbPaymentPlanDetails = grdSetupPaymentPlan.BuildDataSourceFromGridStyle( dgt );
            dtbPaymentPlanDetails.TableName = "PaymentPlan";
            grdSetupPaymentPlan.DataSource = dtbPaymentPlanDetails;
        }

        //******************************************************************
        private void PopulateGrid()
        {
            if(strXMLSearch != "")
            {
                dtbPaymentPlanDetails = RemoteObjects.Invoke( ( ICompanyUtils objComUtil ) =>
                {
                    return objComUtil.FilterPaymentPlan( strXMLSearch );
                } );
			}
            // A null result or one with no columns counts as nothing to show: the styles are
            // cleared and rebuilt, leaving the empty layout.
            if(dtbPaymentPlanDetails != null && dtbPaymentPlanDetails.Columns.Count > 0)
            {
                dtbPaymentPlanDetails.TableName = "PaymentPlan";
                grdSetupPaymentPlan.DataSource = dtbPaymentPlanDetails;
            }
            else
            {
                if(grdSetupPaymentPlan.TableStyles.Count > 0) grdSetupPaymentPlan.TableStyles.Clear();
                ApplyGridStyles();
            }
        }

		//******************************************************************
		private void grdSetupPaymentPlan_AddClick()
		{
			try
			{
				// The using block disposes the dialog after it closes; the grid is reloaded
				// whatever the dialog returned.
				using ( var edt = new EditPaymentPlan() )
				{
					edt.StartPosition = FormStartPosition.CenterParent;
					OpenAddDialog( edt, grdSetupPaymentPlan );
					PopulateGrid();
				}
			}
			catch(FacadeException exc)
			{
				MessageBox.Show( this, exc.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error );
			}
			catch(Exception exc)
			{
                MessageBox.Show( this, CustomMessage.Get( exc ), Text, MessageBoxButtons.OK, MessageBoxIcon.Error );
			}
		}

		//******************************************************************
		private void grdSetupPaymentPlan_EditClick()
		{
			try
			{
				using ( var edt = new EditPaymentPlan() )
				{
					edt.StartPosition = FormStartPosition.CenterParent;
					OpenEditDialog( edt, grdSetupPaymentPlan );
					PopulateGrid();
				}
			}
			catch(FacadeException exc)
			{
				MessageBox.Show( this, exc.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error );
			}
			catch(Exception exc)
			{
                MessageBox.Show( this, CustomMessage.Get( exc ), Text, MessageBoxButtons.OK, MessageBoxIcon.Error );
			}
		}

		//******************************************************************
		private void grdSetupPaymentPlan_DeleteClick()
		{
			try
			{
				// The grid supplies the XML naming the selected row to delete; after the server
				// call the list is reloaded with the stored search.
				string strPaymentPlanXml = grdSetupPaymentPlan.GetDeleteXML();
                RemoteObjects.Invoke( ( ICompany objCom ) =>
                {
                    objCom.DeleteBillPlan( strPaymentPlanXml );
                } );
				PopulateGrid();
			}
			catch(FacadeException exc)
			{
				MessageBox.Show( this, exc.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error );
			}
			catch(Exception exc)
			{
                // Unlike the other handlers, unexpected errors here are reported as data-access
                // errors.
                MessageBox.Show( this, CustomMessage.Get( exc, ErrorType.DataAccess ), Text, MessageBoxButtons.OK, MessageBoxIcon.Error );
			}
		}

		//******************************************************************
		private void btnSearch_Click(object sender, EventArgs e)
		{
			try
			{
				// Empty combo text (the blank row) means no filter; the else branch resets the
				// table, dropping columns as well as rows, so a later PopulateGrid falls back to
				// the empty layout.
				if(lcgFilter.ComboBoxText.Length > 0)
				{
					string strFilterBy="";
					string strFilterText="";
					// Indexes follow the order of filter rows after the blank row; index 1 and any
					// unlisted index fall to default and send empty FilterBy and FilterText.
					switch(lcgFilter.ComboBoxSelectedIndex)
					{
						case 2: // Payment Plan Type
							strFilterBy = "BillPlanTypeID";
							// SecurityElement.Escape turns XML special characters into entities,
							// so "A&B" is sent as "A&amp;B" and the search string stays
							// well-formed XML.
							strFilterText = SecurityElement.Escape(ltgFor.TextBoxText.Trim());
							break;
						case 3: // Payment Plan Code
							strFilterBy = "BillPlanCode";
							strFilterText = SecurityElement.Escape(ltgFor.TextBoxText.Trim());
							break;
						case 4: // Payment Plan
							strFilterBy = "BillPlan";
							strFilterText = SecurityElement.Escape(ltgFor.TextBoxText.Trim());
							break;
						case 5: // Is Active
							strFilterBy = "IsActive";
							// The active filter needs no typed text and always searches for true.
							strFilterText = "true";
							break;
						default: // All
							break;
					}
					StringBuilder sb = new StringBuilder();
					sb.Append("<Search>");
					sb.Append("<CompanyId>");
					// The company id comes from NORDABEXInit, not from anything on this form.
					sb.Append(NORDABEXInit.CompanyID);
					sb.Append("</CompanyId>");
					sb.Append("<FilterBy>");
					sb.Append(strFilterBy.ToString());
					sb.Append("</FilterBy>");
					sb.Append("<FilterText>");
					sb.Append(strFilterText.ToString());
					sb.Append("</FilterText>");
					sb.Append("</Search>");
					// For example, filtering by code with text X7 stores <Search><CompanyId>the
					// company
					// id</CompanyId><FilterBy>BillPlanCode</FilterBy><FilterText>X7</FilterText></Search>.
					strXMLSearch = sb.ToString();
					PopulateGrid();
				}
				else
				{
					dtbPaymentPlanDetails.Reset();
				}
			}
			catch(FacadeException exc)
			{
				MessageBox.Show( this, exc.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error );
			}
			catch(Exception exc)
			{
                MessageBox.Show( this, CustomMessage.Get( exc ), Text, MessageBoxButtons.OK, MessageBoxIcon.Error );
			}
		}

		//******************************************************************
		private void lcgFilter_ComboBoxSelectedIndexChanged()
		{
			try
			{
				// Changing the filter wipes the typed text and the listed rows, so the grid never
				// shows results from a previous filter.
				ltgFor.TextBoxText = "";
				dtbPaymentPlanDetails.Clear();
				// Index -1 and 0 (nothing selected or the blank row) disable Search; 1 and 5 need
				// no text, so only Search is enabled; any other index also enables the text box.
				switch ( lcgFilter.ComboBoxSelectedIndex )
				{
					case -1:
						ltgFor.TextBoxEnabled = false;
						btnSearch.Enabled = false;
						break;
					case 0:
						ltgFor.TextBoxEnabled = false;
						btnSearch.Enabled = false;
						break;
					case 1:
						ltgFor.TextBoxEnabled = false;
						btnSearch.Enabled = true;
						break;
					case 5:
						ltgFor.TextBoxEnabled = false;
						btnSearch.Enabled = true;
						break;
					default:
						ltgFor.TextBoxEnabled = true;
						btnSearch.Enabled = true;
						break;
				}
				// Choosing the entry whose value is "ALL" runs the search at once, since
				// PerformClick raises btnSearch_Click.
				if ( lcgFilter.ComboBoxSelectedValue != null && lcgFilter.ComboBoxSelectedValue.ToString() == "ALL" )
				{
					btnSearch.PerformClick();
				}
			}
			catch(FacadeException exc)
			{
				MessageBox.Show( this, exc.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error );
			}
			catch(Exception exc)
			{
                MessageBox.Show( this, CustomMessage.Get( exc ), Text, MessageBoxButtons.OK, MessageBoxIcon.Error );
			}
		}

		//******************************************************************
		protected override void OnRefreshControl(object sender)
		{
			// Reloads only when the refresh request comes from the payment plan grid.
			if( sender == grdSetupPaymentPlan ) PopulateGrid();
		}

		#endregion

	}

	#endregion

}
