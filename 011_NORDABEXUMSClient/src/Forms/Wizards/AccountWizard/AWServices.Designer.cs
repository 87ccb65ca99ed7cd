#region

using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Client.Forms.Location;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using NORDABEX.UMS.FWK.UI.Label;
using NordabexBtnGrp = NORDABEX.UMS.FWK.UI.NordabexBtnGrp;

#endregion

namespace NORDABEX.UMS.Client.Forms.Wizards.AccountWizard
{
    public class AWServices : WizardPage
    {
        #region attributes

        private NordabexBtnGrp.NordabexLblDatePickerControl ldpServiceOnDate;
        private NordabexDataGridTbg grdServices;
        private IContainer components;
        private int intCustomerID;
        private NordabexBtnGrp.NordabexLblDatePickerControl ldpTransactionDate;

        private NordabexLabel NordabexLabel;

        private NordabexLabel lblMandatory;


        #endregion attributes

        DataTable dtbSerID = new DataTable();

        public AWServices()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        #region Component (Source) Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ldpServiceOnDate = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            grdServices = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridTbg();
            ldpTransactionDate = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            NordabexLabel = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(components);
            lblMandatory = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(components);
            ldpTransactionDate.SuspendLayout();
            SuspendLayout();
            ldpServiceOnDate.DatePickerValue = new DateTime(2006, 10, 30, 12, 10, 45, 159);
            ldpServiceOnDate.DatePickerFormat = DateTimePickerFormat.Short;
            ldpServiceOnDate.IsMandatory = true;
            ldpServiceOnDate.LabelText = "Move-In date:";
            ldpServiceOnDate.Location = new Point(13, 13);
            ldpServiceOnDate.Name = "ldpServiceOnDate";
            ldpServiceOnDate.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.ContradictoryValueCheck;
            ldpServiceOnDate.Size = new Size(90, 36);
            ldpServiceOnDate.TabIndex = 10;
            ldpServiceOnDate.Tag = "ldpServiceOnDate";
            grdServices.AddBtnTag = "NordabexAddBtn";
            grdServices.AddBtnText = "";
            grdServices.AllowNavigation = true;
            grdServices.DataMember = "";
            grdServices.DataSource = null;
            grdServices.DeleteBtnTag = "NordabexDeleteBtn";
            grdServices.DeleteBtnText = "";
            grdServices.DeleteBtnVisible = false;
            grdServices.DeleteDialogResult = DialogResult.None;
            grdServices.DeleteTitleID = 0;
            grdServices.DialogButtons = MessageBoxButtons.YesNo;
            grdServices.DialogDefaultButton = MessageBoxDefaultButton.Button1;
            grdServices.DialogIcon = MessageBoxIcon.Question;
            grdServices.Dock = System.Windows.Forms.DockStyle.Bottom;
            grdServices.EditBtnTag = "NordabexEditBtn";
            grdServices.EditBtnText = "";
            grdServices.EditBtnVisible = false;
            grdServices.EnableAddBtn = true;
            grdServices.EnableDeleteBtn = true;
            grdServices.EnableEditBtn = true;
            grdServices.EnableMultipleSelection = false;
            grdServices.FlatMode = false;
            grdServices.FormId = 0;
            grdServices.GridSize = new Size(550, 230);
            grdServices.HeaderKey = "AWServices.grdServices";
            grdServices.HeaderTextID = 0;
            grdServices.IsColumnResized = false;
            grdServices.Location = new Point(10, 55);
            grdServices.MessageID = 132;
            grdServices.Name = "grdServices";
            grdServices.ParentElement = null;
            grdServices.Position = -1;
            grdServices.PrimaryKey = null;
            grdServices.ReadOnly = true;
            grdServices.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.CheckBox;
            grdServices.Size = new Size(570, 263);
            grdServices.TabIndex = 21;
            grdServices.TableName = null;
            grdServices.TriBtnLocation = new Point(380, 235);
            grdServices.TriButtonAlignment = NORDABEX.UMS.FWK.UI.ButtonAlignment.Left;
            grdServices.WillNotifyStateChange = false;
            grdServices.AddClick += new AddClickedHandler(grdServices_AddClick);
            ldpTransactionDate.Controls.Add(NordabexLabel);
            ldpTransactionDate.Controls.Add(lblMandatory);
            ldpTransactionDate.DatePickerValue = new DateTime(2006, 10, 30, 12, 10, 45, 159);
            ldpTransactionDate.DatePickerFormat = DateTimePickerFormat.Short;
            ldpTransactionDate.IsMandatory = true;
            ldpTransactionDate.LabelText = "Transaction Date:";
            ldpTransactionDate.Location = new Point(118, 13);
            ldpTransactionDate.Name = "ldpTransactionDate";
            ldpTransactionDate.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.ContradictoryValueCheck;
            ldpTransactionDate.Size = new Size(92, 36);
            ldpTransactionDate.TabIndex = 20;
            ldpTransactionDate.Tag = "ldpTransactionDate";
            NordabexLabel.IsLabelFromResource = true;
            NordabexLabel.Location = new Point(0, 0);
            NordabexLabel.Name = "NordabexLabel";
            NordabexLabel.Size = new Size(73, 13);
            NordabexLabel.TabIndex = 0;
            NordabexLabel.Text = "Move-In date:";
            lblMandatory.IsLabelFromResource = true;
            lblMandatory.Location = new Point(73, 0);
            lblMandatory.Name = "lblMandatory";
            lblMandatory.Size = new Size(11, 13);
            lblMandatory.TabIndex = 1;
            lblMandatory.Text = "*";
            AutoScaleDimensions = new SizeF(6f, 13f);
            Controls.Add(ldpTransactionDate);
            Controls.Add(grdServices);
            Controls.Add(ldpServiceOnDate);
            Name = "AWServices";
            Padding = new Padding(10);
            Tag = "AWServices";
            ldpTransactionDate.ResumeLayout(false);
            ldpTransactionDate.PerformLayout();
            ResumeLayout(false);
        }

        #endregion

        private void grdServices_AddClick()
        {
            ServiceLocationMaintenance frmMaintenanceForm;
            frmMaintenanceForm = new ServiceLocationMaintenance();
            frmMaintenanceForm.LocationID = Wizard.LocationID;
            frmMaintenanceForm.LocationNo = Wizard.LocationNo;
            frmMaintenanceForm.PrimaryKey = "ServiceLocationID";
            frmMaintenanceForm.BuildDataSource();
            frmMaintenanceForm.ShowDialog();
            PopulateGrid(Wizard.LocationID, true);
        }

        public override string PageTitle
        {
            get { return "Select services for customer."; }
        }

        public override string PageCheckListTitle
        {
            get { return "Services"; }
        }

        protected AccWizPage Wizard
        {
            get { return base.Wizard as AccWizPage; }
        }

        public override bool OnSetActive()
        {
            if (!base.OnSetActive())
            {
                return false;
            }

            Wizard.SetWizardButtons(WizardButton.Back | WizardButton.Next | WizardButton.Finish);

            FormLoad();
            return true;
        }

        private void FormLoad()
        {
            intCustomerID = Wizard.CustomerID;
            ldpServiceOnDate.DatePickerValue = DateTime.Today;
            ldpTransactionDate.DatePickerValue = DateTime.Today;

            LoadData();
        }

        private bool LoadData()
        {
            try
            {
                grdServices.ReadOnly = false;

                PopulateGrid(Wizard.LocationID, false);

                return true;
            }
            catch (FacadeException Ex)
            {
                MessageBox.Show(this, Ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return false;
        }

        private void PopulateGrid(int LocationID, bool addNewService)
        {
            DataTable objDtbl;
            objDtbl = Wizard.SelService;

            if ((objDtbl == null || objDtbl.Rows.Count == 0) || addNewService)
            {
                objDtbl = RemoteObjects.Invoke<ICustomer, DataTable>(objCustomer => objCustomer.ListQuickCustomerUtilit(Wizard.LocationID));
                objDtbl.TableName = "LocServices";

                if (Wizard.WizardSource.Tables.Contains(objDtbl.TableName))
                {
                    Wizard.WizardSource.Tables.Remove(objDtbl.TableName);
                }

                Wizard.WizardSource.Tables.Add(objDtbl);
                Wizard.WizardSource.AcceptChanges();

                Wizard.SelService = objDtbl;
            }
            else if (objDtbl.Rows.Count != 0 && objDtbl.Rows[0]["DateServiceOn"] != DBNull.Value)
            {
                ldpServiceOnDate.DatePickerValue = (DateTime)objDtbl.Rows[0]["DateServiceOn"];
                ldpTransactionDate.DatePickerValue = Wizard.TranDate;
            }

            objDtbl.DefaultView.AllowNew = false;
            objDtbl.DefaultView.RowFilter = "";
            objDtbl.AcceptChanges();

            if (grdServices.TableStyles.Count == 0)
            {
                ApplyGridStyle();
            }

            grdServices.DataSource = objDtbl;
        }

        private void ApplyGridStyle()
        {
            DataGridTableStyle dtbStyle;
            DataGridStringColumn dgcService;
            DataGridCheckBoxColumn dgcSelected;
            DataGridStringColumn dgcRate;

            dtbStyle = new DataGridTableStyle();
            dtbStyle.MappingName = "LocServices";
            dtbStyle.ReadOnly = false;
            dtbStyle.RowHeadersVisible = false;

            dgcService = new DataGridStringColumn();
            dgcService.MappingName = "Service";
            dgcService.HeaderText = "";
            dgcService.ReadOnly = true;
            dgcService.Width = 151;
            dtbStyle.GridColumnStyles.Add(dgcService);

            dgcSelected = new DataGridCheckBoxColumn();
            dgcSelected.MappingName = "Selected";
            dgcSelected.HeaderText = "";
            dgcSelected.AllowNull = false;
            dgcSelected.ReadOnly = false;
            dgcSelected.Width = 70;
            dtbStyle.GridColumnStyles.Add(dgcSelected);

            dgcRate = new DataGridStringColumn();
            dgcRate.MappingName = "Rate";
            dgcRate.HeaderText = "";
            dgcRate.ReadOnly = true;
            dgcRate.Width = 323;
            dtbStyle.GridColumnStyles.Add(dgcRate);

            dtbStyle.ReadOnly = false;


            grdServices.TableStyles.Add(dtbStyle);
        }

        public override string OnWizardNext()
        {
            if (Wizard.SelService.Rows.Count <= 0)
            {
                MessageBox.Show(ResourceHolder.GetMessage(FWK.UI.ControlEnumerations.ClientExceptionName.SERVICE_REQUIRED));
                return "AWServices";
            }

            foreach (DataRow drow in Wizard.SelService.Rows)
            {
                drow["DateServiceOn"] = ldpServiceOnDate.DatePickerValue;
            }

            DataSet dtsCompany =
                RemoteObjects.Invoke<ICompany, DataSet>(delegate(ICompany objICompany)
                    { return objICompany.FetchCompany(NORDABEXInit.CompanyID); });


            DateTime dtInicio = (DateTime)dtsCompany.Tables["Company"].Rows[0]["DateRangeInitial"];
            DateTime dtFin = (DateTime)dtsCompany.Tables["Company"].Rows[0]["DateRangeFinal"];
            DateTime dtpServcOn = (DateTime)Wizard.WizardSource.Tables["LocServices"].Rows[0]["DateServiceOn"];

            if ((dtpServcOn.Date <= DateTime.Today) && (dtpServcOn > dtInicio) && (dtpServcOn < dtFin))
            {
                foreach (DataRow drow in Wizard.SelService.Rows)
                {
                    drow["TranDate"] = dtpServcOn;
                    drow["DateDeposit"] = dtpServcOn;
                }
            }
            else
            {
                foreach (DataRow drow in Wizard.SelService.Rows)
                {
                    drow["TranDate"] = DateTime.Today;
                    drow["DateDeposit"] = DateTime.Today;
                }
            }


            Wizard.TranDate = ldpTransactionDate.DatePickerValue;

            if (!IsValidData())
            {
                return "AWServices";
            }

            return base.OnWizardNext();
        }

        public bool IsValidData()
        {
            bool blnRes = false;
            DataTable dtbSer = new DataTable();
            dtbSer = Wizard.SelService;

            if (Wizard.SelService.Rows.Count <= 0)
            {
                MessageBox.Show(ResourceHolder.GetMessage(FWK.UI.ControlEnumerations.ClientExceptionName.SERVICE_REQUIRED));
            }
            else
            {
                for (int intInd = 0; intInd < dtbSer.Rows.Count; intInd++)
                {
                    if (dtbSer.Rows[intInd]["Selected"].Equals(true))
                    {
                        blnRes = true;
                        break;
                    }
                }
                if (!blnRes)
                {
                    MessageBox.Show(this, ResourceHolder.GetMessage("123"), "Account Wizard", MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    Wizard.SetError(grdServices, Globalization.GetMessage(ClientExceptionName.SERVICE_REQUIRED));
                }
                else
                {
                    ((NordabexBaseForm)Wizard).ClearError(grdServices);
                }
            }

            ((NordabexBaseForm)Wizard).ClearError(ldpTransactionDate);

            DataTable dtbPostDateRange = new DataTable();
            dtbPostDateRange = RemoteObjects.Invoke<IProcessUtils, DataTable>(
                delegate(IProcessUtils objProcessUtls) { return objProcessUtls.GetCompanyPostDateRange(NORDABEXInit.CompanyID); });

            if (dtbPostDateRange.Rows.Count == 0)
            {
                return blnRes;
            }

            if (ldpTransactionDate.DatePickerValue.Date < Convert.ToDateTime(dtbPostDateRange.Rows[0]["DateRangeInitial"]) ||
                ldpTransactionDate.DatePickerValue.Date > Convert.ToDateTime(dtbPostDateRange.Rows[0]["DateRangeFinal"]))
            {
                string strMessage = Globalization.GetMessage(332.ToString());
                strMessage = CustomMessage.Get(strMessage, new[] { ldpTransactionDate.LabelText.Replace(":", "") });
                Wizard.SetError(ldpTransactionDate, strMessage);
                blnRes = false;
            }

            return blnRes;
        }

        public override string OnWizardPreFinish()
        {
            if (Wizard.SelService.Rows.Count <= 0)
            {
                MessageBox.Show(ResourceHolder.GetMessage(FWK.UI.ControlEnumerations.ClientExceptionName.SERVICE_REQUIRED));
                return "AWServices";
            }

            foreach (DataRow drow in Wizard.SelService.Rows)
            {
                drow["DateServiceOn"] = ldpServiceOnDate.DatePickerValue;
            }

            Wizard.TranDate = ldpTransactionDate.DatePickerValue;

            DataSet dtsCompany =
                RemoteObjects.Invoke<ICompany, DataSet>(delegate(ICompany objICompany)
                    { return objICompany.FetchCompany(NORDABEXInit.CompanyID); });
            DataTable dtCompany = dtsCompany.Tables["Company"];
            DateTime dtInicio = (DateTime)dtsCompany.Tables["Company"].Rows[0]["DateRangeInitial"];
            DateTime dtFin = (DateTime)dtsCompany.Tables["Company"].Rows[0]["DateRangeFinal"];
            DateTime dtpServcOn = (DateTime)Wizard.WizardSource.Tables["LocServices"].Rows[0]["DateServiceOn"];

            if ((dtpServcOn.Date <= DateTime.Today) && (dtpServcOn > dtInicio) && (dtpServcOn < dtFin))
            {
                foreach (DataRow drow in Wizard.SelService.Rows)
                {
                    drow["TranDate"] = dtpServcOn;
                    drow["DateDeposit"] = dtpServcOn;
                }
            }
            else
            {
                foreach (DataRow drow in Wizard.SelService.Rows)
                {
                    drow["TranDate"] = DateTime.Today;
                    drow["DateDeposit"] = DateTime.Today;
                }
            }

            Wizard.SelService = (DataTable)grdServices.DataSource;

            if (IsValidData())
            {
                return "AWConfirmation";
            }

            return "AWServices";
        }

        private void CreateLocServices()
        {
            try
            {
                DataRow[] drows;

                drows = ((DataTable)grdServices.DataSource).Select("Selected = 1 ");

                if (drows.Length != 0)
                {
                    foreach (DataRow drow in drows)
                    {
                        drow["CustomerID"] = intCustomerID;
                        drow["UtilityStatusID"] = 1;
                        drow["DateServiceOn"] = ldpServiceOnDate.DatePickerValue;
                    }
                }
            }
            catch (FacadeException Ex)
            {
                MessageBox.Show(this, Ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void CreatedtbSerID()
        {
            try
            {
                DataTable dtbSerID;
                dtbSerID = new DataTable();
                dtbSerID.TableName = "LocServices";

                if (!dtbSerID.Columns.Contains("ServiceID"))
                {
                    dtbSerID.Columns.Add("ServiceID", typeof(int));
                }

                if (!dtbSerID.Columns.Contains("Selected"))
                {
                    dtbSerID.Columns.Add("Selected", typeof(bool));
                }

                if (!dtbSerID.Columns.Contains("Rate"))
                {
                    dtbSerID.Columns.Add("Rate", typeof(string));
                }

                if (!dtbSerID.Columns.Contains("Service"))
                {
                    dtbSerID.Columns.Add("Service", typeof(string));
                }

                if (!dtbSerID.Columns.Contains("MiscCode"))
                {
                    dtbSerID.Columns.Add("MiscCode", typeof(string));
                }

                if (!dtbSerID.Columns.Contains("Amount"))
                {
                    dtbSerID.Columns.Add("Amount", typeof(decimal));
                }

                if (!dtbSerID.Columns.Contains("MiscCodeID"))
                {
                    dtbSerID.Columns.Add("MiscCodeID", typeof(int));
                }

                if (!dtbSerID.Columns.Contains("IsExemptInterest"))
                {
                    dtbSerID.Columns.Add("IsExemptInterest", typeof(bool));
                }

                if (!dtbSerID.Columns.Contains("IsExemptPenalty"))
                {
                    dtbSerID.Columns.Add("IsExemptPenalty", typeof(bool));
                }

                if (!dtbSerID.Columns.Contains("IsExemptShutoff"))
                {
                    dtbSerID.Columns.Add("IsExemptShutoff", typeof(bool));
                }

                if (!dtbSerID.Columns.Contains("IsExemptState"))
                {
                    dtbSerID.Columns.Add("IsExemptState", typeof(bool));
                }

                if (!dtbSerID.Columns.Contains("IsExemptCity"))
                {
                    dtbSerID.Columns.Add("IsExemptCity", typeof(bool));
                }

                if (!dtbSerID.Columns.Contains("IsExemptCounty"))
                {
                    dtbSerID.Columns.Add("IsExemptCounty", typeof(bool));
                }

                if (!dtbSerID.Columns.Contains("IsExemptFederal"))
                {
                    dtbSerID.Columns.Add("IsExemptFederal", typeof(bool));
                }

                if (!dtbSerID.Columns.Contains("IsExemptOther"))
                {
                    dtbSerID.Columns.Add("IsExemptOther", typeof(bool));
                }

                if (!dtbSerID.Columns.Contains("IsExemptNSF"))
                {
                    dtbSerID.Columns.Add("IsExemptNSF", typeof(bool));
                }

                if (!dtbSerID.Columns.Contains("IsExemptLien"))
                {
                    dtbSerID.Columns.Add("IsExemptLien", typeof(bool));
                }

                if (!dtbSerID.Columns.Contains("IsExemptDiscount"))
                {
                    dtbSerID.Columns.Add("IsExemptDiscount", typeof(bool));
                }

                if (!dtbSerID.Columns.Contains("DepositID"))
                {
                    dtbSerID.Columns.Add("DepositID", typeof(int));
                }

                if (!dtbSerID.Columns.Contains("ModifiedDepositCost"))
                {
                    dtbSerID.Columns.Add("ModifiedDepositCost", typeof(decimal));
                }

                if (!dtbSerID.Columns.Contains("InstallmentCount"))
                {
                    dtbSerID.Columns.Add("InstallmentCount", typeof(decimal));
                }

                if (!dtbSerID.Columns.Contains("DateDeposit"))
                {
                    dtbSerID.Columns.Add("DateDeposit", typeof(DateTime));
                }

                if (!dtbSerID.Columns.Contains("DepositCode"))
                {
                    dtbSerID.Columns.Add("DepositCode", typeof(string));
                }

                if (!dtbSerID.Columns.Contains("CustomerID"))
                {
                    dtbSerID.Columns.Add("CustomerID", typeof(int));
                }

                if (!dtbSerID.Columns.Contains("UtilityStatusID"))
                {
                    dtbSerID.Columns.Add("UtilityStatusID", typeof(int));
                }

                if (!dtbSerID.Columns.Contains("DateServiceOn"))
                {
                    dtbSerID.Columns.Add("DateServiceOn", typeof(DateTime));
                }

                if (!dtbSerID.Columns.Contains("ServiceLocationID"))
                {
                    dtbSerID.Columns.Add("ServiceLocationID", typeof(int));
                }

                if (!dtbSerID.Columns.Contains("LocationID"))
                {
                    dtbSerID.Columns.Add("LocationID", typeof(int));
                }

                if (!dtbSerID.Columns.Contains("UserAltered"))
                {
                    dtbSerID.Columns.Add("UserAltered", typeof(int));
                }

                if (!dtbSerID.Columns.Contains("DepositTypeID"))
                {
                    dtbSerID.Columns.Add("DepositTypeID", typeof(int));
                }

                Wizard.ServiceExemptions = dtbSerID;
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message);
            }
        }

        public override bool PreLoadData()
        {
            if (dtbSerID != null)
                dtbSerID.Clear();

            if (Wizard.ServiceExemptions != null)
                Wizard.ServiceExemptions.Clear();

            if (Wizard.SelService != null)
                Wizard.SelService.Clear();

            return true;
        }

        protected internal override string OnWizardBack()
        {
            if (Wizard.SelService.Rows.Count <= 0)
            {
                MessageBox.Show(ResourceHolder.GetMessage(FWK.UI.ControlEnumerations.ClientExceptionName.SERVICE_REQUIRED));
                return "AWServices";
            }

            foreach (DataRow drow in Wizard.SelService.Rows)
            {
                drow["DateServiceOn"] = ldpServiceOnDate.DatePickerValue;
            }

            DataSet dtsCompany =
                RemoteObjects.Invoke<ICompany, DataSet>(delegate(ICompany objICompany)
                    { return objICompany.FetchCompany(NORDABEXInit.CompanyID); });


            DateTime dtInicio = (DateTime)dtsCompany.Tables["Company"].Rows[0]["DateRangeInitial"];
            DateTime dtFin = (DateTime)dtsCompany.Tables["Company"].Rows[0]["DateRangeFinal"];
            DateTime dtpServcOn = (DateTime)Wizard.WizardSource.Tables["LocServices"].Rows[0]["DateServiceOn"];

            if ((dtpServcOn.Date <= DateTime.Today) && (dtpServcOn > dtInicio) && (dtpServcOn < dtFin))
            {
                foreach (DataRow drow in Wizard.SelService.Rows)
                {
                    drow["TranDate"] = dtpServcOn;
                    drow["DateDeposit"] = dtpServcOn;
                }
            }
            else
            {
                foreach (DataRow drow in Wizard.SelService.Rows)
                {
                    drow["TranDate"] = DateTime.Today;
                    drow["DateDeposit"] = DateTime.Today;
                }
            }

            ((NordabexBaseForm)Wizard).ClearError(grdServices);

            if (!IsValidData())
            {
                return "AWServices";
            }

            return base.OnWizardBack();
        }
    }
}
