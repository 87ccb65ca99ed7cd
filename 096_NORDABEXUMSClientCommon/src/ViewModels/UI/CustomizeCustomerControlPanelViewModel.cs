/*
 * Lets the user choose which customer control panel tabs are shown by moving six named tabs
 * between two lists. The right list means shown and the left list means hidden. The constructor
 * sets up both lists, filtered and sorted by name, and loads the company's stored config through
 * RemoteObjects. Any completed move enables Save. Saving runs on a new thread: it rewrites the
 * config flags from each tab's side, sends the config back, waits until at least 0.6 seconds have
 * passed, then empties both lists and reloads them from the server, raising IsProcessing and
 * IsNotProcessing around that work.
 */
using NORDABEX.UMS.Client.Common.ViewModels.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;

namespace NORDABEX.UMS.Client.Common.ViewModels.UI
{
    public class CustomizeCustomerControlPanelViewModel: ViewModelBase
    {
        /// <summary>
        /// Runs DoSaveCommand, and its CanExecute reads SaveEnabled, which the Moved handler sets
        /// and DoSaveCommand clears.
        /// </summary>
        readonly DelegateCommand _SaveCommand;
        readonly MoveLeftRightViewModel<SelectableCCPTabViewModel> _MoveTabsViewModel;

        /// <summary>
        /// Holds the instance last returned by Load; Save changes its flags in place and sends this
        /// same object back, so any fields Save does not set keep the values Load fetched.
        /// </summary>
        CustomerControlPanelConfig config;

        /// <summary>
        /// True once any move has finished since the last save; Load does not reset it, only
        /// DoSaveCommand does.
        /// </summary>
        bool SaveEnabled;

        bool _IsInitializing;

        
        public IWin32Window Owner { get; set; }

        public ICommand SaveCommand { get { return _SaveCommand; } }

        /// <summary>
        /// True while a background save is running; it has a private setter and is announced by
        /// hand in DoSaveCommandCore, not by the property itself.
        /// </summary>
        public bool IsProcessing { get; private set; }

        public bool IsNotProcessing { get { return (IsProcessing == false); } }

        public MoveLeftRightViewModel<SelectableCCPTabViewModel> MoveTabsLeftRightViewModel { get { return _MoveTabsViewModel; } }

        public bool IsInitializing
        {
            get { return _IsInitializing; }
            set { _IsInitializing = value; }
        }

        public CustomizeCustomerControlPanelViewModel()
        {
            _MoveTabsViewModel = new MoveLeftRightViewModel<SelectableCCPTabViewModel>();
            // Both sides filter and sort on DisplayName, the label that Save later matches
            // against, with the column labelled by the localized grid header.
            _MoveTabsViewModel.LeftSideItemsFilterConditions.AddFilterField(ResourceHolder.GetGridHeaders("DisplayName"), "DisplayName");
            _MoveTabsViewModel.RightSideItemsFilterConditions.AddFilterField(ResourceHolder.GetGridHeaders("DisplayName"), "DisplayName");
            _MoveTabsViewModel.LeftSideItemsFilterConditions.AllItemsView.SortDescriptions.Add(new SortDescription("DisplayName", ListSortDirection.Ascending));
            _MoveTabsViewModel.RightSideItemsFilterConditions.AllItemsView.SortDescriptions.Add(new SortDescription("DisplayName", ListSortDirection.Ascending));

            // CanMove and Moving are handled only to allow every move; Moved is where a change is
            // recorded.
            _MoveTabsViewModel.CanMove += _MoveTabsViewModel_CanMove;
            _MoveTabsViewModel.Moving += _MoveTabsViewModel_Moving;
            _MoveTabsViewModel.Moved += _MoveTabsViewModel_Moved;
            _SaveCommand = new DelegateCommand(DoSaveCommand, CanDoSaveCommand);
            config = new CustomerControlPanelConfig();
            // config starts as an empty placeholder, and RefreshData replaces it with the server
            // copy.
            RefreshData();
            IsProcessing = false;
        }

        /// <summary>
        /// Any of the four single or all-item moves marks the layout as changed so Save becomes
        /// available; a direction outside those four throws NotSupportedException carrying the
        /// direction's name.
        /// </summary>
        private void _MoveTabsViewModel_Moved(object sender, MoveLeftRightEventArgs<IEnumerable<SelectableCCPTabViewModel>> e)
        {
            switch (e.Direction)
            {
                case MoveLeftRightDirection.Left:
                    SaveEnabled = true;
                    break;
                case MoveLeftRightDirection.AllLeft:
                    SaveEnabled = true;
                    break;
                case MoveLeftRightDirection.Right:
                    SaveEnabled = true;
                    break;
                case MoveLeftRightDirection.AllRight:
                    SaveEnabled = true;
                    break;
                default:
                    throw new NotSupportedException(e.Direction.ToString());

            }
            
        }

        private void _MoveTabsViewModel_Moving(object sender, CancelMoveLeftRightEventArgs e)
        {
            // Never cancels, so every requested move goes ahead.
            e.Cancel = false;
        }

        private void _MoveTabsViewModel_CanMove(object sender, CancelMoveLeftRightEventArgs e)
        {
            e.Cancel = false;
        }

        private void Load()
        {
            // Fetches this company's tab config and stamps it with the current user's id, which is
            // sent back with the next save.
            config = RemoteObjects.Invoke<ICodeLibrary, CustomerControlPanelConfig>(r => r.GetCCPTabConfig(AccessManager.CompanyID));
            config.UserAltered = AccessManager.UserIDNo;
            // Each tab gets a new item whose label must match a case label in Save exactly, or
            // moving that tab would not change its flag.
            SelectableCCPTabViewModel Demographics = new SelectableCCPTabViewModel("Demographics");
            SelectableCCPTabViewModel ServiceOrders = new SelectableCCPTabViewModel("Service Orders");
            SelectableCCPTabViewModel ReccuringItems = new SelectableCCPTabViewModel("Recurring Items");
            SelectableCCPTabViewModel SpecialConditions = new SelectableCCPTabViewModel("Special Conditions");
            SelectableCCPTabViewModel SortByRouteRead = new SelectableCCPTabViewModel("Sort by route read sequence");
            SelectableCCPTabViewModel Audit = new SelectableCCPTabViewModel("Audit");

            // Each flag decides the side: true puts the tab on the right (shown) and false on the
            // left; for example, ShowAuditTab false places Audit in the left list. Items are
            // appended, so both lists must be empty first, as they are after construction and
            // after ClearAllItems in DoSaveCommandCore.
            if (config.ShowDemographicsTab)
            {
                MoveTabsLeftRightViewModel.RightSideItemsFilterConditions.AllItems.Add(Demographics);
            }
            else
            {
                MoveTabsLeftRightViewModel.LeftSideItemsFilterConditions.AllItems.Add(Demographics);
            }
            if (config.ShowServiceOrdersTab)
            {
                MoveTabsLeftRightViewModel.RightSideItemsFilterConditions.AllItems.Add(ServiceOrders);
            }
            else
            {
                MoveTabsLeftRightViewModel.LeftSideItemsFilterConditions.AllItems.Add(ServiceOrders);
            }
            if (config.ShowRecurringItemsTab)
            {
                MoveTabsLeftRightViewModel.RightSideItemsFilterConditions.AllItems.Add(ReccuringItems);
            }
            else
            {
                MoveTabsLeftRightViewModel.LeftSideItemsFilterConditions.AllItems.Add(ReccuringItems);
            }
            if (config.ShowSpecialConditionsTab)
            {
                MoveTabsLeftRightViewModel.RightSideItemsFilterConditions.AllItems.Add(SpecialConditions);
            }
            else
            {
                MoveTabsLeftRightViewModel.LeftSideItemsFilterConditions.AllItems.Add(SpecialConditions);
            }
            // This flag is not named Show like the others, but it follows the same rule: right
            // side means true.
            if (config.SortByRouteReadSequence)
            {
                MoveTabsLeftRightViewModel.RightSideItemsFilterConditions.AllItems.Add(SortByRouteRead);
            }
            else
            {
                MoveTabsLeftRightViewModel.LeftSideItemsFilterConditions.AllItems.Add(SortByRouteRead);
            }
            if (config.ShowAuditTab)
            {
                MoveTabsLeftRightViewModel.RightSideItemsFilterConditions.AllItems.Add(Audit);
            }
            else
            {
                MoveTabsLeftRightViewModel.LeftSideItemsFilterConditions.AllItems.Add(Audit);
            }
        }

        /// <summary>
        /// Starts the save on a separate named thread so the calling thread is not held up.
        /// SaveEnabled is then cleared at once, so another save needs another move first.
        /// </summary>
        private void DoSaveCommand()
        {
            if (CanDoSaveCommand())
            {
                Thread Task = new Thread(DoSaveCommandCore) { Name = "CustomizeCustomerControlPanelThread" };
                Task.Start();
            }
            SaveEnabled = false;
        }



        /// <summary>
        /// Runs on the save thread. The finally block clears and reloads the lists and resets
        /// IsProcessing even if the save or the wait throws.
        /// </summary>
        private void DoSaveCommandCore()
        {
            DateTime StartTime = DateTime.Now;
            try
            {
                IsProcessing = true;

                // IsProcessing does not notify from its setter, so both it and the derived
                // IsNotProcessing are announced here after each change.
                OnPropertyChanged(() => IsProcessing);
                OnPropertyChanged(() => IsNotProcessing);

                Save();

                // Pads the save to at least 0.6 seconds from StartTime; for example, a save taking
                // 0.2 seconds is followed by about 0.4 seconds of waiting.
                SimulateProcessTime(StartTime, 0.6);
            }
            finally
            {
                // Emptying both lists is required because Load only appends; without this step
                // every tab would appear twice after a save.
                InvokeExpression(() => MoveTabsLeftRightViewModel.ClearAllItems());

                // Refill from database
                RefreshData();

                IsProcessing = false;

                OnPropertyChanged(() => IsProcessing);
                OnPropertyChanged(() => IsNotProcessing);
            }
        }

        /// <summary>
        /// Turns the two lists back into config flags: left-side tabs become false, right-side tabs
        /// become true, and a label not in the switch is ignored. The right-side loop runs last, so
        /// a label found on both sides would end up true.
        /// </summary>
        private void Save()
        {
            try
            {
                IList<SelectableCCPTabViewModel> leftItems = MoveTabsLeftRightViewModel.LeftSideItemsFilterConditions.AllItems;
                IList<SelectableCCPTabViewModel> rightItems = MoveTabsLeftRightViewModel.RightSideItemsFilterConditions.AllItems;
                
                        foreach (SelectableCCPTabViewModel item in leftItems)
                        {                            
                            switch(item.DisplayName)
                            {
                                case "Demographics":
                                    config.ShowDemographicsTab = false;
                                    break;
                                case "Service Orders":
                                    config.ShowServiceOrdersTab = false;
                                    break;
                                case "Recurring Items":
                                    config.ShowRecurringItemsTab = false;
                                    break;
                                case "Special Conditions":
                                    config.ShowSpecialConditionsTab = false;
                                    break;
                                case "Sort by route read sequence":
                                    config.SortByRouteReadSequence = false;
                                    break;
                                case "Audit":
                                    config.ShowAuditTab = false;
                                    break;
                            }
                            
                        }

                        foreach (SelectableCCPTabViewModel item in rightItems)
                        {
                            switch (item.DisplayName)
                            {
                                case "Demographics":
                                    config.ShowDemographicsTab = true;
                                    break;
                                case "Service Orders":
                                    config.ShowServiceOrdersTab = true;
                                    break;
                                case "Recurring Items":
                                    config.ShowRecurringItemsTab = true;
                                    break;
                                case "Special Conditions":
                                    config.ShowSpecialConditionsTab = true;
                                    break;
                                case "Sort by route read sequence":
                                    config.SortByRouteReadSequence = true;
                                    break;
                                case "Audit":
                                    config.ShowAuditTab = true;
                                    break;
                            }
                        }
                        
                        // Sends the updated config; the returned value is not used, because the
                        // caller reloads the lists from the server instead.
                        RemoteObjects.Invoke<ICodeLibrary, CustomerControlPanelConfig>(r => r.SaveCCPTabConfig(config));

                
            }
            catch (Exception ex)
            {
                // Any failure is shown to the user as its message and is not rethrown, so the
                // caller still waits and reloads whatever the server now holds.
                System.Windows.MessageBox.Show(ex.Message);
            }
        }

        
        private bool CanDoSaveCommand()
        {
            return SaveEnabled;
        }

        /// <summary>
        /// Load always runs through InvokeExpression, both from the constructor and from the save
        /// thread's finally block.
        /// </summary>
        private void RefreshData()
        {
            InvokeExpression(Load);
        }

        /// <summary>
        /// Sleeps in 100 ms steps until StartTime plus MinimumProcessSeconds has passed, so it can
        /// overshoot by up to about 100 ms, and it returns at once if that time has already passed.
        /// </summary>
        private void SimulateProcessTime(DateTime StartTime, double MinimumProcessSeconds)
        {
            DateTime MinimumProcessDoneTime = StartTime.AddSeconds(MinimumProcessSeconds);

            while (DateTime.Now < MinimumProcessDoneTime)
                Thread.Sleep(100);

        }
    }
}
