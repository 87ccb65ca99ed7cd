// Stand-in for the Crystal Reports runtime (CrystalDecisions.Shared): report parameter fields and
// their values. There is no report definition behind them: a stand-in report keeps every parameter
// the code names or sets, with the values it is given, so that its export can list them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace CrystalDecisions.Shared
{
    /// <summary>The kind of value a report parameter takes.</summary>
    public enum ParameterValueKind
    {
        BooleanParameter,
        DateParameter,
        StringParameter,
        DateTimeParameter
    }

    /// <summary>A parameter field as the typed report classes hand it out.</summary>
    public interface IParameterField
    {
        string Name { get; }

        ParameterValues CurrentValues { get; }

        ParameterValues DefaultValues { get; }

        ParameterValueKind ParameterValueType { get; }
    }

    /// <summary>One parameter of a report: its name, its current and its default values.</summary>
    public class ParameterField : IParameterField
    {
        private readonly ParameterValues currentValues = new ParameterValues();
        private readonly ParameterValues defaultValues = new ParameterValues();

        public ParameterField()
        {
            ParameterValueType = ParameterValueKind.StringParameter;
        }

        public string Name { get; set; }

        public ParameterValues CurrentValues
        {
            get { return currentValues; }
        }

        public ParameterValues DefaultValues
        {
            get { return defaultValues; }
        }

        public ParameterValueKind ParameterValueType { get; set; }
    }

    /// <summary>The parameter fields of a report.</summary>
    public class ParameterFields : IEnumerable
    {
        private readonly List<ParameterField> fields = new List<ParameterField>();

        public int Count
        {
            get { return fields.Count; }
        }

        /// <summary>Fields by position, in the order they came into the report.</summary>
        public ParameterField this[int index]
        {
            get { return fields[index]; }
        }

        /// <summary>
        /// The field of that name. A stand-in report has no definition that lists its parameters, so it
        /// takes any name: a field not seen before is added, and keeps the values the caller gives it.
        /// </summary>
        public ParameterField Find(string name, string reportName)
        {
            ParameterField field = fields.FirstOrDefault(f => string.Equals(f.Name, name, StringComparison.OrdinalIgnoreCase));
            if (field == null)
            {
                field = new ParameterField { Name = name };
                fields.Add(field);
            }

            return field;
        }

        public ParameterField Find(string name)
        {
            return Find(name, null);
        }

        public IEnumerator GetEnumerator()
        {
            return fields.GetEnumerator();
        }
    }

    /// <summary>A value given to a parameter.</summary>
    public abstract class ParameterValue
    {
    }

    /// <summary>A single value given to a parameter.</summary>
    public class ParameterDiscreteValue : ParameterValue
    {
        public object Value { get; set; }
    }

    /// <summary>The values of a parameter (a list, as the code clears it through ArrayList).</summary>
    public class ParameterValues : ArrayList
    {
        public new ParameterValue this[int index]
        {
            get { return (ParameterValue)base[index]; }
        }

        public void Add(ParameterValue value)
        {
            base.Add(value);
        }
    }
}
