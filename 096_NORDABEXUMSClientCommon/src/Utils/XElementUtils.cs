/*
 * Extension methods that read setting values or nodes from the descendants of an XML element,
 * returning null when the element itself is null.
 */
using NORDABEX.UMS.Client.ViewModels.Admin;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using System.Xml.Linq;

namespace NORDABEX.UMS.Client.Common.Utils
{
    public static class XElementUtils
    {
		public static string GetXmlDatasetNodes(this XElement element, XName setting)
		{

			if (element == null)
			{
				return null;
			}
			// First throws if the setting, or a NewDataSet under it, is missing; only a null
			// element returns null.
			return element.Descendants(setting).First().Descendants("NewDataSet").First().ToString();
		}


		public static string GetSettingValue(this XElement element, XName setting)
		{
			return element?.Descendants(setting)?.FirstOrDefault()?.Value;
		}

		public static IEnumerable<XElement> GetSettingNodes(this XElement element, string setting)
		{
			return element?.Descendants(setting);
		}

		public static bool GetBooleanFromSetting(this XElement element, string settingName)
		{
			var item=element.GetSettingValue(settingName);
			// A missing setting gives false, and a value that is not true or false text makes
			// Convert.ToBoolean throw.
			return item!=null && System.Convert.ToBoolean(item);
		}
	}
}
