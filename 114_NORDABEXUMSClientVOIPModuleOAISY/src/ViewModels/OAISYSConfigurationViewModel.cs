/*
 * Wraps an OAISYSConfiguration for editing, exposing server address, user name, password and the
 * company document types as validated, change-notifying properties. Most properties write straight
 * through to the model. The server address is kept as text alongside the model's converted value,
 * and the password is held only in this view model. Company configurations are
 * CompanyDocumentTypeViewModel items whose additions and removals are copied into
 * Model.CompanyDocumentTypes. Data annotation validation starts disabled, and password errors are
 * suppressed unless ChangePassword is set.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.Client.ViewModels.Company;
using NORDABEX.UMS.Common.VOIPModule.OAISYS.Models;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models.Companies;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.VOIPModule.OAISYS.ViewModels
{
  public class OAISYSConfigurationViewModel : ViewModelBase<OAISYSConfiguration>
  {
    #region Internal Fields

    private string _ServerAddress;
    private string _Password;

    private readonly ObservableCollection<CompanyDocumentTypeViewModel> _CompanyConfigurations;

    #endregion

    #region Ctors

    public OAISYSConfigurationViewModel(OAISYSConfiguration OAISYSConfiguration) 
      : base(OAISYSConfiguration)
    {
      // Validation stays off until it is switched on explicitly, as the edit dialog does on OK
      // before it reads IsValid.
      IsDataAnnotationValidationEnabled = false;

      // Validate the Password only if we change it.
      DataAnnotationSupport.PropertyError += (s, e) =>
      {
        // _Password starts null and is never loaded from the model, so without this the required
        // rule would reject every save that keeps the stored password.
        if (!ChangePassword && e.PropertyName == "Password") e.Cancel = true;
      };

      // Ensure an Empty Collection, Not Null.
      if (this.Model.CompanyDocumentTypes == null)
      {
        // Guarantees a collection for the Select below and for the Add and Remove mirroring in the
        // collection handler.
        this.Model.CompanyDocumentTypes = new ModelCollection<CompanyDocumentType>();
      }

      // Initialize internal fields.
      _ServerAddress = Model.ServerAddress != null ? Model.ServerAddress.ToString() : null;
      _CompanyConfigurations = new ObservableCollection<CompanyDocumentTypeViewModel>();

      _CompanyConfigurations.AddRange(Model.CompanyDocumentTypes.Select(o => new CompanyDocumentTypeViewModel(o)));

      // Subscribed only after the initial fill, so items taken from Model.CompanyDocumentTypes are
      // not added to it a second time.
      _CompanyConfigurations.CollectionChanged += CompanyConfigurations_CollectionChanged;
    }

    #endregion

    #region Public Properties

    /// <summary>
    /// Gets or sets the value for the server address.
    /// </summary>
    [NordabexRequired("server address")]
    [NordabexStringValidation(ControlEnumerations.ValidationPatterns.URL, ControlEnumerations.ClientExceptionName.ValidationEmailUrlError)]
    public String ServerAddress
    {
      get { return _ServerAddress; }
      set
      {
        if (_ServerAddress == value)
        {
          return;
        }

        _ServerAddress = value;
        // The typed string stays in _ServerAddress while the model gets its TryToUri result, so
        // the text shown and validated is exactly what was entered.
        Model.ServerAddress = value.TryToUri();

        OnPropertyChanged(() => ServerAddress);
      }
    }

    /// <summary>
    /// Gets or sets the value for the server user name.
    /// </summary>
    [NordabexRequired("user name")]
    public String UserName
    {
      get { return Model.UserName; }
      set
      {
        if (Model.UserName == value)
        {
          return;
        }

        Model.UserName = value;

        OnPropertyChanged(() => UserName);
      }
    }

    /// <summary>
    /// Gets or sets the value for the server user password.
    /// </summary>
    [NordabexRequired("password")]
    public String Password
    {
      get { return _Password; }
      set
      {
        if (_Password == value)
        {
          return;
        }

        _Password = value;

        OnPropertyChanged(() => Password);
      }
    }

    /// <summary>
    /// Gets or sets a value that indicates whether the password should be changed.
    /// </summary>
    public bool ChangePassword
    {
      get { return Model.ChangePassword; }
      set
      {
        if (Model.ChangePassword == value)
        {
          return;
        }

        Model.ChangePassword = value;

        OnPropertyChanged(() => ChangePassword);
      }
    }

    /// <summary>
    /// Gets a list with all the company document type configurations.
    /// </summary>
    public IList<CompanyDocumentTypeViewModel> CompanyConfigurations
    {
      get { return _CompanyConfigurations; }
    }

    #endregion

    #region Private Methods

    /// <summary>
    /// Only Add and Remove are copied to the model list; other actions such as Replace or Reset
    /// leave it unchanged.
    /// </summary>
    private void CompanyConfigurations_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
    {
      switch (e.Action)
      {
        case System.Collections.Specialized.NotifyCollectionChangedAction.Add:
          foreach (CompanyDocumentTypeViewModel item in e.NewItems)
            Model.CompanyDocumentTypes.Add(item.Model);
          break;
        case System.Collections.Specialized.NotifyCollectionChangedAction.Remove:
          foreach (CompanyDocumentTypeViewModel item in e.OldItems)
            Model.CompanyDocumentTypes.Remove(item.Model);
          break;
      }
    }
    #endregion
  }
}
