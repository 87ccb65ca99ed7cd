/*
 * Drives the contacts step of the mass-add wizard: the user edits a list of contacts in
 * EditContactsFormViewModel, and moving next is gated on a background validation pass.
 * ValidateMoveNextCore starts ValidateContacts through FormModel.DoBackgroundWork, and
 * OnContactsValidationCompleted records success in _hasValidatedContacts and calls MoveNext again.
 * While validation runs, IsValidatingContacts blocks cancel, back and next. Activation caches
 * whether addresses can be certified and subscribes to the edit view model and the selected
 * contact. Deactivation unsubscribes and clears the validated flag, so leaving the page forward
 * after returning to it validates again.
 */
namespace NORDABEX.UMS.Client.Addin.MassAddDocumentsNotesContacts.ViewModels.ItemPageViewModels
{
  using System;
  using System.Collections.Generic;
  using System.Collections.Specialized;
  using System.ComponentModel;
  using System.Linq;

  using NORDABEX.UMS.Client.Common.ViewModels.Contacts;
  using NORDABEX.UMS.Client.ViewModels.Common.Contact;
  using NORDABEX.UMS.Client.ViewModels.Contacts;
  using NORDABEX.UMS.Client.ViewModels.Wizards;
  using NORDABEX.UMS.Common.Addin.MassAddDocumentsNotesContacts.Resources;
  using NORDABEX.UMS.SDK.Common.Utils.Extensions;
  using NORDABEX.UMS.Shared.Models;

  using Customer = NORDABEX.UMS.Client.Controls.Customer;

  internal class MassAddContactsPageViewModel : MassAddItemPageViewModel
  {

    #region Constructors and Destructors

    public MassAddContactsPageViewModel()
    {
      this.Name = MassAddDocumentsNotesContactsResources.ContactsPageTitle;
      this.Description = MassAddDocumentsNotesContactsResources.ContactsPageDescription;
      this.EditContactsFormViewModel = new EditContactsFormViewModel();
    }

    #endregion
    /// <summary>
    /// Null until SetCanCertifyAddressesFlag first runs; after that it holds the cached answer,
    /// which is false if the check threw.
    /// </summary>
    private bool? _canCertifyAddresses;
    /// <summary>
    /// Set only by a successful validation pass; it lets the repeated move-next attempt through and
    /// is cleared on deactivation.
    /// </summary>
    private bool _hasValidatedContacts;
    private bool _isValidatingContacts;
    #region Public Properties

    /// <summary>
    /// Projects each contact view model to its model; if the form, the edit view model or the
    /// contact list is null, an empty list is returned instead.
    /// </summary>
    public override IList<ModelBase> Items => EditContactsFormViewModel?.EditContactsViewModel?.Contacts?.Select(contactViewModel => contactViewModel.Model).ToList<ModelBase>() ?? new List<ModelBase>();

    public EditContactsFormViewModel EditContactsFormViewModel { get; private set; }

    /// <summary>
    /// The Get...Core and Validate...Core overrides read the backing field, so a change re-raises
    /// CanCancel, CanMoveNext and CanMoveBack for bindings.
    /// </summary>
    public bool IsValidatingContacts
    {
      get => _isValidatingContacts;
      set
      {
        if (_isValidatingContacts == value)
        {
          return;
        }

        _isValidatingContacts = value;
        OnPropertyChanged(nameof(this.IsValidatingContacts));
        OnPropertyChanged(nameof(this.CanCancel));
        OnPropertyChanged(nameof(this.CanMoveNext));
        OnPropertyChanged(nameof(this.CanMoveBack));
      }
    }

    public string ValidatingContactsString => MassAddDocumentsNotesContactsResources.ValidatingContacts;
    #endregion

    #region Methods

    protected override bool GetCanCancelCore()
    {
      return !_isValidatingContacts;
    }

    protected override bool GetCanFinishCore()
    {
      return false;
    }

    protected override bool GetCanMoveBackCore()
    {
      return !_isValidatingContacts;
    }

    protected override bool GetCanMoveNextCore()
    {
      return !_isValidatingContacts;
    }

    protected override void OnActivated(MoveDirection direction)
    {
      // The certification check itself runs only on the first activation, because its result is
      // cached in _canCertifyAddresses.
      this.SetCanCertifyAddressesFlag();
      this.SubscribeToAllEvents();
      this.EditContactsFormViewModel.OwnerForm = this.FormModel.OwnerForm;
    }

    protected override void OnDeactivated(MoveDirection direction)
    {
      this.UnsubscribeFromAllEvents();
      // Forces a fresh validation pass the next time the user tries to leave this page forward.
      this._hasValidatedContacts = false;
    }

    protected override bool ValidateMoveBackCore()
    {
      return !_isValidatingContacts;
    }

    protected override bool ValidateMoveNextCore()
    {
      if (_isValidatingContacts)
      {
        return false;
      }

      // If any link in the chain is null, the negated Any yields null and the ?? turns it into
      // true, so a missing list is treated like an empty one.
      if (!this.EditContactsFormViewModel?.EditContactsViewModel?.Contacts?.Any() ?? true)
      {
        FormModel.ShowErrorMessage(MassAddDocumentsNotesContactsResources.AtLeastOneContactRequired);
        return false;
      }

      // On the first attempt validation runs in the background and this call returns false,
      // keeping the wizard on the page; on success the completion handler sets the flag and calls
      // MoveNext, and this check then lets the move through.
      if (!_hasValidatedContacts)
      {
        IsValidatingContacts = true;
        FormModel.DoBackgroundWork(this.ValidateContacts, this.OnContactsValidationCompleted);
      }

      return _hasValidatedContacts;
    }

    /// <summary>
    /// Checks only contacts with pending changes, stopping at the first cancellation or invalid
    /// contact, and leaves a SaveContactsResult in e.Result. Each contact that passes has its
    /// change flags reset, so a later pass skips it. Example: with contacts A, B and C all changed
    /// and B invalid, A is reset, B is selected and focused with Failed, and C is not examined.
    /// </summary>
    private void ValidateContacts(DoWorkEventArgs e)
    {
      foreach (var contact in EditContactsFormViewModel.EditContactsViewModel.Contacts.Where(contact => contact.HasChanges || contact.Person.HasChanges))
      {
        // An unchanged primary address is not certified again; once certification has not
        // cancelled, its change flag is reset either way.
        if (_canCertifyAddresses ?? false)
        {
          var primaryAddress = contact.Person.Addresses.FirstOrDefault(address => address.IsPrimary);
          if (primaryAddress != null && primaryAddress.HasChanges)
          {
            // A user cancel on any primary address aborts the whole pass.
            if (this.CertifyContactAddress(primaryAddress).HasFlag(Customer.ControlPanel.ContactsControl.SaveContactsResult.Canceled))
            {
              e.Result = Customer.ControlPanel.ContactsControl.SaveContactsResult.Canceled;
              return;
            }
          }

          primaryAddress?.ResetHasChanges();
        }

        contact.IsValidating = true;

        if (!contact.IsValid)
        {
          // Selecting the failing contact and requesting focus shows the user where the error is.
          EditContactsFormViewModel.EditContactsViewModel.SelectedContact = contact;
          EditContactsFormViewModel.EditContactsViewModel.EditContactViewModel.EditPersonViewModel.RaiseRequestFocusGeneral();

          e.Result = Customer.ControlPanel.ContactsControl.SaveContactsResult.Failed;
          return;
        }
        else
        {
          contact.Person.Addresses.ForEach(address => address.ResetHasChanges());
          contact.Person.Phones.ForEach(phone => phone.ResetHasChanges());
          contact.Person.Emails.ForEach(email => email.ResetHasChanges());
          contact.Person.ResetHasChanges();

          contact.ResetHasChanges();
        }
      }

      e.Result = Customer.ControlPanel.ContactsControl.SaveContactsResult.Successful;
    }

    /// <summary>
    /// Clears the busy flag first so navigation is allowed again before MoveNext is called.
    /// </summary>
    private void OnContactsValidationCompleted(RunWorkerCompletedEventArgs e)
    {
      IsValidatingContacts = false;

      switch ((Customer.ControlPanel.ContactsControl.SaveContactsResult)e.Result)
      {
        case Customer.ControlPanel.ContactsControl.SaveContactsResult.Successful:
          // Must be set before MoveNext so that the repeated move-next validation returns true
          // instead of starting another pass.
          _hasValidatedContacts = true;
          FormModel.MoveNext();
          break;

        case Customer.ControlPanel.ContactsControl.SaveContactsResult.Canceled:
          FormModel.ShowErrorMessage(MassAddDocumentsNotesContactsResources.ContactUpdatesCancelled);
          break;

        case Customer.ControlPanel.ContactsControl.SaveContactsResult.Failed:
          FormModel.ShowErrorMessage(MassAddDocumentsNotesContactsResources.ErrorsFoundWhenValidatingContacts);
          break;
      }
    }

    /// <summary>
    /// Asks SingleAddressCorrection once whether certification is available; a failure is
    /// published, reported to the user, and cached as false so it is not retried on later
    /// activations.
    /// </summary>
    private void SetCanCertifyAddressesFlag()
    {
      if(_canCertifyAddresses != null)
      {
        return;
      }

      try
      {
        _canCertifyAddresses = Client.Common.SingleAddressCorrection.CanCertify();
      }
      catch (Exception ex)
      {
        ExceptionManager.Publisher.Publish(ex);
        FormModel.ShowErrorMessage(MassAddDocumentsNotesContactsResources.FailedToRetrieveCASSModule);
        _canCertifyAddresses = false;
      }
    }

    /// <summary>
    /// Maps the certification outcome to a SaveContactsResult: only an explicit user cancel yields
    /// Canceled, while Error and the not-found-but-continue case both count as Successful.
    /// </summary>
    private Customer.ControlPanel.ContactsControl.SaveContactsResult CertifyContactAddress(Client.ViewModels.Common.Information.AddressViewModel address)
    {
      var addressCorrection = new Client.Common.SingleAddressCorrection
      {
        AddressDesc = "Contact"
      };

      switch (addressCorrection.CertifyAddressWithDetailedResult(address.Model))
      {
        case Client.Common.SingleAddressCorrection.AddressCertificationResultType.AddressNotFoundUserWantsToContinue:
          // The unverified address is kept by moving Address1 into the street name and clearing
          // the number and suffix, then bindings are notified before falling through to
          // Successful.
          address.StreetName = address.Model.Address1;
          address.StreetNo = null;
          address.StreetSuffix = null;

          address.NotifyAllPropertiesChanged();
          goto default;

        case Client.Common.SingleAddressCorrection.AddressCertificationResultType.AddressNotFoundUserWantsToCancel:
          return Customer.ControlPanel.ContactsControl.SaveContactsResult.Canceled;

        case Client.Common.SingleAddressCorrection.AddressCertificationResultType.Error:
        default:
          return Customer.ControlPanel.ContactsControl.SaveContactsResult.Successful;
      }
    }

    /// <summary>
    /// Paired with EditContactsViewModel_PropertyChanged: handlers leave the old selected contact
    /// before the selection changes and attach to the new one afterwards.
    /// </summary>
    private void EditContactsViewModel_PropertyChanging(object sender, PropertyChangingEventArgs e)
    {
      if (e.PropertyName == nameof(EditContactsViewModel.SelectedContact))
      {
        UnsubscribeFromSelectedContact();
      }
    }

    private void EditContactsViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      if (e.PropertyName == nameof(EditContactsViewModel.SelectedContact))
      {
        SubscribeToSelectedContact();
      }
    }

    private void SelectedContact_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      // A changed contact type refreshes the contacts collection view so its presentation reflects
      // the new type.
      if (e.PropertyName == nameof(ContactViewModel.ContactType))
      {
        EditContactsFormViewModel.EditContactsViewModel.ContactsCollectionView.Refresh();
      }
    }

    /// <summary>
    /// Only additions matter; a newly added primary address gets all its properties re-announced.
    /// </summary>
    private void Addresses_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
      if (e.Action != NotifyCollectionChangedAction.Add)
      {
        return;
      }

      foreach (var viewModel in e.NewItems)
      {
        var addressViewModel = viewModel as Client.ViewModels.Common.Information.AddressViewModel;

        if (addressViewModel.IsPrimary)
        {
          addressViewModel.NotifyAllPropertiesChanged();
        }
      }
    }

    private void UnsubscribeFromAllEvents()
    {
      UnsubscribeFromSelectedContact();
      EditContactsFormViewModel.EditContactsViewModel.PropertyChanging -= this.EditContactsViewModel_PropertyChanging;
      EditContactsFormViewModel.EditContactsViewModel.PropertyChanged -= this.EditContactsViewModel_PropertyChanged;
    }

    /// <summary>
    /// Does nothing when there is no selected contact or the contact has no person.
    /// </summary>
    private void UnsubscribeFromSelectedContact()
    {
      if (EditContactsFormViewModel.EditContactsViewModel.SelectedContact?.Person == null)
      {
        return;
      }

      EditContactsFormViewModel.EditContactsViewModel.SelectedContact.PropertyChanged -= this.SelectedContact_PropertyChanged;
      EditContactsFormViewModel.EditContactsViewModel.SelectedContact.Person.Addresses.CollectionChanged -= this.Addresses_CollectionChanged;
    }

    private void SubscribeToSelectedContact()
    {
      if (EditContactsFormViewModel.EditContactsViewModel.SelectedContact?.Person == null)
      {
        return;
      }

      // Detaching first keeps a repeated subscribe from adding the handlers twice.
      UnsubscribeFromSelectedContact();

      EditContactsFormViewModel.EditContactsViewModel.SelectedContact.PropertyChanged += this.SelectedContact_PropertyChanged;
      EditContactsFormViewModel.EditContactsViewModel.SelectedContact.Person.Addresses.CollectionChanged += this.Addresses_CollectionChanged;
    }

    private void SubscribeToAllEvents()
    {
      // Clearing everything first means repeated activations leave one subscription of each
      // handler.
      UnsubscribeFromAllEvents();

      this.SubscribeToSelectedContact();
      EditContactsFormViewModel.EditContactsViewModel.PropertyChanging += this.EditContactsViewModel_PropertyChanging;
      EditContactsFormViewModel.EditContactsViewModel.PropertyChanged += this.EditContactsViewModel_PropertyChanged;
    }

    #endregion
  }
}
