/*
 * Wraps a TapFeeDetail model for binding. Each editable property reads from the model and writes
 * back to it, raising a property-changed notification only when the new value differs. Attributes
 * declare the allowed range for ServiceID and Amount. IsNew is a plain flag held only in the view
 * model, and the parameterless constructor supplies a new empty model.
 */
using System;
using NORDABEX.UMS.Common.TapFeeModule.Models;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;

namespace NORDABEX.UMS.Client.ViewModels.TapFee
{
    public class TapFeeDetailViewModel : NORDABEX.UMS.Client.ViewModels.ViewModelBase< 
        NORDABEX.UMS.Common.TapFeeModule.Models.TapFeeDetail>
    {
        #region PROPERTIES
        /// <summary>
        /// Flag determining whether this is an add or update operation
        /// </summary>
        public bool IsNew { get; set; }

        /// <summary>
        /// Service ID
        /// </summary>
        [NordabexRange(1, int.MaxValue, ClientExceptionName.PropIsRequired, "Service")]
        public Int32 ServiceID
        {
            // There is no separate backing field; the value lives only in the wrapped model.
            get { return this.Model.ServiceID; }
            set
            {
                // The equality check suppresses the notification for an unchanged value, so
                // setting ServiceID to 5 when it is already 5 raises nothing.
                if (this.Model.ServiceID != value)
                {
                    this.Model.ServiceID = value;
                    OnPropertyChanged(() => this.ServiceID);
                }
            }
        }

        /// <summary>
        /// Amount
        /// </summary>
        [NordabexRange(0d, double.MaxValue, ClientExceptionName.PropIsGreaterThanVal, "Amount", "zero")]
        public decimal Amount
        {
            get { return this.Model.Amount; }
            set
            {
                // Decimal equality compares by value, so 1.0m and 1.00m count as equal and raise
                // no notification.
                if (this.Model.Amount != value)
                {
                    this.Model.Amount = value;
                    OnPropertyChanged(() => this.Amount);
                }
            }
        }

        /// <summary>
        /// Stamp Date
        /// </summary>
        public DateTime StampDate
        {
            get { return this.Model.StampDate; }
            set
            {
                if (this.Model.StampDate != value)
                {
                    this.Model.StampDate = value;
                    OnPropertyChanged(() => this.StampDate);
                }
            }
        }

        /// <summary>
        /// Flag indicating it is paid
        /// </summary>
        public bool IsPrepaid
        {
            // Exposed as IsPrepaid but stored in the model's PrePaid property.
            get { return this.Model.PrePaid; }
            set
            {
                if (this.Model.PrePaid != value)
                {
                    this.Model.PrePaid = value;
                    OnPropertyChanged(() => this.IsPrepaid);
                }
            }
        }
        #endregion

        #region CTORS
        /// <summary>
        /// Chains to the model constructor with a new TapFeeDetail, so a view model built this way
        /// never has a null model.
        /// </summary>
        public TapFeeDetailViewModel() : this(new TapFeeDetail()) { }

        /// <summary>
        /// The given model is handed to the base class, which the properties read through Model.
        /// </summary>
        public TapFeeDetailViewModel(TapFeeDetail Model) : base(Model) { }
        #endregion
    }
}
