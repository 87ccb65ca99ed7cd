/*
 * Wraps an ACH model for data binding: most properties read and write straight through to Model
 * and raise change notifications for themselves and for the values derived from them, while TaxID,
 * DepBankAcctNo and MerchantNo are held only in fields of this class. Two collection views, one of
 * ACH types and one of communities, are positioned on the model's current value when assigned and
 * then push the user's selection back into ACHType or Community. Validation errors stay hidden
 * until IsValidated is set, and the PropertyError handler cancels errors for properties that the
 * current ACHTypeType does not use. ACHOptionals wraps the model's optional lines and copies adds
 * and removes back into the model collection.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Companies;

namespace NORDABEX.UMS.Client.ViewModels.Company
{
    using Property = NORDABEX.UMS.Shared.Models.Property;
    /// <summary>
    /// The debugger shows the derived ACHTypeType, which falls back to the enum's default value
    /// while no ACHType is set.
    /// </summary>
    [DebuggerDisplay("{ACHTypeType}")]
    public class ACHViewModel : ViewModelBase<ACH> {
        #region Private Fields
        /// <summary>
        /// Gates error reporting: while false, the indexer returns an empty string for every
        /// column, so no field shows an error.
        /// </summary>
        private bool _IsValidated;
        /// <summary>
        /// Tax ID, account number and merchant number live only in these fields; no code in this
        /// class copies them into Model.
        /// </summary>
        private string _TaxID;
        private string _DepBankAcctNo;
        private string _MerchantNo;
        /// <summary>
        /// The view currently subscribed to ACHTypesView_CurrentChanged; the ACHTypesView setter
        /// unsubscribes it before replacing it, so a replaced view no longer drives ACHType.
        /// </summary>
        private ICollectionView _ACHTypesView;
        /// <summary>
        /// Same pattern as _ACHTypesView, but driving Community through
        /// CommunitiesView_CurrentChanged.
        /// </summary>
        private ICollectionView _CommunitiesView;
        /// <summary>
        /// Wrappers around Model.ACHOptionals; the CollectionChanged handler keeps the two lists in
        /// step for adds and removes.
        /// </summary>
        private ObservableCollection<ACHOptionalViewModel> _ACHOptionals;
        #endregion

        #region Properties

        #region Model Bound
        /// <summary>
        /// Whether this and the other annotated properties actually report an error depends on the
        /// indexer's IsValidated gate and on the PropertyError handler, which can cancel the error
        /// by property name.
        /// </summary>
        [NordabexStringLength(50, ClientExceptionName.RangeExceeded, "Company name", "50")]
        [NordabexRequired("company name")]
        public string CompanyName
        {
            get
            {
                return Model.CompanyName;
            }
            set
            {
                if (Model.CompanyName == value)
                {
                    return;
                }

                Model.CompanyName = value;
                // CommunityName is raised here as well so bindings to it re-read after the company
                // name changes.
                OnPropertyChanged(() => CompanyName);
                OnPropertyChanged(() => CommunityName);
            }
        }

        public string CommunityName
        {
            get
            {
                // Returns an empty string for company profiles. Community profiles read the
                // property name, or get an empty string while no community is set.
                if (IsCommunity == false || Model.Community == null)
                {
                    return "";
                }

                return Model.Community.PropertyName;
            }
        }

        public ACHType ACHType
        {
            get
            {
                return Model.ACHType;
            }
            set
            {
                if (Model.ACHType != value)
                {
                    Model.ACHType = value;
                    // ACHTypeName and ACHTypeType are computed from ACHType, so both are raised as
                    // well; without this, bound labels and the debugger display would keep the old
                    // type.
                    OnPropertyChanged(() => ACHType);
                    OnPropertyChanged(() => ACHTypeName);
                    OnPropertyChanged(() => ACHTypeType);
                }
            }
        }

        public Property Community
        {
            get
            {
                return Model.Community;
            }
            set
            {
                if (Model.Community != value)
                {
                    // The new community is stored on the model; CommunitiesView_CurrentChanged is
                    // the usual caller when the user picks a community.
                    Model.Community = value;
                    OnPropertyChanged(() => Community);
                    // PropertyID is computed from Community, so it is raised alongside it.
                    OnPropertyChanged(() => PropertyID);
                }
            }
        }
        #endregion

        #region Derived

        public string ACHTypeName
        {
            get
            {
                // The constructor sets a new ACHType when the model has none, so null here only
                // appears if null is assigned later.
                if (ACHType == null)
                {
                    return string.Empty;
                }

                return ACHType.ACHTypeName;
            }
        }

        public ACHTypeType ACHTypeType
        {
            get
            {
                if (ACHType == null)
                {
                    // With no type, this returns the enum's default value, which then selects
                    // whichever branch of the PropertyError switch matches that value.
                    return default(ACHTypeType);
                }

                return ACHType.ACHTypeType;
            }
        }

        public ICollectionView ACHTypesView
        {
            get
            {
                return _ACHTypesView;
            }
            set
            {
                // The old view is unsubscribed first so its selection changes stop writing into
                // this view model.
                if (_ACHTypesView != null)
                {
                    _ACHTypesView.CurrentChanged -= new EventHandler(ACHTypesView_CurrentChanged);
                }

                _ACHTypesView = value;
                if (_ACHTypesView != null)
                {
                    // The view is matched on ACHTypeType rather than on object identity, because
                    // the model's ACHType may be a different instance from the items in the view's
                    // source collection.
                    ACHType achType = (from ACHType a in _ACHTypesView.SourceCollection.Cast<ACHType>()
                                       where a.ACHTypeType == ACHTypeType
                                       select a).FirstOrDefault();

                    if (achType != null)
                    {
                        // Positioning happens before the handler is attached, so this initial move
                        // does not write back into ACHType; if the order were swapped, the
                        // MoveCurrentToFirst fallback would overwrite the model's type with the
                        // first list entry.
                        _ACHTypesView.MoveCurrentTo(achType);
                    }
                    else if (_ACHTypesView.IsEmpty == false)
                    {
                        // No match, for example a model type absent from the list: the first entry
                        // becomes current, but ACHType on the model is left as it was.
                        _ACHTypesView.MoveCurrentToFirst();
                    }
                    _ACHTypesView.CurrentChanged += new EventHandler(ACHTypesView_CurrentChanged);
                }
                OnPropertyChanged(() => ACHTypesView);
            }
        }

        public int PropertyID
        {
            get
            {
                if (this.Community == null)
                {
                    // A model without a community reports 0, so CommunitiesView selects an entry
                    // with PropertyID 0 if the list has one, and otherwise falls back to the first
                    // entry.
                    return 0;
                }

                return this.Community.PropertyID;
            }
        }

        public ICollectionView CommunitiesView
        {
            get
            {
                return _CommunitiesView;
            }
            set
            {
                if (_CommunitiesView != null)
                {
                    _CommunitiesView.CurrentChanged -= new EventHandler(CommunitiesView_CurrentChanged);
                }

                _CommunitiesView = value;
                if (_CommunitiesView != null)
                {
                    // Communities are matched by PropertyID instead of by reference; for example,
                    // a model community with PropertyID 12 selects the list item with PropertyID
                    // 12 even when the two are separate objects.
                    Property community = (from Property c in _CommunitiesView.SourceCollection.Cast<Property>()
                                            where c.PropertyID == PropertyID
                                            select c).FirstOrDefault();

                    if (community != null)
                    {
                        // As with ACHTypesView, the handler is attached only after positioning, so
                        // the initial selection cannot replace Model.Community.
                        _CommunitiesView.MoveCurrentTo(community);
                    }
                    else if (_CommunitiesView.IsEmpty == false)
                    {
                        _CommunitiesView.MoveCurrentToFirst();
                    }
                    _CommunitiesView.CurrentChanged += new EventHandler(CommunitiesView_CurrentChanged);
                }
                OnPropertyChanged(() => CommunitiesView);
            }
        }

        /// <summary>
        /// Unlike the model-bound fields, TaxID only changes the private field, so the value lives
        /// only in this view model.
        /// </summary>
        [NordabexStringValidation(ValidationPatterns.NumericOnly, ClientExceptionName.NumericOnly, "Tax ID")]
        [NordabexRequired("tax ID")]
        [NordabexStringLength(10, ClientExceptionName.RangeExceeded, "Tax ID", "10")]
        public string TaxID
        {
            get
            {
                return _TaxID;
            }
            set
            {
                if (_TaxID != value)
                {
                    _TaxID = value;
                    OnPropertyChanged(() => TaxID);
                }
            }
        }

        [NordabexStringValidation(ValidationPatterns.NumericOnlyWithPadding, ClientExceptionName.PaddedNumericOnly, "Depositing bank routing number")]
        [NordabexRequired("depositing bank routing number")]
        [NordabexStringLength(10, ClientExceptionName.RangeExceeded, "Depositing bank routing number", "10")]
        public string DepBankRteNo
        {
            get
            {
                return Model.DepBankRteNo;
            }
            set
            {
                // This value is validated only when CreateDeposit is true for CCD, and never for
                // CTX or PPD; see DataAnnotationSupport_PropertyError.
                if (Model.DepBankRteNo != value)
                {
                    Model.DepBankRteNo = value;
                    OnPropertyChanged(() => DepBankRteNo);
                }
            }
        }

        [NordabexStringValidation(ValidationPatterns.NumericOnly, ClientExceptionName.NumericOnly, "Depositing bank account number")]
        [NordabexRequired("depositing bank account number")]
        [NordabexStringLength(25, ClientExceptionName.RangeExceeded, "Depositing bank account number", "25")]
        public string DepBankAcctNo
        {
            get
            {
                return _DepBankAcctNo;
            }
            set
            {
                // Stored in the field only, like TaxID; under CCD its required check is cancelled
                // while CreateDeposit is false.
                if (_DepBankAcctNo != value)
                {
                    _DepBankAcctNo = value;
                    OnPropertyChanged(() => DepBankAcctNo);
                }
            }
        }

        [NordabexStringValidation(ValidationPatterns.NumericOnlyWithPadding, ClientExceptionName.PaddedNumericOnly, "ACH routing number")]
        [NordabexRequired("ACH routing number")]
        [NordabexStringLength(10, ClientExceptionName.RangeExceeded, "ACH routing number", "10")]
        public string ACHRteNo
        {
            get
            {
                return Model.ACHRteNo;
            }
            set
            {
                if (Model.ACHRteNo != value)
                {
                    Model.ACHRteNo = value;
                    OnPropertyChanged(() => ACHRteNo);
                }
            }
        }

        [NordabexStringValidation(ValidationPatterns.AlphabetOnly, ClientExceptionName.AlphabeticOnly, "ACH operator name")]
        [NordabexRequired("ACH operator name")]
        [NordabexStringLength(25, ClientExceptionName.RangeExceeded, "ACH operator name", "25")]
        public string ACHOperatorName
        {
            get
            {
                return Model.ACHOperatorName;
            }
            set
            {
                if (Model.ACHOperatorName != value)
                {
                    Model.ACHOperatorName = value;
                    OnPropertyChanged(() => ACHOperatorName);
                }
            }
        }

        [NordabexStringValidation(ValidationPatterns.NumericOnlyWithPadding, ClientExceptionName.PaddedNumericOnly, "ACH routing number")]
        [NordabexRequired("sending bank routing number")]
        [NordabexStringLength(10, ClientExceptionName.RangeExceeded, "Sending bank routing number", "10")]
        public string SendBankRteNo
        {
            get
            {
                return Model.SendBankRteNo;
            }
            set
            {
                if (Model.SendBankRteNo != value)
                {
                    Model.SendBankRteNo = value;
                    OnPropertyChanged(() => SendBankRteNo);
                }
            }
        }

        [NordabexStringValidation(ValidationPatterns.NumericOnlyWithPadding, ClientExceptionName.PaddedNumericOnly, "Originator ID")]
        [NordabexRequired("Orginator ID")]
        [NordabexStringLength(10, ClientExceptionName.RangeExceeded, "Orginator ID", "10")]
        public string OriginatorID
        {
            get
            {
                return Model.OriginatorID;
            }
            set
            {
                // OriginatorID has its error cancelled under each of the three named ACH types,
                // CCD, CTX and PPD.
                if (Model.OriginatorID != value)
                {
                    Model.OriginatorID = value;
                    OnPropertyChanged(() => OriginatorID);
                }
            }
        }

        /// <summary>
        /// CompDiscData, CompEntDesc and ProfileName carry only length limits and are not named in
        /// the PropertyError handler, so their length errors are never cancelled by type.
        /// </summary>
        [NordabexStringLength(20, ClientExceptionName.RangeExceeded, "Company Dicretionary Data", "20")]
        public string CompDiscData
        {
            get
            {
                return Model.CompDiscData;
            }
            set
            {
                if (Model.CompDiscData != value)
                {
                    Model.CompDiscData = value;
                    OnPropertyChanged(() => CompDiscData);
                }
            }
        }

        [NordabexStringLength(10, ClientExceptionName.RangeExceeded, "Company Entry Description", "10")]
        public string CompEntDesc
        {
            get
            {
                return Model.CompEntDesc;
            }
            set
            {
                if (Model.CompEntDesc != value)
                {
                    Model.CompEntDesc = value;
                    OnPropertyChanged(() => CompEntDesc);
                }
            }
        }

        [NordabexStringValidation(ValidationPatterns.AlphabetOnly, ClientExceptionName.AlphabeticOnly, "Sending bank name")]
        [NordabexRequired("sending bank name")]
        [NordabexStringLength(25, ClientExceptionName.RangeExceeded, "Sending bank name", "25")]
        public string SendBankName
        {
            get
            {
                return Model.SendBankName;
            }
            set
            {
                if (Model.SendBankName != value)
                {
                    Model.SendBankName = value;
                    OnPropertyChanged(() => SendBankName);
                }
            }
        }

        [NordabexStringValidation(ValidationPatterns.NumericOnly, ClientExceptionName.NumericOnly, "Reference code")]
        [NordabexRequired("reference code")]
        [NordabexStringLength(10, ClientExceptionName.RangeExceeded, "Reference code", "10")]
        public string ReferenceCode
        {
            get
            {
                return Model.ReferenceCode;
            }
            set
            {
                if (Model.ReferenceCode != value)
                {
                    Model.ReferenceCode = value;
                    OnPropertyChanged(() => ReferenceCode);
                }
            }
        }

        public bool CreateDeposit
        {
            get
            {
                return Model.CreateDeposit;
            }
            set
            {
                if (Model.CreateDeposit != value)
                {
                    Model.CreateDeposit = value;
                    // The deposit bank fields are raised again because CCD validation of them
                    // depends on CreateDeposit; re-reading them lets bound controls show or clear
                    // their errors at once.
                    OnPropertyChanged(() => CreateDeposit);
                    OnPropertyChanged(() => DepBankRteNo);
                    OnPropertyChanged(() => DepBankAcctNo);
                }
            }
        }

        public bool IsDepositPreNotification
        {
            get
            {
                return Model.IsDepositPreNotification;
            }
            set
            {
                if (Model.IsDepositPreNotification == value)
                {
                    return;
                }

                Model.IsDepositPreNotification = value;
                OnPropertyChanged(() => IsDepositPreNotification);
            }
        }

        public bool IsCommunity
        {
            get
            {
                return Model.IsCommunity;
            }
            set
            {
                if (Model.IsCommunity == value)
                {
                    return;
                }

                Model.IsCommunity = value;
                OnPropertyChanged(() => IsCommunity);
                // CommunityName returns an empty string for non-community profiles, so it has to
                // be re-read whenever this flag flips.
                OnPropertyChanged(() => CommunityName);
            }
        }

        /// <summary>
        /// HeaderControlID through FooterControlID are the fields that CCD and PPD cancel; under
        /// CTX they keep their validation.
        /// </summary>
        [NordabexRequired("control ID")]
        [NordabexStringLength(5, ClientExceptionName.RangeExceeded, "Control ID", "5")]
        public string HeaderControlID
        {
            get { return Model.HeaderControlID; }
            set
            {
                if (Model.HeaderControlID != value)
                {
                    Model.HeaderControlID = value;
                    OnPropertyChanged(() => HeaderControlID);
                }
            }
        }

        [NordabexRequired("satellite ID")]
        [NordabexStringLength(4, ClientExceptionName.RangeExceeded, "Satellite ID", "4")]
        public string SatelliteID
        {
            get { return Model.SatelliteID; }
            set
            {
                if (Model.SatelliteID != value)
                {
                    Model.SatelliteID = value;
                    OnPropertyChanged(() => SatelliteID);
                }
            }
        }

        [NordabexRequired("file type")]
        [NordabexStringLength(5, ClientExceptionName.RangeExceeded, "File type", "5")]
        public string FileType
        {
            get { return Model.FileType; }
            set
            {
                if (Model.FileType != value)
                {
                    Model.FileType = value;
                    OnPropertyChanged(() => FileType);
                }
            }
        }

        [NordabexRequired("merchant number")]
        [NordabexStringLength(25, ClientExceptionName.RangeExceeded, "Merchant number", "25")]
        public string MerchantNo
        {
            get { return _MerchantNo; }
            set
            {
                // Stored in the field only, like TaxID and DepBankAcctNo.
                if (_MerchantNo != value)
                {
                    _MerchantNo = value;
                    OnPropertyChanged(() => MerchantNo);
                }
            }
        }

        [NordabexRequired("merchant name")]
        [NordabexStringLength(100, ClientExceptionName.RangeExceeded, "Merchant name", "100")]
        public string MerchantName
        {
            get { return Model.MerchantName; }
            set
            {
                if (Model.MerchantName != value)
                {
                    Model.MerchantName = value;
                    OnPropertyChanged(() => MerchantName);
                }
            }
        }

        [NordabexRequired("transaction type")]
        [NordabexStringLength(1, ClientExceptionName.RangeExceeded, "Transaction type", "1")]
        public string TransactionType
        {
            get { return Model.TransactionType; }
            set
            {
                if (Model.TransactionType != value)
                {
                    Model.TransactionType = value;
                    OnPropertyChanged(() => TransactionType);
                }
            }
        }

        [NordabexStringValidation(ValidationPatterns.NumericOnlyWithPadding, ClientExceptionName.PaddedNumericOnly, "Transaction method")]
        [NordabexRequired("transaction method")]
        [NordabexStringLength(2, ClientExceptionName.RangeExceeded, "Transaction method", "2")]
        public string TransactionMethod
        {
            get { return Model.TransactionMethod; }
            set
            {
                if (Model.TransactionMethod != value)
                {
                    Model.TransactionMethod = value;
                    OnPropertyChanged(() => TransactionMethod);
                }
            }
        }

        [NordabexRequired("control ID")]
        [NordabexStringLength(5, ClientExceptionName.RangeExceeded, "Control ID", "5")]
        public string FooterControlID
        {
            get { return Model.FooterControlID; }
            set
            {
                if (Model.FooterControlID != value)
                {
                    Model.FooterControlID = value;
                    OnPropertyChanged(() => FooterControlID);
                }
            }
        }

        [NordabexStringLength(50, ClientExceptionName.RangeExceeded, "Description", "50")]
        public string ProfileName
        {
            get
            {
                return Model.ProfileName;
            }
            set
            {
                if (Model.ProfileName != value)
                {
                    Model.ProfileName = value;
                    OnPropertyChanged(() => ProfileName);
                    // DisplayProfileName is computed from ProfileName, so it is raised too.
                    OnPropertyChanged(() => DisplayProfileName);
                }
            }
        }

        public string DisplayProfileName
        {
            get
            {
                // Null or empty names show the localized "UnnamedProfile" resource text; any other
                // value, including one made only of spaces, is shown as it is.
                if (string.IsNullOrEmpty(Model.ProfileName))
                {
                    return ResourceHolder.GetString("UnnamedProfile");
                }
                else
                {
                    return Model.ProfileName;
                }
            }
        }

        /// <summary>
        /// Exposed as an IList so callers can add and remove wrappers; those edits reach the model
        /// through ACHOptionals_CollectionChanged.
        /// </summary>
        public IList<ACHOptionalViewModel> ACHOptionals
        {
            get
            {
                return _ACHOptionals;
            }
        }

        public IEnumerable<ACHOptionalViewModel> ACHPrefixes
        {
            get
            {
                // Filtered and sorted again on every read, and no change is raised for it when
                // ACHOptionals changes; for example, optionals with LineOrder 3, 1 and 2, all of
                // type Prefix, come back in the order 1, 2, 3.
                return ACHOptionals.Where(a => a.ACHOptionalType == ACHOptionalType.Prefix).OrderBy(a => a.LineOrder);
            }
        }

        public IEnumerable<ACHOptionalViewModel> ACHSuffixes
        {
            get
            {
                // Same as ACHPrefixes but for Suffix entries; a line with any other optional type
                // appears in neither list.
                return ACHOptionals.Where(a => a.ACHOptionalType == ACHOptionalType.Suffix).OrderBy(a => a.LineOrder);
            }
        }
        #endregion

        #endregion

        public override string this[string columnName]
        {
            get
            {
                // Before validation is switched on, every column reports no error, so a blank form
                // does not show errors for required fields before the user acts.
                if (IsValidated == false)
                {
                    return string.Empty;
                }
                else
                {
                    return base[columnName];
                }
            }
        }

        public bool IsValidated
        {
            get
            {
                return _IsValidated;
            }
            set
            {
                if (_IsValidated != value)
                {
                    _IsValidated = value;
                    // Raising every property makes bindings query the indexer again, so errors
                    // appear or disappear together as soon as the gate changes.
                    NotifyAllPropertiesChanged();
                }
            }
        }

        public ACHViewModel(ACH ach)
            : base(ach)
        {
            // Exactly one owner is ensured, chosen by IsCommunity: a company for company profiles,
            // a community for community profiles; the other owner is left as it is.
            if (Model.Company == null && IsCommunity == false)
            {
                Model.Company = new global::NORDABEX.UMS.Shared.Models.Company();
            }
            else if (Model.Community == null && IsCommunity == true)
            {
                Model.Community = new Property();
            }

            if (string.IsNullOrEmpty(Model.CompanyName))
            {
                // CompanyName is filled only when empty, taking the owner's name; with a newly
                // created owner this copies that object's default name, which may itself be null
                // or empty.
                Model.CompanyName = IsCommunity ? Model.Community.PropertyName : Model.Company.CompanyName;
            }

            if (Model.ACHType == null)
            {
                // A blank ACHType is set so ACHTypeName and ACHTypeType can read from it.
                Model.ACHType = new ACHType();
            }

            if (Model.ACHOptionals == null)
            {
                Model.ACHOptionals = new ModelCollection<ACHOptional>();
            }

            // Wrappers are built before CollectionChanged is subscribed; if the handler were
            // attached first, each initial wrapper would be added to Model.ACHOptionals a second
            // time.
            _ACHOptionals = new ObservableCollection<ACHOptionalViewModel>();
            foreach (ACHOptional a in Model.ACHOptionals)
            {
                _ACHOptionals.Add(new ACHOptionalViewModel(a));
            }
            _ACHOptionals.CollectionChanged += new NotifyCollectionChangedEventHandler(ACHOptionals_CollectionChanged);

            // attach event to the validation scan events
            DataAnnotationSupport.PropertyError += new Attributes.DataAnnotations.PropertyErrorEventHandler(DataAnnotationSupport_PropertyError);
        }

        private void DataAnnotationSupport_PropertyError(object sender, Attributes.DataAnnotations.PropertyErrorEventArgs e)
        {
            // The switch works on ACHTypeType, so changing ACHType changes which errors survive on
            // the next validation pass.
            switch (ACHTypeType)
            {
                case ACHTypeType.CCD:
                    switch (e.PropertyName)
                    {
                        case "HeaderControlID":
                        case "TransactionType":
                        case "FooterControlID":
                        case "SatelliteID":
                        case "FileType":
                        case "MerchantNo":
                        case "MerchantName":
                        case "OriginatorID":
                        case "TransactionMethod":
                            // CCD cancels the header, footer, merchant and transaction fields and
                            // OriginatorID, and keeps the company and bank fields.
                            e.Cancel = true;
                            break;
                        case "DepBankRteNo":
                        case "DepBankAcctNo":
                            // The deposit fields are checked only when a deposit is created:
                            // CreateDeposit false sets Cancel to true, and true leaves their
                            // errors standing.
                            e.Cancel = !CreateDeposit;
                            break;
                    }
                    break;
                case ACHTypeType.CTX:
                    switch (e.PropertyName)
                    {
                        case "CompanyName":
                        case "TaxID":
                        case "OriginatorID":
                        case "DepBankRteNo":
                        case "SendBankName":
                        case "DepBankAcctNo":
                        case "SendBankRteNo":
                        case "ReferenceCode":
                        case "ACHRteNo":
                        case "ACHOperatorName":
                            // CTX cancels the company and bank fields and OriginatorID, and keeps
                            // the header, footer, merchant and transaction fields that CCD
                            // cancels.
                            e.Cancel = true;
                            break;
                    }
                    break;
                case ACHTypeType.PPD:
                    switch (e.PropertyName)
                    {
                        case "HeaderControlID":
                        case "TransactionType":
                        case "FooterControlID":
                        case "SatelliteID":
                        case "FileType":
                        case "MerchantNo":
                        case "MerchantName":
                        case "OriginatorID":
                        case "TransactionMethod":
                            // PPD cancels both groups, so of the annotated properties only
                            // CompDiscData, CompEntDesc and ProfileName can still report errors
                            // under PPD.
                            e.Cancel = true;
                            break;
                        case "CompanyName":
                        case "TaxID":
                        case "DepBankRteNo":
                        case "SendBankName":
                        case "DepBankAcctNo":
                        case "SendBankRteNo":
                        case "ReferenceCode":
                        case "ACHRteNo":
                        case "ACHOperatorName":
                            e.Cancel = true;
                            break;
                    }
                    break;
            }
        }

        private void ACHOptionals_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Only Add and Remove are copied to the model; Replace, Move and Reset raise no change
            // in Model.ACHOptionals.
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    foreach (ACHOptionalViewModel a in e.NewItems)
                    {
                        // The wrapped model object itself is added, so the model collection holds
                        // the same instances the wrappers edit.
                        Model.ACHOptionals.Add(a.Model);
                    }
                    break;
                case NotifyCollectionChangedAction.Remove:
                    foreach (ACHOptionalViewModel a in e.OldItems)
                    {
                        // Removal is by model instance, matching what the Add branch inserted.
                        Model.ACHOptionals.Remove(a.Model);
                    }
                    break;
            }
        }

        private void ACHTypesView_CurrentChanged(object sender, EventArgs e)
        {
            ICollectionView view = sender as ICollectionView;
            // A null sender also fails this test, so it throws as well.
            if (sender is ICollectionView == false)
            {
                throw new ArgumentException("Type mismatch", "sender");
            }

            ACHType achType = view.CurrentItem as ACHType;
            // A null current item, as when the view sits before its first entry, is ignored and
            // the model keeps its previous ACHType.
            if (achType != null)
            {
                // Assigning through the property raises the ACHType, ACHTypeName and ACHTypeType
                // notifications.
                ACHType = achType;
            }
        }

        private void CommunitiesView_CurrentChanged(object sender, EventArgs e)
        {
            ICollectionView view = sender as ICollectionView;
            if (sender is ICollectionView == false)
            {
                throw new ArgumentException("Type mismatch", "sender");
            }

            Property community = view.CurrentItem as Property;
            // As in ACHTypesView_CurrentChanged, a null or non-Property current item leaves
            // Community unchanged.
            if (community != null)
            {
                // Going through the Community setter also raises PropertyID.
                Community = community;
            }
        }
    }
}
