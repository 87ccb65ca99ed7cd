/*
 * A form that loads one property's per-service billing rows from a remote property service into an
 * editable grid, lets the user pick a bill date, and sends the edited rows back as XML. FormLoad
 * builds the grid's table style before PopulateGrid binds the data, and the table is renamed to
 * match that style's mapping name. The bill history button opens a dialog for the selected row and
 * reloads the grid only when that dialog returns OK. Save turns the grid table into two tables
 * through CreateDataSource and passes their XML to CreatePropertyBillingInfo. PopulateGrid and
 * CreateDataSource both read intPropertyID, so PropertyID must hold the intended property by the
 * time FormLoad runs.
 */
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using NORDABEX.UMS.Interfaces;
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Forms.Property
{
    /// <summary>
    /// Edit form for a single property's billing setup; it overrides FormLoad and Save of the base
    /// edit form.
    /// </summary>
    public class PropertyBillInformation : NordabexBaseEditForm
    {
        /// <summary>
        /// An empty name means OnActivated leaves the caption unchanged.
        /// </summary>
        private string strPropertyName = string.Empty;
        /// <summary>
        /// Key sent to PrePopulatePropertyBillInfo and stamped into the PropertyID column of every
        /// row CreateDataSource builds.
        /// </summary>
        private int intPropertyID;

        /// <summary>
        /// Set once the property name has been appended, so later activations do not append it
        /// again.
        /// </summary>
        private bool blnIsCaptionSet;

        private IContainer components;

        /// <summary>
        /// Bound to the first table of the remote result; several methods cast its DataSource
        /// straight to DataTable.
        /// </summary>
        private NordabexDataGridBaseEx grdPropertyService;

        /// <summary>
        /// Enabled by PopulateGrid only while the grid has at least one row.
        /// </summary>
        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnPropBillHist;

        /// <summary>
        /// Filled from the first grid row on load; its value becomes the BillDate of every
        /// PropertyInfo row on save.
        /// </summary>
        private NordabexLblDatePickerControl ldpBillDate;

        public int PropertyID
        {
            get { return intPropertyID; }
            set
            {
                intPropertyID = value;
            }
        }

        /// <summary>
        /// Appended once to the caption as " - name" when the form is first activated.
        /// </summary>
        public string PropertyName
        {
            get { return strPropertyName; }
            set
            {
                strPropertyName = value;
            }
        }

        public PropertyBillInformation()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The style maps to "PropertyBillHistoryDetails", the name PopulateGrid gives the bound
        /// table; the style applies only if the two names match. Only Service is read-only, and the
        /// other columns are editable.
        /// </summary>
        private void ApplyGridStyles()
        {
            DataGridTableStyle objTableStyle = new DataGridTableStyle();

            objTableStyle.MappingName = "PropertyBillHistoryDetails";
            objTableStyle.ReadOnly = false;
            objTableStyle.RowHeadersVisible = false;

            DataGridStringColumn objString = new DataGridStringColumn();
            objString.MappingName = "Service";
            objString.Width = 70;
            objString.ReadOnly = true;
            objTableStyle.GridColumnStyles.Add(objString);

            DataGridDateTimeColumn objStartDate = new DataGridDateTimeColumn();
            objStartDate.MappingName = "PropertyStartDate";
            objStartDate.Width = 75;
            objStartDate.ReadOnly = false;
            objTableStyle.GridColumnStyles.Add(objStartDate);

            DataGridDateTimeColumn objEndDate = new DataGridDateTimeColumn();
            objEndDate.MappingName = "PropertyEndDate";
            objEndDate.Width = 75;
            objEndDate.ReadOnly = false;
            objTableStyle.GridColumnStyles.Add(objEndDate);

            // The allocation combo shows AllocationType text but stores AllocationTypeID in the
            // row. This lookup is fetched remotely on every call, even when the style is not added
            // below.
            DataTable objAllocation = RemoteObjects.Invoke((IRUBSUtils objRubsUtils) => objRubsUtils.ListAllocationType());
            DataGridComboBoxColumn objAllocationtype = new DataGridComboBoxColumn();
            objAllocationtype.MappingName = "AllocationTypeID";
            objAllocationtype.DataSource = objAllocation.DefaultView;
            objAllocationtype.DisplayMember = "AllocationType";
            objAllocationtype.ValueMember = "AllocationTypeID";
            objAllocationtype.Width = 150;
            objAllocationtype.ReadOnly = false;
            objTableStyle.GridColumnStyles.Add(objAllocationtype);

            DataGridDecimalColumn objActualAmount = new DataGridDecimalColumn();
            objActualAmount.MappingName = "ActualAmount";
            objActualAmount.Width = 48;
            objActualAmount.ReadOnly = false;
            objTableStyle.GridColumnStyles.Add(objActualAmount);

            DataGridDecimalColumn objActualUsage = new DataGridDecimalColumn();
            objActualUsage.MappingName = "ActualUsage";
            objActualUsage.Width = 48;
            objActualUsage.ReadOnly = false;
            objTableStyle.GridColumnStyles.Add(objActualUsage);

            // The column is set to accept values from 0 to 100, up to 8 characters long.
            DataGridDecimalColumn objCommonArea = new DataGridDecimalColumn();
            objCommonArea.MappingName = "CommonArea";
            objCommonArea.MaxLength = 8;
            objCommonArea.MinimumValue = 0;
            objCommonArea.MaximumValue = 100;
            objCommonArea.Width = 65;
            objCommonArea.ReadOnly = false;
            objTableStyle.GridColumnStyles.Add(objCommonArea);

            DataGridCheckBoxColumn objIncludeUnits = new DataGridCheckBoxColumn();
            objIncludeUnits.MappingName = "IncludeVacantUnits";
            objIncludeUnits.Width = 81;
            objIncludeUnits.ReadOnly = false;
            objTableStyle.GridColumnStyles.Add(objIncludeUnits);

            // The style is added only when the grid has none, so a second call does not stack
            // styles and the first style stays in use.
            if (grdPropertyService.TableStyles.Count <= 0)
            {
                grdPropertyService.TableStyles.Add(objTableStyle);
            }
        }

        /// <summary>
        /// Loads the rows, binds them, sets the bill date from the first row and enables the
        /// history button. Errors are shown in a message box and not rethrown, so the form stays
        /// open.
        /// </summary>
        private void PopulateGrid()
        {
            try
            {
                grdPropertyService.ReadOnly = false;

                DataSet objPropertyDataSet =
                    RemoteObjects.Invoke(((IPropertyUtils objPropertyUtils) => objPropertyUtils.PrePopulatePropertyBillInfo(intPropertyID)));

                // Renaming lets the table style from ApplyGridStyles apply. With AllowNew off the
                // user cannot add rows, so every row comes from the server.
                objPropertyDataSet.Tables[0].TableName = "PropertyBillHistoryDetails";
                objPropertyDataSet.Tables[0].DefaultView.AllowNew = false;
                grdPropertyService.DataSource = objPropertyDataSet.Tables[0];

                if (objPropertyDataSet.Tables.Count > 0)
                {
                    if (objPropertyDataSet.Tables[0].Rows.Count > 0)
                    {
                        // Only the first row decides the date. When its Mode is 1 the picker shows
                        // today, and for any other Mode it shows that row's stored BillDate. The
                        // (int) cast needs a boxed int, so a DBNull Mode throws and is caught by
                        // the general handler below.
                        if ((int)objPropertyDataSet.Tables[0].Rows[0]["Mode"] == 1)
                        {
                            ldpBillDate.DatePickerValue = DateTime.Today;
                        }
                        else
                        {
                            ldpBillDate.DatePickerValue = Convert.ToDateTime(objPropertyDataSet.Tables[0].Rows[0]["BillDate"]);
                        }
                    }
                }

                // Reads the bound table again, so this also reflects an empty result.
                btnPropBillHist.Enabled = ((DataTable)grdPropertyService.DataSource).Rows.Count > 0;
            }
            catch (FacadeException facadeException)
            {
                // Facade errors show their own message. Any other exception is turned into text by
                // CustomMessage.Get.
                MessageBox.Show(this, facadeException.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception exception)
            {
                MessageBox.Show(this, CustomMessage.Get(exception), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Styles must exist before data binding, so the grid picks up the mapped columns on first
        /// display.
        /// </summary>
        public override void FormLoad()
        {
            ApplyGridStyles();

            PopulateGrid();
        }

        /// <summary>
        /// Appends the property name to the caption on the first activation where a name has been
        /// set. Because of the flag, later activations leave the caption alone.
        /// </summary>
        protected override void OnActivated(EventArgs e)
        {
            if (!blnIsCaptionSet && strPropertyName != string.Empty)
            {
                Text += " - " + strPropertyName;
                blnIsCaptionSet = true;
            }
        }

        /// <summary>
        /// Opens the billing history dialog for the row returned by EditRow. The grid is reloaded
        /// only if that dialog returns OK.
        /// </summary>
        private void btnPropBillHist_Click(object sender, EventArgs e)
        {
            int intTemp = 0;

            if (grdPropertyService.DataSource != null && ((DataTable)grdPropertyService.DataSource).Rows.Count > 0)
            {
                // When EditRow returns no rows, the method exits without opening the dialog.
                DataTable objService = grdPropertyService.EditRow();

                if (objService.Rows.Count == 0)
                {
                    return;
                }

                // The dialog's property comes from the selected row's PropertyID column, not from
                // the form's field.
                intTemp = (int)objService.Rows[0]["PropertyID"];
                using (PropertyBillingHistory objBillingHistory = new PropertyBillingHistory())
                {
                    objBillingHistory.PropertyID = intTemp;

                    if (objBillingHistory.ShowDialog(this) == DialogResult.OK)
                    {
                        PopulateGrid();
                    }
                }
            }
        }

        /// <summary>
        /// Builds two tables with one row per grid row. PropertyInfo holds the bill-level values
        /// and ServiceDetails holds the per-service values. Both stamp PropertyID from the field
        /// and UserAltered from NORDABEXInit.UserIDNo. For example, a grid with 3 rows gives 3 rows
        /// in each table.
        /// </summary>
        private DataSet CreateDataSource()
        {
            // Works on a copy, so reading values for the save does not touch the bound grid table.
            DataTable objTempTable = ((DataTable)grdPropertyService.DataSource).Copy();

            DataTable objSourceTable = new DataTable("PropertyInfo");

            if (objSourceTable.Columns.Count == 0)
            {
                objSourceTable.Columns.Add("PropertyID", typeof(int));
                objSourceTable.Columns.Add("PropertyServiceID", typeof(int));
                objSourceTable.Columns.Add("BillDate", typeof(DateTime));
                objSourceTable.Columns.Add("CommonArea", typeof(decimal));
                objSourceTable.Columns.Add("IncludeVacantUnits", typeof(bool));
                objSourceTable.Columns.Add("UserAltered", typeof(int));
                objSourceTable.Columns.Add("Version_No", typeof(byte[]));
                objSourceTable.Columns.Add("PropertyBillHistoryID", typeof(int));
                objSourceTable.Columns.Add("Mode", typeof(int));
            }

            for (int intCount = 0; intCount <= objTempTable.Rows.Count - 1; intCount++)
            {
                DataRow objRow = objSourceTable.NewRow();
                objRow["PropertyID"] = intPropertyID;
                objRow["PropertyServiceID"] = Convert.ToInt32(objTempTable.Rows[intCount]["PropertyServiceID"]);
                // Every row gets the same date taken from the picker, whatever date each service
                // row held.
                objRow["BillDate"] = ldpBillDate.DatePickerValue;
                objRow["CommonArea"] = Convert.ToDecimal(objTempTable.Rows[intCount]["CommonArea"]);
                objRow["IncludeVacantUnits"] = Convert.ToBoolean(objTempTable.Rows[intCount]["IncludeVacantUnits"]);
                objRow["UserAltered"] = NORDABEXInit.UserIDNo;

                // Version_No and PropertyBillHistoryID are copied only when present. Otherwise
                // they stay DBNull, and GetXml leaves those elements out of the row's XML.
                if (objTempTable.Rows[intCount]["Version_No"] != DBNull.Value)
                {
                    objRow["Version_No"] = objTempTable.Rows[intCount]["Version_No"];
                }

                if (objTempTable.Rows[intCount]["PropertyBillHistoryID"] != DBNull.Value)
                {
                    objRow["PropertyBillHistoryID"] = Convert.ToInt32(objTempTable.Rows[intCount]["PropertyBillHistoryID"]);
                }

                // The cast requires Mode to be a non-null int, as in PopulateGrid.
                objRow["Mode"] = (int)objTempTable.Rows[intCount]["Mode"];

                objSourceTable.Rows.Add(objRow);

                objSourceTable.AcceptChanges();
            }

            DataTable objDetailTable = new DataTable("ServiceDetails");

            if (objDetailTable.Columns.Count == 0)
            {
                objDetailTable.Columns.Add("PropertyID", typeof(int));
                objDetailTable.Columns.Add("PropertyServiceID", typeof(int));
                objDetailTable.Columns.Add("ServiceID", typeof(int));
                objDetailTable.Columns.Add("AllocationTypeID", typeof(int));
                objDetailTable.Columns.Add("PropertyBillHistoryDetailID", typeof(int));
                objDetailTable.Columns.Add("ActualAmount", typeof(decimal));
                objDetailTable.Columns.Add("ActualUsage", typeof(decimal));
                objDetailTable.Columns.Add("CommonArea", typeof(decimal));
                objDetailTable.Columns.Add("IncludeVacantUnits", typeof(bool));
                objDetailTable.Columns.Add("UserAltered", typeof(int));
                objDetailTable.Columns.Add("Version_No", typeof(byte[]));
                objDetailTable.Columns.Add("PropertyStartDate", typeof(DateTime));
                objDetailTable.Columns.Add("PropertyEndDate", typeof(DateTime));
                objDetailTable.Columns.Add("Mode", typeof(int));
            }

            for (int intCount = 0; intCount <= objTempTable.Rows.Count - 1; intCount++)
            {
                DataRow objRow = objDetailTable.NewRow();
                objRow["PropertyID"] = intPropertyID;
                objRow["PropertyServiceID"] = Convert.ToInt32(objTempTable.Rows[intCount]["PropertyServiceID"]);
                objRow["ServiceID"] = Convert.ToInt32(objTempTable.Rows[intCount]["ServiceID"]);
                objRow["AllocationTypeID"] = Convert.ToInt32(objTempTable.Rows[intCount]["AllocationTypeID"]);

                // A DBNull detail ID is left null in the new row rather than converted.
                if (objTempTable.Rows[intCount]["PropertyBillHistoryDetailID"] != DBNull.Value)
                {
                    objRow["PropertyBillHistoryDetailID"] = Convert.ToInt32(objTempTable.Rows[intCount]["PropertyBillHistoryDetailID"]);
                }

                objRow["ActualAmount"] = Convert.ToDecimal(objTempTable.Rows[intCount]["ActualAmount"]);
                objRow["ActualUsage"] = Convert.ToDecimal(objTempTable.Rows[intCount]["ActualUsage"]);
                objRow["CommonArea"] = Convert.ToDecimal(objTempTable.Rows[intCount]["CommonArea"]);
                objRow["IncludeVacantUnits"] = Convert.ToBoolean(objTempTable.Rows[intCount]["IncludeVacantUnits"]);
                objRow["UserAltered"] = NORDABEXInit.UserIDNo;

                if (objTempTable.Rows[intCount]["Version_No"] != DBNull.Value)
                {
                    objRow["Version_No"] = objTempTable.Rows[intCount]["Version_No"];
                }

                // Convert.ToDateTime throws on DBNull, so an empty start or end date cell makes
                // Save fail. Save then shows the error and returns false.
                objRow["PropertyStartDate"] = Convert.ToDateTime(objTempTable.Rows[intCount]["PropertyStartDate"]);
                objRow["PropertyEndDate"] = Convert.ToDateTime(objTempTable.Rows[intCount]["PropertyEndDate"]);
                objRow["Mode"] = (int)objTempTable.Rows[intCount]["Mode"];

                objDetailTable.Rows.Add(objRow);

                objDetailTable.AcceptChanges();
            }

            DataSet objDataSource = new DataSet();

            // The table names PropertyInfo and ServiceDetails become the element names inside the
            // XML that Save sends.
            if (!objDataSource.Tables.Contains("PropertyInfo"))
            {
                objDataSource.Tables.Add(objSourceTable);
            }

            if (!objDataSource.Tables.Contains("ServiceDetails"))
            {
                objDataSource.Tables.Add(objDetailTable);
            }

            objDataSource.AcceptChanges();

            return objDataSource;
        }

        /// <summary>
        /// Returns true once the remote call completes without an exception. After showing an error
        /// it returns false.
        /// </summary>
        protected override bool Save()
        {
            try
            {
                DataSet objDataSet = CreateDataSource();

                // Only the XML text is sent; the DataSet itself is not passed to the remote call.
                string strXML = objDataSet.GetXml();

                RemoteObjects.Invoke(((Interfaces.IProperty objProperty) => objProperty.CreatePropertyBillingInfo(strXML)));

                return true;
            }
            catch (FacadeException facadeException)
            {
                // Facade errors are formatted through CustomMessage.Get together with eprValidate
                // and this form. Other exceptions use only the exception.
                MessageBox.Show(this, CustomMessage.Get(facadeException, eprValidate, this), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception exception)
            {
                MessageBox.Show(this, CustomMessage.Get(exception), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return false;
        }

        /// <summary>
        /// Disposes the component container, which owns the grid because the grid is created with
        /// it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the grid, history button and date picker, wrapping the grid and eprValidate in
        /// BeginInit/EndInit. Each SetChildIndex(…, 0) moves a control to the front, so
        /// ldpBillDate, set last, ends up topmost.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            grdPropertyService = new NordabexDataGridBaseEx(components);
            btnPropBillHist = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            ldpBillDate = new NordabexLblDatePickerControl();
            ((ISupportInitialize)eprValidate).BeginInit();
            ((ISupportInitialize)grdPropertyService).BeginInit();
            base.SuspendLayout();
            ocgOKCancel.Location = new System.Drawing.Point(471, 248);
            ocgOKCancel.TabIndex = 40;

            grdPropertyService.CaptionVisible = false;
            grdPropertyService.DataMember = "";
            grdPropertyService.EnableMultipleSelection = true;
            grdPropertyService.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            grdPropertyService.HeaderKey = null;
            grdPropertyService.IsColumnResized = false;
            grdPropertyService.Location = new System.Drawing.Point(10, 56);
            grdPropertyService.Name = "grdPropertyService";
            grdPropertyService.Position = -1;
            grdPropertyService.PrimaryKey = null;
            grdPropertyService.RowHeadersVisible = false;
            grdPropertyService.SelectionMode = GridSelectionMode.Select;
            grdPropertyService.Size = new System.Drawing.Size(617, 186);
            grdPropertyService.TabIndex = 10;
            grdPropertyService.WillNotifyStateChange = false;
            btnPropBillHist.ActivityForm = UMSActivity.AdminBillingAndPropertyEdit;
            btnPropBillHist.DialogResult = DialogResult.None;
            btnPropBillHist.Image = null;
            btnPropBillHist.Location = new System.Drawing.Point(359, 248);
            btnPropBillHist.Name = "btnPropBillHist";
            btnPropBillHist.SelectNextWhenDisabled = true;
            btnPropBillHist.Size = new System.Drawing.Size(106, 23);
            btnPropBillHist.TabIndex = 30;
            btnPropBillHist.Text = "Property Bill History";
            btnPropBillHist.Click += new System.EventHandler(btnPropBillHist_Click);
            ldpBillDate.CompareWith = null;
            ldpBillDate.DatePickerCausesValidation = true;
            ldpBillDate.DatePickerEnabled = true;
            ldpBillDate.DatePickerFormat = DateTimePickerFormat.Short;
            ldpBillDate.DatePickerMaxDate = new DateTime(9998, 12, 31, 0, 0, 0, 0);
            ldpBillDate.DatePickerMinDate = new DateTime(1753, 1, 1, 0, 0, 0, 0);
            ldpBillDate.DatePickerValue = new DateTime(2009, 1, 19, 11, 19, 9, 0);
            ldpBillDate.DatePickerWidth = 90;
            ldpBillDate.IsMandatory = false;
            ldpBillDate.IsRequired = false;
            ldpBillDate.LabelText = "Bill date:";
            ldpBillDate.LabelWidth = 47;
            ldpBillDate.Location = new System.Drawing.Point(10, 10);
            ldpBillDate.Name = "ldpBillDate";
            ldpBillDate.Operator = ValidationCompareOperator.None;
            ldpBillDate.ShowUpDown = false;
            ldpBillDate.Size = new System.Drawing.Size(90, 36);
            ldpBillDate.TabIndex = 10;
            ldpBillDate.ValueToCompare = null;
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(636, 278);
            base.Controls.Add(ldpBillDate);
            base.Controls.Add(btnPropBillHist);
            base.Controls.Add(grdPropertyService);
            base.Name = "PropertyBillInformation";
            Text = "Billing Information";
            base.Controls.SetChildIndex(grdPropertyService, 0);
            base.Controls.SetChildIndex(ocgOKCancel, 0);
            base.Controls.SetChildIndex(btnPropBillHist, 0);
            base.Controls.SetChildIndex(ldpBillDate, 0);
            ((ISupportInitialize)eprValidate).EndInit();
            ((ISupportInitialize)grdPropertyService).EndInit();
            base.ResumeLayout(false);
        }
    }
}
