/*
 * Edits one work order task held as the first row of a "WorkOrderTasks" table supplied as the
 * form's DataSource. The user picks a service and a work order code, and ticks meters in a grid.
 * PreLoadData fills both combos from one remote WorkOrderTaskPrepopulate call. In edit mode it
 * also loads the meter list and re-ticks meters already recorded for this task. Changing the
 * service or the code, or leaving the amount box, builds an XML request and fetches cost, tax,
 * description and meters again. The cost, tax and description are written back into that row. Save
 * blocks a service/code pair already used by another task of the parent form, checks the meter
 * rules and rebuilds this task's rows in the shared dtbServiceOrderSelectedMeters table before
 * merging the row into the parent.
 */
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Button;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.FWK.UI.Label;
using NORDABEX.UMS.FWK.UI.TextBox;
using NORDABEX.UMS.Interfaces;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

namespace NORDABEX.UMS.Client.Forms.WorkOrder
{
	/// <summary>
	/// The base form's FormMode, DataSource, FormParent and its PreLoadData/Save overrides drive
	/// the life cycle. Mode 1 is handled as a new task and mode 2 as an existing one.
	/// </summary>
	public class EditWorkOrderTask : NordabexBaseEditForm
	{
		private int intWorkOrderID;

		/// <summary>
		/// Captured once when the form is built and written to UserAltered on save.
		/// </summary>
		private int intUserID = NORDABEXInit.UserIDNo;

		private int intCompanyID;

		private int intLocationID;

		private int intCustomerID;

		private int intSetUpFormMode;

		/// <summary>
		/// Replaced in PreLoadData by the row's own WorkOrderDetailID. That value keys every
		/// meter-selection row this form reads or writes.
		/// </summary>
		private int intWorkOrderDetailID = 1;

		/// <summary>
		/// Position of this task in the parent's task list, which Save skips in its duplicate
		/// check. The default -1 matches no position, so every existing row is compared.
		/// </summary>
		private int intRowID = -1;

		/// <summary>
		/// Holds the cost from the most recent FetchWorkOrderCodeTax result.
		/// </summary>
		private decimal decWorkOrderCost;

		/// <summary>
		/// Read from the bound row in edit mode and sent by GetWorkOrderMeterXML.
		/// </summary>
		private int intWorkOrderCodeID;

		private string strWorkOrder = string.Empty;

		private DataTable dtbWorkOrderTask = new DataTable();

		/// <summary>
		/// Meter list for the current code and service. The grid is bound to its DefaultView, and
		/// its "Select" column holds the user's ticks. It stays null until the first meter fetch.
		/// </summary>
		private DataTable dtbWorkOrderCodeMeters;

		/// <summary>
		/// Holds the latest tax lookup; only its first row is ever read.
		/// </summary>
		private DataTable dtbWorkOrderCodeTax = new DataTable();

		private StringTextBox ltgopenComment;

		private NordabexLblCurTxtGrp ltgWorkOrderCost;

		private NordabexLblComboGrp lcgServiceID;

		/// <summary>
		/// String form of the chosen code. Each handler sets it before calling GetWorkOrderCodeXML,
		/// which reads it for the WorkOrderCodeID element.
		/// </summary>
		private string strWorkOrderCodeID = string.Empty;

		private NordabexLblStrTxtGrp ltgWorkOrder;

		private NordabexLblComboGrp lcgWorkOrderCodeID;

		private NordabexButtonBase btnWorkOrderCodeLookUp;

		private NordabexLblCurTxtGrp ltgTaxAmount;

		/// <summary>
		/// Result of WorkOrderTaskPrepopulate; its "Service" and "WorkOrderCode" tables feed the
		/// two combos.
		/// </summary>
		private DataSet dsWorkOrderTask = new DataSet();

		private NordabexGroupBox grpTaskDetails;

		private IContainer components;

		private NordabexDataGridBaseEx grdMeters;

		private NordabexLabel lblTaskComment;

		private NordabexLabel lblMeterSerialNo;

		/// <summary>
		/// Shared list of selected meters for all tasks, keyed by WorkOrderDetailID and MeterID. It
		/// is not assigned in this class, so it is expected to be set from outside before loading
		/// or saving.
		/// </summary>
		public DataTable dtbServiceOrderSelectedMeters;

		public int WorkOrderID
		{
			get
			{
				return intWorkOrderID;
			}
			set
			{
				intWorkOrderID = value;
			}
		}

		public int WorkOrderDetailID
		{
			get
			{
				return intWorkOrderDetailID;
			}
			set
			{
				intWorkOrderDetailID = value;
			}
		}

		public int RowID
		{
			get
			{
				return intRowID;
			}
			set
			{
				intRowID = value;
			}
		}

		public int SetUpFormMode
		{
			get
			{
				return intSetUpFormMode;
			}
			set
			{
				intSetUpFormMode = value;
			}
		}

		public int LocationID
		{
			get
			{
				return intLocationID;
			}
			set
			{
				intLocationID = value;
			}
		}

		public int WorkOrderCodeID
		{
			get
			{
				return intWorkOrderCodeID;
			}
			set
			{
				intWorkOrderCodeID = value;
			}
		}

		public int CustomerID
		{
			get
			{
				return intCustomerID;
			}
			set
			{
				intCustomerID = value;
			}
		}

		public EditWorkOrderTask()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Lays out the controls and wires four handlers: the code combo commit, the service combo
		/// commit, leaving the amount box, and the code lookup button.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			this.grpTaskDetails = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
			this.grdMeters = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridBaseEx(this.components);
			this.lblMeterSerialNo = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
			this.ltgopenComment = new NORDABEX.UMS.FWK.UI.TextBox.StringTextBox(this.components);
			this.lblTaskComment = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
			this.ltgWorkOrder = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
			this.ltgTaxAmount = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCurTxtGrp();
			this.lcgWorkOrderCodeID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
			this.ltgWorkOrderCost = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCurTxtGrp();
			this.lcgServiceID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
			this.btnWorkOrderCodeLookUp = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
			((System.ComponentModel.ISupportInitialize)this.eprValidate).BeginInit();
			this.grpTaskDetails.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.grdMeters).BeginInit();
			base.SuspendLayout();
			this.ocgOKCancel.CancelBtnText = "&Cancel";
			this.ocgOKCancel.Location = new System.Drawing.Point(385, 442);
			this.ocgOKCancel.OKBtnEnabled = true;
			this.ocgOKCancel.TabIndex = 80;
			this.ocgOKCancel.Tag = "ocgOKCancel";
			this.grpTaskDetails.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.grpTaskDetails.Controls.Add(this.grdMeters);
			this.grpTaskDetails.Controls.Add(this.lblMeterSerialNo);
			this.grpTaskDetails.Controls.Add(this.ltgopenComment);
			this.grpTaskDetails.Controls.Add(this.lblTaskComment);
			this.grpTaskDetails.Controls.Add(this.ltgWorkOrder);
			this.grpTaskDetails.Controls.Add(this.ltgTaxAmount);
			this.grpTaskDetails.Controls.Add(this.lcgWorkOrderCodeID);
			this.grpTaskDetails.Controls.Add(this.ltgWorkOrderCost);
			this.grpTaskDetails.Controls.Add(this.lcgServiceID);
			this.grpTaskDetails.Controls.Add(this.btnWorkOrderCodeLookUp);
			this.grpTaskDetails.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpTaskDetails.Location = new System.Drawing.Point(10, 10);
			this.grpTaskDetails.Name = "grpTaskDetails";
			this.grpTaskDetails.Size = new System.Drawing.Size(530, 426);
			this.grpTaskDetails.TabIndex = 1;
			this.grpTaskDetails.TabStop = false;
			this.grpTaskDetails.Tag = "grpTaskDetails";
			this.grpTaskDetails.Text = "Task details";
			this.grpTaskDetails.ViewEnabled = false;
			this.grdMeters.CaptionVisible = false;
			this.grdMeters.DataMember = "";
			this.grdMeters.EnableMultipleSelection = false;
			this.grdMeters.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.grdMeters.HeaderKey = null;
			this.grdMeters.IsColumnResized = false;
			this.grdMeters.Location = new System.Drawing.Point(10, 135);
			this.grdMeters.Name = "grdMeters";
			this.grdMeters.Position = -1;
			this.grdMeters.PrimaryKey = null;
			this.grdMeters.ReadOnly = true;
			this.grdMeters.RowHeadersVisible = false;
			this.grdMeters.Size = new System.Drawing.Size(510, 123);
			this.grdMeters.TabIndex = 371;
			this.grdMeters.TabStop = false;
			this.grdMeters.WillNotifyStateChange = false;
			this.lblMeterSerialNo.AutoSize = true;
			this.lblMeterSerialNo.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblMeterSerialNo.IsValueFromResource = true;
			this.lblMeterSerialNo.Location = new System.Drawing.Point(11, 116);
			this.lblMeterSerialNo.Name = "lblMeterSerialNo";
			this.lblMeterSerialNo.Size = new System.Drawing.Size(83, 13);
			this.lblMeterSerialNo.TabIndex = 107;
			this.lblMeterSerialNo.Tag = "lblMeterSerialNo";
			this.lblMeterSerialNo.Text = "Meter Serial No:";
			this.ltgopenComment.AcceptsReturn = true;
			this.ltgopenComment.IsMandatory = false;
			this.ltgopenComment.IsValid = true;
			this.ltgopenComment.IsValidated = false;
			this.ltgopenComment.Location = new System.Drawing.Point(10, 325);
			this.ltgopenComment.MaxLength = 200;
			this.ltgopenComment.MessageKey = null;
			this.ltgopenComment.Multiline = true;
			this.ltgopenComment.ProcessEnterAsTab = false;
			this.ltgopenComment.Name = "ltgopenComment";
			this.ltgopenComment.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.ltgopenComment.Size = new System.Drawing.Size(510, 91);
			this.ltgopenComment.TabIndex = 70;
			this.ltgopenComment.Tag = "ltgopenComment";
			this.ltgopenComment.ViewEnabled = false;
			this.lblTaskComment.AutoSize = true;
			this.lblTaskComment.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblTaskComment.IsValueFromResource = true;
			this.lblTaskComment.Location = new System.Drawing.Point(10, 309);
			this.lblTaskComment.Name = "lblTaskComment";
			this.lblTaskComment.Size = new System.Drawing.Size(80, 13);
			this.lblTaskComment.TabIndex = 60;
			this.lblTaskComment.Text = "Task comment:";
			this.ltgWorkOrder.Expression = "";
			this.ltgWorkOrder.IsMandatory = false;
			this.ltgWorkOrder.IsRequired = false;
			this.ltgWorkOrder.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp.LabelAlignment.Right;
			this.ltgWorkOrder.LabelTabIndex = 0;
			this.ltgWorkOrder.LabelText = "Work order code description:";
			this.ltgWorkOrder.LabelWidth = 144;
			this.ltgWorkOrder.Length = 0;
			this.ltgWorkOrder.Location = new System.Drawing.Point(10, 264);
			this.ltgWorkOrder.Name = "ltgWorkOrder";
			this.ltgWorkOrder.Size = new System.Drawing.Size(510, 36);
			this.ltgWorkOrder.TabIndex = 50;
			this.ltgWorkOrder.TabStop = false;
			this.ltgWorkOrder.Tag = "ltgWorkOrder";
			this.ltgWorkOrder.TextBoxBackColor = System.Drawing.SystemColors.Control;
			this.ltgWorkOrder.TextBoxCausesValidation = true;
			this.ltgWorkOrder.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.ltgWorkOrder.TextBoxEnabled = false;
			this.ltgWorkOrder.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
			this.ltgWorkOrder.TextBoxHeight = 20;
			this.ltgWorkOrder.TextBoxMaxLength = 32767;
			this.ltgWorkOrder.TextBoxMultiline = false;
			this.ltgWorkOrder.TextBoxPasswordChar = '\0';
			this.ltgWorkOrder.TextBoxReadOnly = true;
			this.ltgWorkOrder.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
			this.ltgWorkOrder.TextBoxTabIndex = 1;
			this.ltgWorkOrder.TextBoxTabStop = false;
			this.ltgWorkOrder.TextBoxText = "";
			this.ltgWorkOrder.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.ltgWorkOrder.TextBoxWidth = 510;
			this.ltgWorkOrder.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.LocalizeableText;
			this.ltgWorkOrder.ViewEnabled = false;
			this.ltgTaxAmount.AllowNegative = true;
			this.ltgTaxAmount.compareValidation = false;
			this.ltgTaxAmount.ControlToCompare = null;
			this.ltgTaxAmount.IsMandatory = false;
			this.ltgTaxAmount.IsRequired = false;
			this.ltgTaxAmount.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCurTxtGrp.LabelAlignment.Right;
			this.ltgTaxAmount.LabelTabIndex = 0;
			this.ltgTaxAmount.LabelText = "Tax:";
			this.ltgTaxAmount.LabelWidth = 28;
			this.ltgTaxAmount.Location = new System.Drawing.Point(328, 67);
			this.ltgTaxAmount.MaximumValue = new decimal(new int[4]
			{
				-1,
				-1,
				-1,
				0
			});
			this.ltgTaxAmount.MinimumValue = new decimal(new int[4]
			{
				-1,
				-1,
				-1,
				int.MinValue
			});
			this.ltgTaxAmount.Name = "ltgTaxAmount";
			this.ltgTaxAmount.Precision = 0;
			this.ltgTaxAmount.Scale = 0;
			this.ltgTaxAmount.Size = new System.Drawing.Size(110, 36);
			this.ltgTaxAmount.TabIndex = 40;
			this.ltgTaxAmount.TabStop = false;
			this.ltgTaxAmount.Tag = "ltgTaxAmount";
			this.ltgTaxAmount.TextBoxBackColor = System.Drawing.SystemColors.Control;
			this.ltgTaxAmount.TextBoxCausesValidation = true;
			this.ltgTaxAmount.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.ltgTaxAmount.TextBoxEnabled = false;
			this.ltgTaxAmount.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
			this.ltgTaxAmount.TextBoxHeight = 20;
			this.ltgTaxAmount.TextBoxMaxLength = 32767;
			this.ltgTaxAmount.TextBoxMultiline = false;
			this.ltgTaxAmount.TextBoxPasswordChar = '\0';
			this.ltgTaxAmount.TextBoxReadOnly = true;
			this.ltgTaxAmount.TextBoxTabIndex = 1;
			this.ltgTaxAmount.TextBoxText = "";
			this.ltgTaxAmount.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.ltgTaxAmount.TextBoxWidth = 110;
			this.ltgTaxAmount.ValueToCompare = null;
			this.lcgWorkOrderCodeID.AddBlankRow = false;
			this.lcgWorkOrderCodeID.ComboBoxCausesValidation = true;
			this.lcgWorkOrderCodeID.ComboBoxDataSource = null;
			this.lcgWorkOrderCodeID.ComboBoxDescriptionMember = "";
			this.lcgWorkOrderCodeID.ComboBoxDisplayMember = "";
			this.lcgWorkOrderCodeID.ComboBoxEnabled = true;
			this.lcgWorkOrderCodeID.ComboBoxItemHeight = 13;
			this.lcgWorkOrderCodeID.ComboBoxMaxDropDownItems = 8;
			this.lcgWorkOrderCodeID.ComboBoxMaxLength = 0;
			this.lcgWorkOrderCodeID.ComboBoxSelectedIndex = -1;
			this.lcgWorkOrderCodeID.ComboBoxSelectedItem = null;
			this.lcgWorkOrderCodeID.ComboBoxSelectedText = "";
			this.lcgWorkOrderCodeID.ComboBoxSelectedValue = null;
			this.lcgWorkOrderCodeID.ComboBoxShowDescription = false;
			this.lcgWorkOrderCodeID.ComboBoxSorted = false;
			this.lcgWorkOrderCodeID.ComboBoxTabIndex = 1;
			this.lcgWorkOrderCodeID.ComboBoxText = "";
			this.lcgWorkOrderCodeID.ComboBoxValueMember = "";
			this.lcgWorkOrderCodeID.ComboBoxWidth = 278;
			this.lcgWorkOrderCodeID.IsMandatory = true;
			this.lcgWorkOrderCodeID.IsRequired = false;
			this.lcgWorkOrderCodeID.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Right;
			this.lcgWorkOrderCodeID.LabelTabIndex = 0;
			this.lcgWorkOrderCodeID.LabelText = "Work order code:";
			this.lcgWorkOrderCodeID.LabelWidth = 90;
			this.lcgWorkOrderCodeID.Location = new System.Drawing.Point(10, 67);
			this.lcgWorkOrderCodeID.Name = "lcgWorkOrderCodeID";
			this.lcgWorkOrderCodeID.Size = new System.Drawing.Size(278, 37);
			this.lcgWorkOrderCodeID.TabIndex = 30;
			this.lcgWorkOrderCodeID.Tag = "lcgWorkOrderCodeID";
			this.lcgWorkOrderCodeID.ViewEnabled = false;
			this.lcgWorkOrderCodeID.ComboBoxSelectionChangeCommitted += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.ComboBoxSelectionChangeCommittedHandler(lcgWorkOrderCodeID_ComboBoxSelectionChangeCommitted);
			this.ltgWorkOrderCost.AllowNegative = false;
			this.ltgWorkOrderCost.compareValidation = false;
			this.ltgWorkOrderCost.ControlToCompare = null;
			this.ltgWorkOrderCost.IsMandatory = true;
			this.ltgWorkOrderCost.IsRequired = false;
			this.ltgWorkOrderCost.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCurTxtGrp.LabelAlignment.Right;
			this.ltgWorkOrderCost.LabelTabIndex = 0;
			this.ltgWorkOrderCost.LabelText = "Amount:";
			this.ltgWorkOrderCost.LabelWidth = 46;
			this.ltgWorkOrderCost.Location = new System.Drawing.Point(328, 20);
			this.ltgWorkOrderCost.MaximumValue = new decimal(new int[4]
			{
				-1,
				-1,
				-1,
				0
			});
			this.ltgWorkOrderCost.MinimumValue = new decimal(new int[4]);
			this.ltgWorkOrderCost.Name = "ltgWorkOrderCost";
			this.ltgWorkOrderCost.Precision = 15;
			this.ltgWorkOrderCost.Scale = 5;
			this.ltgWorkOrderCost.Size = new System.Drawing.Size(110, 36);
			this.ltgWorkOrderCost.TabIndex = 20;
			this.ltgWorkOrderCost.Tag = "ltgAmount";
			this.ltgWorkOrderCost.TextBoxBackColor = System.Drawing.SystemColors.Window;
			this.ltgWorkOrderCost.TextBoxCausesValidation = true;
			this.ltgWorkOrderCost.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.ltgWorkOrderCost.TextBoxEnabled = true;
			this.ltgWorkOrderCost.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
			this.ltgWorkOrderCost.TextBoxHeight = 20;
			this.ltgWorkOrderCost.TextBoxMaxLength = 16;
			this.ltgWorkOrderCost.TextBoxMultiline = false;
			this.ltgWorkOrderCost.TextBoxPasswordChar = '\0';
			this.ltgWorkOrderCost.TextBoxReadOnly = false;
			this.ltgWorkOrderCost.TextBoxTabIndex = 1;
			this.ltgWorkOrderCost.TextBoxText = "";
			this.ltgWorkOrderCost.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.ltgWorkOrderCost.TextBoxWidth = 110;
			this.ltgWorkOrderCost.ValueToCompare = null;
			this.ltgWorkOrderCost.TextBoxLeave += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.TextBoxLeaveHandler(ltgWorkOrderCost_TextBoxLeave);
			this.lcgServiceID.AddBlankRow = false;
			this.lcgServiceID.ComboBoxCausesValidation = true;
			this.lcgServiceID.ComboBoxDataSource = null;
			this.lcgServiceID.ComboBoxDescriptionMember = "";
			this.lcgServiceID.ComboBoxDisplayMember = "";
			this.lcgServiceID.ComboBoxEnabled = true;
			this.lcgServiceID.ComboBoxItemHeight = 13;
			this.lcgServiceID.ComboBoxMaxDropDownItems = 8;
			this.lcgServiceID.ComboBoxMaxLength = 0;
			this.lcgServiceID.ComboBoxSelectedIndex = -1;
			this.lcgServiceID.ComboBoxSelectedItem = null;
			this.lcgServiceID.ComboBoxSelectedText = "";
			this.lcgServiceID.ComboBoxSelectedValue = null;
			this.lcgServiceID.ComboBoxShowDescription = false;
			this.lcgServiceID.ComboBoxSorted = false;
			this.lcgServiceID.ComboBoxTabIndex = 1;
			this.lcgServiceID.ComboBoxText = "";
			this.lcgServiceID.ComboBoxValueMember = "";
			this.lcgServiceID.ComboBoxWidth = 278;
			this.lcgServiceID.IsMandatory = true;
			this.lcgServiceID.IsRequired = false;
			this.lcgServiceID.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Right;
			this.lcgServiceID.LabelTabIndex = 0;
			this.lcgServiceID.LabelText = "Service:";
			this.lcgServiceID.LabelWidth = 46;
			this.lcgServiceID.Location = new System.Drawing.Point(10, 20);
			this.lcgServiceID.Name = "lcgServiceID";
			this.lcgServiceID.Size = new System.Drawing.Size(278, 37);
			this.lcgServiceID.TabIndex = 10;
			this.lcgServiceID.Tag = "lcgService";
			this.lcgServiceID.ViewEnabled = false;
			this.lcgServiceID.ComboBoxSelectionChangeCommitted += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.ComboBoxSelectionChangeCommittedHandler(lcgServiceID_ComboBoxSelectionChangeCommitted);
			this.btnWorkOrderCodeLookUp.ActivityForm = NORDABEX.UMS.FWK.UI.UMSActivity.WorkOrderCodes;
			this.btnWorkOrderCodeLookUp.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnWorkOrderCodeLookUp.ForeColor = System.Drawing.Color.Yellow;
			this.btnWorkOrderCodeLookUp.Image = null;
			this.btnWorkOrderCodeLookUp.Location = new System.Drawing.Point(298, 84);
			this.btnWorkOrderCodeLookUp.MinPermission = NORDABEX.UMS.FWK.UI.AccessPermission.Undefined;
			this.btnWorkOrderCodeLookUp.Name = "btnWorkOrderCodeLookUp";
			this.btnWorkOrderCodeLookUp.SelectNextWhenDisabled = true;
			this.btnWorkOrderCodeLookUp.Size = new System.Drawing.Size(20, 20);
			this.btnWorkOrderCodeLookUp.TabIndex = 105;
			this.btnWorkOrderCodeLookUp.TabStop = false;
			this.btnWorkOrderCodeLookUp.Tag = "btnLookUp";
			this.btnWorkOrderCodeLookUp.Text = "...";
			this.btnWorkOrderCodeLookUp.Click += new System.EventHandler(btnWorkOrderCodeLookUp_Click);
			base.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			base.ClientSize = new System.Drawing.Size(550, 472);
			base.Controls.Add(this.grpTaskDetails);
			base.IsDirty = true;
			base.Name = "EditWorkOrderTask";
			base.Tag = "EditWorkOrderTask";
			this.Text = "Edit Work Order Task";
			base.Controls.SetChildIndex(this.grpTaskDetails, 0);
			base.Controls.SetChildIndex(this.ocgOKCancel, 0);
			((System.ComponentModel.ISupportInitialize)this.eprValidate).EndInit();
			this.grpTaskDetails.ResumeLayout(false);
			this.grpTaskDetails.PerformLayout();
			((System.ComponentModel.ISupportInitialize)this.grdMeters).EndInit();
			base.ResumeLayout(false);
		}

		/// <summary>
		/// Runs before the form is shown and returns false after showing an error message. The
		/// order of steps matters: the combos are filled first, then the meter list is loaded, then
		/// the detail ID is read, and the meter ticks are applied last.
		/// </summary>
		public override bool PreLoadData()
		{
			try
			{
				intCompanyID = NORDABEXInit.CompanyID;
				// A failure in here is reported inside PrePopulateCombo and not rethrown, so
				// loading goes on with unfilled combos.
				PrePopulateCombo(intCompanyID, intLocationID, intCustomerID);
				if (base.FormMode == 2)
				{
					// The DataSource may be a bare DataTable or a DataSet holding
					// "WorkOrderTasks". The code ID comes from the first row either way.
					WorkOrderCodeID = Convert.ToInt32((base.DataSource as DataTable ?? ((DataSet)base.DataSource).Tables["WorkOrderTasks"]).Rows[0]["WorkOrderCodeID"]);
					// Fills dtbWorkOrderCodeMeters, which SetSelectedMetersInMeterGrid below
					// walks.
					GetWorkOrderMeterXML();
				}
				if (base.DataSource != null)
				{
					SetDataBindings();
				}
				if (base.FormMode == 1)
				{
					// A new task starts with an amount of zero. This is set after SetDataBindings
					// has run.
					ltgWorkOrderCost.TextBoxText = "0";
				}
				// The detail ID must be read before the grid is ticked, because the tick filter
				// uses it.
				intWorkOrderDetailID = (int)(((DataSet)base.DataSource).Tables["WorkOrderTasks"].Rows[0]["WorkOrderDetailID"]);
				if (base.FormMode == 2)
				{
					SetSelectedMetersInMeterGrid();
				}
				return true;
			}
			catch (FacadeException ex)
			{
				MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return false;
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, CustomMessage.Get(ex, Utils.Enumerations.ErrorType.General), Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return false;
			}
		}

		/// <summary>
		/// Ticks each listed meter that already has a row for this task in the shared table. For
		/// example, meter 7 on detail 3 uses the filter "MeterID =7 AND WorkOrderDetailID =3" and
		/// is ticked if any row matches. Ticks are only set, never cleared. The shared table's
		/// DefaultView keeps the last filter after this returns.
		/// </summary>
		private void SetSelectedMetersInMeterGrid()
		{
			foreach (DataRow row in dtbWorkOrderCodeMeters.Rows)
			{
				dtbServiceOrderSelectedMeters.DefaultView.RowFilter = "MeterID =" + row["MeterID"] + " AND WorkOrderDetailID =" + intWorkOrderDetailID;
				if (dtbServiceOrderSelectedMeters.DefaultView.Count > 0)
				{
					row["Select"] = true;
				}
			}
		}

		/// <summary>
		/// One remote call supplies both lists. The service combo shows "Service" with value
		/// "ServiceID", and the code combo shows "WorkOrderCode" with value "WorkOrderCodeID".
		/// </summary>
		private void PrePopulateCombo(int companyId, int locationId, int customerId)
		{
			try
			{
				dsWorkOrderTask = RemoteObjects.Invoke((IWorkOrder objWorkOrder) => objWorkOrder.WorkOrderTaskPrepopulate(companyId, locationId, customerId));
				DataTable info = dsWorkOrderTask.Tables["Service"];
				lcgServiceID.Bind(info, "Service", "ServiceID");
				DataTable info2 = dsWorkOrderTask.Tables["WorkOrderCode"];
				lcgWorkOrderCodeID.Bind(info2, "WorkOrderCode", "WorkOrderCodeID");
				lcgWorkOrderCodeID.AddBlankRow = false;
			}
			catch (FacadeException ex)
			{
				MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, CustomMessage.Get(ex, Utils.Enumerations.ErrorType.General), Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// Returns true only after the row has been updated and merged into the parent. Every error
		/// path shows a message and returns false.
		/// </summary>
		protected override bool Save()
		{
			try
			{
				// When the parent is not an edit form, the duplicate check is skipped.
				NordabexBaseEditForm nordabexBaseEditForm = base.FormParent as NordabexBaseEditForm;
				if (nordabexBaseEditForm != null)
				{
					// Walks a fresh view over the parent's task rows and compares every row except
					// position intRowID. A match on both ServiceID and WorkOrderCodeID flags both
					// combos and aborts.
					DataView dataView = new DataView(((DataSet)nordabexBaseEditForm.DataSource).Tables["WorkOrderTasks"]);
					for (int count = dataView.Count, i = 0; i < count; i++)
					{
						if (i != intRowID)
						{
							int rowServiceID = Convert.ToInt32(dataView[i]["ServiceID"]);
							int rowWorkOrderCodeID = Convert.ToInt32(dataView[i]["WorkOrderCodeID"]);
							// With nothing selected, this unbox throws. The general catch then
							// reports the error, and Save returns false.
							int selectedServiceID = (int)lcgServiceID.ComboBoxSelectedValue;
							int selectedWorkOrderCodeID = (int)lcgWorkOrderCodeID.ComboBoxSelectedValue;
							if (rowServiceID == selectedServiceID && rowWorkOrderCodeID == selectedWorkOrderCodeID)
							{
								SetError(lcgServiceID, Globalization.GetMessage(316.ToString()));
								SetError(lcgWorkOrderCodeID, Globalization.GetMessage(316.ToString()));
								MessageBox.Show(Globalization.GetMessage(123.ToString()), Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
								lcgServiceID.Focus();
								return false;
							}
						}
					}
				}
				// Removes flags left by an earlier rejected attempt.
				ClearError(lcgServiceID);
				ClearError(lcgWorkOrderCodeID);
				if (!IsValidateData())
				{
					return false;
				}
				DataTable dataTable = ((DataSet)base.DataSource).Tables["WorkOrderTasks"];
				// Display texts are copied so the parent can show names without another lookup.
				// IsOpen is always set to true here.
				dataTable.Rows[0]["Service"] = lcgServiceID.ComboBoxText;
				dataTable.Rows[0]["WorkOrderCode"] = lcgWorkOrderCodeID.ComboBoxText;
				dataTable.Rows[0]["WorkOrderID"] = WorkOrderID;
				dataTable.Rows[0]["UserAltered"] = intUserID;
				dataTable.Rows[0]["IsOpen"] = true;
				if (lcgWorkOrderCodeID.ComboBoxSelectedItem != null)
				{
					// The disposition of the chosen code is stored as text taken from the selected
					// combo row.
					dataTable.Rows[0]["MeterDispositionID"] = ((DataRowView)lcgWorkOrderCodeID.ComboBoxSelectedItem)["MeterDispositionID"].ToString();
				}
				// Rebuilds this task's meter rows before the merge, so the shared table matches
				// the grid's ticks.
				AddMetersToTable(intWorkOrderDetailID);
				base.FormParent.MergeInfo(dataTable);
				return true;
			}
			catch (FacadeException ex)
			{
				MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, CustomMessage.Get(ex, Utils.Enumerations.ErrorType.General), Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			return false;
		}

		/// <summary>
		/// Applies meter rules only when the grid has at least one meter. Dispositions "1" and "2"
		/// need no ticks. Disposition "4" needs every meter ticked: with 3 meters and 2 ticked, 2
		/// &lt; 3 fails with message 664. Any other disposition needs at least one tick, or it
		/// fails with message 900.
		/// </summary>
		private bool IsValidateData()
		{
			if (grdMeters.DataSource != null && ((DataView)grdMeters.DataSource).Table.Rows.Count > 0)
			{
				bool flag = true;
				if (((DataRowView)lcgWorkOrderCodeID.ComboBoxSelectedItem)["MeterDispositionID"].ToString() == "1" || ((DataRowView)lcgWorkOrderCodeID.ComboBoxSelectedItem)["MeterDispositionID"].ToString() == "2")
				{
					flag = false;
				}
				if (lcgWorkOrderCodeID.ComboBoxDataSource != null)
				{
					if (flag)
					{
						if (((DataRowView)lcgWorkOrderCodeID.ComboBoxSelectedItem)["MeterDispositionID"].ToString() != "4")
						{
							if (dtbWorkOrderCodeMeters.Select("Select = True").Length == 0)
							{
								MessageBox.Show(Globalization.GetMessage(900.ToString()), Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
								return false;
							}
						}
						else if (dtbWorkOrderCodeMeters.Select("Select = True").Length < ((DataView)grdMeters.DataSource).Count)
						{
							MessageBox.Show(Globalization.GetMessage(664.ToString()), Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
							return false;
						}
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Replaces this task's entries in the shared table with the grid's ticks. If detail 3 held
		/// meters 5 and 6 and the user now ticks 6 and 8, both old rows are removed and rows for 6
		/// and 8 are added. Rows of other tasks are left as they are. Returns the same shared
		/// table.
		/// </summary>
		private DataTable AddMetersToTable(int WorkOrderDetailID)
		{
			// Walks backwards so that RemoveAt never shifts a row that has not been visited yet.
			for (int rowIndex = dtbServiceOrderSelectedMeters.Rows.Count - 1; rowIndex >= 0; rowIndex--)
			{
				if (int.Parse(dtbServiceOrderSelectedMeters.Rows[rowIndex]["WorkOrderDetailID"].ToString()) == int.Parse(WorkOrderDetailID.ToString()))
				{
					dtbServiceOrderSelectedMeters.Rows.RemoveAt(rowIndex);
				}
			}
			if (grdMeters.DataSource != null)
			{
				foreach (DataRow row in ((DataView)grdMeters.DataSource).Table.Rows)
				{
					if ((bool)row["Select"])
					{
						DataRow dataRow = dtbServiceOrderSelectedMeters.NewRow();
						dataRow["WorkOrderDetailID"] = WorkOrderDetailID;
						dataRow["MeterID"] = row["MeterID"].ToString();
						dataRow["UserAltered"] = NORDABEXInit.UserIDNo;
						dtbServiceOrderSelectedMeters.Rows.Add(dataRow);
					}
				}
			}
			return dtbServiceOrderSelectedMeters;
		}

		private void nordabexOKCancelBtnGrp1_CancelClicked()
		{
			Close();
		}

		/// <summary>
		/// Builds the request for the tax and meter lookups: WorkOrderCodeID, Amount and
		/// LocationID, plus CustomerID only when it is non-zero and ServiceID only when a service
		/// is chosen.
		/// </summary>
		private string GetWorkOrderCodeXML(bool persistAmount)
		{
			XmlDocument xmlDocument = new XmlDocument();
			xmlDocument.LoadXml("<WorkOrderCode></WorkOrderCode>");
			XmlElement documentElement = xmlDocument.DocumentElement;
			XmlElement xmlElement = (XmlElement)xmlDocument.CreateNode(XmlNodeType.Element, "WorkOrderCodeID", null);
			xmlElement.InnerText = strWorkOrderCodeID;
			documentElement.AppendChild(xmlElement);
			string text = "";
			// With persistAmount true, the amount box is parsed as current-culture currency, so
			// "$1,234.50" in en-US becomes 1234.50, and an empty box becomes "0". With false,
			// Amount is always "0".
			if (persistAmount)
			{
				if (ltgWorkOrderCost.TextBoxText != "")
				{
					// The parsed value is written back with the current culture, so its decimal
					// separator follows that culture.
					text = decimal.Parse(ltgWorkOrderCost.TextBoxText, NumberStyles.Currency, CultureInfo.CurrentCulture).ToString();
				}
				else
				{
					text = "0";
				}
			}
			else
			{
				text = "0";
			}
			xmlElement = (XmlElement)xmlDocument.CreateNode(XmlNodeType.Element, "Amount", null);
			xmlElement.InnerText = text;
			documentElement.AppendChild(xmlElement);
			xmlElement = (XmlElement)xmlDocument.CreateNode(XmlNodeType.Element, "LocationID", null);
			xmlElement.InnerText = LocationID.ToString();
			documentElement.AppendChild(xmlElement);
			if (CustomerID != 0)
			{
				xmlElement = (XmlElement)xmlDocument.CreateNode(XmlNodeType.Element, "CustomerID", null);
				xmlElement.InnerText = CustomerID.ToString();
				documentElement.AppendChild(xmlElement);
			}
			if (lcgServiceID.ComboBoxSelectedValue != null)
			{
				xmlElement = (XmlElement)xmlDocument.CreateNode(XmlNodeType.Element, "ServiceID", null);
				xmlElement.InnerText = lcgServiceID.ComboBoxSelectedValue.ToString();
				documentElement.AppendChild(xmlElement);
			}
			return xmlDocument.OuterXml;
		}

		/// <summary>
		/// Edit-mode meter fetch. It takes the code from WorkOrderCodeID and the service from the
		/// bound row instead of from the combos, and it sends no Amount or CustomerID.
		/// </summary>
		private void GetWorkOrderMeterXML()
		{
			XmlDocument xmlDocument = new XmlDocument();
			xmlDocument.LoadXml("<WorkOrderCode></WorkOrderCode>");
			XmlElement documentElement = xmlDocument.DocumentElement;
			XmlElement xmlElement = (XmlElement)xmlDocument.CreateNode(XmlNodeType.Element, "WorkOrderCodeID", null);
			xmlElement.InnerText = WorkOrderCodeID.ToString();
			documentElement.AppendChild(xmlElement);
			xmlElement = (XmlElement)xmlDocument.CreateNode(XmlNodeType.Element, "LocationID", null);
			xmlElement.InnerText = LocationID.ToString();
			documentElement.AppendChild(xmlElement);
			xmlElement = (XmlElement)xmlDocument.CreateNode(XmlNodeType.Element, "ServiceID", null);
			xmlElement.InnerText = (base.DataSource as DataTable ?? ((DataSet)base.DataSource).Tables["WorkOrderTasks"]).Rows[0]["ServiceID"].ToString();
			documentElement.AppendChild(xmlElement);
			string strXML = xmlDocument.OuterXml;
			dtbWorkOrderCodeMeters = RemoteObjects.Invoke((IWorkOrder objWorkOrder) => objWorkOrder.FetchWorkOrderCodeMeters(strXML));
			dtbWorkOrderCodeMeters.TableName = "ServiceOrderMeters";
			ApplyMetersGridStyle(dtbWorkOrderCodeMeters.TableName);
			dtbWorkOrderCodeMeters.DefaultView.AllowNew = false;
			grdMeters.DataSource = dtbWorkOrderCodeMeters.DefaultView;
		}

		/// <summary>
		/// Adds an editable "Select" checkbox column, then read-only SerialNo, IsPrimary and
		/// Aperture columns. The style's MappingName must equal the bound table's name,
		/// "ServiceOrderMeters", for the grid to use it.
		/// </summary>
		private void ApplyMetersGridStyle(string TableName)
		{
			DataGridTableStyle dataGridTableStyle = new DataGridTableStyle();
			dataGridTableStyle.RowHeadersVisible = false;
			dataGridTableStyle.MappingName = TableName;
			dataGridTableStyle.ReadOnly = false;
			grdMeters.ReadOnly = false;
			grdMeters.EnableMultipleSelection = false;
			dataGridTableStyle.AllowSorting = true;
			DataGridCheckBoxColumn selectColumn = new DataGridCheckBoxColumn();
			selectColumn.MappingName = "Select";
			selectColumn.HeaderText = "";
			selectColumn.Width = 60;
			selectColumn.ReadOnly = false;
			dataGridTableStyle.GridColumnStyles.Add(selectColumn);
			DataGridStringColumn dataGridStringColumn = new DataGridStringColumn();
			dataGridStringColumn.MappingName = "SerialNo";
			dataGridStringColumn.HeaderText = "";
			dataGridStringColumn.ReadOnly = true;
			dataGridStringColumn.Width = 150;
			dataGridTableStyle.GridColumnStyles.Add(dataGridStringColumn);
			DataGridCheckBoxColumn isPrimaryColumn = new DataGridCheckBoxColumn();
			isPrimaryColumn.MappingName = "IsPrimary";
			isPrimaryColumn.HeaderText = "";
			isPrimaryColumn.ReadOnly = true;
			isPrimaryColumn.Width = 60;
			dataGridTableStyle.GridColumnStyles.Add(isPrimaryColumn);
			DataGridStringColumn apertureColumn = new DataGridStringColumn();
			apertureColumn.MappingName = "Aperture";
			apertureColumn.HeaderText = "";
			apertureColumn.ReadOnly = true;
			apertureColumn.Width = 235;
			dataGridTableStyle.GridColumnStyles.Add(apertureColumn);
			// Only the first style is kept. Later calls build a style that is then dropped.
			if (grdMeters.TableStyles.Count == 0)
			{
				grdMeters.TableStyles.Add(dataGridTableStyle);
			}
		}

		/// <summary>
		/// Also called directly after a code is added through the lookup. It sends Amount "0"
		/// instead of the typed amount, then shows the returned cost, tax and description and
		/// writes them into the task row.
		/// </summary>
		private void lcgWorkOrderCodeID_ComboBoxSelectionChangeCommitted()
		{
			try
			{
				NumberFormatInfo numberFormat = CultureInfo.CurrentCulture.NumberFormat;
				if (lcgWorkOrderCodeID.ComboBoxSelectedValue != null)
				{
					strWorkOrderCodeID = lcgWorkOrderCodeID.ComboBoxSelectedValue.ToString();
					dtbWorkOrderCodeTax = RemoteObjects.Invoke((IWorkOrder objWorkOrder) => objWorkOrder.FetchWorkOrderCodeTax(GetWorkOrderCodeXML(false)));
					if (dtbWorkOrderCodeTax.Rows.Count > 0)
					{
						decWorkOrderCost = Convert.ToDecimal(dtbWorkOrderCodeTax.Rows[0]["WorkOrderCost"]);
						// The value is formatted twice: first with "N", then parsed and formatted
						// as currency. For example, 1234.5 becomes "1,234.50" and then "$1,234.50"
						// in en-US.
						ltgWorkOrderCost.TextBoxText = decWorkOrderCost.ToString("N");
						ltgWorkOrderCost.TextBoxText = decimal.Parse(ltgWorkOrderCost.TextBoxText, NumberStyles.Currency, CultureInfo.CurrentCulture).ToString("c", numberFormat);
						((DataSet)base.DataSource).Tables["WorkOrderTasks"].Rows[0]["WorkOrderCost"] = Convert.ToDecimal(dtbWorkOrderCodeTax.Rows[0]["WorkOrderCost"]);
						((DataSet)base.DataSource).Tables["WorkOrderTasks"].Rows[0]["WorkOrder"] = dtbWorkOrderCodeTax.Rows[0]["WorkOrder"].ToString();
						((DataSet)base.DataSource).Tables["WorkOrderTasks"].Rows[0]["TaxAmount"] = Convert.ToDecimal(dtbWorkOrderCodeTax.Rows[0]["TaxAmount"]);
						ltgTaxAmount.TextBoxText = decimal.Parse(Convert.ToString(dtbWorkOrderCodeTax.Rows[0]["TaxAmount"]), NumberStyles.Currency, CultureInfo.CurrentCulture).ToString("c", numberFormat);
						ltgWorkOrder.TextBoxText = dtbWorkOrderCodeTax.Rows[0]["WorkOrder"].ToString();
					}
					// The meter list is fetched again only when a service is chosen as well. The
					// grid is bound to the new table, so earlier ticks are not shown.
					if (lcgServiceID.ComboBoxSelectedValue != null)
					{
						dtbWorkOrderCodeMeters = RemoteObjects.Invoke((IWorkOrder objWorkOrder) => objWorkOrder.FetchWorkOrderCodeMeters(GetWorkOrderCodeXML(false)));
						dtbWorkOrderCodeMeters.TableName = "ServiceOrderMeters";
						ApplyMetersGridStyle(dtbWorkOrderCodeMeters.TableName);
						dtbWorkOrderCodeMeters.DefaultView.AllowNew = false;
						grdMeters.DataSource = dtbWorkOrderCodeMeters.DefaultView;
						// Assigns the chosen code back to the combo from the string
						// strWorkOrderCodeID.
						lcgWorkOrderCodeID.ComboBoxSelectedValue = strWorkOrderCodeID;
					}
				}
			}
			catch (FacadeException ex)
			{
				MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, CustomMessage.Get(ex, Utils.Enumerations.ErrorType.General), Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// Sends the typed amount in the tax request and refreshes the meters while keeping the
		/// user's ticks.
		/// </summary>
		private void ltgWorkOrderCost_TextBoxLeave()
		{
			try
			{
				// Saves the current ticks into the shared table first, because the grid is rebuilt
				// below and SetSelectedMetersInMeterGrid restores ticks from that table.
				AddMetersToTable(intWorkOrderDetailID);
				NumberFormatInfo numberFormat = CultureInfo.CurrentCulture.NumberFormat;
				ltgWorkOrderCost.NordabexTextBox.ValidateData();
				if (!ltgWorkOrderCost.NordabexTextBox.IsValid)
				{
					// An invalid amount clears both the amount and the tax, and no lookup is made.
					ltgTaxAmount.TextBoxText = "";
					ltgWorkOrderCost.TextBoxText = "";
				}
				else
				{
					// With no code chosen there is nothing to look up.
					if (lcgWorkOrderCodeID.ComboBoxSelectedIndex.ToString() == "-1")
					{
						return;
					}
					strWorkOrderCodeID = lcgWorkOrderCodeID.ComboBoxSelectedValue.ToString();
					dtbWorkOrderCodeTax = RemoteObjects.Invoke((IWorkOrder objWorkOrder) => objWorkOrder.FetchWorkOrderCodeTax(GetWorkOrderCodeXML(true)));
					if (dtbWorkOrderCodeTax.Rows.Count > 0)
					{
						((DataSet)base.DataSource).Tables["WorkOrderTasks"].Rows[0]["WorkOrder"] = dtbWorkOrderCodeTax.Rows[0]["WorkOrder"].ToString();
						((DataSet)base.DataSource).Tables["WorkOrderTasks"].Rows[0]["TaxAmount"] = Convert.ToDecimal(dtbWorkOrderCodeTax.Rows[0]["TaxAmount"]);
						ltgTaxAmount.TextBoxText = decimal.Parse(Convert.ToString(dtbWorkOrderCodeTax.Rows[0]["TaxAmount"]), NumberStyles.Currency, CultureInfo.CurrentCulture).ToString("c", numberFormat);
						decWorkOrderCost = Convert.ToDecimal(dtbWorkOrderCodeTax.Rows[0]["WorkOrderCost"]);
						ltgWorkOrder.TextBoxText = dtbWorkOrderCodeTax.Rows[0]["WorkOrder"].ToString();
						((DataSet)base.DataSource).Tables["WorkOrderTasks"].Rows[0]["WorkOrderCost"] = decWorkOrderCost;
						// Shows the returned cost in current-culture currency format, replacing
						// what was typed.
						ltgWorkOrderCost.TextBoxText = decimal.Parse(decWorkOrderCost.ToString(), NumberStyles.Currency, CultureInfo.CurrentCulture).ToString("c", numberFormat);
					}
					if (lcgServiceID.ComboBoxSelectedValue != null)
					{
						dtbWorkOrderCodeMeters = RemoteObjects.Invoke((IWorkOrder objWorkOrder) => objWorkOrder.FetchWorkOrderCodeMeters(GetWorkOrderCodeXML(false)));
						dtbWorkOrderCodeMeters.TableName = "ServiceOrderMeters";
						ApplyMetersGridStyle(dtbWorkOrderCodeMeters.TableName);
						dtbWorkOrderCodeMeters.DefaultView.AllowNew = false;
						grdMeters.DataSource = dtbWorkOrderCodeMeters.DefaultView;
						SetSelectedMetersInMeterGrid();
					}
				}
			}
			catch (FacadeException ex)
			{
				MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, CustomMessage.Get(ex, Utils.Enumerations.ErrorType.General), Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// Does nothing until a code is chosen. It sends the typed amount in the tax request, then
		/// refreshes the meter grid without restoring ticks.
		/// </summary>
		private void lcgServiceID_ComboBoxSelectionChangeCommitted()
		{
			try
			{
				NumberFormatInfo numberFormat = CultureInfo.CurrentCulture.NumberFormat;
				if (lcgWorkOrderCodeID.ComboBoxSelectedValue != null)
				{
					strWorkOrderCodeID = lcgWorkOrderCodeID.ComboBoxSelectedValue.ToString();
					dtbWorkOrderCodeTax = RemoteObjects.Invoke((IWorkOrder objWorkOrder) => objWorkOrder.FetchWorkOrderCodeTax(GetWorkOrderCodeXML(true)));
					if (dtbWorkOrderCodeTax.Rows.Count > 0)
					{
						decWorkOrderCost = Convert.ToDecimal(dtbWorkOrderCodeTax.Rows[0]["WorkOrderCost"]);
						ltgWorkOrderCost.TextBoxText = decWorkOrderCost.ToString("N");
						ltgWorkOrderCost.TextBoxText = decimal.Parse(ltgWorkOrderCost.TextBoxText, NumberStyles.Currency, CultureInfo.CurrentCulture).ToString("c", numberFormat);
						((DataSet)base.DataSource).Tables["WorkOrderTasks"].Rows[0].BeginEdit();
						((DataSet)base.DataSource).Tables["WorkOrderTasks"].Rows[0]["WorkOrderCost"] = Convert.ToDecimal(dtbWorkOrderCodeTax.Rows[0]["WorkOrderCost"]);
						((DataSet)base.DataSource).Tables["WorkOrderTasks"].Rows[0]["WorkOrder"] = dtbWorkOrderCodeTax.Rows[0]["WorkOrder"].ToString();
						((DataSet)base.DataSource).Tables["WorkOrderTasks"].Rows[0]["TaxAmount"] = Convert.ToDecimal(dtbWorkOrderCodeTax.Rows[0]["TaxAmount"]);
						ltgTaxAmount.TextBoxText = decimal.Parse(Convert.ToString(dtbWorkOrderCodeTax.Rows[0]["TaxAmount"]), NumberStyles.Currency, CultureInfo.CurrentCulture).ToString("c", numberFormat);
						ltgWorkOrder.TextBoxText = dtbWorkOrderCodeTax.Rows[0]["WorkOrder"].ToString();
					}
					if (lcgServiceID.ComboBoxSelectedValue != null)
					{
						dtbWorkOrderCodeMeters = RemoteObjects.Invoke((IWorkOrder objWorkOrder) => objWorkOrder.FetchWorkOrderCodeMeters(GetWorkOrderCodeXML(false)));
						dtbWorkOrderCodeMeters.TableName = "ServiceOrderMeters";
						ApplyMetersGridStyle(dtbWorkOrderCodeMeters.TableName);
						dtbWorkOrderCodeMeters.DefaultView.AllowNew = false;
						grdMeters.DataSource = dtbWorkOrderCodeMeters.DefaultView;
					}
				}
			}
			catch (FacadeException ex)
			{
				MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, CustomMessage.Get(ex, Utils.Enumerations.ErrorType.General), Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// Opens the code editor in mode 1 with this form's FormID. After OK, a new code that the
		/// fetch reports as inactive leaves the combo unchanged. Otherwise the combo is reloaded
		/// and the base form's NotifyStateChange is called. An ID of 0 skips the active check.
		/// </summary>
		private void btnWorkOrderCodeLookUp_Click(object sender, EventArgs e)
		{
			using (Client.Forms.CodeLibrary.EditWorkOrderCode editWorkOrderCode = new Client.Forms.CodeLibrary.EditWorkOrderCode())
			{
				editWorkOrderCode.FormMode = 1;
				editWorkOrderCode.FormID = base.FormID;
				if (editWorkOrderCode.ShowDialog(this) == DialogResult.OK)
				{
					if (editWorkOrderCode.WorkOrderCodeID != 0)
					{
						DataTable dataTable = RemoteObjects.Invoke((ICodeLibrary objWorkOrderCodeBO) => objWorkOrderCodeBO.FetchWorkOrderCode(editWorkOrderCode.WorkOrderCodeID));
						if (dataTable != null && dataTable.Rows.Count > 0 && dataTable.Rows[0]["IsActive"].Equals(false))
						{
							return;
						}
					}
					PrePopulateWorkOrderCodeCombo();
					NotifyStateChange();
				}
			}
		}

		/// <summary>
		/// Reloads the code list with "WorkOrder" as the description member. It selects the row
		/// with the largest WorkOrderCodeID and runs the code-change handler so that cost, tax and
		/// meters follow that choice. An empty list leaves the combo unchanged.
		/// </summary>
		private void PrePopulateWorkOrderCodeCombo()
		{
			try
			{
				DataTable dataTable = RemoteObjects.Invoke((IWorkOrder objWorkOrder) => objWorkOrder.WorkOrderTaskPrepopulate(intCompanyID, intLocationID, intCustomerID)).Tables["WorkOrderCode"];
				if (dataTable.Rows.Count > 0)
				{
					lcgWorkOrderCodeID.Bind(dataTable, "WorkOrderCode", "WorkOrderCodeID", "WorkOrder");
					lcgWorkOrderCodeID.AddBlankRow = false;
					object obj = dataTable.Compute("Max(WorkOrderCodeID)", "");
					lcgWorkOrderCodeID.ComboBoxSelectedValue = Convert.ToInt32(obj);
					lcgWorkOrderCodeID.Focus();
					lcgWorkOrderCodeID_ComboBoxSelectionChangeCommitted();
				}
			}
			catch (FacadeException ex)
			{
				MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, CustomMessage.Get(ex, Utils.Enumerations.ErrorType.General), Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		private void grdMeters_DoubleClick(object sender, EventArgs e)
		{
		}
	}
}
