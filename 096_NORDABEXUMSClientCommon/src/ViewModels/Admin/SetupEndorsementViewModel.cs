/*
 * Drives the admin screen for endorsement definitions. The constructor loads the endorsement types
 * from the server into a filter-conditions view model, and a change of the selected type raises
 * property changes and calls Refresh. Refresh starts a background thread that runs RefreshCore
 * under a lock: it clears the definition list, reloads every definition when the user is an admin,
 * and then filters the list down to the selected type. Add and Edit open EditEndorsementWindow
 * modally, passing the type id, formMode (1 for add, 2 for edit) and a definition id. Delete asks
 * for confirmation before calling the server. The add, edit and delete commands are disabled while
 * a refresh is running or for non-admins.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Windows.Input;
using NORDABEX.UMS.Client.Common.ViewModels.Common.FilterConditions;
using NORDABEX.UMS.Client.Common.Windows.Admin;
using NORDABEX.UMS.Client.Settings;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Admin;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Admin;
using Color = System.Drawing.Color;
using MessageBox = System.Windows.Forms.MessageBox;
using MessageBoxButtons = System.Windows.Forms.MessageBoxButtons;
using MessageBoxIcon = System.Windows.Forms.MessageBoxIcon;
using Timer = System.Timers.Timer;
using Window = System.Windows.Window;
using WindowStartupLocation = System.Windows.WindowStartupLocation;
using WindowsWindows = System.Windows.Window;
using ClientExceptionName = NORDABEX.UMS.FWK.UI.ControlEnumerations.ClientExceptionName;

#endregion

namespace NORDABEX.UMS.Client.Common.ViewModels.Admin
{
    public class SetupEndorsementViewModel : FormViewModelBase
    {
        #region Construction/Destruction

        /// <summary>
        /// The definitions filter, its handler and its EndtTypeID filter field are all set up
        /// before the first type is selected. If that selection change fires the handler, the
        /// Refresh it starts reads this filter, so the filter must already exist.
        /// </summary>
        public SetupEndorsementViewModel()
        {
            // set up m_EndorsementTypes
            var endtTypes = RemoteObjects.Invoke((IAdministration r) => r.ListEndorsementTypes())
                .Select(g => new EndorsementTypeViewModel(g));

            // set up commands
            _AddEndorsementDefinitionCommand = new DelegateCommand(DoAddEndorsementDefinitionCommand, CanDoAddEndorsementDefinitionCommand);
            _EditEndorsementDefinitionCommand = new DelegateCommand(DoEditEndorsementDefinitionCommand, CanDoEditEndorsementDefinitionCommand);
            _DeleteEndorsementDefinitionCommand = new DelegateCommand(DoDeleteEndorsementDefinitionCommand, CanDoDeleteEndorsementDefinitionCommand);
            _CloseCommand = new DelegateCommand(DoCloseCommand, CanDoCloseCommand);

            // set up EndorsementType filter condition
            _EndorsementTypesFilterConditions = new ObservableCollectionFilterConditionsViewModel<EndorsementTypeViewModel>();
            // Items are added inside the DeferUpdate scope, and ApplyFilter then builds the
            // filtered view from the full list.
            using (_EndorsementTypesFilterConditions.DeferUpdate())
                _EndorsementTypesFilterConditions.AllItems.AddRange(endtTypes);
            _EndorsementTypesFilterConditions.ApplyFilter();
            _EndorsementTypesFilterConditions.SelectedItemChanged += EndorsementTypesFilterConditions_SelectedItemChanged;

            // set up EndorsementDefinitions filter condition
            _EndorsementDefinitionsFilterConditions = new BindingListFilterConditionsViewModel<EndorsementDefinitionViewModel>();
            _EndorsementDefinitionsFilterConditions.SelectedItemChanged += EndorsementDefinitionsFilterConditions_SelectedItemChanged;
            // This registers one filter field keyed on EndtTypeID with an empty label.
            // ApplyEndorsementDefinitionsFilter later sets its value to the selected type's name.
            EndorsementDefinitionsFilterConditions.AddFilterField(string.Empty, "EndtTypeID");


            // set up SelectedEndorsementType after the EndorsementDefinitionsFilterConditions status was set
            if (!EndorsementTypesFilterConditions.AllItemsView.IsEmpty)
                EndorsementTypesFilterConditions.AllItemsView.MoveCurrentToFirst();
        }

        #endregion

        #region Filter Conditions

        #region EndorsementTypesFilterConditions

        private readonly ObservableCollectionFilterConditionsViewModel<EndorsementTypeViewModel> _EndorsementTypesFilterConditions;

        public ObservableCollectionFilterConditionsViewModel<EndorsementTypeViewModel> EndorsementTypesFilterConditions
        {
            get { return _EndorsementTypesFilterConditions; }
        }

        public EndorsementTypeViewModel SelectedEndorsementType
        {
            get { return EndorsementTypesFilterConditions.SelectedItem; }
            set { EndorsementTypesFilterConditions.SelectedItem = value; }
        }

        /// <summary>
        /// This is a counter rather than a flag so that overlapping refreshes nest. For example,
        /// two increments followed by one decrement leave it at 1, and IsRefreshing still reads
        /// true.
        /// </summary>
        private int _IsRefreshing;

        /// <summary>
        ///     reentrancy counter
        /// </summary>
        public bool IsRefreshing
        {
            get { return _IsRefreshing > 0; }
            // Interlocked is used because RefreshCore sets this from a background thread while the
            // UI thread reads it through the command checks.
            set
            {
                if (value)
                    Interlocked.Increment(ref _IsRefreshing);
                else
                    Interlocked.Decrement(ref _IsRefreshing);
                OnPropertyChanged(() => IsRefreshing);
            }
        }


        public bool IsAdmin
        {
            get { return AccessManager.IsAdmin; }
        }

        /// <summary>
        /// The getter maps "no selection" to EndtTypeID.Undefined. The setter selects the first
        /// type whose id matches and leaves the selection unchanged when none does.
        /// </summary>
        public EndtTypeID SelectedEndtType
        {
            get { return SelectedEndorsementType == null ? EndtTypeID.Undefined : SelectedEndorsementType.EndtTypeID; }
            set
            {
                var et = EndorsementTypesFilterConditions.AllItems.Where(g => g.EndtTypeID == value).FirstOrDefault();
                if (et != null)
                    SelectedEndorsementType = et;
            }
        }

        #endregion EndorsementTypesFilterConditions

        #region EndorsementDefinitionsFilterConditions

        private readonly BindingListFilterConditionsViewModel<EndorsementDefinitionViewModel> _EndorsementDefinitionsFilterConditions;

        public BindingListFilterConditionsViewModel<EndorsementDefinitionViewModel> EndorsementDefinitionsFilterConditions
        {
            get { return _EndorsementDefinitionsFilterConditions; }
        }

        public EndorsementDefinitionViewModel SelectedEndorsementDefinition
        {
            get { return EndorsementDefinitionsFilterConditions.SelectedItem; }
            set { EndorsementDefinitionsFilterConditions.SelectedItem = value; }
        }

        #endregion

        #endregion

        #region Commands

        private readonly DelegateCommand _AddEndorsementDefinitionCommand;

        public ICommand AddEndorsementDefinitionCommand
        {
            get { return _AddEndorsementDefinitionCommand; }
        }

        private readonly DelegateCommand _EditEndorsementDefinitionCommand;

        public ICommand EditEndorsementDefinitionCommand
        {
            get { return _EditEndorsementDefinitionCommand; }
        }

        private readonly DelegateCommand _DeleteEndorsementDefinitionCommand;

        public ICommand DeleteEndorsementDefinitionCommand
        {
            get { return _DeleteEndorsementDefinitionCommand; }
        }

        private readonly DelegateCommand _CloseCommand;

        public ICommand CloseCommand
        {
            get { return _CloseCommand; }
        }

        #endregion

        #region RefreshCommand (WEIS-8541)

        /// <summary>
        /// This serializes RefreshCore: a second refresh thread blocks here until the running one
        /// finishes, so reloads never interleave.
        /// </summary>
        private readonly object RefreshLock = new object();

        private readonly object DisplayEndorsementDefinitionsLock = new object();

        public void Refresh()
        {
            // Refresh returns at once, before any data is loaded. IsBackground keeps a pending
            // refresh from holding the process open at exit.
            var thread = new Thread(RefreshCore) {IsBackground = true};
            thread.Start();
        }

        /// <summary>
        ///     refresh data asynchronously
        /// </summary>
        private void RefreshCore()
        {
            lock (RefreshLock)
            {
                // This is set inside the lock, so the add, edit and delete commands report
                // disabled for the whole reload.
                IsRefreshing = true;

                UseWaitCursor = true;

                try
                {
                    // The list is cleared before the admin check, so a non-admin ends with an
                    // empty list. That early return also skips ApplyEndorsementDefinitionsFilter,
                    // but the finally block still resets the cursor and the counter.
                    EndorsementDefinitionsFilterConditions.ClearItems();

                    if (!IsAdmin)
                        return;

                    using (EndorsementDefinitionsFilterConditions.DeferUpdate())
                    {
                        try
                        {
                            // Every definition of every type is fetched. Narrowing to the selected
                            // type happens client-side in ApplyEndorsementDefinitionsFilter.
                            var endorsementDefinitions =
                                RemoteObjects.Invoke((IAdministration r) => r.ListAllEndorsementDefinitions())
                                    .Select(g => new EndorsementDefinitionViewModel(g));
                            // If the server call throws, a message box is shown, the list stays
                            // empty, and the filter is still applied afterwards.
                            _EndorsementDefinitionsFilterConditions.AllItems.AddRange(endorsementDefinitions);
                        }
                        catch (FacadeException ex)
                        {
                            this.ShowMessageBox(ex);
                        }
                        catch (Exception ex)
                        {
                            this.ShowMessageBox(ex, ErrorType.UnexpectedError);
                        }
                    }
                    ApplyEndorsementDefinitionsFilter();
                }
                finally
                {
                    UseWaitCursor = false;
                    IsRefreshing = false;
                }
            }
        }

        #endregion

        #region AddEndorsementDefinition Actions

        /// <summary>
        /// This holds 1 for add or 2 for edit and is passed to EditEndorsementViewModel as the form
        /// mode.
        /// </summary>
        public int formMode;

        private void DoAddEndorsementDefinitionCommand()
        {
            if (!CanDoAddEndorsementDefinitionCommand())
                return;

            formMode = 1;
            try
            {
                AddEndorsementDefinition();
                // This Refresh runs whatever the dialog result was, in addition to the one
                // AddEndorsementDefinition runs when the dialog returns true, so an add starts one
                // or two reloads.
                Refresh();
            }
            catch (FacadeException ex)
            {
                this.ShowMessageBox(ex);
            }
            catch (Exception ex)
            {
                this.ShowMessageBox(ex, ErrorType.UnexpectedError);
            }
        }

        private bool CanDoAddEndorsementDefinitionCommand()
        {
            return IsAdmin && !IsRefreshing;
        }

        #endregion

        #region EditEndorsementDefinition Actions

        /// <summary>
        /// These hold the type id and definition id last passed to EditEndorsementViewModel; the
        /// add and edit paths each overwrite them before opening the dialog.
        /// </summary>
        public int endtType;
        public int endid;


        private void DoEditEndorsementDefinitionCommand()
        {
            if (!CanDoEditEndorsementDefinitionCommand())
                return;

            // Even when the command checks pass, nothing happens if the type selection has become
            // Undefined.
            if (SelectedEndtType == EndtTypeID.Undefined)
                return;

            formMode = 2;
            try
            {
                EditEndorsementDefinition(SelectedEndorsementDefinition);
                Refresh();
            }
            catch (FacadeException ex)
            {
                this.ShowMessageBox(ex);
            }
            catch (Exception ex)
            {
                this.ShowMessageBox(ex, ErrorType.UnexpectedError);
            }
        }

        /// <summary>
        /// Edit and delete need an admin, no refresh in progress, a type selected and a definition
        /// selected.
        /// </summary>
        private bool CanDoEditEndorsementDefinitionCommand()
        {
            return IsAdmin && !IsRefreshing && SelectedEndtType != EndtTypeID.Undefined &&
                   SelectedEndorsementDefinition != null;
        }

        private void EditEndorsementDefinition(EndorsementDefinitionViewModel EndorsementDefinitionViewModel)
        {
            if (SelectedEndtType == EndtTypeID.Undefined)
                return;
            // The enum is cast to its underlying int because EditEndorsementViewModel takes the
            // type as an int.
            endtType = (int)SelectedEndtType;
            endid = EndorsementDefinitionViewModel.EndorsementDefinitionID;

            try
            {
                EndorsementDefinitionViewModel.Export();

                // Both the view model and the window are disposed when the dialog closes, whatever
                // its result.
                using (var vm = new EditEndorsementViewModel(endtType, formMode, endid))
                {
                    using (var window = new EditEndorsementWindow {ViewModel = vm})
                    {
                        window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                        SetWindowOwner(window);
                        var result = window.ShowDialog();
                        // ShowDialog returns a nullable bool, and only an explicit true triggers a
                        // reload.
                        if (result.HasValue && result.Value)
                            Refresh();
                        // The owner set before the dialog opened is released after it closes.
                        ClearWindowOwner(window);
                    }
                }
            }
            catch (FacadeException ex)
            {
                this.ShowMessageBox(ex);
            }
            catch (Exception ex)
            {
                this.ShowMessageBox(ex, ErrorType.UnexpectedError);
            }
        }

        #endregion

        #region AddEndorsementDefinition Actions

        private void AddEndorsementDefinition()
        {
            if (SelectedEndtType == EndtTypeID.Undefined)
                return;
            // A definition view model over a fresh EndorsementDefinition supplies the id for a new
            // record, whatever that fresh model reports.
            var EndorsementDefinitionViewModel = new EndorsementDefinitionViewModel(new EndorsementDefinition());

            endtType = (int)SelectedEndtType;
            endid = EndorsementDefinitionViewModel.EndorsementDefinitionID;

            try
            {
                EndorsementDefinitionViewModel.Export();

                using (var vm = new EditEndorsementViewModel(endtType, formMode, endid))
                {
                    using (var window = new EditEndorsementWindow {ViewModel = vm})
                    {
                        window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                        SetWindowOwner(window);
                        var result = window.ShowDialog();
                        if (result.HasValue && result.Value)
                            Refresh();
                        ClearWindowOwner(window);
                    }
                }
            }
            catch (FacadeException ex)
            {
                this.ShowMessageBox(ex);
            }
            catch (Exception ex)
            {
                this.ShowMessageBox(ex, ErrorType.UnexpectedError);
            }
        }

        #endregion

        #region DeleteEndorsementDefinition Actions

        private void DoDeleteEndorsementDefinitionCommand()
        {
            if (!CanDoDeleteEndorsementDefinitionCommand())
                return;

            try
            {
                // The selection is captured once, so the name in the prompt and the model sent for
                // deletion come from the same item.
                var EndorsementDefinitionViewModel = SelectedEndorsementDefinition;
                var msg =
                    CustomMessage.Get(ResourceHolder.GetMessage(ClientExceptionName.ConfirmDeleteEndorsementDefinition),
                        EndorsementDefinitionViewModel.Name);
                var dr = MessageBox.Show(OwnerForm, msg, ResourceHolder.GetString("SetupEndorsement"),
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                // Any answer other than Yes cancels, and no server call is made.
                if (dr != System.Windows.Forms.DialogResult.Yes)
                    return;

                // If the delete throws, Refresh is skipped and the error is shown instead.
                RemoteObjects.Invoke(
                    (IAdministration r) => r.DeleteEndorsementDefinition(EndorsementDefinitionViewModel.Model));
                Refresh();
            }
            catch (FacadeException ex)
            {
                this.ShowMessageBox(ex);
            }
            catch (Exception ex)
            {
                this.ShowMessageBox(ex, ErrorType.UnexpectedError);
            }
        }

        private bool CanDoDeleteEndorsementDefinitionCommand()
        {
            return IsAdmin && !IsRefreshing && SelectedEndtType != EndtTypeID.Undefined &&
                   SelectedEndorsementDefinition != null;
        }

        #endregion

        #region CloseCommand Actions

        private void DoCloseCommand()
        {
            if (!CanDoCloseCommand())
                return;

            RaiseRequestClose(false);
        }

        private bool CanDoCloseCommand()
        {
            return true;
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Picking a type reloads the definitions, and the reload ends by filtering them to that
        /// type.
        /// </summary>
        private void EndorsementTypesFilterConditions_SelectedItemChanged(object sender, EventArgs e)
        {
            OnPropertyChanged(() => SelectedEndorsementType);
            OnPropertyChanged(() => SelectedEndtType);
            Refresh();
        }

        private void EndorsementDefinitionsFilterConditions_SelectedItemChanged(object sender, EventArgs e)
        {
            OnPropertyChanged(() => SelectedEndorsementDefinition);
        }

        #endregion

        #region Update UI

        /// <summary>
        /// For example, with no type selected the condition value becomes the string "Undefined",
        /// and with a type selected it is that enum member's name.
        /// </summary>
        private void ApplyEndorsementDefinitionsFilter()
        {
            try
            {
                _EndorsementDefinitionsFilterConditions.FirstFilterCondition.Value = (SelectedEndtType).ToString();
            }
            finally
            {
                // ApplyFilter runs even if setting the condition value throws, so the view is
                // always re-filtered.
                EndorsementDefinitionsFilterConditions.ApplyFilter();
            }
        }

        #endregion

        #region UI Internationalization

        /// <summary>
        /// The form title uses the same "SetupEndorsement" resource as the caption of the delete
        /// confirmation box.
        /// </summary>
        protected override string GetFormText()
        {
            return ResourceHolder.GetString("SetupEndorsement");
        }

        #endregion UI Internationalization
    }
}
