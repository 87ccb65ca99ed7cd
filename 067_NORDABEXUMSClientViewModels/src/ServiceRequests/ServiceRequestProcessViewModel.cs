/*
 * Holds the criteria for processing service requests: a date range, request type, status,
 * date-filter choice and the action to apply. Each value is written directly to a
 * ServiceRequestProcessParameter, with changing and changed notices around every real change. The
 * list of request view models lives only in this class, not in the parameter. The approved subset
 * is derived from that list on every read, by comparing each request's status ID with the Approved
 * status value.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Models.ServiceRequests;
using ServiceRequestStatuses = NORDABEX.UMS.Shared.Models.ServiceRequests.ServiceRequestStatus.RequestStatus;

namespace NORDABEX.UMS.Client.ViewModels.ServiceRequests
{
    public class ServiceRequestProcessViewModel : ViewModelBase<ServiceRequestProcessParameter>
    {
        private ObservableCollection<ServiceRequestViewModel> _serviceRequests;

        /// <summary>
        /// Tolerates nulls at every level: a null list yields an empty sequence, and a null item or
        /// a null RequestStatus never matches. For example, a list holding one request with status
        /// Approved and one with no status yields only the first. The filter is lazy, so it
        /// reflects the list's contents at the moment it is enumerated.
        /// </summary>
        public IEnumerable<ServiceRequestViewModel> ApprovedServiceRequests =>
            ServiceRequests?.Where(requestViewModel =>
                requestViewModel?.RequestStatus?.ServiceRequestStatusID == (int) ServiceRequestStatuses.Approved) ??
            Enumerable.Empty<ServiceRequestViewModel>();

        public ServiceRequestProcessViewModel(ServiceRequestProcessParameter model) : base(model) { }

        public ObservableCollection<ServiceRequestViewModel> ServiceRequests {
            get => _serviceRequests;
            set {
                if (_serviceRequests != value) {
                    OnPropertyChanging(nameof(ServiceRequests));
                    _serviceRequests = value;
                    OnPropertyChanged(nameof(ServiceRequests));
                }
            }
        }

        /// <summary>
        /// The two date attributes refer to each other through nameof, so renaming FromDate or
        /// ToDate keeps the pairing intact. Both report the same client exception name, with the
        /// labels "From Date" and "To Date".
        /// </summary>
        [NordabexDateMaximumProperty(nameof(ToDate), ControlEnumerations.ClientExceptionName.NetDate1MustBeAfterDate2, "From Date", "To Date")]
        public DateTime FromDate {
            get => Model.FromDate;
            set {
                if (Model.FromDate != value) {
                    OnPropertyChanging(nameof(FromDate));
                    Model.FromDate = value;
                    OnPropertyChanged(nameof(FromDate));
                }
            }
        }

        [NordabexDateMinimumProperty(nameof(FromDate), ControlEnumerations.ClientExceptionName.NetDate1MustBeAfterDate2, "From Date", "To Date")]
        public DateTime ToDate {
            get => Model.ToDate;
            set {
                if (Model.ToDate != value) {
                    OnPropertyChanging(nameof(ToDate));
                    Model.ToDate = value;
                    OnPropertyChanged(nameof(ToDate));
                }
            }
        }

        public int RequestTypeID {
            get => Model.RequestTypeID;
            set {
                if (Model.RequestTypeID != value) {
                    OnPropertyChanging(nameof(RequestTypeID));
                    Model.RequestTypeID = value;
                    OnPropertyChanged(nameof(RequestTypeID));
                }
            }
        }

        public int RequestStatusID {
            get => Model.RequestStatusID;
            set {
                if (Model.RequestStatusID != value) {
                    OnPropertyChanging(nameof(RequestStatusID));
                    Model.RequestStatusID = value;
                    OnPropertyChanged(nameof(RequestStatusID));
                }
            }
        }

        public ServiceRequestProcessParameter.ServiceRequestProcessAction ProcessAction {
            get => Model.ProcessAction;
            set {
                if (Model.ProcessAction != value) {
                    OnPropertyChanging(nameof(ProcessAction));
                    Model.ProcessAction = value;
                    OnPropertyChanged(nameof(ProcessAction));
                }
            }
        }

        /// <summary>
        /// Exposes Model.RequestDateFilterID under a different name. The notices use the string
        /// literal "FilteredDateID", so renaming this property requires updating those literals by
        /// hand.
        /// </summary>
        public int FilteredDateID
        {
            get { return Model.RequestDateFilterID; }
            set {
                if (Model.RequestDateFilterID != value)
                {
                    OnPropertyChanging("FilteredDateID");
                    Model.RequestDateFilterID = value;
                    OnPropertyChanged("FilteredDateID");
                }
            }
        }
    }
}
