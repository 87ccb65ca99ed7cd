/*
 * Wraps a StockCertificateModel for editing. It keeps its own reference to the model that is also
 * handed to the base constructor and routes every property through it, so edits land on the object
 * the caller passed in. Each setter writes only when the value differs and then calls
 * OnPropertyChanged with its own name. The certificate-number rule is held in view-model state:
 * CertificateNumberIsRequired feeds a private check, and the validation attribute on CertificateNo
 * names that check by string. ShouldBeDeleted decides from the ID alone.
 */
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.Shared.Models;
using System;

namespace NORDABEX.UMS.Client.ViewModels.Locations
{
    public class StockCertificateViewModel : ViewModelBase<Shared.Models.StockCertificateModel>
    {
        /// <summary>
        /// Set only in the constructor to the model that is also passed to the base constructor;
        /// Item returns this reference, not a copy.
        /// </summary>
        readonly private Shared.Models.StockCertificateModel _stockCertificateChanging;
        /// <summary>
        /// Lives only in this view model and is not stored on the certificate model.
        /// </summary>
        private bool _CertificateNumberIsRequired;

        /// <summary>
        /// Returns the wrapped model itself, so a caller that edits it directly bypasses the change
        /// checks and notifications.
        /// </summary>
        public Shared.Models.StockCertificateModel Item
        {
            get { return _stockCertificateChanging; }
        }
        #region Properties

        /// <summary>
        /// An ID change notifies only StockCertificateID, even though ShouldBeDeleted reads the
        /// same value.
        /// </summary>
        public int StockCertificateID
        {
            get { return _stockCertificateChanging.StockCertificateID; }
            set
            {
                // The change check skips the write and the notification when a binding writes back
                // the value it just read.
                if (_stockCertificateChanging.StockCertificateID != value)
                {
                    _stockCertificateChanging.StockCertificateID = value;
                    OnPropertyChanged(() => StockCertificateID);
                }
            }
        }

        /// <summary>
        /// Defaults to false, so CertificateNo is optional until a caller sets this.
        /// </summary>
        public bool CertificateNumberIsRequired
        {
            get { return _CertificateNumberIsRequired; }
            set
            {
                // Toggling this flag notifies only its own name; the CertificateNo rule reads the
                // flag afresh each time that rule is evaluated.
                if (_CertificateNumberIsRequired != value)
                {
                    _CertificateNumberIsRequired = value;
                    OnPropertyChanged(() => CertificateNumberIsRequired);
                }
            }
        }

        /// <summary>
        /// Returns true when no number is required; otherwise true only if CertificateNo is
        /// non-null and non-empty. Worked cases: not required with a null number gives true,
        /// required with "" gives false, required with "A-12" gives true. Whitespace such as " "
        /// counts as a value here.
        /// </summary>
        private bool CertificateNumberIsRequiredAndHasValue
        {
            get
            {
                if (CertificateNumberIsRequired == false)
                    return true;
                else
                    return string.IsNullOrEmpty(CertificateNo) == false;
            }
        }

        /// <summary>
        /// The attribute refers to the private check by its string name, so renaming
        /// CertificateNumberIsRequiredAndHasValue means changing this string too.
        /// </summary>
        [NordabexIsTrueProperty(PropertyName: "CertificateNumberIsRequiredAndHasValue"
                          , ClientExceptionName: ClientExceptionName.Generic
                          , ReplacementText: new string[] { })]
        public string CertificateNo
        {
            get { return _stockCertificateChanging.CertificateNo; }
            set
            {
                // String != compares by value, so replacing null with an empty string counts as a
                // change and notifies.
                if (_stockCertificateChanging.CertificateNo != value)
                {
                    _stockCertificateChanging.CertificateNo = value;
                    OnPropertyChanged(() => CertificateNo);
                }
            }
        }

        /// <summary>
        /// LocationID, CustLocDemographicID and CompanyID are plain integer keys copied straight to
        /// the model with no range check; 0 is accepted like any other value.
        /// </summary>
        public int LocationID
        {
            get { return _stockCertificateChanging.LocationID; }
            set
            {
                if (_stockCertificateChanging.LocationID != value)
                {
                    _stockCertificateChanging.LocationID = value;
                    OnPropertyChanged(() => LocationID);
                }
            }
        }

        public int CustLocDemographicID
        {
            get { return _stockCertificateChanging.CustLocDemographicID; }
            set
            {
                if (_stockCertificateChanging.CustLocDemographicID != value)
                {
                    _stockCertificateChanging.CustLocDemographicID = value;
                    OnPropertyChanged(() => CustLocDemographicID);
                }
            }
        }

        /// <summary>
        /// DateTime equality compares ticks only, so a value that differs only in DateTimeKind is
        /// treated as unchanged and is not written.
        /// </summary>
        public DateTime DateIssued
        {
            get { return _stockCertificateChanging.DateIssued; }
            set
            {
                if (_stockCertificateChanging.DateIssued != value)
                {
                    _stockCertificateChanging.DateIssued = value;
                    OnPropertyChanged(() => DateIssued);
                }
            }
        }

        /// <summary>
        /// StockStatusID and the StockStatus text further down are separate model fields; setting
        /// one does not update the other.
        /// </summary>
        public int StockStatusID
        {
            get { return _stockCertificateChanging.StockStatusID; }
            set
            {
                if (_stockCertificateChanging.StockStatusID != value)
                {
                    _stockCertificateChanging.StockStatusID = value;
                    OnPropertyChanged(() => StockStatusID);
                }
            }
        }

        /// <summary>
        /// Likewise independent of StockClassCode below.
        /// </summary>
        public int StockClassID
        {
            get { return _stockCertificateChanging.StockClassID; }
            set
            {
                if (_stockCertificateChanging.StockClassID != value)
                {
                    _stockCertificateChanging.StockClassID = value;
                    OnPropertyChanged(() => StockClassID);
                }
            }
        }

        /// <summary>
        /// Free-text fields such as LoanNumber, Vesting and LotDescription accept null or any
        /// string; this class applies no length or format rule.
        /// </summary>
        public string LoanNumber
        {
            get
            {
                return _stockCertificateChanging.LoanNumber;
            }
            set
            {
                if (_stockCertificateChanging.LoanNumber != value)
                {
                    _stockCertificateChanging.LoanNumber = value;
                    OnPropertyChanged(() => LoanNumber);
                }
            }
        }

        public string Vesting
        {
            get
            {
                return _stockCertificateChanging.Vesting;
            }
            set
            {
                if (_stockCertificateChanging.Vesting != value)
                {
                    _stockCertificateChanging.Vesting = value;
                    OnPropertyChanged(() => Vesting);
                }
            }
        }

        public string LotDescription
        {
            get
            {
                return _stockCertificateChanging.LotDescription;
            }
            set
            {
                if (_stockCertificateChanging.LotDescription != value)
                {
                    _stockCertificateChanging.LotDescription = value;
                    OnPropertyChanged(() => LotDescription);
                }
            }
        }

        public string ProxyName
        {
            get
            {
                return _stockCertificateChanging.ProxyName;
            }
            set
            {
                if (_stockCertificateChanging.ProxyName != value)
                {
                    _stockCertificateChanging.ProxyName = value;
                    OnPropertyChanged(() => ProxyName);
                }
            }
        }

        /// <summary>
        /// The three proxy address lines are stored and notified independently; nothing here joins
        /// or formats them.
        /// </summary>
        public string ProxyAddress1
        {
            get
            {
                return _stockCertificateChanging.ProxyAddress1;
            }
            set
            {
                if (_stockCertificateChanging.ProxyAddress1 != value)
                {
                    _stockCertificateChanging.ProxyAddress1 = value;
                    OnPropertyChanged(() => ProxyAddress1);
                }
            }
        }

        public string ProxyAddress2
        {
            get
            {
                return _stockCertificateChanging.ProxyAddress2;
            }
            set
            {
                if (_stockCertificateChanging.ProxyAddress2 != value)
                {
                    _stockCertificateChanging.ProxyAddress2 = value;
                    OnPropertyChanged(() => ProxyAddress2);
                }
            }
        }

        public string ProxyAddress3
        {
            get
            {
                return _stockCertificateChanging.ProxyAddress3;
            }
            set
            {
                if (_stockCertificateChanging.ProxyAddress3 != value)
                {
                    _stockCertificateChanging.ProxyAddress3 = value;
                    OnPropertyChanged(() => ProxyAddress3);
                }
            }
        }

        /// <summary>
        /// SortKey is stored as given; nothing in this class derives it from other fields.
        /// </summary>
        public string SortKey
        {
            get
            {
                return _stockCertificateChanging.SortKey;
            }
            set
            {
                if (_stockCertificateChanging.SortKey != value)
                {
                    _stockCertificateChanging.SortKey = value;
                    OnPropertyChanged(() => SortKey);
                }
            }
        }

        public string PledgeeName
        {
            get
            {
                return _stockCertificateChanging.PledgeeName;
            }
            set
            {
                if (_stockCertificateChanging.PledgeeName != value)
                {
                    _stockCertificateChanging.PledgeeName = value;
                    OnPropertyChanged(() => PledgeeName);
                }
            }
        }

        /// <summary>
        /// The pledgee lines follow the same independent per-line pattern as the proxy lines.
        /// </summary>
        public string PledgeeAddress1
        {
            get
            {
                return _stockCertificateChanging.PledgeeAddress1;
            }
            set
            {
                if (_stockCertificateChanging.PledgeeAddress1 != value)
                {
                    _stockCertificateChanging.PledgeeAddress1 = value;
                    OnPropertyChanged(() => PledgeeAddress1);
                }
            }
        }

        public string PledgeeAddress2
        {
            get
            {
                return _stockCertificateChanging.PledgeeAddress2;
            }
            set
            {
                if (_stockCertificateChanging.PledgeeAddress2 != value)
                {
                    _stockCertificateChanging.PledgeeAddress2 = value;
                    OnPropertyChanged(() => PledgeeAddress2);
                }
            }
        }

        public string PledgeeAddress3
        {
            get
            {
                return _stockCertificateChanging.PledgeeAddress3;
            }
            set
            {
                if (_stockCertificateChanging.PledgeeAddress3 != value)
                {
                    _stockCertificateChanging.PledgeeAddress3 = value;
                    OnPropertyChanged(() => PledgeeAddress3);
                }
            }
        }

        /// <summary>
        /// Comments uses the same ordinal change check, so a change of letter case alone, e.g.
        /// "note" to "Note", still notifies.
        /// </summary>
        public string Comments
        {
            get
            {
                return _stockCertificateChanging.Comments;
            }
            set
            {
                if (_stockCertificateChanging.Comments != value)
                {
                    _stockCertificateChanging.Comments = value;
                    OnPropertyChanged(() => Comments);
                }
            }
        }

        /// <summary>
        /// As a non-nullable DateTime, an unset mail date cannot be null here; it holds whatever
        /// default the model gives it.
        /// </summary>
        public DateTime DateProxyMailed
        {
            get
            {
                return _stockCertificateChanging.DateProxyMailed;
            }
            set
            {
                if (_stockCertificateChanging.DateProxyMailed != value)
                {
                    _stockCertificateChanging.DateProxyMailed = value;
                    OnPropertyChanged(() => DateProxyMailed);
                }
            }
        }

        /// <summary>
        /// Mailed and received dates are set independently; no rule here keeps the received date
        /// after the mailed date.
        /// </summary>
        public DateTime DateProxyReceived
        {
            get
            {
                return _stockCertificateChanging.DateProxyReceived;
            }
            set
            {
                if (_stockCertificateChanging.DateProxyReceived != value)
                {
                    _stockCertificateChanging.DateProxyReceived = value;
                    OnPropertyChanged(() => DateProxyReceived);
                }
            }
        }

        /// <summary>
        /// Stored as a bare integer; its meaning is not resolved in this view model.
        /// </summary>
        public int ProxyVoteID
        {
            get
            {
                return _stockCertificateChanging.ProxyVoteID;
            }
            set
            {
                if (_stockCertificateChanging.ProxyVoteID != value)
                {
                    _stockCertificateChanging.ProxyVoteID = value;
                    OnPropertyChanged(() => ProxyVoteID);
                }
            }
        }

        public string StockStatus
        {
            get
            {
                return _stockCertificateChanging.StockStatus;
            }
            set
            {
                if (_stockCertificateChanging.StockStatus != value)
                {
                    _stockCertificateChanging.StockStatus = value;
                    OnPropertyChanged(() => StockStatus);
                }
            }
        }


        /// <summary>
        /// Since decimal is never null, a zero count may pass a plain required check. Whether it
        /// does depends on how NordabexRequired treats default values.
        /// </summary>
        [NordabexRequired
            ( ClientExceptionName: ClientExceptionName.Generic
            , ReplacementText: new string[] { })]
        public decimal NumberOfStocks
        {
            get
            {
                return _stockCertificateChanging.NumberOfStocks;
            }
            set
            {
                // Decimal comparison is by numeric value, so 5.0 and 5.00 are equal, and a change
                // of scale alone raises no notification.
                if (_stockCertificateChanging.NumberOfStocks != value)
                {
                    _stockCertificateChanging.NumberOfStocks = value;
                    OnPropertyChanged(() => NumberOfStocks);
                }
            }
        }

        public int CompanyID
        {
            get
            {
                return _stockCertificateChanging.CompanyID;
            }
            set
            {
                if (_stockCertificateChanging.CompanyID != value)
                {
                    _stockCertificateChanging.CompanyID = value;
                    OnPropertyChanged(() => CompanyID);
                }
            }
        }

        /// <summary>
        /// Independent of StockClassID; a caller that changes the class must set both if they have
        /// to stay consistent.
        /// </summary>
        public string StockClassCode
        {
            get
            {
                return _stockCertificateChanging.StockClassCode;
            }
            set
            {
                if (_stockCertificateChanging.StockClassCode != value)
                {
                    _stockCertificateChanging.StockClassCode = value;
                    OnPropertyChanged(() => StockClassCode);
                }
            }
        }

        #endregion

        #region Tracking change methods
        /// <summary>
        /// Returns true only for a positive ID; an ID of 0 (the int default) or a negative ID gives
        /// false. It reads Item, the same reference the properties edit, so it reflects the current
        /// ID.
        /// </summary>
        public bool ShouldBeDeleted()
        {
            return Item.StockCertificateID > 0;
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Keeps the caller's model instance, not a copy, so property writes change that object
        /// directly.
        /// </summary>
        public StockCertificateViewModel(StockCertificateModel model) : base(model)
        {
            _stockCertificateChanging = model;

        }
        #endregion
    }
}
