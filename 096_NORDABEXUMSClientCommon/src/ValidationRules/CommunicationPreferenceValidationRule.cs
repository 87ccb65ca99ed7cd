/*
 * A WPF validation rule that fails when a preference's activity is Informational or Notifications
 * and no preference in its group is selected. It takes the preference from the binding's resolved
 * source and the group's items from the binding's data item as a CollectionViewGroup, so the value
 * it validates must be a BindingExpression.
 */
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Shared.Models.Notifications;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Data;

namespace NORDABEX.UMS.Client.Common.ValidationRules
{
	public class CommunicationPreferenceValidationRule : ValidationRule
	{
		public override ValidationResult Validate(object value, CultureInfo cultureInfo)
		{
			BindingExpression bindingExpression = value as BindingExpression;
			CommunicationPreferenceViewModel communicationPreference = bindingExpression?.ResolvedSource as CommunicationPreferenceViewModel;
			try
			{
				int? activityId = communicationPreference?.Activity?.CommunicationActivityID;
				IEnumerable<CommunicationPreferenceViewModel> communicationPreferences = (bindingExpression?.DataItem as CollectionViewGroup)?.Items?.Cast<CommunicationPreferenceViewModel>();

				if (communicationPreference != null && communicationPreference.IsDataAnnotationValidationEnabled)
				{
					if (activityId == (int)CommunicationActivity.Informational || activityId == (int)CommunicationActivity.Notifications)
					{
						// A missing group, or one whose items are null, does not compare as true,
						// so it fails as well.
						if (communicationPreferences?.Any(preference => preference.IsSelected) != true)
						{
							return new ValidationResult(false, string.Format(Globalization.GetMessage(ClientExceptionName.PhoneAndOrEmailMustBeSelected), communicationPreference.Activity.CommunicationActivityDesc));
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Errors are published and the value is still treated as valid, so the rule's own
				// failure never blocks input.
				Publisher.Publish(ex);
			}
			return ValidationResult.ValidResult;
		}
	}
}
