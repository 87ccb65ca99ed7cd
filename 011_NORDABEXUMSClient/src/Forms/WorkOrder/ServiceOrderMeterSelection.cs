/*
 * Lets the user pick meters for each task of a work order and writes the ticks into the caller's
 * selected-meters table. Before the form loads, the caller sets WorkOrder (with a "WorkOrderTasks"
 * table), LocationID and the public dtbServiceOrderSelectedMeters table. FormLoad asks the remote
 * IWorkOrder service for each task's meters and merges them into one local table tagged with the
 * task's WorkOrderCodeID and ServiceID. Selecting a task filters the meter grid down to that
 * task's meters. Save then replaces the selected-meter rows of every listed task with the meters
 * whose Select box is ticked.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.DataGrid;
using DataGridColumnStyles = NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using System.Xml;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Interfaces;
using Enums = NORDABEX.UMS.Client.Utils.Enumerations;

namespace NORDABEX.UMS.Client.Forms.WorkOrder
{
    public partial class ServiceOrderMeterSelection : NordabexBaseEditForm
    {
        private int intUserID = NORDABEXInit.UserIDNo;
        
        public ServiceOrderMeterSelection()
        {
            InitializeComponent();
        }

        #region Properties

        /// <summary>
        /// The dataset must hold a "WorkOrderTasks" table with WorkOrderCode, ServiceOrderCategory,
        /// WorkOrderCodeID, ServiceID, Service and WorkOrderDetailID columns; FormLoad edits those
        /// rows in place.
        /// </summary>
        public DataSet WorkOrder
        {
            get { return dsWorkOrder; }
            set { dsWorkOrder = value; }
        }

        /// <summary>
        /// Sent as LocationID in every meter request built by GetWorkOrderMeterXML, so it must be
        /// set before the form loads.
        /// </summary>
        public int LocationID
        {
            get { return intLocationID; }
            set { intLocationID = value; }
        }

        #endregion

        #region Base Class Override methods

        public override void FormLoad()
        {
            try
            {

                // On a repeated load the merged meter table keeps its columns but loses its old
                // rows, so the meters are fetched again rather than doubled.
                if (dtbWorkOrderCodeMeters != null)
                    dtbWorkOrderCodeMeters.Rows.Clear();

                ApplyServicesGridStyle();

                foreach (DataRow drWorkOrderService in dsWorkOrder.Tables["WorkOrderTasks"].Rows)
                {
                    // A code with a dash keeps only the text before the first dash, with the
                    // category in front: category "A" and code "X-Y" give "A - X".
                    if (drWorkOrderService["WorkOrderCode"].ToString().IndexOf("-") != -1)
                    {
                        drWorkOrderService["WorkOrderCode"] = drWorkOrderService["ServiceOrderCategory"].ToString() + " - " +
                            drWorkOrderService["WorkOrderCode"].ToString().Substring(0,
                            drWorkOrderService["WorkOrderCode"].ToString().IndexOf("-"));
                    }
                    else
                        if (drWorkOrderService["ServiceOrderCategory"].ToString() == "EmptyCategory")
                        {
                            // A dashless code under the category "EmptyCategory" is left
                            // unchanged; any other category is put in front, so "A" and "X" give
                            // "A - X".
                            drWorkOrderService["WorkOrderCode"] = drWorkOrderService["WorkOrderCode"].ToString();
                        }
                        else
                        {
                            drWorkOrderService["WorkOrderCode"] = drWorkOrderService["ServiceOrderCategory"].ToString() + " - " + drWorkOrderService["WorkOrderCode"].ToString();
                        }

                    // WorkOrderCodeID and ServiceID are read back as text and parsed, so a value
                    // that is not a whole number raises an exception, which the catch below shows
                    // in a message box.
                    DataTable dtbCodeMeters = GetWorkOrderMeterXML(
                        int.Parse(drWorkOrderService["WorkOrderCodeID"].ToString()),
                        int.Parse(drWorkOrderService["ServiceID"].ToString()));


                    if (dtbCodeMeters != null)
                    {
                        dtbCodeMeters.Columns.Add("WorkOrderCodeID");
                        dtbCodeMeters.Columns.Add("ServiceID");

                        // The first fetched table that comes back supplies the schema for the
                        // merged table, including the two tag columns added just above.
                        if (dtbWorkOrderCodeMeters == null)
                            dtbWorkOrderCodeMeters = dtbCodeMeters.Clone();
                    }

                    foreach (DataRow row in dtbCodeMeters.Rows)
                    {
                        // Each meter row is tagged with its task's keys so
                        // grdServices_SelectedRowChange can filter on them and AddMetersToTable
                        // can match them.
                        row["WorkOrderCodeID"] = drWorkOrderService["WorkOrderCodeID"].ToString();
                        row["ServiceID"] = drWorkOrderService["ServiceID"].ToString();
                        dtbWorkOrderCodeMeters.ImportRow(row);
                    }
                }

                // The handler is detached while the data source is bound so that binding does not
                // run the filter code before the merged meter table gets its name and grid style.
                grdServices.SelectedRowChange -= new SelectedRowChangedHandler(grdServices_SelectedRowChange);
                grdServices.DataSource = dsWorkOrder.Tables["WorkOrderTasks"];
                grdServices.SelectedRowChange += new SelectedRowChangedHandler(grdServices_SelectedRowChange);

                // The name must match the mapping name given to the meter grid's table style, or
                // the styled columns will not show.
                dtbWorkOrderCodeMeters.TableName = "ServiceOrderMeters";

                ApplyMetersGrid(dtbWorkOrderCodeMeters.TableName);
                // Stops the grid from offering a blank row, because meters can only come from the
                // service.
                dtbWorkOrderCodeMeters.DefaultView.AllowNew = false;
                grdMeters.DataSource = dtbWorkOrderCodeMeters.DefaultView;

                // Called directly so that the meter grid starts out filtered to the task that is
                // selected after binding.
                grdServices_SelectedRowChange();
            }
            catch (FacadeException fx)
            {
                MessageBox.Show(this, fx.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, Enums.ErrorType.Application), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// No data is loaded ahead of time, so the method returns true and the catch blocks cannot
        /// be reached.
        /// </summary>
        public override bool PreLoadData()
        {
            try
            {                
                return true;
            }
            catch (FacadeException fx)
            {
                MessageBox.Show(this, fx.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, Enums.ErrorType.Application), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;                
            }
        }

        /// <summary>
        /// Both columns are mapped to the "WorkOrderTasks" table by name and given empty headers;
        /// the widths add up to 545 pixels of the 550-pixel grid.
        /// </summary>
        private void ApplyServicesGridStyle()
        {
            DataGridTableStyle tbsServiceOrderMeters = new DataGridTableStyle();
            tbsServiceOrderMeters.RowHeadersVisible = false;
            tbsServiceOrderMeters.AllowSorting = true;
            tbsServiceOrderMeters.MappingName = dsWorkOrder.Tables["WorkOrderTasks"].TableName;

            DataGridColumnStyles.DataGridStringColumn gcsService = new DataGridColumnStyles.DataGridStringColumn();
            gcsService.MappingName = "Service";
            gcsService.HeaderText = "";
            gcsService.Width = 150;
            tbsServiceOrderMeters.GridColumnStyles.Add(gcsService);

            DataGridColumnStyles.DataGridStringColumn gcsWorkOrderCode = new DataGridColumnStyles.DataGridStringColumn();
            gcsWorkOrderCode.MappingName = "WorkOrderCode";
            gcsWorkOrderCode.HeaderText = "";
            gcsWorkOrderCode.Width = 395;
            tbsServiceOrderMeters.GridColumnStyles.Add(gcsWorkOrderCode);

            grdServices.TableStyles.Add(tbsServiceOrderMeters);
        }

        /// <summary>
        /// Only the Select check box can be edited; the serial number, primary flag and aperture
        /// columns are read-only.
        /// </summary>
        private void ApplyMetersGrid(string TableName)
        {
            DataGridTableStyle dgMeterTblStyle = new DataGridTableStyle();
            dgMeterTblStyle.RowHeadersVisible = false;
            dgMeterTblStyle.MappingName = TableName;
            dgMeterTblStyle.ReadOnly = false;
            grdMeters.ReadOnly = false;
            grdMeters.EnableMultipleSelection = false;
            dgMeterTblStyle.AllowSorting = true;


            DataGridColumnStyles.DataGridCheckBoxColumn gcsSelect = new DataGridColumnStyles.DataGridCheckBoxColumn();
            gcsSelect.MappingName = "Select";
            gcsSelect.HeaderText = "";
            gcsSelect.Width = 60;
            gcsSelect.ReadOnly = false;
            dgMeterTblStyle.GridColumnStyles.Add(gcsSelect);

            DataGridColumnStyles.DataGridStringColumn gcsSerialNo = new DataGridColumnStyles.DataGridStringColumn();
            gcsSerialNo.MappingName = "SerialNo";
            gcsSerialNo.HeaderText = "";
            gcsSerialNo.ReadOnly = true;
            gcsSerialNo.Width = 150;
            dgMeterTblStyle.GridColumnStyles.Add(gcsSerialNo);

            DataGridColumnStyles.DataGridCheckBoxColumn gcsIsPrimary = new DataGridColumnStyles.DataGridCheckBoxColumn();
            gcsIsPrimary.MappingName = "IsPrimary";
            gcsIsPrimary.HeaderText = "";
            gcsIsPrimary.ReadOnly = true;
            gcsIsPrimary.Width = 60;
            dgMeterTblStyle.GridColumnStyles.Add(gcsIsPrimary);

            DataGridColumnStyles.DataGridStringColumn dgcsAperture = new DataGridColumnStyles.DataGridStringColumn();
            dgcsAperture.MappingName = "Aperture";
            dgcsAperture.HeaderText = "";
            dgcsAperture.ReadOnly = true;
            dgcsAperture.Width = 275;
            dgMeterTblStyle.GridColumnStyles.Add(dgcsAperture);

            // The style is added only on the first load, so reloading the form does not leave two
            // styles mapped to "ServiceOrderMeters".
            if(grdMeters.TableStyles.Count == 0)
                grdMeters.TableStyles.Add(dgMeterTblStyle);
        }

        /// <summary>
        /// Works in two passes over every task in the services grid, not only the selected one. The
        /// first pass removes every selected-meter row whose WorkOrderDetailID belongs to a listed
        /// task and keeps rows for other details. The second pass adds one row for each ticked
        /// meter.
        /// </summary>
        private DataTable AddMetersToTable()
        {
            foreach (DataRow detailRow in ((DataTable)grdServices.DataSource).Rows)
            {
                // The loop runs backwards so that RemoveAt does not shift the next row to check
                // into the index just handled.
                for (int i = dtbServiceOrderSelectedMeters.Rows.Count - 1; i >= 0; i--)
                {
                    if(dtbServiceOrderSelectedMeters.Rows[i]["WorkOrderDetailID"].ToString() == detailRow["WorkOrderDetailID"].ToString())
                        dtbServiceOrderSelectedMeters.Rows.RemoveAt(i);
                }
            }

            foreach (DataRow detailRow in ((DataTable)grdServices.DataSource).Rows)
            {
                // This reads the table's Rows and not the filtered DefaultView, so ticks made
                // while other tasks were selected are still collected.
                foreach (DataRow meterRow in dtbWorkOrderCodeMeters.Rows)
                {
                    // Keys are compared as text, and a meter counts only when both its ServiceID
                    // and its WorkOrderCodeID match the task and its Select value is true.
                    if (detailRow["ServiceID"].ToString() == meterRow["ServiceID"].ToString()
                        && detailRow["WorkOrderCodeID"].ToString() == meterRow["WorkOrderCodeID"].ToString()
                        && (bool)meterRow["Select"])
                    {
                        DataRow detailMeterRow = dtbServiceOrderSelectedMeters.NewRow();
                        detailMeterRow["WorkOrderDetailID"] = detailRow["WorkOrderDetailID"];
                        detailMeterRow["MeterID"] = meterRow["MeterID"].ToString();

                        // Each added row is stamped with the current user's ID.
                        detailMeterRow["UserAltered"] = NORDABEXInit.UserIDNo;
                        dtbServiceOrderSelectedMeters.Rows.Add(detailMeterRow); 
                    }
                }
            }
            return dtbServiceOrderSelectedMeters;
        }

        /// <summary>
        /// Builds a request of the form
        /// &lt;WorkOrderCode&gt;&lt;WorkOrderCodeID/&gt;&lt;LocationID/&gt;&lt;ServiceID/&gt;&lt;/WorkOrderCode&gt;
        /// and passes it as a string to FetchWorkOrderCodeMeters on the remote IWorkOrder object.
        /// </summary>
        private DataTable GetWorkOrderMeterXML(int WorkOrderCodeID, int ServiceID)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml("<WorkOrderCode></WorkOrderCode>");

            XmlElement root = xmlDoc.DocumentElement;
            XmlElement child = (XmlElement)xmlDoc.CreateNode(XmlNodeType.Element, "WorkOrderCodeID", null);
            child.InnerText = WorkOrderCodeID.ToString();
            root.AppendChild(child);

            child = (XmlElement)xmlDoc.CreateNode(XmlNodeType.Element, "LocationID", null);
            child.InnerText = LocationID.ToString();
            root.AppendChild(child);

            child = (XmlElement)xmlDoc.CreateNode(XmlNodeType.Element, "ServiceID", null);
            child.InnerText = ServiceID.ToString();
            root.AppendChild(child);

            string strXML = xmlDoc.OuterXml;
            return RemoteObjects.Invoke<IWorkOrder, DataTable>((IWorkOrder objWorkOrder) => { return objWorkOrder.FetchWorkOrderCodeMeters(strXML);});
        }

        private void grdServices_SelectedRowChange()
        {
            int intWorkOrderDetailID = 0;
            if (dsWorkOrder.Tables["WorkOrderTasks"].Rows != null && dsWorkOrder.Tables["WorkOrderTasks"].Rows.Count > 0
                && grdServices.GetSelectedRows() != null && grdServices.GetSelectedRows().Rows.Count > 0)
            {
                // Only the first selected row is used; if no task is selected the ID stays 0.
                intWorkOrderDetailID = int.Parse(grdServices.GetSelectedRows().Rows[0]["WorkOrderDetailID"].ToString());
            }
            // With no selected task, or a detail ID of 0, the filter from the last task stays in
            // place.
            if (intWorkOrderDetailID > 0)
            {
                DataRow drWorkOrderDetail = grdServices.GetSelectedRows().Rows[0];

                // Parsing and printing the keys again turns them into plain numbers for the
                // filter; ServiceID 7 and WorkOrderCodeID 12 give "ServiceID=7 AND WorkOrderCodeID
                // =12".
                dtbWorkOrderCodeMeters.DefaultView.RowFilter = "ServiceID=" + int.Parse(drWorkOrderDetail["ServiceID"].ToString()).ToString() + " AND WorkOrderCodeID =" + int.Parse(drWorkOrderDetail["WorkOrderCodeID"].ToString()).ToString();
                grdMeters.DataSource = dtbWorkOrderCodeMeters.DefaultView;
            }            
        }

        /// <summary>
        /// Writes the result into the public field, which is the same table the caller passed in,
        /// and always reports success.
        /// </summary>
        protected override bool Save()
        {
            dtbServiceOrderSelectedMeters = AddMetersToTable();

            return true;
        }
        #endregion

        #region Events
        private void ocgOKCancel_Load(object sender, EventArgs e)
        {

        }        

        /// <summary>
        /// Cancel leaves the caller's selected-meters table as it was; only Save collects the
        /// ticks into it. The base form closes the window.
        /// </summary>
        private void ocgOKCancel_CancelClicked()
        {
        }



        #endregion
    }
}
