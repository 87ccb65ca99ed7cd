/*
 * A WinForms edit dialog that loads one property's billing details from a remote service. It shows
 * the property's address as read-only text and lets the user edit each service's allocation type,
 * actual amount and actual usage in a grid. PreLoadData builds the grid styles first, then fetches
 * a two-table DataSet for PropertyID, names the tables and binds them. Save stamps the current
 * user ID on the edited rows, turns the form data into XML and sends it to the remote
 * CreatePropertyBillingInfo. PropertyID has to be set before loading, and the Billing History
 * button opens a child dialog for the same property.
 */
#region Using directives.

using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Button;
using NORDABEX.UMS.FWK.UI.CheckBox;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.FWK.UI.TextBox;
using NORDABEX.UMS.Interfaces;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

#endregion

namespace NORDABEX.UMS.Client.Forms.Property
{
    using Common = NORDABEX.UMS.Client.Common;
	/// <summary>
	/// Summary description for PropertyBillingInfo.
	/// </summary>
	public class PropertyBillingInfo : NordabexBaseEditForm
	{
		#region VARIABLE DECLARATION

		private NordabexGroupBox grpProperty;
		private NordabexGroupBox grpServiceDetails;
		private NordabexLblPrcTxtGrp ltgCommonArea;
		private NordabexCheckBox chkIncludeVacantUnits;
		private NordabexDataGridBaseEx grdServiceDetails;
		private System.ComponentModel.IContainer components;
		private NordabexLblDatePickerControl ldtBillDate;
		private StringTextBox txtPropInfo;
		private NordabexButtonBase btnBillingHistory;
		private int intPropertyID;
		private DataSet dtsPropertyInfo;

		#endregion

		#region Constructor and Destructor

		public PropertyBillingInfo()
		{
			InitializeComponent();
			// InitializeComponent sets ReadOnly to true, so this line must run after it for the
			// editable grid columns to accept input.
			this.grdServiceDetails.ReadOnly = false;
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

		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.grpProperty = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
			this.ldtBillDate = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
			this.chkIncludeVacantUnits = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
			this.ltgCommonArea = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblPrcTxtGrp();
			this.grpServiceDetails = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
			this.grdServiceDetails = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridBaseEx(this.components);
			this.txtPropInfo = new NORDABEX.UMS.FWK.UI.TextBox.StringTextBox(this.components);
			this.btnBillingHistory = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
			this.grpProperty.SuspendLayout();
			this.grpServiceDetails.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grdServiceDetails)).BeginInit();
			this.SuspendLayout();
			// 
			// ocgOKCancel
			// 
			this.ocgOKCancel.Location = new System.Drawing.Point(325, 425);
			this.ocgOKCancel.Name = "ocgOKCancel";
			// 
			// grpProperty
			// 
			this.grpProperty.Controls.Add(this.txtPropInfo);
			this.grpProperty.Controls.Add(this.ldtBillDate);
			this.grpProperty.Controls.Add(this.chkIncludeVacantUnits);
			this.grpProperty.Controls.Add(this.ltgCommonArea);
			this.grpProperty.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpProperty.Location = new System.Drawing.Point(10, 20);
			this.grpProperty.Name = "grpProperty";
			this.grpProperty.Size = new System.Drawing.Size(464, 220);
			this.grpProperty.TabIndex = 1;
			this.grpProperty.TabStop = false;
			this.grpProperty.Tag = "grpPropDetails";
			this.grpProperty.Text = "Property details";
			// 
			// ldtBillDate
			// 
			this.ldtBillDate.CompareWith = null;
			this.ldtBillDate.DatePickerCausesValidation = true;
			this.ldtBillDate.DatePickerEnabled = true;
			this.ldtBillDate.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
			this.ldtBillDate.DatePickerMaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
			this.ldtBillDate.DatePickerMinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
			this.ldtBillDate.DatePickerValue = new System.DateTime(2006, 5, 15, 13, 32, 20, 809);
			this.ldtBillDate.DatePickerWidth = 90;
			this.ldtBillDate.IsMandatory = false;
			this.ldtBillDate.IsRequired = false;
			this.ldtBillDate.LabelText = "Bill date:";
			this.ldtBillDate.LabelWidth = 48;
			this.ldtBillDate.Location = new System.Drawing.Point(10, 174);
			this.ldtBillDate.Name = "ldtBillDate";
			this.ldtBillDate.Operator = ((NORDABEX.UMS.FWK.UI.ValidationCompareOperator)(216));
			this.ldtBillDate.ShowUpDown = false;
			this.ldtBillDate.Size = new System.Drawing.Size(90, 36);
			this.ldtBillDate.TabIndex = 6;
			this.ldtBillDate.ValueToCompare = null;
			this.chkIncludeVacantUnits.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkIncludeVacantUnits.Location = new System.Drawing.Point(10, 140);
			this.chkIncludeVacantUnits.Name = "chkIncludeVacantUnits";
			this.chkIncludeVacantUnits.Size = new System.Drawing.Size(120, 24);
			this.chkIncludeVacantUnits.TabIndex = 5;
			this.chkIncludeVacantUnits.Text = "Include vacant units";
			// 
			// ltgCommonArea
			// 
			this.ltgCommonArea.AllowNegative = true;
			this.ltgCommonArea.compareValidation = false;
			this.ltgCommonArea.ControlToCompare = null;
			this.ltgCommonArea.IsMandatory = true;
			this.ltgCommonArea.IsRequired = false;
			this.ltgCommonArea.LabelTabIndex = 0;
			this.ltgCommonArea.LabelText = "Common area decuction:";
			this.ltgCommonArea.LabelWidth = 131;
			this.ltgCommonArea.Location = new System.Drawing.Point(10, 94);
			this.ltgCommonArea.MaximumValue = ((float)(100));
			this.ltgCommonArea.MinimumValue = ((float)(0));
			this.ltgCommonArea.Name = "ltgCommonArea";
			this.ltgCommonArea.Size = new System.Drawing.Size(126, 36);
			this.ltgCommonArea.TabIndex = 4;
			this.ltgCommonArea.TextBoxBackColor = System.Drawing.SystemColors.Window;
			this.ltgCommonArea.TextBoxCausesValidation = true;
			this.ltgCommonArea.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.ltgCommonArea.TextBoxEnabled = true;
			this.ltgCommonArea.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
			this.ltgCommonArea.TextBoxHeight = 20;
			this.ltgCommonArea.TextBoxMaxLength = 6;
			this.ltgCommonArea.TextBoxMultiline = false;
			this.ltgCommonArea.TextBoxPasswordChar = '\0';
			this.ltgCommonArea.TextBoxReadOnly = false;
			this.ltgCommonArea.TextBoxTabIndex = 2;
			this.ltgCommonArea.TextBoxText = "";
			this.ltgCommonArea.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.ltgCommonArea.TextBoxWidth = 126;
			this.ltgCommonArea.ValueToCompare = null;
			// 
			// grpServiceDetails
			// 
			this.grpServiceDetails.Controls.Add(this.grdServiceDetails);
			this.grpServiceDetails.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpServiceDetails.Location = new System.Drawing.Point(10, 250);
			this.grpServiceDetails.Name = "grpServiceDetails";
			this.grpServiceDetails.Size = new System.Drawing.Size(464, 160);
			this.grpServiceDetails.TabIndex = 2;
			this.grpServiceDetails.TabStop = false;
			this.grpServiceDetails.Text = "Service details";
			// 
			// grdServiceDetails
			// 
			this.grdServiceDetails.CaptionVisible = false;
			this.grdServiceDetails.DataMember = "";
			this.grdServiceDetails.EnableMultipleSelection = true;
			this.grdServiceDetails.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.grdServiceDetails.HeaderKey = null;
			this.grdServiceDetails.IsColumnResized = false;
			this.grdServiceDetails.Location = new System.Drawing.Point(10, 20);
			this.grdServiceDetails.Name = "grdServiceDetails";
			this.grdServiceDetails.Position = -1;
			this.grdServiceDetails.PrimaryKey = null;
			this.grdServiceDetails.ReadOnly = true;
			this.grdServiceDetails.RowHeadersVisible = false;
			this.grdServiceDetails.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.WithCurrentItemUpdate;
			this.grdServiceDetails.Size = new System.Drawing.Size(446, 130);
			this.grdServiceDetails.TabIndex = 0;
			this.grdServiceDetails.WillNotifyStateChange = true;
			// 
			// txtPropInfo
			// 
			this.txtPropInfo.Expression = "";
			this.txtPropInfo.IsMandatory = false;
			this.txtPropInfo.IsValid = true;
			this.txtPropInfo.IsValidated = false;
			this.txtPropInfo.Length = 0;
			this.txtPropInfo.Location = new System.Drawing.Point(10, 20);
			this.txtPropInfo.MessageKey = null;
			this.txtPropInfo.Multiline = true;
			this.txtPropInfo.Name = "txtPropInfo";
			this.txtPropInfo.ReadOnly = true;
			this.txtPropInfo.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtPropInfo.Size = new System.Drawing.Size(238, 64);
			this.txtPropInfo.TabIndex = 7;
			this.txtPropInfo.Text = "";
			this.txtPropInfo.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.AlphaNumeric;
			this.txtPropInfo.ViewEnabled = false;
			// 
			// btnBillingHistory
			// 
			this.btnBillingHistory.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnBillingHistory.Enabled = true;
			this.btnBillingHistory.Image = null;
			this.btnBillingHistory.Location = new System.Drawing.Point(10, 425);
			this.btnBillingHistory.Name = "btnBillingHistory";
			this.btnBillingHistory.SelectNextWhenDisabled = true;
			this.btnBillingHistory.Size = new System.Drawing.Size(85, 23);
			this.btnBillingHistory.TabIndex = 151;
			this.btnBillingHistory.Text = "Billing History";
			this.btnBillingHistory.Tag = "btnBillingHistory";
			this.btnBillingHistory.Click += new System.EventHandler(this.btnBillingHistory_Click);
			// 
			// PropertyBillingInfo
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(490, 455);
			this.Controls.Add(this.btnBillingHistory);
			this.Controls.Add(this.grpServiceDetails);
			this.Controls.Add(this.grpProperty);
			this.Name = "PropertyBillingInfo";
			this.Text = "Billing Information";
			this.Controls.SetChildIndex(this.grpProperty, 0);
			this.Controls.SetChildIndex(this.grpServiceDetails, 0);
			this.Controls.SetChildIndex(this.ocgOKCancel, 0);
			this.Controls.SetChildIndex(this.btnBillingHistory,0);
			this.grpProperty.ResumeLayout(false);
			this.grpServiceDetails.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.grdServiceDetails)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region OVERRIDDEN METHODS

		public override bool PreLoadData()
		{
			ApplyGridStyles();

			// Passes whatever PropertyID holds at load time; if it was never set, that is zero.
			dtsPropertyInfo=NORDABEX.UMS.Client.Utils.RemoteObjects.Invoke<IPropertyUtils,DataSet>
			(
				objPropertyUtils=>objPropertyUtils.PrePopulatePropertyBillInfo(intPropertyID)
			);

			// Tables are renamed by position, so the first result table must be the property row
			// and the second the services. These names must match the DataMember below, the table
			// style MappingName and the lookups in Save.
			dtsPropertyInfo.Tables[0].TableName="PropertyInfo";
			dtsPropertyInfo.Tables[1].TableName="ServiceDetails";

			//Binding Data
			this.DataSource=this.dtsPropertyInfo;
			this.DataMember="PropertyInfo";
			this.SetDataBindings();

            var sbPropInfo = new System.Text.StringBuilder();

            // Reads Rows[0] without a check, so an empty property table throws here.
            AppendToBuilder(sbPropInfo,dtsPropertyInfo.Tables[0].Rows[0]["PropertyName"]);
            AppendToBuilder(sbPropInfo,dtsPropertyInfo.Tables[0].Rows[0]["StreetName"]);
            AppendToBuilder(sbPropInfo,dtsPropertyInfo.Tables[0].Rows[0]["Address1"]);
            AppendToBuilder(sbPropInfo,dtsPropertyInfo.Tables[0].Rows[0]["Address2"]);
            AppendToBuilder(sbPropInfo,dtsPropertyInfo.Tables[0].Rows[0]["CityStateZip"]);
            AppendToBuilder(sbPropInfo,dtsPropertyInfo.Tables[0].Rows[0]["CountryName"]);


			this.txtPropInfo.Text=sbPropInfo.ToString();

			// Turning off AllowNew stops the grid from offering a blank row for new services.
			// AcceptChanges then marks the loaded data as unchanged before it is shown.
			dtsPropertyInfo.Tables["ServiceDetails"].DefaultView.AllowNew=false;
			dtsPropertyInfo.AcceptChanges();
			this.grdServiceDetails.DataSource=this.dtsPropertyInfo.Tables["ServiceDetails"];

			return base.PreLoadData ();
		}

		private void AppendToBuilder(StringBuilder sbPropInfo, object value)
		{
			// Skips null, empty and whitespace-only values; DBNull also prints as empty, so it is
			// skipped too. Each kept value after the first is preceded by a newline. For example,
			// "Oak Court", "" and "Springfield" give "Oak Court" and "Springfield" on two lines.
			if(value != null && value.ToString().Trim().Length > 0)
				if (sbPropInfo.Length > 0)
					sbPropInfo.AppendFormat("{0}{1}", Environment.NewLine, value);
				else
					sbPropInfo.Append(value);
			return;
		}

		private void ApplyGridStyles()
		{

			// The style applies only while MappingName equals the ServiceDetails table name.
			DataGridTableStyle objTableStyle=new DataGridTableStyle();
 
			objTableStyle.MappingName = "ServiceDetails";
			objTableStyle.ReadOnly=false;
			objTableStyle.RowHeadersVisible=false;

			//Service
			DataGridStringColumn objService=new DataGridStringColumn();
			objService.MappingName="Service";
			objService.Width=130;
			objService.ReadOnly=true;
			objTableStyle.GridColumnStyles.Add(objService);

			// Allocation type
			DataTable dtbAllocationType=RemoteObjects.Invoke<IRUBSUtils,DataTable>
			(
				objRubsUtils=>objRubsUtils.ListAllocationType()
			);

			// Shows the AllocationType text but stores AllocationTypeID in the row; the list is
			// fetched again each time the form loads.
			DataGridComboBoxColumn objAllocationType=new DataGridComboBoxColumn();
			objAllocationType.MappingName="AllocationTypeID";
			objAllocationType.DataSource=dtbAllocationType.DefaultView;
			objAllocationType.DisplayMember="AllocationType";
			objAllocationType.ValueMember ="AllocationTypeID";
			objAllocationType.Width=132;
			objAllocationType.ReadOnly=false;    
			objTableStyle.GridColumnStyles.Add(objAllocationType);

			// Actual Amount
			DataGridDecimalColumn objActualAmount=new DataGridDecimalColumn();
			objActualAmount.MappingName="ActualAmount";
			objActualAmount.Width=90;
			objActualAmount.ReadOnly=false;
			objTableStyle.GridColumnStyles.Add(objActualAmount);

			DataGridDecimalColumn objActualUsage=new DataGridDecimalColumn();
			objActualUsage.MappingName="ActualUsage";
			objActualUsage.Width=90;
			objActualUsage.ReadOnly=false;
			objTableStyle.GridColumnStyles.Add(objActualUsage);


			this.grdServiceDetails.TableStyles.Add(objTableStyle);

		}

		#endregion

		#region PROPERTIES

		protected internal int PropertyID
		{
			get
			{
				return intPropertyID;
			}

			set
			{
                intPropertyID = value;
			}
		}

		#endregion

		#region EVENT HANDLERS

		protected override bool Save()
		{

			try
			{
				// Stamped before GetXML so that the user ID is part of the XML that is sent.
				dtsPropertyInfo.Tables["PropertyInfo"].Rows[0]["UserAltered"] = NORDABEXInit.UserIDNo;

				foreach(DataRow drValue in dtsPropertyInfo.Tables["ServiceDetails"].Rows)
				{
					// Only services with an allocation type chosen get the user stamp; rows left
					// at DBNull are not stamped.
					if((drValue["AllocationTypeID"] !=null) && (drValue["AllocationTypeID"] != DBNull.Value))
					{										
					  drValue["UserAltered"] = NORDABEXInit.UserIDNo;
					}
				}
            
				string strXml = base.GetXML();
					
				NORDABEX.UMS.Client.Utils.RemoteObjects.Invoke<IProperty,int>
					(
						objProperty=>objProperty.CreatePropertyBillingInfo(strXml)
					);
				
				// The base save runs only after the remote call returns without throwing; any
				// exception is shown to the user and the method returns false.
				return base.Save(); 
			}
			catch(FacadeException exFacExp)
			{
				MessageBox.Show(this, Common.CustomMessage.Get(exFacExp, this.eprValidate, this), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch(Exception exSystemExp)
			{
				MessageBox.Show(this, Common.CustomMessage.Get(exSystemExp), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

			return false;
		}

		#endregion

		private void btnBillingHistory_Click(object sender, EventArgs e)
		{
			// The using block disposes the history dialog once its modal session closes.
			using(PropertyBillingHistory objPropBillHist = new PropertyBillingHistory())
			{
				objPropBillHist.PropertyID = intPropertyID;
				objPropBillHist.ShowDialog(this);
			}
		}

	}


}
