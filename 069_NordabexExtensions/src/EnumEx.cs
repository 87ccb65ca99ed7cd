/*
 * Reads DescriptionAttribute or DisplayAttribute from the enum field behind a value. When the
 * attribute is absent it falls back to the value's name, or to 0 for the order. Every method finds
 * the field by the value's ToString() name, so it only works for values that are a single named
 * member. Only the first matching attribute counts, and inherited attributes are not searched.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace Nordabex.Extensions
{
    public static class EnumEx
    {
        public static string Description(this System.Enum type)
        {
            DescriptionAttribute attribute = type.GetType().GetField(type.ToString())
                .GetCustomAttributes(typeof(DescriptionAttribute), false)
                .Cast<DescriptionAttribute>().FirstOrDefault();
            return attribute != null ? attribute.Description : type.ToString();
        }

        public static string DisplayDescription(this System.Enum type)
        {
            DisplayAttribute attribute = type.GetType().GetField(type.ToString())
                .GetCustomAttributes(typeof(DisplayAttribute), false)
                .Cast<DisplayAttribute>().FirstOrDefault();
            // Returns DisplayAttribute.Description, which is null when the attribute sets only
            // Name. The name fallback applies only when there is no attribute at all.
            return attribute != null ? attribute.Description : type.ToString();
        }

        public static string DisplayName(this System.Enum type)
        {
            DisplayAttribute attribute = type.GetType().GetField(type.ToString())
                .GetCustomAttributes(typeof(DisplayAttribute), false)
                .Cast<DisplayAttribute>().FirstOrDefault();
            // Likewise returns null when the attribute sets Description but not Name.
            return attribute != null ? attribute.Name : type.ToString();
        }

        public static int DisplayOrder(this System.Enum type)
        {
            DisplayAttribute attribute = type.GetType().GetField(type.ToString())
                .GetCustomAttributes(typeof(DisplayAttribute), false)
                .Cast<DisplayAttribute>().FirstOrDefault();
            return attribute != null ? attribute.Order : 0;
        }
    }
}
