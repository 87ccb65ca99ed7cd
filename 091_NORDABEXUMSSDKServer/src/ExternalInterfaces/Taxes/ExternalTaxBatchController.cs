/*
 * Abstract base for external tax batch controllers; it adds nothing to ProcessControllerEx.
 */
namespace NORDABEX.UMS.SDK.Server.ExternalInterfaces.Taxes
{
    using NORDABEX.UMS.Process;

    #region ExternalTaxBatchController

    public abstract class ExternalTaxBatchController : ProcessControllerEx
    {
    }

    #endregion
}
