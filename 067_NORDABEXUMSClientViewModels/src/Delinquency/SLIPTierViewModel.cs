/*
 * Wraps SLIPTier models for editing and validation, and collects them in an observable collection
 * that can hand back the models. Each property writes through to the model and raises a change
 * only on a real change. Two private boolean properties, named in NordabexIsTrueProperty
 * attributes, hold the cross-field rules for the tier number and for the cost and percent pair.
 */
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Models.Delinquency;
using System;
using System.Collections.Generic;
using System.Linq;
using ClientExceptionName = NORDABEX.UMS.FWK.UI.ControlEnumerations.ClientExceptionName;

namespace NORDABEX.UMS.Client.ViewModels.Delinquency
{
    /// <summary>
    /// Every value is kept in the model; the view model itself declares no fields.
    /// </summary>
    public class SLIPTierViewModel : ViewModelBase<SLIPTier>
    {
        #region ctor

        public SLIPTierViewModel(SLIPTier model)
            : base(model)
        {
        }

        public SLIPTierViewModel()
        {

        }

        #endregion

        public int SLIPTierID
        {
            get { return Model.SLIPTierID; }
            set
            {
                if (Model.SLIPTierID == value) return;

                Model.SLIPTierID = value;
                OnPropertyChanged(() => SLIPTierID);
            }
        }

        public bool IsAdditionalDelq
        {
            get { return Model.IsAdditionalDelq; }
            set
            {
                if (Model.IsAdditionalDelq == value) return;

                Model.IsAdditionalDelq = value;
                OnPropertyChanged(() => IsAdditionalDelq);
            }
        }

        [NordabexIsTrueProperty("SlipTierNoIsValid", ClientExceptionName.InvalidRange, "Tier no.", "zero")]
        public int SLIPTierNo
        {
            get { return Model.SLIPTierNo; }
            set
            {
                if (Model.SLIPTierNo == value) return;

                Model.SLIPTierNo = value;
                OnPropertyChanged(() => SLIPTierNo);
            }
        }

        /// <summary>
        /// Inactive tiers always pass; an active tier needs a number from 1 to 255, so 0 or 256
        /// fails while the tier is active.
        /// </summary>
        private bool SlipTierNoIsValid
        {
            get
            {
                return (!Model.IsActive || (Model.SLIPTierNo >= 1 && Model.SLIPTierNo <= 255));
            }
        }

        public int SLIPCodeID
        {
            get { return Model.SLIPCodeID; }
            set
            {
                if (Model.SLIPCodeID == value) return;

                Model.SLIPCodeID = value;
                OnPropertyChanged(() => SLIPCodeID);
            }
        }
        
        [NordabexRange(-9999999999.99999, 9999999999.99999, ClientExceptionName.RangeError, "Initial amount", "negative ten billion", "ten billion")]
        public decimal TierUnits
        {
            get { return Model.TierUnits; }
            set
            {
                if (Model.TierUnits == value) return;

                Model.TierUnits = value;
                OnPropertyChanged(() => TierUnits);
            }
        }

        [NordabexIsTrueProperty("SLIPCostAndPercentIsValid", @"Either fee percent or fixed cost must not be 0")]
        public decimal SLIPCost
        {
            get { return Model.SLIPCost; }
            set
            {
                if (Model.SLIPCost == value) return;

                Model.SLIPCost = value;
                OnPropertyChanged(() => SLIPCost);
            }
        }

        [NordabexIsTrueProperty("SLIPCostAndPercentIsValid", @"Either fee percent or fixed cost must not be 0 and less than 100,000")]
        public decimal SLIPPercent
        {
            get { return Model.SLIPPercent; }
            set
            {
                if (Model.SLIPPercent == value) return;

                Model.SLIPPercent = value;
                OnPropertyChanged(() => SLIPPercent);
            }
        }

        public int CCMID
        {
            get { return Model.CCMID; }
            set
            {
                if (Model.CCMID == value) return;

                Model.CCMID = value;
                OnPropertyChanged(() => CCMID);
            }
        }

        public bool IsActive
        {
            get { return Model.IsActive; }
            set
            {
                if (Model.IsActive == value) return;

                Model.IsActive = value;
                OnPropertyChanged(() => IsActive);
            }
        }

        /// <summary>
        /// Both SLIPCost and SLIPPercent point at this rule: at least one must be non-zero, and
        /// neither may reach 100,000 in absolute value. So cost 0 with percent 5 passes, cost 0
        /// with percent 0 fails, and cost -100000 fails.
        /// </summary>
        private bool SLIPCostAndPercentIsValid
        {
            get
            {
                if (SLIPCost == 0 && SLIPPercent == 0) return false;
                if (Math.Abs(SLIPCost) >= (100 * 1000)) return false;
                if (Math.Abs(SLIPPercent) >= (100 * 1000)) return false;
                return true;
            }
        }

    }

    /// <summary>
    /// Inherits its change tracking from DeepObservableCollection; the two constructors let it be
    /// built from either view models or raw SLIPTier models.
    /// </summary>
    [Serializable]
    public class SLIPTierViewModelCollection : NORDABEX.UMS.Client.ViewModels.Collections.DeepObservableCollection<SLIPTierViewModel>
    {

        #region ctor
        public SLIPTierViewModelCollection(IEnumerable<SLIPTierViewModel> list)
            : base(list) { }

        /// <summary>
        /// Wraps each model in a new SLIPTierViewModel and hands the sequence to the other
        /// constructor.
        /// </summary>
        public SLIPTierViewModelCollection(IEnumerable<SLIPTier> list) : this(list.Select(p => new SLIPTierViewModel(p))) { }

        #endregion

        public IEnumerable<SLIPTier> ToListModel()
        {
            // Select is deferred, so Items is read when the result is enumerated, not when this
            // method is called; the models returned reflect the collection's contents at that
            // time.
            return Items.Select(p => p.Model);
        }
    }
}
