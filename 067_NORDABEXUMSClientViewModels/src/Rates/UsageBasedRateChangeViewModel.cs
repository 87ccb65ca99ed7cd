/*
 * Carries a usage based rate change for a service location (from rate code, to rate, unbilled
 * usage) between the shared model and the UI. UsageBasedRateChangeViewModel keeps its own copy of
 * every value rather than wrapping a model. It converts in three directions through the static
 * AutoMapper Mapper: to the model, from the model and to a flat report row. Mapping for each type
 * pair has to be configured before these calls run.
 */
using AutoMapper;
using NORDABEX.UMS.Shared.Models.Rates;

namespace NORDABEX.UMS.Client.ViewModels.Rates
{
    /// <summary>
    /// Plain report row: its setters raise no notifications, and it is filled by ToReportViewModel.
    /// </summary>
    public class UsageBasedRateChangeReportViewModel
    {
        #region Properties

        public string ServiceAbv { get; set; }
        public string ReadMeasurementType { get; set; }
        public string LocationNo { get; set; }
        public string ServiceAddress { get; set; }
        public string CustomerName { get; set; }
        public string AccountNo { get; set; }
        public string FromRateCode { get; set; }
        public string ToRateCode { get; set; }
        public decimal TotalUnbilledUsage { get; set; }

        #endregion
    }

    public class UsageBasedRateChangeViewModel
        : ViewModelBase
    {
        #region Members

        /// <summary>
        /// Backing fields independent of any model object; edits made here reach a
        /// UsageBasedRateChange only when ToModel builds a new one.
        /// </summary>
        private int serviceLocationID;
        private string serviceAbv;
        private string readMeasurementType;
        private string locationNo;
        private string serviceAddress;
        private string customerName;
        private string accountNo;
        private string fromRateCode;
        private int toRateID;
        private string toRateCode;
        private decimal totalUnbilledUsage;

        #endregion

        #region Properties

        public int ServiceLocationID
        {
            get { return serviceLocationID; }
            set
            {
                // Each setter keeps the same order: compare, raise changing while the old value is
                // still in place, assign, then raise changed. An unchanged value raises neither
                // event.
                if (serviceLocationID != value)
                {
                    OnPropertyChanging(() => ServiceLocationID);
                    serviceLocationID = value;
                    OnPropertyChanged(() => ServiceLocationID);
                }
            }
        }

        public string ServiceAbv
        {
            get { return serviceAbv; }
            set
            {
                // String != is an ordinal, case-sensitive comparison, so changing only the letter
                // case of the text counts as a change and raises both events.
                if (serviceAbv != value)
                {
                    OnPropertyChanging(() => ServiceAbv);
                    serviceAbv = value;
                    OnPropertyChanged(() => ServiceAbv);
                }
            }
        }

        public string ReadMeasurementType
        {
            get { return readMeasurementType; }
            set
            {
                if (readMeasurementType != value)
                {
                    OnPropertyChanging(() => ReadMeasurementType);
                    readMeasurementType = value;
                    OnPropertyChanged(() => ReadMeasurementType);
                }
            }
        }

        public string LocationNo
        {
            get { return locationNo; }
            set
            {
                if (locationNo != value)
                {
                    OnPropertyChanging(() => LocationNo);
                    locationNo = value;
                    OnPropertyChanged(() => LocationNo);
                }
            }
        }

        public string ServiceAddress
        {
            get { return serviceAddress; }
            set
            {
                if (serviceAddress != value)
                {
                    OnPropertyChanging(() => ServiceAddress);
                    serviceAddress = value;
                    OnPropertyChanged(() => ServiceAddress);
                }
            }
        }

        public string CustomerName
        {
            get { return customerName; }
            set
            {
                if (customerName != value)
                {
                    OnPropertyChanging(() => CustomerName);
                    customerName = value;
                    OnPropertyChanged(() => CustomerName);
                }
            }
        }

        public string AccountNo
        {
            get { return accountNo; }
            set
            {
                if (accountNo != value)
                {
                    OnPropertyChanging(() => AccountNo);
                    accountNo = value;
                    OnPropertyChanged(() => AccountNo);
                }
            }
        }

        public string FromRateCode
        {
            get { return fromRateCode; }
            set
            {
                if (fromRateCode != value)
                {
                    OnPropertyChanging(() => FromRateCode);
                    fromRateCode = value;
                    OnPropertyChanged(() => FromRateCode);
                }
            }
        }

        /// <summary>
        /// ToRateID sits beside ToRateCode with nothing here keeping the two consistent; setting
        /// one leaves the other untouched.
        /// </summary>
        public int ToRateID
        {
            get { return toRateID; }
            set
            {
                if (toRateID != value)
                {
                    OnPropertyChanging(() => ToRateID);
                    toRateID = value;
                    OnPropertyChanged(() => ToRateID);
                }
            }
        }

        public string ToRateCode
        {
            get { return toRateCode; }
            set
            {
                if (toRateCode != value)
                {
                    OnPropertyChanging(() => ToRateCode);
                    toRateCode = value;
                    OnPropertyChanged(() => ToRateCode);
                }
            }
        }

        public decimal TotalUnbilledUsage
        {
            get { return totalUnbilledUsage; }
            set
            {
                // Decimal != compares numeric value, not scale. With 5.0 stored, assigning 5.00
                // counts as equal, so no event fires and 5.0 is kept.
                if (totalUnbilledUsage != value)
                {
                    OnPropertyChanging(() => TotalUnbilledUsage);
                    totalUnbilledUsage = value;
                    OnPropertyChanged(() => TotalUnbilledUsage);
                }
            }
        }

        #endregion

        #region MappingFunc

        /// <summary>
        /// Builds a new model from the current field values; the mapping call fails if no map for
        /// this type pair is configured.
        /// </summary>
        public UsageBasedRateChange ToModel() => Mapper.Map<UsageBasedRateChangeViewModel, UsageBasedRateChange>(this);
        /// <summary>
        /// The report row has no ServiceLocationID or ToRateID properties, so those two values are
        /// left out of the result.
        /// </summary>
        public UsageBasedRateChangeReportViewModel ToReportViewModel() => Mapper.Map<UsageBasedRateChangeViewModel, UsageBasedRateChangeReportViewModel>(this);
        /// <summary>
        /// Static factory returning a new view model; later edits to it do not write back into the
        /// passed model.
        /// </summary>
        public static UsageBasedRateChangeViewModel FromModel(UsageBasedRateChange model) => Mapper.Map<UsageBasedRateChange, UsageBasedRateChangeViewModel>(model);

        #endregion
    }
}
