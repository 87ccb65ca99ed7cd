/*
 * Backs a modal window for creating or editing one formula, which the view holds as an expression
 * tree in the FormulaBuilder. Initialize must run before the window is shown: it fetches the
 * lookup lists and the formula, points the formula's items at the fetched lookup objects, builds
 * the bound collections and makes this controller the view's DataContext. The commands act on the
 * builder's selected expression or its root, and PersistCore turns that tree back into formula
 * items before saving. ShowFormula builds the window and controller, calls Initialize, and shows
 * the dialog only if loading succeeded.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using NORDABEX.UMS.Client.Controllers;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.Views.Common;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Common;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Views;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Common.Expressions;
using NORDABEX.UMS.Client.ViewModels.Rubs;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.Common.ViewModels.Common.FilterConditions;

namespace NORDABEX.UMS.Client.Controllers.Common
{
    public class FormulaController : UmsPersistController<FormulaViewModel>
    {
        #region Fields

        private DemographicItemViewModelCollection _demographicItems;
        private VariableViewModelCollection _variables;
        /// <summary>
        /// Holds the same variables as _variables, but with an extra blank Variable placed first.
        /// </summary>
        private VariableViewModelCollection _periodDaysVariables;
        private FormulaViewModelCollection _formulas;
        private DeepObservableCollection<RoundDirectionViewModel> _roundDirections;
        private DeepObservableCollection<RoundIncrementViewModel> _roundIncrements;
        /// <summary>
        /// Filterable list of variables, fetched on its own by LoadVariableFilter; it is null while
        /// loading or after a load failure.
        /// </summary>
        private ObservableCollectionFilterConditionsViewModel<VariableViewModel> _variableConditions;
        private DelegateCommand _insertItemCommand;
        private DelegateCommand _copyCommand;
        private DelegateCommand _changeOperationCommand;
        private DelegateCommand _deleteCommand;
        private DelegateCommand _addVariableCommand;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// A formulaId of zero or less starts a new formula. The commands are created here, but
        /// ViewModel is only set in Initialize, so their predicates depend on Initialize having run
        /// first.
        /// </summary>
        public FormulaController(IUmsView uView, IUmsMessageService uMsgSvc, NORDABEX.UMS.Client.Services.IUmsErrorService uErrSvc, int formulaId)
            : base(uView, uMsgSvc, uErrSvc)
        {
            FormulaId = formulaId;
            InsertItemCommand = new DelegateCommand(DoInsertItem, CanInsertItem);
            CopyCommand = new DelegateCommand(DoCopy, CanCopy);
            ChangeOperationCommand = new DelegateCommand(DoChangeOperation, CanChangeOperation);
            DeleteCommand = new DelegateCommand(DoDelete, CanDelete);
            AddVariableCommand = new DelegateCommand(DoAddVariable, CanDoAddVariable);
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Chooses between loading and creating in Initialize, and is also the Id left out of
        /// Formulas.
        /// </summary>
        public int FormulaId { get; private set; }

        #endregion Properties

        #region Protected Methods

        /// <summary>
        /// Rebuilds the model's Items from the builder tree just before saving, so edits made in
        /// the tree reach the service. The int returned by SaveFormula is discarded.
        /// </summary>
        protected override bool PersistCore()
        {
            return TryExecute(() =>
                                  {
                                      var formulaModel = ViewModel.Model;

                                      formulaModel.Items = ViewModel.FormulaBuilder.ToFormulaItems();
                                      WcfFactoryController.Invoke<ICommonUtils, int>(c => c.SaveFormula(formulaModel, AccessManager.UserIDNo));

                                      return true;
                                  });
        }

        /// <summary>
        /// Reloads nothing and reports success.
        /// </summary>
        protected override bool RefreshCore()
        {
            return true;
        }

        #endregion Protected Methods

        #region Initialize

        public override bool Initialize()
        {
            return TryExecute(() =>
            {
                // All five lookup lists are fetched first, because the formula's items are matched
                // against them below.
                var demographics = WcfFactoryController.Invoke<IWaterConservation, ModelCollection<DemographicItem>>(w => w.GetDemographicItemModelsForCompany(AccessManager.CompanyID));
                var variables = WcfFactoryController.Invoke<ICommonUtils, ModelCollection<Variable>>(c => c.ListVariables(AccessManager.CompanyID));
                var formulae = WcfFactoryController.Invoke<ICommonUtils, ModelCollection<Formula>>(c => c.ListFormulas(AccessManager.CompanyID));
                var roundIncrements = WcfFactoryController.Invoke<ICodeLibrary, ModelCollection<RoundIncrement>>(c => c.ListRoundIncrements());
                var roundDirections = WcfFactoryController.Invoke<ICodeLibrary, ModelCollection<RoundDirection>>(c => c.ListRoundDirections());

                Formula formula = null;
                
                // Only a positive Id is fetched from the service. Any other value gives a fresh
                // Formula for the current company.
                if (FormulaId > 0)
                    formula = WcfFactoryController.Invoke<ICommonUtils, Formula>(c => c.GetFormula(FormulaId));
                else
                    formula = new Formula() {CompanyID = AccessManager.CompanyID};

                // A formula with null Items skips the relinking.
                if (formula.Items != null)
                {
                    // Replaces each demographic item with the fetched instance that has the same
                    // ID, so the formula and DemographicItems share the same objects. For example,
                    // an item whose DemographicItemID is 7 is given the demographics entry with ID
                    // 7. First throws if no entry matches, and that exception is raised inside the
                    // TryExecute delegate.
                    formula.Items.OfType<FormulaDemographicItem>().Do(d =>
                    {
                        d.DemographicItem = demographics.Where(p => p.DemographicItemID == d.DemographicItem.DemographicItemID).First();
                    });

                    // Variables are matched by Id in the same way.
                    formula.Items.OfType<FormulaVariable>().Do(p =>
                    {
                        p.Variable = variables.Where(q => q.Id == p.Variable.Id).First();
                    });

                    // Only operands that are FormulaItemFormula get their ParentFormula replaced.
                    // The match uses the full formulae list, before the edited formula is filtered
                    // out below.
                    formula.Items.OfType<FormulaExpression>().Where(p => p.Operand1 is FormulaItemFormula).Do(p =>
                    {
                        p.Operand1.ParentFormula = formulae.Where(q => q.Id == p.Operand1.ParentFormula.Id).First();
                    });

                    formula.Items.OfType<FormulaExpression>().Where(p => p.Operand2 is FormulaItemFormula).Do(p =>
                                  {
                                      p.Operand2.ParentFormula = formulae.Where(q => q.Id == p.Operand2.ParentFormula.Id).First();
                                  });
                }

                Variables = new VariableViewModelCollection(variables);

                DemographicItems = new DemographicItemViewModelCollection(demographics);

                RoundIncrements = new DeepObservableCollection<RoundIncrementViewModel>(roundIncrements.Select(p => new RoundIncrementViewModel(p)));

                RoundDirections = new DeepObservableCollection<RoundDirectionViewModel>(roundDirections.Select(p => new RoundDirectionViewModel(p)));

                // Leaves out the formula being edited. With FormulaId 0 this drops only entries
                // whose Id is 0.
                Formulas = new FormulaViewModelCollection(formulae.Where(p => p.Id != FormulaId));

                // The blank Variable comes first. For example, three fetched variables give four
                // entries, with the empty one at index 0.
                PeriodDaysVariables = new VariableViewModelCollection(new [] {new Variable()}.Concat(variables));

                ViewModel = new FormulaViewModel(formula);

                // Bindings resolve against the controller, so the view reaches the view model
                // through ViewModel and reaches the lookup lists and commands directly.
                View.DataContext = this;

                LoadVariableFilter();

                ValidationEnabled = false;

                // Runs last, after every assignment above, so the values set while loading start
                // out as unchanged.
                ResetHasChanges();

                return true;
            });
        }


        /// <summary>
        /// Fetches the variable list again through RemoteObjects, separately from Initialize. On
        /// any failure it publishes the exception, shows the lookup-load error and leaves
        /// VariableConditions null. The finally block raises PropertyChanged on both paths.
        /// </summary>
        public void LoadVariableFilter()
        {
            try
            {
                // Clearing the property first means a failed reload leaves no stale list in place.
                VariableConditions = null;

                // Invoke runs the remote call here, but Select is deferred, so the
                // VariableViewModel objects are only created when AddRange enumerates them.
                var items = RemoteObjects.Invoke<ICommonUtils, ModelCollection<Variable>>(r => r.ListVariables(AccessManager.CompanyID)).Select(x => new VariableViewModel(x));

                VariableConditions = new ObservableCollectionFilterConditionsViewModel<VariableViewModel>();

                VariableConditions.AllItems.AddRange(items);

                // Registers two filter fields on the conditions object; both use the same string
                // for each argument.
                VariableConditions.AddFilterField("Code", "Code");
                VariableConditions.AddFilterField("Description", "Description");

                OnPropertyChanged(() => VariableConditions);
            }
            catch (Exception ex)
            {
                Publisher.Publish(ex);

                var message = NORDABEX.UMS.FWK.UI.ResourceHolder.GetMessage(NORDABEX.UMS.FWK.UI.ControlEnumerations.ClientExceptionName.LoadLookupItemError);
                MessageService.ShowError(message);
                VariableConditions = null;
            }
            finally
            {
                OnPropertyChanged(() => VariableConditions);
            }
        }

        #endregion Initialize
        
        #region ViewModel Properties

        /// <summary>
        /// The setter compares references and raises PropertyChanged only when a different instance
        /// is assigned. Assigning a rebuilt collection therefore always notifies, even if its
        /// contents are equal. The properties below follow the same pattern.
        /// </summary>
        public DemographicItemViewModelCollection DemographicItems
        {
            get { return _demographicItems; }
            set
            {
                if (_demographicItems != value)
                {
                    _demographicItems = value;
                    OnPropertyChanged(() => DemographicItems);
                }
            }
        }

        public VariableViewModelCollection Variables
        {
            get { return _variables; }
            set
            {
                if (_variables != value)
                {
                    _variables = value;
                    OnPropertyChanged(() => Variables);
                }
            }
        }

        public DeepObservableCollection<RoundDirectionViewModel> RoundDirections
        {
            get { return _roundDirections; }
            set
            {
                if (_roundDirections != value)
                {
                    _roundDirections = value;
                    OnPropertyChanged(() => RoundDirections);
                }
            }
        }

        public DeepObservableCollection<RoundIncrementViewModel> RoundIncrements
        {
            get { return _roundIncrements; }
            set
            {
                if (_roundIncrements != value)
                {
                    _roundIncrements = value;
                    OnPropertyChanged(() => RoundIncrements);
                }
            }
        }

        public FormulaViewModelCollection Formulas
        {
            get { return _formulas; }
            set
            {
                if (_formulas != value)
                {
                    _formulas = value;
                    OnPropertyChanged(() => Formulas);
                }
            }
        }

        /// <summary>
        /// Source for choices that need an empty option; it is rebuilt together with Variables in
        /// DoAddVariable.
        /// </summary>
        public VariableViewModelCollection PeriodDaysVariables
        {
            get { return _periodDaysVariables; }
            set
            {
                if (_periodDaysVariables != value)
                {
                    _periodDaysVariables = value;
                    OnPropertyChanged(() => PeriodDaysVariables);
                }
            }
        }

        /// <summary>
        /// The command setters are private and are assigned once, in the constructor.
        /// </summary>
        public DelegateCommand InsertItemCommand
        {
            get
            {
                return _insertItemCommand;
            }
            private set
            {
                if (_insertItemCommand != value)
                {
                    _insertItemCommand = value;
                    OnPropertyChanged(() => InsertItemCommand);
                }
            }
        }

        public DelegateCommand CopyCommand
        {
            get
            {
                return _copyCommand;
            }
            private set
            {
                if (_copyCommand != value)
                {
                    _copyCommand = value;
                    OnPropertyChanged(() => CopyCommand);
                }
            }
        }

        public DelegateCommand ChangeOperationCommand
        {
            get
            {
                return _changeOperationCommand;
            }
            private set
            {
                if (_changeOperationCommand != value)
                {
                    _changeOperationCommand = value;
                    OnPropertyChanged(() => ChangeOperationCommand);
                }
            }
        }

        public DelegateCommand DeleteCommand
        {
            get
            {
                return _deleteCommand;
            }
            private set
            {
                if (_deleteCommand != value)
                {
                    _deleteCommand = value;
                    OnPropertyChanged(() => DeleteCommand);
                }
            }
        }

        public DelegateCommand AddVariableCommand
        {
            get
            {
                return _addVariableCommand;
            }
            private set
            {
                if (_addVariableCommand != value)
                {
                    _addVariableCommand = value;
                    OnPropertyChanged(() => AddVariableCommand);
                }
            }
        }

        #endregion ViewModel Properties

        #region Commands

        private bool CanInsertItem(object parameter)
        {
            // Null when the parameter is not a two-element array, which disables the command.
            var insertParameter = ParseParameter(parameter);

            // Insert is allowed when something is selected, or when the formula is empty and the
            // parameter carries UmsOperator.None, since a first item has nothing to combine with.
            return ViewModel.CanEdit && insertParameter != null &&
                ((ViewModel.FormulaBuilder.RootExpression.Children.Count == 0 && insertParameter.Item2 == UmsOperator.None) ||
                ViewModel.FormulaBuilder.SelectedExpression != null);
        }

        /// <summary>
        /// Item1 is the thing to insert and Item2 is the operator that joins it. Both are passed
        /// unchanged to AddFormulaItem.
        /// </summary>
        private void DoInsertItem(object parameter)
        {
            var insertParameter = ParseParameter(parameter);

            if (insertParameter != null)
            {
                TryExecute(() => ViewModel.AddFormulaItem(insertParameter.Item1, insertParameter.Item2));
            }
        }

        /// <summary>
        /// Does not check CanEdit, so copying stays available on a read-only formula.
        /// </summary>
        private bool CanCopy(object parameter)
        {
            return ViewModel.FormulaBuilder.SelectedExpression != null || ViewModel.FormulaBuilder.RootExpression.Children.Any();
        }

        private void DoCopy(object parameter)
        {
            // With nothing selected, the first child of the root is copied instead. An empty tree
            // copies nothing.
            var expToCopy = ViewModel.FormulaBuilder.SelectedExpression;

            if (expToCopy == null)
                expToCopy = ViewModel.FormulaBuilder.RootExpression.Children.FirstOrDefault();

            if (expToCopy != null)
            {
                // Puts the expression's DisplayName text on the clipboard, not the tree structure
                // itself.
                TryExecute(() => { System.Windows.Clipboard.SetText(expToCopy.DisplayName); });
            }
        }

        private bool CanChangeOperation(object parameter)
        {
            // The parameter is cast directly to UmsOperator.
            var op = (UmsOperator)parameter;

            var binaryExp = ViewModel.FormulaBuilder.SelectedExpression as UmsBinaryExpression;

            // Enabled only for a selected binary expression whose operator differs from the one
            // passed. For example, if the selected expression already uses the passed operator,
            // the command is disabled.
            return ViewModel.CanEdit && binaryExp != null && binaryExp.Operator != op;
        }

        private void DoChangeOperation(object parameter)
        {
            var op = (UmsOperator)parameter;
            var binaryExp = ViewModel.FormulaBuilder.SelectedExpression as UmsBinaryExpression;

            if (binaryExp != null)
            {
                // The expression captured above is the one changed, even if the selection moves
                // before the delegate runs.
                TryExecute(() => ViewModel.ChangeOperator(binaryExp, op));
            }
        }

        private bool CanDelete(object parameter)
        {
            return ViewModel.CanEdit && ViewModel.FormulaBuilder.SelectedExpression != null;
        }

        private void DoDelete(object parameter)
        {
            // The selection is read once here and that same expression is removed inside
            // TryExecute.
            var expToDelete = ViewModel.FormulaBuilder.SelectedExpression;

            if (expToDelete != null)
            {
                TryExecute(() => ViewModel.RemoveExpression(expToDelete));
            }
        }

        #endregion Commands

        #region ViewModel

        /// <summary>
        /// Always enabled, whatever the value of CanEdit.
        /// </summary>
        private bool CanDoAddVariable(object arg)
        {
            return true;
        }

        /// <summary>
        /// Add Variable.
        /// </summary>
        /// <param name="parameter">Not used.</param>
        private void DoAddVariable(object parameter)
        {
            // Opens the add-variable dialog with this window's presenter as its owner. A null
            // result or an Id of zero or less means nothing was added, and both lists are left as
            // they were.
            int? variableId = VariableController.AddNewVariable(View.Presenter as IWin32Window);
            if (variableId != null && variableId > 0)
            {
                // Refetches the full list instead of inserting one item, then rebuilds both
                // collections. PeriodDaysVariables again gets the blank first entry, as in
                // Initialize.
                ModelCollection<Variable> variableList = WcfFactoryController.Invoke<ICommonUtils, ModelCollection<Variable>>(c => c.ListVariables(AccessManager.CompanyID));

                Variables = new VariableViewModelCollection(variableList);
                PeriodDaysVariables = new VariableViewModelCollection(new[] { new Variable() }.Concat(variableList));
            }
        }

        public ObservableCollectionFilterConditionsViewModel<VariableViewModel> VariableConditions
        {
            get { return _variableConditions; }
            set
            {
                if (_variableConditions != value)
                {
                    _variableConditions = value;
                    OnPropertyChanged(() => VariableConditions);
                }
            }
        }

        /// <summary>
        /// Expects an object[] of exactly two elements: the item to insert, then a UmsOperator. For
        /// example, { variable, op } gives Tuple(variable, op), while a null parameter, a non-array
        /// or an array of three elements gives null.
        /// </summary>
        private Tuple<object, UmsOperator> ParseParameter(object parameter)
        {
            var parameters = parameter as object[];

            if (parameters != null && parameters.Length == 2)
            {
                // If the second element is not a UmsOperator, the cast throws inside TryExecute.
                return TryExecute(() => new Tuple<object, UmsOperator>(parameters[0], (UmsOperator)parameters[1]));
            }

            return null;
        }

        #endregion ViewModel

        #region Static Methods

        /// <summary>
        /// Un-bound call to show add new Formula.
        /// </summary>
        /// <param name="owner">The new window parent</param>
        /// <returns>True if formula is added</returns>
        public static bool AddNewFormula(IWin32Window owner)
        {
            // An Id of 0 makes Initialize create a new formula instead of fetching one.
            return ShowFormula(owner, 0);
        }

        /// <summary>
        /// Un-bound call to show edit Formula.
        /// </summary>
        /// <param name="owner">The new window parent</param>
        /// <param name="formulaId">The id of the formula to edit.</param>
        /// <returns>True if formula is edited</returns>
        public static bool EditFormula(IWin32Window owner, int formulaId)
        {
            // A positive Id loads that formula. An Id of zero or less behaves like AddNewFormula.
            return ShowFormula(owner, formulaId);
        }

        /// <summary>
        /// Builds the window and controller, then shows the window as a modal dialog. Initialize
        /// runs before the dialog opens, and if loading fails the window is not opened and false
        /// is returned. A closed dialog with no result counts as false.
        /// </summary>
        private static bool ShowFormula(IWin32Window owner, int formulaId)
        {
            var window = new FormulaWindow();
            // The message service is tied to the window, while the error service is given null.
            var controller = new FormulaController(window.View, new UmsMessageService(window), new UmsErrorService(null), formulaId);
            // The owner is set before Initialize, so it is in place even though the dialog opens
            // later.
            window.OwnerForm = owner;
            if (!controller.Initialize())
                return false;
            return window.ShowDialog().GetValueOrDefault();
        }
        #endregion
    }
}
