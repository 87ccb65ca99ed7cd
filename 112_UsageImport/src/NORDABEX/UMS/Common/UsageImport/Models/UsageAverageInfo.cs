/*
 * Holds one meter's previous and new readings, read dates, service addresses and averages,
 * together with a calculation result code, and turns them into display strings. Numbers start at
 * -1, dates at DateTime.MinValue and strings empty to mean not known. Each derived string property
 * shows "???" for those markers instead of the raw value. CalculationMessage maps the result code
 * to readable text. Only CustomerMoveInDate raises PropertyChanged, and the IDataErrorInfo members
 * report no error for any property.
 */
using System;
using System.ComponentModel;

namespace NORDABEX.UMS.Common.UsageImport.Models
{
    [Serializable]
    public class UsageAverageInfo : IDataErrorInfo, INotifyPropertyChanged
    {
        #region Private Members
        /// <summary>
        /// The constructor does not set this field, so a new instance carries the enum's first
        /// member, Normal, until a result is assigned.
        /// </summary>
        private Enumerations.CalculationResult _CalculationResult;
        private string _MeterNumber;
        private string _PreviousServiceAddress;
        private string _NewServiceAddress;
        private double _PreviousAverage;
        private double _NewAverage;
        private DateTime _PreviousReadDate;
        private DateTime _NewReadDate;
        private double _PreviousReading;
        private double _NewReading;
        private string _AccountNo;
        /// <summary>
        /// The constructor leaves this out, so it starts at default(DateTime), which equals
        /// DateTime.MinValue.
        /// </summary>
        private DateTime _CustomerMoveInDate;
        #endregion

        #region Public Members
        public Enumerations.CalculationResult CalculationResult
        {
            get
            {
                return _CalculationResult;
            }
            set
            {
                _CalculationResult = value;
            }
        }
        /// <summary>
        /// Gives read-only text for the current result code. MeterWithNewCustomer and every member
        /// declared after it have no case here, so they fall to the default branch and yield an
        /// empty string.
        /// </summary>
        public string CalculationMessage
        {
            get
            {
                string result = "";
                switch (_CalculationResult)
                {
                    case Enumerations.CalculationResult.Normal:
                        result = "Normal";
                        break;
                    case Enumerations.CalculationResult.HighAverageUsageWarning:
                        result = "High relative usage";
                        break;
                    case Enumerations.CalculationResult.LowAverageUsageWarning:
                        result = "Low relative usage";
                        break;
                    case Enumerations.CalculationResult.MeterRolloverWarning:
                        result = "Meter rollover";
                        break;
                    case Enumerations.CalculationResult.MeterUnknownException:
                        result = "Meter unknown, usage override will not be updated";
                        break;
                    case Enumerations.CalculationResult.NewReadingNotPresentException:
                        result = "New reading not present";
                        break;
                    case Enumerations.CalculationResult.NoUsageWarning:
                        result = "No usage";
                        break;
                    case Enumerations.CalculationResult.PreviousReadingNotPresentException:
                        result = "Previous reading not present";
                        break;
                    case Enumerations.CalculationResult.ShortPeriodWarning:
                        result = "Short period";
                        break;
                    case Enumerations.CalculationResult.AddressMismatchException:
                        result = "Address mismatch";
                        break;
                    case Enumerations.CalculationResult.MeterRolloverAndNumDialsNotFoundException:
                        result = "Rollover with number of dials not known";
                        break;
                    case Enumerations.CalculationResult.ErrorException:
                        result = "Error";
                        break;
                    case Enumerations.CalculationResult.NoReadingPresent:
                        result = "Meter not in either input file";
                        break;
                    default:
                        break;
                }
                return result;
            }
        }
        public string MeterNumber
        {
            get
            {
                return _MeterNumber;
            }
            set
            {
                _MeterNumber = value;
            }
        }
        public string PreviousServiceAddress
        {
            get
            {
                // Null and empty both display as "???". The setter stores the value unchanged, so
                // the backing field can still be null.
                if (String.IsNullOrEmpty(_PreviousServiceAddress))
                {
                    return "???";
                }
                else
                {
                    return _PreviousServiceAddress;
                }
            }
            set
            {
                _PreviousServiceAddress = value;
            }
        }
        /// <summary>
        /// Uses the same "???" substitution as PreviousServiceAddress, applied to the new address.
        /// </summary>
        public string NewServiceAddress
        {
            get
            {
                if (String.IsNullOrEmpty(_NewServiceAddress))
                {
                    return "???";
                }
                else
                {
                    return _NewServiceAddress;
                }
            }
            set
            {
                _NewServiceAddress = value;
            }
        }
        public double PreviousAverage
        {
            get
            {
                return _PreviousAverage;
            }
            set
            {
                _PreviousAverage = value;
            }
        }
        /// <summary>
        /// Any negative value, including the constructor's -1, shows as "???". Otherwise the value
        /// gets two fixed decimals; for example, 12.5 gives "12.50".
        /// </summary>
        public string PreviousAverageString
        {
            get
            {
                if (_PreviousAverage < 0)
                {
                    return "???";
                }
                else
                {
                    return _PreviousAverage.ToString("0.00");
                }
            }
        }
        /// <summary>
        /// Unlike the previous average, the new average has no formatted string companion, so its
        /// -1 marker reaches callers as a plain number.
        /// </summary>
        public double NewAverage
        {
            get
            {
                return _NewAverage;
            }
            set
            {
                _NewAverage = value;
            }
        }
        public DateTime PreviousReadDate
        {
            get
            {
                return _PreviousReadDate;
            }
            set
            {
                _PreviousReadDate = value;
            }
        }
        public string PreviousReadDateString
        {
            get
            {
                // MinValue marks a date that was never set. Otherwise ToString() with no format
                // uses the current culture's date and time pattern.
                if (_PreviousReadDate == DateTime.MinValue)
                {
                    return "???";
                }
                else
                {
                    return _PreviousReadDate.ToString();
                }
            }
        }
        public DateTime NewReadDate
        {
            get
            {
                return _NewReadDate;
            }
            set
            {
                _NewReadDate = value;
            }
        }
        public string NewReadDateString
        {
            get
            {
                // Applies the same MinValue check as PreviousReadDateString to the new read date.
                if (_NewReadDate == DateTime.MinValue)
                {
                    return "???";
                }
                else
                {
                    return _NewReadDate.ToString();
                }
            }
        }
        public double PreviousReading
        {
            get
            {
                return _PreviousReading;
            }
            set
            {
                _PreviousReading = value;
            }
        }
        /// <summary>
        /// Negative readings show "???". Others use default double formatting with no fixed
        /// decimals, unlike PreviousAverageString.
        /// </summary>
        public string PreviousReadingString
        {
            get
            {
                if (_PreviousReading < 0)
                {
                    return "???";
                }
                else
                {
                    return _PreviousReading.ToString();
                }
            }
        }
        public double NewReading
        {
            get
            {
                return _NewReading;
            }
            set
            {
                _NewReading = value;
            }
        }
        public string NewReadingString
        {
            get
            {
                // A new reading of zero is not a marker and prints as "0"; only values below zero
                // show "???".
                if (_NewReading < 0)
                {
                    return "???";
                }
                else
                {
                    return _NewReading.ToString();
                }
            }
        }
        /// <summary>
        /// Prefers the new address, falls back to the previous one, then to "???". For example, an
        /// empty new address with a previous address "X" returns "X".
        /// </summary>
        public string AnyServiceAddress
        {
            get
            {
                if (!String.IsNullOrEmpty(_NewServiceAddress))
                {
                    return _NewServiceAddress;
                }
                else
                {
                    if (!String.IsNullOrEmpty(_PreviousServiceAddress))
                    {
                        return _PreviousServiceAddress;
                    }
                    else
                    {
                        return "???";
                    }
                }
            }
        }
        public string AccountNo
        {
            get
            {
                return _AccountNo;
            }
            set
            {
                _AccountNo = value;
            }
        }
        public DateTime CustomerMoveInDate
        {
            get { return _CustomerMoveInDate; }
            set
            {
                // Raises PropertyChanged only when the date actually changes, so assigning the
                // same value twice notifies once. No other setter in this class notifies.
                if (_CustomerMoveInDate != value)
                {
                    _CustomerMoveInDate = value;
                    OnPropertyChanged("CustomerMoveInDate");
                }
            }
        }

        #endregion

        #region Ctor
        /// <summary>
        /// Seeds the not-known markers that the string properties test for: -1 for averages and
        /// readings, MinValue for dates, and empty strings for addresses, meter number and account
        /// number.
        /// </summary>
        public UsageAverageInfo()
        {
            _MeterNumber = String.Empty;
            _NewAverage = -1;
            _NewReadDate = DateTime.MinValue;
            _NewReading = -1;
            _NewServiceAddress = String.Empty;
            _PreviousAverage = -1;
            _PreviousReadDate = DateTime.MinValue;
            _PreviousReading = -1;
            _PreviousServiceAddress = String.Empty;
            _AccountNo = String.Empty;
        }
        #endregion

        #region Events
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Copying the delegate to a local first means that a handler removed on another thread
            // between the null check and the call cannot cause a null reference.
            PropertyChangedEventHandler handler = PropertyChanged;
            handler?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

        #region Events
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region IDataErrorInfo
        /// <summary>
        /// Always empty, so bound views never see an object-level validation error.
        /// </summary>
        public string Error
        {
            get { return String.Empty; }
        }

        /// <summary>
        /// Returns empty for every column name, so no property is ever flagged as invalid.
        /// </summary>
        public string this[string columnName]
        {
            get { return String.Empty; }
        }
        #endregion
    }
}
