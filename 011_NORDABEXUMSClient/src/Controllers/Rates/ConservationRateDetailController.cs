/*
 * Drives a modal window for editing a conservation rate detail, supplying the formulas the user
 * can pick from for the current company. ShowDialog builds the window with its message and error
 * services and wraps the given RateDetailVM in a controller. It then initializes the controller
 * and only afterwards makes it the view's DataContext, so the formula list is already loaded on
 * first display. Formulas are reloaded from the remote common-utilities service on refresh and
 * after a formula is added. PersistCore does no saving of its own and reports success.
 */
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Client.ViewModels.Rates;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Views;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models.Common;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using System.Linq.Expressions;
using System.Windows.Input;
using System.Windows.Forms;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.Views.Rates;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.Controllers.Common;

namespace NORDABEX.UMS.Client.Controllers.Rates
{
    public class ConservationRateDetailController
      : UmsPersistController<RateDetailVM>
    {
        /// <summary>
        /// Backing field for Formulas; stays null until the first refresh has run.
        /// </summary>
        private DeepObservableCollection<FormulaVM> formulas;

        public ConservationRateDetailController(RateDetailVM rateDetail, IUmsView view, IUmsMessageService messageService, IUmsErrorService errorService)
            : base(view, messageService, errorService)
        {
            ViewModel = rateDetail;
            AddFormulaCommand = new DelegateCommand(AddFormula);
        }

        public ICommand AddFormulaCommand { get; private set; }

        public DeepObservableCollection<FormulaVM> Formulas
        {
            get
            {
                return formulas;
            }
            set
            {
                // Assigning the same instance again raises no change notification; a refresh that
                // produces a new collection makes bound controls rebind.
                if (formulas != value)
                {
                    formulas = value;
                    OnPropertyChanged(() => Formulas);
                }
            }
        }

        public static bool? ShowDialog(RateDetailVM rateDetail, IWin32Window owner)
        {
            using (var win = new ConservationRateDetailWindow())
            {
                var msgSvc = new UmsMessageService(win);
                // The `as` cast yields null when the owner is not a WinForms Form.
                var errSvc = new UmsErrorService(owner as Form);

                win.OwnerForm = owner;

                var ctlr = new ConservationRateDetailController(rateDetail, win.View, msgSvc, errSvc);
                // Initialize must run before the DataContext is set so the first binding already
                // sees the loaded formulas.
                ctlr.Initialize();
                win.View.DataContext = ctlr;
                return win.ShowDialog();
            }
        }

        public override bool Initialize()
        {
            return TryExecute(() =>
            {
                // RefreshCore wraps its own work in TryExecute as well, so this is a nested call.
                var r = RefreshCore();
                // Validation is turned off and the change flag reset only after loading, so
                // filling Formulas does not count as a user edit.
                ValidationEnabled = false;
                ResetHasChanges();
                return r;
            });
        }

        protected override bool PersistCore()
        {
            return true;
        }

        protected override bool RefreshCore()
        {
            return TryExecute(() =>
            {
                RefreshFormulas();
                return true;
            });
        }

        private void RefreshFormulas()
        {
            // One remote call lists every formula for AccessManager.CompanyID through
            // ICommonUtils.
            var formulaModels = WcfFactoryController.Invoke<ICommonUtils, Shared.Models.ModelCollection<Shared.Models.Common.Formula>>(c => c.ListFormulas(AccessManager.CompanyID));

            Formulas = FormulaVM.CollectionFromModels(formulaModels);
        }

        private void AddFormula()
        {
            // The list is reloaded only when AddNewFormula reports success, so a cancelled add
            // costs no server call.
            if (FormulaController.AddNewFormula(Owner))
            {
                RefreshFormulas();
            }
        }
    }
}
