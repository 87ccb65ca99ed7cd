#region

using NORDABEX.UMS.Shared.Models;

#endregion

namespace NORDABEX.UMS.Client.ViewModels.Common
{
    /// <summary>
    /// Wraps a RevenueClass object to work in the context of the client for object state change support and data binding.
    /// </summary>
    public class RevenueClassViewModel : ViewModelBase<RevenueClass>
    {
        #region Public Properties
        /// <summary>
        /// Read-only pass-throughs to the wrapped RevenueClass; nothing here raises change
        /// notifications.
        /// </summary>
        public int RevenueClassID
        {
            get { return Model.RevenueClassID; }
        }

        public string RevenueClassDesc
        {
            get { return Model.RevenueClassDesc; }
        }
        #endregion

        public RevenueClassViewModel(RevenueClass RevenueClass) : base(RevenueClass)
        {
        }
    }
}
