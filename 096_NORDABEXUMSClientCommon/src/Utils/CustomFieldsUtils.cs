/*
 * Opens the custom fields editor on a working copy of the view model's links, so that cancelling
 * the dialog leaves the originals untouched. ShowEditCustomFieldsDialog puts the copy from GetCopy
 * into the data context before the window opens. It puts the original list back only when the
 * dialog does not return true.
 */
using NORDABEX.UMS.Client.Common.Windows.Admin;
using NORDABEX.UMS.Client.ViewModels.Admin;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Common.Utils
{
	public static class CustomFieldsUtils
	{
		/// <summary>
		/// Shows EditCustomFieldsWindow with CustomFields edit
		/// </summary>
		/// <param name="dataContext">EditCustomFieldsViewModel</param>
		/// <param name="ownerForm">IWin32Window</param>
		public static void ShowEditCustomFieldsDialog(EditCustomFieldsViewModel dataContext, IWin32Window ownerForm)
		{
			var oldLinks = dataContext.Links;
			// The dialog edits the copy in place, and keeping oldLinks lets a cancel throw away
			// every change made there.
			var copyLinks = GetCopy(oldLinks);
			dataContext.Links = copyLinks;
			using (EditCustomFieldsWindow window = new EditCustomFieldsWindow())
			{
				window.DataContext = dataContext;
				window.OwnerForm = ownerForm;
				// ShowDialog returns a nullable bool, and a null result counts as a cancel, the
				// same as false.
				if (!window.ShowDialog().GetValueOrDefault())
				{
					dataContext.Links = oldLinks;
					// Raised after the restore so that bindings pick up the original links again.
					dataContext.NotifyAllPropertiesChanged();
				}
			}

		}

		/// <summary>
		/// Creates completely new copy similar to oldLinks
		/// </summary>
		/// <param name="links">collection to copy</param>
		/// <returns>new collection</returns>
		private static DeepObservableCollection<CustomFieldLinkViewModel> GetCopy(DeepObservableCollection<CustomFieldLinkViewModel> links)
		{
			DeepObservableCollection<CustomFieldLinkViewModel> copyLinks = new DeepObservableCollection<CustomFieldLinkViewModel>();
			foreach (var oldLink in links)
			{
				CustomFieldLink copy = new CustomFieldLink();
				copy.CustomFieldMaster = new CustomFieldMaster();
				copy.EntityCustom = new EntityCustom();
				// Each copied link gets its own newly created master and value objects as CopyTo
				// targets, not the original link's instances.
				oldLink.Model.CopyTo(copy);
				oldLink.Model.CustomFieldMaster.CopyTo(copy.CustomFieldMaster);
				copy.CustomFieldValues = new ModelCollection<CustomFieldValue>();
				foreach (var value in oldLink.Model.CustomFieldValues)
				{
					CustomFieldValue oldValue = new CustomFieldValue();
					value.CopyTo(oldValue);
					copy.CustomFieldValues.Add(oldValue);
				}
				copyLinks.Add(new CustomFieldLinkViewModel(copy));
			}
			return copyLinks;
		}
	}
}
