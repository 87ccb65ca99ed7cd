/*
 * Wraps one SLIPType model for binding and exposes its ID and name. Both setters write straight
 * into the model and then raise a change notification through a lambda, with no check for an
 * unchanged value.
 */
using System.Linq.Expressions;
using NORDABEX.UMS.Shared.Models.ConfigureStatements;

namespace NORDABEX.UMS.Client.ViewModels.ConfigureStatements
{
    public class SLIPTypeViewModel : ViewModelBase<SLIPType>
    {
        public int SLIPTypeID
        {
            get { return Model.SLIPTypeID; }
            set { Model.SLIPTypeID = value; OnPropertyChanged(() => Model.SLIPTypeID); }
        }

        public string SLIPTypeName
        {
            get { return Model.SLIPTypeName; }
            set { Model.SLIPTypeName = value; OnPropertyChanged(() => Model.SLIPTypeName); }
        }

        public SLIPTypeViewModel(SLIPType SLIPType) : base(SLIPType)
        {
        }
    }
}
