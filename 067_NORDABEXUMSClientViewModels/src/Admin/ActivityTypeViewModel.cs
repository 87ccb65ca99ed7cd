/*
 * Wraps an activity type and pairs it with a view model for its group, so bindings can reach group
 * data through ActivityGroup or GroupID. The constructor replaces a missing group with an empty
 * one before wrapping it, so the group view model is never left unset.
 */
using System;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Admin;

namespace NORDABEX.UMS.Client.ViewModels.Admin
{
    public class ActivityTypeViewModel : ViewModelBase<ActivityType>
    {
        /// <summary>
        /// Built once in the constructor around Model.Group; assigning a different group to the
        /// model afterwards does not replace this view model.
        /// </summary>
        private ActivityGroupViewModel _ActivityGroup;
        
        #region Constructors

        public ActivityTypeViewModel(ActivityType Activity)
            : base(Activity)
        {
            if (this.Model.Group == null)
            {
                this.Model.Group = new ActivityGroup();
            }

            _ActivityGroup = new ActivityGroupViewModel(this.Model.Group);
        }
        #endregion

        #region Properties

        public int ActivityID
        {
            get { return this.Model.ActivityID; }
        }

        public String Activity
        {
            get { return this.Model.Activity; }
        }

        public ActivityGroupViewModel ActivityGroup
        {
            get { return _ActivityGroup; }
        }

        public int GroupID
        {
            get
            {
                // The constructor always sets the group view model, so for a model that arrived
                // without a group this returns the ID of the empty group created there.
                if (ActivityGroup == null)
                {
                    return 0;
                }

                return ActivityGroup.GroupID;
            }
        }

        #endregion
    }
}
