using System;
using System.Collections.Generic;
using System.Text;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using Nordabex.Ums.Adp.Shared.Models;

namespace Nordabex.Ums.Adp.Client.ViewModels
{
    /// <summary>
    /// This is the ViewModel for the Adp batch process view.
    /// Its main function is to validate the users input.
    /// </summary>
    public class AdpBatchProcessViewModel : ViewModelBase<AdpBatchProcessModel>
    {
        IList<KeyValuePair<AdpBatchProcessType, string>> _processTypes;

        public AdpBatchProcessViewModel(AdpBatchProcessModel model)
            : base(model)
        {
            // With this off, the indexer below only passes through the base result, so the
            // process-type and address checks never run.
            IsDataAnnotationValidationEnabled = false;
            _processTypes = Enums.ToList<AdpBatchProcessType>();
        }

        #region Public Properties

        public virtual bool GeoCodeServiceAddresses
        {
            get { return Model.GeoCodeServiceAddresses; }
            set
            {
                if (value == Model.GeoCodeServiceAddresses) return;
                Model.GeoCodeServiceAddresses = value;
                OnPropertyChanged(() => GeoCodeServiceAddresses);
            }
        }

        public virtual bool GeoCodeMailingAddresses
        {
            get { return Model.GeoCodeMailingAddresses; }
            set
            {
                if (value == Model.GeoCodeMailingAddresses) return;
                Model.GeoCodeMailingAddresses = value;
                OnPropertyChanged(() => GeoCodeMailingAddresses);
            }
        }          
         
        public virtual AdpBatchProcessType ProcessType
        {
            get { return Model.ProcessType; }
            set
            {
                if (value == Model.ProcessType) return;
                Model.ProcessType = value;
                OnPropertyChanged(() => ProcessType);
                // Both availability flags depend on ProcessType, so the bindings must be told to
                // re-read them whenever it changes.
                OnPropertyChanged(() => IsGeoCodingAvailable); //Refresh this too
                OnPropertyChanged(() => IsDateRangeAvailable); //Refresh this too
            }
        }

        public virtual DateTime FromDate
        {
            get { return Model.FromDate; }
            set
            {
                if (value == Model.FromDate) return;
                Model.FromDate = value;
                OnPropertyChanged(() => FromDate);
            }
        }

        public virtual DateTime ToDate
        {
            get { return Model.ToDate; }
            set
            {
                if (value == Model.ToDate) return;
                Model.ToDate = value;
                OnPropertyChanged(() => ToDate);
            }
        }

        public virtual bool IsGeoCodingAvailable
        {
            get { return ProcessType == AdpBatchProcessType.GeoCodeAddresses; }
        }

        public virtual bool IsDateRangeAvailable
        {
            get
            {
                // Only these four process types take a From/To range; GeoCodeAddresses uses geocoding
                // options instead.
                return ProcessType == AdpBatchProcessType.CalculateTaxes ||
                       ProcessType == AdpBatchProcessType.PostTaxes ||
                       ProcessType == AdpBatchProcessType.CalculateAdjustedTaxes ||
                       ProcessType == AdpBatchProcessType.PostAdjustedTaxes;
            }
        }

        public virtual IList<KeyValuePair<AdpBatchProcessType, string>> ProcessTypes
        {
            get { return _processTypes; }
        }
        #endregion


        #region Interface Overrides

        //Allows ShowDialog to use the built in validation to know if
        //it should close when the OK button is clicked [DialogResult property]
        public override string this[string columnName]
        {
            get
            {
                if (!IsDataAnnotationValidationEnabled)
                    return base[columnName];  // It is okay if we return base[columnName] because IDataErrorInfo is not being used.

                // An empty columnName asks for the whole object's error text, so each rule applies
                // when the name is empty or names its own property.
                var returnText = new StringBuilder(base[columnName]);
                switch (ProcessType)
                {
                    //Process needs address options.
                    case AdpBatchProcessType.GeoCodeAddresses:
                        // For GeoCodeAddresses at least one of the mailing or service options must be
                        // ticked; the error is tied to GeoCodeMailingAddresses.
                        if (IsGeoCodingAvailable &&
                            (string.IsNullOrEmpty(columnName) || columnName.Equals("GeoCodeMailingAddresses")) &&
                            !(GeoCodeMailingAddresses || GeoCodeServiceAddresses))
                            returnText.AppendInNewLine("Please select an addressing option.");
                        break;

                    //Process uses a date range and needs nothing else.
                    case AdpBatchProcessType.CalculateTaxes:
                    case AdpBatchProcessType.PostTaxes:
                    case AdpBatchProcessType.CalculateAdjustedTaxes:
                    case AdpBatchProcessType.PostAdjustedTaxes:
                        break;

                    //No process type selected.
                    default:
                        // Any value outside the listed cases, including an unset one, is treated
                        // as no process type chosen.
                        if (string.IsNullOrEmpty(columnName) || columnName.Equals("ProcessType"))
                            returnText.AppendInNewLine("Please select a process type.");
                        break;
                }
                return returnText.ToString();
            }
        }

        #endregion
    }
}
