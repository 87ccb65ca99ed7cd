using System;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.ViewModels.Rates
{
    /// <summary>
    /// Wraps an <see cref="UsageRollover"/> model into a viewable model.
    /// </summary>
    [Serializable]
    public class UsageRolloverViewModel
        : ViewModelBase<UsageRollover>
    {
        #region ctors

        /// <summary>
        /// Initializes an instance of the <see cref="UsageRolloverViewModel"/> class.
        /// </summary>
        /// <param name="model">The <see cref="UsageRollover"/> model to wrap.</param>
        public UsageRolloverViewModel(UsageRollover model) : base(model) { }

        #endregion

        #region properties

        /// <summary>
        /// Gets/sets the model's <see cref="UsageRollover.UsageRolloverTypeID"/>.
        /// </summary>
        public virtual int UsageRolloverTypeID
        {
            // Reads and writes go to the wrapped model, so a change here is already on the model
            // with no mapping step.
            get { return Model.UsageRolloverTypeID; }
            set
            {
                // Only a changed value is written and announced; this setter raises no changing
                // notice before the write.
                if (Model.UsageRolloverTypeID != value)
                {
                    Model.UsageRolloverTypeID = value;
                    OnPropertyChanged(() => UsageRolloverTypeID);
                }
            }
        }

        /// <summary>
        /// Gets/sets the model's <see cref="UsageRollover.Description"/>.
        /// </summary>
        public virtual string Description
        {
            get { return Model.Description; }
            set
            {
                // Ordinal comparison, so a change in case alone is written and announced.
                if (Model.Description != value)
                {
                    Model.Description = value;
                    OnPropertyChanged(() => Description);
                }
            }
        }

        #endregion

    }

    /// <summary>
    /// Collection of <see cref="UsageRolloverViewModel"/>.
    /// </summary>
    [Serializable]
    public class UsageRolloverViewModelCollection : SortableBindingList<UsageRolloverViewModel>
    {
        public UsageRolloverViewModelCollection(System.Collections.Generic.IList<UsageRolloverViewModel> list)
            : base(list)
        {
        }

        /// <summary>
        /// Materialises the wrapped list at once, so later changes to the source sequence do not
        /// show in the collection.
        /// </summary>
        public UsageRolloverViewModelCollection(System.Collections.Generic.IEnumerable<UsageRollover> list)
            : this(System.Linq.Enumerable.ToList(System.Linq.Enumerable.Select(list, a => new UsageRolloverViewModel(a))))
        {
        }
    }
}
