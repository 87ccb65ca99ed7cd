/*
 * Wraps a service order model for editing, exposing its fields as change-notifying properties and
 * keeping a collection of task view models in step with the model's own task list. The mode passed
 * in decides whether the current user becomes the assigner, whether tasks are put into completion
 * state, and whether completion dates are stamped when read. The setters keep the scheduled and
 * completion date/time pairs consistent, so a changed date keeps the time of day held in its
 * paired time field. Change tracking, error checks, the validation switch and notifications are
 * forwarded from the order to every task.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Text;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.ServiceOrders;
using PermissionType = NORDABEX.UMS.FWK.UI.AccessPermission;

namespace NORDABEX.UMS.Client.ViewModels.ServiceOrders
{
	[Serializable]
	public class ServiceOrderViewModel : ViewModelBase<ServiceOrder>
	{
		private ServiceOrderTaskViewModelCollection _tasks;
		private UserViewModel _assignedBy;
		private bool _isCompleting;
		private ServiceOrderMode _mode;
		
		/// <summary>
		/// Task view models are built only when the model has a task list. In Add mode the model's
		/// AssignedBy is overwritten with AccessManager.User before the UserViewModel wrapper is
		/// made, so a new order shows that user as assigner. Each task is then told whether the
		/// order is in Complete mode.
		/// </summary>
		public ServiceOrderViewModel(ServiceOrder model, ServiceOrderMode mode) : base(model)
		{
			if (model.Tasks != null)
			{
				_tasks = new ServiceOrderTaskViewModelCollection(model.Tasks);
			}

			_mode = mode;

			if (Mode == ServiceOrderMode.Add)
			{
				model.AssignedBy = AccessManager.User;
			}

			if (model.AssignedBy != null)
			{
				_assignedBy = new UserViewModel(model.AssignedBy);
			}

			_isCompleting = mode == ServiceOrderMode.Complete && IsOpen;

			Tasks.Do(p => p.CompleteInternal(mode == ServiceOrderMode.Complete));
		}

		public int ServiceOrderID
		{
			get => Model.ServiceOrderID;
			set
			{
				if (Model.ServiceOrderID != value)
				{
					Model.ServiceOrderID = value;
					OnPropertyChanged(() => ServiceOrderID);
				}
			}
		}

		public int LocationID
		{
			get => Model.LocationID;
			set
			{
				if (Model.LocationID != value)
				{
					Model.LocationID = value;
					OnPropertyChanged(() => LocationID);
				}
			}
		}

		public int? CustomerID
		{
			get => Model.CustomerID;
			set
			{
				if (Model.CustomerID != value)
				{
					Model.CustomerID = value;
					OnPropertyChanged(() => CustomerID);
				}
			}
		}

		public string ServiceOrderNo
		{
			get => Model.ServiceOrderNo;
			set
			{
				if (Model.ServiceOrderNo != value)
				{
					Model.ServiceOrderNo = value;
					OnPropertyChanged(() => ServiceOrderNo);
				}
			}
		}

		public int? AssignmentWorkerID
		{
			get => Model.AssignmentWorkerID;
			set
			{
				if (Model.AssignmentWorkerID != value)
				{
					Model.AssignmentWorkerID = value;
					OnPropertyChanged(() => AssignmentWorkerID);
				}
			}
		}

		public int? AssignedToWorkerID
		{
			get => Model.AssignedToWorkerID;
			set
			{
				if (Model.AssignedToWorkerID != value)
				{
					Model.AssignedToWorkerID = value;
					OnPropertyChanged(() => AssignedToWorkerID);
				}
			}
		}

		public int? CategoryID
		{
			get => Model.CategoryID;
			set
			{
				if (Model.CategoryID != value)
				{
					Model.CategoryID = value;
					OnPropertyChanged(() => CategoryID);
				}
			}
		}

		public DateTime? DateIssued
		{
			get => Model.DateIssued;
			set
			{
				if (Model.DateIssued != value)
				{
					Model.DateIssued = value;
					OnPropertyChanged(() => DateIssued);
				}
			}
		}

		public DateTime? TimeIssued
		{
			get => Model.TimeIssued;
			set
			{
				if (Model.TimeIssued != value)
				{
					Model.TimeIssued = value;
					OnPropertyChanged(() => TimeIssued);
				}
			}
		}

		public DateTime? DateScheduled
		{
			get => Model.DateScheduled;
			set
			{
				if (Model.DateScheduled != value)
				{
					// With a date given and a scheduled time already present, the time of day is
					// kept: a value with date part D at midnight and TimeScheduled at 14:30
					// becomes D at 14:30. With no time yet, the whole value is copied into
					// TimeScheduled, and clearing the date clears the time too.
					if (value.HasValue)
					{
						if (TimeScheduled.HasValue)
						{
							value = value.Value.Date.Add(TimeScheduled.Value.TimeOfDay);
						}
						else
						{
							Model.TimeScheduled = value;
						}
					}
					else
					{
						Model.TimeScheduled = null;
					}

					Model.DateScheduled = value;
					// Both properties are raised because either branch above may have changed
					// TimeScheduled as well.
					OnPropertyChanged(() => DateScheduled);
					OnPropertyChanged(() => TimeScheduled);
				}
			}
		}

		public DateTime? TimeScheduled
		{
			get => Model.TimeScheduled;
			set
			{
				if (Model.TimeScheduled != value)
				{
					// A time cannot stand without a date, so an empty scheduled date first becomes
					// today and then takes the new time of day. Setting the time to null leaves
					// DateScheduled as it was, or today if it was empty.
					if (!DateScheduled.HasValue)
					{
						Model.DateScheduled = DateTime.Today;
					}

					if (value.HasValue)
					{
						Model.DateScheduled = Model.DateScheduled.Value.Date.Add(value.Value.TimeOfDay);
					}

					Model.TimeScheduled = value;
					OnPropertyChanged(() => TimeScheduled);
					OnPropertyChanged(() => DateScheduled);
				}
			}
		}

		public DateTime? DateDue
		{
			get => Model.DateDue;
			set
			{
				if (Model.DateDue != value)
				{
					Model.DateDue = value;
					OnPropertyChanged(() => DateDue);
				}
			}
		}

		public DateTime? DateComplete
		{
			get
			{
				// While completing, a missing completion date is stamped with the current moment
				// and stored in the model, so the first read fixes it. For a closed order with no
				// stored date, the current moment is returned without storing, so each read gives
				// a new value.
				if (!Model.DateComplete.HasValue && IsCompleting)
				{
					Model.DateComplete = DateTime.Now;
					return Model.DateComplete;
				}

				if (!Model.DateComplete.HasValue && !IsOpen)
				{
					return DateTime.Now;
				}

				return Model.DateComplete;
			}
			set
			{
				if (Model.DateComplete != value)
				{
					// Same pairing rule as DateScheduled: the new day keeps an existing completion
					// time of day, a lone date also fills TimeComplete, and null clears both.
					if (value.HasValue)
					{
						if (TimeComplete.HasValue)
						{
							value = value.Value.Date.Add(TimeComplete.Value.TimeOfDay);
						}
						else
						{
							Model.TimeComplete = value;
						}
					}
					else
					{
						Model.TimeComplete = null;
					}

					Model.DateComplete = value;
					OnPropertyChanged(() => DateComplete);
					OnPropertyChanged(() => TimeComplete);
				}
			}
		}

		public DateTime? TimeComplete
		{
			get
			{
				// Mirrors the DateComplete getter: it stores the current moment when completing
				// and returns an unstored current moment for a closed order.
				if (!Model.TimeComplete.HasValue && IsCompleting)
				{ 
					Model.TimeComplete = DateTime.Now;
					return Model.TimeComplete;
				}

				if (!Model.TimeComplete.HasValue && !IsOpen)
				{
					return DateTime.Now;
				}


				return Model.TimeComplete;
			}
			set
			{
				if (Model.TimeComplete != value)
				{
					// The time is stored first; an empty completion date then defaults to today
					// and takes the new time of day, so DateComplete ends on the same instant as
					// TimeComplete.
					Model.TimeComplete = value;

					if (!Model.DateComplete.HasValue)
					{
						Model.DateComplete = DateTime.Today;
					}

					if (value.HasValue)
					{
						Model.DateComplete = Model.DateComplete.Value.Date.Add(value.Value.TimeOfDay);
					}

					OnPropertyChanged(() => TimeComplete);
					OnPropertyChanged(() => DateComplete);
				}
			}
		}

		public string Description
		{
			get => Model.Description;
			set
			{
				if (Model.Description != value)
				{
					Model.Description = value;
					OnPropertyChanged(() => Description);
				}
			}
		}

		public string OpenComment
		{
			get => Model.OpenComment;
			set
			{
				if (Model.OpenComment != value)
				{
					Model.OpenComment = value;
					OnPropertyChanged(() => OpenComment);
				}
			}
		}

		public string CloseComment
		{
			get => Model.CloseComment;
			set
			{
				if (Model.CloseComment != value)
				{
					Model.CloseComment = value;
					OnPropertyChanged(() => CloseComment);
				}
			}
		}

		public int? AssignedByID
		{
			get => Model.AssignedByID;
			set
			{
				if (Model.AssignedByID != value)
				{
					Model.AssignedByID = value;
					OnPropertyChanged(() => AssignedByID);
				}
			}
		}

		public UserViewModel AssignedBy
		{
			get => _assignedBy;
			set
			{
				if (_assignedBy != value)
				{
					_assignedBy = value;
					OnPropertyChanged(() => AssignedBy);
				}
			}
		}

		public string RequestedBy
		{
			get => Model.RequestedBy;
			set
			{
				if (Model.RequestedBy != value)
				{
					Model.RequestedBy = value;
					OnPropertyChanged(() => RequestedBy);
				}
			}
		}

		public int ServiceOrderStatusID
		{
			get => Model.ServiceOrderStatusID;
			set
			{
				if (Model.ServiceOrderStatusID != value)
				{
					Model.ServiceOrderStatusID = value;
					OnPropertyChanged(() => ServiceOrderStatusID);
				}
			}
		}

		public bool IsOpen
		{
			// Any status ID other than 2 counts as open; that single value is the only closed
			// case.
			get => ServiceOrderStatusID != 2;
		}

		public ServiceOrderTaskViewModelCollection Tasks
		{
			get => _tasks;
			set
			{
				if (_tasks != value)
				{
					_tasks = value;
					OnPropertyChanged(() => Tasks);
				}
			}
		}

		public bool IsInEditMode
		{
			// An ID of 0 or below is treated as a new order, and any positive ID as an existing
			// one.
			get { return ServiceOrderID > 0; }
		}

		public bool CanEdit
		{
			// New orders are always editable; existing ones need a permission of at least
			// PermissionGroup2 for the service order activity and must still be open.
			get { return !IsInEditMode || (AccessManager.GetPermission(UMSActivity.Activity_ServiceOrder) >= (int)PermissionType.PermissionGroup2 && IsOpen); }
		}

		/// <summary>
		/// IsCompleteAvailable and IsCompleting differ only in the mode they require: Edit offers
		/// completion, Complete means it is under way.
		/// </summary>
		public bool IsCompleteAvailable
		{
			get { return CanEdit && IsOpen && Mode == ServiceOrderMode.Edit; }
		}

		public bool IsCompleting
		{
			get { return CanEdit && IsOpen && Mode == ServiceOrderMode.Complete; }
		}

		public void DeleteTask(ServiceOrderTaskViewModel task)
		{
			// The task is removed from both the view-model collection and the model's list so the
			// two stay in step; a null task is ignored.
			if (task != null)
			{
				Tasks.Remove(task);
				Model.Tasks.Remove(task.Model);
			}
		}
		
		public ServiceOrderMode Mode
		{
			get => _mode;
			set
			{
				if (_mode != value)
				{
					_mode = value;
					// Tasks are switched into or out of completion state before notifications are
					// raised, and the two flags that depend on Mode are raised along with it.
					Tasks.Do(p => p.CompleteInternal(value == ServiceOrderMode.Complete));
					OnPropertyChanged(() => Mode, true);
					OnPropertyChanged(() => IsCompleteAvailable, true);
					OnPropertyChanged(() => IsCompleting, true);
				}
			}
		}

		/// <summary>
		/// The order counts as changed when its own fields or any of its tasks have changed.
		/// </summary>
		public override bool HasChanges => base.HasChanges || Tasks.Any(p => p.HasChanges);

		public override bool HasErrors
		{
			get
			{
				// Every task's duplicate flag is cleared, then each pair of distinct tasks sharing
				// both ServiceID and ServiceOrderCodeID is flagged: with tasks A, B, C where A and
				// C match on both, A and C are flagged and B is not. The flags are set before any
				// task's HasErrors is read, so they are current on every check.
				Tasks.Do(p => p.HasUniqueException = false);
				Tasks.Do(p => Tasks.Where(q => q != p && q.ServiceID == p.ServiceID && q.ServiceOrderCodeID == p.ServiceOrderCodeID).Do(x => x.HasUniqueException = true));
				return base.HasErrors || Tasks.Any(p => p.HasErrors);
			}
		}

		public override void ResetHasChanges()
		{
			// Tasks are reset before the order itself.
			Tasks.Do(p => p.ResetHasChanges());
			base.ResetHasChanges();
		}

		public override void NotifyAllPropertiesChanged()
		{
			base.NotifyAllPropertiesChanged();
			Tasks.Do(p => p.NotifyAllPropertiesChanged());
		}

		public override bool IsDataAnnotationValidationEnabled
		{
			get => base.IsDataAnnotationValidationEnabled;
			set
			{
				base.IsDataAnnotationValidationEnabled = value;
				// The switch is passed to every task so the order and its tasks validate together.
				Tasks.Do(p => p.IsDataAnnotationValidationEnabled = value);
			}
		}

		public override string this[string columnName] => ValidateData(columnName);

		private string ValidateData(string columnName)
		{
			// With validation off the indexer returns null; otherwise it returns the collected
			// messages, an empty string when none apply.
			if (!IsDataAnnotationValidationEnabled) return null;

			bool isNullOrEmpty = string.IsNullOrEmpty(columnName);
			string errorMessage = base[columnName];
			StringBuilder validationMessageBuilder = new StringBuilder();

			if (!string.IsNullOrEmpty(errorMessage))
			{
				validationMessageBuilder.AppendInNewLine(errorMessage);
			}

			// A null or empty column name runs every rule below as well as the base checks;
			// otherwise only the rule for the named property runs.
			if (isNullOrEmpty || columnName.Equals(nameof(DateScheduled)))
			{
				if (!DateScheduled.HasValue)
				{
					validationMessageBuilder.AppendInNewLine("Please specify a schedule date and time.");
				}
			}

			if (isNullOrEmpty || columnName.Equals(nameof(DateComplete)))
			{
				if (IsCompleting && !DateComplete.HasValue)
				{
					validationMessageBuilder.AppendInNewLine("Please specify a completion date and time.");
				}
			}
			
			return validationMessageBuilder.ToString();
		}
			
		public void AddNewTask()
		{
			// The new task goes into the model list and is wrapped into the view-model collection,
			// keeping both lists the same length; Tasks is raised so bindings refresh.
			var task = new ServiceOrderTask();
			Model.Tasks.Add(task);
			Tasks.Add(new ServiceOrderTaskViewModel(task));
			OnPropertyChanged(() => Tasks);
		}

		public ServiceOrder GetServiceOrderCopyWithTasks()
		{
			// Builds a new ServiceOrder from the model's values, taking CompanyID from the model's
			// Company, which must therefore be set; tasks come from each task view model's
			// GetTaskCopyWithSelectedItems in collection order.
			var resultModel = new ServiceOrder
			{
				ServiceOrderID = Model.ServiceOrderID,
				Description = Model.Description,
				CompanyID = Model.Company.CompanyID,
				LocationID = Model.LocationID,
				ServiceOrderNo = Model.ServiceOrderNo,
				CustomerID = Model.CustomerID,
				AssignedToWorkerID = Model.AssignedToWorkerID,
				AssignmentWorkerID = Model.AssignmentWorkerID,
				CategoryID = Model.CategoryID,
				DateIssued = Model.DateIssued,
				TimeIssued = Model.TimeIssued,
				DateScheduled = Model.DateScheduled,
				DateDue = Model.DateDue,
				DateComplete = Model.DateComplete,
				TimeComplete = Model.TimeComplete,
				OpenComment = Model.OpenComment,
				CloseComment = Model.CloseComment,
				AssignedByID = Model.AssignedByID,
				RequestedBy = Model.RequestedBy,
				ServiceOrderStatusID = Model.ServiceOrderStatusID,
				GenProcess = Model.GenProcess,
				RowVersion = Model.RowVersion,
				Tasks = Tasks.Select(p => p.GetTaskCopyWithSelectedItems()).ToModelCollection()
			};

			return resultModel;
		}
	}
}
