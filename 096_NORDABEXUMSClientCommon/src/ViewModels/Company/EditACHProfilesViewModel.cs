/*
 * Backs the dialog that edits one ACH profile. The constructor fetches the ACH types and the
 * company's communities, creates two child editors for prefixes and suffixes, and wires their add
 * and delete events back to the profile being edited. Setting ActiveACH decrypts the sensitive
 * fields into cleartext properties and hands the prefix and suffix lists to the child editors. OK
 * validates the profile, re-encrypts those fields, sends it through UpdateACH, and on success
 * raises RequestClose with true. OnDispose releases the crypto object, so no decrypt or encrypt
 * may run after disposal.
 */
using System;
using System.Collections.Generic;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Client.ViewModels.Company;
using NORDABEX.UMS.Shared.Models.Companies;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.ExceptionManager;
using System.Windows;
using System.Collections.ObjectModel;
using System.Windows.Controls;
using System.Windows.Data;
using Nordabex.Ums.Security.Cryptography;
using System.Windows.Input;
using NORDABEX.UMS.Client.ViewModels;

namespace NORDABEX.UMS.Client.Common.ViewModels.Company
{
    public class EditACHProfilesViewModel : ViewModelBase
    {
        #region fields ...

        private readonly TripleDesCryptography TripleDES;

        private readonly EditACHOptionalViewModel _EditPrefixesViewModel;
        private readonly EditACHOptionalViewModel _EditSuffixesViewModel;

        private FormMode _FormMode;
        private Window _OwnerWindow;

        private readonly ObservableCollection<ACHType> _AvailableACHTypes;
        private readonly ObservableCollection<Property> _AvailableCommunities;

        private readonly DelegateCommand _OKCommand;
        private readonly DelegateCommand _CancelCommand;

        private ACHViewModel _ActiveACH;
        #endregion

        #region properties ...

        public EditACHOptionalViewModel EditPrefixesViewModel { get { return _EditPrefixesViewModel; } }
        public EditACHOptionalViewModel EditSuffixesViewModel { get { return _EditSuffixesViewModel; } }

        /// <summary>
        /// The child editors get the same owner window, so any dialogs they open are parented
        /// alike.
        /// </summary>
        public Window OwnerWindow
        {
            get { return _OwnerWindow; }
            set
            {
                _OwnerWindow = value;

                EditPrefixesViewModel.OwnerWindow = value;
                EditSuffixesViewModel.OwnerWindow = value;
            }
        }

        public FormMode FormMode
        {
            get { return _FormMode; }
            set
            {
                // FormText is built from FormMode, so both notices are raised, and only when the
                // value actually changes.
                if (_FormMode != value)
                {
                    _FormMode = value;

                    OnPropertyChanged(() => FormMode);
                    OnPropertyChanged(() => FormText);
                }
            }
        }

        public string FormText
        {
            get { return AccessManager.GetFormText("EditACHProfiles", FormMode); }
        }

        public ACHViewModel ActiveACH
        {
            get { return _ActiveACH; }
            set
            {
                // The outgoing profile is detached from both child editors and loses its type view
                // before the new profile replaces it.
                if (_ActiveACH != null)
                {
                    _EditPrefixesViewModel.ACHOptionals = null;
                    _EditSuffixesViewModel.ACHOptionals = null;

                    _ActiveACH.ACHTypesView = null;
                }

                _ActiveACH = value;

                if (_ActiveACH != null)
                {
                    // Reset to false here; DoOK sets it back to true just before checking IsValid.
                    _ActiveACH.IsValidated = false;

                    DecryptACH(_ActiveACH);

                    // Clears any IsDeleted flag left on the optionals from earlier use of this
                    // same object.
                    foreach (ACHOptionalViewModel ACHOptionalViewModel in _ActiveACH.ACHOptionals)
                        ACHOptionalViewModel.Model.IsDeleted = false;

                    _EditPrefixesViewModel.ACHOptionals = _ActiveACH.ACHPrefixes;
                    _EditSuffixesViewModel.ACHOptionals = _ActiveACH.ACHSuffixes;

                    // Each profile gets fresh views over the shared type and community
                    // collections.
                    _ActiveACH.ACHTypesView = new ListCollectionView(_AvailableACHTypes);
                    _ActiveACH.CommunitiesView = new ListCollectionView(_AvailableCommunities);
                }

                OnPropertyChanged(() => ActiveACH);
            }
        }

        private void SetActiveACH(ACHViewModel ACHViewModel)
        {
            if (ACHViewModel == null)
                return;

            ACHViewModel.ACHTypesView = new ListCollectionView(_AvailableACHTypes);
        }

        public IEnumerable<ACHType> AvailableACHTypes { get { return _AvailableACHTypes; } }
        public IEnumerable<Property> AvailableCommunities { get { return _AvailableCommunities; } }

        public ICommand OKCommand { get { return _OKCommand; } }
        public ICommand CancelCommand { get { return _CancelCommand; } }

        #endregion

        #region event ...

        public event EventHandler<RequestCloseEventArgs> RequestClose;

        #endregion

        #region constructors ...

        public EditACHProfilesViewModel()
        {
            this.TripleDES = new TripleDesCryptography();

            _EditPrefixesViewModel = new EditACHOptionalViewModel();
            _EditSuffixesViewModel = new EditACHOptionalViewModel();

            _EditPrefixesViewModel.ACHOptionalAdded += EditPrefixesViewModel_ACHOptionalAdded;
            _EditPrefixesViewModel.ACHOptionalDeleted += EditPrefixesViewModel_ACHOptionalDeleted;

            _EditSuffixesViewModel.ACHOptionalAdded += EditSuffixesViewModel_ACHOptionalAdded;
            _EditSuffixesViewModel.ACHOptionalDeleted += EditSuffixesViewModel_ACHOptionalDeleted;

            _AvailableACHTypes = new ObservableCollection<ACHType>();
            foreach (ACHType ACHType in RemoteObjects.Invoke<ICompanyUtils, ModelCollection<ACHType>>(r => r.ListACHTypes()))
                _AvailableACHTypes.Add(ACHType);

            _AvailableCommunities = new ObservableCollection<Property>();
            foreach (Property Property in RemoteObjects.Invoke<IPropertyUtils, ModelCollection<Property>>(p => { return p.ListPropertyByCompanyID(AccessManager.CompanyID, default(int?)); }))
                _AvailableCommunities.Add(Property);

            _OKCommand = new DelegateCommand(DoOK, CanDoOK);
            _CancelCommand = new DelegateCommand(DoCancel, CanDoCancel);
        }

        private void EditPrefixesViewModel_ACHOptionalAdded(object sender, ACHOptionalViewModelEventArgs e)
        {
            if (ActiveACH == null)
                return;

            // A prefix is tagged OrgID and a suffix CompanyDesc. Either way the item is linked to
            // the active model and added to the one combined ACHOptionals collection.
            e.ACHOptionalViewModel.Model.ACH = ActiveACH.Model;
            e.ACHOptionalViewModel.Model.ACHOptionalType = ACHOptionalType.OrgID;

            ActiveACH.ACHOptionals.Add(e.ACHOptionalViewModel);
        }

        private void EditPrefixesViewModel_ACHOptionalDeleted(object sender, ACHOptionalViewModelEventArgs e)
        {
            if (ActiveACH == null)
                return;

            // An AchOptionalID of 0 marks an item never saved, so it is removed outright. A saved
            // item stays in ACHOptionals and only has its ACH link cleared.
            if (e.ACHOptionalViewModel.Model.AchOptionalID == 0)//new record
                ActiveACH.ACHOptionals.Remove(e.ACHOptionalViewModel);

            e.ACHOptionalViewModel.Model.ACH = null;
        }

        private void EditSuffixesViewModel_ACHOptionalAdded(object sender, ACHOptionalViewModelEventArgs e)
        {
            if (ActiveACH == null)
                return;

            e.ACHOptionalViewModel.Model.ACH = ActiveACH.Model;
            e.ACHOptionalViewModel.Model.ACHOptionalType = ACHOptionalType.CompanyDesc;

            ActiveACH.ACHOptionals.Add(e.ACHOptionalViewModel);
        }

        private void EditSuffixesViewModel_ACHOptionalDeleted(object sender, ACHOptionalViewModelEventArgs e)
        {
            if (ActiveACH == null)
                return;

            // The same rule as for prefixes: unsaved items are removed, and saved ones are only
            // unlinked.
            if (e.ACHOptionalViewModel.Model.AchOptionalID == 0)//new record
                ActiveACH.ACHOptionals.Remove(e.ACHOptionalViewModel);

            e.ACHOptionalViewModel.Model.ACH = null;
        }

        /// <summary>
        /// Decrypt sensitive ACH data and show the user the cleartext values
        /// </summary>
        /// <param name="ACH"></param>
        private void DecryptACH(ACHViewModel ACH)
        {
            if (ACH == null)
                throw new ArgumentNullException("ACH");

            // A null secure field leaves the matching cleartext property as it was.
            if (ACH.Model.TaxIDSecure != null)
                ACH.TaxID = TripleDES.Decrypt(ACH.Model.TaxIDSecure);

            if (ACH.Model.MerchantNoSecure != null)
                ACH.MerchantNo = TripleDES.Decrypt(ACH.Model.MerchantNoSecure);

            if (ACH.Model.DepBankAcctNoSecure != null)
                ACH.DepBankAcctNo = TripleDES.Decrypt(ACH.Model.DepBankAcctNoSecure);
        }

        /// <summary>
        /// Encrypt cleartext ACH data before saving it to the database
        /// </summary>
        /// <param name="ACH"></param>
        private void EncryptACH(ACHViewModel ACH)
        {
            // A null or empty cleartext value stores null, so blanking a field clears its stored
            // secure value.
            if (!string.IsNullOrEmpty(ACH.TaxID))
                ACH.Model.TaxIDSecure = TripleDES.Encrypt(ACH.TaxID);
            else
                ACH.Model.TaxIDSecure = null;

            if (!string.IsNullOrEmpty(ACH.MerchantNo))
                ACH.Model.MerchantNoSecure = TripleDES.Encrypt(ACH.MerchantNo);
            else
                ACH.Model.MerchantNoSecure = null;

            if (!string.IsNullOrEmpty(ACH.DepBankAcctNo))
                ACH.Model.DepBankAcctNoSecure = TripleDES.Encrypt(ACH.DepBankAcctNo);
            else
                ACH.Model.DepBankAcctNoSecure = null;
        }

        #endregion

        #region OKCancel methods ...

        private void DoOK()
        {
            // Guard for calls made outside the command binding; with no ActiveACH nothing happens.
            if (!CanDoOK())
                return;

            ActiveACH.IsValidated = true;
            if (!ActiveACH.IsValid)
                return;

            try
            {
                // The cleartext is encrypted into the model before the call. If UpdateACH then
                // fails, the model keeps the new encrypted values and the dialog stays open.
                EncryptACH(ActiveACH);
                RemoteObjects.Invoke<ICompany>(r => r.UpdateACH(ActiveACH.Model));

                OnRequestClose(true);
            }
            catch (FacadeException ex)
            {
                // FacadeException messages are shown as given; any other exception is turned into
                // text by CustomMessage.Get.
                MessageBox.Show(OwnerWindow, ex.Message, FormText, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
            catch (Exception ex)
            {
                MessageBox.Show(OwnerWindow, CustomMessage.Get(ex), FormText, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        private bool CanDoOK()
        {
            return (ActiveACH != null);
        }

        private void DoCancel()
        {
            if (!CanDoCancel())
                return;

            OnRequestClose(false);
        }

        private bool CanDoCancel()
        {
            return true;
        }

        private void OnRequestClose(bool DialogResult)
        {
            // The handler is copied to a local so the null check and the call use the same
            // delegate.
            var handler = RequestClose;
            if (handler != null)
                handler(this, new RequestCloseEventArgs(DialogResult));
        }

        #endregion

        #region IDisposable Members

        protected override void OnDispose()
        {
            base.OnDispose();

            this.TripleDES.Dispose();
        }

        #endregion
    }
}
