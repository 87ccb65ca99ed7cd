using System;
using System.ComponentModel;

// ReSharper disable once CheckNamespace
namespace NORDABEX.UMS.Shared.Models
{
    /// <summary>
    /// EnumConverter that also reports it can convert to and from DeviceType, and judges a
    /// DeviceType valid only when its ID is between 1 and 4. Other types and values go to the base
    /// EnumConverter.
    /// </summary>
    public sealed class InventoryItemTypeConverter : EnumConverter
    {
        public InventoryItemTypeConverter(Type type)
            : base(type)
        {
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(DeviceType))
            {
                return true;
            }
            // Any other source type is decided by the base EnumConverter.
            return base.CanConvertFrom(context, sourceType);
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(DeviceType))
            {
                return true;
            }
            return base.CanConvertTo(context, destinationType);
        }

        public override bool IsValid(ITypeDescriptorContext context, object value)
        {
            // Check if the incoming value is DeviceType.
            var deviceType = value as DeviceType;
            // The bounds are inclusive: ID 1 or 4 passes, while 0 or 5 fails. A null value or a
            // non-DeviceType falls through to the base check.
            if (deviceType != null)
            {
                // Return whether the DeviceType id lies within the known range.
                return deviceType.DeviceTypeID > 0 && deviceType.DeviceTypeID < 5;
            }
            return base.IsValid(context, value);
        }
    }
}
