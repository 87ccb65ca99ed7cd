namespace NORDABEX.UMS.SDK.Common.LimitOptions
{
    using System;
    using System.Data;

    /// <summary>
    /// This class should be applied to all properties of the Models which will
    /// behaved as columns in database tables. Include this attribute with above
    /// all properties that will be available for Select, Insert, Update, Delete or Filtering operations.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, Inherited = true, AllowMultiple = false)]
    public class QueryLimitFieldAttribute : Attribute
    {
        /// <summary>
        /// The column name is fixed at construction and cannot be changed afterwards.
        /// </summary>
        private readonly string _fieldName;
        private DbType _dbType;

        /// <summary>
        /// Initializes a new instance of the QueryLimitFieldAttribute class.
        /// </summary>
        /// <param name="fieldName">
        /// Name of the database column to which this property is attached.
        /// </param>
        public QueryLimitFieldAttribute(string fieldName)
        {
            this._fieldName = fieldName;
        }

        /// <summary>
        /// Gets the name of the database column.
        /// </summary>
        public string FieldName
        {
            get { return this._fieldName; }
        }

        /// <summary>
        /// Gets or sets the database type of the field.
        /// </summary>
        public DbType DbType
        {
            get { return this._dbType; }

            // Setting DbType also records that it was given explicitly, so code can tell a
            // deliberate value from the enum default; setting it to the default still counts as
            // set.
            set
            {
                this._dbType = value;
                this.IsDbTypeSet = true;
            }
        }

        /// <summary>
        /// Gets or sets precision.
        /// </summary>
        public byte Precision { get; set; }

        /// <summary>
        /// Gets or sets scale.
        /// </summary>
        public byte Scale { get; set; }

        /// <summary>
        /// Gets a value indicating whether the DbType of this field is explicitly
        /// set through the DbType property.
        /// </summary>
        internal bool IsDbTypeSet { get; private set; }
    }
}
