namespace NORDABEX.UMS.Shared.Reports
{
    /// <summary>
    /// Simple class that represents a Report Parameter.
    /// </summary>
    public class ReportParameter
    {
        public string Name { get; set; }
        public object Value { get; set; }

        /// <summary>
        /// Name must match a parameter field defined in the report; Value is stored unchecked, so
        /// null is kept as given.
        /// </summary>
        public ReportParameter(string name, object value)
        {
            Name = name;
            Value = value;
        }
    }
}
