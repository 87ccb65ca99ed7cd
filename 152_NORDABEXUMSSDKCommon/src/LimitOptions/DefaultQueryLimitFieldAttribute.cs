using System;

namespace NORDABEX.UMS.SDK.Common.LimitOptions
{
    /// <summary>
    /// Marks the property a query limit uses when no property is named for the model.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, Inherited = false, AllowMultiple = false)]
    public sealed class DefaultQueryLimitFieldAttribute : Attribute
    {
    }
}
