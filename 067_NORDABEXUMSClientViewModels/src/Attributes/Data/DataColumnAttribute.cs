using System;

namespace NORDABEX.UMS.Client.ViewModels.Attributes.Data
{
    /// <summary>
    /// Custom attribute for attaching data column information to a ViewModel property
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public class DataColumnAttribute : Attribute
    {
        /// <summary>
        /// Gets the Name of the data column
        /// </summary>
        public readonly string DataColumnName;

        /// <summary>
        /// Gets the null value.
        /// </summary>
        public readonly object NullValue;

        /// <summary>
        /// Initializes a new instance of the <see cref="DataColumnAttribute"/> class.
        /// </summary>
        /// <param name="DataColumnName">Name of the data column.</param>
        public DataColumnAttribute(string DataColumnName)
        {
            this.DataColumnName = DataColumnName;
            this.NullValue = null;
        }

        /// <summary>
        /// Any other string is kept as given; a value that is not a string is stored unchanged.
        /// </summary>
        public DataColumnAttribute(string DataColumnName, object NullValue)
        {
            this.DataColumnName = DataColumnName;
            if (NullValue is string)
            {
                string nvString = NullValue.ToString();
                // The tokens "#TODAY#" and "#NOW#" are turned into dates once, when the attribute
                // is built, not each time it is read.
                if (nvString == "#TODAY#")
                {
                    this.NullValue = DateTime.Today;
                }
                else if (nvString == "#NOW#")
                {
                    this.NullValue = DateTime.Now;
                }
                else
                {
                    this.NullValue = nvString;
                }
            }
            else
            {
                this.NullValue = NullValue;
            }
        }
    }
}
