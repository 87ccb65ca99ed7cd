/*
 * View model for the link between a recurring item and a service. The service is exposed as a
 * child view model, and the apply order and two flags are notifying pass-throughs to the model.
 * The constructor gives the model an empty Service when it has none, so the child starts non-null.
 * Through ISortIndex, sorting code reads and writes ApplyOrder.
 */
using System.Linq.Expressions;
using NORDABEX.UMS.Client.ViewModels.Interfaces;
using NORDABEX.UMS.Client.ViewModels.Services;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Discounts;

namespace NORDABEX.UMS.Client.ViewModels.Company
{
    public class RecurringItemServiceAssociationViewModel : ViewModelBase<RecurringItemServiceAssociation>, ISortIndex
    {
        #region Members

        private ServiceViewModel _Service;

        #endregion Members

        #region Properties
        public ServiceViewModel Service
        {
            get { return _Service; }
            set
            {
                if (_Service == value) return;
                _Service = value;
                // Null clears the child view model but still leaves the model with an empty
                // Service instead of null.
                if (value != null) Model.Service = value.Model;
                else Model.Service = new Service();
                OnPropertyChanged(() => Service);
            }
        }

        public int RecurringItemID => Model.RecurringItemID;

        public int ApplyOrder
        {
            get { return Model.ApplyOrder; }
            // An unchanged value returns early, so no notification is raised.
            set { if (Model.ApplyOrder == value) { return; } Model.ApplyOrder = value; OnPropertyChanged(() => ApplyOrder); }
        }

        public bool IsAppliedTo
        {
            get { return Model.IsAppliedTo; }
            set { if (Model.IsAppliedTo == value) { return; } Model.IsAppliedTo = value; OnPropertyChanged(() => IsAppliedTo); }
        }

        public bool IsCalculatedFrom
        {
            get { return Model.IsCalculatedFrom; }
            set { if (Model.IsCalculatedFrom == value) { return; } Model.IsCalculatedFrom = value; OnPropertyChanged(() => IsCalculatedFrom); }
        }
        #endregion Properties

        #region Construtor
        public RecurringItemServiceAssociationViewModel(RecurringItemServiceAssociation recurringItemServiceAssociation) : base(recurringItemServiceAssociation)
        {
            if (this.Model.Service == null) this.Model.Service = new Service();
            this._Service = new ServiceViewModel(this.Model.Service);
        } 
        #endregion

        #region ISortIndex

        /// <summary>
        /// SortIndex is an alias for ApplyOrder, so setting SortIndex to 3 runs the ApplyOrder
        /// setter, stores 3 in the model and raises the ApplyOrder notification.
        /// </summary>
        int ISortIndex.SortIndex { get => this.ApplyOrder; set => this.ApplyOrder = value; }

        #endregion
    }
}
