// Stand-in for the Crystal Reports runtime (CrystalDecisions.CrystalReports.Engine): the parts of a report
// that the project reaches: its data tables, its parameter definitions, its sections and report objects.
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using CrystalDecisions.Shared;

namespace CrystalDecisions.CrystalReports.Engine
{
    /// <summary>The report's data: its tables.</summary>
    public class Database
    {
        private readonly Tables tables = new Tables();

        public Tables Tables
        {
            get { return tables; }
        }
    }

    /// <summary>The tables of a report.</summary>
    public class Tables : IEnumerable
    {
        private readonly List<Table> tables = new List<Table>();

        public int Count
        {
            get { return tables.Count; }
        }

        public Table this[int index]
        {
            get { return tables[index]; }
        }

        public Table this[string name]
        {
            get { return tables.First(t => t.Name == name); }
        }

        internal Table GetOrAdd(string name)
        {
            Table table = tables.FirstOrDefault(t => t.Name == name);
            if (table == null)
            {
                table = new Table(name);
                tables.Add(table);
            }

            return table;
        }

        public IEnumerator GetEnumerator()
        {
            return tables.GetEnumerator();
        }
    }

    /// <summary>A report table and the data bound to it.</summary>
    public class Table
    {
        internal Table(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        /// <summary>What was bound last: a DataTable, a DataSet or a list.</summary>
        private object DataSource { get; set; }

        /// <summary>The number of rows (or items) in the bound data.</summary>
        internal int RowCount
        {
            get
            {
                if (DataSource is DataTable)
                {
                    return ((DataTable)DataSource).Rows.Count;
                }

                if (DataSource is DataSet)
                {
                    return ((DataSet)DataSource).Tables.Cast<DataTable>().Sum(t => t.Rows.Count);
                }

                IEnumerable items = DataSource as IEnumerable;
                return items == null ? 0 : items.Cast<object>().Count();
            }
        }

        public void SetDataSource(object val)
        {
            DataSource = val;
        }
    }

    /// <summary>The report's data definition: its parameter fields by position.</summary>
    public class DataDefinition
    {
        private readonly ParameterFields parameterFields;

        internal DataDefinition(ParameterFields parameterFields)
        {
            this.parameterFields = parameterFields;
        }

        public ParameterFields ParameterFields
        {
            get { return parameterFields; }
        }
    }

    /// <summary>The report's layout: its sections and report objects.</summary>
    public class ReportDefinition
    {
        private readonly Sections sections = new Sections();
        private readonly ReportObjects reportObjects = new ReportObjects();

        public Sections Sections
        {
            get { return sections; }
        }

        public ReportObjects ReportObjects
        {
            get { return reportObjects; }
        }
    }

    /// <summary>The sections of a report, in layout order. A stand-in report has no layout, so none.</summary>
    public class Sections : IEnumerable
    {
        private readonly List<Section> sections = new List<Section>();

        public Section this[int index]
        {
            get { return sections[index]; }
        }

        public IEnumerator GetEnumerator()
        {
            return sections.GetEnumerator();
        }
    }

    /// <summary>A report section.</summary>
    public class Section
    {
    }

    /// <summary>The objects placed on a report.</summary>
    public class ReportObjects : IEnumerable
    {
        private readonly List<ReportObject> objects = new List<ReportObject>();

        public IEnumerator GetEnumerator()
        {
            return objects.GetEnumerator();
        }
    }

    /// <summary>An object placed on a report: its kind, name and size in twips.</summary>
    public class ReportObject
    {
        private readonly ObjectFormat objectFormat = new ObjectFormat();

        public string Name { get; set; }

        public ReportObjectKind Kind { get; set; }

        public int Width { get; set; }

        public int Height { get; set; }

        public ObjectFormat ObjectFormat
        {
            get { return objectFormat; }
        }
    }

    /// <summary>Format settings of a report object.</summary>
    public class ObjectFormat
    {
        public bool EnableCanGrow { get; set; }
    }
}
