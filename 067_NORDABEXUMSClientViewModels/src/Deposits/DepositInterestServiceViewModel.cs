/*
 * Represents one pairing of a deposit with a service for binding in the client. It wraps the
 * pairing model together with a ServiceViewModel built from model.Service. DepositID and ServiceID
 * write through to the model, ServiceName writes through to whichever ServiceViewModel is current,
 * and IsSelected exists only in this view model.
 */
using System;
using NORDABEX.UMS.Client.ViewModels.Services;
using NORDABEX.UMS.Shared.Models.Deposits;

namespace NORDABEX.UMS.Client.ViewModels.Deposits
{
	[Serializable]
	public class DepositInterestServiceViewModel : ViewModelBase<DepositInterestService>
    {
        private ServiceViewModel _service;
        private bool _isSelected;

        #region Constructors

        public DepositInterestServiceViewModel(DepositInterestService model) : base(model)
        {
            // Built once from model.Service; the Service setter replaces only this field, so
            // model.Service keeps the original object.
            _service = new ServiceViewModel(model.Service);
            // An existing pairing with a positive DepositID starts selected, and one with
            // DepositID 0 starts unselected; later changes to DepositID don't touch IsSelected.
            _isSelected = DepositID > 0;
        }

        #endregion

        #region Properties

        public int DepositID
        {
            get { return Model.DepositID; }
            set
            {
                if (Model.DepositID != value)
                {
                    Model.DepositID = value;
                    OnPropertyChanged(() => DepositID);
                }
            }
        }

        public int ServiceID
        {
            get { return Model.ServiceID; }
            set
            {
                if (Model.ServiceID != value)
                {
                    Model.ServiceID = value;
                    OnPropertyChanged(() => ServiceID);
                }
            }
        }

        public ServiceViewModel Service
        {
            get { return _service; }
            set
            {
                // A reference comparison, so assigning a different but equal ServiceViewModel
                // still raises the notification.
                if (!ReferenceEquals(_service, value))
                {
                    _service = value;
                    OnPropertyChanged(() => Service);
                }
            }
        }

        public string ServiceName
        {
            // Reads through the current Service, so Service must not be null. Replacing Service
            // raises only the Service notification, not the ServiceName notification.
            get { return Service.ServiceName; }
            set
            {
                if (Service.ServiceName != value)
                {
                    Service.ServiceName = value;
                    OnPropertyChanged(() => ServiceName);
                }
            }
        }

        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                if (_isSelected != value)
                {
                    _isSelected = value;
                    OnPropertyChanged(() => IsSelected);
                }
            }
        }

        #endregion
    }
}
