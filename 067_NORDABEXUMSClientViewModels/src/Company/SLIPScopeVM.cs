/*
 * Wraps a SLIP scope's id and description as bindable properties on StatefulViewModelBase. Each
 * setter does nothing when the value is unchanged, and otherwise raises OnPropertyChanging, stores
 * the value, then raises OnPropertyChanged.
 */
using NORDABEX.UMS.Shared.Models;
using System.Linq.Expressions;

namespace NORDABEX.UMS.Client.ViewModels.Company
{
    public class SLIPScopeVM : StatefulViewModelBase<SLIPScope, SLIPScopeVM>
    {
        private int slipScopeID;
        private string description;

        public int SLIPScopeID
        {
            get { return slipScopeID; }
            set
            {
                if (slipScopeID != value)
                {
                    OnPropertyChanging(() => SLIPScopeID);
                    slipScopeID = value;
                    OnPropertyChanged(() => SLIPScopeID);
                }
            }
        }
        public string Description
        {
            get { return description; }
            set
            {
                // The string comparison is ordinal and case-sensitive, so "Monthly" to "monthly"
                // raises both events.
                if (description != value)
                {
                    OnPropertyChanging(() => Description);
                    description = value;
                    OnPropertyChanged(() => Description);
                }
            }
        }
    }
}
