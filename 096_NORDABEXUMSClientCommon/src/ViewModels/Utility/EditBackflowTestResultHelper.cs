using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using System.Data;

namespace NORDABEX.UMS.Client.Common.ViewModels.Utility
{
	/// <summary>
	/// Defines the settings used for editing completed backflow test results
	/// </summary>
	public class EditBackflowTestResultHelper : ViewModelBase
	{
		#region ---------- Fields ----------
		readonly bool _IsCompanySetUp;
		readonly bool _IsTestKitRequired;
		readonly bool _IsActiveCertRequired;
		readonly int _TestKitRecalibrationMonths;
		#endregion

		#region ---------- Properties ----------
		/// <summary>
		/// Returns whether a company has been set up or not
		/// </summary>
		public bool IsCompanySetUp
		{
			// False when no company backflow row exists; every other setting then keeps its
			// default of false or 0.
			get { return _IsCompanySetUp; }
		}

		/// <summary>
		/// Indicates if test kit info is required
		/// </summary>
		public bool IsTestKitRequired
		{
			get { return _IsTestKitRequired; }
		}

		/// <summary>
		/// Indicates if active cert is required
		/// </summary>
		public bool IsActiveCertRequired
		{
			get { return _IsActiveCertRequired; }
		}

		/// <summary>
		/// Returns the number of months before the kit must be re-calibrated
		/// </summary>
		public int TestKitRecalibrationMonths
		{
			get { return _TestKitRecalibrationMonths; }
		}
		#endregion

		#region ---------- Construction ----------
		/// <summary>
		/// Initializes a new instance of this class
		/// </summary>
		public EditBackflowTestResultHelper()
		{
			// fetch company settings for testing
			var CompanyInfo = RemoteObjects.Invoke<ICompany, DataTable>(r => { return r.FetchCompanyBackflow(AccessManager.CompanyID); });
			if (CompanyInfo != null && CompanyInfo.Rows.Count > 0)
			{
				var CompanyRow = CompanyInfo.Rows[0];

				// ok, indicate whether the company was set up or not
				_IsCompanySetUp = true;

				// assign company backflow info.  test kit required typically means calibration is required, but we leave both on this helper object in case we want to change that later
				_IsTestKitRequired = CompanyRow.GetValue<bool>("IsTestKitRequired");
				_IsActiveCertRequired = CompanyRow.GetValue<bool>("IsActiveCertRequired");
				// Zero or less means no recalibration limit; any calibration on or before the test
				// date then passes.
				_TestKitRecalibrationMonths = CompanyRow.GetValue<int>("TestKitRecalibrationMonths");
			}
		}
		#endregion
	}
}
