/*
 * Holds one user's access rights for one company, with the company's modules kept in a
 * ModuleHolder, and can produce a separate copy.
 */
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.Forms.Admin
{
	/// <summary>
	/// Summary description for UserAccessRights.
	/// </summary>
	public class UserAccessRights
	{
		private int intUserIDNo;
		private int intCompanyID;
		private int intFormMode;
		private string strCompany;
		ModuleHolder holder;
		private UserTypeType utUserType;
		public UserAccessRights()
		{
		}


		public int UserIDNo
		{
			get{return this.intUserIDNo;}
			set{this.intUserIDNo = value;}

		}

		public int CompanyID
		{
			get{return this.intCompanyID;}
			set{this.intCompanyID = value;}

		}

		public string Company
		{
			get{return this.strCompany;}
			set{this.strCompany = value;}
		}

		/// <summary>
		/// May be null; Copy checks for that before copying.
		/// </summary>
		public ModuleHolder Modules
		{
			get{return holder;}
			set{holder = value;}
		}

		public int FormMode
		{
			get{return this.intFormMode;}
			set{this.intFormMode = value;}
		}

		public UserTypeType UserType
		{
			get{return this.utUserType;}
			set{this.utUserType = value;}
	   }

		/// <summary>
		/// Copies the scalar fields and gives the copy its own ModuleHolder built by
		/// ModuleHolder.Copy rather than sharing this one; a null Modules stays null in the copy.
		/// </summary>
		public virtual UserAccessRights Copy()
		{
			UserAccessRights rights = new UserAccessRights();
			rights.Company = this.Company;
			rights.CompanyID = this.CompanyID;
			rights.FormMode = this.FormMode;
			rights.UserIDNo = this.UserIDNo;
			rights.UserType = this.UserType;
			if (this.Modules != null)
				rights.Modules = this.Modules.Copy();
			return rights;
		}
	}
}
