using System;

namespace NORDABEX.UMS.Shared.Models.Common
{
    /// <summary>
    /// Marks a property with a field name. Each property may have at most one, and derived classes
    /// inherit it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public class FieldNameAttribute : Attribute
    {
        public readonly string FieldName;

        /// <summary>
        /// With no argument, FieldName is null.
        /// </summary>
        public FieldNameAttribute()
            : this(null)
        { }

        public FieldNameAttribute(string FieldName)
        {
            this.FieldName = FieldName;
        }
    }
}
