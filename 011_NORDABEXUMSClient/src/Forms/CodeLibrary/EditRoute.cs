/*
 * Edits one bill route held in the form's DataSet: its number, description, active flag, cycle,
 * window days and automate-reading flag. PreLoadData fills the cycle combo, and FormLoad builds an
 * empty BillRoute table when no data source was passed, calls SetDataBindings and seeds state for
 * the current mode. The cycle-selection and window-days text handlers share intBillPeriodID to set
 * an upper limit on window days. The cycle handler also tracks whether the bill period has moved
 * from the one loaded in Amend mode, so OnClosing can report it after OK. Save serialises the
 * DataSet to XML and sends it to a create or edit call, depending on the mode.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.CheckBox;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using FormMode = NORDABEX.UMS.FWK.UI.FormMode;

namespace NORDABEX.UMS.Client.Forms.CodeLibrary
{
	/// <summary>
	/// Summary description for EditRoute.
	/// </summary>
	public class EditRoute : NordabexBaseEditForm
	{
		#region Designer Fields

        private NordabexLblStrTxtGrp ltgRouteNo;
		private NordabexCheckBox chkIsActive;
		private NordabexLblStrTxtGrp ltgRoute;
        private NordabexLblComboGrp lcgCycleID;
		private NordabexCheckBox chkWillAutomateReading;
		private NordabexLblIntTxtGrp ltgWindowDays;
		private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnLookUp;
		private System.ComponentModel.IContainer components;
		#endregion

		#region Declarations
		/// <summary>
		/// Backing store for RouteID; this code only reaches it through that property.
		/// </summary>
		private int intRouteID;
		NordabexGroupBox grpRouteDetail;
		/// <summary>
		/// Holds the last accepted cycle. It is read from row 0 at load in Amend mode and updated
		/// on each accepted selection. When the user declines a period change, it is written back
		/// into the row.
		/// </summary>
		private int intCycleID;
		/// <summary>
		/// The bill period seen at load in Amend mode. Later selections are compared against it to
		/// decide whether to prompt and whether a change is still in effect.
		/// </summary>
		private int intOrgnBillPeriodID;
		/// <summary>
		/// The current bill period. Zero means nothing has been captured yet, so the handlers
		/// record the selected row's period before comparing.
		/// </summary>
		private int intBillPeriodID;
		private string strBillPeriod;
		private string strOrgnBillPeriod;
		/// <summary>
		/// True while an accepted bill period differs from the original. It suppresses a second
		/// prompt and is read by OnClosing.
		/// </summary>
		private bool blnBillPeriodChanged;
		#endregion

		#region Constructor
		public EditRoute()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.grpRouteDetail = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.btnLookUp = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.lcgCycleID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.ltgRoute = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.chkIsActive = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.ltgRouteNo = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgWindowDays = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp();
            this.chkWillAutomateReading = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.grpRouteDetail.SuspendLayout();
            this.SuspendLayout();
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.Location = new System.Drawing.Point(127, 220);
            this.ocgOKCancel.Name = "ocgOKCancel";
            this.ocgOKCancel.TabIndex = 60;
            // 
            // grpRouteDetail
            // 
            this.grpRouteDetail.Controls.Add(this.btnLookUp);
            this.grpRouteDetail.Controls.Add(this.lcgCycleID);
            this.grpRouteDetail.Controls.Add(this.ltgRoute);
            this.grpRouteDetail.Controls.Add(this.chkIsActive);
            this.grpRouteDetail.Controls.Add(this.ltgRouteNo);
            this.grpRouteDetail.Controls.Add(this.ltgWindowDays);
            this.grpRouteDetail.Controls.Add(this.chkWillAutomateReading);
            this.grpRouteDetail.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpRouteDetail.Location = new System.Drawing.Point(10, 10);
            this.grpRouteDetail.Name = "grpRouteDetail";
            this.grpRouteDetail.Size = new System.Drawing.Size(276, 200);
            this.grpRouteDetail.TabIndex = 0;
            this.grpRouteDetail.TabStop = false;
            this.grpRouteDetail.Tag = "grpRouteDetail";
            this.grpRouteDetail.Text = "Route";
            // 
            // btnLookUp
            // 
            this.btnLookUp.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnLookUp.Image = null;
            this.btnLookUp.Location = new System.Drawing.Point(95, 128);
            this.btnLookUp.Name = "btnLookUp";
            this.btnLookUp.SelectNextWhenDisabled = true;
            this.btnLookUp.Size = new System.Drawing.Size(20, 20);
            this.btnLookUp.TabIndex = 50;
            this.btnLookUp.Tag = "btnLookUp";
            this.btnLookUp.Text = "...";
            this.btnLookUp.Click += new System.EventHandler(this.btnLookUp_Click);
            // 
            // lcgCycleID
            // 
            this.lcgCycleID.AddBlankRow = false;
            this.lcgCycleID.ComboBoxCausesValidation = true;
            this.lcgCycleID.ComboBoxDataSource = null;
            this.lcgCycleID.ComboBoxDescriptionMember = "";
            this.lcgCycleID.ComboBoxDisplayMember = "";
            this.lcgCycleID.ComboBoxEnabled = true;
            this.lcgCycleID.ComboBoxItemHeight = 13;
            this.lcgCycleID.ComboBoxMaxDropDownItems = 8;
            this.lcgCycleID.ComboBoxMaxLength = 0;
            this.lcgCycleID.ComboBoxSelectedIndex = -1;
            this.lcgCycleID.ComboBoxSelectedItem = null;
            this.lcgCycleID.ComboBoxSelectedText = "";
            this.lcgCycleID.ComboBoxSelectedValue = null;
            this.lcgCycleID.ComboBoxShowDescription = false;
            this.lcgCycleID.ComboBoxSorted = false;
            this.lcgCycleID.ComboBoxTabIndex = 2;
            this.lcgCycleID.ComboBoxText = "";
            this.lcgCycleID.ComboBoxValueMember = "";
            this.lcgCycleID.ComboBoxWidth = 75;
            this.lcgCycleID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgCycleID.IsMandatory = true;
            this.lcgCycleID.IsRequired = false;
            this.lcgCycleID.LabelTabIndex = 0;
            this.lcgCycleID.LabelText = "Cycle";
            this.lcgCycleID.LabelWidth = 29;
            this.lcgCycleID.Location = new System.Drawing.Point(10, 112);
            this.lcgCycleID.Name = "lcgCycleID";
            this.lcgCycleID.Size = new System.Drawing.Size(75, 37);
            this.lcgCycleID.TabIndex = 40;
            this.lcgCycleID.Tag = "lcgCycleID";
            this.lcgCycleID.ViewEnabled = false;
            // 
            // ltgRoute
            // 
            this.ltgRoute.Expression = "";
            this.ltgRoute.IsMandatory = true;
            this.ltgRoute.IsRequired = false;
            this.ltgRoute.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp.LabelAlignment.Left;
            this.ltgRoute.LabelTabIndex = 0;
            this.ltgRoute.LabelText = "Description";
            this.ltgRoute.LabelWidth = 58;
            this.ltgRoute.Length = 0;
            this.ltgRoute.Location = new System.Drawing.Point(10, 66);
            this.ltgRoute.Name = "ltgRoute";
            this.ltgRoute.Size = new System.Drawing.Size(256, 36);
            this.ltgRoute.TabIndex = 30;
            this.ltgRoute.Tag = "ltgDescription";
            this.ltgRoute.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgRoute.TextBoxCausesValidation = true;
            this.ltgRoute.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgRoute.TextBoxEnabled = true;
            this.ltgRoute.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgRoute.TextBoxHeight = 20;
            this.ltgRoute.TextBoxMaxLength = 25;
            this.ltgRoute.TextBoxMultiline = false;
            this.ltgRoute.TextBoxPasswordChar = '\0';
            this.ltgRoute.TextBoxReadOnly = false;
            this.ltgRoute.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgRoute.TextBoxTabIndex = 2;
            this.ltgRoute.TextBoxText = "";
            this.ltgRoute.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgRoute.TextBoxWidth = 256;
            this.ltgRoute.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.AlphaNumericOnly;
            this.ltgRoute.ViewEnabled = false;
            // 
            // chkIsActive
            // 
            this.chkIsActive.Checked = true;
            this.chkIsActive.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkIsActive.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIsActive.Location = new System.Drawing.Point(87, 38);
            this.chkIsActive.Name = "chkIsActive";
            this.chkIsActive.Size = new System.Drawing.Size(75, 15);
            this.chkIsActive.TabIndex = 20;
            this.chkIsActive.Tag = "chkIsActive";
            this.chkIsActive.Text = "Active";
            // 
            // ltgRouteNo
            // 
            this.ltgRouteNo.Expression = "";
            this.ltgRouteNo.IsMandatory = true;
            this.ltgRouteNo.IsRequired = false;
            this.ltgRouteNo.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp.LabelAlignment.Left;
            this.ltgRouteNo.LabelTabIndex = 0;
            this.ltgRouteNo.LabelText = "Number:";
            this.ltgRouteNo.LabelWidth = 46;
            this.ltgRouteNo.Length = 0;
            this.ltgRouteNo.Location = new System.Drawing.Point(10, 20);
            this.ltgRouteNo.Name = "ltgRouteNo";
            this.ltgRouteNo.Size = new System.Drawing.Size(67, 36);
            this.ltgRouteNo.TabIndex = 10;
            this.ltgRouteNo.Tag = "ltgRouteNo";
            this.ltgRouteNo.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgRouteNo.TextBoxCausesValidation = true;
            this.ltgRouteNo.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgRouteNo.TextBoxEnabled = true;
            this.ltgRouteNo.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgRouteNo.TextBoxHeight = 20;
            this.ltgRouteNo.TextBoxMaxLength = 6;
            this.ltgRouteNo.TextBoxMultiline = false;
            this.ltgRouteNo.TextBoxPasswordChar = '\0';
            this.ltgRouteNo.TextBoxReadOnly = false;
            this.ltgRouteNo.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgRouteNo.TextBoxTabIndex = 2;
            this.ltgRouteNo.TextBoxText = "";
            this.ltgRouteNo.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgRouteNo.TextBoxWidth = 67;
            this.ltgRouteNo.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.AlphaNumericOnly;
            this.ltgRouteNo.ViewEnabled = false;
            // 
            // ltgWindowDays
            // 
            this.ltgWindowDays.AllowLeadingZero = false;
            this.ltgWindowDays.AllowNegative = true;
            this.ltgWindowDays.compareValidation = false;
            this.ltgWindowDays.ControlToCompare = null;
            this.ltgWindowDays.IsMandatory = false;
            this.ltgWindowDays.IsRequired = false;
            this.ltgWindowDays.LabelTabIndex = 0;
            this.ltgWindowDays.LabelText = "Window days:";
            this.ltgWindowDays.LabelWidth = 72;
            this.ltgWindowDays.Location = new System.Drawing.Point(10, 155);
            this.ltgWindowDays.MaximumValue = long.MaxValue;
            this.ltgWindowDays.MinimumValue = long.MinValue;
            this.ltgWindowDays.Name = "ltgWindowDays";
            this.ltgWindowDays.Size = new System.Drawing.Size(67, 36);
            this.ltgWindowDays.TabIndex = 60;
            this.ltgWindowDays.Tag = "ltgWindowDays";
            this.ltgWindowDays.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgWindowDays.TextBoxCausesValidation = true;
            this.ltgWindowDays.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgWindowDays.TextBoxEnabled = true;
            this.ltgWindowDays.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgWindowDays.TextBoxHeight = 20;
            this.ltgWindowDays.TextBoxMaxLength = 6;
            this.ltgWindowDays.TextBoxMultiline = false;
            this.ltgWindowDays.TextBoxPasswordChar = '\0';
            this.ltgWindowDays.TextBoxReadOnly = false;
            this.ltgWindowDays.TextBoxTabIndex = 2;
            this.ltgWindowDays.TextBoxText = "";
            this.ltgWindowDays.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgWindowDays.TextBoxWidth = 67;
            this.ltgWindowDays.ValueToCompare = null;
            this.ltgWindowDays.TextBoxTextChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.TextBoxTextChangedHandler(this.ltgWindowDays_TextBoxTextChanged);
            // 
            // chkWillAutomateReading
            // 
            this.chkWillAutomateReading.Checked = true;
            this.chkWillAutomateReading.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkWillAutomateReading.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkWillAutomateReading.Location = new System.Drawing.Point(87, 175);
            this.chkWillAutomateReading.Name = "chkWillAutomateReading";
            this.chkWillAutomateReading.Size = new System.Drawing.Size(120, 15);
            this.chkWillAutomateReading.TabIndex = 70;
            this.chkWillAutomateReading.Tag = "chkWillAutomateReading";
            this.chkWillAutomateReading.Text = "Automate reading";
            this.chkWillAutomateReading.CheckedChanged += new System.EventHandler(this.chkWillAutomateReading_CheckedChanged);
            // 
            // EditRoute
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(292, 250);
            this.Controls.Add(this.grpRouteDetail);
            this.Name = "EditRoute";
            this.Text = "Edit Route";
            this.PermissionChanged += new NORDABEX.UMS.FWK.UI.NordabexForms.PermissionChangedHandler(this.EditRoute_PermissionChanged);
            this.Controls.SetChildIndex(this.grpRouteDetail, 0);
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            this.grpRouteDetail.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		#region Properties
		public int RouteID
		{
			get
			{
				return this.intRouteID;
			} 
			set
			{
				this.intRouteID = value;
			}
		}

		public int CycleID
		{
			get
			{
				return this.intCycleID;
			}
			set
			{
				this.intCycleID = value;
			}
		}
		#endregion

		#region Forms Member Procedure

		/// <summary>
		/// Listen to FormLoad event
		/// </summary>
		public override void FormLoad()
		{
			base.FormLoad();

			//Create Temporary DataTable when New or Copy Option is selected.
			if (this.DataSource == null)
			{
				// The DataMember must be "BillRoute" because Save looks the table up by that
				// literal name, while other methods use DataMember.
				this.BuildDataSource("BillRoute");
				this.DataMember = "BillRoute";
			}

			//Set data binding to the controls on the form.
			this.SetDataBindings();
			// Attached only after SetDataBindings, so selection changes made while binding do not
			// reach the handler.
			lcgCycleID.ComboBoxSelectedIndexChanged += new ComboBoxSelectedIndexChangedHandler(lcgCycleID_ComboBoxSelectedIndexChanged);

			if (this.FormMode == FormModes.Amend)
			{
				// Reset so the zero check below captures the period of the cycle that is selected
				// at load.
				intBillPeriodID = 0;
				blnBillPeriodChanged = false;
				// The cast expects a non-null int in CycleID of row 0.
				intCycleID = (int) ( this.DataSource as DataSet ).Tables[this.DataMember].Rows[0]["CycleID"];
				if (lcgCycleID.ComboBoxSelectedItem != null)
				{
					// The selected item is a row of the table bound in PopulateBillCycle, so that
					// table must carry BillPeriod and BillPeriodID columns.
					DataRowView drvBillPeriod = ((DataRowView)lcgCycleID.ComboBoxSelectedItem);	
					
					if (intBillPeriodID == 0)
					{
						strBillPeriod = (string)drvBillPeriod["BillPeriod"];
						intBillPeriodID = (int)drvBillPeriod["BillPeriodID"];
						// Copied as the originals, which the cycle handler and OnClosing compare
						// against.
						intOrgnBillPeriodID = intBillPeriodID;
						strOrgnBillPeriod = strBillPeriod;
						// DisplayTextUpperCase and the window-days enabling below still run
						// whether or not a cycle row is selected at load.
					}
				}
			}
			else if (this.FormMode == FormModes.New)
			{
                // In New mode, defaults for window days and automate reading come from the
                // company's meter-read automation details; only the first row is used.
                DataTable dtblWindowDays = RemoteObjects.Invoke<ICodeLibraryUtils, DataTable>(objCLU => objCLU.ListMeterReadAutomationDetails(NORDABEXInit.CompanyID));

				if (dtblWindowDays.Rows.Count != 0 && dtblWindowDays != null)
				{
                    ((DataSet)(this.DataSource)).Tables[0].Rows[0]["WindowDays"] = dtblWindowDays.Rows[0]["WindowDays"].ToString();
                    ((DataSet)(this.DataSource)).Tables[0].Rows[0]["WillAutomateReading"] = dtblWindowDays.Rows[0]["WillAutomateReading"].ToString();
				}

			}

		    DisplayTextUpperCase();
			//By default Automate reading is true.
           
			if (chkWillAutomateReading.Checked)
			{
				// Repeats the checkbox handler's rule so the initial state matches the bound
				// checkbox value.
				ltgWindowDays.EnableControl(true);
				ltgWindowDays.IsMandatory = true;
			}
			else
			{
				ltgWindowDays.EnableControl(false);
				ltgWindowDays.IsMandatory =  false;
			}
		}

		/// <summary>
		/// Listen to PreLoadData method, load the combo box and lookup value 
		/// </summary>
		/// <returns></returns>
		public override bool PreLoadData()
		{			
			// A failure shows a message and returns false. A FacadeException shows its own text;
			// other exceptions go through CustomMessage as Fatal.
			try
			{
				PopulateBillCycle();
				return true;
			}
			catch( FacadeException serviceError )
			{
				MessageBox.Show(this,serviceError.Message,this.Text,MessageBoxButtons.OK,MessageBoxIcon.Error);			
			}
			catch(Exception exp)
			{
				MessageBox.Show(this, CustomMessage.Get(exp,Utils.Enumerations.ErrorType .Fatal ),this.Text,MessageBoxButtons.OK,MessageBoxIcon.Error);			
			}
			return false;
		}
		#endregion

		#region Forms Event Handler

		private void btnLookUp_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Opens the cycle editor modally so a cycle can be added; the using block disposes
				// it afterwards.
				using(EditCycle frmEditCycle = new EditCycle())
				{
					frmEditCycle.FormID = 119;
					frmEditCycle.FormParent = this;

					if (frmEditCycle.ShowDialog(this) == DialogResult.OK)
					{
						if (this.FormMode == FormModes.Amend)
						{
							// In Amend mode the handler is detached while the combo is rebound, so
							// rebinding cannot raise the bill-period prompt.
							lcgCycleID.ComboBoxSelectedIndexChanged -= new ComboBoxSelectedIndexChangedHandler(lcgCycleID_ComboBoxSelectedIndexChanged);
						}
					
						PopulateBillCycle();

						if (this.FormMode == FormModes.Amend)
						{
							lcgCycleID.ComboBoxSelectedIndexChanged += new ComboBoxSelectedIndexChangedHandler(lcgCycleID_ComboBoxSelectedIndexChanged);
						}
						(this.DataSource as DataSet).Tables[this.DataMember].Rows[0]["CycleID"] = frmEditCycle.CycleID;
						lcgCycleID.ComboBoxSelectedValue = frmEditCycle.CycleID;
					}
				}
			}
			catch( FacadeException serviceError )
			{
				MessageBox.Show(this,serviceError.Message,this.Text,MessageBoxButtons.OK,MessageBoxIcon.Error);			
			}
			catch(Exception exp)
			{
				MessageBox.Show(this, CustomMessage.Get(exp,Utils.Enumerations.ErrorType .Fatal ),this.Text,MessageBoxButtons.OK,MessageBoxIcon.Error);			
			}
		}
		#endregion

		#region Main Member Procedure		
		/// <summary>
		///Method used to populate Bill Cycle combo box
		/// </summary>		
		private void PopulateBillCycle()
		{
			//Get Bill Cycle based on CompanyID
			DataTable dtbCycle = RemoteObjects.Invoke<ICodeLibrary, DataTable>(objCodeLibrary => objCodeLibrary.ListBillCycle(NORDABEXInit.CompanyID, true));
          
				// Bind Bill Cycle Combo box control with Cycle Code, Cycle and CycleID fields
				lcgCycleID.Bind(dtbCycle,"CycleCode","CycleID","Cycle");
		}

		/// <summary>
		/// Add or Edit Route based on selected option NEW or Edit to Database
		/// </summary>
		/// <returns>
		/// Returns true if the Add or Edit is success. Otherwise returns false.
		/// </returns>
		protected override bool Save()
		{
			try
			{
				// Each column is added and filled only when it is missing, so an existing
				// UserAltered or CompanyID value in row 0 is left as it is.
				if (!(this.DataSource as DataSet).Tables["BillRoute"].Columns.Contains("UserAltered"))
				{
					(this.DataSource as DataSet).Tables["BillRoute"].Columns.Add("UserAltered");
					(this.DataSource as DataSet).Tables["BillRoute"].Rows[0]["UserAltered"] = NORDABEX.UMS.Client.Common.NORDABEXInit.UserIDNo;
				}
				if (!(this.DataSource as DataSet).Tables["BillRoute"].Columns.Contains("CompanyID"))
				{
					(this.DataSource as DataSet).Tables["BillRoute"].Columns.Add("CompanyID");
					(this.DataSource as DataSet).Tables["BillRoute"].Rows[0]["CompanyID"] = NORDABEX.UMS.Client.Common.NORDABEXInit.CompanyID;
				}

			    string strXML = ((DataSet) (this.DataSource)).GetXml();

				// Every mode other than New goes to the edit call.
				if(this.FormMode == FormModes.New)
				{				
					RemoteObjects.Invoke<ICodeLibrary>(objCodeLibrary => objCodeLibrary.CreateBillRoute( strXML ));
                }
				else
				{
					RemoteObjects.Invoke<ICodeLibrary>(objCodeLibrary => objCodeLibrary.EditBillRoute( strXML ));
				}
                return true;
			}
			catch(FacadeException serviceError)
			{
				// Both failure paths show a message and return false. A FacadeException is
				// formatted with the form's eprValidate provider.
				MessageBox.Show(this, CustomMessage.Get(serviceError,this.eprValidate,this),this.Text,MessageBoxButtons.OK,MessageBoxIcon.Error);
				return false;
			}
			catch(Exception exp)
			{
				MessageBox.Show(this, CustomMessage.Get(exp,Utils.Enumerations.ErrorType .NonFatal ),this.Text,MessageBoxButtons.OK,MessageBoxIcon.Error);
				return false;
			}
		}

		#endregion

		#region EventHandlers
		private void EditRoute_PermissionChanged(FormMode enmMode)
		{ 
			// Only View mode touches the button, and no other mode re-enables it here.
			if (enmMode == NORDABEX.UMS.FWK.UI.FormMode.View)
			{
				btnLookUp.Enabled = false;
			}
		}
		#endregion

		#region EventHandlers
		private void lcgCycleID_ComboBoxSelectedIndexChanged()
		{
			if (lcgCycleID.ComboBoxSelectedItem != null)
			{
				DataRowView drvBillPeriod = ((DataRowView)lcgCycleID.ComboBoxSelectedItem);	
				// This captures the period on the first call after load, before any comparison.
				if(intBillPeriodID == 0 )
				{
					strBillPeriod = (string)drvBillPeriod["BillPeriod"];
					intBillPeriodID = (int)drvBillPeriod["BillPeriodID"];
				}

				// Example: the original period ID is 2. Picking a cycle with ID 3 prompts; on Yes,
				// the flag becomes true and intBillPeriodID becomes 3. Picking a cycle with ID 2
				// afterwards skips the prompt, because 2 is the original, and the flag ends false.
				if (this.FormMode == FormModes.Amend && intBillPeriodID != (int)drvBillPeriod["BillPeriodID"])
				{
					if ( (intOrgnBillPeriodID != (int)drvBillPeriod["BillPeriodID"]) && blnBillPeriodChanged == false )
					{

						// The default button is No. On No, the row's CycleID is restored to the
						// last accepted cycle and the method returns before updating any period or
						// cycle state.
						if(MessageBox.Show(this,
							string.Format(ResourceHolder.GetMessage("479"), strBillPeriod,
                                drvBillPeriod["BillPeriod"]),
							this.Text, MessageBoxButtons.YesNo,
							MessageBoxIcon.Warning,MessageBoxDefaultButton.Button2) == DialogResult.No)  
						{
							(this.DataSource as DataSet).Tables[this.DataMember].Rows[0]["CycleID"] = intCycleID;
							return;
						}


					}
						
					// The flag is cleared again when the newly accepted period is the original
					// one, so OnClosing only reports a change that is still in effect.
					blnBillPeriodChanged = true;

					if (intOrgnBillPeriodID == (int)drvBillPeriod["BillPeriodID"])
					{
						blnBillPeriodChanged = false;
					}
				}

				strBillPeriod = (string)drvBillPeriod["BillPeriod"];
				intBillPeriodID = (int)drvBillPeriod["BillPeriodID"];
				intCycleID = (int)drvBillPeriod["CycleID"];
			
				// Sets the upper limit for window days from the period ID: 1, 2, 3, 4 and 5 allow
				// at most 30, 60, 90, 180 and 365. Any other ID removes the limit. For example, ID
				// 3 rejects 120.
				if(intBillPeriodID == 1 )
				{
					ltgWindowDays.compareValidation = true;
					ltgWindowDays.Operator = ValidationCompareOperator.LessThanOrEqual;
					ltgWindowDays.ValueToCompare = "30";				
				}
				else if(intBillPeriodID == 2 )
				{
					ltgWindowDays.compareValidation = true;
					ltgWindowDays.Operator = ValidationCompareOperator.LessThanOrEqual;
					ltgWindowDays.ValueToCompare = "60";				
				}
				else if(intBillPeriodID == 3 )
				{
					ltgWindowDays.compareValidation = true;
					ltgWindowDays.Operator = ValidationCompareOperator.LessThanOrEqual;
					ltgWindowDays.ValueToCompare = "90";				
				}
				else if(intBillPeriodID == 4 )
				{
					ltgWindowDays.compareValidation = true;
					ltgWindowDays.Operator = ValidationCompareOperator.LessThanOrEqual;
					ltgWindowDays.ValueToCompare = "180";				
				}
				else if(intBillPeriodID == 5 )
				{
					ltgWindowDays.compareValidation = true;
					ltgWindowDays.Operator = ValidationCompareOperator.LessThanOrEqual;
					ltgWindowDays.ValueToCompare = "365";				
				}
				else
				{
					ltgWindowDays.compareValidation = false;
					ltgWindowDays.Operator = ValidationCompareOperator.None;
					ltgWindowDays.ValueToCompare = null;			
				}
			}
		}
		#endregion

		//Message Box displays when changing from one BillPeriod to another BillPeriod
		protected override void OnClosing(CancelEventArgs e)
		{
			base.OnClosing(e);

			// The message appears only when closing is not cancelled, the result is OK and an
			// accepted period change is still in effect. It shows the original period, then the
			// current one.
			if (!e.Cancel)
			{
				if( this.DialogResult == DialogResult.OK)
				{
					if (blnBillPeriodChanged)
					{
						MessageBox.Show(this, string.Format(ResourceHolder.GetMessage("480"), strOrgnBillPeriod, strBillPeriod), this.Text,
							 MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
				}
			}
		}
         
		//Window Days is mandatory if Automate Reading is checked
		private void chkWillAutomateReading_CheckedChanged(object sender, System.EventArgs e)
		{
			if (chkWillAutomateReading.Checked)
			{
				ltgWindowDays.EnableControl(true);
				ltgWindowDays.IsMandatory = true;
			}
			else
			{
				// Unchecking removes the compare rule as well. Checking again does not restore it
				// until the cycle or text handler runs.
				ltgWindowDays.EnableControl(false);
				ltgWindowDays.IsMandatory = false;
				ltgWindowDays.compareValidation = false;
				ltgWindowDays.Operator = ValidationCompareOperator.None;
				ltgWindowDays.ValueToCompare = null;
			}
		}

        //Validating Window Days if Automate Reading is checked and text changes
		private void ltgWindowDays_TextBoxTextChanged()
		{
			// A null selected item casts to null and skips the block; an item of another type
			// would throw here.
			DataRowView drvBillPeriod = ((DataRowView)lcgCycleID.ComboBoxSelectedItem);	
           
			if (drvBillPeriod != null)
			{
				if(intBillPeriodID == 0 )
				{
					strBillPeriod = (string)drvBillPeriod["BillPeriod"];
					intBillPeriodID = (int)drvBillPeriod["BillPeriodID"];
				}
				
				// The period is reread from the current selection on each text change. Because
				// this overwrites intBillPeriodID, the cycle handler's next comparison starts from
				// the selection seen here.
				strBillPeriod = (string)drvBillPeriod["BillPeriod"];
				intBillPeriodID = (int)drvBillPeriod["BillPeriodID"];
				
				if(intBillPeriodID == 1 )
				{
					ltgWindowDays.compareValidation = true;
					ltgWindowDays.Operator = ValidationCompareOperator.LessThanOrEqual;
					ltgWindowDays.ValueToCompare = "30";
				}
				else if(intBillPeriodID == 2 )
				{
					ltgWindowDays.compareValidation = true;
					ltgWindowDays.Operator = ValidationCompareOperator.LessThanOrEqual;
					ltgWindowDays.ValueToCompare = "60";
				}
				else if(intBillPeriodID == 3 )
				{
					ltgWindowDays.compareValidation = true;
					ltgWindowDays.Operator = ValidationCompareOperator.LessThanOrEqual;
					ltgWindowDays.ValueToCompare = "90";			
				}
				else if(intBillPeriodID == 4 )
				{
					ltgWindowDays.compareValidation = true;
					ltgWindowDays.Operator = ValidationCompareOperator.LessThanOrEqual;
					ltgWindowDays.ValueToCompare = "180";
				}
				else if(intBillPeriodID == 5 )
				{
					ltgWindowDays.compareValidation = true;
					ltgWindowDays.Operator = ValidationCompareOperator.LessThanOrEqual;
					ltgWindowDays.ValueToCompare = "365";
				}
				else
				{
					ltgWindowDays.compareValidation = false;
					ltgWindowDays.Operator = ValidationCompareOperator.None;
					ltgWindowDays.ValueToCompare = null;
				}
			}

		}
        private void DisplayTextUpperCase()
        {
            // Only the route number is forced to upper case; the description keeps its designer
            // casing of Normal.
            if (NORDABEXInit.IsTextUpperCase)
            {
                ltgRouteNo.NordabexTextBox.CharacterCasing =
                    CharacterCasing.Upper;
            }
        }

    }
}
