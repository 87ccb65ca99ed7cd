/*
 * Holds an allocation type's ID and description as a bindable view model. Both values are stored
 * in fields of this class, not read from a model.
 */
using AutoMapper;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.Shared.Models;
using System.ComponentModel;

namespace NORDABEX.UMS.Client.ViewModels.Rates
{
    [System.Serializable]
    public class AllocationTypeVM : StatefulViewModelBase<AllocationType, AllocationTypeVM>
    {
        #region .: Instance Variables :.
        private int allocationTypeID;
        private string description;
        #endregion

        #region .: Properties :.
        public int AllocationTypeID
        {
            get { return allocationTypeID; }
            set
            {
                // Events fire only on a real change. The changing event is raised before the field
                // is written and the changed event after it, so listeners can see the old value
                // and then the new one.
                if (this.allocationTypeID != value)
                {
                    this.OnPropertyChanging(() => this.AllocationTypeID);
                    this.allocationTypeID = value;
                    this.OnPropertyChanged(() => this.AllocationTypeID);
                }
            }
        }
        public string Description
        {
            get { return description; }
            set
            {
                // Strings are compared by value, so assigning an equal but separate string
                // instance raises no events.
                if (this.description != value)
                {
                    this.OnPropertyChanging(() => this.Description);
                    this.description = value;
                    this.OnPropertyChanged(() => this.Description);
                }
            }
        }
        #endregion

        #region .: Constructor :.
        /// <summary>
        /// The ID starts at zero and the description at null until they are set.
        /// </summary>
        public AllocationTypeVM()
        {
        }
        #endregion
    }
}
