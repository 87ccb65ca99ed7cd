/*
 * A worker who can be assigned to service orders, built on Person, with a code and an active flag.
 * The WorkerCodeID that ServiceOrder's worker IDs map to is the inherited ModelID; the company is
 * created on first read.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.ServiceOrders
{
    [Serializable]
    [DataContract]
    public class ServiceOrderWorker : Person
	{
		[DataMember]
		public virtual int WorkerCodeID
		{
			get { return ModelID; }
			set { ModelID = value; }
		}

		[DataMember]
		public virtual string Code { get; set; }

		[DataMember]
		public virtual bool IsActive { get; set; }

		[IgnoreDataMember]
		public virtual int CompanyID
		{
			get { return Company.CompanyID; }
			set { Company.CompanyID = value; }
		}

		private Company _company;

		[DataMember]
		public Company Company
		{
			get { return _company ?? (_company = new Company()); }
			set { _company = value; }
		}
	}
}
