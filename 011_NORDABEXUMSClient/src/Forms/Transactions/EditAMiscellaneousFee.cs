/*
 * Lets a user pick a customer and location, collect miscellaneous fee rows in a grid, and store
 * them as one transaction master, with an option to post them and create a statement as a
 * background process. PreLoadData sets limits and permissions; FormLoad then builds the single-row
 * master table and the detail table, and pre-fills and locks the customer and location when a
 * caller supplied them. Leave handlers and lookup buttons turn typed numbers into CustomerID and
 * LocationID through GetCustomerDetails, GetLocationDetails and the lookups, which check each
 * number against the other. Add, edit and delete on the grid change dtbMiscFee, and
 * PopulateMiscFeeTransactions recomputes the totals after each change. Save stamps audit and ID
 * columns onto row 0 of dtbMiscTran, sends the form XML and switches to mode 2. Process then
 * closes the form or starts post-and-create, whose results OnProcessCompleted reports, optionally
 * chaining a statement communication run.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Windows.Forms.Integration;
using System.Runtime.InteropServices;

using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Button;
using NORDABEX.UMS.FWK.UI.CheckBox;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using NORDABEX.UMS.FWK.UI.TextBox;
using NORDABEX.UMS.Client.Common.Common;
using NORDABEX.UMS.Client.Common.Utils;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.AMS;
using NORDABEX.UMS.Shared.Models.Common.Limits;
using NORDABEX.UMS.Shared.Models.Search;
using NORDABEX.UMS.Shared.Models.Transactions;
using NORDABEX.UMS.Shared.Settings;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.AMS;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using NORDABEX.UMS.Shared.Models.Reports;

namespace NORDABEX.UMS.Client.Forms.Transactions
{
    using Utilities = NORDABEX.UMS.Client.Common.Utilities;
    using ClientExceptionName = NORDABEX.UMS.Client.Utils.Enumerations.ClientExceptionName;
    using ReportAction = NORDABEX.UMS.FWK.UI.ControlEnumerations.ReportAction;
    using SearchType = NORDABEX.UMS.Shared.Models.Search.SearchType;
    using BillStatus = NORDABEX.UMS.Shared.Models.BillStatus;
	/// <summary>
	/// Derives from the process form base so it can start server processes with UpgradeToProcessEx
	/// and StartProcessEx and receive their results in OnProcessCompleted; FormMode 1 is the state
	/// ResetForm returns to, and FormMode 2 is the state Save switches to once the server has
	/// returned a master ID.
	/// </summary>
	public class EditAMiscellaneousFee : NordabexBaseProcessForm
	{
		private NordabexLblStrTxtGrp ltgLocationNo;
		private NordabexLblStrTxtGrp ltgAccountNo;
		private NordabexLblStrTxtGrp ltgCustAddress;
		private NordabexLblStrTxtGrp ltgLocAddress;
		System.Data.DataTable dtbSetupTranRecord;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Master table that DataBindingManager builds in FormLoad under "TranMaster"; lookups,
		/// PopulateMiscFeeTransactions, Save and ResetForm all write Rows[0], so they rely on that
		/// call having given it a row. Columns such as AccountNo, LocationNo or DateAltered are
		/// added on first use.
		/// </summary>
		private DataTable dtbMiscTran = new DataTable();
		/// <summary>
		/// Holds the master table and the detail table named "MiscFeeDetails"; it becomes the
		/// form's data source in FormLoad, and ResetForm swaps the detail table inside it whenever
		/// dtbMiscFee is replaced.
		/// </summary>
		DataSet dsMiscTran = new DataSet("XmlDS");
		DataSet dsMiscTranDelete = new DataSet("XmlDS");
		/// <summary>
		/// Last result of ListCustomerInfo; PopulateCustomerInfo adds a formatted CustAddress
		/// column and binds the table to the customer address box.
		/// </summary>
		DataTable dtbCustInfo = new DataTable();
		/// <summary>
		/// Last result of ListLocationInfo; PopulateLocationInfo adds a formatted LocAddress column
		/// and binds it to the location address box.
		/// </summary>
		DataTable dtbLocInfo = new DataTable();
		/// <summary>
		/// Scratch table reused by GetCustomerDetails, which fills it with the customer's
		/// locations, and by GetLocationDetails, which fills it with the location's customers; its
		/// row count picks the branch those methods take.
		/// </summary>
		DataTable dtTemp = new DataTable();
		/// <summary>
		/// Starts as an empty string, so reading LocationNo before a caller sets it gives an empty
		/// string rather than failing on Trim.
		/// </summary>
		private string strLocationNo = "";
		private int SelectedRow;
		private int intCompanyId;
		private int intLocationId;
		private int intCustomerId;
		private int intPropertyId;
		/// <summary>
		/// Has no initial value, so a caller that opens the form in mode 2 must set AccountNo
		/// before FormLoad reads it; its getter trims.
		/// </summary>
		private string strAccountNo;
		/// <summary>
		/// Recomputed from scratch by every call to PopulateMiscFeeTransactions; after the loop it
		/// holds the sum of TotalAmount minus the sum of Tax.
		/// </summary>
		private double TotalFee;
		/// <summary>
		/// Sum of the Tax column over the rows that are not deleted; only shown in the total tax
		/// box and never written to the master row.
		/// </summary>
		private double TotalTax;
		public int intMiscFeeId;
		public double MiscFee;
		/// <summary>
		/// Detail rows shown in the grid; the instance is replaced by ApplyGridStyle in mode 1 and
		/// by Search, so code that keeps a reference to the table, such as the grid's DataSource or
		/// dsMiscTran, must be pointed at the new instance again.
		/// </summary>
		DataTable dtbMiscFee = new DataTable();
		private NordabexButtonBase btnLocationNo;
		private NordabexButtonBase btnAccountNo;
		/// <summary>
		/// Result of the last IsValidData call; the method copies it to IsValid.
		/// </summary>
		private bool blnValid;
		DataTable dtbServices = new DataTable();
		/// <summary>
		/// Master ID that Search and CheckUnPostedMiscFees use as a filter (cast to int) and that
		/// GetBillingLimits posts; Save overwrites it with the ID the server returns.
		/// </summary>
		private long lngTranMasterID;
		/// <summary>
		/// Permission level read from AccessManager again before each decision, so a level of 7 or
		/// less keeps the grid's delete button disabled after row changes and edits.
		/// </summary>
		private int intPermissionMisc;
		private NordabexLblCurTxtGrp ltgTotalTax;
		private NordabexLblCurTxtGrp ltgTotalFee;
		private NordabexLblDatePickerControl ldpTranDate;
		
		
		
		
		private NordabexDataGridTbg grdMiscFee;
		private NordabexLblStrTxtGrp ltgComment;
		private NordabexGroupBox grpCustLocInfo;
		private NordabexGroupBox grpMiscFeeInfo;
		private NordabexButtonBase btnUnposted;
		private NordabexButtonBase btnSave;
		private NordabexButtonBase btnClear;
		/// <summary>
		/// Set by the text-changed handler and cleared by the Leave handler once GetCustomerDetails
		/// has run, so tabbing through an unchanged customer number makes no server call;
		/// CheckUnPostedMiscFees also reads it to move focus to the grid.
		/// </summary>
		bool blnAccountNoChanged = false;
		/// <summary>
		/// Location counterpart of blnAccountNoChanged, set on text change and cleared after
		/// GetLocationDetails in the Leave handler.
		/// </summary>
		bool blnLocationNoChanged = false;
		/// <summary>
		/// True only while FormLoad runs; during that time PopulateMiscFeeTransactions copies the
		/// comment and transaction date from the loaded rows into the header controls.
		/// </summary>
		private bool blnFormLoading = false;

		/// <summary>
		/// Set in FormLoad by walking the parent chain; when true the customer and location stay
		/// locked, the Clear button is disabled, and a finished post closes the form instead of
		/// clearing it.
		/// </summary>
		private bool blnIsOpenFromCtrlPnl = false;
		private NordabexGroupBox grpPostAndCreate;
		/// <summary>
		/// When checked (and post-and-create is allowed) OK is relabelled as Post and Process runs
		/// post-and-create after saving.
		/// </summary>
		private NordabexCheckBox chkCreateMiscStatement;
		/// <summary>
		/// Starts disabled; the check box enables it, makes it mandatory and ties its comparison to
		/// the transaction date.
		/// </summary>
		private NordabexLblDatePickerControl ldpMiscStatementDueDate;		
		/// <summary>
		/// Filled by PostAndCreateMiscStatementProcess from the server; OnProcessCompleted reads it
		/// to decide whether to chain a statement communication run after posting.
		/// </summary>
		private bool enableAutomaticCustomerCommunication = false;
		/// <summary>
		/// Report list picked only when automatic communication is on and the user confirmed;
		/// OnProcessCompleted chains the communication run only when it is not null.
		/// </summary>
		private ReportList statementReportListSelection = null;
		/// <summary>
		/// Vertical shift in pixels for everything below the post-and-create group: 24 when that
		/// group is shown, else 0. For example the OK/Cancel row sits at y 525 instead of 501.
		/// </summary>
		private int postAndCreatePositionMod;
		/// <summary>
		/// Report viewer reused for the posting error report and the posting totals report;
		/// SetParams reads its Report, so it must still be the instance that raised SetParameters.
		/// </summary>
		private NordabexReportBaseForm objReportBase;

		#region Constructors and Destructors
		public EditAMiscellaneousFee()
		{
			// Must run first, because it creates grpPostAndCreate, which the help link control
			// below is added to.
			InitializeComponent();

			// External Link Helper Control
			_externalLinkHelper = NORDABEX.UMS.Client.Common.Controls.Common.ExternalHelpLinkControl.CreateWinFormsControl(RemoteSettingsManager.GetRemoteSettings()?.Zendesk?.MiscellaneousTransactionsUri);
			_externalLinkHelper.Location = new Point(263, 5);
			_externalLinkHelper.TabIndex = 30;
			_externalLinkHelper.TabStop = false;
			_externalLinkHelper.Size = new Size(24, 24);
			// The help link is a child of the post-and-create group, so it is shown only when that
			// group is visible.
			grpPostAndCreate.Controls.Add(_externalLinkHelper);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only managed components are released here; the base class disposes the rest.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			postAndCreatePositionMod = AllowMiscStatementPostAndCreate ? 24 : 0;
			
			this.components = new System.ComponentModel.Container();
			this.grpCustLocInfo = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(components);
			this.btnLocationNo = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
			this.ltgLocAddress = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
			this.ltgCustAddress = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
			this.ltgLocationNo = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
			this.btnAccountNo = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
			this.ltgAccountNo = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
			this.grpMiscFeeInfo = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(components);
			this.grdMiscFee = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridTbg();
			this.ltgTotalTax = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCurTxtGrp();
			this.ltgTotalFee = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCurTxtGrp();
			this.ltgComment = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
			this.ldpTranDate = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
			this.btnUnposted = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
			this.btnSave = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
			this.btnClear = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
			this.grpPostAndCreate = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(components);
			this.chkCreateMiscStatement = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(components);
			this.ldpMiscStatementDueDate = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
			this.grpCustLocInfo.SuspendLayout();
			this.grpMiscFeeInfo.SuspendLayout();
			this.grpPostAndCreate.SuspendLayout();
			this.SuspendLayout();
			// 
			// ocgOKCancel
			// 
			this.ocgOKCancel.Location = new System.Drawing.Point(457, 501 + postAndCreatePositionMod);
			this.ocgOKCancel.Name = "ocgOKCancel";
			this.ocgOKCancel.TabIndex = 130;
			this.ocgOKCancel.Visible = true;
			// 
			// pbrProcess
			// 
			this.pbrProcess.Location = new System.Drawing.Point(10, 501 + postAndCreatePositionMod);
			this.pbrProcess.Size = new System.Drawing.Size(280, pbrProcess.Size.Height);
			// 
			// grpCustLocInfo
			// 
			this.grpCustLocInfo.Controls.Add(this.btnLocationNo);
			this.grpCustLocInfo.Controls.Add(this.ltgLocAddress);
			this.grpCustLocInfo.Controls.Add(this.ltgCustAddress);
			this.grpCustLocInfo.Controls.Add(this.ltgLocationNo);
			this.grpCustLocInfo.Controls.Add(this.btnAccountNo);
			this.grpCustLocInfo.Controls.Add(this.ltgAccountNo);
			this.grpCustLocInfo.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpCustLocInfo.Location = new System.Drawing.Point(10, 10);
			this.grpCustLocInfo.Name = "grpCustLocInfo";
			this.grpCustLocInfo.Size = new System.Drawing.Size(602, 161);
			this.grpCustLocInfo.TabIndex = 1;
			this.grpCustLocInfo.TabStop = false;
			this.grpCustLocInfo.Tag = "grpCustLocInfo";
			this.grpCustLocInfo.Text = "Customer/location information";
			// 
			// btnLocationNo
			// 
			this.btnLocationNo.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnLocationNo.Image = null;
			this.btnLocationNo.Location = new System.Drawing.Point(572, 36);
			this.btnLocationNo.Name = "btnLocationNo";
			this.btnLocationNo.Size = new System.Drawing.Size(20, 20);
			this.btnLocationNo.TabIndex = 40;
			this.btnLocationNo.Tag = "btnLookUp";
			this.btnLocationNo.Text = "...";
			this.btnLocationNo.Click += new System.EventHandler(this.btnLocationNo_Click);
			// 
			// ltgLocAddress
			// 
			this.ltgLocAddress.Expression = "";
			this.ltgLocAddress.IsMandatory = false;
			this.ltgLocAddress.IsRequired = false;
			this.ltgLocAddress.LabelTabIndex = 0;
			this.ltgLocAddress.LabelText = "Location address:";
			this.ltgLocAddress.LabelWidth = 89;
			this.ltgLocAddress.Length = 0;
			this.ltgLocAddress.Location = new System.Drawing.Point(306, 66);
			this.ltgLocAddress.Name = "ltgLocAddress";
			this.ltgLocAddress.Size = new System.Drawing.Size(256, 85);
			this.ltgLocAddress.TabIndex = 60;
			this.ltgLocAddress.Tag = "ltgLocationAddress";
			this.ltgLocAddress.TextBoxBackColor = System.Drawing.SystemColors.Window;
			this.ltgLocAddress.TextBoxCausesValidation = true;
			this.ltgLocAddress.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.ltgLocAddress.TextBoxEnabled = false;
			this.ltgLocAddress.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
			this.ltgLocAddress.TextBoxHeight = 69;
			this.ltgLocAddress.TextBoxMaxLength = 32767;
			this.ltgLocAddress.TextBoxMultiline = true;
			this.ltgLocAddress.TextBoxPasswordChar = '\0';
			this.ltgLocAddress.TextBoxReadOnly = true;
			this.ltgLocAddress.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
			this.ltgLocAddress.TextBoxTabIndex = 2;
			this.ltgLocAddress.TextBoxText = "";
			this.ltgLocAddress.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.ltgLocAddress.TextBoxWidth = 256;
			this.ltgLocAddress.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.Address;
			this.ltgLocAddress.ViewEnabled = false;
			// 
			// ltgCustAddress
			// 
			this.ltgCustAddress.Expression = "";
			this.ltgCustAddress.IsMandatory = false;
			this.ltgCustAddress.IsRequired = false;
			this.ltgCustAddress.LabelTabIndex = 0;
			this.ltgCustAddress.LabelText = "Customer name && address:";
			this.ltgCustAddress.LabelWidth = 136;
			this.ltgCustAddress.Length = 0;
			this.ltgCustAddress.Location = new System.Drawing.Point(10, 66);
			this.ltgCustAddress.Name = "ltgCustAddress";
			this.ltgCustAddress.Size = new System.Drawing.Size(256, 85);
			this.ltgCustAddress.TabIndex = 50;
			this.ltgCustAddress.Tag = "ltgCustomerNameAddr";
			this.ltgCustAddress.TextBoxBackColor = System.Drawing.SystemColors.Window;
			this.ltgCustAddress.TextBoxCausesValidation = true;
			this.ltgCustAddress.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.ltgCustAddress.TextBoxEnabled = false;
			this.ltgCustAddress.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
			this.ltgCustAddress.TextBoxHeight = 69;
			this.ltgCustAddress.TextBoxMaxLength = 32767;
			this.ltgCustAddress.TextBoxMultiline = true;
			this.ltgCustAddress.TextBoxPasswordChar = '\0';
			this.ltgCustAddress.TextBoxReadOnly = true;
			this.ltgCustAddress.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
			this.ltgCustAddress.TextBoxTabIndex = 2;
			this.ltgCustAddress.TextBoxText = "";
			this.ltgCustAddress.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.ltgCustAddress.TextBoxWidth = 256;
			this.ltgCustAddress.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.Address;
			this.ltgCustAddress.ViewEnabled = false;
			// 
			// ltgLocationNo
			// 
			this.ltgLocationNo.Expression = "";
			this.ltgLocationNo.IsMandatory = true;
			this.ltgLocationNo.IsRequired = false;
			this.ltgLocationNo.LabelTabIndex = 0;
			this.ltgLocationNo.LabelText = "Location no:";
			this.ltgLocationNo.LabelWidth = 64;
			this.ltgLocationNo.Length = 0;
			this.ltgLocationNo.Location = new System.Drawing.Point(306, 20);
			this.ltgLocationNo.Name = "ltgLocationNo";
			this.ltgLocationNo.Size = new System.Drawing.Size(256, 36);
			this.ltgLocationNo.TabIndex = 30;
			this.ltgLocationNo.Tag = "ltgLocationNo";
			this.ltgLocationNo.TextBoxBackColor = System.Drawing.SystemColors.Window;
			this.ltgLocationNo.TextBoxCausesValidation = true;
			this.ltgLocationNo.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.ltgLocationNo.TextBoxEnabled = true;
			this.ltgLocationNo.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
			this.ltgLocationNo.TextBoxHeight = 20;
			this.ltgLocationNo.TextBoxMaxLength = 15;
			this.ltgLocationNo.TextBoxMultiline = false;
			this.ltgLocationNo.TextBoxPasswordChar = '\0';
			this.ltgLocationNo.TextBoxReadOnly = false;
			this.ltgLocationNo.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
			this.ltgLocationNo.TextBoxTabIndex = 2;
			this.ltgLocationNo.TextBoxText = "";
			this.ltgLocationNo.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.ltgLocationNo.TextBoxWidth = 256;
			this.ltgLocationNo.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.Address;
			this.ltgLocationNo.ViewEnabled = false;
			this.ltgLocationNo.TextBoxTextChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.TextBoxTextChangedHandler(this.ltgLocationNo_TextBoxTextChanged);
			this.ltgLocationNo.Leave += new System.EventHandler(this.ltgLocationNo_Leave);
			// 
			// btnAccountNo
			// 
			this.btnAccountNo.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnAccountNo.Image = null;
			this.btnAccountNo.Location = new System.Drawing.Point(276, 36);
			this.btnAccountNo.Name = "btnAccountNo";
			this.btnAccountNo.Size = new System.Drawing.Size(20, 20);
			this.btnAccountNo.TabIndex = 20;
			this.btnAccountNo.Tag = "btnLookUp";
			this.btnAccountNo.Text = "...";
			this.btnAccountNo.Click += new System.EventHandler(this.btnAccountNo_Click);
			// 
			// ltgAccountNo
			// 
			this.ltgAccountNo.Expression = "";
			this.ltgAccountNo.IsMandatory = true;
			this.ltgAccountNo.IsRequired = false;
			this.ltgAccountNo.LabelTabIndex = 0;
			this.ltgAccountNo.LabelText = "Customer no:";
			this.ltgAccountNo.LabelWidth = 62;
			this.ltgAccountNo.Length = 0;
			this.ltgAccountNo.Location = new System.Drawing.Point(10, 20);
			this.ltgAccountNo.Name = "ltgAccountNo";
			this.ltgAccountNo.Size = new System.Drawing.Size(256, 36);
			this.ltgAccountNo.TabIndex = 10;
			this.ltgAccountNo.Tag = "ltgAccountNo";
			this.ltgAccountNo.TextBoxBackColor = System.Drawing.SystemColors.Window;
			this.ltgAccountNo.TextBoxCausesValidation = true;
			this.ltgAccountNo.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.ltgAccountNo.TextBoxEnabled = true;
			this.ltgAccountNo.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
			this.ltgAccountNo.TextBoxHeight = 20;
			this.ltgAccountNo.TextBoxMaxLength = 12;
			this.ltgAccountNo.TextBoxMultiline = false;
			this.ltgAccountNo.TextBoxPasswordChar = '\0';
			this.ltgAccountNo.TextBoxReadOnly = false;
			this.ltgAccountNo.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
			this.ltgAccountNo.TextBoxTabIndex = 2;
			this.ltgAccountNo.TextBoxText = "";
			this.ltgAccountNo.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.ltgAccountNo.TextBoxWidth = 256;
			this.ltgAccountNo.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.Address;
			this.ltgAccountNo.ViewEnabled = false;
			this.ltgAccountNo.TextBoxTextChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.TextBoxTextChangedHandler(this.ltgAccountNo_TextBoxTextChanged);
			this.ltgAccountNo.Leave += new System.EventHandler(this.ltgAccountNo_Leave);
			// 
			// chkCreateMiscStatement
			// 
			this.chkCreateMiscStatement.AutoSize = true;
			this.chkCreateMiscStatement.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkCreateMiscStatement.Location = new System.Drawing.Point(10, 18);
			this.chkCreateMiscStatement.Name = "chkCreateMiscStatement";
			this.chkCreateMiscStatement.Size = new System.Drawing.Size(140, 18);
			this.chkCreateMiscStatement.TabIndex = 10;
			this.chkCreateMiscStatement.IsLabelFromResource = true;
			this.chkCreateMiscStatement.UseVisualStyleBackColor = false;
			this.chkCreateMiscStatement.CheckedChanged += new System.EventHandler(this.chkCreateMiscStatement_CheckChanged);
			this.chkCreateMiscStatement.Tag = "chkCreateMiscStatement";
			ttpCellInfo.SetToolTip(this.chkCreateMiscStatement, CustomMessage.Get(Globalization.GetMessage("595")));
			// 
			// ldpMiscStatementDueDate
			// 
			this.ldpMiscStatementDueDate.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
			this.ldpMiscStatementDueDate.DatePickerValue = System.DateTime.Now;
			this.ldpMiscStatementDueDate.IsMandatory = false;
			this.ldpMiscStatementDueDate.Location = new System.Drawing.Point(167, 20);
			this.ldpMiscStatementDueDate.Name = "ldpMiscStatementDueDate";
			this.ldpMiscStatementDueDate.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.GreaterThanEqual;
			this.ldpMiscStatementDueDate.Size = new System.Drawing.Size(95, 36);
			this.ldpMiscStatementDueDate.TabIndex = 20;
			this.ldpMiscStatementDueDate.Tag = "ldpStatementDueDate";
			this.ldpMiscStatementDueDate.CompareWith = null;
			this.ldpMiscStatementDueDate.EnableControl(false);
			this.ldpMiscStatementDueDate.DatePickerValueChanged += new System.EventHandler(this.ldpMiscStatementDueDate_DatePickerValueChanged);
			// 
			// grpPostAndCreate
			// 
			this.grpPostAndCreate.IsLabelFromResource = true;
			this.grpPostAndCreate.Location = new System.Drawing.Point(139, 14);
			this.grpPostAndCreate.Size = new System.Drawing.Size(289, 67);
			this.grpPostAndCreate.Controls.Add(this.chkCreateMiscStatement);
            this.grpPostAndCreate.Controls.Add(ldpMiscStatementDueDate);
			this.grpPostAndCreate.TabIndex = 81;
			this.grpPostAndCreate.TabStop = false;
			this.grpPostAndCreate.Tag = "grpPostAndCreate";
			this.grpPostAndCreate.Visible = AllowMiscStatementPostAndCreate;
			// 
			// grpMiscFeeInfo
			// 
			this.grpMiscFeeInfo.Controls.Add(this.grdMiscFee);
			this.grpMiscFeeInfo.Controls.Add(this.ltgTotalTax);
			this.grpMiscFeeInfo.Controls.Add(this.ltgTotalFee);
			this.grpMiscFeeInfo.Controls.Add(this.ltgComment);
			this.grpMiscFeeInfo.Controls.Add(this.ldpTranDate);
			this.grpMiscFeeInfo.Controls.Add(this.btnUnposted);
			this.grpMiscFeeInfo.Controls.Add(this.grpPostAndCreate);
			this.grpMiscFeeInfo.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpMiscFeeInfo.Location = new System.Drawing.Point(10, 181);
			this.grpMiscFeeInfo.Name = "grpMiscFeeInfo";
			this.grpMiscFeeInfo.Size = new System.Drawing.Size(602, 305 + postAndCreatePositionMod);
			this.grpMiscFeeInfo.TabIndex = 70;
			this.grpMiscFeeInfo.TabStop = false;
			this.grpMiscFeeInfo.Tag = "grpMiscFeeInfo";
			this.grpMiscFeeInfo.Text = "Miscellaneous fee information";
			//
			// grdMiscFee
			// 
			this.grdMiscFee.AddBtnTag = "NordabexAddBtn";
			this.grdMiscFee.AddBtnText = "Add...";
			this.grdMiscFee.AllowDelete = true;
			this.grdMiscFee.DataMember = "";
			this.grdMiscFee.DataSource = null;
			this.grdMiscFee.DeleteBtnEnable = false;
			this.grdMiscFee.DeleteBtnTag = "NordabexDeleteBtn";
			this.grdMiscFee.DeleteBtnText = "Delete";
			this.grdMiscFee.DialogButtons = System.Windows.Forms.MessageBoxButtons.YesNo;
			this.grdMiscFee.DialogDefaultButton = System.Windows.Forms.MessageBoxDefaultButton.Button1;
			this.grdMiscFee.DialogIcon = System.Windows.Forms.MessageBoxIcon.Question;
			this.grdMiscFee.EditBtnTag = "NordabexEditBtn";
			this.grdMiscFee.EditBtnText = "Edit...";
			this.grdMiscFee.EnableAddBtn = true;
			this.grdMiscFee.EnableDeleteBtn = true;
			this.grdMiscFee.EnableEditBtn = true;
			this.grdMiscFee.FlatMode = false;
			this.grdMiscFee.AllowDelete = true;
			this.grdMiscFee.FormId = 0;
			this.grdMiscFee.GridSize = new System.Drawing.Size(582, 150);
			this.grdMiscFee.HeaderTextID = 0;
			this.grdMiscFee.Location = new System.Drawing.Point(10, 112 + postAndCreatePositionMod);
			this.grdMiscFee.MessageID = 132;
			this.grdMiscFee.Name = "grdMiscFee";
			this.grdMiscFee.Position = -1;
			this.grdMiscFee.ReadOnly = true;
			this.grdMiscFee.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.None;
			this.grdMiscFee.Size = new System.Drawing.Size(582, 183);
			this.grdMiscFee.TabIndex = 120;
			this.grdMiscFee.TableName = "Tran";
			this.grdMiscFee.TabStop = false;
			this.grdMiscFee.TriBtnLocation = new System.Drawing.Point(347, 160);
			this.grdMiscFee.WillNotifyStateChange = false;
			this.grdMiscFee.EditClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.EditClickedHandler(grdMiscFee_EditClick);
			this.grdMiscFee.AddClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.AddClickedHandler(grdMiscFee_AddClick);
			this.grdMiscFee.DeleteClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.DeleteClickedHandler(grdMiscFee_DeleteClick);
			this.grdMiscFee.SelectedRowChanged += new SelectedRowChangedHandler(grdMiscFee_SelectedRowChanged);
			this.grdMiscFee.DeleteTitleID = 81;
			// 
			// ltgTotalTax
			// 
			this.ltgTotalTax.AllowNegative = true;
			this.ltgTotalTax.compareValidation = false;
			this.ltgTotalTax.ControlToCompare = null;
			this.ltgTotalTax.IsMandatory = false;
			this.ltgTotalTax.IsRequired = false;
			this.ltgTotalTax.LabelTabIndex = 0;
			this.ltgTotalTax.LabelText = "Total tax:";
			this.ltgTotalTax.LabelWidth = 51;
			this.ltgTotalTax.Location = new System.Drawing.Point(396, 66 + postAndCreatePositionMod);
			this.ltgTotalTax.MaximumValue = new decimal(new int[] {
																	  -1,
																	  -1,
																	  -1,
																	  0});
			this.ltgTotalTax.MinimumValue = new decimal(new int[] {
																	  -1,
																	  -1,
																	  -1,
																	  -2147483648});
			this.ltgTotalTax.Name = "ltgTotalTax";
			this.ltgTotalTax.Precision = ((System.Byte)(0));
			this.ltgTotalTax.Scale = ((System.Byte)(0));
			this.ltgTotalTax.Size = new System.Drawing.Size(110, 36);
			this.ltgTotalTax.TabIndex = 110;
			this.ltgTotalTax.Tag = "ltgTotalTax";
			this.ltgTotalTax.TextBoxBackColor = System.Drawing.SystemColors.Window;
			this.ltgTotalTax.TextBoxCausesValidation = true;
			this.ltgTotalTax.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.ltgTotalTax.TextBoxEnabled = false;
			this.ltgTotalTax.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
			this.ltgTotalTax.TextBoxHeight = 20;
			this.ltgTotalTax.TextBoxMaxLength = 32767;
			this.ltgTotalTax.TextBoxMultiline = false;
			this.ltgTotalTax.TextBoxPasswordChar = '\0';
			this.ltgTotalTax.TextBoxReadOnly = true;
			this.ltgTotalTax.TextBoxTabIndex = 2;
			this.ltgTotalTax.TextBoxText = "";
			this.ltgTotalTax.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.ltgTotalTax.TextBoxWidth = 110;
			this.ltgTotalTax.ValueToCompare = null;
			// 
			// ltgTotalFee
			// 
			this.ltgTotalFee.AllowNegative = true;
			this.ltgTotalFee.compareValidation = false;
			this.ltgTotalFee.ControlToCompare = null;
			this.ltgTotalFee.IsMandatory = false;
			this.ltgTotalFee.IsRequired = false;
			this.ltgTotalFee.LabelTabIndex = 0;
			this.ltgTotalFee.LabelText = "Total fee:";
			this.ltgTotalFee.LabelWidth = 51;
			this.ltgTotalFee.Location = new System.Drawing.Point(276, 66 + postAndCreatePositionMod);
			this.ltgTotalFee.MaximumValue = new decimal(new int[] {
																	  -1,
																	  -1,
																	  -1,
																	  0});
			this.ltgTotalFee.MinimumValue = new decimal(new int[] {
																	  -1,
																	  -1,
																	  -1,
																	  -2147483648});
			this.ltgTotalFee.Name = "ltgTotalFee";
			this.ltgTotalFee.Precision = ((System.Byte)(0));
			this.ltgTotalFee.Scale = ((System.Byte)(0));
			this.ltgTotalFee.Size = new System.Drawing.Size(110, 36);
			this.ltgTotalFee.TabIndex = 100;
			this.ltgTotalFee.Tag = "ltgTotalFee";
			this.ltgTotalFee.TextBoxBackColor = System.Drawing.SystemColors.Window;
			this.ltgTotalFee.TextBoxCausesValidation = true;
			this.ltgTotalFee.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.ltgTotalFee.TextBoxEnabled = false;
			this.ltgTotalFee.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
			this.ltgTotalFee.TextBoxHeight = 20;
			this.ltgTotalFee.TextBoxMaxLength = 32767;
			this.ltgTotalFee.TextBoxMultiline = false;
			this.ltgTotalFee.TextBoxPasswordChar = '\0';
			this.ltgTotalFee.TextBoxReadOnly = true;
			this.ltgTotalFee.TextBoxTabIndex = 2;
			this.ltgTotalFee.TextBoxText = "";
			this.ltgTotalFee.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.ltgTotalFee.TextBoxWidth = 110;
			this.ltgTotalFee.ValueToCompare = null;
			// 
			// ltgComment
			// 
			this.ltgComment.Expression = "";
			this.ltgComment.IsMandatory = false;
			this.ltgComment.IsRequired = false;
			this.ltgComment.LabelTabIndex = 0;
			this.ltgComment.LabelText = "Comment:";
			this.ltgComment.LabelWidth = 55;
			this.ltgComment.Length = 0;
			this.ltgComment.Location = new System.Drawing.Point(10, 66 + postAndCreatePositionMod);
			this.ltgComment.Name = "ltgComment";
			this.ltgComment.Size = new System.Drawing.Size(256, 36);
			this.ltgComment.TabIndex = 90;
			this.ltgComment.Tag = "ltgComment";
			this.ltgComment.TextBoxBackColor = System.Drawing.SystemColors.Window;
			this.ltgComment.TextBoxCausesValidation = true;
			this.ltgComment.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.ltgComment.TextBoxEnabled = true;
			this.ltgComment.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
			this.ltgComment.TextBoxHeight = 20;
			this.ltgComment.TextBoxMaxLength = 200;
			this.ltgComment.TextBoxMultiline = false;
			this.ltgComment.TextBoxPasswordChar = '\0';
			this.ltgComment.TextBoxReadOnly = false;
			this.ltgComment.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
			this.ltgComment.TextBoxTabIndex = 2;
			this.ltgComment.TextBoxText = "";
			this.ltgComment.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.ltgComment.TextBoxWidth = 256;
			this.ltgComment.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.Address;
			this.ltgComment.ViewEnabled = false;
			// 
			// ldpTranDate
			// 
			this.ldpTranDate.CompareWith = null;
			this.ldpTranDate.DatePickerCausesValidation = true;
			this.ldpTranDate.DatePickerEnabled = true;
			this.ldpTranDate.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
			this.ldpTranDate.DatePickerMaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
			this.ldpTranDate.DatePickerMinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
			this.ldpTranDate.DatePickerValue = new System.DateTime(2003, 10, 9, 0, 0, 0, 0);
			this.ldpTranDate.DatePickerWidth = 90;
			this.ldpTranDate.IsMandatory = false;
			this.ldpTranDate.IsRequired = false;
			this.ldpTranDate.LabelText = "Transaction date:";
			this.ldpTranDate.LabelWidth = 89;
			this.ldpTranDate.Location = new System.Drawing.Point(10, 20);
			this.ldpTranDate.Name = "ldpTranDate";
			this.ldpTranDate.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.Equal;
			this.ldpTranDate.ShowUpDown = false;
			this.ldpTranDate.Size = new System.Drawing.Size(90, 36);
			this.ldpTranDate.TabIndex = 80;
			this.ldpTranDate.Tag = "ldpTranDate";
			this.ldpTranDate.ValueToCompare = null;
			// 
			// btnUnposted
			// 
			this.btnUnposted.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnUnposted.Image = null;
			this.btnUnposted.Location = new System.Drawing.Point(467, 20);
			this.btnUnposted.Name = "btnUnposted";
			this.btnUnposted.Size = new System.Drawing.Size(125, 23);
			this.btnUnposted.TabIndex = 85;
			this.btnUnposted.Tag = "btnUnpostedFees";
			this.btnUnposted.Text = "Un-Posted Fees";
			this.btnUnposted.Enabled = false;
			this.btnUnposted.Click += new System.EventHandler(this.btnUnposted_Click);
			// 
			// btnSave
			// 
			this.btnSave.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnSave.Image = null;
			this.btnSave.Location = new System.Drawing.Point(377, 501 + postAndCreatePositionMod);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(75, 23);
			this.btnSave.TabIndex = 126;
			this.btnSave.Tag = "btnSave";
			this.btnSave.Text = "Save";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			this.btnSave.Enabled = false;
			// 
			// btnClear
			// 
			this.btnClear.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnClear.Image = null;
			this.btnClear.Location = new System.Drawing.Point(297, 501 + postAndCreatePositionMod);
			this.btnClear.Name = "btnClear";
			this.btnClear.Size = new System.Drawing.Size(75, 23);
			this.btnClear.TabIndex = 123;
			this.btnClear.Tag = "btnClear";
			this.btnClear.Text = "Clear";
			this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
			// 
			// EditAMiscellaneousFee
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(622, 531 + postAndCreatePositionMod);
			this.Controls.Add(this.grpMiscFeeInfo);
			this.Controls.Add(this.grpCustLocInfo);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.btnClear);
			this.ProcessButton = this.ocgOKCancel.NordabexOKBtn;
			this.Name = "EditAMiscellaneousFee";
			this.Tag = "EditAMiscellaneousFee";
			this.Text = "Edit A Miscellaneous Fee";
			this.Controls.Add(this.ocgOKCancel);
			this.Controls.SetChildIndex(this.ocgOKCancel, 0);
			this.Controls.SetChildIndex(this.grpCustLocInfo, 0);
			this.Controls.SetChildIndex(this.grpMiscFeeInfo, 0);
			this.Controls.SetChildIndex(this.pbrProcess, 0);
			this.grpCustLocInfo.ResumeLayout(false);
			this.grpMiscFeeInfo.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		
		#region Properties
		/// <summary>
		/// Exposes dtbSetupTranRecord to callers; the form's own methods do not read it.
		/// </summary>
		public DataTable SetupTranRecord
		{
			get {return dtbSetupTranRecord;}
			set {dtbSetupTranRecord = value;}
		}
		public int RowSelected
		{
			get {return SelectedRow;}
			set {SelectedRow = value;}
		}
		/// <summary>
		/// Lets a caller open an existing master in mode 2; Search, CheckUnPostedMiscFees, Save and
		/// GetBillingLimits all read it.
		/// </summary>
		public long EditTranMasterID
		{
			get {return lngTranMasterID;}
			set {lngTranMasterID = value;}
		}
		public int CustomerID
		{
			get{return intCustomerId;}
			set{intCustomerId = value;}
		}
		public int LocationID
		{
			get{return intLocationId;}
			set{intLocationId = value;}
		}
		/// <summary>
		/// Trims on every read, so callers get the number without padding; the backing field must
		/// be set first.
		/// </summary>
		public string AccountNo
		{
			get{return strAccountNo.Trim();}
			set{strAccountNo = value;}
		}
		/// <summary>
		/// Read by GetCustomerDetails as well as FormLoad: a non-empty value is copied into the
		/// location box whenever customer details are loaded.
		/// </summary>
		public string LocationNo
		{
			get{return strLocationNo.Trim();}
			set{strLocationNo = value;}
		}
		public int PropertyID
		{
			get{return intPropertyId;}
			set{intPropertyId = value;}
		}
		#endregion


		#region Methods
		/// <summary>
		/// Sets up the tables in a fixed order and, when a caller supplied the customer and
		/// location, loads and locks them; both catch blocks only show the error, so the form stays
		/// open in whatever state it reached.
		/// </summary>
		public override void FormLoad()
		{
			try 
			{
				blnFormLoading = true;

				// Creates the "TranMaster" table bound to the form's controls; everything below
				// writes into its first row.
				DataBindingManager.BuildDataSource(this, dtbMiscTran, "TranMaster", null, false, false);

				// Named before ApplyGridStyle so that in mode 2, where ApplyGridStyle keeps this
				// instance, the table matches the grid style's MappingName and the name Search
				// later removes from the data source.
				dtbMiscFee.TableName = "MiscFeeDetails";

				if (!dsMiscTran.Tables.Contains(dtbMiscTran.TableName))
					dsMiscTran.Tables.Add(dtbMiscTran);

				// Must run before dtbMiscFee is added to the dataset, because in mode 1 it
				// replaces dtbMiscFee with a new table built from the grid style.
				ApplyGridStyle();

				if (!dsMiscTran.Tables.Contains(dtbMiscFee.TableName))
					dsMiscTran.Tables.Add(dtbMiscFee);

				// Hands the dataset, with both tables, to the base form as its data source.
				SetDataSource(dsMiscTran);

				// Check if this Form was Opened from the Control Panel
				blnIsOpenFromCtrlPnl = IsOpenFromCtrlPnl();
				// Existing transaction opened from the unposted-fee setup screen or from the
				// customer control panel: the caller must have set AccountNo, LocationNo and
				// EditTranMasterID, and Search also uses CustomerID and LocationID.
				if (this.FormMode == 2)
				{
					if (this.FormParent is SetupMiscellaneousFee || blnIsOpenFromCtrlPnl)
					{
						// populate group boxes with customer and location info
						ltgAccountNo.TextBoxText = AccountNo;
						// Resolves the account first; GetCustomerDetails also copies LocationNo
						// into the location box and sets CustomerID before the location is looked
						// up.
						GetCustomerDetails();

						ltgLocationNo.TextBoxText = LocationNo;
						GetLocationDetails();

						// get all misc fee transactions for location
						Search();
						// Runs while blnFormLoading is still true, so the saved comment and
						// transaction date are copied into the header controls.
						PopulateMiscFeeTransactions();

						// The caller fixed the customer and location, so both fields and both
						// lookup buttons are locked.
						ltgAccountNo.EnableControl(false);
						ltgLocationNo.EnableControl(false);
						
						btnAccountNo.Enabled = false;
						btnLocationNo.Enabled = false;
					}
				}
				// New transaction started from the customer control panel: the customer and
				// location are pre-filled but no rows are loaded; only the unposted-fees check
				// runs.
				if (this.FormMode == 1 && blnIsOpenFromCtrlPnl)
				{
					// populate group boxes with customer and location info
					ltgAccountNo.TextBoxText = AccountNo;
					GetCustomerDetails();

					ltgLocationNo.TextBoxText = LocationNo;
					GetLocationDetails();

					// check for unposted misc fees
					CheckUnPostedMiscFees();

					// Inside this branch blnIsOpenFromCtrlPnl is true, so these four lines always
					// disable the fields and buttons.
					ltgAccountNo.EnableControl(!blnIsOpenFromCtrlPnl);
					ltgLocationNo.EnableControl(!blnIsOpenFromCtrlPnl);
					
					btnAccountNo.Enabled = !blnIsOpenFromCtrlPnl;
					btnLocationNo.Enabled = !blnIsOpenFromCtrlPnl;
				}

				// Cleared before returning, so later calls to PopulateMiscFeeTransactions no
				// longer overwrite the comment and date.
				blnFormLoading = false;

				// Clearing would undo the customer and location the caller fixed, so Clear is
				// disabled for these callers.
				if (this.FormParent is SetupMiscellaneousFee || blnIsOpenFromCtrlPnl)
					btnClear.Enabled = false;
				
			}
			catch(NORDABEX.UMS.ExceptionManager.FacadeException facEx)
			{
				// Facade errors already carry a user message; other exceptions are turned into one
				// by CustomMessage.Get.
				MessageBox.Show(this, facEx.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch(Exception ex)
			{
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Check if this Form was Opened from the Control Panel
		/// </summary>
		/// <returns>True if the Form was from the Control Panel, false otherwise</returns>
		private bool IsOpenFromCtrlPnl()
		{
			// Walks FormParent links upward, so the control panel is found even through
			// intermediate forms; for example control panel → SetupMiscellaneousFee → this form
			// returns true, while a chain that ends in null without meeting it returns false.
			NordabexBaseForm objForm = this.FormParent;
			while (objForm != null)
			{
				if (objForm is NORDABEX.UMS.Client.Forms.Customer.CustomerControlPanel)
					return true;
				
				objForm = objForm.FormParent;
			}
			return false;
		}

		/// <summary>
		/// Runs before FormLoad; returning false after showing the error tells the base form that
		/// loading failed.
		/// </summary>
		public override bool PreLoadData()
		{
			try
			{
				// The allowed length of the customer and location numbers comes from company
				// settings rather than the designer values of 12 and 15.
				ltgAccountNo.TextBoxMaxLength = NORDABEX.UMS.Client.Common.NORDABEXInit.AccountNoLength;
				ltgLocationNo.TextBoxMaxLength = NORDABEX.UMS.Client.Common.NORDABEXInit.LocationNoLength;

				// A level of 7 or less turns off the grid's delete button from the start; the same
				// test is repeated after edits and row changes.
				intPermissionMisc = AccessManager.GetPermission(179);
				if (intPermissionMisc <= 7)
				{
					grdMiscFee.DeleteBtnEnable = false;
					grdMiscFee.EnableDeleteBtn = false;
				}
				intCompanyId = NORDABEX.UMS.Client.Common.NORDABEXInit.CompanyID;
				// Replaces the designer's fixed date with today, which ValidateTranDate then
				// checks against the company posting range.
				ldpTranDate.DatePickerValue = DateTime.Today;
				return true;
			}
			catch(NORDABEX.UMS.ExceptionManager.FacadeException facEx)
			{
				MessageBox.Show(this, facEx.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			catch(Exception ex)
			{
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
		}

		/// <summary>
		/// After picking a customer, CheckUnPostedMiscFees enables the unposted button when the new
		/// customer and location already have rows.
		/// </summary>
		private void btnAccountNo_Click(object sender, EventArgs e)
		{
			try
			{
				LookUpCustomer();
				CheckUnPostedMiscFees();
			}
			catch(Exception ex)
			{
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void ltgAccountNo_Leave(object sender, EventArgs e)
		{
			try
			{
				// Leaving the field by clicking Cancel skips the lookup, so closing the form does
				// not raise "not found" messages.
				if (ocgOKCancel.NordabexCancelBtn.Focused)
					return;

				// SET CUSTOMER NO ?
				if (this.FormMode == 1)
				{
					if (ltgAccountNo.TextBoxText.Trim().Length > 0)
					{
						// An unchanged, non-empty number returns here without the unposted check
						// or NotifyStateChange, so tabbing through costs no server calls.
						if (blnAccountNoChanged == true)
						{
							GetCustomerDetails();
							ClearError(ltgAccountNo);
							blnAccountNoChanged = false;
						}
						else
						{
							return;
						}
					}
					else
					{
						// An emptied field drops the customer, its address and every grid row and
						// total, because rows entered for the old customer no longer apply.
						CustomerID = 0;
						if (ltgCustAddress.TextBoxText != string.Empty)
							ltgCustAddress.TextBoxText = string.Empty;
						ClearMiscGrid();
					}
				}
				// Reached after a changed number was resolved or the field was emptied, and always
				// in mode 2.
				CheckUnPostedMiscFees();
				NotifyStateChange();
			}
			catch(NORDABEX.UMS.ExceptionManager.FacadeException facEx)
			{
				MessageBox.Show(this, facEx.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch(Exception ex)
			{
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Same flow as btnAccountNo_Click, starting from the location number.
		/// </summary>
		private void btnLocationNo_Click(object sender, EventArgs e)
		{
			try
			{
				LookUpLocation();
				CheckUnPostedMiscFees();
			}
			catch(Exception ex)
			{
				MessageBox.Show( this , ex.Message , this.Text , MessageBoxButtons.OK , MessageBoxIcon.Error );
			}
		}

		/// <summary>
		/// Mirror of ltgAccountNo_Leave for the location number, using blnLocationNoChanged and
		/// GetLocationDetails.
		/// </summary>
		private void ltgLocationNo_Leave(object sender, EventArgs e)
		{
			try
			{
				if (ocgOKCancel.NordabexCancelBtn.Focused)
					return;

				// SET LOCATION NO ?
				if (this.FormMode == 1)
				{
					if (ltgLocationNo.TextBoxText.Trim().Length > 0)
					{
						if (blnLocationNoChanged == true)
						{
							GetLocationDetails();
							ClearError(ltgLocationNo);
							blnLocationNoChanged = false;
						}
						else
						{
							return;
						}
					}
					else
					{
						LocationID = 0;
						if (ltgLocAddress.TextBoxText != string.Empty)
							ltgLocAddress.TextBoxText = string.Empty;
						ClearMiscGrid();
					}
				}
				CheckUnPostedMiscFees();
				NotifyStateChange();
			}
			catch(NORDABEX.UMS.ExceptionManager.FacadeException facEx)
			{
				MessageBox.Show(this, facEx.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch(Exception ex)
			{
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Both number boxes must validate before the detail dialog opens; otherwise the form is
		/// marked invalid and errors are set on both boxes.
		/// </summary>
		private void grdMiscFee_AddClick()
		{
			try 
			{
				StringTextBox ltAccountNo = ltgAccountNo.NordabexTextBox;
				StringTextBox ltLocationNo = ltgLocationNo.NordabexTextBox;

				ltAccountNo.ValidateData();
				ltLocationNo.ValidateData();
				if (!ltLocationNo.IsValid || !ltAccountNo.IsValid)
				{
					this.IsValid = false;
					ClearError(ltgLocationNo);
					ClearError(ltgAccountNo);
					SetError(ltgAccountNo, ltAccountNo.MessageKey);
					SetError(ltgLocationNo, ltLocationNo.MessageKey);
				}
				else
				{
					ClearError(ltgAccountNo);
					ClearError(ltgLocationNo);

					// The detail dialog gets the IDs of the chosen customer, location and
					// property, and this form as its parent, so it can work against the same
					// customer and location.
					using (EditMiscellaneousFeeDetails dlgEditMiscFee = 
					       new EditMiscellaneousFeeDetails())
					{
						dlgEditMiscFee.StartPosition = FormStartPosition.CenterParent;
						dlgEditMiscFee.FormMode = 1;
						dlgEditMiscFee.ParentFormMode = this.FormMode;
						dlgEditMiscFee.FormParent = this;
						dlgEditMiscFee.CustomerID = CustomerID;
						dlgEditMiscFee.LocationID = LocationID;
						dlgEditMiscFee.PropertyID = PropertyID;

						dsMiscTran.BeginInit();
						// OpenAddDialog returns OK only when the user confirmed a new row; on any
						// other result nothing is marked dirty and the totals stay as they were.
						if (OpenAddDialog(dlgEditMiscFee, grdMiscFee) == DialogResult.OK)
						{
							// repopulate totals
							ClearError(grdMiscFee);
							// Recomputes the totals including the new row and rebinds the grid to
							// dtbMiscFee.
							PopulateMiscFeeTransactions();
							this.ocgOKCancel.OKBtnEnabled = true;
							btnSave.Enabled = true;
							this.IsDirty = true;
						}
						dsMiscTran.EndInit();
					}
				}
				// Runs whether or not a row was added, so button states always follow the current
				// validity.
				this.NotifyStateChange();
			}
			catch (Exception ex) 
			{
				MessageBox.Show( this , ex.Message , this.Text , MessageBoxButtons.OK , MessageBoxIcon.Error );
			}
		}

		/// <summary>
		/// Editing opens only when the transaction date lies in the company posting range;
		/// otherwise ValidateTranDate sets the error and no dialog appears.
		/// </summary>
		private void grdMiscFee_EditClick()
		{
			try 
			{
				if (ValidateTranDate())
				{
					using (EditMiscellaneousFeeDetails dlgEditMisc = new EditMiscellaneousFeeDetails())
					{
						dlgEditMisc.StartPosition = FormStartPosition.CenterParent;
						dlgEditMisc.ParentFormMode = this.FormMode;
						dlgEditMisc.FormParent = this;
						dlgEditMisc.FormID = this.FormID;
						dlgEditMisc.CustomerID = CustomerID;
						dlgEditMisc.LocationID = LocationID;
						dlgEditMisc.PropertyID = PropertyID;

						// On OK the totals are recomputed and the form is marked dirty; on any
						// other result only the permission check below runs.
						if (this.OpenEditDialog(dlgEditMisc, grdMiscFee) == DialogResult.OK)
						{
							PopulateMiscFeeTransactions();
							grdMiscFee.Refresh();
							this.ocgOKCancel.OKBtnEnabled = true;
							btnSave.Enabled = true;
							this.IsDirty = true;
						}
						// Re-reads the permission because opening the edit dialog leaves the
						// delete button state to be set again.
						intPermissionMisc = AccessManager.GetPermission(179);
						if (intPermissionMisc <= 7)
							grdMiscFee.DeleteBtnEnable = false;
					}
				}
				this.NotifyStateChange();
			}
			catch(NORDABEX.UMS.ExceptionManager.FacadeException facEx)
			{
				MessageBox.Show(this, facEx.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch(Exception ex)
			{
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// This handler does not remove the row itself; the deleted row keeps RowState Deleted,
		/// which PopulateMiscFeeTransactions and ValidateGridRows skip.
		/// </summary>
		private void grdMiscFee_DeleteClick()
		{
			try 
			{
				this.ocgOKCancel.OKBtnEnabled = true;
				btnSave.Enabled = true;
				this.IsDirty = true;
				// repopulate totals
				PopulateMiscFeeTransactions();
				this.NotifyStateChange();
			}
			catch (Exception ex) 
			{
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Any selected row can be edited, but delete stays off for a permission level of 7 or
		/// less.
		/// </summary>
		private void grdMiscFee_SelectedRowChanged()
		{
			grdMiscFee.EditBtnEnable = true;
			intPermissionMisc = AccessManager.GetPermission(179);
			if (intPermissionMisc <= 7)
				grdMiscFee.DeleteBtnEnable = false;
		}
		
		/// <summary>
		/// Fills the customer part of the master row and the address box from ListCustomerInfo;
		/// only an exact single match sets CustomerID and the formatted address, while zero or
		/// several rows still get bound but change neither.
		/// </summary>
		private void PopulateCustomerInfo()
		{
			if (ltgAccountNo.TextBoxText.Trim().Length > 0)
			{
				dtbCustInfo = RemoteObjects.Invoke<NORDABEX.UMS.Interfaces.ICustomer, DataTable>(objCustomer => objCustomer.ListCustomerInfo(ltgAccountNo.TextBoxText, intCompanyId));
				if (dtbCustInfo != null && dtbCustInfo.Rows.Count == 1)
				{
					ltgAccountNo.TextBoxText = dtbCustInfo.Rows[0]["AccountNo"].ToString();
					if (!dtbMiscTran.Columns.Contains("AccountNo"))
						dtbMiscTran.Columns.Add("AccountNo", typeof(string));
					dtbMiscTran.Rows[0]["AccountNo"] = ltgAccountNo.TextBoxText.Trim();
					if (!dtbCustInfo.Columns.Contains("CustAddress"))
						dtbCustInfo.Columns.Add("CustAddress");
					FormatCustomerAddress(dtbCustInfo.Rows[0]);
					// Marks the row unchanged after the formatted address was written into the
					// added CustAddress column.
					dtbCustInfo.AcceptChanges();
					CustomerID = Convert.ToInt32(dtbCustInfo.Rows[0]["CustomerID"]);
				}
				// Binds the customer table, with its CustAddress column, to the customer address
				// box.
				DataBindingManager.SetDataBindings(dtbCustInfo, ltgCustAddress);
			}
			else
				ltgCustAddress.TextBoxText = string.Empty;
		}
		/// <summary>
		/// Location counterpart of PopulateCustomerInfo; PropertyID changes only when the row has
		/// one, so a location without a property keeps the previous PropertyID.
		/// </summary>
		private void PopulateLocationInfo()
		{
			if (ltgLocationNo.TextBoxText.Trim().Length > 0)
			{
				dtbLocInfo = RemoteObjects.Invoke<NORDABEX.UMS.Interfaces.ICustomer, DataTable>(objCustomer => objCustomer.ListLocationInfo(ltgLocationNo.TextBoxText, intCompanyId));
				if (dtbLocInfo != null && dtbLocInfo.Rows.Count == 1)
				{
					ltgLocationNo.TextBoxText = dtbLocInfo.Rows[0]["LocationNo"].ToString();
					if (!dtbLocInfo.Columns.Contains("LocAddress"))
						dtbLocInfo.Columns.Add("LocAddress");
					FormatLocationAddress(dtbLocInfo.Rows[0]);
					dtbLocInfo.AcceptChanges();
					LocationID = Convert.ToInt32(dtbLocInfo.Rows[0]["LocationID"]);
					if (dtbLocInfo.Rows[0]["PropertyID"] != DBNull.Value)
						PropertyID = Convert.ToInt32(dtbLocInfo.Rows[0]["PropertyID"]);
				}
				DataBindingManager.SetDataBindings(dtbLocInfo, ltgLocAddress);
			}
			else
				ltgLocAddress.TextBoxText = string.Empty;
		}
		
		private void FormatCustomerAddress(DataRow address)
		{
			StringBuilder strbCustAddress = new StringBuilder();
			strbCustAddress.Append(address["CustomerName"] + Environment.NewLine);
			strbCustAddress.Append(address["CustomerAdrs1"] + Environment.NewLine);
			if (address["CustomerAdrs2"] != null && address["CustomerAdrs2"].ToString().Length > 0)
				strbCustAddress.Append(address["CustomerAdrs2"] + Environment.NewLine);
			if (address["CustomerAdrs3"] != null && address["CustomerAdrs3"].ToString().Length > 0)
				strbCustAddress.Append(address["CustomerAdrs3"] + Environment.NewLine);
			if (address["CustomerCity"] != null && address["CustomerCity"].ToString().Length > 0)
				strbCustAddress.Append(address["CustomerCity"] + ", ");
			if (address["ZIPCode"] != null && address["ZIPCode"].ToString().Length > 0)
			{
				// With a ZIP the state and ZIP share one line; without one the state ends the line
				// alone, so a missing ZIP gives "Town, ST".
				strbCustAddress.Append(address["StateAbv"] + " ");
				strbCustAddress.Append(address["ZIPCode"] + Environment.NewLine);
			}
			else
				strbCustAddress.Append(address["StateAbv"] + Environment.NewLine);
			if (address["CountyName"] != null && address["CountyName"].ToString().Length > 0)
				strbCustAddress.Append(address["CountyName"] + Environment.NewLine);
			if (address["CountryName"] != null && address["CountryName"].ToString().Length > 0)
				strbCustAddress.Append(address["CountryName"] + Environment.NewLine);
			address["CustAddress"] = strbCustAddress;
		}

		/// <summary>
		/// Builds the multi-line location text; city, state and ZIP are written only when City is
		/// set. For example street number 12, name Oak, suffix Ave, city Town, state ST and no ZIP
		/// give "12 Oak Ave", "Town, ST".
		/// </summary>
		private void FormatLocationAddress(DataRow address)
		{
			StringBuilder strbLocAddress = new StringBuilder();
			if (address["StreetNo"] != null && address["StreetNo"].ToString().Length > 0)
				strbLocAddress.Append(address["StreetNo"] + " ");
			if (address["StreetSuffix"] != null && address["StreetSuffix"].ToString().Length > 0)
			{
				strbLocAddress.Append(address["StreetName"] + " ");
				strbLocAddress.Append(address["StreetSuffix"] + Environment.NewLine);
			}
			else
				strbLocAddress.Append(address["StreetName"] + Environment.NewLine);
			if (address["LocationAdrs2"] != null && address["LocationAdrs2"].ToString().Length > 0)
				strbLocAddress.Append(address["LocationAdrs2"] + Environment.NewLine);
			if (address["LocationAdrs3"] != null && address["LocationAdrs3"].ToString().Length > 0)
				strbLocAddress.Append(address["LocationAdrs3"] + Environment.NewLine);
			// Without a state the city stands alone on its line; with a state the ZIP is appended
			// only when present.
			if (address["City"] != null && address["City"].ToString().Length > 0)
			{
				if (address["StateAbv"] != null && address["StateAbv"].ToString().Length > 0)
				{
					strbLocAddress.Append(address["City"] + ", ");
					if (address["ZIPCode"] != null && address["ZIPCode"].ToString().Length > 0)
					{
						strbLocAddress.Append(address["StateAbv"] + " ");
						strbLocAddress.Append(address["ZIPCode"] + Environment.NewLine);
					}
					else
						strbLocAddress.Append(address["StateAbv"] + Environment.NewLine);
				}
				else
					strbLocAddress.Append(address["City"] + Environment.NewLine);
			}
			if (address["CountyName"] != null && address["CountyName"].ToString().Length > 0)
				strbLocAddress.Append(address["CountyName"]  + Environment.NewLine);
			if (address["CountryName"] != null && address["CountryName"].ToString().Length > 0)
				strbLocAddress.Append(address["CountryName"] + Environment.NewLine);
			address["LocAddress"] = strbLocAddress;
		}
		/// <summary>
		/// Replaces dtbMiscFee with the saved rows for the current customer, location and master,
		/// then swaps it into the base form's data source under the same name; callers must follow
		/// with PopulateMiscFeeTransactions to rebind the grid to the new instance.
		/// </summary>
		private void Search()
		{
			try 
			{
				// Empties the old instance first, so even if the service call throws the grid
				// shows no stale rows.
				dtbMiscFee.Rows.Clear();
				this.ClearError(this);

				dtbMiscFee = RemoteObjects.Invoke<NORDABEX.UMS.Interfaces.ITransaction, DataTable>(objTransactions => objTransactions.ListMiscFeeTransactions(CustomerID, LocationID, (int)lngTranMasterID));

				// Save stamps CustomerID and LocationID on every detail row, so the columns are
				// added when the service result lacks them.
				if (!dtbMiscFee.Columns.Contains("CustomerID"))
					dtbMiscFee.Columns.Add("CustomerID", typeof(int));
				if (!dtbMiscFee.Columns.Contains("LocationID"))
					dtbMiscFee.Columns.Add("LocationID", typeof(int));
				if (!dtbMiscTran.Columns.Contains("Version_No"))
					dtbMiscTran.Columns.Add("Version_No", typeof(byte[]));
				// The first detail row carries the master's TranMasterVersion_No, which is copied
				// onto the master row's Version_No; with no rows the previous value stays.
				if (dtbMiscFee.Rows.Count > 0)
					dtbMiscTran.Rows[0]["Version_No"] = dtbMiscFee.Rows[0]["TranMasterVersion_No"];

				dtbMiscFee.DefaultView.AllowDelete = true;

				// Removes the previous detail table by name before adding the new one, since a
				// dataset cannot hold two tables with the same name.
				if (DataSource.Tables.Contains("MiscFeeDetails"))
					DataSource.Tables.Remove("MiscFeeDetails");
				DataSource.Tables.Add(dtbMiscFee);

				//Add Primary Key to detail datatable for Primary Datareation mapping with tranmaster dt
				dtbMiscFee.PrimaryKey = new DataColumn[]{dtbMiscFee.Columns["TranID"]};
			}
			catch(Exception ex)
			{
				MessageBox.Show( this , ex.Message , this.Text , MessageBoxButtons.OK , MessageBoxIcon.Error );
			}
		}
		/// <summary>
		/// Sums fee and tax over the rows that are not deleted, shows both as currency and writes
		/// the net fee to the master row. For example rows with TotalAmount 27.00 and Tax 2.00, and
		/// TotalAmount 10.00 with no tax, give a total fee of 35.00 and total tax of 2.00.
		/// </summary>
		private void PopulateMiscFeeTransactions()
		{
			System.Globalization.NumberFormatInfo format = System.Globalization.CultureInfo.CurrentCulture.NumberFormat;

			TotalFee = 0;
			TotalTax = 0;
			if (dtbMiscFee.Rows.Count > 0)
			{
				for (int r = 0; r < dtbMiscFee.Rows.Count; r++)
				{
					// Reading a field of a deleted row throws, so deleted rows are skipped here as
					// well as left out of the totals.
					if (dtbMiscFee.Rows[r].RowState != DataRowState.Deleted)
					{
						if (dtbMiscFee.Rows[r]["TotalAmount"].ToString() != string.Empty)
							TotalFee += Convert.ToDouble(dtbMiscFee.Rows[r]["TotalAmount"].ToString());
						if (dtbMiscFee.Rows[r]["Tax"].ToString() != string.Empty)
							TotalTax += Convert.ToDouble(dtbMiscFee.Rows[r]["Tax"].ToString());
					
						// During FormLoad every row overwrites the comment and date, so the last
						// row that is not deleted wins.
						if (blnFormLoading)
						{
							if (dtbMiscFee.Columns.Contains("Comment"))
							{
								ltgComment.TextBoxText = dtbMiscFee.Rows[r]["Comment"].ToString();
								dtbMiscTran.Rows[0]["Comment"] = dtbMiscFee.Rows[r]["Comment"].ToString();
							}

							if (dtbMiscFee.Columns.Contains("TranDate"))
								ldpTranDate.DatePickerValue = Convert.ToDateTime(dtbMiscFee.Rows[r]["TranDate"]);
						}
					}
				}
				// fee is stored minus tax
				TotalFee -= TotalTax;
				// The double is printed and parsed back as a decimal in the current culture before
				// being formatted with "c", so 35 shows as the culture's currency form, such as
				// "$35.00" under US settings.
				ltgTotalFee.TextBoxText = decimal.Parse(TotalFee.ToString(), System.Globalization.NumberStyles.Currency, format).ToString("c", format);
				dtbMiscTran.Rows[0]["TotalFee"] = TotalFee;
				ltgTotalTax.TextBoxText = decimal.Parse(TotalTax.ToString(), System.Globalization.NumberStyles.Currency, format).ToString("c", format);
			}
			else
			{
				// With no rows both boxes show zero currency and the master row's TotalFee keeps
				// its previous value.
				ltgTotalFee.TextBoxText = decimal.Parse("0", System.Globalization.NumberStyles.Currency, format).ToString("c", format);
				ltgTotalTax.TextBoxText = decimal.Parse("0", System.Globalization.NumberStyles.Currency, format).ToString("c", format);
			}

			// Rebinds the grid to whichever instance dtbMiscFee now holds, which matters after
			// Search or ApplyGridStyle replaced it.
			grdMiscFee.DataSource = dtbMiscFee;

			// After a save or when editing an existing master the customer and location can no
			// longer change, so the group and all lookup and unposted buttons are disabled.
			if (this.FormMode == 2)
			{
				grpCustLocInfo.EnableControl(false);
				btnAccountNo.Enabled = false;
				btnLocationNo.Enabled = false;
				btnUnposted.Enabled = false;
			}
		}
		/// <summary>
		/// Defines seventeen columns for the "MiscFeeDetails" table; the ID and audit columns have
		/// width 0, so they stay in the data but are hidden. The six visible widths (150, 136, 72,
		/// 72, 78 and 68) add up to 576 pixels inside the 582-pixel grid.
		/// </summary>
		protected void ApplyGridStyle()
		{
			DataGridTableStyle ts = new DataGridTableStyle();
			ts.RowHeadersVisible = false;
			ts.ColumnHeadersVisible = true;
			ts.MappingName = "MiscFeeDetails";

			DataGridColumnStyle c1 = new DataGridIntegerColumn();
			c1.MappingName = "ServiceID";
			c1.HeaderText = "";
			c1.Width = 0;
			ts.GridColumnStyles.Add(c1);

			DataGridColumnStyle c2 = new DataGridStringColumn();
			c2.MappingName = "Service";
			c2.HeaderText = "";
			c2.Width = 150;
			ts.GridColumnStyles.Add(c2);

			DataGridColumnStyle c3 = new DataGridIntegerColumn();
			c3.MappingName = "MiscCodeID";
			c3.HeaderText = "";
			c3.Width = 0;
			ts.GridColumnStyles.Add(c3);

			DataGridColumnStyle c4 = new DataGridIntegerColumn();
			c4.MappingName = "TransIdentifier";
			c4.HeaderText = "";
			c4.Width = 0;
			ts.GridColumnStyles.Add(c4);

			DataGridColumnStyle c5 = new DataGridStringColumn();
			c5.MappingName = "MiscCode";
			c5.HeaderText = "";
			c5.Width = 136;
			ts.GridColumnStyles.Add(c5);

			DataGridColumnStyle c6 = new DataGridIntegerColumn();
			c6.MappingName = "Quantity";
			c6.HeaderText = "";
			c6.Width = 72;
			ts.GridColumnStyles.Add(c6);

			DataGridColumnStyle c7 = new DataGridCurrencyColumn();
			c7.MappingName = "UnitCost";
			c7.HeaderText = "";
			c7.Width = 72;
			ts.GridColumnStyles.Add(c7);

			DataGridColumnStyle c8 = new DataGridCurrencyColumn();
			c8.MappingName = "TotalAmount";
			c8.HeaderText = "";
			c8.Width = 78;
			ts.GridColumnStyles.Add(c8);

			DataGridColumnStyle c10 = new DataGridCurrencyColumn();
			c10.MappingName = "Tax";
			c10.HeaderText = "";
			c10.Width = 68;
			ts.GridColumnStyles.Add(c10);

			DataGridColumnStyle c11 = new DataGridIntegerColumn();
			c11.HeaderText = "";
			c11.MappingName = "UserAltered";
			c11.NullText = "";
			c11.Width = 0;
			ts.GridColumnStyles.Add(c11);

			DataGridColumnStyle c12 = new DataGridIntegerColumn();
			c12.HeaderText = "";
			c12.MappingName = "UserCreated";
			c12.NullText = "";
			c12.Width = 0;
			ts.GridColumnStyles.Add(c12);

			DataGridColumnStyle c13 = new DataGridDateTimeColumn();
			c13.HeaderText = "";
			c13.MappingName = "DateCreated";
			c13.NullText = "";
			c13.Width = 0;
			ts.GridColumnStyles.Add(c13);

			DataGridColumnStyle c14 = new DataGridIntegerColumn();
			c14.HeaderText = "";
			c14.MappingName = "ServiceLocationID";
			c14.NullText = "";
			c14.Width = 0;
			ts.GridColumnStyles.Add(c14);
			
			DataGridColumnStyle c15 = new DataGridIntegerColumn();
			c15.HeaderText = "";
			c15.MappingName = "TranTypeID";
			c15.NullText = "";
			c15.Width = 0;
			ts.GridColumnStyles.Add(c15);
			
			DataGridColumnStyle c16 = new DataGridIntegerColumn();
			c16.HeaderText = "";
			c16.MappingName = "TranID";
			c16.NullText = "";
			c16.Width = 0;
			ts.GridColumnStyles.Add(c16);

			DataGridColumnStyle c17 = new DataGridIntegerColumn();
			c17.HeaderText = "";
			c17.MappingName = "CustomerID";
			c17.NullText = "";
			c17.Width = 0;
			ts.GridColumnStyles.Add(c17);

			DataGridColumnStyle c18 = new DataGridIntegerColumn();
			c18.HeaderText = "";
			c18.MappingName = "LocationID";
			c18.NullText = "";
			c18.Width = 0;
			ts.GridColumnStyles.Add(c18);

			// Clears any earlier style first, because ResetForm calls this method again and two
			// styles must not map the same table.
			if (grdMiscFee.TableStyles.Count > 0)
				grdMiscFee.TableStyles.Clear();
			grdMiscFee.TableStyles.Add(ts);

			// Only a new transaction gets an empty table built from the style; in mode 2, Search
			// supplies the table instead.
			if (this.FormMode == 1)
			{
				dtbMiscFee = grdMiscFee.BuildDataSourceFromGridStyle(ts);

				dtbMiscFee.Columns["TranID"].DefaultValue = null;
				// New rows get TranID 1, 2, 3 and so on, and the column is the primary key, so
				// rows added before the first save can still be told apart for editing and
				// deleting.
				dtbMiscFee.Columns["TranID"].AutoIncrement = true;
				dtbMiscFee.Columns["TranID"].AutoIncrementSeed = 1;
				dtbMiscFee.PrimaryKey = new DataColumn[] {dtbMiscFee.Columns["TranID"]};

				dtbMiscFee.DefaultView.AllowDelete = true;

				grdMiscFee.DataSource= dtbMiscFee;
			}
		}

		/// <summary>
		/// Empties the rows but keeps the table instance and its schema, then blanks the totals and
		/// comment; errors are shown and not passed on.
		/// </summary>
		private void ClearMiscGrid()
		{
			try
			{
				if (dtbMiscFee.Rows.Count > 0)
					dtbMiscFee.Clear();
				if (this.ltgTotalFee.TextBoxText != string.Empty)
					this.ltgTotalFee.TextBoxText = string.Empty;
				if (this.ltgTotalTax.TextBoxText != string.Empty)
					this.ltgTotalTax.TextBoxText = string.Empty;
				if (this.ltgComment.TextBoxText != string.Empty)
					this.ltgComment.TextBoxText = string.Empty;
			}
			catch(Exception ex)
			{
				MessageBox.Show( this , ex.Message , this.Text , MessageBoxButtons.OK , MessageBoxIcon.Error );
			}
		}
		/// <summary>
		/// Builds a small XML filter with the current IDs; for example customer 5, location 9 and
		/// master 0 give
		/// "&lt;Search&gt;&lt;CustomerID&gt;5&lt;/CustomerID&gt;&lt;LocationID&gt;9&lt;/LocationID&gt;&lt;TranMasterID&gt;0&lt;/TranMasterID&gt;&lt;/Search&gt;".
		/// </summary>
		private string GetSearchXML()
		{
			XmlDocument doc = new XmlDocument();
			doc.LoadXml("<Search></Search>");

			XmlElement rootElement = doc.DocumentElement;

			XmlElement elem = (XmlElement)doc.CreateNode(XmlNodeType.Element, "CustomerID", null);
			elem.InnerText = this.CustomerID.ToString();
			rootElement.AppendChild(elem);

			elem = (XmlElement)doc.CreateNode(XmlNodeType.Element, "LocationID", null);
			elem.InnerText = this.LocationID.ToString();
			rootElement.AppendChild(elem);

			elem = (XmlElement)doc.CreateNode(XmlNodeType.Element, "TranMasterID", null);
			elem.InnerText = this.EditTranMasterID.ToString();
			rootElement.AppendChild(elem);

			return doc.OuterXml;
		}
		/// <summary>
		/// Checks run in order and stop at the first failure, so the grid is checked only when the
		/// date is in range and the statement due date only when both pass; only the first failing
		/// check sets an error.
		/// </summary>
		public override bool IsValidData()
		{
			blnValid = false;

			blnValid = ValidateTranDate();
			blnValid = blnValid && ValidateGridRows();
			blnValid = blnValid && ValidateMiscStatement();
			
			this.IsValid = blnValid;
			return blnValid;
		}

		/// <summary>
		/// Valid when the transaction date lies within the company posting range, with both ends
		/// included; for example a range of the 1st to the 31st accepts the 31st. The first column
		/// of the service result is the start and the second the end; an empty result returns false
		/// without setting any error.
		/// </summary>
		bool ValidateTranDate()
		{
			DataTable dtbDate = new DataTable();
			dtbDate = RemoteObjects.Invoke<NORDABEX.UMS.Interfaces.ICommonUtils, DataTable>(objCommonUtils => objCommonUtils.ListCompanyPostDaterange(NORDABEXInit.CompanyID));
			if (dtbDate.Rows.Count > 0)
			{
				DateTime fromDate = Convert.ToDateTime(dtbDate.Rows[0][0]);
				DateTime toDate = Convert.ToDateTime(dtbDate.Rows[0][1]);
				if (ldpTranDate.DatePickerValue >= fromDate && ldpTranDate.DatePickerValue <= toDate)
				{
					ClearError(ldpTranDate);
					return true;
				}
				else
				{
					string strMessage = Globalization.GetMessage(ClientExceptionName.MSG_TRANDATE_SHOULD_BE_BETWEEN);
					strMessage = strMessage + " " + fromDate.ToShortDateString() + " " + Globalization.GetMessage(ClientExceptionName.MSG_AND);
					strMessage = strMessage + " " + toDate.ToShortDateString();
					ClearError(ldpTranDate);
					this.SetError(ldpTranDate, strMessage);
					return false;
				}
			}
			else
				return false;
		}

		/// <summary>
		/// A new transaction needs at least one row that is not deleted; in mode 2 this passes even
		/// when every row was deleted.
		/// </summary>
		bool ValidateGridRows()
		{
			bool blnHasRows = false;
			for (int i = 0; i < dtbMiscFee.Rows.Count; i++)
			{
				if (dtbMiscFee.Rows[i].RowState != DataRowState.Deleted)
					blnHasRows = true;
			}

			if (blnHasRows == false && this.FormMode == 1)
			{
				this.SetError(grdMiscFee, Globalization.GetMessage(ClientExceptionName.MSG_ADD_ATLEAST_ONE_MISCFEE));
				this.SetMessage(grdMiscFee);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Passes when post-and-create is not allowed or not checked; otherwise the statement due
		/// date must not be earlier than the transaction date, and an equal date passes.
		/// </summary>
		private bool ValidateMiscStatement()
		{
			var isValid = false;

			if (!AllowMiscStatementPostAndCreate)
			{
				isValid = true;
			}
			else if (!chkCreateMiscStatement.Checked)
			{
				ClearError(ldpMiscStatementDueDate);
				isValid = true;
			}
			else if (ldpMiscStatementDueDate.DatePickerValue < ldpTranDate.DatePickerValue)
			{
				SetError(ldpMiscStatementDueDate, Globalization.GetMessage(ClientExceptionName.MSG_STATEMENTDUEDATE_NOT_LESS_THAN_TRANSACTION_DATE));
				SetMessage(ldpMiscStatementDueDate);
			}
			else
			{
				ClearError(ldpMiscStatementDueDate);
				isValid = true;
			}

			return isValid;
		}

		/// <summary>
		/// Writes audit data and the customer and location IDs into the master row, adding columns
		/// on first use, then sends the form XML to AddEditMiscFeeTransaction and reloads what the
		/// server stored. Errors are shown and false is returned, so Process skips posting.
		/// </summary>
		protected override bool Save()
		{
			try 
			{
				dsMiscTran.BeginInit();
				//Add Date
				if (!dtbMiscTran.Columns.Contains("DateAltered"))
					dtbMiscTran.Columns.Add("DateAltered", typeof(DateTime));
				dtbMiscTran.Rows[0]["DateAltered"] = System.DateTime.Today;
				//Add UserAltered
				if (!dtbMiscTran.Columns.Contains("UserAltered"))
					dtbMiscTran.Columns.Add("UserAltered", typeof(int));
				dtbMiscTran.Rows[0]["UserAltered"] = NORDABEXInit.UserIDNo;
				//Add SessionID
				if (!dtbMiscTran.Columns.Contains("SessionID"))
					dtbMiscTran.Columns.Add("SessionID", typeof(int));
				dtbMiscTran.Rows[0]["SessionID"] = NORDABEXInit.SessionID;

				//Customer ID tran master version
				if (!dtbMiscTran.Columns.Contains("CustomerID"))
					dtbMiscTran.Columns.Add("CustomerID", typeof(int));
				dtbMiscTran.Rows[0]["CustomerID"] = CustomerID;
				//Location ID tran master version
				if (!dtbMiscTran.Columns.Contains("LocationID"))
					dtbMiscTran.Columns.Add("LocationID", typeof(int));
				dtbMiscTran.Rows[0]["LocationID"] = LocationID;

				// Only for an existing master: marks the mode, sets the master ID and stamps the
				// IDs on each detail row that is not deleted.
				if (this.FormMode == 2)
				{
					dtbMiscTran.Rows[0]["Mode"] = this.FormMode;
					if (!dtbMiscTran.Columns.Contains("TranMasterID"))
						dtbMiscTran.Columns.Add("TranMasterID", typeof(int));
					dtbMiscTran.Rows[0]["TranMasterID"] = EditTranMasterID;

					//Update existing transaction details
					for (int i = 0; i < dtbMiscFee.Rows.Count; i++)
					{
						if (dtbMiscFee.Rows[i].RowState != DataRowState.Deleted)
						{
							dtbMiscFee.Rows[i]["CustomerID"] = CustomerID;
							dtbMiscFee.Rows[i]["LocationID"] = LocationID;
							
							// When a transaction is edited, each row's TotalAmount is rebuilt from
							// UnitCost times Quantity plus Tax before it is sent. For example, a
							// quantity of 2 at 12.50 with no tax is stored as 25.00.
							dtbMiscFee.Rows[i]["TotalAmount"] = Convert.ToDecimal(dtbMiscFee.Rows[i]["UnitCost"]) * Convert.ToDecimal(dtbMiscFee.Rows[i]["Quantity"])
								+ (dtbMiscFee.Rows[i]["Tax"].ToString() != string.Empty ? Convert.ToDecimal(dtbMiscFee.Rows[i]["Tax"]) : 0m);
						}
					}
				}
				// Closes the init bracket opened above before the data is committed and
				// serialised.
				dsMiscTran.EndInit();

				// Runs before GetXML, so the XML is built from the committed state of the dataset.
				Commit();

				//Save the Tran
				EditTranMasterID = RemoteObjects.Invoke<NORDABEX.UMS.Interfaces.ITransaction, long>(objTransactions => objTransactions.AddEditMiscFeeTransaction(this.GetXML()));

				// Inside the unposted-fee setup screen the button stays off; elsewhere it is
				// turned on after every successful save.
				if (FormParent is SetupMiscellaneousFee)
					btnUnposted.Enabled = false;
				else
					btnUnposted.Enabled = true;

				// Switching to mode 2 before reloading makes the next save send Mode 2 with the
				// server's master ID, and makes PopulateMiscFeeTransactions lock the customer and
				// location.
				this.FormMode = 2;
				Search();
				PopulateMiscFeeTransactions();
				NotifyStateChange();
				return true;
			}
			catch(NORDABEX.UMS.ExceptionManager.FacadeException facEx)
			{
				MessageBox.Show(this, facEx.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			catch(Exception ex)
			{
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
		}
		
		/// <summary>
		/// Saves first; a failed save skips both closing and posting. Without post-and-create a
		/// successful save closes the form; with it the post process starts. base.Process is called
		/// on every path.
		/// </summary>
		public override int Process()
		{
			if (Save())
			{
			    try
			    {
			        if (!IsMiscStatementPostAndCreate)
			        {
			            Close();
			        }
			        else
			        {
			            // Tells the base form that a server process follows, before
			            // PostAndCreateMiscStatementProcess starts it.
			            WillProcess = true;
			            PostAndCreateMiscStatementProcess();
			        }
			    }
			    catch (Exception ex)
			    {
                    ExceptionManager.Publisher.Publish(ex);
			        MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			    }
			}

			return base.Process();
		}

		/// <summary>
		/// Handles two results: a posting result (error report, optional totals report, then
		/// possibly a chained communication run) and a communication result. A null status only
		/// restores the base state.
		/// </summary>
		protected override void OnProcessCompleted(NORDABEX.UMS.Interfaces.ProcessStatus status)
		{
			if (status != null)
			{
				this.ocgOKCancel.NordabexOKBtn.Enabled = false;
				this.ocgOKCancel.NordabexCancelBtn.Enabled = false;
				btnSave.Enabled = false;
				btnClear.Enabled = false;

				// Whenever the posting result is handled, the OK, Cancel, Save and Clear buttons
				// were already disabled above.
				if (status.Result is PostTransactionResult)
				{
					var postTransactionResult = status.Result as PostTransactionResult;
					var sessionId = postTransactionResult.SessionID;

					if (postTransactionResult.HasError)
					{
						var ds = new DataSet();

						// Shows the failed records in a modal report, working on a copy of the
						// error table so the result object keeps its own.
						objReportBase = new NordabexReportBaseForm(true);
						var errRecords = postTransactionResult.ErrorRecords.Copy();
						ds.Tables.Add(errRecords);
						objReportBase.ShowModal = true;
						objReportBase.GenerateReport(ReportAction.ShowReport, ds, Utilities.GetReportDocument(79, NORDABEXInit.CompanyID), ds);
					}

					// The totals report is offered when nothing failed and records exist, or when
					// only some records failed; for example 2 errors out of 5 records offers it,
					// while 5 out of 5 does not.
					if ((!postTransactionResult.HasError && status.TotalRecordsCount > 0) ||
                         (postTransactionResult.ErrorRecords != null && postTransactionResult.ErrorRecords.Rows.Count != status.TotalRecordsCount))
                    {
                        string strMsg = Globalization.GetMessage(ClientExceptionName.MSG_PRINT_POSTING_TOTALS_NOW);
                        if (MessageBox.Show(this, strMsg, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                            ViewPostingTotalsReport((int)sessionId);
                    }

					// A session ID below 1 means nothing was posted, so the user is warned and the
					// form returns to its normal state without clearing.
					if (sessionId < 1)
					{
						var msg = Globalization.GetMessage(ClientExceptionName.RECORD_NOT_SAVED_MISC);
						MessageBox.Show(this, msg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
						base.OnProcessCompleted(status);
                        Downgrade();
                        return;
					}

					// When communication is on, a second process starts and this method returns
					// without calling the base, so completion arrives again carrying a
					// CommunicationBatchResult.
					if (IsMiscStatementPostAndCreate && enableAutomaticCustomerCommunication && statementReportListSelection != null)
					{
						var accounts = RemoteObjects.Invoke<ITransaction, List<CommunicationSeedStatement>>(t => t.GetCommunicationSeedsForSessionId((int)sessionId));
						WillProcess = true;
						StartProcessEx(() => BatchCommunicationHelper.SendStatementCommunication(
							statementReportListSelection,
							accounts,
							true,
							null,
							null,
							true));
						return;
					}

					// Ends the post: a clean result closes the form when it came from the control
					// panel, otherwise clears it for the next entry; a result with errors keeps
					// the entry on screen.
					base.OnProcessCompleted(status);
				    Downgrade();
				    if (!postTransactionResult.HasError)
				    {
				        if (blnIsOpenFromCtrlPnl)
				            Close();
				        else
				            ClearForm();
				    }
				    NotifyStateChange();

					return;
				}
				else if (status.Result is CommunicationBatchResult)
				{
					// Final step after the chained communication run: shows its outcome, then
					// closes or clears the form as after a clean post.
					base.OnProcessCompleted(status);
					Downgrade();
					var communicationBatchResult = (CommunicationBatchResult)status.Result;
					BatchCommunicationHelper.HandleCommunicationBatchResult(this, communicationBatchResult);
					if (this.blnIsOpenFromCtrlPnl)
						Close();
					else
						ClearForm();
				}
			}
			else
			{
				base.OnProcessCompleted(status);
				Downgrade();
			}
        }
		

        /// <summary>
        /// When the grid asks for a refresh, the saved rows are reloaded and the totals rebuilt.
        /// </summary>
        protected override void OnRefreshControl(object sender)
        {
            try
            {
                base.OnRefreshControl(sender);
                if (sender == grdMiscFee)
                {
                    Search();
                    PopulateMiscFeeTransactions();
                }
            }
            catch (NORDABEX.UMS.ExceptionManager.FacadeException facEx)
            {
                MessageBox.Show(this, facEx.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

		#region Event Handlers
		/// <summary>
		/// Every state change reruns IsValidData, which includes a server call for the posting date
		/// range, and sets the OK and Save buttons from the result.
		/// </summary>
		public override void NotifyStateChange()
		{
			base.NotifyStateChange();
			if (IsValidData())
			{
				this.ocgOKCancel.OKBtnEnabled = true;
				btnSave.Enabled = true;
			}
			else
			{
				this.ocgOKCancel.OKBtnEnabled = false;
				btnSave.Enabled = false;
			}

			// In post-and-create mode Save is turned off and OK becomes Post, so the only way
			// forward is Process, which saves and posts in one step.
			if (IsMiscStatementPostAndCreate)
			{
				btnSave.Enabled = false;
				ocgOKCancel.OKBtnText = ResourceHolder.GetString("btnPost");
			}
			else
			{
				ocgOKCancel.OKBtnText = ResourceHolder.GetString("btnOK");
			}
		}
		#endregion

		/// <summary>
		/// Only records that the text changed; the lookup waits for the Leave handler.
		/// </summary>
		private void ltgLocationNo_TextBoxTextChanged()
		{
			blnLocationNoChanged = true;
		}

		private void ltgAccountNo_TextBoxTextChanged()
		{
			blnAccountNoChanged = true;
		}

		/// <summary>
		/// Clears through ClearForm, which also resets the base form and returns this form to a new
		/// transaction.
		/// </summary>
		private void btnClear_Click(object sender, EventArgs e)
		{
			try
			{
				ClearForm();
			}
			catch(Exception ex)
			{
				MessageBox.Show( this , ex.Message , this.Text , MessageBoxButtons.OK , MessageBoxIcon.Error );
			}
		}

		/// <summary>
		/// Opens the unposted-fee setup screen for the current customer and location with this form
		/// as its parent; afterwards the button state is checked again, since fees may have changed
		/// there.
		/// </summary>
		private void btnUnposted_Click(object sender, System.EventArgs e)
		{
			try
			{
				using (SetupMiscellaneousFee dlgMisc = new SetupMiscellaneousFee())
				{
					dlgMisc.CustomerID = this.CustomerID;
					dlgMisc.LocationID = this.LocationID;
					dlgMisc.CustomerNo = ltgAccountNo.TextBoxText.Trim();
					dlgMisc.LocationNo = ltgLocationNo.TextBoxText.Trim();
					dlgMisc.FormID = this.FormID;
					dlgMisc.FormParent = this;
					dlgMisc.ShowDialog();
					CheckUnPostedMiscFees();
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Resets the fields and tables before the base reload runs.
		/// </summary>
		public override void ReloadForms()
		{
			ResetForm();
			base.ReloadForms();
		}

		/// <summary>
		/// Searches by account, narrowed by the location number when one is typed; a result without
		/// a location clears CustomerID and warns. A null result clears both IDs and all grid rows
		/// and disables edit and delete.
		/// </summary>
		private void LookUpCustomer()
		{
			try
			{
				var result = Utilities.SearchCustomerLocation(SearchType.Account,
					!string.IsNullOrEmpty(ltgAccountNo.TextBoxText) ? ltgAccountNo.TextBoxText.Trim() : string.Empty,
					!string.IsNullOrEmpty(ltgLocationNo.TextBoxText) ? SearchType.LocationNo : SearchType.None,
					!string.IsNullOrEmpty(ltgLocationNo.TextBoxText) ? ltgLocationNo.TextBoxText.Trim() : string.Empty,
					this);

				if (result != null)
				{
					if (string.IsNullOrEmpty(result.LocationNo))
					{
						CustomerID = 0;
						MessageBox.Show(this, Globalization.GetMessage(ClientExceptionName.CUSTOMER_HAS_NO_LOCATION), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					else
					{
						// Writes both numbers into the boxes and the master row and takes the IDs
						// from the search result, before the address lookups.
						ltgAccountNo.TextBoxText = result.AccountNo;
						if (!dtbMiscTran.Columns.Contains("AccountNo"))
							dtbMiscTran.Columns.Add("AccountNo", typeof(string));
						dtbMiscTran.Rows[0]["AccountNo"] = ltgAccountNo.TextBoxText.Trim();
						ltgLocationNo.TextBoxText = result.LocationNo;
						if (!dtbMiscTran.Columns.Contains("LocationNo"))
							dtbMiscTran.Columns.Add("LocationNo", typeof(string));
						dtbMiscTran.Rows[0]["LocationNo"] = ltgLocationNo.TextBoxText.Trim();
						CustomerID = result.CustomerID;
						LocationID = result.LocationID;

						PopulateCustomerInfo();

						// The location address is loaded only when the box is still empty, so an
						// address already shown is not fetched again.
						if (ltgLocAddress.TextBoxText.Trim().Length == 0)
							PopulateLocationInfo();
					}
				}
				else
				{
					grdMiscFee.EditBtnEnable = false;
					grdMiscFee.DeleteBtnEnable = false;
					CustomerID = 0;
					LocationID = 0;
					dtbMiscFee.Clear();
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show( this , ex.Message , this.Text , MessageBoxButtons.OK , MessageBoxIcon.Error );
			}
		}

		/// <summary>
		/// Mirror of LookUpCustomer: searches by location number, narrowed by the account when one
		/// is typed, and loads the customer address only when its box is empty.
		/// </summary>
		private void LookUpLocation()
		{
			try
			{
				var result = Utilities.SearchCustomerLocation(SearchType.LocationNo, 
					!string.IsNullOrEmpty(ltgLocationNo.TextBoxText) ? ltgLocationNo.TextBoxText.Trim() : string.Empty, 
					!string.IsNullOrEmpty(ltgAccountNo.TextBoxText) ? SearchType.Account : SearchType.None, 
					!string.IsNullOrEmpty(ltgAccountNo.TextBoxText) ? ltgAccountNo.TextBoxText.Trim() : string.Empty,
					this);
				
				if (result != null)
				{
					if (string.IsNullOrEmpty(result.AccountNo))
					{
						LocationID = 0;
						MessageBox.Show(this, Globalization.GetMessage(ClientExceptionName.LOCATION_HAS_NO_CUSTOMER), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					else
					{
						ltgAccountNo.TextBoxText = result.AccountNo;
						if (!dtbMiscTran.Columns.Contains("AccountNo"))
							dtbMiscTran.Columns.Add("AccountNo", typeof(string));
						dtbMiscTran.Rows[0]["AccountNo"] = ltgAccountNo.TextBoxText.Trim();
						ltgLocationNo.TextBoxText = result.LocationNo;
						if (!dtbMiscTran.Columns.Contains("LocationNo"))
							dtbMiscTran.Columns.Add("LocationNo", typeof(string));
						dtbMiscTran.Rows[0]["LocationNo"] = ltgLocationNo.TextBoxText.Trim();
						CustomerID = result.CustomerID;
						LocationID = result.LocationID;

						PopulateLocationInfo();

						if (ltgCustAddress.TextBoxText.Trim().Length == 0)
							PopulateCustomerInfo();
					}
				}
				else
				{
					grdMiscFee.EditBtnEnable = false;
					grdMiscFee.DeleteBtnEnable = false;
					CustomerID = 0;
					LocationID = 0;
					dtbMiscFee.Clear();
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show( this , ex.Message , this.Text , MessageBoxButtons.OK , MessageBoxIcon.Error );
			}
		}
		/// <summary>
		/// Resolves the typed customer number and checks it against its locations: none clears the
		/// customer; one fills or checks the location; several opens the lookup when no location is
		/// typed, or else checks that the typed one belongs to the customer. An unknown number
		/// clears the field and warns.
		/// </summary>
		private void GetCustomerDetails()
		{
			dtbCustInfo = RemoteObjects.Invoke<NORDABEX.UMS.Interfaces.ICustomer, DataTable>(objCustomer => objCustomer.ListCustomerInfo(ltgAccountNo.TextBoxText.Trim(), intCompanyId));
			if (dtbCustInfo.Rows.Count > 0)
			{
				ltgAccountNo.TextBoxText = dtbCustInfo.Rows[0]["AccountNo"].ToString();
				if (!dtbMiscTran.Columns.Contains("AccountNo"))
					dtbMiscTran.Columns.Add("AccountNo", typeof(string));
				dtbMiscTran.Rows[0]["AccountNo"] = ltgAccountNo.TextBoxText.Trim();

				// Copies a caller-supplied LocationNo into the box, so the location checks below
				// compare against it.
				if (LocationNo.Trim().Length > 0)
					ltgLocationNo.TextBoxText = LocationNo.Trim();
				CustomerID = Convert.ToInt32(dtbCustInfo.Rows[0]["CustomerID"]);

				dtTemp = RemoteObjects.Invoke<NORDABEX.UMS.Interfaces.ICommonUtils, DataTable>(objCommonUtils => objCommonUtils.ListLocationForCustomer(NORDABEXInit.CompanyID, ltgAccountNo.TextBoxText.Trim()));
				if(dtTemp.Rows.Count == 0)
				{
					CustomerID = 0;
					MessageBox.Show(this, Globalization.GetMessage(ClientExceptionName.CUSTOMER_HAS_NO_LOCATION), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					ltgAccountNo.Focus();
					ltgAccountNo.TextBoxText = String.Empty;
					ltgCustAddress.TextBoxText = String.Empty;
				}
				else if (dtTemp.Rows.Count == 1)
				{
					PopulateCustomerInfo();
					if (ltgLocationNo.TextBoxText.Trim() == String.Empty)
					{
						ltgLocationNo.TextBoxText = dtTemp.Rows[0]["LocationNo"].ToString();
						if (!dtbMiscTran.Columns.Contains("LocationNo"))
							dtbMiscTran.Columns.Add("LocationNo", typeof(string));
						dtbMiscTran.Rows[0]["LocationNo"] = ltgLocationNo.TextBoxText.Trim();
						LocationID = Convert.ToInt32(dtTemp.Rows[0]["LocationID"]);
						PopulateLocationInfo();
					}
					else
					{
						if (ltgLocationNo.TextBoxText.Trim() != dtTemp.Rows[0]["LocationNo"].ToString())
						{
							MessageBox.Show(this, Globalization.GetMessage(ClientExceptionName.CUSTOMER_LOCATION_NOT_FOUND), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
							CustomerID = 0;
							ltgAccountNo.Focus();
							ltgAccountNo.TextBoxText = String.Empty;
							ltgCustAddress.TextBoxText = String.Empty;
						}
					}
				}
				else if (dtTemp.Rows.Count > 1)
				{
					if (ltgLocationNo.TextBoxText.Trim() == String.Empty)
					{
						LookUpCustomer();
					}
					else
					{
						// Single quotes are doubled for the DataTable filter syntax; for example
						// A'1 becomes "LocationNo = 'A''1'", so such numbers still match.
						if (dtTemp.Select("LocationNo = '" + ltgLocationNo.TextBoxText.Trim().Replace("'", "''") + "'").Length == 0)
						{
							MessageBox.Show(this, Globalization.GetMessage(ClientExceptionName.CUSTOMER_LOCATION_NOT_FOUND), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
							CustomerID = 0;							
							ltgAccountNo.Focus();
							ltgAccountNo.TextBoxText = String.Empty;
							ltgCustAddress.TextBoxText = String.Empty;
						}
						else
						{
							PopulateCustomerInfo();
						}
					}
				}
			}
			else
			{
				CustomerID = 0;
				MessageBox.Show(this, Globalization.GetMessage(ClientExceptionName.NO_CUSTOMER_ON_FILE), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				ltgCustAddress.TextBoxText = String.Empty;
				ltgAccountNo.TextBoxText = String.Empty;
				ltgAccountNo.Focus();
			}
		}
		/// <summary>
		/// Location counterpart of GetCustomerDetails, checking the location against its customers;
		/// it acts only on an exact single location match, and when the service returns null
		/// nothing changes.
		/// </summary>
		private void GetLocationDetails()
		{
			dtbLocInfo = RemoteObjects.Invoke<NORDABEX.UMS.Interfaces.ICustomer, DataTable>(objCustomer => objCustomer.ListLocationInfo(ltgLocationNo.TextBoxText.Trim(), intCompanyId));

			// Trimming first lets the plain comparisons below match account numbers typed with
			// trailing spaces.
			ltgAccountNo.TextBoxText = ltgAccountNo.TextBoxText.Trim();

			if (dtbLocInfo != null)
			{
				if (dtbLocInfo.Rows.Count == 1)
				{
					ltgLocationNo.TextBoxText = dtbLocInfo.Rows[0]["LocationNo"].ToString();
					if (!dtbMiscTran.Columns.Contains("LocationNo"))
						dtbMiscTran.Columns.Add("LocationNo", typeof(string));
					dtbMiscTran.Rows[0]["LocationNo"] = ltgLocationNo.TextBoxText.Trim();
					LocationID = Convert.ToInt32(dtbLocInfo.Rows[0]["LocationID"]);

					dtTemp = RemoteObjects.Invoke<NORDABEX.UMS.Interfaces.ICommonUtils, DataTable>(objCommonUtils => objCommonUtils.ListCustomerForLocation(NORDABEXInit.CompanyID, ltgLocationNo.TextBoxText.Trim()));
					if(dtTemp.Rows.Count == 0)
					{
						MessageBox.Show(this, Globalization.GetMessage(ClientExceptionName.LOCATION_HAS_NO_CUSTOMER), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						LocationID = 0;
						ltgLocationNo.Focus();
						ltgLocAddress.TextBoxText = String.Empty;
						ltgLocationNo.TextBoxText = String.Empty;
					}
					else if (dtTemp.Rows.Count == 1)
					{
						PopulateLocationInfo();
						if (ltgAccountNo.TextBoxText == String.Empty)
						{
							ltgAccountNo.TextBoxText = dtTemp.Rows[0]["AccountNo"].ToString();
							if (!dtbMiscTran.Columns.Contains("AccountNo"))
								dtbMiscTran.Columns.Add("AccountNo", typeof(string));
							dtbMiscTran.Rows[0]["AccountNo"] = ltgAccountNo.TextBoxText.Trim();
							PopulateCustomerInfo();
						}
						else
						{
							// A typed account that is not the location's only customer clears the
							// location with a "not found" message.
							if (ltgAccountNo.TextBoxText != dtTemp.Rows[0]["AccountNo"].ToString())
							{
								MessageBox.Show(this, Globalization.GetMessage(ClientExceptionName.CUSTOMER_LOCATION_NOT_FOUND), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
								LocationID = 0;
								ltgLocationNo.Focus();
								ltgLocAddress.TextBoxText = String.Empty;
								ltgLocationNo.TextBoxText = String.Empty;
							}
						}
					}
					else if (dtTemp.Rows.Count > 1)
					{
						if (ltgAccountNo.TextBoxText == String.Empty)
						{
							LookUpLocation();
						}
						else
						{
							if (dtTemp.Select("AccountNo = '" + ltgAccountNo.TextBoxText.Trim().Replace("'", "''") + "'").Length == 0)
							{
								MessageBox.Show(this, Globalization.GetMessage(ClientExceptionName.CUSTOMER_LOCATION_NOT_FOUND), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
								LocationID = 0;
								ltgLocationNo.Focus();
								ltgLocAddress.TextBoxText = String.Empty;
								ltgLocationNo.TextBoxText = String.Empty;
							}
							else
							{
								PopulateLocationInfo();
							}
						}
					}
				}
				else
				{
					LocationID = 0;
					MessageBox.Show(this, Globalization.GetMessage(ClientExceptionName.NO_LOCATION_ON_FILE), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					ltgLocAddress.TextBoxText = String.Empty;
					ltgLocationNo.Focus();
					ltgLocationNo.TextBoxText = String.Empty;
				}
			}
		}
		/// <summary>
		/// Turns the unposted button on when any saved fee row exists for the current customer,
		/// location and master; both IDs must be non-zero. The check is skipped inside the setup
		/// screen and for an existing master opened from the control panel, but ResetFormStatus
		/// runs in every case.
		/// </summary>
		private void CheckUnPostedMiscFees()
		{
			try
			{
				if (!(FormParent is SetupMiscellaneousFee))
				{
					if (!blnIsOpenFromCtrlPnl || this.FormMode != 2)
					{
						if (CustomerID != 0 && LocationID != 0)
						{
							GetSearchXML();
							// Uses the same service call as Search, but only counts the rows and
							// keeps none of them.
							if (RemoteObjects.Invoke<NORDABEX.UMS.Interfaces.ITransaction, DataTable>(objTransactions => objTransactions.ListMiscFeeTransactions(CustomerID, LocationID, (int)EditTranMasterID)).Rows.Count > 0)
							{
								btnUnposted.Enabled = true;
							}
							else
							{
								btnUnposted.Enabled = false;
							}
							
							// After a customer or location change, focus moves to the grid so the
							// user can add rows next.
							if (blnAccountNoChanged || blnLocationNoChanged)
							{
								grdMiscFee.Focus();
							}
						}
						else
						{
							btnUnposted.Enabled = false;
						}
					}
				}
				ResetFormStatus();
			}
			catch(Exception ex)
			{
				MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Resets the base form first, then this form's own fields and tables.
		/// </summary>
		protected override bool ClearForm()
		{
			base.ClearForm();
			ResetForm();
			return true;
		}

		/// <summary>
		/// Returns the form to a new, empty transaction. FormMode is set to 1 before ApplyGridStyle
		/// so a fresh auto-numbered detail table is built, and the old detail table is removed from
		/// dsMiscTran before the new one is added under the same name.
		/// </summary>
		private void ResetForm()
		{
			ltgAccountNo.TextBoxText = "";
			ltgLocationNo.TextBoxText = "";
			ltgCustAddress.TextBoxText = "";
			ltgLocAddress.TextBoxText = "";
			if (dtbMiscTran.Columns.Contains("LocationNo"))
				dtbMiscTran.Rows[0]["LocationNo"] = string.Empty;
			if (dtbMiscTran.Columns.Contains("AccountNo"))
				dtbMiscTran.Rows[0]["AccountNo"] = string.Empty;
			ldpTranDate.DatePickerValue = DateTime.Today;
			btnUnposted.Enabled = false;
			this.CustomerID = 0;
			this.LocationID = 0;

			// The due date is reset to today together with the transaction date, so an unchecked
			// box starts from a date that passes ValidateMiscStatement.
			if (grpPostAndCreate.Visible)
			{
				chkCreateMiscStatement.Checked = false;
				ldpMiscStatementDueDate.DatePickerValue = ldpTranDate.DatePickerValue;
			}

			ClearMiscGrid();
			grpCustLocInfo.EnableControl(true);
			FormMode = 1;
			if (dsMiscTran.Tables.Contains("MiscFeeDetails"))
				dsMiscTran.Tables.Remove("MiscFeeDetails");
			if (dtbMiscTran.Columns.Contains("Comment"))
				dtbMiscTran.Rows[0]["Comment"] = string.Empty;
			if (dtbMiscTran.Columns.Contains("TotalFee"))
				dtbMiscTran.Rows[0]["TotalFee"] = 0;
			btnAccountNo.Enabled = true;
			btnLocationNo.Enabled = true;
			ApplyGridStyle();
			dsMiscTran.Tables.Add(dtbMiscFee);
			dtbMiscTran.Rows[0]["Mode"] = 1;
			ltgAccountNo.Focus();
		}

		/// <summary>
		/// Requires both activity permissions and the company option; InitializeComponent reads it
		/// once for layout, so the group's visibility and the 24-pixel shift are fixed when the
		/// form is built, though later reads are evaluated again.
		/// </summary>
		private bool AllowMiscStatementPostAndCreate
		{
			get
			{
				return AccessHelper.CanDelete(UMSActivity.BulkMiscPost) &&
				       AccessHelper.CanDelete(UMSActivity.BulkStmtPrint) &&
				       CompanyOptions.Instance.AllowMiscStmtPostCreate;
			}
		}

		/// <summary>
		/// True only when post-and-create is allowed and the user ticked the box; Process,
		/// NotifyStateChange and OnProcessCompleted all branch on it.
		/// </summary>
		private bool IsMiscStatementPostAndCreate
		{
			get { return AllowMiscStatementPostAndCreate && chkCreateMiscStatement.Checked; }
		}
		/// <summary>
		/// Describes a single-master post for the saved transaction: every date field is the
		/// transaction date except DueDate, which comes from the statement due date picker. It must
		/// run after Save so EditTranMasterID holds the server's ID.
		/// </summary>
		private BillProcessLimitOption GetBillingLimits()
		{
			var option = new BillProcessLimitOption
			{
				Company = new Shared.Models.Company {CompanyID = CompanyOptions.Instance.CompanyID},
				CustomerLocation = new Account
				{
					Customer = new Shared.Models.Customer {AccountNo = ltgAccountNo.TextBoxText, CustomerID = CustomerID},
					Location = new Shared.Models.Location {LocationNo = ltgLocationNo.TextBoxText, LocationID = LocationID}
				},
				Action = BillingProcessAction.GenerateAndPostStatements,
				CurrentUser = AccessManager.User,
				BillStatuses = new ModelCollection<BillStatus>
				{
					new BillStatus {BillStatusID = 1},
					new BillStatus {BillStatusID = 2},
					new BillStatus {BillStatusID = 3}
				},
				IsEmailBillsOnly = false,
				TranDate = ldpTranDate.DatePickerValue.Date,
				DueDate = ldpMiscStatementDueDate.DatePickerValue.Date,
				OptionalDate = ldpTranDate.DatePickerValue.Date,
				ReadEndDate = ldpTranDate.DatePickerValue.Date,
				AdvanceDate = ldpTranDate.DatePickerValue.Date,
				Comment = string.Empty,
				ToDate = ldpTranDate.DatePickerValue.Date,
				FromDate = ldpTranDate.DatePickerValue.Date,
				TransactionOption = TransactionOptions.Single,
				StatementDate = ldpTranDate.DatePickerValue.Date,
				StatementType = StatementTypeEnum.AdHoc,
				MarkAsPrinted = true,
				TranTypes = new[] { 6, 3 }.Select(p => new TranType { TranTypeID = p }).ToModelCollection(),
				TranMasters = new ModelCollection<TranMaster>
				{
					new TranMaster {TranMasterID = EditTranMasterID}
				}
			};
			return option;
		}
		/// <summary>
		/// Disables the form's buttons, asks the server whether automatic statement communication
		/// is on and confirms with the matching message. On Yes it picks the report list only when
		/// communication is on, then starts the post process; on No, NotifyStateChange restores the
		/// OK and Save states.
		/// </summary>
		private void PostAndCreateMiscStatementProcess()
		{
			ocgOKCancel.NordabexOKBtn.Enabled = false;
			ocgOKCancel.NordabexCancelBtn.Enabled = false;
			btnSave.Enabled = false;
			btnClear.Enabled = false;
			
			enableAutomaticCustomerCommunication = RemoteObjects.Invoke<IAMSService, bool>(ams => ams.GetAutomaticCommActivity(NORDABEXInit.CompanyID, (int)NORDABEX.UMS.Shared.Models.Notifications.CommunicationActivity.Statements));

			var msg = enableAutomaticCustomerCommunication
				? ResourceHolder.GetMessage("MSG_CONFIRM_POST_CREATE_COMM")
				: Globalization.GetMessage(ClientExceptionName.CREATE_PRINT_STATEMENT);
			
			if (MessageBox.Show(this, msg, Text, MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
			{
				if (enableAutomaticCustomerCommunication)
				{
					statementReportListSelection = ReportingUtils.GetReportList(ReportTypeEnum.MiscStatement, ReportView.Individual);
				}
				
				// The form must be upgraded to a process form before StartProcessEx runs the post
				// on the server.
				UpgradeToProcessEx<IProcess>();
				StartProcessEx(() => RemoteObjects.Invoke<IProcess, Guid>(p => p.PostAndCreateStatements(GetBillingLimits())));
			}
			else
			{
				NotifyStateChange();
			}
		}

		/// <summary>
		/// Ticking the box enables the due date, makes it mandatory and compares it with the
		/// transaction date; unticking undoes all three. The check then runs so any error shows at
		/// once.
		/// </summary>
		private void chkCreateMiscStatement_CheckChanged(object sender, EventArgs e)
		{
			ldpMiscStatementDueDate.EnableControl(chkCreateMiscStatement.Checked);
			ldpMiscStatementDueDate.IsMandatory = chkCreateMiscStatement.Checked;

			if (chkCreateMiscStatement.Checked)
				ldpMiscStatementDueDate.CompareWith = ldpTranDate;
			else
				ldpMiscStatementDueDate.CompareWith = null;

			ValidateMiscStatement();
		}

		/// <summary>
		/// Revalidates on every date change, so the error clears as soon as the due date is no
		/// longer earlier than the transaction date.
		/// </summary>
		private void ldpMiscStatementDueDate_DatePickerValueChanged(object sender, EventArgs e)
		{
			ValidateMiscStatement();
		}
		
		/// <summary>
		/// Saves without posting; the button is enabled only when NotifyStateChange found the data
		/// valid and post-and-create is off.
		/// </summary>
		private void btnSave_Click(object sender, EventArgs e)
		{
			Save();
		}

		/// <summary>
		/// Shows the posted totals for one session: the session ID goes into a one-row parameter
		/// table whose XML filters the report data, and SetParams fills the report parameters when
		/// the viewer asks. Nothing is shown when no report document is found.
		/// </summary>
		private void ViewPostingTotalsReport(int sessionID)
		{
			int intReportTypeID = 33;

			DataSet ds = new DataSet();

			DataTable dtbParameterData = new DataTable("tblTranMaster");
			dtbParameterData.Columns.Add("SessionID");
			DataRow newRow = dtbParameterData.NewRow();
			newRow["SessionID"] = sessionID;
			dtbParameterData.Rows.Add(newRow);
			ds.Tables.Add(dtbParameterData);
			DataTable dtbReportList = RemoteObjects.Invoke<NORDABEX.UMS.Interfaces.IReport, DataTable>(objReport => objReport.GetReportListDetail(intReportTypeID));

			if (dtbReportList.Rows.Count != 0)
			{
				int intReportQueryID = (int)dtbReportList.Rows[0]["ReportQueryID"];
			}
			objReportBase = new NordabexReportBaseForm(true);
			// Hooks SetParams to this viewer instance, so the parameters are set on the report
			// that is about to be shown.
			NordabexReportBaseForm.SetObjectParams myDelegate = new NordabexReportBaseForm.SetObjectParams(SetParams);
			objReportBase.SetParameters += myDelegate;
			objReportBase.Text = "Posted Misc Fees";
			ReportDocument rptSource = new ReportDocument();
			rptSource = Utilities.GetReportDocument(intReportTypeID, NORDABEXInit.CompanyID, (int)FormModes.OTHERS);
			if (rptSource != null)
			{
				objReportBase.GenerateReport(ReportAction.ShowReport, RemoteObjects.Invoke<NORDABEX.UMS.Interfaces.IReport, DataSet>(objReport => objReport.GetReportData(intReportTypeID, NORDABEXInit.CompanyID, ds.GetXml(), Utilities.ReportQueryID)), rptSource, ds);
			}
		}
		/// <summary>
		/// Sets four report parameters when the report defines them: empty sort criteria, posted
		/// set to true, and from and to both set to the transaction date, giving a single-day
		/// range.
		/// </summary>
		private void SetParams()
		{
			CrystalDecisions.Shared.ParameterDiscreteValue param = null;
			CrystalDecisions.Shared.ParameterField paramfield = null;

			paramfield = objReportBase.Report.ParameterFields.Find("prmSortCriteria", null);
			if (paramfield != null)
			{
				paramfield.CurrentValues.Clear();
				param = null;
				param = new ParameterDiscreteValue();
				param.Value = "";
				paramfield.CurrentValues.Add(param);
			}

			paramfield = null;
			paramfield = objReportBase.Report.ParameterFields.Find("prmPosted", null);
			if (paramfield != null)
			{
				paramfield.CurrentValues.Clear();
				param = null;
				param = new ParameterDiscreteValue();
				param.Value = true;
				paramfield.CurrentValues.Add(param);
			}

			paramfield = null;
			paramfield = objReportBase.Report.ParameterFields.Find("prmFromDate", null);
			if (paramfield != null)
			{
				paramfield.CurrentValues.Clear();
				param = null;
				param = new ParameterDiscreteValue();
				param.Value = ldpTranDate.DatePickerValue;
				paramfield.CurrentValues.Add(param);
			}

			paramfield = null;
			paramfield = objReportBase.Report.ParameterFields.Find("prmToDate", null);
			if (paramfield != null)
			{
				paramfield.CurrentValues.Clear();
				param = null;
				param = new ParameterDiscreteValue();
				param.Value = ldpTranDate.DatePickerValue;
				paramfield.CurrentValues.Add(param);
			}
		}

		/// <summary>
		/// Hosted help-link control created in the constructor and placed inside the
		/// post-and-create group.
		/// </summary>
		private System.Windows.Forms.Integration.ElementHost _externalLinkHelper;
	}
}
