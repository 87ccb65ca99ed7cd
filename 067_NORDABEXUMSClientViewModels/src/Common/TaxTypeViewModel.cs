/*
 * Tax type view model whose behaviour comes entirely from DescriptionBaseViewModel, built around a
 * TaxType model.
 */
namespace NORDABEX.UMS.Client.ViewModels.Common
{
    using SDK.Common.Utils.Extensions;
    using Shared.Models.Common;

    public class TaxTypeViewModel : DescriptionBaseViewModel<TaxType>
    {
        public TaxTypeViewModel(TaxType model)
            : base(model)
        {
        }
    }
}
