/*
 * A XAML markup extension that turns an enum type into an ordered sequence of members for use as
 * an items source. Each enum value is paired with display text, taken from a resource whose key is
 * the value's description attribute, and with a sort order taken from its DisplayAttribute. The
 * constructor validates the type, accepting a nullable enum by unwrapping it, and ProvideValue
 * builds one EnumerationMember per value and orders the result by Order. Every failure is logged
 * through the bootstrapper engine: a failed description becomes an empty string, a failed order
 * becomes zero, and a failure of the whole listing returns null.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Windows.Markup;
using NORDABEX.UMS.Shared.Deployment;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;

// ReSharper disable once CheckNamespace
namespace Nordabex.Ums.Deployment.Shared.Extensions.UI
{
    public class EnumerationMarkupExtension : MarkupExtension
    {
        private Type _enumType;

        public EnumerationMarkupExtension(Type enumType)
        {
            EnumType = enumType ?? throw new ArgumentNullException(nameof(enumType));
        }

        public Type EnumType
        {
            get => _enumType;
            private set
            {
                // Setting the same type again returns early and skips the check.
                if (_enumType == value)
                    return;

                // For example, typeof(SomeEnum?) is checked as SomeEnum, but the nullable type
                // itself is what gets stored, so every later use unwraps it again.
                var enumType = Nullable.GetUnderlyingType(value) ?? value;

                if (!enumType.IsEnum)
                    throw new ArgumentException("Type must be an Enum.");

                _enumType = value;
            }
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            object output = null;

            try
            {
                // The values come from the underlying enum, so a nullable EnumType does not add a
                // null entry to the list.
                var enumerationMembers = from object enumValue in Enum.GetValues(Nullable.GetUnderlyingType(EnumType) ?? EnumType)
                    select new EnumerationMember { Value = enumValue, Description = GetDescription(enumValue), Order = GetSortOrder(enumValue) };

                // ToArray runs GetDescription and GetSortOrder inside the try block. The OrderBy
                // is deferred, though, and sorts whenever the consumer enumerates it. OrderBy is a
                // stable sort, so members with equal Order, including every member without a
                // DisplayAttribute (which scores 0), keep the order in which Enum.GetValues
                // returned them.
                var orderedEnum = enumerationMembers.ToArray().OrderBy(e => e.Order);
                output = orderedEnum;
            }
            catch (Exception ex)
            {
                UmsBootstrapperApplicationBase.Model.Engine.Log(LogLevel.Error, ex.Message);
            }

            return output;
        }

        private string GetDescription(object enumValue)
        {
            if (enumValue == null) throw new ArgumentNullException(nameof(enumValue));

            try
            {
                // The description is used as a resource key, not as the text to display. If no
                // resource matches that key, the value's name is used, and the same name is used
                // when the value has no description attribute at all.
                var descriptionAttribute = Utilities.GetEnumDescriptionAttribute(enumValue as Enum);
                if (descriptionAttribute == null)
                {
                    UmsBootstrapperApplicationBase.Model.Engine.Log(LogLevel.Debug, "No description attribute for enumValue resource string; using value instead.");
                    return enumValue.ToString();
                }

                return Resources.ResourceManager.GetString(descriptionAttribute.Description) ?? enumValue.ToString();
            }
            catch (Exception ex)
            {
                UmsBootstrapperApplicationBase.Model.Engine.Log(LogLevel.Error, ex.Message);
                // An exception yields an empty label, unlike a missing attribute or resource,
                // which yields the value's name.
                return string.Empty;
            }
        }

        private int GetSortOrder(object enumValue)
        {
            if (enumValue == null) throw new ArgumentNullException(nameof(enumValue));

            try
            {
                // The attribute is looked up on the enum field whose name matches the value's
                // ToString. If the field is not found, the null dereference falls into the catch
                // block and the order becomes 0.
                var displayAttribute = (Nullable.GetUnderlyingType(EnumType) ?? EnumType).GetField(enumValue.ToString()).GetCustomAttributes(typeof(DisplayAttribute), false).FirstOrDefault() as DisplayAttribute;
                if (displayAttribute == null)
                {
                    UmsBootstrapperApplicationBase.Model.Engine.Log(LogLevel.Debug, "No display attribute for enumValue sort order; using zero instead.");
                    return 0;
                }

                return displayAttribute.Order;
            }
            catch (Exception ex)
            {
                UmsBootstrapperApplicationBase.Model.Engine.Log(LogLevel.Error, ex.Message);
                return 0;
            }
        }

        /// <summary>
        /// Value holds the boxed enum value, Description the text to show, and Order the key used
        /// for sorting.
        /// </summary>
        public class EnumerationMember
        {
            public string Description { get; set; }
            public object Value { get; set; }
            public int Order { get; set; }
        }
    }
}
