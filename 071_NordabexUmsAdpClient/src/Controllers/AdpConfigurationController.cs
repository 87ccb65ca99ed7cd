/*
 * Loads, edits and saves the current company's ADPSUTWS external tax provider configuration.
 * Initialize fetches the stored provider record, or creates a blank one. It then deserializes the
 * record's XML configuration, loads the taxable transaction types and decrypts any saved password
 * into the view model. PersistCore reverses these steps: it encrypts the password, writes the
 * configuration back to XML, rebuilds the taxable type list from the selected rows and saves
 * everything through the company service. A command opens a modal editor for external product
 * codes that works on the same view model.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Forms;

using NORDABEX.UMS.Client.Controllers;
using NORDABEX.UMS.Client.Presentation.Forms;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Views;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Companies;
using Nordabex.Ums.Adp.Client.ViewModels;
using Nordabex.Ums.Adp.Client.Views;
using Nordabex.Ums.Adp.Shared.Models;
using Nordabex.Ums.Security.Cryptography;

namespace Nordabex.Ums.Adp.Client.Controllers
{
  public class AdpConfigurationController : UmsPersistController<ConfigurationViewModel>
  {
    #region Constructors

    /// <summary>
    /// Initializes a new instance of <see cref="AdpConfigurationController"/> class.
    /// </summary>
    /// <param name="uView">The <see cref="IUmsView"/> associated with this instance.</param>
    /// <param name="uMsgSvc">The message service associated with the <see cref="AdpConfigurationController"/></param>
    /// <param name="uErrSvc">The Error service associated with the <see cref="AdpConfigurationController"/></param>
    public AdpConfigurationController(IUmsView uView, IUmsMessageService uMsgSvc, IUmsErrorService uErrSvc)
      : base(uView, uMsgSvc, uErrSvc)
    {
      // The command is available only while ViewModel.IsEnabled is true.
      EditExternalProductCodeCommand = new DelegateCommand(DoEditExternalProductCodeCommand, CanDoEditExternalProductCodeCommand);
    }
    #endregion

    #region > Commands <

    public DelegateCommand EditExternalProductCodeCommand { get; private set; }

    private void DoEditExternalProductCodeCommand()
    {
      // The guard is repeated because the method can run without going through CanExecute.
      if (!CanDoEditExternalProductCodeCommand()) return;

      try
      {
        using (var form = new NordabexBaseElementHostForm(new EditAdpExternalTaxProductCodeView(), false))
        {
          // The dialog controller is given this controller's ViewModel, so edits made in the
          // dialog land on the same configuration. The form is shown only if Initialize returns
          // true.
          if (new AdpExternalTaxProductCodeController(form.View, new UmsMessageService(form), new UmsErrorService(form)) { ConfigurationViewModel = ViewModel }.Initialize())
          {
            form.ClientSize = new System.Drawing.Size(400, 300);
            form.ShowDialog(Owner);
            // This is called with null after the dialog closes, whatever the dialog's result.
            OnViewModelPropertyChanged(null);
          }
          else
          {
            form.Dispose();
          }
        }
      }
      catch (FacadeException ex)
      {
        // Facade errors and all other exceptions are shown the same way, with the window title as
        // the caption.
        MessageService.ShowError(ex.Message, View.Presenter.Text);
      }
      catch (Exception ex)
      {
        MessageService.ShowError(ex.Message, View.Presenter.Text);
      }
    }

    private bool CanDoEditExternalProductCodeCommand()
    {
      return ViewModel.IsEnabled;
    }
    #endregion

    #region UmsControllerBase Overrides

    public override bool Initialize()
    {
      // The provider name used here must match the one given to the fallback record below.
      var externalTaxProvider = RemoteObjects.Invoke<ICompany, ExternalTaxProvider>(x => x.GetExternalTaxProviderConfiguration(AccessManager.CompanyID, "ADPSUTWS"));
      if (null == externalTaxProvider)
      {
        // When nothing is stored yet, a new, unsaved record is created for the current company.
        externalTaxProvider = new ExternalTaxProvider { CompanyID = AccessManager.CompanyID, ProviderName = "ADPSUTWS" };
      }
      AdpConfiguration adpConfiguration = null;
      // An empty stored configuration falls back to default settings.
      if (string.IsNullOrEmpty(externalTaxProvider.ProviderConfiguration))
      {
        adpConfiguration = new AdpConfiguration();
      }
      else
      {
        adpConfiguration = ObjectSerializer.DeserializeFromXml<AdpConfiguration>(externalTaxProvider.ProviderConfiguration);
      }
      var taxableTranTypeList = RemoteObjects.Invoke<ITransaction, ModelCollection<TranType>>(x => x.ListTaxableTranTypes());
      var viewModel = new ConfigurationViewModel(externalTaxProvider, adpConfiguration, taxableTranTypeList);
      // The stored password is shown again, so a saved configuration passes its own check.
      if (adpConfiguration.EncryptedPassword != null)
      {
        viewModel.Password = TripleDesCryptography.Decipher(adpConfiguration.EncryptedPassword);
        // The changes flag is cleared after the password is set, so loading does not count as an
        // edit.
        viewModel.ResetHasChanges();
      }

      ViewModel = viewModel;
      View.DataContext = this;

      if (View.Presenter != null)
        View.Presenter.Text = "SUT Configuration";

      return true;
    }

    protected override bool PersistCore()
    {
      // When CanSave is false, nothing is encrypted or sent to the server.
      if (!CanSave) return false;

      var externalTaxProvider = ViewModel.Model;
      using (var cryptography = new TripleDesCryptography())
      {
        // An empty password is stored as null, so the next Initialize skips decryption.
        ViewModel.AdpConfiguration.EncryptedPassword = string.IsNullOrEmpty(ViewModel.Password) ? null : cryptography.Encrypt(ViewModel.Password);
      }
      externalTaxProvider.ProviderConfiguration = ObjectSerializer.SerializeToXml(ViewModel.AdpConfiguration);
      // The whole list is replaced with only the selected rows. For example, if 3 of 5 types are
      // ticked, just those 3 IDs are saved.
      externalTaxProvider.TaxableTranTypes = new ModelCollection<ExternalTaxableTranType>(
        ViewModel.TaxableTranTypes.Where(p => p.IsSelected).Select(q => new ExternalTaxableTranType { TranTypeID = q.TranTypeID })
        );
      try
      {
        RemoteObjects.Invoke<ICompany>(x => x.SaveExternalTaxProviderConfiguration(externalTaxProvider, new User { UserIDNo = AccessManager.UserIDNo }));
        // True is returned only when the save call completes without throwing.
        return true;
      }
      catch (FacadeException ex)
      {
        MessageService.ShowError(ex.Message, View.Presenter.Text);
      }
      catch (Exception ex)
      {
        MessageService.ShowError(ex.Message, View.Presenter.Text);
      }
      return false;
    }

    /// <summary>
    /// Reloading is not supported, so this always reports false.
    /// </summary>
    protected override bool RefreshCore()
    {
      //Cannot refresh
      return false;
    }
    #endregion
  }
}
