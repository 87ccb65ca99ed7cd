/*
 * Serializable record of one permission entry tying a user, an activity, a company and a
 * permission together, with who last altered it and when; its properties are plain field
 * accessors.
 */
using System;

namespace NORDABEX.UMS.Client.Forms.Admin
{
	/// <summary>
	/// Summary description for Security.
	/// </summary>
	[Serializable]
	public class Security
	{
		#region Constructors
		public Security(){}
		#endregion

		#region Vars
		private int intSecurityID;
		private int intUserIDNo;
		private int intActivityID;
		private int intCompanyID;
		private int intPermissionID;
		private DateTime dtDateAltered;
		private int intUserAltered;
		private int intFormMode;

		#endregion Vars

		#region Properties
		public int SecurityID
		{
			get{return intSecurityID;}
			set{intSecurityID=value;}
		}
		public int UserIDNo
		{
			get{return intUserIDNo;}
			set{intUserIDNo=value;}
		}
		public int ActivityID
		{
			get{return intActivityID;}
			set{intActivityID=value;}
		}
		public int CompanyID
		{
			get{return intCompanyID;}
			set{intCompanyID=value;}
		}
		public int PermissionID
		{
			get{return intPermissionID;}
			set{intPermissionID=value;}
		}
		public DateTime DateAltered
		{
			get{return dtDateAltered;}
			set{dtDateAltered=value;}
		}
		public int UserAltered
		{
			get{return intUserAltered;}
			set{intUserAltered=value;}
		}
		public int FormMode
		{
			get{return intFormMode;}
			set{intFormMode=value;}
		}
		#endregion Properties

		#region Method
		/// <summary>
		/// Puts every field back to its default: each number becomes 0 and DateAltered becomes 1
		/// January of year 1, the same value as DateTime.MinValue.
		/// </summary>
		public void Refresh()
		{
			intSecurityID=0;
			intUserIDNo=0;
			intActivityID=0;
			intCompanyID=0;
			intPermissionID=0;
			dtDateAltered=new DateTime(1,1,1);
			intUserAltered=0;
			intFormMode=0;
		}
		#endregion Method
	}
}
