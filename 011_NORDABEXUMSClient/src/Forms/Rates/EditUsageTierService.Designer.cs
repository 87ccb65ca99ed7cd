using System;
using System.Data;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.Interfaces;
using Enumerations = NORDABEX.UMS.Client.Utils.Enumerations;

namespace NORDABEX.UMS.Client.Forms.Rates
{
	using Common = NORDABEX.UMS.Client.Common;
	public class EditUsageTierService : NordabexBaseEditForm
	{
		#region Auto Generated..

		private FWK.UI.GroupBox.NordabexGroupBox grpConsumptionDetails;
		private FWK.UI.NordabexBtnGrp.NordabexLblCurTxtGrp ltgCostPerUnit;
		private FWK.UI.NordabexBtnGrp.NordabexLblDecTxtGrp ltgUnitVolume;
		private FWK.UI.NordabexBtnGrp.NordabexLblDecTxtGrp ltgVolumeAllocation;
		private FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp ltgTierNo;
		private ToolTip ttptoolTip1;
		private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpEffectiveDate;
		private System.ComponentModel.IContainer components;

		#endregion

		private int intRateID = 0;
		private int intMode;
		private int intRateDetailID;
		private bool blnUsedInBilling;
		private bool blnNegativeCost = false;
		private FWK.UI.CheckBox.NordabexCheckBox chkTierMultiplierExcluded;
		private DataTable dtbRatesInBill;

		public int Mode
		{
			set { this.intMode = value; }
			get { return this.intMode; }
		}

		public int RateID
		{
			set { this.intRateID = value; }
			get { return this.intRateID; }
		}

		public int RateDetailID
		{
			set { this.intRateDetailID = value; }
			get { return this.intRateDetailID; }
		}

		public int RDTypeID
		{
			set { this.intRDTypeID = value; }
			get { return intRDTypeID; }
		}

		public bool AllowNegativeCost
		{
			set { this.blnNegativeCost = value; }
			get { return this.blnNegativeCost; }
		}

		public DataTable ConsumTier
		{
			set
			{
				this.dtbRateTier = value;
			}
			get
			{
				return dtbRateTier;
			}
		}
		public DataTable ConsumptionTierDetais
		{
			set
			{
				this.dtbConsumptionTierDetais = value;
			}
			get
			{
				return dtbConsumptionTierDetais;
			}
		}

		private DataSet dsConsumptionTierDetail = new DataSet("ConsumptionRateDetails");
		private DataTable dtbConsumptionTierDetais = new DataTable("tblRateTier");
		private DataTable dtbTier = new DataTable("tblRateTier");
		private int intRDTypeID = 1;
		private DataTable dtbRateTier = new DataTable();
		#region Constructor.................

		public EditUsageTierService()
		{
			// This call is required by the Windows Form Designer.
			this.InitializeComponent();
			this.ttptoolTip1 = new System.Windows.Forms.ToolTip(this.components);
		}

		#endregion

		#region Dispose....................
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (this.components != null)
				{
					this.components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Windows Form Designer generated code....
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.grpConsumptionDetails = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.chkTierMultiplierExcluded = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.ldpEffectiveDate = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
			this.ltgTierNo = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp();
			this.ltgVolumeAllocation = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDecTxtGrp();
			this.ltgUnitVolume = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDecTxtGrp();
			this.ltgCostPerUnit = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCurTxtGrp();
			this.ttptoolTip1 = new System.Windows.Forms.ToolTip(this.components);
			((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
			this.grpConsumptionDetails.SuspendLayout();
			this.SuspendLayout();
			// 
			// ocgOKCancel
			// 
			this.ocgOKCancel.CancelBtnVisible = true;
			this.ocgOKCancel.Location = new System.Drawing.Point(139, 214);
			this.ocgOKCancel.TabIndex = 60;
			// 
			// grpConsumptionDetails
			// 
			this.grpConsumptionDetails.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.grpConsumptionDetails.Controls.Add(this.chkTierMultiplierExcluded);
			this.grpConsumptionDetails.Controls.Add(this.ldpEffectiveDate);
			this.grpConsumptionDetails.Controls.Add(this.ltgTierNo);
			this.grpConsumptionDetails.Controls.Add(this.ltgVolumeAllocation);
			this.grpConsumptionDetails.Controls.Add(this.ltgUnitVolume);
			this.grpConsumptionDetails.Controls.Add(this.ltgCostPerUnit);
			this.grpConsumptionDetails.Location = new System.Drawing.Point(10, 10);
			this.grpConsumptionDetails.Name = "grpConsumptionDetails";
			this.grpConsumptionDetails.Size = new System.Drawing.Size(282, 179);
			this.grpConsumptionDetails.TabIndex = 0;
			this.grpConsumptionDetails.TabStop = false;
			this.grpConsumptionDetails.Text = "Consumption details";
			// 
			// chkTierMultiplierExcluded
			// 
			this.chkTierMultiplierExcluded.AutoSize = true;
			this.chkTierMultiplierExcluded.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkTierMultiplierExcluded.Location = new System.Drawing.Point(10, 155);
			this.chkTierMultiplierExcluded.Name = "chkTierMultiplierExcluded";
			this.chkTierMultiplierExcluded.Size = new System.Drawing.Size(185, 18);
			this.chkTierMultiplierExcluded.TabIndex = 51;
			this.chkTierMultiplierExcluded.Text = "TIER MULTIPLIER EXCLUDED";
			this.chkTierMultiplierExcluded.UseVisualStyleBackColor = false;
			// 
			// ldpEffectiveDate
			// 
			this.ldpEffectiveDate.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
			this.ldpEffectiveDate.DatePickerValue = new System.DateTime(2003, 10, 9, 0, 0, 0, 0);
			this.ldpEffectiveDate.LabelText = "Effective date:";
			this.ldpEffectiveDate.Location = new System.Drawing.Point(124, 66);
			this.ldpEffectiveDate.Name = "ldpEffectiveDate";
			this.ldpEffectiveDate.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.DataTypeCheck;
			this.ldpEffectiveDate.Size = new System.Drawing.Size(90, 36);
			this.ldpEffectiveDate.TabIndex = 50;
			this.ldpEffectiveDate.Tag = "dtpEffectiveDate";
			// 
			// ltgTierNo
			// 
			this.ltgTierNo.AllowLeadingZero = false;
			this.ltgTierNo.AllowNegative = false;
			this.ltgTierNo.compareValidation = false;
			this.ltgTierNo.ControlToCompare = null;
			this.ltgTierNo.IsMandatory = true;
			this.ltgTierNo.IsRequired = false;
			this.ltgTierNo.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp.LabelAlignment.Right;
			this.ltgTierNo.LabelTabIndex = 0;
			this.ltgTierNo.LabelText = "Tier no.:";
			this.ltgTierNo.LabelWidth = 46;
			this.ltgTierNo.Location = new System.Drawing.Point(10, 20);
			this.ltgTierNo.MaximumValue = ((long)(255));
			this.ltgTierNo.MinimumValue = ((long)(1));
			this.ltgTierNo.Name = "ltgTierNo";
			this.ltgTierNo.Size = new System.Drawing.Size(67, 36);
			this.ltgTierNo.TabIndex = 10;
			this.ltgTierNo.Tag = "ltgTierNo";
			this.ltgTierNo.TextBoxBackColor = System.Drawing.SystemColors.Window;
			this.ltgTierNo.TextBoxCausesValidation = true;
			this.ltgTierNo.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.ltgTierNo.TextBoxEnabled = true;
			this.ltgTierNo.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
			this.ltgTierNo.TextBoxHeight = 20;
			this.ltgTierNo.TextBoxMaxLength = 3;
			this.ltgTierNo.TextBoxMultiline = false;
			this.ltgTierNo.TextBoxPasswordChar = '\0';
			this.ltgTierNo.TextBoxReadOnly = false;
			this.ltgTierNo.TextBoxTabIndex = 2;
			this.ltgTierNo.TextBoxText = "";
			this.ltgTierNo.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.ltgTierNo.TextBoxWidth = 67;
			this.ltgTierNo.ValueToCompare = null;
			this.ltgTierNo.ViewEnabled = false;
			// 
			// ltgVolumeAllocation
			// 
			this.ltgVolumeAllocation.AllowNegative = false;
			this.ltgVolumeAllocation.compareValidation = false;
			this.ltgVolumeAllocation.ControlToCompare = null;
			this.ltgVolumeAllocation.IsMandatory = true;
			this.ltgVolumeAllocation.IsRequired = true;
			this.ltgVolumeAllocation.LabelTabIndex = 0;
			this.ltgVolumeAllocation.LabelText = "Maximum number of units:";
			this.ltgVolumeAllocation.Location = new System.Drawing.Point(124, 108);
			this.ltgVolumeAllocation.MinimumValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.ltgVolumeAllocation.Name = "ltgVolumeAllocation";
			this.ltgVolumeAllocation.Precision = ((byte)(20));
			this.ltgVolumeAllocation.Scale = ((byte)(5));
			this.ltgVolumeAllocation.Size = new System.Drawing.Size(152, 37);
			this.ltgVolumeAllocation.TabIndex = 40;
			this.ltgVolumeAllocation.Tag = "ltgMaxUnits";
			this.ltgVolumeAllocation.TextBoxCausesValidation = true;
			this.ltgVolumeAllocation.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.ltgVolumeAllocation.TextBoxEnabled = true;
			this.ltgVolumeAllocation.TextBoxMaxLength = 21;
			this.ltgVolumeAllocation.TextBoxMultiline = false;
			this.ltgVolumeAllocation.TextBoxPasswordChar = '\0';
			this.ltgVolumeAllocation.TextBoxReadOnly = false;
			this.ltgVolumeAllocation.TextBoxTabIndex = 2;
			this.ltgVolumeAllocation.TextBoxText = "";
			this.ltgVolumeAllocation.TextBoxWidth = 150;
			this.ltgVolumeAllocation.ValueToCompare = null;
			// 
			// ltgUnitVolume
			// 
			this.ltgUnitVolume.AllowNegative = false;
			this.ltgUnitVolume.compareValidation = true;
			this.ltgUnitVolume.ControlToCompare = this.ltgVolumeAllocation;
			this.ltgUnitVolume.IsMandatory = true;
			this.ltgUnitVolume.IsRequired = false;
			this.ltgUnitVolume.LabelTabIndex = 0;
			this.ltgUnitVolume.LabelText = "Number of units:";
			this.ltgUnitVolume.Location = new System.Drawing.Point(10, 109);
			this.ltgUnitVolume.MinimumValue = new decimal(new int[] {
            0,
            0,
            0,
            65536});
			this.ltgUnitVolume.Name = "ltgUnitVolume";
			this.ltgUnitVolume.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.LessThanEqual;
			this.ltgUnitVolume.Precision = ((byte)(15));
			this.ltgUnitVolume.Scale = ((byte)(5));
			this.ltgUnitVolume.Size = new System.Drawing.Size(110, 36);
			this.ltgUnitVolume.TabIndex = 30;
			this.ltgUnitVolume.Tag = "ltgUnitVolume";
			this.ltgUnitVolume.TextBoxCausesValidation = true;
			this.ltgUnitVolume.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.ltgUnitVolume.TextBoxEnabled = true;
			this.ltgUnitVolume.TextBoxMaxLength = 16;
			this.ltgUnitVolume.TextBoxMultiline = false;
			this.ltgUnitVolume.TextBoxPasswordChar = '\0';
			this.ltgUnitVolume.TextBoxReadOnly = false;
			this.ltgUnitVolume.TextBoxTabIndex = 2;
			this.ltgUnitVolume.TextBoxText = "";
			this.ltgUnitVolume.TextBoxWidth = 110;
			this.ltgUnitVolume.ValueToCompare = null;
			// 
			// ltgCostPerUnit
			// 
			this.ltgCostPerUnit.IsMandatory = true;
			this.ltgCostPerUnit.IsRequired = true;
			this.ltgCostPerUnit.LabelText = "Charge:";
			this.ltgCostPerUnit.Location = new System.Drawing.Point(10, 66);
			this.ltgCostPerUnit.MinimumValue = new decimal(new int[] {
            -1,
            -1,
            -1,
            -2147483648});
			this.ltgCostPerUnit.Name = "ltgCostPerUnit";
			this.ltgCostPerUnit.Precision = ((byte)(15));
			this.ltgCostPerUnit.Scale = ((byte)(8));
			this.ltgCostPerUnit.Size = new System.Drawing.Size(102, 36);
			this.ltgCostPerUnit.TabIndex = 20;
			this.ltgCostPerUnit.Tag = "ltgCharge";
			// 
			// EditUsageTierService
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(304, 234);
			this.Controls.Add(this.grpConsumptionDetails);
			this.Name = "EditUsageTierService";
			this.Text = "Consumption Tier";
			this.Controls.SetChildIndex(this.grpConsumptionDetails, 0);
			this.Controls.SetChildIndex(this.ocgOKCancel, 0);
			((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
			this.grpConsumptionDetails.ResumeLayout(false);
			this.grpConsumptionDetails.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		public override bool PreLoadData()
		{
			try
			{
				if (base.FormMode == 1)
				{
					if (this.DataSource == null)
					{
						BuildDataSource(this.dtbTier);
						this.DataMember = "tblRateTier";
					}

					if (dtbTier.Rows.Count > 0)
					{
						if (!dtbTier.Columns.Contains("UserAltered"))
							dtbTier.Columns.Add("UserAltered");
						if (!dtbTier.Columns.Contains("RDTypeID"))
							dtbTier.Columns.Add("RDTypeID");
						dtbTier.Rows[0]["UserAltered"] = NORDABEXInit.UserIDNo;
						dtbTier.Rows[0]["RDTypeID"] = 7;
					}
				}
				//Pass the parameters for the line item being edited. 
				if (this.DataSource is DataSet)
					this.dtbConsumptionTierDetais = ((DataSet)this.DataSource).Tables[0];
				else
					this.dtbConsumptionTierDetais = (DataTable)this.DataSource;

			}
			catch (ExceptionManager.FacadeException oFE)
			{
				MessageBox.Show(this, oFE.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			catch (Exception oEX)
			{
				MessageBox.Show(this, CustomMessage.Get(oEX, Enumerations.ErrorType.Form), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			return true;
		}

		public override void FormLoad()
		{
			try
			{
				//Set NegativeCost Charge.
				if (blnNegativeCost)
				{
					this.ltgCostPerUnit.AllowNegative = blnNegativeCost;
				}

				if (base.FormMode == 2 && base.FormParent.FormMode == 2)
				{
					dtbRatesInBill = RemoteObjects.Invoke<IRates, DataTable>(objRates => objRates.TierUseInBill(intRateDetailID));
					dtbTier = RemoteObjects.Invoke<IRatesUtils, DataTable>(objRatesUtils => objRatesUtils.FetchRateTierDetail(RateDetailID));
					DataSource = dtbTier;
				}

				if (((base.FormParent.FormMode == 2) && (dtbRatesInBill != null) && (dtbRatesInBill.Rows.Count > 0)) && (Convert.ToString(dtbRatesInBill.Rows[0]["RateDetailID"]) != "0"))
				{
					this.blnUsedInBilling = true;
				}

				base.PrimaryKey = "RateDetailID";
				base.SetDataBindings();

				if (base.FormMode == 1)
				{
					this.ldpEffectiveDate.DatePickerValue = new DateTime(1990, 1, 1);
					this.ltgTierNo.TextBoxText = "";
					this.ltgCostPerUnit.TextBoxText = "";
					this.ltgUnitVolume.TextBoxText = "";
					this.ltgVolumeAllocation.TextBoxText = "";

				}
			}
			catch (ExceptionManager.FacadeException oFE)
			{
				MessageBox.Show(this, oFE.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception oEX)
			{
				MessageBox.Show(this, CustomMessage.Get(oEX, Enumerations.ErrorType.Form), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		protected override bool Save()
		{
			try
			{
				if (!((DataSet)this.DataSource).Tables[0].Columns.Contains("RDTypeID"))
					((DataSet)this.DataSource).Tables[0].Columns.Add("RDTypeID");
				if (!((DataSet)this.DataSource).Tables[0].Columns.Contains("UserAltered"))
					((DataSet)this.DataSource).Tables[0].Columns.Add("UserAltered");
				if (!((DataSet)this.DataSource).Tables[0].Columns.Contains("EffectiveDate"))
					((DataSet)this.DataSource).Tables[0].Columns.Add("EffectiveDate");
				if (((DataSet)this.DataSource).Tables[0].Rows.Count != 0)
				{
					((DataSet)this.DataSource).Tables[0].Rows[0]["RDTypeID"] = 7;
					((DataSet)this.DataSource).Tables[0].Rows[0]["UserAltered"] = NORDABEXInit.UserIDNo;
					((DataSet)this.DataSource).Tables[0].Rows[0]["EffectiveDate"] = this.ldpEffectiveDate.DatePickerValue;
				}
				if (base.FormParent.FormMode == 1)
				{
					((DataSet)this.DataSource).Tables["tblRateTier"].Rows[0]["EffectiveDate"] = this.ldpEffectiveDate.DatePickerValue;
					base.FormParent.MergeInfo((DataSet)this.DataSource);
				}
				else
				{
					string xmlData = ((DataSet)this.DataSource).GetXml();

					if (this.RateID != 0)
					{
						if (base.FormMode == 1)
						{
							RemoteObjects.Invoke<IRates>(objRates => objRates.CreateRateDetail(xmlData, this.RateID));
						}
						else
						{
                        RemoteObjects.Invoke<IRates>(objRates => objRates.EditRateDetail(xmlData));
							
						}
					}
					else
					{
						// close both datasets changes.
						((DataSet)this.DataSource).AcceptChanges();
						base.FormParent.MergeInfo((DataSet)this.DataSource);
					}
				}
				return true;
			}
			catch (ExceptionManager.FacadeException oFE)
			{
				MessageBox.Show(this, CustomMessage.Get(oFE, this.eprValidate, this), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			catch (Exception oEX)
			{
				MessageBox.Show(this, CustomMessage.Get(oEX, Enumerations.ErrorType.Form), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			return false;
		}

		public override bool IsValidData()
		{
			if (base.FormMode == 2)
			{
				if (this.blnUsedInBilling)
				{
                    if (Convert.ToString(dtbTier.Rows[0]["EffectiveDate"]) == ldpEffectiveDate.DatePickerValue.ToString())
					{
						if (DialogResult.OK == MessageBox.Show(this, Globalization.GetMessage(Enumerations.ClientExceptionName.USE_IN_BILLING),
										   this.Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Information))
						{
							ldpEffectiveDate.DatePickerValue = DateTime.Today;
						}
					}
					base.FormMode = 1;
				}
			}

			dtbConsumptionTierDetais.Rows[0]["TierNo"] = Convert.ToInt32(ltgTierNo.TextBoxText);
			dtbConsumptionTierDetais.Rows[0]["EffectiveDate"] = this.ldpEffectiveDate.DatePickerValue;


			if (!Common.Utilities.IsUniqueTier(base.FormMode, (Enumerations.RDType)this.RDTypeID, dtbConsumptionTierDetais, this.ConsumTier))
			{
				base.SetError(ltgTierNo, Utils.Globalization.GetMessage(((int)Utils.Enumerations.ClientExceptionName.DUPLICATE_VALUE).ToString()));
				ltgTierNo.Focus();
				return false;
			}
			return true;
		}

		private bool IsUniqueTier(int mode, Enumerations.RDType enmRDType, DataTable source, DataTable TeirDetail)
		{
			string filter = String.Format("TierNo = {0} AND  EffectiveDate = '{1}'", ((DataSet)this.DataSource).Tables[0].Rows[0]["EffectiveDate"] = this.ldpEffectiveDate.DatePickerValue);

			if (mode == 2)
				filter = String.Format("{0} AND RateDetailID <> {1}", filter, source.Rows[0]["RateDetailID"]);
			DataRow[] collection = TeirDetail.Select(filter);
			if (collection.Length != 0)
				return false;
			return true;
		}
	}
}
