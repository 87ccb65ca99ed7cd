/*
 * Adds a limit-options view model to the process controller and makes it take part in validation,
 * in company changes and in window ownership. The options are built in the constructor. They are
 * rebuilt on a refresh request when the current company differs from theirs. Each view change
 * passes the presenter to them as their owner window. Validation requires both the view model and
 * the options to be valid, and turning validation on or off applies to both.
 */
using NORDABEX.UMS.Client.Services;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.FWK.UI.Views;
using NORDABEX.UMS.Interfaces;
using System.Windows.Forms;
using NORDABEX.UMS.FWK.UI;

namespace NORDABEX.UMS.Client.Controllers
{
    public abstract class UmsProcessLimitsController<T, V> : UmsProcessController<T, V>, IUmsProcessLimitsController<T, V>
        where T : class, IUmsViewModel
        where V : IProcessBase
    {
        #region Attributes
        private BaseLimitOptionsViewModel _limits;
        #endregion

        #region Constructors


        public UmsProcessLimitsController()
            : this(null, null, null)
        {
        }

        public UmsProcessLimitsController(IUmsView uView, IUmsMessageService uMsgSvc, IUmsErrorService uErrSvc)
            : base(uView, uMsgSvc, uErrSvc)
        {
            // RefreshBaseLimitOptions also runs OnViewChanged, so the new options get the current
            // view's presenter as their owner.
            RefreshBaseLimitOptions();
        }

        #endregion

        #region Properties
        public BaseLimitOptionsViewModel BaseLimitOptions => _limits;
        #endregion

        #region Methods

        protected override bool IsValid
        {
            get
            {
                return base.IsValid && _limits.IsValid;
            }
        }

        protected override bool ValidationEnabled
        {
            get
            {
                return base.ValidationEnabled;
            }
            set
            {
                base.ValidationEnabled = value;
                // Switching validation also switches the options' own validating flag, so their
                // errors show and hide together with those of the view model.
                _limits.IsValidating = value;
            }
        }




        protected override bool OnRequestRefresh()
        {
            // With no options yet, the null-conditional gives null, which differs from any company
            // id, so new options are created; the same holds after the user changes company.
            var isSameCompany = _limits?.CompanyID == AccessManager.CompanyID;
            var requireNewInstance = !isSameCompany;
            if (requireNewInstance)
            {
                RefreshBaseLimitOptions();
                OnPropertyChanged(() => BaseLimitOptions);
            }
            return base.OnRequestRefresh();
        }

        public override IUmsView View
        {
            get
            {
                return base.View;
            }
            protected set
            {
                base.View = value;
                OnViewChanged();
            }

        }

        private void OnViewChanged()
        {
            // Nothing is updated until the options exist.
            if (_limits == null) { return; }

            var view = View;
            // A presenter that is not a window, or a missing view, leaves the options with no
            // owner.
            if (view != null && view.Presenter is IWin32Window)
            {
                _limits.Owner = view.Presenter as IWin32Window;
            }
            else
            {
                _limits.Owner = null;
            }
        }

        private void RefreshBaseLimitOptions()
        {
            _limits = BaseLimitOptionsViewModel.Create();
            OnViewChanged();
        }
        #endregion
    }
}
