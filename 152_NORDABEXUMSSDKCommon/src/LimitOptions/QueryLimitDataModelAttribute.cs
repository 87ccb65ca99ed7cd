using System;

namespace NORDABEX.UMS.SDK.Common.LimitOptions
{
    /// <summary>
    /// Inidicates which tablename is associated to a defined model.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false, AllowMultiple = false)]
    public sealed class QueryLimitDataModelAttribute : Attribute
    {
        /// <summary>
        /// Table name used by composers for columns of this model, unless an IAliasable alias
        /// overrides it.
        /// </summary>
        private readonly string _tableName;

        /// <summary>
        /// Initializes a new instance of the <see cref="QueryLimitDataModelAttribute"/> class.
        /// </summary>
        /// <param name="tableName">The specified table name.</param>
        public QueryLimitDataModelAttribute(string tableName)
        {
            _tableName = tableName;
        }

        /// <summary>
        /// Gets the associated table name to use with pre-defined queries.
        /// </summary>
        public string TableName
        {
            get { return _tableName; }
        }
    }
}
