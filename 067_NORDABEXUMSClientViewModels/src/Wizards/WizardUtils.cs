using System.Windows.Controls;
using System.Windows.Markup;
using System.Drawing;
using NORDABEX.UMS.Interfaces;
using System.Windows.Threading;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using System.Windows;
using NORDABEX.UMS.FCL.Resource;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.FWK.UI;

namespace NORDABEX.UMS.Client.ViewModels.Wizards
{
	/// <summary>
	/// Provides utilities for working within a wizard form.
	/// </summary>
	internal static class WizardUtils
	{
		/// <summary>
		/// Gets the default logo image.
		/// </summary>
		/// <param name="companyID">CompanyID to filter on.</param>
		/// <returns></returns>
		public static System.Drawing.Image GetDefaultLogoImage(int companyID)
		{
			System.Drawing.Image logo = null;
			// The logged-in company's logo comes from AccessManager without a service call.
			if (AccessManager.CompanyID == companyID)
			{
				logo = AccessManager.GetCompanyLogoImage();
			}
			else if (companyID > 0)
			{
				// Any service or image conversion failure is swallowed, and the built-in logo is
				// used instead.
				try
				{
					byte[] logoBytes
						= WcfFactoryController.Invoke<ICompany, byte[]>(s => s.FetchLogoBytes(companyID));

					logo = logoBytes.ToGDIImage();
				}
				catch
				{ }
			}

			// Also covers zero or negative IDs that are not the current company.
			if (logo == null)
				return Images.UMSLogo;

			return logo;
		}

		/// <summary>
		/// Gets the default logo image bytes.
		/// </summary>
		/// <param name="companyID">CompanyID to filter on.</param>
		/// <returns></returns>
		public static byte[] GetDefaultLogoImageBytes(int companyID)
		{
			byte[] logoBytes = null;
			if (AccessManager.CompanyID == companyID)
			{
				logoBytes = AccessManager.GetCompanyLogoBytes();
			}
			else if (companyID > 0)
			{
				try
				{
					logoBytes
						= WcfFactoryController.Invoke<ICompany, byte[]>(s => s.FetchLogoBytes(companyID));
				}
				catch
				{ }
			}

			// The built-in logo is converted so callers always get bytes.
			if (logoBytes == null)
				return Images.UMSLogo.FromGDIImage();

			return logoBytes;
		}
	}
}
