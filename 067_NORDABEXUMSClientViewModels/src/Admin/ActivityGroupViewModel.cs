/*
 * Wraps an activity group model and exposes its ID and description as read-only values, read from
 * the model on each access; ActivityTypeViewModel builds one of these for its group.
 */
using System;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Shared.Models.Admin;

namespace NORDABEX.UMS.Client.ViewModels.Admin
{
    public class ActivityGroupViewModel : ViewModelBase<ActivityGroup>
    {
        #region Constructors

        public ActivityGroupViewModel(ActivityGroup ActivityGroup)
            : base(ActivityGroup)
        {
        }

        #region Properties

        public int GroupID
        {
            get { return this.Model.GroupID; }
        }

        public String GroupDesc
        {
            get { return this.Model.GroupDesc; }
        }

        #endregion
        #endregion
    }
}
