/*
 * Edits one variable and its dated detail rows in a modal window. ShowReadVariable builds the
 * window and controller, and Initialize either creates an empty variable (id 0) or loads one
 * through ICommonUtils. AddCommand and DeleteCommand then change ViewModel.Details. PersistCore
 * sends the whole model to SaveVariable and keeps the id it returns, which the caller receives
 * only if the dialog closes with true.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Client.Views.Common;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Views;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Common;

namespace NORDABEX.UMS.Client.Controllers.Common
{
    public class VariableController : UmsPersistController<VariableViewModel>
    {
        #region Private Fields

        /// <summary>
        /// Zero stands for a variable not yet saved; PersistCore overwrites it with the id returned
        /// by SaveVariable.
        /// </summary>
        private int variableID;

        /// <summary>
        /// Backing field for the detail row chosen in the view; DoDeleteCommand acts on it.
        /// </summary>
        private VariableDetailViewModel _selectedVariableDetailViewModel;

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the command for adding a variable detail.
        /// </summary>
        /// <value>The command for adding a variable detail.</value>
        public ICommand AddCommand { get; private set; }
        
        /// <summary>
        /// Gets the command for deleting the selected variable detail.
        /// </summary>
        /// <value>The command for deleting a variable detail.</value>
        public ICommand DeleteCommand { get; private set; }

        public VariableDetailViewModel SelectedVariableDetailViewModel
        {
            get
            {
                return _selectedVariableDetailViewModel;
            }

            set
            {
                // Notification is raised only when the reference actually changes, so setting the
                // same row again fires nothing.
                if (_selectedVariableDetailViewModel != value)
                {
                    _selectedVariableDetailViewModel = value;
                    OnPropertyChanged(() => SelectedVariableDetailViewModel);
                }
            }
        }

        /// <summary>
        /// Gets the VariableID.
        /// </summary>
        public int VariableID
        {
            get { return variableID; }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="VariableController"/> class.
        /// </summary>
        public VariableController(int variableID, IUmsView view, IUmsMessageService messageService, IUmsErrorService errorService)
            : base(view, messageService, errorService)
        {
            AddCommand = new DelegateCommand(DoAddCommand);

            // Delete is enabled only while a detail row is selected, as checked by CanDoDelete.
            DeleteCommand = new DelegateCommand(DoDeleteCommand, CanDoDelete);

            this.variableID = variableID;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        /// <returns>
        /// <c>true</c> if this instance is ok; otherwise, <c>false</c>.
        /// </returns>
        public override bool Initialize()
        {
            // A variableID of 0 builds a blank Variable for the current company with an empty
            // detail list; any other value fetches the stored variable from the service.
            if (variableID == 0)
            {
                var variable = new Variable();
                ViewModel = new VariableViewModel(variable);

                var db_CompanyID = AccessManager.CompanyID;

                ViewModel.CompanyID = db_CompanyID;

                ViewModel.Details = new VariableDetailViewModelCollection(Enumerable.Empty<VariableDetailViewModel>());

                ViewModel.IsNewVariable = true;
            }
            else
            {
                var variableModel = RemoteObjects.Invoke<ICommonUtils, Variable>(x => x.GetVariable(variableID));
                ViewModel = new VariableViewModel(variableModel);
                ViewModel.IsNewVariable = false;
            }

            // DataContext is set only after ViewModel exists, and ResetHasChanges comes last so
            // the load itself leaves HasChanges cleared before the user edits anything.
            ValidationEnabled = true;
            View.DataContext = this;
            ViewModel.NotifyAllPropertiesChanged();
            ResetHasChanges();

            return true;
        }

        #endregion

        #region Private Methods

        private bool CanDoDelete()
        {
            return SelectedVariableDetailViewModel != null;
        }

        private void DoDeleteCommand()
        {
            // A row with Id 0 was never saved and is simply dropped. A saved row is flagged
            // PendingDeletion instead, so it stays in Details and is still sent to SaveVariable by
            // PersistCore.
            if (SelectedVariableDetailViewModel.Id == 0)
            {
                this.ViewModel.Details.Remove(SelectedVariableDetailViewModel);
            }
            else
            {
                SelectedVariableDetailViewModel.PendingDeletion = true;
            }
            
            // The selection is cleared only after it has been used above, which also disables
            // Delete until another row is picked.
            SelectedVariableDetailViewModel = null;
            this.ViewModel.NotifyAllPropertiesChanged();
        }

        private void DoAddCommand()
        {
            // A new row spans one day, from today to tomorrow, with value 0. Its Id of 0 marks it
            // as unsaved, and it carries this controller's variableID, which is 0 for a variable
            // not yet saved.
            var detail = new NORDABEX.UMS.Client.ViewModels.Common.VariableDetailViewModel(new VariableDetail 
            {
                Id = 0 ,
                EffectiveFrom = DateTime.Today, 
                EffectiveTo =  DateTime.Today.AddDays(1), 
                Value = 0, 
                VariableID = variableID
            
            });
            this.ViewModel.Details.Add(detail);
            this.ViewModel.NotifyAllPropertiesChanged();
        }

        /// <summary>
        /// Determines whether this instance [can persist].
        /// </summary>
        /// <returns>
        ///   <c>true</c> if this instance [can persist]; otherwise, <c>false</c>.
        /// </returns>
        protected override bool CanPersist()
        {
            // Saving needs no validation errors plus a change somewhere. For example, editing only
            // one detail's Value counts through the Any check even if the controller's own
            // HasChanges is false.
            return !ViewModel.HasErrors && (HasChanges || ViewModel.Details.Any(Detail => Detail.HasChanges));
        }

        /// <summary>
        /// Persists this instance.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if this instance [persist core]; otherwise, <c>false</c>.
        /// </returns>
        protected override bool PersistCore()
        {
            return TryExecute(() =>
            {
                // The model's detail collection is rebuilt from every detail view model, including
                // rows flagged PendingDeletion.
                var variableDetail = new ModelCollection<VariableDetail>();
                foreach (var detail in ViewModel.Details)
                {
                    variableDetail.Add(detail.Model);
                }
                if (ViewModel.Model.Details != null)
                    ViewModel.Model.Details.Clear();
                ViewModel.Model.Details = variableDetail;
                ViewModel.IsNewVariable = false;
                // The returned id replaces variableID, so a new variable's VariableID becomes its
                // stored id and later refreshes load that record.
                variableID = RemoteObjects.Invoke<ICommonUtils, int>(x => x.SaveVariable(ViewModel.Model, AccessManager.UserIDNo));
                ViewModel.NotifyAllPropertiesChanged();

                return true;
            }, () =>
            {
                // The second delegate passed to TryExecute sets HasCodeDuplicated from a scan of
                // the company's variables.
                ViewModel.HasCodeDuplicated = CheckVariableCodeExists();
            });
        }

        protected override bool RefreshCore()
        {
            try
            {
                // Replaces the whole view model with a fresh copy loaded by the current
                // variableID. On a service or other exception the error is shown and false is
                // returned.
                ViewModel = new VariableViewModel(RemoteObjects.Invoke<ICommonUtils, Variable>(x => x.GetVariable(variableID)));

                return true;
            }
            catch (FacadeException fEx)
            {
                MessageService.ShowError(this.ErrorService.GetErrorMessage(fEx));
            }
            catch (Exception ex)
            {
                MessageService.ShowError(this.ErrorService.GetErrorMessage(ex));
            }

            return false;
        }


        /// <summary>
        /// Displays the read variable and gets the variable ID.
        /// </summary>
        /// <param name="owner">The owner.</param>
        public static int? AddNewVariable(IWin32Window owner)
        {
            return ShowReadVariable(owner, 0);
        }

        public static int? EditVariable(IWin32Window owner, int variableID)
        {
            return ShowReadVariable(owner, variableID);
        }

        /// <summary>
        /// Shared by add (id 0) and edit; the owner window is used both as the dialog's owner and
        /// for messages.
        /// </summary>
        private static int? ShowReadVariable(IWin32Window owner, int variableID)
        {
            var window = new VariableDetailWindow();
            var c = new VariableController(variableID, window.View, new UmsMessageService(owner), new UmsErrorService(null));
            window.OwnerForm = owner;
            c.Initialize();

            // A null dialog result counts as false, so cancelling yields null rather than an id.
            return window.ShowDialog().GetValueOrDefault() ? c.VariableID : (int?)null;
        }

        private bool CheckVariableCodeExists()
        {
            try
            {
                var variables = RemoteObjects.Invoke<ICommonUtils, ModelCollection<Variable>>(x => x.ListVariables(AccessManager.CompanyID));
                foreach (Variable _item in variables)
                {
                    // A variable matching only itself is ignored: when editing Id 5 with code "A",
                    // a listed Id 5 "A" is skipped, while an Id 8 "A" returns true.
                    if (_item.Code == ViewModel.Code && _item.Id != ViewModel.Id)
                        return true;
                }
            }
            catch (FacadeException fEx)
            {
                MessageService.ShowError(ErrorService.GetErrorMessage(fEx));
            }
            catch (Exception ex)
            {
                MessageService.ShowError(ErrorService.GetErrorMessage(ex));
            }
            // Reached both when no duplicate is found and after a failed lookup, so an error
            // reports no duplicate.
            return false;
        }
        #endregion
    }
}
