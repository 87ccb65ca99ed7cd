/*
 * Base for proxy voting control panel pages: pages default to Edit mode, and the form title comes
 * from the ProxyVotingControlPanel resource string.
 */
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Client.ViewModels.Wizards;

namespace NORDABEX.UMS.Client.Common.ViewModels.Location.ProxyVoting
{
    public abstract class ProxyVotingControlPanelPageViewModelBase : ControlPanelFramePageViewModelBase<ProxyVotingPageMode>
    {
        protected ProxyVotingControlPanelPageViewModelBase()
            : base()
        {

        }

        protected override ProxyVotingPageMode GetDefaultPageTypeCore()
        {
            return ProxyVotingPageMode.Edit;
        }

        protected override string GetFormText()
        {
            return ResourceHolder.GetString("ProxyVotingControlPanel");
        }
    }
}
