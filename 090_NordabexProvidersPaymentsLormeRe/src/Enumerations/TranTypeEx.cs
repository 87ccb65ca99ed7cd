/*
 * Maps a TranType value to its display text.
 */
using System.Linq;

namespace Nordabex.Providers.Payments.LormeRex.Enumerations
{
    public static class TranTypeEx
    {
        /// <summary>
        /// Uses reflection to read the DescriptionAttribute on the matching enum field, and falls
        /// back to the member name when there is none.
        /// </summary>
        public static string Description(this TranType type)
        {
            var field = type.GetType().GetField(type.ToString());
            var attrib = field.GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false).FirstOrDefault() as System.ComponentModel.DescriptionAttribute;

            return attrib?.Description ?? type.ToString();
        }
    }
}
