/*
 * Presents a CalculatedConservation result read-only. The bill period, calculated and effective
 * values, demographic value and history start all come straight from the model. The constructor
 * fills null ConservationAssociation and DemographicItem references with empty objects, then wraps
 * each one once. Building the association view model in turn builds its allocation detail,
 * customer and service location view models. The allocation detail ID and description are reached
 * through that association, so they reflect whatever allocation detail it currently holds.
 */
using System;
using System.Windows;
using NORDABEX.UMS.Client.ViewModels.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Extensions;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.SDK.Client;
using NORDABEX.UMS.Shared.Models.WaterConservation;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Client.ViewModels.Rubs;


namespace NORDABEX.UMS.Client.ViewModels.WaterConservation
{
    /// <summary>
    /// View model for working with a CalculatedConservation.
    /// </summary>
    public class CalculatedConservationViewModel : ViewModelBase<CalculatedConservation>
    {
        #region Member Data

        private ConservationAssociationViewModel _ConservationAssociation;
        private DemographicItemViewModel _DemographicItem;
        
        #endregion Member Data

        #region Properties

        public int CalculatedConservationID
        {
            get { return this.Model.CalculatedConservationID; }
        }

        public DateTime BillPeriod
        {
            get { return this.Model.BillPeriod; }
        }

        public Decimal Calculated
        {
            get { return this.Model.Calculated; }
        }

        public Decimal EffectiveValue
        {
            get { return this.Model.EffectiveValue; }
        }

        public DemographicItemViewModel DemographicItem
        {
            get { return _DemographicItem; }
        }

        public Decimal DemographicValue
        {
            get { return this.Model.DemographicValue; }
        }

        public DateTime HistoryFrom
        {
            get { return this.Model.HistoryFrom; }
        }
        #region Conservation Association Stuff
        public ConservationAssociationViewModel ConservationAssociation
        {
            get { return _ConservationAssociation; }
        }

        public int AllocationDetailID
        {
            get
            {
                // The value comes from ConservationAssociationViewModel.AllocationDetailID, which
                // itself returns 0 when its allocation detail is null. A result without an
                // allocation detail therefore reads 0 instead of failing.
                return this.ConservationAssociation == null ? 0 :
                    this.ConservationAssociation.AllocationDetailID;
            }
        }

        public String AllocationDetailDescription
        {
            get
            {
                return this.ConservationAssociation == null ? string.Empty : this.ConservationAssociation.AllocationDetailDescription;
                    
            }
        }

        #endregion

        #endregion Properties


        #region Constructor
        
        public CalculatedConservationViewModel(CalculatedConservation calculatedConservation) :
            base(calculatedConservation)
        {
           
            // Both null checks run before wrapping, so each child view model wraps the instance
            // the model keeps.
            if (this.Model.ConservationAssociation == null)
                this.Model.ConservationAssociation = new ConservationAssociation();
            if (this.Model.DemographicItem == null)
                this.Model.DemographicItem = new DemographicItem();
            _ConservationAssociation = new ConservationAssociationViewModel(this.Model.ConservationAssociation);
            _DemographicItem = new DemographicItemViewModel(this.Model.DemographicItem);

        }

        #endregion Constructor
    }
}
