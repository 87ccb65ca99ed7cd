/*
 * Declares the public class IvrTechClientUtils, which as written has no members or behavior.
 */
using NORDABEX.UMS.SDK.Common.ExternalInterfaces;
using NORDABEX.UMS.SDK.Common.Utils;
using Nordabex.Ums.Ams.IvrTech.Client.Controllers;
using Nordabex.Ums.Ams.IvrTech.Client.Views;

namespace Nordabex.Ums.Ams.IvrTech.Client
{
    public class IvrTechClientUtils
    {
    }
}
