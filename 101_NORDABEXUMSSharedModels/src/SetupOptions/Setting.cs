/*
 * A named string setting that can be tied to a user, to a machine, to both or to neither, through
 * two nullable int IDs.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.SetupOptions
{
	[Serializable]
	[DataContract]
	public class Setting : ModelBase
	{
		private string _Name;
		[DataMember]
		public virtual string Name
		{
			get { return _Name; }
			set { _Name = value; }
		}
		private string _Value;
		[DataMember]
		public virtual string Value
		{
			get { return _Value; }
			set { _Value = value; }
		}
		/// <summary>
		/// Nullable, so a setting can carry no user ID at all, which is distinct from an ID of 0;
		/// Machine works the same way.
		/// </summary>
		private int? _User;
		[DataMember]
		public virtual int? User
		{
			get { return _User; }
			set { _User = value; }
		}
		private int? _Machine;
		[DataMember]
		public virtual int? Machine
		{
			get { return _Machine; }
			set { _Machine = value; }
		}
        
	}
}
