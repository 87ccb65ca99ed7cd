/*
 * Wraps a NORDABEXConstantEntry and reads its CONST_VAL text as a SecurityUserMemberType.
 */
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Models.Common;
using System;
using static NORDABEX.UMS.SDK.Common.Utils.Extensions.Enums;

namespace NORDABEX.UMS.Client.Common.ViewModels.Admin.Security
{
    public class SecurityUserMemberTypeViewModel : NORDABEXConstantEntryViewModel
    {
        #region Properties

        public SecurityUserMemberType SecurityUserMemberType
        {
            get
            {
                Int32 aIntCONST_VAL;

                // Text that parses as an integer, such as "2", is converted with ToEnum. Anything
                // else gives SecurityUserMemberType.None.
                if (Int32.TryParse(CONST_VAL, out aIntCONST_VAL))
                {
                    return aIntCONST_VAL.ToEnum<SecurityUserMemberType>();
                }
                else
                {
                    return SecurityUserMemberType.None;
                }
            }
        }

        #endregion

        #region Constructors / Finalizer

        public SecurityUserMemberTypeViewModel(NORDABEXConstantEntry Constant) : base(Constant) { }

        #endregion
    }
}
