using System;
using System.Linq.Expressions;

namespace NORDABEX.UMS.Client.Utils
{
    public static class TypeUtils
    {
        /// <summary>
        /// Returns the name of the property that <paramref name="propertyExpression"/> reads, as in
        /// <code>(o =&gt; o.DisplayName)</code>.
        /// </summary>
        public static string GetPropertyName<T, TResult>(Expression<Func<T, TResult>> propertyExpression)
        {
            if (propertyExpression == null) throw new ArgumentNullException("propertyExpression");
            MemberExpression memberExp = propertyExpression.Body as MemberExpression;
            if (memberExp == null) throw new ArgumentException("Invalid Member Expression", "propertyExpression");
            return memberExp.Member.Name;
        }
    }
}
