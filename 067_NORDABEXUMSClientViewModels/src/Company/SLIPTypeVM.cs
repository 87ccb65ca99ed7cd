/*
 * Wraps a SLIP type's id and name as bindable properties on StatefulViewModelBase. Each setter
 * ignores an unchanged value, and otherwise raises OnPropertyChanging before the store and
 * OnPropertyChanged after it, so listeners see the old value and then the new one.
 */
using System.Linq.Expressions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.ConfigureStatements;

namespace NORDABEX.UMS.Client.ViewModels.Company
{
    public class SLIPTypeVM : StatefulViewModelBase<SLIPType, SLIPTypeVM>
    {
        private int slipTypeID;
        private string slipTypeName;

        public int SLIPTypeID
        {
            get { return slipTypeID; }
            set
            {
                // An int comparison, so reassigning the current id raises no events.
                if (slipTypeID != value)
                {
                    OnPropertyChanging(() => SLIPTypeID);
                    slipTypeID = value;
                    OnPropertyChanged(() => SLIPTypeID);
                }
            }
        }
        public string SLIPTypeName
        {
            get { return slipTypeName; }
            set
            {
                if (slipTypeName != value)
                {
                    OnPropertyChanging(() => SLIPTypeName);
                    slipTypeName = value;
                    OnPropertyChanged(() => SLIPTypeName);
                }
            }
        }
    }
}
