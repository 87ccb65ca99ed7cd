/*
 * Wraps a service request model for editing and approval. The constructor builds view models for
 * the request's status and type, and for the attached new-customer request only when the model has
 * one, so CustomerRequest may be null. Change and error state combine the request with its
 * customer request. CanApprove and CanReject decide from the status ID, and approval also requires
 * no errors and no pending changes.
 */
using System;
using System.Linq;
using NORDABEX.UMS.Client.ViewModels.Customers;
using NORDABEX.UMS.Shared.Models.ServiceRequests;
using NORDABEX.UMS.Client.ViewModels.Common;



namespace NORDABEX.UMS.Client.ViewModels.ServiceRequests
{
    public class ServiceRequestViewModel : ViewModelBase<ServiceRequest>
    {
        public ServiceRequestViewModel(ServiceRequest model) : base(model)
        {
            // The status and type wrappers are always created from the model's values, even when
            // those values are absent.
            _requestStatus = new ServiceRequestStatusViewModel(model.RequestStatus);
            _requestType = new ServiceRequestTypeViewModel(model.RequestType);
            if (model.CustomerRequest != null)
            {
                _customerRequest = new NewCustomerRequestViewModel(model.CustomerRequest);
            }
        }

        public int ServiceRequestID
        {
            get { return this.Model.ServiceRequestID; }
            set
            {
                if (this.Model.ServiceRequestID != value)
                {
                    // Each scalar setter raises PropertyChanging before writing the model and
                    // PropertyChanged after, and raises neither when the value is equal.
                    this.OnPropertyChanging("ServiceRequestID");
                    this.Model.ServiceRequestID = value;
                    this.OnPropertyChanged("ServiceRequestID");
                }
            }
        }

        public int CompanyID
        {
            get { return this.Model.CompanyID; }
            set
            {
                if (this.Model.CompanyID != value)
                {
                    this.OnPropertyChanging("CompanyID");
                    this.Model.CompanyID = value;
                    this.OnPropertyChanged("CompanyID");
                }
            }
        }

        public DateTime ServiceDate
        {
            get { return this.Model.ServiceDate; }
            set
            {
                if (this.Model.ServiceDate != value)
                {
                    this.OnPropertyChanging("ServiceDate");
                    this.Model.ServiceDate = value;
                    this.OnPropertyChanged("ServiceDate");
                }
            }
        }

        public DateTime SubmittedDate
        {
            get { return this.Model.SubmittedDate; }
            set
            {
                if (this.Model.SubmittedDate != value)
                {
                    this.OnPropertyChanging("SubmittedDate");
                    this.Model.SubmittedDate = value;
                    this.OnPropertyChanged("SubmittedDate");
                }
            }
        }

        public string Comment
        {
            get { return this.Model.Comment; }
            set
            {
                if (this.Model.Comment != value)
                {
                    this.OnPropertyChanging("Comment");
                    this.Model.Comment = value;
                    this.OnPropertyChanged("Comment");
                }
            }
        }

        /// <summary>
        /// Replacing the type, status or customer request wrapper changes only the view model's
        /// field; the corresponding model property is not updated here.
        /// </summary>
        private ServiceRequestTypeViewModel _requestType;
        public ServiceRequestTypeViewModel RequestType
        {
            get { return this._requestType; }
            set
            {
                if (this._requestType != value)
                {
                    this.OnPropertyChanging("RequestType");
                    this._requestType = value;
                    this.OnPropertyChanged("RequestType");
                }
            }
        }

        private ServiceRequestStatusViewModel _requestStatus;
        public ServiceRequestStatusViewModel RequestStatus
        {
            get { return this._requestStatus; }
            set
            {
                if (this._requestStatus != value)
                {
                    this.OnPropertyChanging("RequestStatus");
                    this._requestStatus = value;
                    this.OnPropertyChanged("RequestStatus");
                    // CanApprove reads the status, so it is notified here as well.
                    this.OnPropertyChanged("CanApprove");
                }
            }
        }

        private NewCustomerRequestViewModel _customerRequest;
        public NewCustomerRequestViewModel CustomerRequest
        {
            get { return this._customerRequest; }
            set
            {
                if (this._customerRequest != value)
                {
                    this.OnPropertyChanging("CustomerRequest");
                    this._customerRequest = value;
                    this.OnPropertyChanged("CustomerRequest");
                }
            }
        }

        public string CommentFirstFewWords
        {
            get
            {
                // A null or empty comment is returned as it is. Otherwise at most the first 50
                // characters are returned: a 120-character comment yields its first 50, and a
                // 30-character one comes back whole.
                if (string.IsNullOrEmpty(this.Comment))
                {
                    return this.Comment;
                }
                else
                {
                    return this.Comment.Substring(0, Math.Min(50, this.Comment.Length));
                }
            }
        }

        public bool CanApprove
        {
            // Approval needs status ID 1 or 3 and a request with no errors and no unsaved changes,
            // counting those of the customer request as well.
            get { return HasErrors == false && HasChanges == false && (RequestStatus.ServiceRequestStatusID == 1 || RequestStatus.ServiceRequestStatusID == 3); }
        }

        public bool CanReject
        {
            // Rejection depends only on status ID 1 or 2, regardless of errors or pending edits.
            get { return RequestStatus.ServiceRequestStatusID == 1 || RequestStatus.ServiceRequestStatusID == 2; }
        }
        #region Methods

        public override bool HasChanges
        {
            get
            {
                if (base.HasChanges)
                {
                    return true;
                }

                // A missing customer request counts as unchanged.
                return this.CustomerRequest?.HasChanges ?? false;
            }
        }

        public override bool HasErrors
        {
            get
            {
                if (base.HasErrors)
                {
                    return true;
                }

                // A missing customer request counts as error-free.
                return this.CustomerRequest?.HasErrors ?? false;
            }
        }

        public override void ResetHasChanges()
        {
            // The customer request, when present, is reset before the request itself.
            this.CustomerRequest?.ResetHasChanges();

            base.ResetHasChanges();
        }
        #endregion
    }
}
