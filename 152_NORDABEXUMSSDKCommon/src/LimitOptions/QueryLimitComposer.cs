using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using NORDABEX.UMS.SDK.Common.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;

namespace NORDABEX.UMS.SDK.Common.LimitOptions
{
    /// <summary>
    /// Compose query limit
    /// </summary>
    [DebuggerStepThrough]
    public class QueryLimitComposer
    {
        /// <summary>
        /// Maps each LimitOperator to its SQL keyword. StartsWith, EndsWith and Contains all map to
        /// LIKE; the pattern shape comes from PrepareWildCard.
        /// </summary>
        private static readonly Hashtable _operatorMapping = new Hashtable();
        /// <summary>
        /// Shared sentinel whose IsEmpty is true. UnwrapSelf writes nothing for it, and a referer
        /// that is empty is skipped, so it can start a chain.
        /// </summary>
        private static readonly QueryLimitComposer _empty;
        /// <summary>
        /// The preceding composer in the chain. It is unwrapped before this one, so the chain is
        /// emitted in construction order.
        /// </summary>
        private readonly QueryLimitComposer _referer;
        private object _model;
        private readonly object _otherModel;
        private PropertyInfo _info;
        private PropertyInfo _otherInfo;
        private readonly LimitOperation _operation;
        private readonly LimitOperator _operator;
        /// <summary>
        /// A nested composer. Its output is written inside this one's parentheses, or inside the
        /// subquery for Exists and NotExists.
        /// </summary>
        private readonly QueryLimitComposer _other;
        private string _tableName;
        private string _fieldName;
        private string _otherTableName;
        private string _otherFieldName;
        private DbType _dbType;
        private string _dataType;
        private readonly IEnumerable<object> _list;
        private readonly bool _isEmpty;

        static QueryLimitComposer()
        {
            _operatorMapping.Add(LimitOperator.Equals, "=");
            _operatorMapping.Add(LimitOperator.GreaterThan, ">");
            _operatorMapping.Add(LimitOperator.GreaterThanEquals, ">=");
            _operatorMapping.Add(LimitOperator.LessThan, "<");
            _operatorMapping.Add(LimitOperator.LessThanEquals, "<=");
            _operatorMapping.Add(LimitOperator.NotEquals, "<>");
            _operatorMapping.Add(LimitOperator.StartsWith, "LIKE");
            _operatorMapping.Add(LimitOperator.EndsWith, "LIKE");
            _operatorMapping.Add(LimitOperator.Contains, "LIKE");
            _operatorMapping.Add(LimitOperator.Between, "BETWEEN");
            _operatorMapping.Add(LimitOperator.In, "IN");
            _operatorMapping.Add(LimitOperator.NotIn, "NOT IN");
            _operatorMapping.Add(LimitOperator.IsNull, "IS NULL");
            _operatorMapping.Add(LimitOperator.IsNotNull, "IS NOT NULL");
            _operatorMapping.Add(LimitOperator.Exists, "EXISTS");
            _operatorMapping.Add(LimitOperator.NotExists, "NOT EXISTS");
            // Must stay after the mapping is filled, so nothing created here runs before the table
            // is complete.
            _empty = new QueryLimitComposer();
        }

        /// <summary>
        /// Gets an empty reference.
        /// </summary>
        public static QueryLimitComposer Empty
        {
            get { return _empty; }
        }

        private QueryLimitComposer()
        {
            _isEmpty = true;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="QueryLimitComposer"/> class.
        /// </summary>
        /// <param name="model">The specified model.</param>
        public QueryLimitComposer(object model)
            : this(model, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="QueryLimitComposer"/> class.
        /// </summary>
        /// <param name="model">The specified model.</param>
        /// <param name="op">The specified operator that joins the specified property to the next one.</param>
        public QueryLimitComposer(object model, LimitOperator op)
            : this(model, null, op)
        {
        }

        /// <summary>
        /// Creates a new instance of this type.
        /// </summary>
        /// <param name="model">The specified model.</param>
        /// <param name="pe">The specified property to use with this query.</param>
        public QueryLimitComposer(object model, PropertyInfo pe)
            : this(model, pe, LimitOperator.Equals)
        {
        }

        /// <summary>
        /// Creates a new instance of this type.
        /// </summary>
        /// <param name="model">The specified model.</param>
        /// <param name="pe">The specified property to use with this query.</param>
        /// <param name="op">The specified operator that joins the specified property to the next one.</param>
        public QueryLimitComposer(object model, PropertyInfo pe, LimitOperator op)
            : this(null, model, pe, LimitOperation.None, op)
        {
        }

        /// <summary>
        /// Creates a new instance of this type.
        /// </summary>
        /// <param name="f">A reference to the preceding query limit composer.</param>
        /// <param name="model">The specified model.</param>
        /// <param name="o">The specified operation to use between this query limit with other limit.</param>
        public QueryLimitComposer(QueryLimitComposer f, object model, LimitOperation o)
            : this(f, model, null, o, LimitOperator.Equals)
        {
        }

        /// <summary>
        /// Creates a new instance of this type.
        /// </summary>
        /// <param name="f">A reference to the preceding query limit composer.</param>
        /// <param name="model">The specified model.</param>
        /// <param name="pe">The specified property to use with this query.</param>
        /// <param name="op">The specified operator that joins the specified property to the next one.</param>
        /// <param name="o">The specified operation to use between this query limit with other limit.</param>
        public QueryLimitComposer(QueryLimitComposer f, object model, PropertyInfo pe, LimitOperation o, LimitOperator op)
            : this(f, model, null, pe, null, o, op)
        {
        }

        /// <summary>
        /// Creates a new instance of this type.
        /// </summary>
        /// <param name="model">The specified model.</param>
        /// <param name="otherModel">The specified model use to set the second value.</param>
        /// <param name="pe">The specified property to use with this query.</param>
        /// <param name="o">The specified operation to use between this query limit with other limit.</param>
        public QueryLimitComposer(
            object model,
            object otherModel,
            PropertyInfo pe,
            LimitOperation o)
            : this(null, model, otherModel, pe, null, o, LimitOperator.Between)
        {
        }

        /// <summary>
        /// Creates a new instance of this type.
        /// </summary>
        /// <param name="f">A reference to the preceding query limit composer.</param>
        /// <param name="model">The specified model.</param>
        /// <param name="otherModel">The specified model use to set the second value.</param>
        /// <param name="pe">The specified property to use with this query.</param>
        /// <param name="o">The specified operation to use between this query limit with other limit.</param>
        public QueryLimitComposer(
            QueryLimitComposer f,
            object model,
            object otherModel,
            PropertyInfo pe,
            LimitOperation o)
            : this(f, model, otherModel, pe, null, o, LimitOperator.Between)
        {
        }

        /// <summary>
        /// Creates a new instance of this type.
        /// </summary>
        /// <param name="f">A reference to the preceding query limit composer.</param>
        /// <param name="model">The specified model.</param>
        /// <param name="otherModel">The specified model use to set the second value.</param>
        /// <param name="pe">The specified property to use with this query.</param>
        /// <param name="otherInfo">The specified property to use in the second op.</param>
        /// <param name="o">The specified operation to use between this query limit with other limit.</param>
        /// <param name="op">The specified operator that joins the model to the otherModel.</param>
        public QueryLimitComposer(
            QueryLimitComposer f,
            object model,
            object otherModel,
            PropertyInfo pe,
            PropertyInfo otherInfo,
            LimitOperation o,
            LimitOperator op)
        {
            _model = model;
            _referer = f;
            _info = pe;
            _operation = o;
            _operator = op;
            _otherModel = otherModel;
            // With no separate second property, the same property is read from otherModel. Between
            // relies on this to get its upper bound.
            _otherInfo = otherInfo ?? pe;
        }

        /// <summary>
        /// Creates a new instance of this type.
        /// </summary>
        /// <param name="f">A reference to the preceding query limit composer.</param>
        /// <param name="other">The specified query limit composer to use as the others.</param>
        /// <param name="o">The specified operation to use between this query limit with other limit.</param>
        /// <param name="op">The specified operator that joins the model to the otherModel.</param>
        /// <param name="model">The specified model to use with this query limit.</param>
        public QueryLimitComposer(
            QueryLimitComposer f,
            QueryLimitComposer other,
            LimitOperation o,
            LimitOperator op = LimitOperator.None,
            object model = null)
        {
            _referer = f;
            _other = other;
            _operation = o;
            _operator = op;
            _model = model;
        }

        /// <summary>
        /// Creates a new instance of this type.
        /// </summary>
        /// <param name="list">The specified list.</param>
        /// <param name="pe">The specified property to use with this query.</param>
        /// <param name="op">The specified operator that joins the specified property to the next one.</param>
        /// <param name="o">The specified operation to use between this query limit with other limit.</param>
        public QueryLimitComposer(
            IEnumerable<object> list,
            PropertyInfo pe,
            LimitOperation o,
            LimitOperator op)
            : this(null, list, pe, o, op)
        {
        }

        /// <summary>
        /// Creates a new instance of this type.
        /// </summary>
        /// <param name="f">A reference to the preceding query limit composer.</param>
        /// <param name="list">The specified list.</param>
        /// <param name="pe">The specified property to use with this query.</param>
        /// <param name="op">The specified operator that joins the specified property to the next one.</param>
        /// <param name="o">The specified operation to use between this query limit with other limit.</param>
        public QueryLimitComposer(
            QueryLimitComposer f,
            IEnumerable<object> list,
            PropertyInfo pe,
            LimitOperation o,
            LimitOperator op)
        {
            _referer = f;
            _list = list;
            _info = pe;
            _operation = o;
            _operator = op;
        }

        /// <summary>
        /// Gets a value indicating whether this reference is empty.
        /// </summary>
        public bool IsEmpty
        {
            get { return _isEmpty; }
        }

        /// <summary>
        /// Gets the table name of the associated model.
        /// </summary>
        public string TableName
        {
            get
            {
                // Lazily cached. A resolved name that is null or empty is looked up again on every
                // read.
                if (string.IsNullOrEmpty(_tableName))
                {
                    _tableName = RetrieveTableName(_model);
                }
                return _tableName;
            }
        }

        /// <summary>
        /// Gets the other table name of the associated model.
        /// </summary>
        public string OtherTableName
        {
            get
            {
                if (string.IsNullOrEmpty(_otherTableName))
                {
                    // If otherModel has no table of its own, it falls back to this composer's
                    // table.
                    _otherTableName = RetrieveTableName(_otherModel) ?? TableName;
                }
                return _otherTableName;
            }
        }

        /// <summary>
        /// Gets the field name of associated property of the model.
        /// </summary>
        public string FieldName
        {
            get
            {
                if (string.IsNullOrEmpty(_fieldName))
                {
                    // Passing _info by ref lets a property chosen through
                    // DefaultQueryLimitFieldAttribute stay in _info. Later GetValue calls then
                    // read the same property.
                    QueryLimitFieldAttribute at = RetrieveFieldName(ref _info, _model);
                    _fieldName = at.FieldName;
                    // Type resolution happens only here. The SQL is built with FieldName before
                    // the parameter reads _dataType and _dbType, so they are set by the time the
                    // value is added.
                    SetDataType(at);
                }
                return _fieldName;
            }
        }

        /// <summary>
        /// Gets the other field name of associated property of the model.
        /// </summary>
        public string OtherFieldName
        {
            get
            {
                if (string.IsNullOrEmpty(_otherFieldName))
                {
                    // RetrieveFieldName throws rather than returning null. So the fallback to
                    // FieldName applies only if the attribute lookup yields null.
                    _otherFieldName = RetrieveFieldName(ref _otherInfo, _otherModel)?.FieldName ?? FieldName;
                }
                return _otherFieldName;
            }
        }

        private QueryLimitFieldAttribute RetrieveFieldName(ref PropertyInfo info, object model)
        {
            if (info == null)
            {
                // If no property is given, the first public property marked
                // DefaultQueryLimitFieldAttribute is used. Only attributes declared directly on it
                // count.
                info = model.GetType().GetProperties().Where(p => p.GetCustomAttributes(typeof(DefaultQueryLimitFieldAttribute), false).FirstOrDefault() != null).FirstOrDefault();
            }
            if (info == null)
            {
                throw new InvalidOperationException(string.Format("The type {0} must define {1} as one of its attribute", _model.GetType().FullName, typeof(QueryLimitDataModelAttribute).FullName));
            }
            // Here the lookup includes inherited attributes, unlike the type-level table lookup.
            var atribute = info.GetCustomAttributes(typeof(QueryLimitFieldAttribute), true).OfType<QueryLimitFieldAttribute>().FirstOrDefault();
            if (atribute == null)
            {
                throw new InvalidOperationException(string.Format("The property {0} must define {1} as one of its attribute", _info.Name, typeof(QueryLimitFieldAttribute).FullName));
            }
            return atribute;
        }

        private string RetrieveTableName(object model)
        {
            // Only attributes declared directly on the model's own class count. A subclass of an
            // annotated model must carry its own QueryLimitDataModelAttribute.
            var atribute = model.GetType().GetCustomAttributes(typeof(QueryLimitDataModelAttribute), false).OfType<QueryLimitDataModelAttribute>().FirstOrDefault();
            if (atribute == null)
            {
                throw new InvalidOperationException(string.Format("The type {0} must define {1} as one of its attribute", _model.GetType().FullName, typeof(QueryLimitDataModelAttribute).FullName));
            }
            var aliasable = model as IAliasable;
            // A non-blank alias replaces the table name, so the same table can be referenced twice
            // in one query. The attribute is still required.
            if (aliasable != null && !string.IsNullOrWhiteSpace(aliasable.Alias))
            {
                return aliasable.Alias;
            }
            return atribute.TableName;
        }

        /// <summary>
        /// Generates a new instance of <see cref="QueryLimit"/> that represents the query limit for the associated property.
        /// </summary>
        /// <returns>A new instance of <see cref="QueryLimit"/>.</returns>
        public QueryLimit Unwrap()
        {
            QueryLimit ret = new QueryLimit();
            UnwrapCore(ret);
            return ret;
        }

        /// <summary>
        /// Generates a new instance of <see cref="QueryLimit"/> that represents the query limit for the associated property.
        /// </summary>
        /// <param name="paramPrefix">The parameter prefix to use on query command.</param>
        /// <returns>A new instance of <see cref="QueryLimit"/>.</returns>
        public QueryLimit Unwrap(string paramPrefix)
        {
            QueryLimit ret = new QueryLimit(paramPrefix);
            UnwrapCore(ret);
            return ret;
        }

        private void UnwrapCore(QueryLimit d)
        {
            // The chain is emitted from oldest to newest, with the And/Or joiner between links. An
            // Empty referer adds no joiner.
            if (_referer != null && !_referer.IsEmpty)
            {
                _referer.UnwrapCore(d);
                // A joiner-only link wrapping an empty nested composer adds nothing, not even
                // parentheses.
                if (_operator == LimitOperator.None && _other?.IsEmpty == true)
                {
                    return;
                }
                UnwarpOperation(d);
            }
            d.AppendOpen();
            // For Exists and NotExists the nested composer goes inside the subquery in UnwrapSelf,
            // not directly here.
            if (_other != null && _operator != LimitOperator.Exists && _operator != LimitOperator.NotExists)
            {
                _other.UnwrapCore(d);
            }
            else
            {
                UnwrapSelf(d);
            }
            d.AppendClose();
        }

        private void UnwrapSelf(QueryLimit d)
        {
            if (IsEmpty)
            {
                return;
            }
            if (IsListOperation)
            {
                UnwarpList(d);
                return;
            }

            if (IsWildcardOperation)
            {
                // 'ß' is the LIKE escape character, and PrepareWildCard escapes '%' with it.
                d.AppendFormat("{0}.{1} {2} {3} ESCAPE 'ß'", TableName, FieldName, _operatorMapping[_operator], d.PrepareAndAppendValue(PrepareWildCard(_info.GetValue(_model, null)), _dataType, _dbType));
                return;
            }

            if (!IsSpecialHandlingRequired)
            {
                // When otherModel is set, the right side is a column, not a parameter. No value is
                // read from either model.
                if (_otherModel != null) { d.AppendFormat("{0}.{1} {2} {3}.{4}", TableName, FieldName, _operatorMapping[_operator], OtherTableName, OtherFieldName); }
                else { d.AppendFormat("{0}.{1} {2} {3}", TableName, FieldName, _operatorMapping[_operator], d.PrepareAndAppendValue(_info.GetValue(_model, null), _dataType, _dbType)); }
                return;
            }
            if (_operator == LimitOperator.IsNull || _operator == LimitOperator.IsNotNull)
            {
                d.AppendFormat("{0}.{1} {2}", TableName, FieldName, _operatorMapping[_operator]);
            }
            else if (_operator == LimitOperator.Exists || _operator == LimitOperator.NotExists)
            {
                // The subquery's opening parenthesis comes from this format string, and the
                // AppendClose below closes it.
                d.AppendFormat("{0} (SELECT 1 FROM {1} WHERE ", _operatorMapping[_operator], TableName);
                if (_other != null) { _other.UnwrapCore(d); }
                else { d.AppendFormat("{0}.{1} {2} {3}", TableName, FieldName, _operatorMapping[LimitOperator.Equals], d.PrepareAndAppendValue(_info.GetValue(_model, null), _dataType, _dbType)); }
                d.AppendClose();
            }
            else if (_operator == LimitOperator.Between)
            {
                // Both bounds use the type of the first property. For example, with Between on a
                // date field, the lower bound is read from model and the upper from otherModel.
                d.AppendFormat("{0}.{1} {2} {3} AND {4}",
                    TableName, FieldName, _operatorMapping[_operator],
                    d.PrepareAndAppendValue(_info.GetValue(_model, null), _dataType, _dbType),
                    d.PrepareAndAppendValue(_info.GetValue(_otherModel, null), _dataType, _dbType));
            }
        }

        private object PrepareWildCard(object p)
        {
            if (p == null)
            {
                return p;
            }

            // 'ß', '%' and '_' are escaped. For example, with Contains, "5%" becomes "%5ß%%".
            string v = p.ToString().Replace("ß", "ßß").Replace("%", "ß%").Replace("_", "ß_");
            if (_operator == LimitOperator.StartsWith)
            {
                v = v + "%";
            }
            else if (_operator == LimitOperator.EndsWith)
            {
                v = "%" + v;
            }
            else
            {
                v = "%" + v + "%";
            }

            return v;
        }

        private void UnwarpList(QueryLimit d)
        {
            bool tag = false;
            // The first item prints the column and IN/NOT IN with "(". When _model is unset, it is
            // taken from the first item so TableName can be resolved. The rest are added after
            // commas.
            _list.Do(p =>
            {
                if (tag == false)
                {
                    if (_model == null)
                    {
                        _model = p;
                    }
                    d.AppendFormat("{0}.{1} {2} ", TableName, FieldName, _operatorMapping[_operator]);
                    d.AppendOpen();

                    tag = true;
                    // Each item becomes its own parameter of the property's type.
                    d.AppendFormat("{0}", d.PrepareAndAppendValue(_info.GetValue(p, null), _dataType, _dbType));
                    return;
                }
                d.AppendFormat(", {0}", d.PrepareAndAppendValue(_info.GetValue(p, null), _dataType, _dbType));
            });
            // The closing parenthesis is written even for an empty list, before the empty-list
            // error is thrown.
            d.AppendClose();
            if (tag == false)
            {
                throw new InvalidOperationException("The list cannot be empty");
            }
        }

        private bool IsListOperation
        {
            get
            {
                return _operator == LimitOperator.In || _operator == LimitOperator.NotIn;
            }
        }

        private bool IsSpecialHandlingRequired
        {
            get
            {
                return _operator == LimitOperator.Between || _operator == LimitOperator.Exists || _operator == LimitOperator.IsNull
                    || _operator == LimitOperator.IsNotNull || _operator == LimitOperator.NotExists;
            }
        }

        private bool IsWildcardOperation
        {
            get
            {
                return _operator == LimitOperator.StartsWith || _operator == LimitOperator.Contains || _operator == LimitOperator.EndsWith;
            }
        }

        internal void UnwarpOperation(QueryLimit d)
        {
            switch (_operation)
            {
                case LimitOperation.And:
                    d.AppendString(" AND ");
                    break;
                case LimitOperation.Or:
                    d.AppendString(" OR ");
                    break;
            }
        }

        /// <summary>
        /// Used when the attribute sets no DbType. Unsigned types and sbyte get only a DbType and
        /// no SQL type name. Any other type falls back to DbType.Object.
        /// </summary>
        private void SetDbType()
        {
            if (_info.PropertyType == typeof(int))
            {
                _dbType = DbType.Int32;
                _dataType = "INT";
                return;
            }
            if (_info.PropertyType == typeof(string))
            {
                _dbType = DbType.String;
                _dataType = "NVARCHAR(1024)";
                return;
            }
            if (_info.PropertyType == typeof(bool))
            {
                _dbType = DbType.Boolean;
                _dataType = "BIT";
                return;
            }
            if (_info.PropertyType == typeof(decimal))
            {
                _dbType = DbType.Decimal;
                _dataType = "DECIMAL(15, 5)";
                return;
            }
            if (_info.PropertyType == typeof(byte))
            {
                _dbType = DbType.Byte;
                _dataType = "TINYINT";
                return;
            }
            if (_info.PropertyType == typeof(long))
            {
                _dbType = DbType.Int64;
                _dataType = "BIGINT";
                return;
            }
            if (_info.PropertyType == typeof(DateTime))
            {
                _dbType = DbType.DateTime2;
                _dataType = "DATETIME2";
                return;
            }
            if (_info.PropertyType == typeof(short))
            {
                _dbType = DbType.Int16;
                _dataType = "SMALLINT";
                return;
            }
            if (_info.PropertyType == typeof(byte[]))
            {
                _dbType = DbType.Binary;
                _dataType = "VARBINARY(1024)";
                return;
            }
            if (_info.PropertyType == typeof(TimeSpan))
            {
                _dbType = DbType.Time;
                _dataType = "TIME";
                return;
            }
            if (_info.PropertyType == typeof(DateTimeOffset))
            {
                _dbType = DbType.DateTimeOffset;
                _dataType = "DATETIMEOFFSET";
                return;
            }
            if (_info.PropertyType == typeof(float))
            {
                _dbType = DbType.Single;
                _dataType = "REAL";
                return;
            }
            if (_info.PropertyType == typeof(Guid))
            {
                _dbType = DbType.Guid;
                _dataType = "UNIQUEIDENTIFIER";
                return;
            }
            if (_info.PropertyType == typeof(ushort))
            {
                _dbType = DbType.UInt16;
                return;
            }
            if (_info.PropertyType == typeof(uint))
            {
                _dbType = DbType.UInt32;
                return;
            }
            if (_info.PropertyType == typeof(ulong))
            {
                _dbType = DbType.UInt64;
                return;
            }
            if (_info.PropertyType == typeof(sbyte))
            {
                _dbType = DbType.SByte;
                return;
            }
            _dbType = DbType.Object;
        }

        private void SetDataType(QueryLimitFieldAttribute field)
        {
            if (!field.IsDbTypeSet)
            {
                SetDbType();
                return;
            }
            _dbType = field.DbType;
            switch (field.DbType)
            {
                case DbType.Int32:
                    _dataType = "INT";
                    break;
                case DbType.Int64:
                    _dataType = "BIGINT";
                    break;
                case DbType.Currency:
                case DbType.Decimal:
                case DbType.VarNumeric:
                    {
                        // Precision 0 or less means 15. Scale 0 or less means 5. For example,
                        // Precision 10 with Scale 0 gives DECIMAL(10, 5).
                        if (field.Precision > 0) { _dataType = string.Format("DECIMAL({0}, {1})", field.Precision, field.Scale <= 0 ? 5 : field.Scale); }
                        else { _dataType = string.Format("DECIMAL({0}, {1})", 15, field.Scale <= 0 ? 5 : field.Scale); }
                        break;
                    }
                case DbType.String:
                    {
                        if (field.Precision > 0) { _dataType = string.Format("NVARCHAR(" + field.Precision + ")"); }
                        else { _dataType = "NVARCHAR(1024)"; }
                        break;
                    }
                case DbType.Binary:
                    {
                        if (field.Precision > 0) { _dataType = string.Format("VARBINARY(" + field.Precision + ")"); }
                        else { _dataType = "VARBINARY(1024)"; }
                        break;
                    }
                case DbType.Boolean:
                    _dataType = "BIT";
                    break;
                case DbType.Date:
                    _dataType = "DATE";
                    break;
                case DbType.DateTime:
                    _dataType = "DATETIME";
                    break;
                case DbType.DateTime2:
                    {
                        // Precision from 0 to 7 is written as the fractional-seconds precision.
                        // Anything outside that range gives the bare type.
                        if (field.Precision >= 0 && field.Precision <= 7) { _dataType = "DATETIME2(" + field.Precision + ")"; }
                        else { _dataType = "DATETIME2"; }
                        break;
                    }
                case DbType.Xml:
                    _dataType = "XML";
                    break;
                case DbType.Byte:
                    _dataType = "TINYINT";
                    break;
                case DbType.Int16:
                    _dataType = "SMALLINT";
                    break;
                case DbType.DateTimeOffset:
                    {
                        if (field.Precision >= 0 && field.Precision <= 7) { _dataType = "DATETIMEOFFSET(" + field.Precision + ")"; }
                        else { _dataType = "DATETIMEOFFSET"; }
                        break;
                    }
                case DbType.Double:
                    _dataType = "FLOAT";
                    break;
                case DbType.Guid:
                    _dataType = "UNIQUEIDENTIFIER";
                    break;
                case DbType.Single:
                    _dataType = "REAL";
                    break;
                case DbType.StringFixedLength:
                    {
                        if (field.Precision > 0) { _dataType = string.Format("NCHAR(" + field.Precision + ")"); }
                        else { _dataType = "NCHAR(1024)"; }
                        break;
                    }
                case DbType.Time:
                    {
                        if (field.Precision >= 0 && field.Precision <= 7) { _dataType = "TIME(" + field.Precision + ")"; }
                        else { _dataType = "TIME"; }
                        break;
                    }
                case DbType.AnsiString:
                    {
                        if (field.Precision > 0) { _dataType = string.Format("VARCHAR(" + field.Precision + ")"); }
                        else { _dataType = "VARCHAR(1024)"; }
                        break;
                    }
                case DbType.AnsiStringFixedLength:
                    {
                        if (field.Precision > 0) { _dataType = string.Format("CHAR(" + field.Precision + ")"); }
                        else { _dataType = "CHAR(1024)"; }
                        break;
                    }
                // Any DbType not listed leaves _dataType as it was.
                case DbType.Object:
                    _dataType = "SQL_VARIANT";
                    break;
            }
        }
    }
}
