/*
 * Binds an AllocationFactor model: a required factor name that also serves as the display name, a
 * factor value that must be above zero, an operation held as a child view model, and a date range
 * running from effective date to expiry. Each setter writes through to the model and raises its
 * own notification plus one for each property computed from it. The two date setters notify each
 * other, so both fields carry a fresh validation state. The constructor fills null
 * AllocationDetail and Operation references on the model with empty objects before wrapping the
 * Operation.
 */
using System;
using System.ComponentModel;
using System.Windows;
using NORDABEX.UMS.Client.ViewModels.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Extensions;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.SDK.Client;
using NORDABEX.UMS.Shared.Models.WaterConservation;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;


namespace NORDABEX.UMS.Client.ViewModels.WaterConservation
{
    /// <summary>
    /// View model for working with an AllocationFactor.
    /// </summary>
    public class AllocationFactorViewModel : ViewModelBase<AllocationFactor>, IDisplayName
    {
        #region Member Data

        private OperationViewModel _Operation;
       
        #endregion Member Data

        #region Properties

        public int AllocationFactorID
        {
            get { return this.Model.AllocationFactorID; }
        }


        [NordabexRequired("name")]
        [NordabexStringLength(50, FWK.UI.ControlEnumerations.ClientExceptionName.StringLengthDefinedMax, "Name", "50")]
        public string FactorName
        {
            get { return this.Model.FactorName; }
            set
            {
                if (Model.FactorName != value)
                {
                    Model.FactorName = value;
                    OnPropertyChanged(() => FactorName);
                    OnPropertyChanged(() => DisplayName);
                    
                }
            }
        }

        /// <summary>
        /// The lower bound of 0.00001 comes with a greater-than-zero message. Zero and negative
        /// values fail, while 0.00001 passes.
        /// </summary>
        [NordabexRange(0.00001, double.MaxValue, FWK.UI.ControlEnumerations.ClientExceptionName.GreaterThanValue, "Factor value", "0")]
        public decimal FactorValue
        {
            get { return this.Model.FactorValue; }
            set
            {
                if (Model.FactorValue != value)
                {
                    Model.FactorValue = value;
                    OnPropertyChanged(() => FactorValue);
                
                }
            }
        }

        [NordabexRangeProperty("OperationID", 1, int.MaxValue, FWK.UI.ControlEnumerations.ClientExceptionName.NotNullValue, "operation")]
        public OperationViewModel Operation
        {
            get { return _Operation; }
            set
            {
                if (_Operation == value)
                {
                    return;
                }
                _Operation = value;
                // On null the cached operation becomes null, so OperationID reads 0 and fails the
                // range check above. The model still receives an empty Operation.
                if (value != null)
                { this.Model.Operation = value.Model; }
                else { this.Model.Operation = new Operation(); }
                OnPropertyChanged(() => Operation);
                OnPropertyChanged(() => OperationID);
                // OperationDescription comes from the operation, so it is notified along with the
                // ID. It reads as an empty string when no operation is set.
                OnPropertyChanged(() => OperationDescription);
            }
        }

        public int OperationID
        {
            get
            {
                return this.Operation == null ? 0 :
                    this.Operation.OperationID;
            }
        }

        public String OperationDescription
        {
            get
            {
                return this.Operation == null ? string.Empty : this.Operation.Description; 
                    
            }
        }

        /// <summary>
        /// Both date properties are validated against IsEffectiveDateRangeValid, so a change to
        /// either date can make the other one valid or invalid.
        /// </summary>
        [NordabexIsTrueProperty("IsEffectiveDateRangeValid", FWK.UI.ControlEnumerations.ClientExceptionName.StartDayMustBeLessThanOrEqualEndDay, "Effective date", "expiration date")]
        public DateTime EffectiveDate
        {
            get { return this.Model.EffectiveDate; }
            set
            {
                if (Model.EffectiveDate != value)
                {
                    Model.EffectiveDate = value;
                    OnPropertyChanged(() => EffectiveDate);
                    // Notifying ExpiryDate here reruns its validation too. Without this it could
                    // keep an error that the new effective date has already cleared.
                    OnPropertyChanged(() => ExpiryDate);
                    OnPropertyChanged(() => IsEffectiveDateRangeValid);
                
                }
            }
        }

        [NordabexIsTrueProperty("IsEffectiveDateRangeValid", FWK.UI.ControlEnumerations.ClientExceptionName.StartDayMustBeLessThanOrEqualEndDay, "Effective date", "expiration date")]
        public DateTime ExpiryDate
        {
            get { return this.Model.ExpiryDate; }
            set
            {
                if (Model.ExpiryDate != value)
                {
                    Model.ExpiryDate = value;
                    OnPropertyChanged(() => ExpiryDate);
                    OnPropertyChanged(() => EffectiveDate);
                    OnPropertyChanged(() => IsEffectiveDateRangeValid);
                    
                }
            }
        }
         
       public Boolean IsEffectiveDateRangeValid
        {
            get
            {
                // Only calendar dates are compared, so times of day are ignored. An expiry earlier
                // in the day than the effective time on the same date still passes, and equal
                // dates are valid.
                return EffectiveDate.Date <= ExpiryDate.Date;
            }
        }

        #endregion Properties

        public bool IsNewAllocationDetail
        {
            get;set;
        }

        #region Constructor
        
        public AllocationFactorViewModel(AllocationFactor allocationFactor) :
            base(allocationFactor)
        {
            if (this.Model.AllocationDetail == null)
                this.Model.AllocationDetail = new AllocationDetail();
           
            if (this.Model.Operation == null)
                this.Model.Operation = new Operation();
            _Operation = new OperationViewModel(this.Model.Operation);
        }

        #endregion Constructor

        #region IFormImplementable Methods

        public string DisplayName
        {
            get { return this.FactorName; }
        }
        #endregion IFormImplementable Methods
    }
}
