using NORDABEX.UMS.Addin.Client;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Common.ViewModels.Company;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Common.VOIPModule.OAISYS.Interfaces;
using NORDABEX.UMS.Common.VOIPModule.OAISYS.Models;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.VOIPModule.OAISYS.ViewModels
{
  /// <summary>
  /// The EditOAISYSConfigurationViewModel is responsible to perform any action
  /// required to edit the OAISYSConfiguration settings.
  /// </summary>
  public class EditOAISYSConfigurationViewModel : FormViewModelBase
  {
    #region Internal Fields

    /// <summary>
    /// Counter rather than a flag so nested or overlapping initialisations keep IsInitializing true
    /// until every one has finished.
    /// </summary>
    private int _IsInitializing;
    private OAISYSConfigurationViewModel _ActiveConfiguration;

    private readonly ChooseCompanyDocumentTypeViewModel _ChooseCompanyDocumentTypeViewModel;

    #endregion

    #region Ctors

    public EditOAISYSConfigurationViewModel()
    {
      OKCommand = new DelegateCommand(DoOKCommand, CanDoOKCommand);
      CloseCommand = new DelegateCommand(DoCloseCommand, CanDoCloseCommand);

      _ChooseCompanyDocumentTypeViewModel = new ChooseCompanyDocumentTypeViewModel();
    }

    #endregion

    #region Public Properties

    /// <summary>
    /// Gets a value that indicates whether the inner model is being initialized or not.
    /// </summary>
    public bool IsInitializing
    {
      get
      {
        // Two starts and one finish leave the counter at 1, so this stays true.
        return _IsInitializing > 0;
      }
      private set
      {
        if (value)
        {
          // Interlocked because InitializeCore runs on a background thread while the UI thread
          // reads this value.
          Interlocked.Increment(ref _IsInitializing);
        }
        else
        {
          Interlocked.Decrement(ref _IsInitializing);
        }

        OnPropertyChanged(() => IsInitializing);
      }
    }

    public OAISYSConfigurationViewModel ActiveConfiguration
    {
      get { return _ActiveConfiguration; }
      private set
      {
        // Reference comparison; assigning the same instance raises no change notification.
        if (_ActiveConfiguration == value)
        {
          return;
        }

        _ActiveConfiguration = value;
        OnPropertyChanged(() => ActiveConfiguration);
      }
    }

    public ChooseCompanyDocumentTypeViewModel ChooseCompanyDocumentTypeViewModel
    {
      get { return _ChooseCompanyDocumentTypeViewModel; }
    }

    #endregion

    #region Cotmmands

    #region OKCommand

    /// <summary>
    /// Invoke the method to process ok.
    /// </summary>
    public DelegateCommand OKCommand { get; private set; }

    #endregion

    #region CloseCommand

    /// <summary>
    /// Invoke the method to process close.
    /// </summary>
    public DelegateCommand CloseCommand { get; private set; }

    #endregion

    #endregion

    #region Public Methods

    /// <summary>
    /// Initialize instance.
    /// </summary>
    public void Initialize()
    {
      // Loads on a background thread so the dialog can open while the remote calls run; errors
      // surface as message boxes rather than escaping the thread.
      new Thread(TryInitializeCore) { IsBackground = true }.Start();
    }

    #endregion

    #region Overridden Properties

    public override IWin32Window OwnerForm 
    {
      get { return base.OwnerForm; }
      set
      {
        base.OwnerForm = value;
        // Passes the owner on so dialogs raised by the child view model get the same parent.
        ChooseCompanyDocumentTypeViewModel.OwnerForm = value;
      }
    }

    public override System.Windows.Window OwnerWindow
    {
      get { return base.OwnerWindow; }
      set
      {
        base.OwnerWindow = value;
        // Same as OwnerForm: the child view model follows the WPF owner window.
        ChooseCompanyDocumentTypeViewModel.OwnerWindow = value;
      }
    }

    #endregion

    #region Private Methods

    /// <summary>
    /// Every exception is caught here, because an exception left unhandled on a background thread
    /// would end the process.
    /// </summary>
    private void TryInitializeCore()
    {
      try
      {
        InitializeCore();
      }
      catch (FacadeException se)
      {
        this.ShowMessageBox(CustomMessage.Get(se));
      }
      catch (Exception e)
      {
        this.ShowMessageBox(CustomMessage.Get(e));
      }
    }


    /// <summary>
    /// Initialize instance.
    /// </summary>
    private void InitializeCore()
    {
      // Set before any remote call so OK stays disabled until loading finishes; the finally block
      // always undoes it.
      IsInitializing = true;
      UseWaitCursor = true;
      try
      {
        // Clears the previous configuration so a reload never shows stale data.
        ActiveConfiguration = null;

        //Here it retrieves the OAISYSConfiguration data to be displayed. 
        var prepopulateData = RemoteObjects.Invoke<IOAISYSModule, OAISYSConfigurationPrepopulate>(x => x.OAISYSConfigurationPrepopulate());
        // A null result from the service means nothing is saved yet, so the dialog starts from an
        // empty configuration.
        var configuration = RemoteObjects.Invoke<IOAISYSModule, OAISYSConfiguration>(x => x.GetConfiguration()) ?? new OAISYSConfiguration();

        // Sets the password to change so the user knows that needs to be set.
        if (String.IsNullOrEmpty(configuration.UserName))
          configuration.ChangePassword = true;

        // Built after ChangePassword is set, because the view model reads ChangePassword from the
        // model.
        var activeConfiguration = new OAISYSConfigurationViewModel(configuration);

        ActiveConfiguration = activeConfiguration;

        var companyDocumentTypes = new List<DocumentType>();
        // Flattens the per-company lists into one list; prepopulateData and CompanyDocumentTypes
        // are assumed non-null.
        foreach (var o in prepopulateData.CompanyDocumentTypes.Values)
        {
          companyDocumentTypes.AddRange(o);
        }

        // Passes the live CompanyConfigurations collection, so additions and removals made by the
        // chooser reach Model through its change handler.
        ChooseCompanyDocumentTypeViewModel.Initialize(prepopulateData.Companies, companyDocumentTypes, activeConfiguration.CompanyConfigurations);
      }
      finally
      {
        UseWaitCursor = false;
        IsInitializing = false;
      }
    }

    private EditCompanyDocumentTypeViewModel CreateEditCompanyViewModel()
    {
      return new EditCompanyDocumentTypeViewModel();
    }


    #region OKCommand

    /// <summary>
    /// The DoOKCommand method is responsible to perform any actions 
    /// required to save the configuration.
    /// </summary>
    private void DoOKCommand()
    {
      // Repeats the enable check because the command can be run without the UI checking CanExecute
      // first.
      if (!CanDoOKCommand())
      {
        return;
      }

      // Pointer.
      var model = ActiveConfiguration;

      //---------------------------------------------------------------------------
      // ---------------------------------------------!!!DO NOT UNDO THIS!!!--------
      // ---------------------------------------------!!!DO NOT IGNORE THIS!!!------
      // ---------------------------------------------!!!DO NOT RERWRITE THIS!!!-----
      //---------------------------------------------------------------------------
      // This piece of code will ensure that all models are validated
      // before evaluating the Model.IsValid Value.
      //---------------------------------------------------------------------------
      // ---------------------------------------------!!!DO NOT UNDO THIS!!!--------
      // ---------------------------------------------!!!DO NOT RERWRITE THIS!!!-----
      // Validate General Settings.
      if (!model.IsDataAnnotationValidationEnabled)
      {
        // Validation stays off until the first OK so an empty form shows no errors; the notify
        // call makes the rules run for every property.
        model.IsDataAnnotationValidationEnabled = true;
        model.NotifyAllPropertiesChanged();
      }

      // Validate the changed company configurations.
      foreach (var configuration in model.CompanyConfigurations.Where(o => o.HasChanges))
      {
        // Only changed company configurations are validated; unchanged ones keep their validation
        // off.
        if (!configuration.IsDataAnnotationValidationEnabled)
        {
          configuration.IsDataAnnotationValidationEnabled = true;
          configuration.NotifyAllPropertiesChanged();
        }
      }

      // ---------------------------------------------!!!DO NOT UNDO THIS!!!-------
      //---------------------------------------------------------------------------
      //---------------------------------------------------------------------------

      if (!model.IsValid || model.CompanyConfigurations.Any(o => !o.IsValid))
      {
        // Leaves the dialog open so the user can see and correct the errors that were just raised.
        return;
      }

      try
      {
        // The password is encrypted only when the user chose to change it; otherwise the stored
        // value is kept.
        if (model.ChangePassword)
        {
          using (var cryptograhpy = new Nordabex.Ums.Security.Cryptography.TripleDesCryptography())
          {
            model.Model.Password = cryptograhpy.Encrypt(model.Password);
          }
        }
        RemoteObjects.Invoke<IOAISYSModule>(x => x.SaveConfiguration(model.Model));

        // Closes the dialog only after the save succeeds; a failure shows a message and keeps it
        // open.
        RaiseRequestClose(true);
      }
      catch (FacadeException se)
      {
        this.ShowMessageBox(CustomMessage.Get(se));
      }
      catch (Exception e)
      {
        this.ShowMessageBox(CustomMessage.Get(e));
      }
    }

    /// <summary>
    /// Determines whether or not the DoOKCommand should be enabled.
    /// </summary>
    /// <returns>True if CanDoOKCommand; otherwise, false.</returns>
    private bool CanDoOKCommand()
    {
      // Disabled while either this view model or the chooser is loading, or when no configuration
      // has been loaded yet.
      return !IsInitializing && !ChooseCompanyDocumentTypeViewModel.IsInitializing && ActiveConfiguration != null;
    }

    #endregion

    #region CloseCommand

    /// <summary>
    /// The DoCloseCommand method is responsible to perform any actions 
    /// required to cancel close the form.
    /// </summary>
    private void DoCloseCommand()
    {
      if (!CanDoCloseCommand())
      {
        return;
      }

      RaiseRequestClose(false);
    }

    /// <summary>
    /// Determines whether or not the DoCloseCommand should be enabled.
    /// </summary>
    /// <returns>True if CanDoCloseCommand; otherwise, false.</returns>
    private bool CanDoCloseCommand()
    {
      return true;
    }
    #endregion
    #endregion

    #region Overriden Methods

    protected override string GetFormText()
    {
      return ResourceHolder.GetString("EditOAISYSConfiguration");
    }

    #endregion
  }
}
