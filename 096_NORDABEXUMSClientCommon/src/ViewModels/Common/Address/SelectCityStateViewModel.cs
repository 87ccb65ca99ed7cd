/*
 * Lets the user pick one city/state pair from the rows of a DataSet. The constructor turns every
 * row of the first table into an AddressViewModel that holds only City and a State with an ID and
 * name, then preselects the first entry. OK closes with a true result and keeps the selection.
 * Close, or the user closing the form without OK, sets SelectedCityState to null. After the form
 * closes, a null SelectedCityState therefore means no pair was chosen.
 */
using System;
using System.Collections.Generic;
using System.Windows;

namespace NORDABEX.UMS.Client.Common.ViewModels.Common.Address
{
    using NORDABEX.UMS.Client.ViewModels;
    using NORDABEX.UMS.Client.ViewModels.Collections;
    using NORDABEX.UMS.Client.ViewModels.Common.Information;
    using NORDABEX.UMS.FWK.UI;
    using NORDABEX.UMS.SDK.Common.Utils.Extensions;
    using NORDABEX.UMS.Shared.Models;
    using System.Data;
    using System.Windows.Controls;
    using System.Windows.Input;
    using NORDABEX.UMS.Interfaces;
    using WinForm = System.Windows.Forms;
    using NORDABEX.UMS.Client.Utils;

    public class SelectCityStateViewModel : NORDABEX.UMS.Client.ViewModels.FormViewModelBase
    {
        #region "Private Members"


        /// <summary>
        /// This field is not filled by the constructor; the rows are read straight from the DataSet
        /// argument.
        /// </summary>
        public DataSet CityStateDS;
        private readonly DelegateCommand _OKCommand;
        private readonly DelegateCommand _CloseCommand;

        #endregion

        #region Properties
        public System.Windows.Forms.IWin32Window Owner { get; set; }

        public SyncObservableCollection<AddressViewModel> CityStates { get; set; }

        private int _SelectedIndex;
        public int SelectedIndex
        {
            get { return _SelectedIndex; }
            set
            {
                _SelectedIndex = value;
                OnPropertyChanged(() => SelectedIndex);
            }
        }

        private AddressViewModel _SelectedCityState;
        public AddressViewModel SelectedCityState
        {
            get { return _SelectedCityState; }
            // Any assignment, null included, sets _IsSelected. Nothing here resets it, so once
            // set, OK and Close stay enabled.
            set
            {
                _SelectedCityState = value;
                OnPropertyChanged(() => SelectedCityState);
                OnPropertyChanged(() => SelectedIndex);

                _IsSelected = true;


            }
        }

        /// <summary>
        /// Gates both OK and Close. With an empty table, no item is assigned in the constructor, so
        /// both commands remain disabled until a selection is made.
        /// </summary>
        private bool _IsSelected;




        /// <summary>
        /// Gets the OK command.
        /// </summary>
        /// <value>The OK command.</value>
        public ICommand OKCommand
        {
            get { return _OKCommand; }
        }

        /// <summary>
        /// Gets the close command.
        /// </summary>
        /// <value>The close command.</value>
        public ICommand CloseCommand
        {
            get { return _CloseCommand; }
        }
        #endregion

        #region "Constructors"
        readonly object DisplayAccountPaymentsLock = new object();
        /// <summary>
        /// Initializes a new instance of the <see cref="SelectCityStateViewModel"/> class.
        /// </summary>
        public SelectCityStateViewModel(DataSet ds)
        {

            _OKCommand = new DelegateCommand(DoOK, CanDoOK);
            _CloseCommand = new DelegateCommand(DoCloseCommand, CanDoCloseCommand);
            CityStates = new SyncObservableCollection<AddressViewModel>();
            CityStates = CityStateToList(ds);
            // The first row becomes the default choice, which also enables OK and Close.
            if (CityStates.Count > 0)
                SelectedCityState = CityStates[0];
        }

        /// <summary>
        /// Event Handling for the SelectedCityStateViewModel.SelectedItem property
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectedCityState_SelectedItemChanged(object sender, EventArgs e)
        {
            //Raised whenever SelectedItem is changed so that the Command's CanExecute method will be reevaluated
            OnPropertyChanged(() => SelectedCityState);

        }

        #endregion end of CONSTRUCTOR


        #region "Private Methods"
        private bool Cancel_Clicked = false;
        /// <summary>
        /// Handles the DoCommand event of the Close control.
        /// </summary>
        private void DoCloseCommand()
        {
            // The flag is set before the CanDo check, so OnFormClosed clears the selection even if
            // this call returns early.
            Cancel_Clicked = true;
            if (!CanDoCloseCommand())
            {
                return;
            }
            RaiseRequestClose(false);
            // The selection is cleared after the close request, and OnFormClosed clears it again
            // through Cancel_Clicked.
            SelectedCityState = null;
        }

        /// <summary>
        /// Handles the CanDoCommand event of the Close control.
        /// </summary>
        /// <returns>System.Boolean.</returns>
        private bool CanDoCloseCommand()
        {
            return _IsSelected;
        }

        /// <summary>
        /// Change DataSet to List
        /// </summary>
        /// <param name="ds"></param>
        /// <returns></returns>
        private SyncObservableCollection<AddressViewModel> CityStateToList(DataSet ds)
        {
            var CityState = new SyncObservableCollection<AddressViewModel>();

            // Only the first table is read. It must provide City, StateID and StateName columns.
            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                var MyRow = ds.Tables[0].Rows[i];
                var city = MyRow.GetValue<string>("City");
                var stateID = MyRow.GetValue<int>("StateID");
                var stateName = MyRow.GetValue<string>("StateName");

                // Only City and State are filled; the other address fields keep their defaults.
                Address Add = new Address
                {
                    City = city,

                };

                State state = new State();
                state.StateID = stateID;
                state.StateName = stateName;
                Add.State = state;

                AddressViewModel NewAdd = new AddressViewModel(Add);
                CityState.Add(NewAdd);

            }
            return CityState;
        }
        private bool OK_clicked = false;
        /// <summary>
        /// Handles the DoCommand event of the OK control.
        /// </summary>
        private void DoOK()
        {
            // Recorded so OnFormClosed can tell an OK close from any other user close.
            OK_clicked = true;
            RaiseRequestClose(true);
        }

        /// <summary>
        /// Handles the CanDoCommand event of the OK control.
        /// </summary>
        /// <returns>System.Boolean.</returns>
        private bool CanDoOK()
        {
            return _IsSelected;
        }
        #endregion
        #region "Protected Methods"

        protected override void OnFormClosed(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // A user close without OK discards the choice, so the preselected first row is not
            // returned as if it had been accepted.
            if (e.CloseReason == System.Windows.Forms.CloseReason.UserClosing && !OK_clicked)
            {
                SelectedCityState = null;
            }
            if (Cancel_Clicked)
            {
                SelectedCityState = null;
            }
        }
        /// <summary>
        /// Gets the text of the form.
        /// </summary>
        /// <returns></returns>
        protected override string GetFormText()
        {
            return ResourceHolder.GetString("SelectCityState");
        }
        #endregion
    }
}
