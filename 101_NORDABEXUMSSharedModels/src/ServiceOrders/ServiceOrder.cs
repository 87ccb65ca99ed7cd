/*
 * Models a service order whose related records (company, location, customer, two workers, category
 * and assigning user) are held as objects. Each object is paired with an ID property that is not
 * serialized and reads or writes through that object. Company and Location are created on first
 * read, so their ID properties never meet a null object. The nullable IDs instead map null to a
 * null object and create a stub holding only the ID when one is set on an empty slot.
 */
using NORDABEX.UMS.Shared.Models.Common;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.ServiceOrders
{
    [Serializable]
    [DataContract]
    public class ServiceOrder : DescriptionBase
	{
		public ServiceOrder()
		{
			// The single clock read goes into all four issue and schedule fields. Each holds the
			// same full instant; nothing here cuts them down to a date or a time part.
			DateTime now = DateTime.Now;
			DateIssued = now;
			TimeIssued = now;
			DateScheduled = now;
			TimeScheduled = now;
			ServiceOrderStatusID = 1;
			GenProcess = WOGenProcess.Manual;
		}

		[DataMember]
		public virtual int ServiceOrderID
		{
			get { return ModelID; }
			set { ModelID = value; }
		}

		private Company _company;

		[IgnoreDataMember]
		public virtual int CompanyID
		{
			// Setting this on an order with no company first creates an empty Company through the
			// getter, then writes the ID into it.
			get { return Company.CompanyID; }
			set { Company.CompanyID = value; }
		}

		[DataMember]
		public Company Company
		{
			// Assigning null clears the field, but the next read makes a fresh empty Company, so
			// this getter never returns null.
			get { return _company ?? (_company = new Company()); }
			set { _company = value; }
		}

		private Location _location;

		[IgnoreDataMember]
		public virtual int LocationID
		{
			get { return Location.LocationID; }
			set { Location.LocationID = value; }
		}

		[DataMember]
		public virtual Location Location
		{
			// Uses the same lazy creation as Company, so LocationID can always be read or written.
			get { return _location ?? (_location = new Location()); }
			set { _location = value; }
		}

		[DataMember]
		public virtual string ServiceOrderNo { get; set; }

		[IgnoreDataMember]
		public virtual int? CustomerID
		{
			// With no customer this reads null rather than 0.
			get { return Customer?.CustomerID; }
			set
			{
				// Null drops the whole Customer. A value either builds a stub Customer with only
				// that ID or changes the ID on the existing object, editing that object in place.
				if (value == null)
				{
					Customer = null;
				}
				else
				{
					if (Customer == null)
					{
						Customer = new Customer { CustomerID = value.Value };
					}
					else
					{
						Customer.CustomerID = value.Value;
					}
				}
			}
		}

		[DataMember]
		public virtual Customer Customer { get; set; }

		[IgnoreDataMember]
		public virtual int? AssignmentWorkerID
		{
			// Follows the CustomerID pattern over WorkerCodeID. Example: setting 7 on an order
			// with no assignment worker builds a ServiceOrderWorker with WorkerCodeID 7; setting
			// null afterwards drops it.
			get { return AssignmentWorker != null ? (int?)AssignmentWorker.WorkerCodeID : null; }
			set
			{
				if (value == null)
				{
					AssignmentWorker = null;
				}
				else
				{
					if (AssignmentWorker == null)
					{
						AssignmentWorker = new ServiceOrderWorker { WorkerCodeID = value.Value };
					}
					else
					{
						AssignmentWorker.WorkerCodeID = value.Value;
					}
				}
			}
		}

		[DataMember]
		public virtual ServiceOrderWorker AssignmentWorker { get; set; }

		[IgnoreDataMember]
		public virtual int? AssignedToWorkerID
		{
			// Mirrors AssignmentWorkerID for the second worker slot. The two slots are separate
			// objects even when they hold the same ID.
			get { return AssignedToWorker != null ? (int?)AssignedToWorker.WorkerCodeID : null; }
			set
			{
				if (value == null)
				{
					AssignedToWorker = null;
				}
				else
				{
					if (AssignedToWorker == null)
					{
						AssignedToWorker = new ServiceOrderWorker { WorkerCodeID = value.Value };
					}
					else
					{
						AssignedToWorker.WorkerCodeID = value.Value;
					}
				}
			}
		}

		[DataMember]
		public virtual ServiceOrderWorker AssignedToWorker { get; set; }


		[IgnoreDataMember]
		public virtual int? CategoryID
		{
			get { return Category != null ? ((int?)Category.ServiceOrderCategoryID) : null; }
			set
			{
				if (value == null)
				{
					Category = null;
				}
				else
				{
					if (Category == null)
					{
						Category = new ServiceOrderCategory { ServiceOrderCategoryID = value.Value };
					}
					else
					{
						Category.ServiceOrderCategoryID = value.Value;
					}
				}
			}
		}

		[DataMember]
		public virtual ServiceOrderCategory Category { get; set; }

		[DataMember]
		public virtual DateTime? DateIssued { get; set; }

		[DataMember]
		public virtual DateTime? TimeIssued { get; set; }

		[DataMember]
		public virtual DateTime? DateScheduled { get; set; }

		[DataMember]
		public virtual DateTime? TimeScheduled { get; set; }

		[DataMember]
		public virtual DateTime? DateDue { get; set; }

		[DataMember]
		public virtual DateTime? DateComplete { get; set; }

		[DataMember]
		public virtual DateTime? TimeComplete { get; set; }

		[DataMember]
		public virtual string OpenComment { get; set; }

		[DataMember]
		public virtual string CloseComment { get; set; }

        [IgnoreDataMember]
		public virtual int? AssignedByID
		{
			// Reads and writes User.UserIDNo, using the same stub rules as the other nullable IDs.
			get { return AssignedBy != null ? (int?)AssignedBy.UserIDNo : null; }
			set
			{
				if (value == null)
				{
					AssignedBy = null;
				}
				else
				{
					if (AssignedBy == null)
					{
						AssignedBy = new User { UserIDNo = value.Value };
					}
					else
					{
						AssignedBy.UserIDNo = value.Value;
					}
				}
			}
		}

		[DataMember]
		public virtual User AssignedBy { get; set; }

		[DataMember]
		public virtual string RequestedBy { get; set; }

		[DataMember]
		public virtual int ServiceOrderStatusID { get; set; }

		[DataMember]
		public virtual WOGenProcess GenProcess { get; set; }

		/// <summary>
		/// Tasks is not created by the constructor and stays null until assigned.
		/// </summary>
		[DataMember]
		public virtual ModelCollection<ServiceOrderTask> Tasks { get; set; }
	}
}
