/*
 * Loads, edits and saves one deposit code in a modal window. The static entry points build the
 * window and this controller, then call Initialize and show the dialog only if it returns true.
 * Initialize fetches lookup lists and the deposit code through two remote calls, wraps them in
 * view-model collections, builds the selectable service and tran type lists, and binds the view to
 * the controller. Six lazily built commands pass add and delete actions for interest tiers and
 * interest or refund exceptions to the view model. PersistCore sends the model back through the
 * remote company service, and RefreshCore reruns Initialize.
 */
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Client.ViewModels.Company;
using NORDABEX.UMS.Client.ViewModels.Deposits;
using NORDABEX.UMS.Client.ViewModels.Utils;
using NORDABEX.UMS.Client.Views.Deposits;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Views;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Deposits;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Input;

namespace NORDABEX.UMS.Client.Controllers.Deposits
{
    public class DepositCodeController : UmsPersistController<DepositCodeViewModel>
    {
        /// <summary>
        /// Each command field stays null until its property getter first runs and builds the
        /// command.
        /// </summary>
        private ICommand _addTierCommand = null;
        private ICommand _deleteTierCommand = null;
        private ICommand _addInterestExceptionCommand = null;
        private ICommand _deleteInterestExceptionCommand = null;
        private ICommand _addRefundExceptionCommand = null;
        private ICommand _deleteRefundExceptionCommand = null;

        /// <summary>
        /// The constructor only stores the id and loads nothing, so Initialize must run before the
        /// commands' enable checks, which read ViewModel and ExceptionConditions. An id of zero or
        /// less is treated as a new code.
        /// </summary>
        public DepositCodeController(IUmsView uView, Services.IUmsMessageService uMsgSvc, Services.IUmsErrorService uErrSvc, int depositCodeID)
            : base(uView, uMsgSvc, uErrSvc)
        {
            this.DepositCodeID = depositCodeID;
        }

        /// <summary>
        /// Command to add a new interest tier.
        /// </summary>
        public ICommand AddTierCommand
        {
            get
            {
                // The command is assigned through the private setter rather than the field, so a
                // property-change notification is raised the first time it is built.
                if (_addTierCommand == null)
                    this.AddTierCommand = new DelegateCommand(this.DoAddInterestTier, this.CanAddInterestTier);

                return _addTierCommand;
            }
            private set
            {
                _addTierCommand = value;
                this.OnPropertyChanged(() => this.AddTierCommand);
            }
        }

        /// <summary>
        /// Command to delete the selected interest tier.
        /// </summary>
        public ICommand DeleteTierCommand
        {
            get
            {
                // Deleting is enabled only while the view model has a selected tier.
                if (_deleteTierCommand == null)
                    this.DeleteTierCommand = new DelegateCommand(this.DoDeleteInterestTier, this.CanDeleteInterestTier);

                return _deleteTierCommand;
            }
            private set
            {
                _deleteTierCommand = value;
                this.OnPropertyChanged(() => this.DeleteTierCommand);
            }
        }

        /// <summary>
        /// Command to add a new interest exception.
        /// </summary>
        public ICommand AddInterestExceptionCommand
        {
            get
            {
                if (_addInterestExceptionCommand == null)
                    this.AddInterestExceptionCommand = new DelegateCommand(this.DoAddInterestException, this.CanAddInterestException);

                return _addInterestExceptionCommand;
            }
            private set
            {
                _addInterestExceptionCommand = value;
                this.OnPropertyChanged(() => this.AddInterestExceptionCommand);
            }
        }

        /// <summary>
        /// Command to delete the selected interest exception.
        /// </summary>
        public ICommand DeleteInterestExceptionCommand
        {
            get
            {
                // Like the tier commands, this command is built on first read and then reused.
                if (_deleteInterestExceptionCommand == null)
                    this.DeleteInterestExceptionCommand = new DelegateCommand(this.DoDeleteInterestException, this.CanDeleteInterestException);

                return _deleteInterestExceptionCommand;
            }
            private set
            {
                _deleteInterestExceptionCommand = value;
                this.OnPropertyChanged(() => this.DeleteInterestExceptionCommand);
            }
        }

        /// <summary>
        /// Command to add a new refund exception.
        /// </summary>
        public ICommand AddRefundExceptionCommand
        {
            get
            {
                if (_addRefundExceptionCommand == null)
                    this.AddRefundExceptionCommand = new DelegateCommand(this.DoAddRefundException, this.CanAddRefundException);

                return _addRefundExceptionCommand;
            }
            private set
            {
                _addRefundExceptionCommand = value;
                this.OnPropertyChanged(() => this.AddRefundExceptionCommand);
            }
        }

        /// <summary>
        /// Command to delete the selected refund exception.
        /// </summary>
        public ICommand DeleteRefundExceptionCommand
        {
            get
            {
                if (_deleteRefundExceptionCommand == null)
                    this.DeleteRefundExceptionCommand = new DelegateCommand(this.DoDeleteRefundException, this.CanDeleteRefundException);

                return _deleteRefundExceptionCommand;
            }
            private set
            {
                _deleteRefundExceptionCommand = value;
                this.OnPropertyChanged(() => this.DeleteRefundExceptionCommand);
            }
        }

        /// <summary>
        /// Id of the deposit code to edit.
        /// </summary>
        public int DepositCodeID { get; private set; }

        /// <summary>
        /// A collection of DepositCategoryViewModel(s)
        /// </summary>
        public DepositCategoryViewModelCollection DepositCategories { get; set; }

        /// <summary>
        /// A collection of DepositRefundCategoryViewModel(s)
        /// </summary>
        public DepositRefundCategoryViewModelCollection DepositRefundCategories { get; set; }

        /// <summary>
        /// A collection of DepositInterestApplicationViewModel(s)
        /// </summary>
        public DepositInterestApplicationViewModelCollection DepositInterestApplications { get; set; }

        /// <summary>
        /// A collection of ExceptionConditionViewModel(s)
        /// </summary>
        public ExceptionConditionViewModelCollection ExceptionConditions { get; set; }

        /// <summary>
        /// A collection of GLCodeViewModel(s)
        /// </summary>
        public GLCodeViewModelCollection GLCodes { get; set; }

        public override bool Initialize()
        {
            // Both catch blocks show the error and fall through to return false, so
            // ShowDepositCode never opens the window after a failed load.
            try
            {
                // load pre-requisite data
                DepositCodePreRequisiteWrapper preRequisite = RemoteObjects.Invoke((ICompanyUtils objCompanyUtils) =>
                {
                    // A single remote call returns every lookup list the editor needs for the
                    // current company.
                    return objCompanyUtils.PrePopulateDepositCode(AccessManager.CompanyID);
                });

                this.DepositCategories = new DepositCategoryViewModelCollection(preRequisite.DepositCategories);
                this.DepositRefundCategories = new DepositRefundCategoryViewModelCollection(preRequisite.DepositRefundCategories);
                this.DepositInterestApplications = new DepositInterestApplicationViewModelCollection(preRequisite.DepositInterestApplications);
                this.ExceptionConditions = new ExceptionConditionViewModelCollection(preRequisite.ExceptionConditions);
                // A blank GLCode with ID 0 is put first, so the list offers an empty choice and
                // the fallback below always has an element. For example, five codes from the
                // server give a collection of six, led by ID 0.
                this.GLCodes = new GLCodeViewModelCollection(new GLCode[] { new GLCode() { GLCodeID = 0 } }.Concat(preRequisite.GLCodes));

                // load the deposit code to edit
                DepositCode depositCode = RemoteObjects.Invoke((ICompany objCompany) =>
                {
                    // The code is fetched even when the id is zero or less, and that result
                    // becomes the model behind the new view model.
                    return objCompany.GetDepositCode(AccessManager.CompanyID, this.DepositCodeID);
                });

                this.ViewModel = new DepositCodeViewModel(depositCode);

                // All view-model assignments below run inside the DeferUpdate scope, which is
                // disposed when the using block ends.
                using (this.ViewModel.DeferUpdate())
                {
                    // Only a new code takes the company-wide default for creating excess as open
                    // credit; an existing code keeps its saved value.
                    if (this.DepositCodeID <= 0)
                        this.ViewModel.WillCreateExcessAsOpenCredit = CompanyOptions.Instance.WillCreateExcessAsOpenCredit;

                    // prepare the service selectable models
                    HashSet<int> serviceIds = new HashSet<int>(depositCode.ApplyServices.Select(service => service.ServiceID));

                    // prepare the tran type selectable models
                    HashSet<int> tranTypeIds = new HashSet<int>(depositCode.ApplyTranTypes.Select(tranType => tranType.TranTypeID));

                    // apply to specific services and tran types when any are selected
                    this.ViewModel.ApplyToSpecificServices = serviceIds.Any();
                    // Each flag is true only when the loaded code already lists at least one
                    // service or tran type; empty lists leave them false.
                    this.ViewModel.ApplyToSpecificTranTypes = tranTypeIds.Any();

                    // apply to all services
                    this.ViewModel.ApplyServices = SelectableViewModelUtils.CreateSelectableViewModels(preRequisite.ApplyServices,
                        service => { return service.ServiceName; },
                        service => { return serviceIds.Contains(service.ServiceID); }, null, () =>
                        {
                            // This callback, passed last to CreateSelectableViewModels, raises a
                            // change notification for ApplyServices on the view model.
                            this.ViewModel.NotifyPropertyChanged("ApplyServices");
                        }).ToModelCollection();

                    // apply to all tran types
                    this.ViewModel.ApplyTranTypes = SelectableViewModelUtils.CreateSelectableViewModels(preRequisite.ApplyTranTypes,
                        tranType => { return tranType.TranTypeDescription; },
                        tranType => { return (tranType.TranTypeID == 2 || tranType.TranTypeID == 3 || tranTypeIds.Contains(tranType.TranTypeID)); },
                        tranType => { return (tranType.TranTypeID != 2 && tranType.TranTypeID != 3); }, () =>
                        {
                            // The lambdas above mark tran types 2 and 3 as selected even when the
                            // code has not saved them, and the fourth delegate returns false only
                            // for those two. With saved ids {5}, types 2, 3 and 5 start selected
                            // and 7 does not.
                            this.ViewModel.NotifyPropertyChanged("ApplyTranTypes");
                        }).ToModelCollection();

                    // The model's GLCodeID is matched against the list. If it is missing, for
                    // example 42 on a new code, the blank ID 0 entry is chosen.
                    this.ViewModel.GLCode = this.GLCodes.FirstOrDefault(code => { return code.GLCodeID == this.ViewModel.GLCodeID; }) ?? this.GLCodes.First();
                }

                // The data context is the controller, not the view model, so bindings can reach
                // the commands and lookup collections and reach the view model through ViewModel.
                this.View.DataContext = this;

                string strTitle = ResourceHolder.GetString("EditDepositCode");

                if (!string.IsNullOrEmpty(strTitle))
                {
                    // The title resource is split on '^'. With two or more parts, part 1 is used
                    // for an existing code and part 0 for a new one, so "New^Edit" with id 7 shows
                    // "Edit". With one part, it is used for both. A null or empty resource leaves
                    // the title unchanged.
                    string[] arrTitle = strTitle.Split('^');
                    if (arrTitle.Length > 1)
                    {
                        if (this.DepositCodeID > 0)
                            this.View.Presenter.Text = arrTitle[1];
                        else
                            this.View.Presenter.Text = arrTitle[0];
                    }
                    else
                        this.View.Presenter.Text = arrTitle[0];
                }

                this.ValidationEnabled = false;

                // True is returned only after both remote loads and all view-model setup have
                // succeeded.
                return true;
            }
            catch (FacadeException ex)
            {
                this.MessageService.ShowError(this.ErrorService.GetErrorMessage(ex));
            }
            catch (Exception ex)
            {
                this.MessageService.ShowError(this.ErrorService.GetErrorMessage(ex));
            }

            return false;
        }

        protected override bool PersistCore()
        {
            try
            {
                // This runs before the remote call, so whatever it writes into Model is included
                // in what is persisted.
                this.ViewModel.UpdateModelCollections();
                RemoteObjects.Invoke((ICompany objCompany) =>
                {
                    // The current user is sent with the model to the persist call.
                    objCompany.PersistDepositCode(this.ViewModel.Model, AccessManager.User);
                });

                return true;
            }
            catch (FacadeException ex)
            {
                // The column list carried by the facade exception goes to the view model before
                // the error message is shown.
                this.ViewModel.NotifyExceptions(ex.ListColumns);
                this.MessageService.ShowError(this.ErrorService.GetErrorMessage(ex));
            }
            catch (Exception ex)
            {
                this.MessageService.ShowError(this.ErrorService.GetErrorMessage(ex));
            }

            return false;
        }

        protected override bool RefreshCore()
        {
            // Refresh reruns the full load, which replaces ViewModel and every lookup collection
            // with fresh server data, so unsaved edits on the old view model are dropped.
            return this.Initialize();
        }

        private bool CanAddInterestTier()
        {
            // Adding a tier is always allowed.
            return true;
        }

        private bool CanDeleteInterestTier()
        {
            return (this.ViewModel.SelectedTier != null);
        }

        private bool CanAddInterestException()
        {
            // Interest exceptions are capped at the number of exception conditions. With 3
            // conditions and 3 exceptions already added, the command is disabled.
            return (this.ViewModel.InterestExceptions.Count < this.ExceptionConditions.Count);
        }

        private bool CanDeleteInterestException()
        {
            return (this.ViewModel.SelectedInterestException != null);
        }

        private bool CanAddRefundException()
        {
            // Refund exceptions have the same cap as interest exceptions, counted separately
            // against the same condition list.
            return (this.ViewModel.RefundExceptions.Count < this.ExceptionConditions.Count);
        }

        private bool CanDeleteRefundException()
        {
            return (this.ViewModel.SelectedRefundException != null);
        }

        private void DoAddInterestTier()
        {
            // Each Do method passes the action straight to the view model, which owns the tier and
            // exception collections.
            this.ViewModel.AddInterestTier();
        }

        private void DoDeleteInterestTier()
        {
            this.ViewModel.DeleteSelectedTier();
        }

        private void DoAddInterestException()
        {
            this.ViewModel.AddInterestException();
        }

        private void DoDeleteInterestException()
        {
            this.ViewModel.DeleteInterestException();
        }

        private void DoAddRefundException()
        {
            this.ViewModel.AddRefundException();
        }

        private void DoDeleteRefundException()
        {
            this.ViewModel.DeleteRefundException();
        }

        /// <summary>
        /// Shows the add new DepositCode window.
        /// </summary>
        /// <param name="owner">Window that creates this window, if any.</param>
        public static bool AddNewDepositCode(IWin32Window owner)
        {
            // Passing 0 makes Initialize treat the code as new, applying the company default and
            // the first title part.
            return DepositCodeController.ShowDepositCode(owner, 0);
        }

        /// <summary>
        /// Shows the edit DepositCode window.
        /// </summary>
        /// <param name="owner">Window that creates this window, if any.</param>
        /// <param name="depositCodeID">Id of the deposit code to edit.</param>
        public static bool EditDepositCode(IWin32Window owner, int depositCodeID)
        {
            return DepositCodeController.ShowDepositCode(owner, depositCodeID);
        }

        private static bool ShowDepositCode(IWin32Window owner, int depositCodeID)
        {
            DepositCodeWindow window = new DepositCodeWindow();
            // The message service is tied to the window, while the error service is built with a
            // null Form.
            DepositCodeController controller = new DepositCodeController(window.View, new Services.UmsMessageService(window), new Services.UmsErrorService((Form)null), depositCodeID);
            window.OwnerForm = owner;
            // If loading fails, the error has already been shown, so the window is never
            // displayed.
            if (!controller.Initialize())
                return false;
            // Only an explicit true result counts as success; false or null from ShowDialog both
            // return false.
            return window.ShowDialog() == true;
        }
    }
}
