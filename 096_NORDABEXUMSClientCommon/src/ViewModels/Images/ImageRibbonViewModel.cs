/*
 * A view model holding a list of images for an account or a location, fetched from the
 * ICustomerUtils remote service. Callers set the plain properties, such as company, customer,
 * location, status and flags, and then call GetAccountImages or GetLocationImages. Each of these
 * empties the list and refills it with one ImageViewModel per returned model. The properties raise
 * no change notifications, so setting them does not reload anything by itself.
 */
using System.Linq;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Images;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Client.Utils;

namespace NORDABEX.UMS.Client.Common.ViewModels.Images
{
    public class ImageRibbonViewModel : FormViewModelBase
    {
        readonly DeepObservableCollection<ImageViewModel> _Images;
        private int _companyID;
        private string _accountNo;
        private string _locationNo;
        private int _customerID;
        private int _locationID;
        private bool _isOnShutoff;
        private bool _isPastDue;
        private bool _isBudgetBill;
        private bool _onArrangement;
        private int _utilityStatusID;

        public DeepObservableCollection<ImageViewModel> Images
        {
            get { return _Images; }
        }

        public int CompanyID
        {
            get { return _companyID; }
            set { _companyID = value; }
        }

        public string AccountNo
        {
            get { return _accountNo; }
            set { _accountNo = value; }
        }

        public string LocationNo
        {
            get { return _locationNo; }
            set { _locationNo = value; }
        }

        public int CustomerID
        {
            get { return _customerID; }
            set { _customerID = value; }
        }

        public int LocationID
        {
            get { return _locationID; }
            set { _locationID = value; }
        }

        public bool IsOnShutoff
        {
            get { return _isOnShutoff; }
            set { _isOnShutoff = value; }
        }

        public bool IsPastDue
        {
            get { return _isPastDue; }
            set { _isPastDue = value; }
        }
        public bool IsBudgetBill
        {
            get { return _isBudgetBill; }
            set { _isBudgetBill = value; }
        }

        public bool OnArrangement
        {
            get { return _onArrangement; }
            set { _onArrangement = value; }
        }

        public int UtilityStatusID
        {
            get { return _utilityStatusID; }
            set { _utilityStatusID = value; }
        }

        public ImageRibbonViewModel()
        {
            _Images = new DeepObservableCollection<ImageViewModel>();


        }
        readonly object RefreshLock = new object();
        /// <summary>
        /// Sends company, customer, location, utility status and the four flags in one blocking
        /// call on the caller's thread; the list is cleared first, so a failing call leaves it
        /// empty.
        /// </summary>
        public void GetAccountImages()
        {
            _Images.Clear();
            var Models = RemoteObjects.Invoke((ICustomerUtils r) => r.GetAccountImages(CompanyID,
               CustomerID, LocationID, UtilityStatusID, IsPastDue, IsOnShutoff, IsBudgetBill, OnArrangement));
            foreach (var Model in Models.Select(g => new ImageViewModel(g)))
            {
                _Images.Add(Model);
            }
        }
        /// <summary>
        /// Only company and location are sent; the customer, status and flag properties play no
        /// part here.
        /// </summary>
        public void GetLocationImages()
        {
            _Images.Clear();
            var Models = RemoteObjects.Invoke((ICustomerUtils r) => r.GetLocationImages(CompanyID, LocationID));
            foreach (var Model in Models.Select(g => new ImageViewModel(g)))
            {
                _Images.Add(Model);
            }
        }
        /// <summary>
        /// Both clear methods empty the same list, so either one removes whatever images were last
        /// loaded.
        /// </summary>
        public void ClearAccountImages()
        {
            Images.Clear();
        }

        public void ClearLocationImages()
        {
            Images.Clear();
        }
    }
}
