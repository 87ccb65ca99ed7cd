/*
 * Checks an expiring-card notification task and fails when none of its email, SMS or robocall
 * template IDs has been set.
 */
using NORDABEX.UMS.Client.ViewModels.FileExchange.ScheduledTaskTypes;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace NORDABEX.UMS.Client.ValidationRules
{
    public class ExpiringCCNotificationsTaskValidationRule : ValidationRule
    {
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            // The rule expects a binding group owned by a StackPanel whose data context is the
            // view model; any other shape leaves viewModel null and passes.
            BindingGroup bindingGroup = value as BindingGroup;
            var stackPanel = bindingGroup?.Owner as StackPanel;
            var viewModel = stackPanel?.DataContext as ExpiringCCNotificationsVM;

            // For example, IDs 0, 0 and 5 pass, while 0, 0 and 0 fail.
            if (viewModel != null && 
                viewModel.EmailMessageTemplateId == 0 && 
                viewModel.SMSMessageTemplateId == 0 &&
                viewModel.RoboCallMessageTemplateId == 0)
            {
                return new ValidationResult(false, "At least one communication method must have a template selected.");
            }

            return ValidationResult.ValidResult;
        }
    }
}
