/*
 * Wraps an AllocationDemographic model for binding. It exposes the model's demographic item as a
 * child view model, along with flat ID values and an active flag. The constructor gives the model
 * a non-null DemographicItem and wraps that same instance, so the child and the parent model start
 * out sharing one object. Replacing DemographicItem updates both the cached child and the model,
 * then raises notifications for every property computed from it.
 */
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Client.ViewModels.Rubs;
using NORDABEX.UMS.Shared.Models;
using System;
using System.Windows;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.SDK.Client;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.WaterConservation;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;

namespace NORDABEX.UMS.Client.ViewModels.WaterConservation
{
    /// <summary>
    /// View model for working with an AllocationDemographic.
    /// </summary>
    public class AllocationDemographicViewModel : ViewModelBase<AllocationDemographic>
    {
        #region Member Data

        private DemographicItemViewModel _DemographicItem;

        #endregion

        #region Properties

        public int AllocationDemographicID
        {
            get { return this.Model.AllocationDemographicID; }
        }

        /// <summary>
        /// Validation is keyed on DemographicItemID with a lower bound of 1. Clearing the item
        /// makes that ID read 0, so a cleared item fails the check.
        /// </summary>
        [NordabexRangeProperty("DemographicItemID", 1, int.MaxValue, FWK.UI.ControlEnumerations.ClientExceptionName.NotNullValue, "demographic item")]
        public DemographicItemViewModel DemographicItem
        {
            get { return _DemographicItem; }
            set
            {
                // Assigning the instance already held returns here, so the model is not written
                // and no notification is raised.
                if (_DemographicItem == value)
                {
                    return;
                }

                _DemographicItem = value;
                // A null value leaves the cached child null but gives the model a fresh empty
                // DemographicItem. The model reference stays non-null while the ID getters below
                // report 0.
                if (value != null)
                {  this.Model.DemographicItem = value.Model; }
                else 
                {this.Model.DemographicItem = new DemographicItem();}
                
                OnPropertyChanged(() => DemographicItem);
                // DemographicItemID and DemographicTypeID are computed from the child, so each
                // needs its own notification whenever the child changes.
                OnPropertyChanged(() => DemographicItemID);
                OnPropertyChanged(() => DemographicTypeID);
            }
        }

        public int DemographicItemID
        {
            get
            {
                return this.DemographicItem == null ? 0 :
                    this.DemographicItem.DemographicItemID;
            }
        }


        public int DemographicTypeID
        {
            get
            {
                return this.DemographicItem == null ? 0 :
                    this.DemographicItem.DemographicTypeID;
            }
        }

        public Boolean IsActive
        {
            get { return this.Model.IsActive; }
            set
            {
                if (Model.IsActive == value) { return; }
                Model.IsActive = value;
                OnPropertyChanged(() => IsActive);
            }
        }
        #endregion

        #region Constructor

        public AllocationDemographicViewModel(AllocationDemographic allocationDemographic) :
            base(allocationDemographic)
        {
            if (this.Model.DemographicItem == null)
                this.Model.DemographicItem = new DemographicItem();
            _DemographicItem = new DemographicItemViewModel(this.Model.DemographicItem);

        }

        #endregion
    }
}
