/*
 * User defined code type view model with two plain auto-properties that raise no change
 * notifications.
 */
namespace NORDABEX.UMS.Client.ViewModels.Common
{
    using Shared.Models.Common;

    public class UserDefinedCodeTypeVM : StatefulViewModelBase<UserDefinedCodeType, UserDefinedCodeTypeVM>
    {
        public int UDCTypeID { get; set; }

        public string UDCType { get; set; }
    }
}
