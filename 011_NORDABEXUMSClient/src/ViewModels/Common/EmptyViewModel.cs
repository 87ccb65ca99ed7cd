/*
 * A view model that adds no state or behavior to ViewModelBase.
 */
namespace NORDABEX.UMS.Client.ViewModels.Common
{
    public class EmptyViewModel : ViewModelBase
    {
        public EmptyViewModel()
            : base()
        {
        }
    }
}
