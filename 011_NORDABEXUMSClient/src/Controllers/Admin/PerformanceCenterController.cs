/*
 * Opens the performance center host in the MDI parent with a controller whose load, refresh and
 * save steps do nothing and report success.
 */
using System.Windows.Forms;
using NORDABEX.UMS.Client.Forms.Admin;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.FWK.UI;

namespace NORDABEX.UMS.Client.Controllers.Admin
{
    public class PerformanceCenterController : UmsPersistController<ViewModelBase>
    {
        private PerformanceCenterHost host;

        /// <summary>
        /// Creates the host form, binds a controller to its View and message services, then shows
        /// the form; Initialize's result isn't checked because it returns true.
        /// </summary>
        public static void ShowMdi()
        {
            var form = new PerformanceCenterHost();
            var performanceCenterController = new PerformanceCenterController(
                host: form,
                messageService: new UmsMessageService(form),
                errorService: new UmsErrorService(form));

            performanceCenterController.Initialize();

            AccessManager.CUSIMDI.ShowForm(form, false);
        }

        /// <summary>
        /// The view passed to the base is taken from the host form, so the host must already expose
        /// its View.
        /// </summary>
        public PerformanceCenterController(PerformanceCenterHost host, IUmsMessageService messageService, IUmsErrorService errorService)
            : base(host.View, messageService, errorService)
        {
            this.host = host;
        }

        public override bool Initialize()
            => true;

        /// <summary>
        /// Persist and refresh succeed without doing any work.
        /// </summary>
        protected override bool PersistCore()
            => true;

        protected override bool RefreshCore()
            => true;
    }
}
