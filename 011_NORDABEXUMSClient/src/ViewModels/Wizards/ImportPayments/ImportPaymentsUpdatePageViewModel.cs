/*
 * Starts a server-side payment import, polls its progress and offers an error report once it
 * finishes. On forward activation, UpdateRecords picks lockbox or batch-entry mode from the type
 * of the previous page, submits the chosen records through IProcess and keeps the returned process
 * ID. A 250 ms timer then polls QueryStatusEx, and each tick stops the timer and restarts it only
 * while the server still reports processing. On completion the process is freed, SetUpdateResult
 * wraps the results in view models and enables Finish, and GenerateReport feeds the error records
 * to ImportPaymentsHelper. Going back or cancelling frees any active process and clears the
 * results.
 */
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Common.Utils;
using NORDABEX.UMS.Client.Common.ViewModels.Common.FilterConditions;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Wizards.ImportPayments;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models.PaymentImport;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Timers;
using System.Windows.Forms;
using ReportAction = NORDABEX.UMS.FWK.UI.ControlEnumerations.ReportAction;

namespace NORDABEX.UMS.Client.ViewModels.Wizards.ImportPayments
{
    using Common = NORDABEX.UMS.Client.Common;
    using Utils = NORDABEX.UMS.Client.Utils;

  public class ImportPaymentsUpdatePageViewModel : WizardPageViewModel
  {
    /// <summary>
    /// Never runs two ticks at once, because the Elapsed handler stops it before the remote call
    /// and restarts it afterwards only while the import is still running.
    /// </summary>
    private readonly System.Timers.Timer QueryStatusTimer;
    private string _ProgressMessage;
    private int _ResultsCount;
    private int _CurrentProgress;
    private bool _CanCancel;
    private bool _CanFinish;

    /// <summary>
    /// Both lists stay null until SetUpdateResult fills the one that matches the current mode.
    /// </summary>
    private System.Collections.Generic.IEnumerable<PaymentRecordViewModel> PaymentRecordsList { get; set; }
    private System.Collections.Generic.IEnumerable<BatchEntryPaymentViewModel> BatchEntryRecordsList { get; set; }
    /// <summary>
    /// PaymentImport mode to determine the most relevant report output
    /// </summary>
    private ControlEnumerations.PaymentWizardType PaymentWizardType { get; set; }

    public DelegateCommand GenerateReportCommand { get; private set; }

    /// <summary>
    /// True only when the current mode has at least one record with a nonzero error code; any other
    /// mode gives false. Each read enumerates the whole filtered query.
    /// </summary>
    public bool CanGenerateReport
    {
      get
      {
        switch (PaymentWizardType)
        {
          case ControlEnumerations.PaymentWizardType.ImportLockbox:
            return ImportErrorRecords.Count() > 0;
          case ControlEnumerations.PaymentWizardType.BatchEntry:
            return BatchEntryErrorRecords.Count() > 0;
        }
        return false;
      }
    }

    private bool CanCancel
    {
      get { return _CanCancel; }
      set
      {
        // Change events for CanCancel and CanFinish are raised only when the value actually
        // changes, so repeated assignments in the polling and cleanup paths stay quiet.
        if (_CanCancel != value)
        {
          _CanCancel = value;
          RaiseCanCancelChanged();
        }
      }
    }

    private bool CanFinish
    {
      get { return _CanFinish; }
      set
      {
        if (_CanFinish != value)
        {
          _CanFinish = value;
          RaiseCanFinishChanged();
        }
      }
    }

    /// <summary>
    /// Guid.Empty means there is no server process; the timer handler, UpdateRecords and
    /// OnDeactivated all use it as their guard.
    /// </summary>
    private Guid ActiveProcessID { get; set; }

    public string ProgressMessage
    {
      get { return _ProgressMessage; }
      set
      {
        if (_ProgressMessage != value)
        {
          // The store is an atomic exchange, and the property-changed event follows only when the
          // new value differs from the old one.
          System.Threading.Interlocked.Exchange(ref _ProgressMessage, value);
          OnPropertyChanged(() => ProgressMessage);
        }
      }
    }

    public int ResultsCount
    {
      get { return _ResultsCount; }
      set
      {
        if (_ResultsCount != value)
        {
          System.Threading.Interlocked.Exchange(ref _ResultsCount, value);
          OnPropertyChanged(() => ResultsCount);
        }
      }
    }

    public int CurrentProgress
    {
      get { return _CurrentProgress; }
      set
      {
        if (_CurrentProgress != value)
        {
          System.Threading.Interlocked.Exchange(ref _CurrentProgress, value);
          OnPropertyChanged(() => CurrentProgress);
        }
      }
    }

    #region Results

    /// <summary>
    /// Contains relevant error information
    /// </summary>
    public Shared.Models.PaymentImport.ImportRecordsContainer UpdateResult { get; private set; }

    /// <summary>
    /// Checks UpdateResult but enumerates PaymentRecordsList; the lockbox branch of SetUpdateResult
    /// sets both together and OnDeactivated clears both. The query is lazy and is re-run on every
    /// enumeration.
    /// </summary>
    public IEnumerable<PaymentRecordViewModel> ImportErrorRecords
    {
      get
      {
        if (UpdateResult != null)
        {
            return from r in PaymentRecordsList
                   where r.Model.UpdateErrorCode != 0
                   select r;
        }
        return new PaymentRecordViewModel[0];
      }
    }

    public IEnumerable<BatchEntryPaymentViewModel> BatchEntryErrorRecords
    {
      get
      {
        // Batch-entry errors are records whose ErrorCode is nonzero; before results arrive an
        // empty array is returned.
        if (BatchEntryRecordsList != null)
        {
          return from r in BatchEntryRecordsList
                 where r.Model.ErrorCode != 0
                 select r;
        }
        return new BatchEntryPaymentViewModel[0];
      }
    }
    #endregion

    public ImportPaymentsUpdatePageViewModel()
    {
      ProgressMessage = String.Empty;
      ActiveProcessID = Guid.Empty;

      // Polling interval in milliseconds; the handler is attached here, but the timer does not
      // start until UpdateRecords gets a process ID.
      QueryStatusTimer = new System.Timers.Timer(250d);
      QueryStatusTimer.Elapsed += QueryStatusTimer_Elasped;

      GenerateReportCommand = new DelegateCommand(GenerateReport, CanDoGenerateReport);
    }

    void QueryStatusTimer_Elasped(Object sender, ElapsedEventArgs e)
    {
      // Check to see that we are still republishing
      if (QueryStatusTimer.Enabled)
      {
        // Stopping before the remote call keeps a slow QueryStatusEx from overlapping the next
        // tick.
        QueryStatusTimer.Stop();

        if (ActiveProcessID != Guid.Empty)
        {
          ProcessStatus status = null;
          try
          {
            // A failure here becomes the progress message and leaves status null, so the else
            // branch below re-enables Cancel and the timer is never restarted, which ends polling.
            status = RemoteObjects.Invoke<IProcess, ProcessStatus>(ProcessObject => { return ProcessObject.QueryStatusEx(ActiveProcessID, null); });
          }
          catch (FacadeException Ex)
          {
            ProgressMessage = CustomMessage.Get(Ex);
          }
          catch (Exception Ex)
          {
            ProgressMessage = CustomMessage.Get(Ex);
          }

          if (status != null)
          {
            ResultsCount = status.TotalRecordsCount;
            CurrentProgress = status.ProcessedRecordCount;

            StringBuilder sb = new StringBuilder();

            // With exactly one record processed, the singular message takes only the total;
            // otherwise the plural message takes processed and total, e.g. 3 of 10 passes "3" and
            // "10".
            if (status.ProcessedRecordCount == 1)
            { sb.Append(CustomMessage.Get(ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.PAYMENTS_IMPORT_PROGRESS_SINGULAR_NONCOMPLETED), status.TotalRecordsCount.ToString(System.Globalization.CultureInfo.InvariantCulture))); }
            else
            { sb.Append(CustomMessage.Get(ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.PAYMENTS_IMPORT_PROGRESS_PLURAL_NONCOMPLETED), status.ProcessedRecordCount.ToString(System.Globalization.CultureInfo.InvariantCulture), status.TotalRecordsCount.ToString(System.Globalization.CultureInfo.InvariantCulture))); }

            // Once the server stops processing, the completed text is appended after a space
            // delimiter.
            if (!status.IsProcessing)
              sb.AppendWithDelimiter(" ", ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.PAYMENTS_IMPORT_PROGRESS_COMPLETED));

            ProgressMessage = sb.ToString();

            // The process is still running
            if (status.IsProcessing)
            {
              QueryStatusTimer.Start();
            }
            else // The process is complete
            {
              try
              {
                // Freeing is best effort; the finally block still clears the ID and publishes the
                // results even if the free call throws.
                RemoteObjects.Invoke<IProcess>(ProcessObject => { ProcessObject.FreeProcessEx(ActiveProcessID); });
              }
              catch
              {
                // The process might already have been freed. Nothing to be done
              }
              finally
              {
                ActiveProcessID = Guid.Empty;
                SetUpdateResult(status);
              }
            }
          }
          else // In this instance we are handling any exceptions whilst QueryStatus-ing
          {
            CanCancel = true;
            UseWaitCursor = false;
          }
        }
      }
    }

    /// <summary>
    /// Checks the guard again because the method is public and can be called without the command.
    /// An unknown mode throws before the try block, so it is not turned into a message box.
    /// </summary>
    public void GenerateReport()
    {
      if (CanDoGenerateReport())
      {
        DataSet dataSource;
        switch (PaymentWizardType)
        {
          case ControlEnumerations.PaymentWizardType.ImportLockbox:
            dataSource = ImportPaymentsHelper.CreateLockboxErrorData(ImportErrorRecords);
            break;
          case ControlEnumerations.PaymentWizardType.BatchEntry:
            dataSource = ImportPaymentsHelper.CreateBatchEntryErrorData(BatchEntryErrorRecords, CompanyID);
            break;
          default:
            throw new NotImplementedException(PaymentWizardType.ToString());
        }

        try
        {
          NordabexReportBaseForm reportForm = new NordabexReportBaseForm(true);
          // The same DataSet is passed in both data-source positions, and the report document is
          // fetched for the current company.
          reportForm.GenerateReport(ReportAction.Display,
            dataSource,
            Common.Utilities.GetReportDocument(82, CompanyID, 0),
            dataSource);
        }
        catch (FacadeException Ex)
        {
          MessageBox.Show(Owner, Ex.Message, Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        catch (Exception Ex)
        {
          MessageBox.Show(Owner, CustomMessage.Get(Ex), Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
      }
    }

    private bool CanDoGenerateReport() { return CanGenerateReport; }


    /// <summary>
    /// Wraps each raw server record in a view model so the error filters and the report helper can
    /// read them. It then drops the wait cursor, enables Finish and raises CanGenerateReport so the
    /// report command can update its state.
    /// </summary>
    private void SetUpdateResult(ProcessStatus Status)
    {
      Description = ResourceHolder.GetString("PaymentWizard_Update_Description2");
      switch (PaymentWizardType)
      {
        case ControlEnumerations.PaymentWizardType.ImportLockbox:
          UpdateResult = Status.Result as ImportRecordsContainer;

          // template the raw data into viewmodel
          List<PaymentRecordViewModel> viewModelPaymentRecord = new List<PaymentRecordViewModel>();
          foreach (var PaymentRecord in UpdateResult.PaymentRecords)
          {
            viewModelPaymentRecord.Add(new PaymentRecordViewModel(PaymentRecord));
          }
          PaymentRecordsList = viewModelPaymentRecord;
          break;
        case ControlEnumerations.PaymentWizardType.BatchEntry:
          var entries = Status.Result as IEnumerable<BatchEntryPayment>;
          var viewModelBatchEntryPayments = new List<BatchEntryPaymentViewModel>();
          foreach (var entry in entries)
          {
            viewModelBatchEntryPayments.Add(new BatchEntryPaymentViewModel(entry));
          }
          BatchEntryRecordsList = viewModelBatchEntryPayments;
          break;
        default:
          throw new NotImplementedException(PaymentWizardType.ToString());
      }
      UseWaitCursor = false;
      CanFinish = true;
      RaiseCanGenerateReport();
    }

    /// <summary>
    /// This page is terminal: it can never move next or back, only finish or cancel.
    /// </summary>
    protected override bool GetCanMoveNextCore() { return false; }
    protected override bool GetCanMoveBackCore() { return false; }
    protected override bool GetCanFinishCore() { return CanFinish; }
    protected override bool GetCanCancelCore() { return CanCancel; }

    protected override bool ValidateMoveBackCore() { return false; }
    protected override bool ValidateMoveNextCore() { return false; }

    /// <summary>
    /// Only forward entry starts an import. PreviousViewModel is required because it decides the
    /// mode and holds the records. SynchronizingObject is set before UpdateRecords so that ticks
    /// are raised through SyncObject.
    /// </summary>
    protected override void OnActivated(MoveDirection Direction)
    {
      if (Direction == MoveDirection.Forward)
      {
        if (PreviousViewModel == null)
          throw new InvalidOperationException("PreviousViewModel cannot be null");

        CanFinish = false;
        CanCancel = false;
        QueryStatusTimer.SynchronizingObject = SyncObject;

        UpdateRecords();
      }
    }

    private void UpdateRecords()
    {
      // Any previous page other than ImportPaymentsBatchEntryViewModel2 is treated as lockbox, and
      // UpdateLockbox then reads it as ImportPaymentsValidationPageViewModel.
      if (PreviousViewModel is ImportPaymentsBatchEntryViewModel2 )
      {
        PaymentWizardType = ControlEnumerations.PaymentWizardType.BatchEntry;
        // update the displayed title
        Name = ResourceHolder.GetString("PaymentWizard_Update_Manual_Title");
      }
      else
      {
        PaymentWizardType = ControlEnumerations.PaymentWizardType.ImportLockbox;
        // update the displayed title
        Name = ResourceHolder.GetString("PaymentWizard_Update_Lockbox_Title");
      }

      Description = ResourceHolder.GetString("PaymentWizard_Update_Description1");

      try
      {
        ProgressMessage = String.Empty;
        CurrentProgress = 0;

        switch (PaymentWizardType)
        {
          case ControlEnumerations.PaymentWizardType.ImportLockbox:
            ActiveProcessID = UpdateLockbox();
            break;
          case ControlEnumerations.PaymentWizardType.BatchEntry:
            ActiveProcessID = UpdateBatchEntry();
            break;
          default:
            throw new NotImplementedException(PaymentWizardType.ToString());
        }

        // An empty ID from the server counts as a failure: an error message is shown, Cancel is
        // enabled and no polling starts.
        if (ActiveProcessID != Guid.Empty)
        {
          UseWaitCursor = true;

          // Start our query timer
          QueryStatusTimer.Start();
        }
        else
        {
          ProgressMessage = Globalization.GetMessage(Utils.Enumerations.ClientExceptionName.ERROR_SERVER_INSTANCE);
          CanCancel = true;
        }
      }
      catch (FacadeException Ex)
      {
        // Any startup failure leaves Finish disabled and Cancel enabled, so the user can only
        // leave the wizard.
        ProgressMessage = Ex.Message;
        CanCancel = true;
      }
      catch (Exception Ex)
      {
        ProgressMessage = CustomMessage.Get(Ex);
        CanCancel = true;
      }
    }

    /// <summary>
    /// Builds a container from the validation page's trailer record and the model of every record
    /// flagged IncludeRecord, then asks the server to start the import for the current company,
    /// user, selected batch and machine.
    /// </summary>
    private Guid UpdateLockbox()
    {
      var PreviousViewModel = this.PreviousViewModel as ImportPaymentsValidationPageViewModel;

      // Prepare our container
      ImportRecordsContainer container = new ImportRecordsContainer();
      container.SetTrailerRecord(PreviousViewModel.ValidationResult.TrailerRecord);

      // We only want those payments that the user decided to try to import, but don't do this here;
      // submit all of the included records and let the resulting import tell us which fail.
      var inclRecords = PreviousViewModel.PaymentRecordsList.Where(r => r.IncludeRecord).Select(r => r.Model);

      container.AddPaymentRecordsRange(inclRecords);

      // Now make our request

      return RemoteObjects.Invoke<IProcess, Guid>(ProcessObject =>
        ProcessObject.ImportLockBoxData(container, CompanyID, UserID, PreviousViewModel.SelectedBatch.BatchID, CommonUtils.MachineID));
    }

    private Guid UpdateBatchEntry()
    {
      var PreviousViewModel = this.PreviousViewModel as ImportPaymentsBatchEntryViewModel2;

      // We only want those payments that the user entered a value for
      var IncludedPayments = from p in PreviousViewModel.PaymentsFilterConditions.AllItems where p.PaymentAmount > 0 select p.Model;

      // The query is materialised with ToArray before the remote call, so only payments with an
      // amount above zero are sent; zero or negative entries are skipped.
      return RemoteObjects.Invoke<IProcess, Guid>(ProcessObject =>
          ProcessObject.ImportBatchEntryData(IncludedPayments.ToArray(), CompanyID, UserID, PreviousViewModel.SelectedBatch.BatchID, CommonUtils.MachineID));
    }

    /// <summary>
    /// Finishing does not clear anything; only Back or Cancel frees the server process. Whether or
    /// not the free call fails, the finally block resets the page to a cancellable state with no
    /// results.
    /// </summary>
    protected override void OnDeactivated(MoveDirection Direction)
    {
      if (Direction == MoveDirection.Back || Direction == MoveDirection.Cancel)
      {
        try
        {
          if (ActiveProcessID != Guid.Empty)
          {
            RemoteObjects.Invoke<IProcess>(ProcessObject =>
              ProcessObject.FreeProcessEx(ActiveProcessID));
          }
        }
        catch
        {
          // The process might already have been freed. Nothing to be done
        }
        finally
        {
          CanFinish = false;
          CanCancel = true;
          UseWaitCursor = false;
          ActiveProcessID = Guid.Empty;
          UpdateResult = null;
          PaymentRecordsList = null;
          RaiseCanGenerateReport();
        }
      }
    }

    /// <summary>
    /// Raises the property change for CanGenerateReport, which is computed and has no setter of its
    /// own to raise it.
    /// </summary>
    private void RaiseCanGenerateReport()
    {
      OnPropertyChanged(() => CanGenerateReport);
    }

    private enum UpdateMode
    {
      Lockbox,
      BatchEntry
    }
  }
}
