/*
 * Loads the stock certificate history of one location and lets the user choose a certificate to
 * view. The constructor stores the location ID and calls Refresh at once, so a remote call happens
 * when the object is created. Refresh replaces StockCertificates with a new sortable list and
 * announces the change. The view command copies the selected certificate's model into
 * SelectedStockModel, and the close command clears it. Both close with true, so the caller must
 * tell the two apart by SelectedStockModel being null, not by the close result.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Locations;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Interfaces;

#endregion

namespace NORDABEX.UMS.Client.Common.ViewModels.Location
{
    public class LocationStockHistoryViewModel : FormViewModelBase
    {
        #region Fields

        private readonly DelegateCommand _ViewStockCertificateCommand;
        private readonly DelegateCommand _CloseCommand;
        private StockCertificateViewModel _SelectedStockCertificate;
        private StockCertificateModel _SelectedStockModel;
        /// <summary>
        /// Location whose history is loaded; set only in the constructor and reused by every
        /// Refresh.
        /// </summary>
        private int LocationID;

        #endregion

        #region Properties
        public event EventHandler<StockCertificateViewModelEventArgs> RequestSelectedItem;
        /// <summary>
        /// Refresh swaps in a whole new list rather than changing the existing one, so bindings
        /// follow the property change notification.
        /// </summary>
        public SortableBindingList<StockCertificateViewModel> StockCertificates { get; set; }

        public StockCertificateViewModel SelectedStockCertificate
        {
            get { return _SelectedStockCertificate; }

            set
            {
                if (_SelectedStockCertificate == value) return;
                _SelectedStockCertificate = value;
                OnPropertyChanged(() => SelectedStockCertificate);
            }
        }

        /// <summary>
        /// Result the caller reads after the form closes; null means no certificate was chosen.
        /// </summary>
        public StockCertificateModel SelectedStockModel
        {
            get { return _SelectedStockModel; }
            set
            {
                if (_SelectedStockModel != value)
                {
                    _SelectedStockModel = value;
                    OnPropertyChanged(() => SelectedStockModel);
                }
            }
        }
        public ICommand ViewStockCertificateCommand
        {
            get { return _ViewStockCertificateCommand; }
        }

        public ICommand CloseCommand
        {
            get { return _CloseCommand; }
        }

        #endregion

        #region Constructors
        public LocationStockHistoryViewModel(int locationID)
        {
            LocationID = locationID;
            _ViewStockCertificateCommand = new DelegateCommand(DoViewStockCertificateCommand, CanDoViewStockCertificateCommand);
            _CloseCommand = new DelegateCommand(DoCloseCommand, CanDoCloseCommand);
            // Refresh runs after the commands exist, inside the constructor, so a failed remote
            // call makes construction itself fail.
            Refresh();
        }

        #endregion

        #region Methods
        /// <summary>
        /// Always returns true, so this never blocks the main form from closing.
        /// </summary>
        public bool MainFormClosing_EventHandler()
        {
            return true;
        }

        public void Refresh()
        {
           // The remote result is turned into a list before each item is wrapped in a
           // StockCertificateViewModel.
           List<StockCertificateViewModel> oStockCertificateViewModels =
                  RemoteObjects.Invoke((ILocation r) => r.GetStockHistory((int)LocationID).ToList())
                  .Select(stm => new StockCertificateViewModel(stm)).ToList();
            StockCertificates = new SortableBindingList<StockCertificateViewModel>(oStockCertificateViewModels);
            OnPropertyChanged(() => StockCertificates);
        }

        #region Command - ViewStockCertificate

        public void DoViewStockCertificateCommand()
        {
            if (!CanDoViewStockCertificateCommand()) return;
            // With nothing selected, the view command gives the same null result as the close
            // command.
            if (SelectedStockCertificate != null)
                SelectedStockModel = SelectedStockCertificate.Model;
            else
                SelectedStockModel = null;
            RaiseRequestClose(true);
        }

        private bool CanDoViewStockCertificateCommand()
        {
            return true;
        }

        #endregion

        #region Command - Close

        public void DoCloseCommand()
        {
            if (!CanDoCloseCommand()) return;
            SelectedStockModel = null;
            RaiseRequestClose(true);
        }

        private bool CanDoCloseCommand()
        {
            return true;
        }

        #endregion

        /// <summary>
        /// Raises RequestSelectedItem only when at least one handler is attached.
        /// </summary>
        private void OnRequestSelectedItem(StockCertificateViewModel selectMe)
        {
            if (RequestSelectedItem != null)
                RequestSelectedItem(this, new StockCertificateViewModelEventArgs(selectMe));
        }
        #endregion
    }
}
