/*
 * Lets the user pick a service and one of its current rate codes, then a replacement rate code,
 * and sends a mass rate-code change to the server. PreLoadData loads the limit options, subscribes
 * to their change event, fills the service combo and builds the two request tables. Choosing a
 * service loads the old-rate list, and choosing an old rate loads the new-rate list with that old
 * rate removed. Process packs the selections and limit options into one XML document, submits it
 * and rebinds the rate combos. OnProcessComplete previews an error report when error rows come
 * back; otherwise it reports success using the rates that Process captured.
 */
using System;
using System.Data;
using System.Windows.Forms;

using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;

using NORDABEX.UMS.SDK.Common.Utils.Extensions;

namespace NORDABEX.UMS.Client.Forms.Company
{
  using Utilities = NORDABEX.UMS.Client.Common.Utilities;
  /// <summary>
  /// This Class is for Mass Change of Rate code for Service
  /// </summary>
  public partial class MassChangeOfRateCodeForService : BaseLimitOptions
  {
    /// <summary>
    /// Each of these tables holds the rows of one combo and is replaced by a new table on every
    /// server fetch.
    /// </summary>
    private DataTable dtbService, dtbOldRateCode, dtbNewRateCode;
    /// <summary>
    /// Set by Process from the selected combo rows, then read and reset to null by
    /// OnProcessComplete; null when no row was selected.
    /// </summary>
    private Rate OldRateCode { set; get; }
    private Rate NewRateCode { set; get; }
    private DataSet dtsDataSource = new DataSet();
    private DataSet dsLimitOption = new DataSet();
    private DataSet dsCodeFilter = new DataSet();
    /// <summary>
    /// Request tables created once by CreateTables during PreLoadData, so PreLoadData must run
    /// before Process, which clears and refills them through GetDetails.
    /// </summary>
    private DataTable dtbServiceDet;
    private DataTable dtbNewRate;
    private NordabexReportBaseForm objReportBase;

    /// <summary>
    /// Constructor of MassChangeOfRateCodeForService Window
    /// </summary>
    public MassChangeOfRateCodeForService()
    {
      InitializeComponent();
      IsServiceRateFilterActive = false;
    }

    /// <summary>
    /// Prepopulates limit option along with service and rate code
    /// </summary>
    /// <returns></returns>
    public override bool PreLoadData()
    {
      try
      {
        DataSet Options = RemoteObjects.Invoke<ICommonUtils, DataSet>(objCommonUtils => objCommonUtils.PrePopulateLimitOptions(NORDABEXInit.CompanyID));
        // Base limit data is loaded before PrePopulateService, which sends the base's current
        // limit options with its service query.
        base.PreloadBaseLimitData(Options);
        LimitOptionChanged += MassChangeOfRateCodeForService_LimitOptionChanged;
        PrePopulateService();
        CreateTables();
        return true;
      }
      catch (ExceptionManager.FacadeException Exp)
      {
        // Facade errors show their own message; other errors go through CustomMessage, and both
        // return false to report a failed load.
        MessageBox.Show(this, Exp.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
        return false;
      }
      catch (Exception ex)
      {
        MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
        return false;
      }
    }

    /// <summary>
    /// Prepopulates service
    /// </summary>
    private void PrePopulateService()
    {
      // Services come back filtered by the current limit options XML.
      dtbService = RemoteObjects.Invoke<ICompanyUtils, DataTable>(objCompanyUtils => objCompanyUtils.GetDistinctService(base.GetLimitOptions(true).GetXml()));
      lcgService.Bind(dtbService, "Service", "ServiceID");

      // With no services, the rate tables are emptied so their combos show nothing; they stay null
      // until the first service or old-rate selection, hence the null checks.
      if (dtbService.Rows.Count == 0)
      {
        if (dtbOldRateCode != null)
        {
          dtbOldRateCode.Clear();
        }

        if (dtbNewRateCode != null)
        {
          dtbNewRateCode.Clear();
        }
      }
    }

    /// <summary>
    /// Pre_Populates the rate code based on selected service
    /// </summary>
    private void lcgService_ComboBoxSelectedIndexChanged()
    {
      // Does nothing until both a service and a limit option are selected, which also covers the
      // moment the combos are rebound with no selection.
      if (lcgService.ComboBoxSelectedValue == null ||
          lcgLimitOptions.ComboBoxSelectedValue == null)
      {
        return;
      }

      int ServiceID = (int)lcgService.ComboBoxSelectedValue;
      int LimitOption = Convert.ToInt32(lcgLimitOptions.ComboBoxSelectedValue);

      if (LimitOption == 0) // 0 is for all selected
      {
        // Whatever limit option is chosen, the rate-code query here never receives 0.
        LimitOption = 1;
      }
      
      dtbOldRateCode = RemoteObjects.Invoke<ICompanyUtils, DataTable>(objCompanyUtils => objCompanyUtils.GetDistinctRateCode(ServiceID, LimitOption, base.GetLimitOptions(true).GetXml()));
      // The "Rate" column is bound too, so the selected DataRowView carries RateID, RateCode and
      // Rate for GetRate.
      lcgOldRateCode.Bind(dtbOldRateCode, "RateCode", "RateID", "Rate");

      // No old rates means no valid replacement, so the new-rate list is emptied as well.
      if (dtbOldRateCode.Rows.Count == 0)
      {
        if (dtbNewRateCode != null)
        {
          dtbNewRateCode.Clear();
        }
      }
    }

    /// <summary>
    /// Main Operation is done.
    /// </summary>
    /// <returns></returns>
    public override int Process()
    {
      Commit();

      // The selections are captured before this method rebinds both combos, so OnProcessComplete
      // can still name the old and new codes.
      DataRowView OldRateCodeRow = lcgOldRateCode.NordabexCombo.SelectedItem as DataRowView;
      DataRowView NewRateCodeRow = lcgNewRateCode.NordabexCombo.SelectedItem as DataRowView;
      OldRateCode = GetRate(OldRateCodeRow);
      NewRateCode = GetRate(NewRateCodeRow);

      DataSet dsSelected = base.GetLimitOptions(true);
      // The DataSet name becomes the root element name of the XML built below.
      dsSelected.DataSetName = "Where";

      GetDetails();

      if (dtbServiceDet.Rows.Count > 0)
      {
        // The column is added only once; later runs reuse it because ClearTables removes rows, not
        // columns.
        if (!dtbServiceDet.Columns.Contains("UserAltered"))
        {
          dtbServiceDet.Columns.Add("UserAltered");
        }

        // Every row gets the current user's ID; with a service and an old rate selected, both of
        // GetDetails' two rows are stamped.
        for (var intRowCounter = 0; intRowCounter <= dtbServiceDet.Rows.Count - 1; intRowCounter++)
        {
          dtbServiceDet.Rows[intRowCounter]["UserAltered"] = NORDABEXInit.UserIDNo;
        }
      }

      // Copies of both tables are added to the selection DataSet, so GetXml emits the limit options, the
      // service and old-rate rows, and the new rate in one document.
      dsSelected.Tables.Add(dtbServiceDet.Copy());
      dsSelected.Tables.Add(dtbNewRate.Copy());
      string strXML = "";
      strXML = dsSelected.GetXml();

      // The count returned by the server is the result of Process.
      int TotalRecords = RemoteObjects.Invoke<IProcess, int>(objProcess => objProcess.ProcessMassChangeRateCode(strXML));

      // After submitting, both rate lists are fetched again for the same service, and the selected
      // old rate is dropped from the new-rate list, as in the old-rate handler.
      int ServiceID = (int)lcgService.ComboBoxSelectedValue;
      dtbOldRateCode.Clear();
      dtbOldRateCode = RemoteObjects.Invoke<ICompanyUtils, DataTable>(objCompanyUtils => objCompanyUtils.GetDistinctRateCode(ServiceID, Convert.ToInt32(lcgLimitOptions.ComboBoxSelectedValue), base.GetLimitOptions(true).GetXml()));
      lcgOldRateCode.Bind(dtbOldRateCode, "RateCode", "RateID");

      dtbNewRateCode.Clear();
      dtbNewRateCode = RemoteObjects.Invoke<ICompanyUtils, DataTable>(objCompanyUtils => objCompanyUtils.GetNewRateCode(Convert.ToInt32(lcgLimitOptions.ComboBoxSelectedValue), (int)lcgOldRateCode.ComboBoxSelectedValue, base.GetLimitOptions(true).GetXml(), ServiceID));
      // A RateID primary key lets Rows.Contains and Rows.Find look rows up by rate ID.
      dtbNewRateCode.PrimaryKey = new DataColumn[] { dtbNewRateCode.Columns["RateID"] };
      lcgNewRateCode.Bind(dtbNewRateCode, "RateCode", "RateID", "Rate");
      if (dtbNewRateCode.Rows.Contains((int)lcgOldRateCode.ComboBoxSelectedValue))
      {
        dtbNewRateCode.Rows.Remove(dtbNewRateCode.Rows.Find((int)lcgOldRateCode.ComboBoxSelectedValue));
      }

      return TotalRecords;
    }


    /// <summary>
    /// Maps the three bound columns of a selected combo row to a Rate, or returns null when nothing
    /// is selected.
    /// </summary>
    private Rate GetRate(DataRowView RowView)
    {
      if (RowView != null)
      {
        Rate rate = new Rate
        {
          RateID = RowView.GetValue<int>("RateID"),
          Code = RowView.GetValue<string>("RateCode"),
          Description = RowView.GetValue<string>("Rate")
        };

        return rate;
      }

      return null;
    }

    /// <summary>
    /// overriden method of gettig total number of reconds
    /// </summary>
    /// <param name="processID"></param>
    /// <returns></returns>
    protected override int GetTotalRecords(int processID)
    {
      // Both overrides ask the server through IProcess about the given process ID, passing 0 as
      // the first argument.
      return RemoteObjects.Invoke<IProcess, int>(objProcess => objProcess.TotalRecords(0, processID));
    }

    /// <summary>
    /// overriden method of gettig query status
    /// </summary>
    /// <param name="processID"></param>
    /// <returns></returns>
    protected override int QueryStatus(int processID)
    {
      return RemoteObjects.Invoke<IProcess, int>(objProcess => objProcess.QueryStatus(0, processID));
    }

    /// <summary>
    /// overriden method that is activated once the process has been completed.
    /// </summary>
    /// <param name="processID"></param>
    protected override void OnProcessComplete(int processID)
    {
      DataTable myDataTable = new DataTable();
      // Error rows are fetched for this session and process; the service list is refreshed whether
      // or not any exist.
      myDataTable = RemoteObjects.Invoke<IProcess, DataTable>(objProcess => objProcess.GetProcessErrorRecords(NORDABEXInit.SessionID, processID));
      PrePopulateService();
      if (myDataTable != null && myDataTable.Rows.Count > 0)
      {
        DataSet dstError = new DataSet();
        objReportBase = new NordabexReportBaseForm(true);
        DataTable ProcessDatatable = myDataTable.Clone();
        // An empty filter selects every row, sorted by AccountNo; importing them into the empty
        // clone keeps that order in the report data.
        foreach (DataRow dr in myDataTable.Select("", "AccountNo"))
        {
          ProcessDatatable.ImportRow(dr);
        }

        dstError.Tables.Add(ProcessDatatable.Copy());
        DataSet dtsLimitOption = base.GetLimitOptions(true).Copy();
        #region "Adding parameters"
        // A one-row SortBy table naming LocationNo is added to a copy of the limit options, and
        // only if that copy has no table of that name yet, so the base's limit options stay
        // unchanged.
        DataTable dtbParameter = new DataTable("SortBy");

        if (!dtbParameter.Columns.Contains("OrderBy"))
          dtbParameter.Columns.Add("OrderBy", typeof(string));

        if (!dtbParameter.Columns.Contains("OrderByDisplay"))
          dtbParameter.Columns.Add("OrderByDisplay", typeof(string));

        // 'Clear the dtbParameter beforre inserting data
        dtbParameter.Rows.Clear();

        DataRow dr2 = dtbParameter.NewRow();
        dr2["OrderBy"] = "LocationNo";
        dr2["OrderByDisplay"] = "Location No.";
        dtbParameter.Rows.Add(dr2);

        // 'Add the tables to Main Dataset 
        if (!dtsLimitOption.Tables.Contains(dtbParameter.TableName))
          dtsLimitOption.Tables.Add(dtbParameter);
        #endregion

        objReportBase.GenerateReport(ReportAction.Preview, dstError, Utilities.GetReportDocument(146, NORDABEXInit.CompanyID), dtsLimitOption);
        // Returning here skips the success message and leaves OldRateCode and NewRateCode set.
        return;
      }

      if (NewRateCode != null)
      {
        if (OldRateCode != null)
        {
          // The success text is formatted with the old and new rate codes.
          var resultText = CustomMessage.Get(ResourceHolder.GetMessage(ClientExceptionName.RateCodeSuccessfullyChanged), OldRateCode.Code, NewRateCode.Code);
          MessageBox.Show(this, resultText, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        // The old-rate combo is moved to the new rate's ID, which takes effect only if that ID is
        // in its list.
        lcgOldRateCode.SelectedValue = NewRateCode.RateID;
      }

      // Cleared so a later completion cannot report these rates again.
      OldRateCode = null;
      NewRateCode = null;
    }

    private void CreateTables()
    {
      //Creating structure of dtbServiceDet
      dtbServiceDet = new DataTable("ServiceLocation");
      // Columns are typed as strings; the integer IDs from the combos are stored as their text.
      dtbServiceDet.Columns.Add("ServiceID", typeof(string));
      dtbServiceDet.Columns.Add("OldRateID", typeof(string));

      //Creating structure of dtbNewRate
      dtbNewRate = new DataTable("Rate");
      dtbNewRate.Columns.Add("NewRateID", typeof(string));
    }

    private void ClearTables()
    {
      dtbServiceDet.Clear();
      dtbNewRate.Clear();
    }

    private void GetDetails()
    {
      // Old rows are removed first, so each run sends only the current selections.
      ClearTables();

      // The service and the old rate go into separate rows: service 5 and old rate 12 give
      // {ServiceID 5, OldRateID null} and {ServiceID null, OldRateID 12}; a combo with empty text
      // adds no row.
      if (lcgService.ComboBoxText != "")
      {
        DataRow Newdr = dtbServiceDet.NewRow();
        Newdr["ServiceID"] = lcgService.ComboBoxSelectedValue;
        dtbServiceDet.Rows.Add(Newdr);
      }

      if (lcgOldRateCode.ComboBoxText != "")
      {
        DataRow Newdr = dtbServiceDet.NewRow();
        Newdr["OldRateID"] = lcgOldRateCode.ComboBoxSelectedValue;
        dtbServiceDet.Rows.Add(Newdr);
      }

      if (lcgNewRateCode.ComboBoxText != "")
      {
        // The new rate always goes in its own one-row table.
        DataRow Newdr = dtbNewRate.NewRow();
        Newdr["NewRateID"] = lcgNewRateCode.ComboBoxSelectedValue;
        dtbNewRate.Rows.Add(Newdr);
      }
    }

    /// <summary>
    /// Pre_Populates the rate codes based on limit option selected
    /// </summary>
    private void lcgOldRateCode_ComboBoxSelectedIndexChanged()
    {
      // Needs both a service and an old rate before new rates can be fetched.
      if (lcgService.ComboBoxSelectedValue == null ||
          lcgOldRateCode.ComboBoxSelectedValue == null)
      {
        return;
      }

      int ServiceID = (int)lcgService.ComboBoxSelectedValue;
      int RateCodeID = (int)lcgOldRateCode.ComboBoxSelectedValue;
      int LimitOption = Convert.ToInt32(lcgLimitOptions.ComboBoxSelectedValue);
      if (LimitOption == 0) // 0 is for all selected
      {
        LimitOption = 1;
      }

      // The new-rate list depends on the limit option, the old rate, the limit options XML and the
      // service.
      dtbNewRateCode = RemoteObjects.Invoke<ICompanyUtils, DataTable>(objCompanyUtils => objCompanyUtils.GetNewRateCode(LimitOption, RateCodeID, base.GetLimitOptions(true).GetXml(), ServiceID));
      //Setting primary key
      dtbNewRateCode.PrimaryKey = new DataColumn[] { dtbNewRateCode.Columns["RateID"] };
      lcgNewRateCode.Bind(dtbNewRateCode, "RateCode", "RateID", "Rate");

      //Removing selected rate code from new rate code combo
      if (dtbNewRateCode.Rows.Contains(RateCodeID))
      {
        dtbNewRateCode.Rows.Remove(dtbNewRateCode.Rows.Find(RateCodeID)); 
      }
    }

    private void MassChangeOfRateCodeForService_LimitOptionChanged(object sender, LimitOptionChangedEventArgs e)
    {
      // A new limit option reloads the services, and that reload empties the rate tables when no
      // services match.
      PrePopulateService();
    }
  }
}
