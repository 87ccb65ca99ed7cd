/*
 * Row-level validation rule that reads the object-level Error text of each item in a BindingGroup
 * that implements IDataErrorInfo. It fails the row when any of those texts is non-empty and joins
 * all of them into one error message.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Text;
using System.Windows.Controls;
using System.Windows.Data;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;

namespace NORDABEX.UMS.Client.Presentation.ValidationRules
{
    public sealed class DataGridRowValidationRule : ValidationRule
    {
        public override ValidationResult Validate(Object value, CultureInfo cultureInfo)
        {
            var group = value as BindingGroup;
            // Used on anything other than a BindingGroup, the rule always passes.
            if (group == null) return ValidationResult.ValidResult;

            StringBuilder errorBuilder = null;
            IDataErrorInfo dataError = null;
            string errorString = null;
            foreach (var item in group.Items)
            {
                dataError = item as IDataErrorInfo;
                // Items that do not implement IDataErrorInfo are skipped and cannot fail the row.
                if (dataError != null)
                {
                    errorString = dataError.Error;
                    if (!string.IsNullOrEmpty(errorString))
                    {
                        // The builder is created lazily, so it stays null when no item reports an
                        // error and doubles as the failure flag below. Later messages are added
                        // through the AppendInNewLine extension.
                        if (errorBuilder == null)
                        {
                            errorBuilder = new StringBuilder(errorString);
                        }
                        else
                        {
                            errorBuilder.AppendInNewLine(errorString);
                        }
                    }

                }
            }

            if (errorBuilder != null)
            {
                return new ValidationResult(false, errorBuilder.ToString());
            }

            return ValidationResult.ValidResult;
        }
    }
}
