/*
 * Drives a Windows Forms screen where the user picks a customer by account number and a location
 * by location number, then sees that pair's bad debt write-offs in one grid and its reinstatements
 * in another. PreLoadData builds both grids' table styles and bound tables and, when AccountNo was
 * set beforehand, locks the account box and loads everything at once. Typing in either number box
 * only raises a flag. The Leave handlers act on that flag by cross-checking the other number
 * through the customer and common-utility services, and they reload both grids once CustomerID and
 * LocationID are both non-zero. Adding, editing and deleting reinstatements go through a details
 * dialog or a remote delete call, and each is followed by a grid reload.
 */
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models.Search;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using NordabexFormMode = NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseForm.FormModes;
using NORDABEX.UMS.Shared.Models.Search.CustomerLocation;
using ClientExceptionName = NORDABEX.UMS.Client.Utils.Enumerations.ClientExceptionName;

namespace NORDABEX.UMS.Client.Forms.Transactions
{
    using Utilities = NORDABEX.UMS.Client.Common.Utilities;
	/// <summary>
	/// Keeps the selected customer and location IDs in fields shared by every lookup and list call;
	/// zero in either means no valid selection and keeps the grids from loading.
	/// </summary>
	public class EditBadDebtReinstatement : NordabexBaseSetupForm
	{
		private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpCustLocInfo;
		private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgLocAddress;
		private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnLocSearch;
		private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgCustAddress;
		private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgLocationNo;
		private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnCustSearch;
		private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgAccountNo;
		private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpBadDebtWriteOff;
		/// <summary>
		/// Lists write-offs; its Edit button, labelled Reinstate, raises EditClick, which opens the
		/// details dialog in add mode.
		/// </summary>
		private NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridTbg grdBadDebtWriteOff;
		private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpReinstate;
		/// <summary>
		/// Lists existing reinstatements; PreLoadData enables its Edit and Delete buttons when it
		/// already holds a selected row.
		/// </summary>
		private NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridTbg grdReinstate;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Scratch table reused by PopulateLocationForCustomer (the customer's locations) and
		/// PopulateCustomerForLocation (the location's customers); each lookup overwrites it.
		/// </summary>
		DataTable dtTemp = new DataTable();
		/// <summary>
		/// Zero means no location resolved; PopulateBadDebtWriteOff and PopulateReinstate pass it
		/// to the service as it is.
		/// </summary>
		private int intLocationId = 0;
		/// <summary>
		/// Wraps intLocationId, so setting either one changes the value used by the list calls.
		/// </summary>
		public int LocationID
		{
			get { return intLocationId; }
			set { intLocationId = value; }
		}
		private int intCustomerId = 0;
		/// <summary>
		/// Wraps intCustomerId, so setting either one changes the value used by the list calls.
		/// </summary>
		public int CustomerID
		{
			get { return intCustomerId; }
			set { intCustomerId = value; }
		}
		/// <summary>
		/// Set by the account box's text-changed event and cleared when a lookup settles or the
		/// write-off grid reloads; ltgAccountNo_Leave queries only while it is true, so tabbing
		/// through an unchanged box makes no service call.
		/// </summary>
		private bool blnAccountNoChanged;
		/// <summary>
		/// Location counterpart of blnAccountNoChanged, read by ltgLocationNo_Leave.
		/// </summary>
		private bool blnLocationNoChanged;
		/// <summary>
		/// Company copied from NORDABEXInit in PreLoadData and passed to ListCustomerInfo and
		/// ListLocationInfo; it stays zero until PreLoadData runs.
		/// </summary>
		private int intCompanyId;
		/// <summary>
		/// Preset account number; when it is non-empty before PreLoadData, the form opens with that
		/// account filled in, locked and already loaded.
		/// </summary>
		protected internal string AccountNo
		{
			set
			{
				strAccountNo = value;
			}
			get
			{
				return strAccountNo;
			}
		}
		/// <summary>
		/// Preset location number, shown together with AccountNo in PreLoadData;
		/// PopulateLocationForCustomer also checks it to choose the location-side check.
		/// </summary>
		protected internal string LocationNo
		{
			set
			{
				strLocationNo = value;
			}
			get
			{
				return strLocationNo;
			}
		}
		/// <summary>
		/// Enables or disables the account box and its search button together, so the lookup dialog
		/// cannot change a locked account.
		/// </summary>
		public bool AccountNumberEditable
		{
			get { return this.ltgAccountNo.NordabexTextBox.Enabled; }
			set
			{ this.ltgAccountNo.EnableControl(value); this.btnCustSearch.Enabled = value; }
		}
		/// <summary>
		/// Enables or disables the location box and its search button together.
		/// </summary>
		public bool LocationNumberEditable
		{
			get { return this.ltgLocationNo.NordabexTextBox.Enabled; }
			set
			{ this.ltgLocationNo.EnableControl(value); this.btnLocSearch.Enabled = value; }
		}

		/// <summary>
		/// Bound table of the write-off grid; ApplyGridStyle sets it first, and
		/// PopulateBadDebtWriteOff replaces it with each service result.
		/// </summary>
		DataTable dtbBadDebtWriteOff = new DataTable();
		/// <summary>
		/// Bound table of the reinstatement grid; set by ApplyReinstateGridStyle and replaced on
		/// every PopulateReinstate.
		/// </summary>
		DataTable dtbReinstate = new DataTable();

		/// <summary>
		/// Last customer lookup from PopulateLocationForCustomer, bound to the customer address box
		/// at the end of that method.
		/// </summary>
		DataTable dtbLocationForCust = new DataTable();
		/// <summary>
		/// Last location lookup from PopulateCustomerForLocation, bound to the location address box
		/// when both number boxes hold text.
		/// </summary>
		DataTable dtbCustForLoc = new DataTable();
		/// <summary>
		/// Starts empty, so the Length check in PopulateLocationForCustomer works even when no
		/// caller set LocationNo.
		/// </summary>
		private string strAccountNo = "";
		private string strLocationNo = "";

		public EditBadDebtReinstatement()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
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
			components = new System.ComponentModel.Container();
			grpCustLocInfo = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(components);
			ltgLocAddress = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
			btnLocSearch = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
			ltgCustAddress = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
			ltgLocationNo = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
			btnCustSearch = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
			ltgAccountNo = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
			grpBadDebtWriteOff = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(components);
			grdBadDebtWriteOff = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridTbg();
			grpReinstate = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(components);
			grdReinstate = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridTbg();
			grpCustLocInfo.SuspendLayout();
			grpBadDebtWriteOff.SuspendLayout();
			grpReinstate.SuspendLayout();
			SuspendLayout();
			// 
			// btnClose
			// 
			btnClose.Location = new System.Drawing.Point(535, 570);
			btnClose.Name = "btnClose";
			btnClose.TabIndex = 120;
			// 
			// grpCustLocInfo
			// 
			grpCustLocInfo.Controls.Add(ltgLocAddress);
			grpCustLocInfo.Controls.Add(btnLocSearch);
			grpCustLocInfo.Controls.Add(ltgCustAddress);
			grpCustLocInfo.Controls.Add(ltgLocationNo);
			grpCustLocInfo.Controls.Add(btnCustSearch);
			grpCustLocInfo.Controls.Add(ltgAccountNo);
			grpCustLocInfo.FlatStyle = System.Windows.Forms.FlatStyle.System;
			grpCustLocInfo.Location = new System.Drawing.Point(10, 10);
			grpCustLocInfo.Name = "grpCustLocInfo";
			grpCustLocInfo.Size = new System.Drawing.Size(602, 161);
			grpCustLocInfo.TabIndex = 1;
			grpCustLocInfo.TabStop = false;
			grpCustLocInfo.Tag = "grpCustLocInfo";
			grpCustLocInfo.Text = "Customer/location information";
			// 
			// ltgLocAddress
			// 
			ltgLocAddress.Expression = "";
			ltgLocAddress.IsMandatory = false;
			ltgLocAddress.IsRequired = false;
			ltgLocAddress.LabelTabIndex = 0;
			ltgLocAddress.LabelText = "Location address:";
			ltgLocAddress.LabelWidth = 89;
			ltgLocAddress.Length = 0;
			ltgLocAddress.Location = new System.Drawing.Point(306, 66);
			ltgLocAddress.Name = "ltgLocAddress";
			ltgLocAddress.Size = new System.Drawing.Size(256, 85);
			ltgLocAddress.TabIndex = 60;
			ltgLocAddress.TabStop = false;
			ltgLocAddress.Tag = "ltgLocationAddress";
			ltgLocAddress.TextBoxBackColor = System.Drawing.SystemColors.Window;
			ltgLocAddress.TextBoxCausesValidation = true;
			ltgLocAddress.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			ltgLocAddress.TextBoxEnabled = true;
			ltgLocAddress.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
			ltgLocAddress.TextBoxHeight = 69;
			ltgLocAddress.TextBoxMaxLength = 32767;
			ltgLocAddress.TextBoxMultiline = true;
			ltgLocAddress.TextBoxPasswordChar = '\0';
			ltgLocAddress.TextBoxReadOnly = true;
			ltgLocAddress.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
			ltgLocAddress.TextBoxTabIndex = 2;
			ltgLocAddress.TextBoxText = "";
			ltgLocAddress.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			ltgLocAddress.TextBoxWidth = 256;
			ltgLocAddress.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.AlphaNumeric;
			ltgLocAddress.ViewEnabled = false;
			// 
			// btnLocSearch
			// 
			btnLocSearch.DialogResult = System.Windows.Forms.DialogResult.None;
			btnLocSearch.Image = null;
			btnLocSearch.Location = new System.Drawing.Point(572, 36);
			btnLocSearch.Name = "btnLocSearch";
			btnLocSearch.Size = new System.Drawing.Size(20, 20);
			btnLocSearch.TabIndex = 40;
			btnLocSearch.Tag = "btnLookUp";
			btnLocSearch.Text = "...";
			btnLocSearch.Click += new System.EventHandler(btnLocSearch_Click);
			// 
			// ltgCustAddress
			// 
			ltgCustAddress.Expression = "";
			ltgCustAddress.IsMandatory = false;
			ltgCustAddress.IsRequired = false;
			ltgCustAddress.LabelTabIndex = 0;
			ltgCustAddress.LabelText = "Customer name && address:";
			ltgCustAddress.LabelWidth = 136;
			ltgCustAddress.Length = 0;
			ltgCustAddress.Location = new System.Drawing.Point(10, 66);
			ltgCustAddress.Name = "ltgCustAddress";
			ltgCustAddress.Size = new System.Drawing.Size(256, 85);
			ltgCustAddress.TabIndex = 50;
			ltgCustAddress.Tag = "ltgCustomerNameAddr";
			ltgCustAddress.TextBoxBackColor = System.Drawing.SystemColors.Window;
			ltgCustAddress.TextBoxCausesValidation = true;
			ltgCustAddress.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			ltgCustAddress.TextBoxEnabled = true;
			ltgCustAddress.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
			ltgCustAddress.TextBoxHeight = 69;
			ltgCustAddress.TextBoxMaxLength = 32767;
			ltgCustAddress.TextBoxMultiline = true;
			ltgCustAddress.TextBoxPasswordChar = '\0';
			ltgCustAddress.TextBoxReadOnly = true;
			ltgCustAddress.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
			ltgCustAddress.TextBoxTabIndex = 2;
			ltgCustAddress.TabStop = false;
			ltgCustAddress.TextBoxText = "";
			ltgCustAddress.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			ltgCustAddress.TextBoxWidth = 256;
			ltgCustAddress.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.AlphaNumeric;
			ltgCustAddress.ViewEnabled = false;
			// 
			// ltgLocationNo
			// 
			ltgLocationNo.Expression = "";
			ltgLocationNo.IsMandatory = false;
			ltgLocationNo.IsRequired = false;
			ltgLocationNo.LabelTabIndex = 0;
			ltgLocationNo.LabelText = "Location no:";
			ltgLocationNo.LabelWidth = 64;
			ltgLocationNo.Length = 0;
			ltgLocationNo.Location = new System.Drawing.Point(306, 20);
			ltgLocationNo.Name = "ltgLocationNo";
			ltgLocationNo.Size = new System.Drawing.Size(256, 36);
			ltgLocationNo.TabIndex = 30;
			ltgLocationNo.Tag = "ltgLocationNo";
			ltgLocationNo.TextBoxBackColor = System.Drawing.SystemColors.Window;
			ltgLocationNo.TextBoxCausesValidation = true;
			ltgLocationNo.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			ltgLocationNo.TextBoxEnabled = true;
			ltgLocationNo.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
			ltgLocationNo.TextBoxHeight = 20;
			ltgLocationNo.TextBoxMaxLength = 15;
			ltgLocationNo.TextBoxMultiline = false;
			ltgLocationNo.TextBoxPasswordChar = '\0';
			ltgLocationNo.TextBoxReadOnly = false;
			ltgLocationNo.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
			ltgLocationNo.TextBoxTabIndex = 2;
			ltgLocationNo.TextBoxText = "";
			ltgLocationNo.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			ltgLocationNo.TextBoxWidth = 256;
			ltgLocationNo.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.AlphaNumeric;
			ltgLocationNo.ViewEnabled = false;
			ltgLocationNo.Leave += new System.EventHandler(ltgLocationNo_Leave);
			ltgLocationNo.TextBoxTextChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.TextBoxTextChangedHandler(ltgLocationNo_TextBoxTextChanged);
			// 
			// btnCustSearch
			// 
			btnCustSearch.DialogResult = System.Windows.Forms.DialogResult.None;
			btnCustSearch.Image = null;
			btnCustSearch.Location = new System.Drawing.Point(276, 36);
			btnCustSearch.Name = "btnCustSearch";
			btnCustSearch.Size = new System.Drawing.Size(20, 20);
			btnCustSearch.TabIndex = 20;
			btnCustSearch.Tag = "btnLookUp";
			btnCustSearch.Text = "...";
			btnCustSearch.Click += new System.EventHandler(btnCustSearch_Click);
			// 
			// ltgAccountNo
			// 
			ltgAccountNo.Expression = "";
			ltgAccountNo.IsMandatory = false;
			ltgAccountNo.IsRequired = false;
			ltgAccountNo.LabelTabIndex = 0;
			ltgAccountNo.LabelText = "Customer no:";
			ltgAccountNo.LabelWidth = 70;
			ltgAccountNo.Length = 0;
			ltgAccountNo.Location = new System.Drawing.Point(10, 20);
			ltgAccountNo.Name = "ltgAccountNo";
			ltgAccountNo.Size = new System.Drawing.Size(256, 36);
			ltgAccountNo.TabIndex = 10;
			ltgAccountNo.Tag = "ltgAccountNo";
			ltgAccountNo.TextBoxBackColor = System.Drawing.SystemColors.Window;
			ltgAccountNo.TextBoxCausesValidation = true;
			ltgAccountNo.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			ltgAccountNo.TextBoxEnabled = true;
			ltgAccountNo.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
			ltgAccountNo.TextBoxHeight = 20;
			ltgAccountNo.TextBoxMaxLength = 12;
			ltgAccountNo.TextBoxMultiline = false;
			ltgAccountNo.TextBoxPasswordChar = '\0';
			ltgAccountNo.TextBoxReadOnly = false;
			ltgAccountNo.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
			ltgAccountNo.TextBoxTabIndex = 2;
			ltgAccountNo.TextBoxText = "";
			ltgAccountNo.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			ltgAccountNo.TextBoxWidth = 256;
			ltgAccountNo.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.AlphaNumeric;
			ltgAccountNo.ViewEnabled = false;
			ltgAccountNo.Leave += new System.EventHandler(ltgAccountNo_Leave);
			ltgAccountNo.TextBoxTextChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.TextBoxTextChangedHandler(ltgAccountNo_TextBoxTextChanged);
			// 
			// grpBadDebtWriteOff
			// 
			grpBadDebtWriteOff.Controls.Add(grdBadDebtWriteOff);
			grpBadDebtWriteOff.FlatStyle = System.Windows.Forms.FlatStyle.System;
			grpBadDebtWriteOff.Location = new System.Drawing.Point(10, 181);
			grpBadDebtWriteOff.Name = "grpBadDebtWriteOff";
			grpBadDebtWriteOff.Size = new System.Drawing.Size(602, 183);
			grpBadDebtWriteOff.TabIndex = 70;
			grpBadDebtWriteOff.TabStop = false;
			grpBadDebtWriteOff.Tag = "grpBadDebtWriteOff";
			grpBadDebtWriteOff.Text = "Choose a bad debt write off to reinstate";
			// 
			// grdBadDebtWriteOff
			// 
			grdBadDebtWriteOff.AddBtnTag = "btnReinstate";
			grdBadDebtWriteOff.AddBtnText = "Reinstate";
			grdBadDebtWriteOff.AddBtnVisible = false;
			grdBadDebtWriteOff.DataMember = "";
			grdBadDebtWriteOff.DataSource = null;
			grdBadDebtWriteOff.DeleteBtnTag = "NordabexDeleteBtn";
			grdBadDebtWriteOff.DeleteBtnText = "Delete";
			grdBadDebtWriteOff.DeleteBtnEnable = false;
			grdBadDebtWriteOff.DeleteBtnVisible = false;
			grdBadDebtWriteOff.DialogButtons = System.Windows.Forms.MessageBoxButtons.YesNo;
			grdBadDebtWriteOff.DialogDefaultButton = System.Windows.Forms.MessageBoxDefaultButton.Button1;
			grdBadDebtWriteOff.DialogIcon = System.Windows.Forms.MessageBoxIcon.Question;
			grdBadDebtWriteOff.EditBtnTag = "btnReinstate";
			grdBadDebtWriteOff.EditBtnText = "Reinstate";
			grdBadDebtWriteOff.FlatMode = false;
			grdBadDebtWriteOff.FormId = 0;
			grdBadDebtWriteOff.GridSize = new System.Drawing.Size(582, 120);
			grdBadDebtWriteOff.HeaderTextID = 0;
			grdBadDebtWriteOff.Location = new System.Drawing.Point(10, 20);
			grdBadDebtWriteOff.MessageID = 132;
			grdBadDebtWriteOff.Name = "grdBadDebtWriteOff";
			grdBadDebtWriteOff.Position = -1;
			grdBadDebtWriteOff.PrimaryKey = null;
			grdBadDebtWriteOff.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.Read;
			grdBadDebtWriteOff.Size = new System.Drawing.Size(582, 155);
			grdBadDebtWriteOff.TabIndex = 80;
			grdBadDebtWriteOff.TableName = null;
			grdBadDebtWriteOff.TriBtnLocation = new System.Drawing.Point(360, 125);
			grdBadDebtWriteOff.EditClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.EditClickedHandler(grdBadDebtWriteOff_EditClick);
			// 
			// grpReinstate
			// 
			grpReinstate.Controls.Add(grdReinstate);
			grpReinstate.FlatStyle = System.Windows.Forms.FlatStyle.System;
			grpReinstate.Location = new System.Drawing.Point(10, 374);
			grpReinstate.Name = "grpReinstate";
			grpReinstate.Size = new System.Drawing.Size(602, 183);
			grpReinstate.TabIndex = 100;
			grpReinstate.TabStop = false;
			grpReinstate.Tag = "grpReinstate";
			grpReinstate.Text = " Reinstatements for this customer/location";
			// 
			// grdReinstate
			// 
			grdReinstate.AddBtnTag = "NordabexAddBtn";
			grdReinstate.AddBtnText = "Add...";
			grdReinstate.AddBtnEnable = false;
			grdReinstate.AddBtnVisible = false;
			grdReinstate.DataMember = "";
			grdReinstate.DataSource = null;
			grdReinstate.DeleteBtnTag = "NordabexDeleteBtn";
			grdReinstate.DeleteBtnText = "Delete";
			grdReinstate.DialogButtons = System.Windows.Forms.MessageBoxButtons.YesNo;
			grdReinstate.DialogDefaultButton = System.Windows.Forms.MessageBoxDefaultButton.Button1;
			grdReinstate.DialogIcon = System.Windows.Forms.MessageBoxIcon.Question;
			grdReinstate.EditBtnTag = "NordabexEditBtn";
			grdReinstate.EditBtnText = "Edit...";
			grdReinstate.FlatMode = false;
			grdReinstate.FormId = 0;
			grdReinstate.GridSize = new System.Drawing.Size(582, 120);
			grdReinstate.HeaderTextID = 0;
			grdReinstate.Location = new System.Drawing.Point(10, 20);
			grdReinstate.MessageID = 132;
			grdReinstate.Name = "grdReinstate";
			grdReinstate.Position = -1;
			grdReinstate.PrimaryKey = null;
			grdReinstate.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.Read;
			grdReinstate.Size = new System.Drawing.Size(582, 155);
			grdReinstate.TabIndex = 110;
			grdReinstate.TableName = null;
			grdReinstate.TriBtnLocation = new System.Drawing.Point(347, 130);
			grdReinstate.DeleteClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.DeleteClickedHandler(grdReinstate_DeleteClick);
			grdReinstate.EditClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.EditClickedHandler(grdReinstate_EditClick);
			grdReinstate.DeleteTitleID = 67;
			// 
			// EditBadDebtReinstatement
			// 
			AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			ClientSize = new System.Drawing.Size(622, 602);
			Controls.Add(grpReinstate);
			Controls.Add(grpBadDebtWriteOff);
			Controls.Add(grpCustLocInfo);
			Cursor = System.Windows.Forms.Cursors.Default;
			Name = "EditBadDebtReinstatement";
			Text = "Edit Bad Debt Reinstatement";
			Controls.SetChildIndex(btnClose, 0);
			Controls.SetChildIndex(grpCustLocInfo, 0);
			Controls.SetChildIndex(grpBadDebtWriteOff, 0);
			Controls.SetChildIndex(grpReinstate, 0);
			grpCustLocInfo.ResumeLayout(false);
			grpBadDebtWriteOff.ResumeLayout(false);
			grpReinstate.ResumeLayout(false);
			ResumeLayout(false);
		}
		#endregion Windows Form Designer generated code

		#region "Override Methods"

		/// <summary>
		/// Prepares the form before it is shown: it limits the number boxes to the configured
		/// lengths, builds both grids' styles and bound tables, and loads customer, location and
		/// grids for a preset AccountNo. Returns true when it finishes, or false after showing the
		/// message of a facade or other exception.
		/// </summary>
		public override bool PreLoadData()
		{
			try
			{
				ltgAccountNo.TextBoxMaxLength = NORDABEXInit.AccountNoLength;
				ltgLocationNo.TextBoxMaxLength = NORDABEXInit.LocationNoLength;
				intCompanyId = NORDABEXInit.CompanyID;

				// Must run before anything clears grid rows, because the Rows.Clear calls
				// elsewhere cast each grid's DataSource to DataTable, and these two methods assign
				// those sources.
				this.ApplyGridStyle();
				ApplyReinstateGridStyle();

				// Edit and Delete on the reinstatement grid are switched on only when it already
				// holds rows and one is selected; otherwise they are left as they are.
				if (grdReinstate != null && grdReinstate.DataSource != null && ((DataTable)grdReinstate.DataSource).Rows.Count > 0 && grdReinstate.GetSelectedRows().Rows.Count > 0)
				{
					grdReinstate.EditBtnEnable = true;
					grdReinstate.DeleteBtnEnable = true;
				}

				// A preset account locks the account box and its search button, so the user cannot
				// change the account here.
				if (strAccountNo != null && strAccountNo != string.Empty)
				{
					this.ltgAccountNo.EnableControl(false);
					this.btnCustSearch.Enabled = false;

					ltgAccountNo.TextBoxText = strAccountNo;
					if (strLocationNo != "")
					{
						ltgLocationNo.TextBoxText = strLocationNo;
					}

					// Cleared after the text is assigned, so any text-changed notification from
					// that assignment does not make the next leave of the account box repeat the
					// lookup.
					this.blnAccountNoChanged = false;
					this.PopulateCustomerInfo();
					// With a preset location as well, this hands the check to ltgLocationNo_Leave;
					// otherwise it checks the customer's locations, and it loads the grids once
					// both IDs are non-zero.
					this.PopulateLocationForCustomer();
				}
				return true;
			}
			catch (ExceptionManager.FacadeException ex)
			{
				MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
			return false;
		}

		/// <summary>
		/// Nothing happens here; all setup is done in PreLoadData.
		/// </summary>
		public override void FormLoad()
		{
		}
		#endregion

		#region Opening Dialogs
		/// <summary>
		/// Opens the details dialog in add mode for the first row returned by the write-off grid's
		/// EditRow, passing its TranMasterID and the current account and location numbers.
		/// </summary>
		private void btnReinstate_Click(object sender, System.EventArgs e)
		{
			try
			{
				EditBadDebtReinstatementDetails objForm = new EditBadDebtReinstatementDetails();
				objForm.CustomerNumber = this.ltgAccountNo.TextBoxText;
				objForm.LocationNumber = this.ltgLocationNo.TextBoxText;
				// An empty EditRow result or a DBNull ID throws here, and the catch blocks below
				// show it as a message box.
				objForm.TransactionID = Convert.ToInt32(grdBadDebtWriteOff.EditRow().Rows[0]["TranMasterID"]);
				objForm.FormMode = NordabexFormMode.ADD_MODE;

				base.OpenAddDialog(objForm, grdBadDebtWriteOff);

				// Regardless of whether a reinstatement is added or not, the grid must be refreshed
				// since the reinstatement form is responsible for reducing the amounts that are available to
				// be reinstated
				PopulateBadDebtWriteOff();
				PopulateReinstate();
			}
			catch (ExceptionManager.FacadeException ex)
			{
				MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
		}

		/// <summary>
		/// Opens the details dialog in edit mode for the selected reinstatement's TranMasterID and
		/// reloads both grids only when the dialog returns OK; the using block disposes the dialog
		/// afterwards.
		/// </summary>
		private void grdReinstate_EditClick()
		{
			try
			{
				using (EditBadDebtReinstatementDetails objForm = new EditBadDebtReinstatementDetails())
				{
					objForm.CustomerNumber = this.ltgAccountNo.TextBoxText;
					objForm.LocationNumber = this.ltgLocationNo.TextBoxText;
					objForm.TransactionID = Convert.ToInt32(grdReinstate.EditRow().Rows[0]["TranMasterID"]);
					objForm.FormMode = NordabexFormMode.EDIT_MODE;

					if (base.OpenEditDialog(objForm, grdReinstate) == DialogResult.OK)
					{
						PopulateBadDebtWriteOff();
						PopulateReinstate();
					}
				}
			}
			catch (ExceptionManager.FacadeException ex)
			{
				MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
		}

		/// <summary>
		/// Sends the XML built by the reinstatement grid's GetDeleteXML to DeleteBadDebtReinstates
		/// in one call, then reloads both grids from the service so neither shows rows from before
		/// the delete.
		/// </summary>
		private void grdReinstate_DeleteClick()
		{
			try
			{
				string strReinstates = grdReinstate.GetDeleteXML();

				// If the remote call fails, the reload is skipped, the grids stay as they were,
				// and the handlers below show the exception.
				RemoteObjects.Invoke<ITransaction>(
				objTransactions =>
				{
					objTransactions.DeleteBadDebtReinstates(strReinstates);
				});

				PopulateBadDebtWriteOff();
				PopulateReinstate();
			}
			catch (ExceptionManager.FacadeException ex)
			{
				MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}

		}

		/// <summary>
		/// Opens the customer search, filtered by the typed account number and, when the location
		/// box has text, by location number too. A non-null result fills the account and loads the
		/// customer. It takes the result's location only if the location box was empty, then checks
		/// the customer's locations, and it reloads the grids when both IDs are non-zero.
		/// </summary>
		private void btnCustSearch_Click(object sender, System.EventArgs e)
		{
			try
			{
				CustomerLocationResult result = Utilities.SearchCustomerLocation(SearchType.CustomerNumber,
					!string.IsNullOrEmpty(this.ltgAccountNo.TextBoxText) ? this.ltgAccountNo.TextBoxText.Trim() : string.Empty, !string.IsNullOrEmpty(this.ltgLocationNo.TextBoxText) ? SearchType.LocationNumber : SearchType.None, !string.IsNullOrEmpty(this.ltgLocationNo.TextBoxText) ? this.ltgLocationNo.TextBoxText.Trim() : string.Empty, this);
				if (result != null)
				{
					ltgAccountNo.TextBoxText = result.AccountNo;
					PopulateCustomerInfo();

					// A location the user already typed wins over the one in the search result,
					// and the checks in PopulateLocationForCustomer may then reject it.
					if (ltgLocationNo.TextBoxText == "")
					{
						ltgLocationNo.TextBoxText = result.LocationNo;
						if (ltgLocationNo.TextBoxText != "")
						{
							PopulateLocationInfo();
						}
					}
					if (ltgAccountNo.TextBoxText.Trim().Length > 0)
					{
						PopulateLocationForCustomer();
					}

					if (intCustomerId != 0 && intLocationId != 0)
					{
						PopulateBadDebtWriteOff();
						PopulateReinstate();
					}
				}
			}
			catch (ExceptionManager.FacadeException ex)
			{
				MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
		}

		/// <summary>
		/// Mirror of btnCustSearch_Click with location number as the main search key and account
		/// number as the secondary filter.
		/// </summary>
		private void btnLocSearch_Click(object sender, System.EventArgs e)
		{
			try
			{
				CustomerLocationResult result = Utilities.SearchCustomerLocation(SearchType.LocationNumber,
					!string.IsNullOrEmpty(this.ltgLocationNo.TextBoxText) ? this.ltgLocationNo.TextBoxText.Trim() : string.Empty,
					 !string.IsNullOrEmpty(this.ltgAccountNo.TextBoxText) ? SearchType.CustomerNumber : SearchType.None,
					 !string.IsNullOrEmpty(this.ltgAccountNo.TextBoxText) ? this.ltgAccountNo.TextBoxText.Trim() : string.Empty, this);
				if (result != null)
				{
					ltgLocationNo.TextBoxText = result.LocationNo;
					PopulateLocationInfo();

					// An account the user already typed wins over the one in the search result;
					// PopulateCustomerForLocation then checks it against the location's customers.
					if (ltgAccountNo.TextBoxText == "")
					{
						ltgAccountNo.TextBoxText = result.AccountNo;
						if (ltgAccountNo.TextBoxText != "")
						{
							PopulateCustomerInfo();
						}
					}
					if (ltgLocationNo.TextBoxText.Trim().Length > 0)
					{
						PopulateCustomerForLocation();
					}

					if (intCustomerId != 0 && intLocationId != 0)
					{
						PopulateBadDebtWriteOff();
						PopulateReinstate();
					}
				}
			}
			catch (ExceptionManager.FacadeException ex)
			{
				MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
		}
		#endregion

		#region "Account No/Location No Changed Event Handler"

		/// <summary>
		/// Runs the customer-side lookup when the account box is left holding text that changed
		/// since the last lookup. Leaving it empty resets CustomerID, clears the customer address
		/// and empties both grids; leaving it unchanged does nothing.
		/// </summary>
		private void ltgAccountNo_Leave(object sender, System.EventArgs e)
		{
			try
			{
				if (ltgAccountNo.TextBoxText.Trim().Length > 0)
				{
					if (blnAccountNoChanged == true)
					{
						this.PopulateLocationForCustomer();
						// Both flags are cleared here only when a location is present, so while
						// the location box stays empty the account flag stays set and the next
						// leave looks the account up again.
						if (ltgLocationNo.TextBoxText.Trim().Length != 0)
						{
							blnAccountNoChanged = false;
							blnLocationNoChanged = false;
						}
					}
					else
						return;
				}
				else
				{
					CustomerID = 0;
					this.ltgCustAddress.TextBoxText = string.Empty;
					((DataTable)grdBadDebtWriteOff.DataSource).Rows.Clear();
					((DataTable)grdReinstate.DataSource).Rows.Clear();
				}
			}
			catch (ExceptionManager.FacadeException ex)
			{
				MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
		}

		/// <summary>
		/// Location counterpart of ltgAccountNo_Leave: a changed, non-empty box runs
		/// PopulateCustomerForLocation, and an empty box resets LocationID, the location address
		/// and both grids.
		/// </summary>
		private void ltgLocationNo_Leave(object sender, System.EventArgs e)
		{
			try
			{
				if (ltgLocationNo.TextBoxText.Trim().Length > 0)
				{
					if (blnLocationNoChanged == true)
					{
						PopulateCustomerForLocation();
						if (ltgAccountNo.TextBoxText.Trim().Length != 0)
						{
							blnLocationNoChanged = false;
							blnAccountNoChanged = false;
						}
					}
					else
						return;
				}
				else
				{
					LocationID = 0;
					this.ltgLocAddress.TextBoxText = string.Empty;
					((DataTable)grdBadDebtWriteOff.DataSource).Rows.Clear();
					((DataTable)grdReinstate.DataSource).Rows.Clear();
				}
			}
			catch (ExceptionManager.FacadeException ex)
			{
				MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
		}

		#endregion

		#region "Private Methods"

		/// <summary>
		/// Looks up the typed account number for the company, formats the first row's name and
		/// address into a CustAddress column, binds it to the customer address box and stores the
		/// CustomerID. Returns true only when a row was found. A missing account shows a message,
		/// empties both grids and the account box and zeroes the ID; an empty box only clears the
		/// address and ID.
		/// </summary>
		private bool PopulateCustomerInfo()
		{
			bool success = false;
			if (ltgAccountNo.TextBoxText.Trim().Length > 0)
			{
				DataTable dtbCustAddress = RemoteObjects.Invoke<ICustomer, DataTable>(
				objCustomer => objCustomer.ListCustomerInfo(ltgAccountNo.TextBoxText, intCompanyId));

				if (dtbCustAddress != null)
				{
					if (dtbCustAddress.Rows.Count > 0)
					{
						if (!dtbCustAddress.Columns.Contains("CustAddress"))
						{
							dtbCustAddress.Columns.Add("CustAddress");
						}
						FormatCustomerAddress(dtbCustAddress.Rows[0]);

						// Marks the added address value as unchanged before the row is bound to
						// the address box.
						dtbCustAddress.AcceptChanges();
						// Replaces the typed text with the account number as the service returned
						// it.
						ltgAccountNo.TextBoxText = dtbCustAddress.Rows[0]["AccountNo"].ToString();
						intCustomerId = Convert.ToInt32(dtbCustAddress.Rows[0]["CustomerID"]);
						CustomerID = Convert.ToInt32(dtbCustAddress.Rows[0]["CustomerID"]);
						success = true;
					}
					else
					{
						MessageBox.Show(Globalization.GetMessage(((int)ClientExceptionName.ACCOUNTNO_NOT_FOUND).ToString()), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
						((DataTable)grdBadDebtWriteOff.DataSource).Rows.Clear();
						((DataTable)grdReinstate.DataSource).Rows.Clear();
						ltgAccountNo.TextBoxText = "";
						ltgCustAddress.TextBoxText = "";
						ltgAccountNo.Focus();
						intCustomerId = 0;
					}
				}
				// Runs even when the lookup found no rows, so the address box is then bound to the
				// empty result table.
				DataBindingManager.SetDataBindings(dtbCustAddress, ltgCustAddress);
			}
			else
			{
				ltgCustAddress.TextBoxText = string.Empty;
				intCustomerId = 0;
			}
			return success;
		}

		/// <summary>
		/// Builds the multi-line customer label from the name, the first address line, optional
		/// second and third lines, a city/state/ZIP line, and optional county and country lines.
		/// Empty and DBNull values are skipped, because DBNull.ToString() is empty. For example,
		/// CustomerCity Town, StateAbv ST and ZIPCode 12345 give the line Town, ST 12345.
		/// </summary>
		private void FormatCustomerAddress(DataRow address)
		{
			StringBuilder customerAddress = new StringBuilder();

			customerAddress.Append(address["CustomerName"]?.ToString() + Environment.NewLine);
			customerAddress.Append(address["CustomerAdrs1"]?.ToString() + Environment.NewLine);
			if ((address["CustomerAdrs2"] != null) && (address["CustomerAdrs2"].ToString().Length > 0))
				customerAddress.Append(address["CustomerAdrs2"]?.ToString() + Environment.NewLine);
			if ((address["CustomerAdrs3"] != null) && (address["CustomerAdrs3"].ToString().Length > 0))
				customerAddress.Append(address["CustomerAdrs3"]?.ToString() + Environment.NewLine);
			if ((address["CustomerCity"] != null) && (address["CustomerCity"].ToString().Length > 0))
				customerAddress.Append(address["CustomerCity"]?.ToString() + ", ");
			// The state is always written, followed by a space and the ZIP when there is one, or
			// by a line break alone when there is not; with no city, the line holds only the
			// state.
			if ((address["ZIPCode"] != null) && (address["ZIPCode"].ToString().Length > 0))
			{
				customerAddress.Append(address["StateAbv"]?.ToString() + " ");
				customerAddress.Append(address["ZIPCode"]?.ToString() + Environment.NewLine);
			}
			else
				customerAddress.Append(address["StateAbv"]?.ToString() + Environment.NewLine);
			if ((address["CountyName"] != null) && (address["CountyName"].ToString().Length > 0))
				customerAddress.Append(address["CountyName"]?.ToString() + Environment.NewLine);
			if ((address["CountryName"] != null) && (address["CountryName"].ToString().Length > 0))
				customerAddress.Append(address["CountryName"]?.ToString() + Environment.NewLine);

			// Stores the text in the CustAddress column that PopulateCustomerInfo adds before
			// calling this; the assignment throws if that column is missing.
			address["CustAddress"] = customerAddress;
		}

		/// <summary>
		/// Location counterpart of PopulateCustomerInfo. It looks up the typed location number,
		/// formats the first row into LocAddress, stores LocationID and binds the address box. When
		/// no rows come back, it shows a message, empties both grids and the location box and
		/// zeroes the ID. It returns nothing, so callers check LocationID instead.
		/// </summary>
		private void PopulateLocationInfo()
		{
			if (ltgLocationNo.TextBoxText.Trim().Length > 0)
			{
				DataTable dtbLocAddress = RemoteObjects.Invoke<ICustomer, DataTable>(
				objCustomer => objCustomer.ListLocationInfo(ltgLocationNo.TextBoxText, intCompanyId));

				if (dtbLocAddress != null)
				{
					if (dtbLocAddress.Rows.Count > 0)
					{
						if (!dtbLocAddress.Columns.Contains("LocAddress"))
						{
							dtbLocAddress.Columns.Add("LocAddress");
						}

						this.FormatLocationAddress(dtbLocAddress.Rows[0]);

						dtbLocAddress.AcceptChanges();
						ltgLocationNo.TextBoxText = dtbLocAddress.Rows[0]["LocationNo"].ToString();
						intLocationId = Convert.ToInt32(dtbLocAddress.Rows[0]["LocationID"]);
						LocationID = Convert.ToInt32(dtbLocAddress.Rows[0]["LocationID"]);
					}
					else
					{
						MessageBox.Show(Globalization.GetMessage(((int)ClientExceptionName.LOCATION_NO_NOT_FOUND).ToString()), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
						((DataTable)grdBadDebtWriteOff.DataSource).Rows.Clear();
						((DataTable)grdReinstate.DataSource).Rows.Clear();
						ltgLocationNo.TextBoxText = "";
						ltgLocAddress.TextBoxText = "";
						ltgLocationNo.Focus();
						intLocationId = 0;
					}
				}
				DataBindingManager.SetDataBindings(dtbLocAddress, ltgLocAddress);
			}
			else
			{
				ltgLocAddress.TextBoxText = string.Empty;
				intLocationId = 0;
			}
		}

		/// <summary>
		/// Resolves the customer in the account box and checks the location box against that
		/// customer's locations, then refreshes the address boxes and, when both IDs are set, both
		/// grids. With a location in the box and a preset LocationNo, the check goes through
		/// ltgLocationNo_Leave instead.
		/// </summary>
		private void PopulateLocationForCustomer()
		{
			if (ltgLocationNo.TextBoxText.Trim() != string.Empty && strLocationNo.Length > 0)
				ltgLocationNo_Leave(ltgLocationNo, EventArgs.Empty);
			else if (ltgAccountNo.TextBoxText.Trim().Length > 0)
			{
				dtbLocationForCust = RemoteObjects.Invoke<ICustomer, DataTable>(
				objCustomer => objCustomer.ListCustomerInfo(ltgAccountNo.TextBoxText.Trim(), intCompanyId));
				if (dtbLocationForCust != null)
				{
					// Exactly one customer row is required; zero or several rows take the
					// not-found branch at the end.
					if (dtbLocationForCust.Rows.Count == 1)
					{
						ltgAccountNo.TextBoxText = dtbLocationForCust.Rows[0]["AccountNo"].ToString();
						CustomerID = Convert.ToInt32(dtbLocationForCust.Rows[0]["CustomerID"]);
						dtTemp = RemoteObjects.Invoke<ICommonUtils, DataTable>(
						objCommonUtils => objCommonUtils.ListLocationForCustomer(NORDABEXInit.CompanyID, ltgAccountNo.TextBoxText.Trim()));

						this.PopulateCustomerInfo();

						// No locations is an error only when IsBillGroup reads False; for any
						// other value, none of the branches below applies and no message is shown.
						if (dtTemp.Rows.Count == 0 && dtbLocationForCust.Rows[0]["IsBillGroup"].ToString() == "False")
						{
							CustomerID = 0;
							MessageBox.Show(this, Globalization.GetMessage(ClientExceptionName.NO_LOCATION_FOR_CUSTOMER), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
							ltgAccountNo.Focus();
							ltgAccountNo.TextBoxText = string.Empty;
							ltgCustAddress.TextBoxText = string.Empty;
							((DataTable)grdBadDebtWriteOff.DataSource).Rows.Clear();
							((DataTable)grdReinstate.DataSource).Rows.Clear();
						}
						else if (dtTemp.Rows.Count == 1)
						{
							if (ltgLocationNo.TextBoxText.Trim() == string.Empty)
								ltgLocationNo.TextBoxText = dtTemp.Rows[0]["LocationNo"].ToString();
							else if (ltgLocationNo.TextBoxText.Trim() != dtTemp.Rows[0]["LocationNo"].ToString())
							{
								MessageBox.Show(this, Globalization.GetMessage(ClientExceptionName.LOCATION_NO_INVALID), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
								ltgAccountNo.Focus();
								ltgAccountNo.TextBoxText = string.Empty;
								ltgCustAddress.TextBoxText = string.Empty;
								((DataTable)grdBadDebtWriteOff.DataSource).Rows.Clear();
								((DataTable)grdReinstate.DataSource).Rows.Clear();
							}
						}
						else if (dtTemp.Rows.Count > 1)
						{
							if (ltgLocationNo.TextBoxText.Trim() == string.Empty)
							{
								SearchAccountNo();
							}
							else
							{
								bool bLocationFound = false;
								// The loop keeps scanning after a match; only whether any row
								// matched matters.
								for (int i = 0; i < dtTemp.Rows.Count; i++)
								{
									if (ltgLocationNo.TextBoxText.Trim() == dtTemp.Rows[i]["LocationNo"].ToString())
									{
										bLocationFound = true;
									}
								}
								if (!bLocationFound)
								{
									MessageBox.Show(this, Globalization.GetMessage(ClientExceptionName.LOCATION_NO_INVALID), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
									ltgAccountNo.Focus();
									ltgAccountNo.TextBoxText = string.Empty;
									ltgCustAddress.TextBoxText = string.Empty;
									((DataTable)grdBadDebtWriteOff.DataSource).Rows.Clear();
									((DataTable)grdReinstate.DataSource).Rows.Clear();
								}
							}
						}
					}
					else
					{
						CustomerID = 0;
						MessageBox.Show(this, Globalization.GetMessage(ClientExceptionName.ACCOUNTNO_NOT_FOUND), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
						ltgCustAddress.TextBoxText = string.Empty;
						ltgAccountNo.Focus();
						ltgAccountNo.TextBoxText = string.Empty;
						((DataTable)grdBadDebtWriteOff.DataSource).Rows.Clear();
						((DataTable)grdReinstate.DataSource).Rows.Clear();
					}
				}
			}
			// These steps run on every path, including the error paths that cleared the account
			// box, so the address boxes and IDs are refreshed from what the boxes now hold.
			DataBindingManager.SetDataBindings(dtbLocationForCust, ltgCustAddress);
			PopulateCustomerInfo();
			PopulateLocationInfo();
			// An error path that emptied the account box leaves CustomerID at zero after
			// PopulateCustomerInfo, so the grids stay cleared.
			if (CustomerID != 0 && LocationID != 0)
			{
				PopulateBadDebtWriteOff();
				PopulateReinstate();
			}
		}

		/// <summary>
		/// Opens the location search; for a non-null result, it takes both numbers and IDs from the
		/// result and reloads both address boxes and the write-off grid. A null result zeroes both
		/// IDs and empties the write-off table. The reinstatement grid is not reloaded here.
		/// </summary>
		private void SearchLocationNo()
		{
			try
			{
				CustomerLocationResult result = Utilities.SearchCustomerLocation(SearchType.LocationNumber,
					!string.IsNullOrEmpty(this.ltgLocationNo.TextBoxText) ? this.ltgLocationNo.TextBoxText.Trim() : string.Empty,
					 !string.IsNullOrEmpty(this.ltgAccountNo.TextBoxText) ? SearchType.CustomerNumber : SearchType.None,
					 !string.IsNullOrEmpty(this.ltgAccountNo.TextBoxText) ? this.ltgAccountNo.TextBoxText.Trim() : string.Empty, this);
				if (result != null)
				{
					ltgLocationNo.TextBoxText = result.LocationNo;
					ltgAccountNo.TextBoxText = result.AccountNo;
					LocationID = result.LocationID;
					CustomerID = result.CustomerID;
					this.PopulateCustomerInfo();
					this.PopulateLocationInfo();
					this.PopulateBadDebtWriteOff();
				}
				else
				{
					CustomerID = 0;
					LocationID = 0;
					this.dtbBadDebtWriteOff.Clear();
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
		}

		/// <summary>
		/// Customer-keyed mirror of SearchLocationNo, reached from PopulateLocationForCustomer when
		/// a customer has several locations and none is typed.
		/// </summary>
		private void SearchAccountNo()
		{
			try
			{
				CustomerLocationResult result = Utilities.SearchCustomerLocation(SearchType.CustomerNumber, !string.IsNullOrEmpty(this.ltgAccountNo.TextBoxText) ? this.ltgAccountNo.TextBoxText.Trim() : string.Empty,
					!string.IsNullOrEmpty(this.ltgLocationNo.TextBoxText) ? SearchType.LocationNumber : SearchType.None, !string.IsNullOrEmpty(this.ltgLocationNo.TextBoxText) ? this.ltgLocationNo.TextBoxText.Trim() : string.Empty, this);
				if (result != null)
				{
					ltgAccountNo.TextBoxText = result.AccountNo;
					ltgLocationNo.TextBoxText = result.LocationNo;
					CustomerID = result.CustomerID;
					LocationID = result.LocationID;
					this.PopulateCustomerInfo();
					this.PopulateLocationInfo();
					this.PopulateBadDebtWriteOff();
				}
				else
				{
					CustomerID = 0;
					LocationID = 0;
					this.dtbBadDebtWriteOff.Rows.Clear();
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
		}

		/// <summary>
		/// Location counterpart of PopulateLocationForCustomer: it resolves the typed location,
		/// fetches the customers linked to it and checks the account box against them. Error paths
		/// clear the location box and both grids, and the final reload runs only when both number
		/// boxes still hold text.
		/// </summary>
		private void PopulateCustomerForLocation()
		{
			dtbCustForLoc = RemoteObjects.Invoke<ICustomer, DataTable>(
				objCustomer => objCustomer.ListLocationInfo(ltgLocationNo.TextBoxText.Trim(), intCompanyId));

			if (dtbCustForLoc != null)
			{
				if (dtbCustForLoc.Rows.Count == 1)
				{
					ltgLocationNo.TextBoxText = dtbCustForLoc.Rows[0]["LocationNo"].ToString();
					LocationID = Convert.ToInt32(dtbCustForLoc.Rows[0]["LocationID"]);

					dtTemp = RemoteObjects.Invoke<ICommonUtils, DataTable>(
						objCommonUtils => objCommonUtils.ListCustomerForLocation(NORDABEXInit.CompanyID, ltgLocationNo.TextBoxText.Trim()));

					this.PopulateLocationInfo();

					// There is no bill-group exception on this side; a location with no customer
					// is rejected.
					if (dtTemp.Rows.Count == 0)
					{
						MessageBox.Show(this, Globalization.GetMessage(ClientExceptionName.NO_CUSTOMER_FOR_LOCATION), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
						ltgLocationNo.Focus();
						ltgLocAddress.TextBoxText = string.Empty;
						ltgLocationNo.TextBoxText = string.Empty;
						((DataTable)grdBadDebtWriteOff.DataSource).Rows.Clear();
						((DataTable)grdReinstate.DataSource).Rows.Clear();
					}
					else if (dtTemp.Rows.Count == 1)
					{
						// With a single customer, an empty account box takes its account number,
						// while a different typed account clears the location.
						if (ltgAccountNo.TextBoxText.Trim() == string.Empty)
							ltgAccountNo.TextBoxText = dtTemp.Rows[0]["AccountNo"].ToString();
						else if (ltgAccountNo.TextBoxText.Trim() != dtTemp.Rows[0]["AccountNo"].ToString())
						{
							MessageBox.Show(this, Globalization.GetMessage(ClientExceptionName.LOCATION_NO_INVALID), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
							ltgLocationNo.Focus();
							ltgLocAddress.TextBoxText = string.Empty;
							ltgLocationNo.TextBoxText = string.Empty;
							((DataTable)grdBadDebtWriteOff.DataSource).Rows.Clear();
							((DataTable)grdReinstate.DataSource).Rows.Clear();
						}
					}
					else if (dtTemp.Rows.Count > 1)
					{
						// With several customers, an empty account box opens the location search,
						// and a typed account must match one of them.
						if (ltgAccountNo.TextBoxText.Trim() == string.Empty)
						{
							SearchLocationNo();
						}
						else
						{
							bool bAccountNoFound = false;
							for (int i = 0; i < dtTemp.Rows.Count; i++)
							{
								if (ltgAccountNo.TextBoxText.Trim() == dtTemp.Rows[i]["AccountNo"].ToString())
								{
									bAccountNoFound = true;
								}
							}
							if (!bAccountNoFound)
							{
								MessageBox.Show(this, Globalization.GetMessage(ClientExceptionName.LOCATION_NO_INVALID), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
								ltgLocationNo.Focus();
								ltgLocAddress.TextBoxText = string.Empty;
								ltgLocationNo.TextBoxText = string.Empty;
								((DataTable)grdBadDebtWriteOff.DataSource).Rows.Clear();
								((DataTable)grdReinstate.DataSource).Rows.Clear();
							}
						}
					}
				}
				else
				{
					LocationID = 0;
					MessageBox.Show(this, Globalization.GetMessage(ClientExceptionName.LOCATION_NO_NOT_FOUND), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
					ltgLocAddress.TextBoxText = string.Empty;
					ltgLocationNo.Focus();
					ltgLocationNo.TextBoxText = string.Empty;
					((DataTable)grdBadDebtWriteOff.DataSource).Rows.Clear();
					((DataTable)grdReinstate.DataSource).Rows.Clear();
				}
			}
			// Skipped when either box is empty, so a half-resolved selection keeps the address
			// boxes as the branches above left them.
			if (ltgAccountNo.TextBoxText.Trim() != "" && ltgLocationNo.TextBoxText.Trim() != "")
			{
				DataBindingManager.SetDataBindings(dtbCustForLoc, ltgLocAddress);
				PopulateCustomerInfo();
				PopulateLocationInfo();
				if (CustomerID != 0 && LocationID != 0)
				{
					this.PopulateBadDebtWriteOff();
					this.PopulateReinstate();
				}
			}
		}

		/// <summary>
		/// Builds the multi-line location label from the street number, name and suffix on one
		/// line, optional second and third lines, a city line, and optional county and country
		/// lines. For example, StreetNo 12, StreetName Oak, StreetSuffix Ave, City Town, StateAbv
		/// ST and ZIPCode 12345 give 12 Oak Ave and Town, ST 12345 on two lines.
		/// </summary>
		private void FormatLocationAddress(DataRow address)
		{
			StringBuilder locationAddress = new StringBuilder();

			if ((address["StreetNo"] != null) && (address["StreetNo"].ToString().Length > 0))
				locationAddress.Append(address["StreetNo"]?.ToString() + " ");
			if ((address["StreetSuffix"] != null) && (address["StreetSuffix"].ToString().Length > 0))
			{
				locationAddress.Append(address["StreetName"]?.ToString() + " ");
				locationAddress.Append(address["StreetSuffix"]?.ToString() + Environment.NewLine);
			}
			else
				locationAddress.Append(address["StreetName"]?.ToString() + Environment.NewLine);
			if ((address["LocationAdrs2"] != null) && (address["LocationAdrs2"].ToString().Length > 0))
				locationAddress.Append(address["LocationAdrs2"]?.ToString() + Environment.NewLine);
			if ((address["LocationAdrs3"] != null) && (address["LocationAdrs3"].ToString().Length > 0))
				locationAddress.Append(address["LocationAdrs3"]?.ToString() + Environment.NewLine);
			// Unlike the customer label, state and ZIP appear only with a city, and the comma
			// appears only when a state follows; a city without a state gets its own line.
			if ((address["City"] != null) && (address["City"].ToString().Length > 0))
			{
				if ((address["StateAbv"] != null) && (address["StateAbv"].ToString().Length > 0))
				{
					locationAddress.Append(address["City"]?.ToString() + ", ");
					if ((address["ZIPCode"] != null) && (address["ZIPCode"].ToString().Length > 0))
					{
						locationAddress.Append(address["StateAbv"]?.ToString() + " ");
						locationAddress.Append(address["ZIPCode"]?.ToString() + Environment.NewLine);
					}
					else
						locationAddress.Append(address["StateAbv"]?.ToString() + Environment.NewLine);
				}
				else
					locationAddress.Append(address["City"]?.ToString() + Environment.NewLine);
			}
			if ((address["CountyName"] != null) && (address["CountyName"].ToString().Length > 0))
				locationAddress.Append(address["CountyName"]?.ToString() + Environment.NewLine);
			if ((address["CountryName"] != null) && (address["CountryName"].ToString().Length > 0))
				locationAddress.Append(address["CountryName"]?.ToString() + Environment.NewLine);

			// Requires the LocAddress column that PopulateLocationInfo adds before calling this.
			address["LocAddress"] = locationAddress;
		}

		/// <summary>
		/// Defines the write-off grid's columns and gives the grid a bound table built from that
		/// style. The style applies only to a table whose name matches MappingName, so service
		/// results must be named WritenOffBadDebt to use these columns. TranMasterID and LocationID
		/// have zero width: they are hidden but kept in each row, where the edit handlers read
		/// TranMasterID.
		/// </summary>
		private void ApplyGridStyle()
		{
			DataGridTableStyle tblStyle = new DataGridTableStyle();

			tblStyle.RowHeadersVisible = false;
			tblStyle.MappingName = "WritenOffBadDebt";

			DataGridColumnStyle colTranId = new DataGridIntegerColumn();
			colTranId.MappingName = "TranMasterID";
			colTranId.HeaderText = "";
			colTranId.Width = 0;
			tblStyle.GridColumnStyles.Add(colTranId);

			DataGridColumnStyle colLocId = new DataGridIntegerColumn();
			colLocId.MappingName = "LocationID";
			colLocId.HeaderText = "";
			colLocId.Width = 0;
			tblStyle.GridColumnStyles.Add(colLocId);

			DataGridColumnStyle colTransDate = new DataGridDateTimeColumn();
			colTransDate.MappingName = "TranDate";
			colTransDate.HeaderText = "";
			// The visible widths 298 and 280 add up to 578, which fits inside the 582-pixel grid
			// size set in the designer.
			colTransDate.Width = 298;
			tblStyle.GridColumnStyles.Add(colTransDate);

			DataGridColumnStyle colAmount = new DataGridCurrencyColumn();
			colAmount.MappingName = "Amount";
			colAmount.HeaderText = "";
			colAmount.Width = 280;
			tblStyle.GridColumnStyles.Add(colAmount);

			grdBadDebtWriteOff.TableStyles.Add(tblStyle);
			dtbBadDebtWriteOff = grdBadDebtWriteOff.BuildDataSourceFromGridStyle(tblStyle);
			grdBadDebtWriteOff.DataSource = dtbBadDebtWriteOff;
		}

		/// <summary>
		/// Same pattern for the reinstatement grid, mapped to tables named Reinstates. Only
		/// TranDate and Amount are visible (330 plus 247 makes 577 pixels); the IDs, numbers and
		/// DateAltered travel hidden in each row, and grdReinstate_EditClick reads TranMasterID.
		/// </summary>
		private void ApplyReinstateGridStyle()
		{
			DataGridTableStyle tblStyle = new DataGridTableStyle();

			tblStyle.RowHeadersVisible = false;
			tblStyle.MappingName = "Reinstates";

			DataGridColumnStyle colTranId = new DataGridIntegerColumn();
			colTranId.MappingName = "TranMasterID";
			colTranId.HeaderText = "";
			colTranId.Width = 0;
			tblStyle.GridColumnStyles.Add(colTranId);

			DataGridColumnStyle colLocId = new DataGridIntegerColumn();
			colLocId.MappingName = "LocationID";
			colLocId.HeaderText = "";
			colLocId.Width = 0;
			tblStyle.GridColumnStyles.Add(colLocId);

			DataGridColumnStyle colCustomerID = new DataGridIntegerColumn();
			colCustomerID.MappingName = "CustomerID";
			colCustomerID.HeaderText = "";
			colCustomerID.Width = 0;
			tblStyle.GridColumnStyles.Add(colCustomerID);

			DataGridColumnStyle colAccountNo = new DataGridTextBoxColumn();
			colAccountNo.MappingName = "AccountNo";
			colAccountNo.HeaderText = "";
			colAccountNo.Width = 0;
			tblStyle.GridColumnStyles.Add(colAccountNo);

			DataGridColumnStyle colLocationNo = new DataGridTextBoxColumn();
			colLocationNo.MappingName = "LocationNo";
			colLocationNo.HeaderText = "";
			colLocationNo.Width = 0;
			tblStyle.GridColumnStyles.Add(colLocationNo);

			DataGridColumnStyle colTransDate = new DataGridDateTimeColumn();
			colTransDate.MappingName = "TranDate";
			colTransDate.HeaderText = "";
			colTransDate.Width = 330;
			tblStyle.GridColumnStyles.Add(colTransDate);

			DataGridColumnStyle colAmount = new DataGridCurrencyColumn();
			colAmount.MappingName = "Amount";
			colAmount.HeaderText = "";
			colAmount.Width = 247;
			tblStyle.GridColumnStyles.Add(colAmount);

			DataGridColumnStyle colDateAltered = new DataGridTextBoxColumn();
			colDateAltered.MappingName = "DateAltered";
			colDateAltered.HeaderText = "";
			colDateAltered.Width = 0;
			tblStyle.GridColumnStyles.Add(colDateAltered);

			grdReinstate.TableStyles.Add(tblStyle);
			dtbReinstate = grdReinstate.BuildDataSourceFromGridStyle(tblStyle);
			grdReinstate.DataSource = dtbReinstate;
		}

		/// <summary>
		/// Reloads write-offs for the current CustomerID and LocationID and enables the grid's add
		/// button and tab stop only when rows come back. The old table is cleared first because an
		/// empty result is never bound, so the grid keeps showing the emptied old table. Both
		/// change flags are reset, so the next leave of a number box does nothing unless the text
		/// changes again.
		/// </summary>
		private void PopulateBadDebtWriteOff()
		{
			dtbBadDebtWriteOff.Clear();
			blnAccountNoChanged = false;
			blnLocationNoChanged = false;
			dtbBadDebtWriteOff = RemoteObjects.Invoke<ITransaction, DataTable>(
				objTransactions => objTransactions.ListBadDebtWriteOff(intCustomerId, intLocationId));
			if (dtbBadDebtWriteOff.Rows.Count > 0)
			{
				if (grdBadDebtWriteOff.TableStyles.Count == 0)
				{
					ApplyGridStyle();
				}
				grdBadDebtWriteOff.AddBtnEnable = true;
				this.grdBadDebtWriteOff.TabStop = true;
				grdBadDebtWriteOff.DataSource = dtbBadDebtWriteOff;
			}
			else
			{
				grdBadDebtWriteOff.AddBtnEnable = false;
				this.grdBadDebtWriteOff.TabStop = false;
			}
		}

		/// <summary>
		/// Same reload for reinstatements; clearing the old table first matters for the same
		/// reason, because an empty result is not bound. The Edit and Delete buttons are not
		/// changed here.
		/// </summary>
		private void PopulateReinstate()
		{
			dtbReinstate.Clear();
			dtbReinstate = RemoteObjects.Invoke<ITransaction, DataTable>(
				objTransactions => objTransactions.ListReinstates(intCustomerId, intLocationId));

			if (dtbReinstate.Rows.Count > 0)
			{
				grdReinstate.DataSource = dtbReinstate;
			}
			else
			{
				grdReinstate.AddBtnEnable = false;
				this.grdReinstate.TabStop = false;
			}
		}

		/// <summary>
		/// Handles the write-off grid's Edit button, labelled Reinstate: it opens the details
		/// dialog in add mode for the selected write-off's TranMasterID and reloads both grids only
		/// when the dialog returns OK.
		/// </summary>
		private void grdBadDebtWriteOff_EditClick()
		{
			try
			{
				EditBadDebtReinstatementDetails objForm = new EditBadDebtReinstatementDetails();
				objForm.CustomerNumber = this.ltgAccountNo.TextBoxText;
				objForm.LocationNumber = this.ltgLocationNo.TextBoxText;
				objForm.TransactionID = Convert.ToInt32(grdBadDebtWriteOff.EditRow().Rows[0]["TranMasterID"]);
				objForm.FormMode = NordabexFormMode.ADD_MODE;

				if (base.OpenAddDialog(objForm, grdBadDebtWriteOff) == DialogResult.OK)
				{
					PopulateBadDebtWriteOff();
					PopulateReinstate();
				}
			}
			catch (ExceptionManager.FacadeException ex)
			{
				MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
		}

		#endregion

		#region "Account No/Location No Change Methods"

		/// <summary>
		/// Only raises the flag; the lookup waits for ltgAccountNo_Leave, so it does not run on
		/// every keystroke.
		/// </summary>
		private void ltgAccountNo_TextBoxTextChanged()
		{
			this.blnAccountNoChanged = true;
		}

		/// <summary>
		/// Only raises the flag; ltgLocationNo_Leave does the lookup.
		/// </summary>
		private void ltgLocationNo_TextBoxTextChanged()
		{
			this.blnLocationNoChanged = true;
		}
		#endregion
	}
}
