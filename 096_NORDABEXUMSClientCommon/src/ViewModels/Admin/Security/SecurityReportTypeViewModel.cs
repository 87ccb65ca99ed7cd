/*
 * Wraps a constant entry as a security report type, reading the type from the entry's CONST_VAL
 * text.
 */
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models.Common;

namespace NORDABEX.UMS.Client.Common.ViewModels.Admin.Security
{
    public class SecurityReportTypeViewModel : NORDABEXConstantEntryViewModel
    {
        public SecurityReportType SecurityRoleType
        {
            get
            {
                int iSecurityRoleType;
                // Text that is not an integer gives None; an integer such as 2 is passed to
                // ToEnum, and its range is not checked here.
                if (!int.TryParse(CONST_VAL, out iSecurityRoleType))
                {
                    return SecurityReportType.None;
                }

                return iSecurityRoleType.ToEnum<SecurityReportType>();
            }
        }

        #region Initialize

        public SecurityReportTypeViewModel(NORDABEXConstantEntry ConstantEntry)
            : base(ConstantEntry)
        {
        }
        #endregion
    }
}
