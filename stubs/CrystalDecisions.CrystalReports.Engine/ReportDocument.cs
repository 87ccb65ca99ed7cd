// Stand-in for the Crystal Reports runtime (CrystalDecisions.CrystalReports.Engine): a report document.
// There is no renderer here. The document keeps what the code hands it (the report's file or embedded
// resource name, its data sources and its parameter values), and its export writes a plain text file
// that lists them. A report's definition, where it has one, is such a listing: the report file, or for
// a compiled report its embedded resource, names the report's tables under a line "Data source:".
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using CrystalDecisions.ReportAppServer.ClientDoc;
using CrystalDecisions.Shared;

namespace CrystalDecisions.CrystalReports.Engine
{
    public class ReportDocument : Component
    {
        private readonly ParameterFields parameterFields = new ParameterFields();
        private readonly Database database = new Database();
        private readonly ReportDefinition reportDefinition = new ReportDefinition();
        private readonly DataDefinition dataDefinition;
        private readonly Subreports subreports = new Subreports();
        private readonly PrintOptions printOptions = new PrintOptions();
        private readonly ISCDReportClientDocument reportClientDocument = new ISCDReportClientDocument();
        private string name;
        private bool definitionRead;

        public ReportDocument()
        {
            dataDefinition = new DataDefinition(parameterFields);
        }

        /// <summary>The .rpt file given to Load, if any.</summary>
        private string FileName { get; set; }

        /// <summary>The report's name: the file or resource name without its extension.</summary>
        public virtual string Name
        {
            get { return name ?? Path.GetFileNameWithoutExtension(FileName ?? string.Empty); }
            set { name = value; }
        }

        public bool IsSubreport { get; protected set; }

        public ParameterFields ParameterFields
        {
            get { return parameterFields; }
        }

        public DataDefinition DataDefinition
        {
            get { return dataDefinition; }
        }

        public ReportDefinition ReportDefinition
        {
            get { return reportDefinition; }
        }

        public Database Database
        {
            get
            {
                ReadDefinition();
                return database;
            }
        }

        public Subreports Subreports
        {
            get { return subreports; }
        }

        public PrintOptions PrintOptions
        {
            get { return printOptions; }
        }

        public ISCDReportClientDocument ReportClientDocument
        {
            get { return reportClientDocument; }
        }

        /// <summary>Takes the report file; its tables are read from it when the report's data is first reached.</summary>
        public virtual void Load(string filename)
        {
            FileName = filename;
            definitionRead = false;
        }

        /// <summary>Opens the report's definition: the loaded report file, or null when there is none.</summary>
        protected virtual Stream OpenDefinition()
        {
            return FileName != null && File.Exists(FileName) ? File.OpenRead(FileName) : null;
        }

        /// <summary>Adds the tables that the definition lists, each on an indented line under "Data source:".</summary>
        private void ReadDefinition()
        {
            if (definitionRead)
            {
                return;
            }

            definitionRead = true;
            using (Stream stream = OpenDefinition())
            {
                if (stream == null)
                {
                    return;
                }

                StreamReader reader = new StreamReader(stream);
                bool inTables = false;
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    if (inTables && line.StartsWith("  ", StringComparison.Ordinal) && line.Trim().Length > 0)
                    {
                        database.Tables.GetOrAdd(line.Split(':')[0].Trim());
                    }
                    else
                    {
                        inTables = line == "Data source:";
                    }
                }
            }
        }

        /// <summary>
        /// Binds data to the report: each table of a DataSet to the report table of the same name, a single
        /// DataTable or list to the report's first table. A report with no table yet takes the table's name.
        /// </summary>
        public void SetDataSource(object dataSource)
        {
            DataSet dataSet = dataSource as DataSet;
            if (dataSet != null)
            {
                foreach (DataTable table in dataSet.Tables)
                {
                    Database.Tables.GetOrAdd(table.TableName).SetDataSource(table);
                }

                return;
            }

            string tableName = dataSource is DataTable ? ((DataTable)dataSource).TableName : "Table";
            Table first = Database.Tables.Count > 0 ? Database.Tables[0] : Database.Tables.GetOrAdd(tableName);
            first.SetDataSource(dataSource);
        }

        /// <summary>Gives a parameter one value, in place of any it held.</summary>
        public void SetParameterValue(string name, object val)
        {
            ParameterField field = parameterFields.Find(name, null);
            field.CurrentValues.Clear();
            field.CurrentValues.Add(new ParameterDiscreteValue { Value = val });
        }

        /// <summary>Writes the export file: a text listing of what the report was given.</summary>
        public virtual void ExportToDisk(ExportFormatType formatType, string fileName)
        {
            File.WriteAllText(fileName, Describe(formatType));
        }

        /// <summary>
        /// Saves the report as a report file: a copy of the loaded .rpt file, or, for a report that
        /// has none, the text listing of what it was given.
        /// </summary>
        public void SaveAs(string filename)
        {
            if (FileName != null && File.Exists(FileName))
            {
                File.Copy(FileName, filename, true);
                return;
            }

            File.WriteAllText(filename, Describe(ExportFormatType.CrystalReport));
        }

        /// <summary>Releases the report; the stand-in holds nothing to release.</summary>
        public void Close()
        {
        }

        /// <summary>Reloads the report's data; the stand-in keeps no saved data, so what it was handed stays.</summary>
        public void Refresh()
        {
        }

        internal string Describe(ExportFormatType formatType)
        {
            StringBuilder text = new StringBuilder();
            text.AppendLine("Report: " + Name);
            ReportClass reportClass = this as ReportClass;
            if (reportClass != null)
            {
                text.AppendLine("Resource: " + reportClass.FullResourceName);
            }
            else if (FileName != null)
            {
                text.AppendLine("File: " + FileName);
            }

            text.AppendLine("Format: " + formatType);
            AppendContents(text, string.Empty);
            foreach (ReportDocument subreport in subreports)
            {
                text.AppendLine("Subreport: " + subreport.Name);
                subreport.AppendContents(text, "  ");
            }

            return text.ToString();
        }

        private void AppendContents(StringBuilder text, string indent)
        {
            text.AppendLine(indent + "Parameters:");
            foreach (ParameterField field in parameterFields)
            {
                string values = string.Join(", ", field.CurrentValues.Cast<ParameterValue>().Select(v => FormatValue(v)));
                text.AppendLine(indent + "  " + field.Name + " = " + values);
            }

            text.AppendLine(indent + "Data source:");
            foreach (Table table in Database.Tables)
            {
                text.AppendLine(indent + "  " + table.Name + ": " + table.RowCount.ToString(CultureInfo.InvariantCulture) + " rows");
            }
        }

        private static string FormatValue(ParameterValue value)
        {
            ParameterDiscreteValue discrete = value as ParameterDiscreteValue;
            return discrete == null ? Convert.ToString(value, CultureInfo.InvariantCulture) : Convert.ToString(discrete.Value, CultureInfo.InvariantCulture);
        }
    }

    /// <summary>A report compiled into an assembly, named by its embedded resource.</summary>
    public class ReportClass : ReportDocument
    {
        public virtual string ResourceName { get; set; }

        public virtual bool NewGenerator { get; set; }

        public virtual string FullResourceName { get; set; }

        public override string Name
        {
            get { return Path.GetFileNameWithoutExtension(ResourceName ?? string.Empty); }
            set { }
        }

        /// <summary>Opens the report's embedded definition, named by FullResourceName, or null when it has none.</summary>
        protected override Stream OpenDefinition()
        {
            return FullResourceName == null ? null : GetType().Assembly.GetManifestResourceStream(FullResourceName);
        }
    }

    /// <summary>The subreports of a report.</summary>
    public class Subreports : IEnumerable
    {
        private readonly System.Collections.Generic.List<ReportDocument> reports = new System.Collections.Generic.List<ReportDocument>();

        public int Count
        {
            get { return reports.Count; }
        }

        public ReportDocument this[int index]
        {
            get { return reports[index]; }
        }

        public IEnumerator GetEnumerator()
        {
            return reports.GetEnumerator();
        }
    }

    /// <summary>Thrown by the report engine.</summary>
    public class EngineException : Exception
    {
        public EngineException(string message)
            : base(message)
        {
        }
    }
}
