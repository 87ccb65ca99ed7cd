using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace NORDABEX.UMS.SDK.Common.LimitOptions
{
    /// <summary>
    /// The WHERE text that a <see cref="QueryLimitComposer"/> writes, with one parameter for each
    /// value so no value is ever put into the text itself.
    /// </summary>
    [Serializable]
    public class QueryLimit
    {
        /// <summary>
        /// Parameter names are this prefix followed by the parameter's position.
        /// </summary>
        public const string DefaultParameterPrefix = "@ql";

        private readonly StringBuilder _text = new StringBuilder();
        private readonly List<QueryLimitParameter> _parameters = new List<QueryLimitParameter>();
        private readonly string _paramPrefix;

        public QueryLimit()
            : this(DefaultParameterPrefix)
        {
        }

        public QueryLimit(string paramPrefix)
        {
            _paramPrefix = string.IsNullOrEmpty(paramPrefix) ? DefaultParameterPrefix : paramPrefix;
        }

        /// <summary>
        /// Gets the composed limit text.
        /// </summary>
        public string Text
        {
            get { return _text.ToString(); }
        }

        /// <summary>
        /// Gets the parameters the text names, in the order they were added.
        /// </summary>
        public IList<QueryLimitParameter> Parameters
        {
            get { return _parameters.AsReadOnly(); }
        }

        /// <summary>
        /// Gets the parameter declarations ("@ql0 INT, @ql1 NVARCHAR(1024)") for sp_executesql.
        /// </summary>
        public string ParameterDefinitions
        {
            get { return string.Join(", ", _parameters.Select(p => p.Name + " " + p.DataType)); }
        }

        internal void AppendOpen()
        {
            _text.Append("(");
        }

        internal void AppendClose()
        {
            _text.Append(")");
        }

        internal void AppendString(string value)
        {
            _text.Append(value);
        }

        internal void AppendFormat(string format, params object[] args)
        {
            _text.AppendFormat(format, args);
        }

        /// <summary>
        /// Adds a parameter for the value and returns its name, for the caller to write into the
        /// text.
        /// </summary>
        internal string PrepareAndAppendValue(object value, string dataType, DbType dbType)
        {
            var name = _paramPrefix + _parameters.Count;
            _parameters.Add(new QueryLimitParameter(name, value ?? DBNull.Value, dataType, dbType));
            return name;
        }

        public override string ToString()
        {
            return Text;
        }
    }

    /// <summary>
    /// One value of a <see cref="QueryLimit"/>.
    /// </summary>
    [Serializable]
    public class QueryLimitParameter
    {
        public QueryLimitParameter(string name, object value, string dataType, DbType dbType)
        {
            Name = name;
            Value = value;
            DataType = dataType;
            DbType = dbType;
        }

        public string Name { get; private set; }
        public object Value { get; private set; }
        public string DataType { get; private set; }
        public DbType DbType { get; private set; }
    }
}
