/*
 * Builds Crystal Reports documents and fills them for the client. A report is either loaded from
 * an .rpt file under ReportDirectory or created from a compiled report class found by name, and a
 * Detail, Summary or Condensed view is chosen by adding a DTL, SMR or CND suffix. Data is bound
 * through SetAllDataSources, which matches DataSet tables or named sequences to report tables in
 * the main report and its direct subreports. Parameters come from an XML limits string in
 * SetReportParameters, or by name in PassParametersToReport. SetParameterDefaults and the tail of
 * SetReportParameters only touch parameters that still have no current value, so they keep
 * whatever was set before them. Other helpers scale company logos, save downloaded report files,
 * turn objects into a DataTable and export a filled report, writing CSV and XML from the DataSet
 * itself.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FCL.Utils;
using static NORDABEX.UMS.FCL.Utils.Enumerations;
using NORDABEX.UMS.SDK.Common.Utils;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Reports;
using Path = System.IO.Path;

namespace NORDABEX.UMS.Shared.Reports
{
    /// <summary>
    /// Stateless apart from ReportDirectory. Every member is static, and the ones taking a this
    /// parameter extend ReportDocument, DataSet or sequences of ReportDataSource.
    /// </summary>
    public static class SharedReportingUtils
    {
        /// <summary>
        /// Resolved once from the application base directory. The trailing backslash is needed
        /// because SaveReportToLocalMachine appends file names by plain string concatenation;
        /// Path.Combine in GetReportDocument works either way.
        /// </summary>
        public static readonly string ReportDirectory = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"Reports\");

        /// <summary>
        /// System reports are compiled classes created by type name; any other report is loaded
        /// from its .rpt file in ReportDirectory. For example, ReportFileName "Usage.rpt" with
        /// ReportView.Summary loads ReportDirectory\UsageSMR.rpt, while a system report named
        /// "Usage" with the same view creates the class UsageSMR.
        /// </summary>
        public static ReportDocument GetReportDocument(ReportList report, ReportView reportView)
        {
            if (report.IsSystem)
            {
                return GetSystemReportDocument(report.ReportFileName, reportView);
            }

            // Any folder part of ReportFileName is dropped here, so the file is always looked for
            // directly in ReportDirectory.
            string reportName = AppendReportViewAndFileExtension(report.ReportFileName, reportView);
            string workspacePath = Path.Combine(ReportDirectory, reportName);
            ReportDocument reportDocument = new ReportDocument();
            // Load reads the file at this point, so it must already exist on the local machine,
            // for example after SaveReportToLocalMachine has written it.
            reportDocument.Load(workspacePath);
            return reportDocument;
        }

        /// <summary>
        /// Unlike AppendReportViewAndFileExtension, no extension is stripped or added: the suffix
        /// goes straight onto the given name, which must then be a type name. If neither lookup in
        /// GetTypeFromName finds the type, a null Type reaches Activator.CreateInstance, which
        /// throws ArgumentNullException.
        /// </summary>
        public static ReportDocument GetSystemReportDocument(string reportFilename, ReportView reportView)
        {
            var reportName = reportFilename;
            // ReportView.NA, and any value other than the three views, leaves the name as given.
            if (reportView != ReportView.NA)
            {
                if (reportView == ReportView.Detail)
                {
                    reportName += "DTL";
                }

                if (reportView == ReportView.Summary)
                {
                    reportName += "SMR";
                }

                if (reportView == ReportView.Condensed)
                {
                    reportName += "CND";
                }
            }

            return GetReportDocumentFromType(GetTypeFromName(reportName));
        }

        /// <summary>
        /// Returns null when both lookups fail; callers get no exception from here and must handle
        /// the null themselves.
        /// </summary>
        public static Type GetTypeFromName(string typeName)
        {
            // Type.GetType with a bare name only searches the calling assembly and mscorlib. The
            // fallback adds the namespace and looks in the assembly that holds the report types.
            var reportType = Type.GetType(typeName);

            // If regular type coding failed, attempt to resolve the assembly.
            // This should only resolve against the NORDABEX.UMS.Client.Reports namespace.
            if (reportType == null)
            {
                // Assembly.GetType with one argument returns null instead of throwing when the
                // name is unknown, so a miss here falls through to the return.
                reportType = typeof(SharedReportingUtils).Assembly.GetType("NORDABEX.UMS.Client.Reports." + typeName);
            }

            return reportType;
        }

        /// <summary>
        /// The type needs a public parameterless constructor and must derive from ReportDocument;
        /// otherwise CreateInstance or the cast throws.
        /// </summary>
        public static ReportDocument GetReportDocumentFromType(Type type)
        {
            return (ReportDocument)Activator.CreateInstance(type);
        }

        /// <summary>
        /// Builds the on-disk file name for a view by putting the suffix between the base name and
        /// the extension. For example, "Usage.rpt" with Condensed gives "UsageCND.rpt", "Usage"
        /// with Detail gives "UsageDTL.rpt" because a missing extension becomes ".rpt", and
        /// "Usage.rpt" with NA stays "Usage.rpt".
        /// </summary>
        public static string AppendReportViewAndFileExtension(string reportFilename, ReportView reportView)
        {
            // GetFileNameWithoutExtension also removes any folder, so the result is a bare file
            // name even if the input held a path.
            var reportName = Path.GetFileNameWithoutExtension(reportFilename);
            var extension = Path.GetExtension(reportFilename);

            //crystal report file extension may be lost during spitapart->merge operation
            if (string.IsNullOrEmpty(extension))
            {
                extension = ".rpt";
            }

            // Values outside the listed cases reach default and get no suffix, the same as NA.
            switch (reportView)
            {
                case ReportView.Summary:
                    reportFilename = reportName + "SMR" + extension;
                    break;
                case ReportView.Condensed:
                    reportFilename = reportName + "CND" + extension;
                    break;
                case ReportView.Detail:
                    reportFilename = reportName + "DTL" + extension;
                    break;
                case ReportView.NA:
                default:
                    reportFilename = reportName + extension;
                    break;
            }

            return reportFilename;
        }

        /// <summary>
        /// Setting Normal clears every attribute, not only ReadOnly. A missing file is left alone.
        /// This runs before an overwrite because File.WriteAllBytes throws
        /// UnauthorizedAccessException on a read-only file.
        /// </summary>
        public static void MakeFileNormalIfReadOnly(string fullFilePath)
        {
            if (File.Exists(fullFilePath) && (File.GetAttributes(fullFilePath) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
            {
                File.SetAttributes(fullFilePath, FileAttributes.Normal);
            }
        }

        /// <summary>
        /// Scales every blob field object whose name contains CompanyLogo in any letter case, using
        /// the single logo from the metadata. Subreports are walked only from a main report; the
        /// call for a subreport looks for no further subreports, so the recursion goes one level
        /// deep.
        /// </summary>
        public static void ScaleCompanyLogos(ReportDocument reportDocument, ReportMetadata metadata)
        {
            foreach (ReportObject item in reportDocument.ReportDefinition.ReportObjects)
            {
                if (item.Kind == ReportObjectKind.BlobFieldObject && item.Name.ToUpper().Contains("CompanyLogo".ToUpper()))
                {
                    ScaleCompanyLogo(item, metadata.CompanyLogo);
                }
            }

            if (!reportDocument.IsSubreport)
            {
                foreach (ReportDocument subreport in reportDocument.Subreports)
                {
                    ScaleCompanyLogos(subreport, metadata);
                }
            }
        }

        /// <summary>
        /// A null image leaves the object unchanged. Otherwise the object's height is kept and its
        /// width is set to match the image's aspect ratio. If that width would exceed the original
        /// box, the width is pinned to the original and the height is reduced instead, so the logo
        /// stays within the original bounds in both cases.
        /// </summary>
        public static void ScaleCompanyLogo(ReportObject crystalImage, byte[] image)
        {
            // Set default scaling.
            if (image != null)
            {
                // The decoded image is used only for its pixel width and height.
                System.Drawing.Image bImg = ConvertByteArrayToImage(image);
                int originalWidth = crystalImage.Width;
                int originalHeight = crystalImage.Height;

                // Prior to resizing the image of the Crystal Report, set the EnableCanGrow to True.
                crystalImage.ObjectFormat.EnableCanGrow = true;

                // Worked example: a 1440 by 720 box and a 400 by 100 pixel logo give 720 / 100 *
                // 400 = 2880 for the width.
                crystalImage.Width = Convert.ToInt32((((double)crystalImage.Height / bImg.Height) * bImg.Width));

                // If the width of the Crystal Report image exceeds its bounds, shrink it back and keep the aspect ratio.
                if (crystalImage.Width > originalWidth)
                {
                    // intWidth keeps the too-wide value because the next line overwrites Width.
                    // Continuing the example, the width becomes 1440 and the height 1440 / 2880 *
                    // 720 = 360, the same 4:1 ratio as the logo.
                    int intWidth = crystalImage.Width;
                    crystalImage.Width = originalWidth;
                    crystalImage.Height = Convert.ToInt32((((double)originalWidth / intWidth) * crystalImage.Height));
                }

                // Can Grow is switched off after resizing, whatever its setting was before this
                // method ran.
                crystalImage.ObjectFormat.EnableCanGrow = false;
            }
        }

        /// <summary>
        /// The MemoryStream is not disposed here, because GDI+ requires the source stream to stay
        /// open for as long as the returned Image is used.
        /// </summary>
        public static System.Drawing.Image ConvertByteArrayToImage(byte[] bytes)
        {
            MemoryStream ms = new MemoryStream(bytes);
            return System.Drawing.Image.FromStream(ms);
        }

        /// <summary>
        /// Turns a sequence of objects into a DataTable with one column per public instance
        /// property of the first element's runtime type and one row per element. A null source
        /// gives an empty table. Every failure is swallowed and also yields an empty table with no
        /// columns. This covers an empty sequence or a null first element (GetType on null), a
        /// later element of an unrelated type (GetValue throws), and a Nullable&lt;T&gt; property,
        /// which DataColumn rejects.
        /// </summary>
        public static DataTable ToDataTable(IEnumerable dataSource)
        {
            try
            {
                if (dataSource == null)
                {
                    return new DataTable();
                }

                DataTable table = new DataTable();

                List<object> list = dataSource.Cast<object>().ToList();

                // All rows are read through these same PropertyInfo objects, so the column order
                // here and the value order below line up by index.
                PropertyInfo[] propertyInfo = list.FirstOrDefault().GetType().GetProperties();
                foreach (var temp in propertyInfo.Select(t => t))
                {
                    table.Columns.Add(temp.Name, temp.PropertyType);
                }

                foreach (var t in list)
                {
                    // values[i] belongs to column i because both come from propertyInfo in the
                    // same order.
                    object[] values = new object[propertyInfo.Length];
                    for (int i = 0; i < propertyInfo.Length; i++)
                    {
                        values[i] = propertyInfo[i].GetValue(t, null);
                    }

                    table.Rows.Add(values);
                }
                return table;
            }
            catch
            {
                return new DataTable();
            }
        }

        /// <summary>
        /// Sets each parameter by name on the report document. Null entries are skipped, and when
        /// two entries share a name the later one is applied last.
        /// </summary>
        public static void PassParametersToReport(ReportDocument reportDocument, IEnumerable<ReportParameter> reportParameters)
        {
            foreach (var parameter in reportParameters)
            {
                if (parameter == null)
                {
                    continue;
                }
                reportDocument.SetParameterValue(parameter.Name, parameter.Value);
            }
        }

        /// <summary>
        /// Routes each source by its runtime type. A DataSet is matched to report tables by table
        /// name, or used whole for single-table reports, in the report and its subreports; anything
        /// else is bound by the source's Name to a report table of that name. With no sources the
        /// report is left unchanged.
        /// </summary>
        public static void SetAllDataSources(ReportDocument reportDocument, params ReportDataSource[] reportDataSources)
        {
            foreach (ReportDataSource reportDataSource in reportDataSources)
            {
                if (reportDataSource.DataSource is DataSet)
                {
                    SetReportAndSubReportDataSource(reportDocument, reportDataSource.DataSource as DataSet);
                }
                else
                {
                    // A source that is not an IEnumerable reaches SetDataSource as null through
                    // the as cast.
                    SetDataSource(reportDocument, reportDataSource.Name, reportDataSource.DataSource as IEnumerable);
                }
            }
        }

        /// <summary>
        /// Binds the sequence to the table whose name equals dataSourceName exactly, including
        /// case, first in this report and then in each subreport of a main report. A report without
        /// such a table is skipped silently. Each recursive call has its own try, so a failing
        /// subreport does not stop its siblings, but an exception on the main report's own table
        /// skips all of its subreports.
        /// </summary>
        public static void SetDataSource(ReportDocument reportDocument, string dataSourceName, IEnumerable dataSource)
        {
            try
            {
                if (reportDocument.Database.Tables.OfType<Table>().Any(t => t.Name.Equals(dataSourceName)))
                {
                    reportDocument.Database.Tables[dataSourceName].SetDataSource(dataSource);
                }

                if (!reportDocument.IsSubreport)
                {
                    foreach (ReportDocument subreport in reportDocument.Subreports)
                    {
                        SetDataSource(subreport, dataSourceName, dataSource);
                    }
                }
            }
            catch (Exception)
            {
                // Ignore no data source or no tables errors. Downstream code handles that the
                // data source is empty.
            }
        }

        /// <summary>
        /// The main report and each of its direct subreports draw on the same DataSet
        /// independently, each by the rules of the private SetDataSource below. Nothing here
        /// catches exceptions, unlike the IEnumerable overload.
        /// </summary>
        public static void SetReportAndSubReportDataSource(ReportDocument rdc, DataSet dataSource)
        {
            SetDataSource(rdc, dataSource);

            if (!rdc.IsSubreport)
            {
                foreach (ReportDocument subreport in rdc.Subreports)
                {
                    SetDataSource(subreport, dataSource);
                }
            }
        }

        /// <summary>
        /// A report with more than one table gets each table whose name is present in the DataSet;
        /// report tables without a match keep their previous source. A report with one table, or
        /// none, is bound as a whole to the DataSet's first table regardless of its name, so a
        /// DataSet with no tables throws here.
        /// </summary>
        private static void SetDataSource(ReportDocument rdc, DataSet dataSource)
        {
            if (rdc.Database.Tables.Count > 1)
            {
                foreach (Table table in rdc.Database.Tables)
                {
                    if (dataSource.Tables.Contains(table.Name))
                    {
                        SetDataSource(table, dataSource.Tables[table.Name]);
                    }
                }
            }
            else
            {
                rdc.SetDataSource(dataSource.Tables[0]);
            }
        }

        /// <summary>
        /// Public single-table entry point, also used above for each matched table.
        /// </summary>
        public static void SetDataSource(Table table, DataTable dataSource)
        {
            table.SetDataSource(dataSource);
        }

        /// <summary>
        /// Applies an XML limits document to the report's parameter fields in four stages. A switch
        /// over known element names builds display strings for specific prm parameters, then
        /// prmCompanyName and prmReportView are set. A generic pass then copies each element's text
        /// into the parameter whose name matches after the first three characters, and a fallback
        /// gives unfilled parameters a default. A null or empty string returns at once, so no
        /// fallback values are set. Nothing is caught at method level, so XML, parse and lookup
        /// errors leave the method with the parameters partly set.
        /// </summary>
        public static void SetReportParameters(this ReportDocument report, string xmlLimits, ReportView reportView, string companyName)
        {
            if (string.IsNullOrEmpty(xmlLimits))
            {
                return;
            }

            // Separators for joining the values of repeated elements. Their exact spacing ends up
            // in the report text, so lists built with equalOperator or with the bare orOperator
            // read differently from those built with blank + orOperator + blank.
            string blank = " ";
            string equalOperator = "ON Equal";
            string orOperator = "OR";
            string equalSheetValueOperator = " ON Equal ";
            string beforeOperator = " Before ";
            string afterOperator = "After";
            string revenueClass = "RevenueClass";
            string route = "Route";
            string property = "PropertyName";
            string cycle = "Cycle";
            string accountNo = "AccountNo";
            string locationNo = "LocationNo";
            XmlDocument doc = new XmlDocument();
            // With no resolver, LoadXml does not fetch external DTDs or entities referenced by the
            // limits text.
            doc.XmlResolver = null;

            // Each builder collects the values of all elements of one kind across the loop, so a
            // parameter ends with every value seen so far, not just the last.
            StringBuilder sbRevenueClass = new StringBuilder();
            StringBuilder sbRoute = new StringBuilder();
            StringBuilder sbCycle = new StringBuilder();
            StringBuilder sbProperty = new StringBuilder();
            StringBuilder sbCustomerUDC = new StringBuilder();
            StringBuilder sbLocation = new StringBuilder();
            StringBuilder sbUtilityStatus = new StringBuilder();

            ParameterField field = null;
            ParameterDiscreteValue dValue = new ParameterDiscreteValue();
            XmlNode node;
            // Shared by all ServiceRateCode elements so that each one can be appended to the text
            // of the earlier ones.
            string filterServiceRate = string.Empty;

            try
            {
                string xmlRptParams = xmlLimits;

                doc.LoadXml(xmlRptParams);
                XmlNode docNode = doc.DocumentElement;
                // The enumerator visits only the root's direct children; values inside them are
                // read through SelectSingleNode on each child.
                IEnumerator ienum = docNode.GetEnumerator();

                while (ienum.MoveNext())
                {
                    node = (XmlNode)ienum.Current;
                    // Empty elements are skipped. An element holding only text still counts, since
                    // its text node is a child.
                    if (node.HasChildNodes)
                    {
                        switch (node.Name)
                        {
                            // Repeated tblUtilityStatus elements build one value, so "Active" then
                            // "Final" gives "Active OR Final". The parameter's current values are
                            // replaced on each element, so only the full list remains. A missing
                            // UtilityStatus child throws NullReferenceException.
                            case "tblUtilityStatus":
                                if (sbUtilityStatus.ToString().Equals(string.Empty))
                                {
                                    sbUtilityStatus.Append(node.SelectSingleNode("UtilityStatus").InnerText);
                                }
                                else
                                {
                                    sbUtilityStatus.Append(blank);
                                    sbUtilityStatus.Append(orOperator);
                                    sbUtilityStatus.Append(blank);
                                    sbUtilityStatus.Append(node.SelectSingleNode("UtilityStatus").InnerText);
                                }

                                field = null;
                                dValue = null;

                                field = report.ParameterFields.Find("prmUtilityStatus", null);
                                dValue = new ParameterDiscreteValue();

                                if (!sbUtilityStatus.Equals(string.Empty))
                                {
                                    dValue.Value = sbUtilityStatus.ToString();
                                }
                                else
                                {
                                    dValue.Value = string.Empty;
                                }

                                if (field == null)
                                {
                                    continue;
                                }


                                if (field.CurrentValues.Count > 0)
                                {
                                    field.CurrentValues.Clear();
                                    field.CurrentValues.Add(dValue);
                                }
                                else
                                {
                                    field.CurrentValues.Add(dValue);
                                }

                                continue;
                            // Each element adds one more current value without clearing, so
                            // repeated elements leave several values. The generic pass after the
                            // loop later folds them into one OR-joined string, because
                            // tblUtilityActiveStatus and prmUtilityActiveStatus agree after their
                            // first three characters. A missing child gives an empty value.
                            case "tblUtilityActiveStatus":
                                field = null;
                                dValue = null;

                                field = report.ParameterFields.Find("prmUtilityActiveStatus", null);
                                dValue = new ParameterDiscreteValue();
                                dValue.Value = node.SelectSingleNode("UtilityActiveStatus") != null
                                    ? node.SelectSingleNode("UtilityActiveStatus").InnerText
                                    : string.Empty;

                                if (field == null)
                                {
                                    continue;
                                }

                                field.CurrentValues.Add(dValue);
                                continue;
                            // Each SortBy element adds its OrderByDisplay text as another current
                            // value; a missing child gives an empty value.
                            case "SortBy":
                                field = null;
                                dValue = null;

                                field = report.ParameterFields.Find("prmSortCriteria", null);
                                dValue = new ParameterDiscreteValue();
                                dValue.Value = node.SelectSingleNode("OrderByDisplay") != null
                                    ? node.SelectSingleNode("OrderByDisplay").InnerText
                                    : string.Empty;

                                if (field == null)
                                {
                                    continue;
                                }

                                field.CurrentValues.Add(dValue);
                                continue;
                            // Builds "Service AND RateCode" plus an optional date clause chosen by
                            // EqualitySearchOptionsID: 1 adds the ON Equal text, 2 adds Before and
                            // 3 adds After, each followed by the date in the current culture's
                            // short format. Any other ID adds no date. The Service, RateCode and
                            // EqualitySearchOptionsID children are required, and DateServiceOn
                            // must parse with DateTime.Parse when the ID is 1 to 3; otherwise this
                            // throws.
                            case "ServiceRateCode":
                                field = null;
                                dValue = null;

                                field = report.ParameterFields.Find("prmFilterServiceRoute", null);
                                dValue = new ParameterDiscreteValue();
                                StringBuilder filterServiceRateBuilder = new StringBuilder();

                                filterServiceRateBuilder.Append(node.SelectSingleNode("Service").InnerText);
                                filterServiceRateBuilder.Append(" AND ");
                                filterServiceRateBuilder.Append(node.SelectSingleNode("RateCode").InnerText);

                                if (node.SelectSingleNode("EqualitySearchOptionsID").InnerText == "1")
                                {
                                    filterServiceRateBuilder.Append(equalSheetValueOperator);
                                    filterServiceRateBuilder.Append(" ");
                                    DateTime serviceDate = DateTime.Parse(node.SelectSingleNode("DateServiceOn").InnerText);
                                    filterServiceRateBuilder.Append(serviceDate.ToShortDateString());
                                }
                                else if (node.SelectSingleNode("EqualitySearchOptionsID").InnerText == "2")
                                {
                                    filterServiceRateBuilder.Append(beforeOperator);
                                    filterServiceRateBuilder.Append(" ");
                                    DateTime serviceDate = DateTime.Parse(node.SelectSingleNode("DateServiceOn").InnerText);
                                    filterServiceRateBuilder.Append(serviceDate.ToShortDateString());
                                }
                                else if (node.SelectSingleNode("EqualitySearchOptionsID").InnerText == "3")
                                {
                                    filterServiceRateBuilder.Append(afterOperator);
                                    filterServiceRateBuilder.Append(" ");
                                    DateTime serviceDate = DateTime.Parse(node.SelectSingleNode("DateServiceOn").InnerText);
                                    filterServiceRateBuilder.Append(serviceDate.ToShortDateString());
                                }

                                if (field != null)
                                {
                                    if (field.CurrentValues.Count > 0)
                                    {
                                        // When the field already has a value, the new clause is
                                        // appended to filterServiceRate on a new line and the
                                        // field's values are replaced, so two elements end as one
                                        // value "clause1\nclause2".
                                        filterServiceRate = filterServiceRate + "\n" + filterServiceRateBuilder.ToString();
                                        field.CurrentValues.Clear();
                                        dValue.Value = filterServiceRate;
                                    }
                                    else
                                    {
                                        filterServiceRate = filterServiceRateBuilder.ToString();
                                        dValue.Value = filterServiceRate;
                                    }
                                }
                                else
                                {
                                    dValue.Value = string.Empty;
                                }

                                if (field == null)
                                {
                                    continue;
                                }

                                field.CurrentValues.Add(dValue);
                                continue;
                            // Works like tblUtilityStatus: UDCVal texts are joined with " OR " and
                            // the parameter is replaced with the whole list on every element.
                            case "LocationUDC":
                                if (sbLocation.ToString().Equals(string.Empty))
                                {
                                    sbLocation.Append(node.SelectSingleNode("UDCVal").InnerText);
                                }
                                else
                                {
                                    sbLocation.Append(blank);
                                    sbLocation.Append(orOperator);
                                    sbLocation.Append(blank);
                                    sbLocation.Append(node.SelectSingleNode("UDCVal").InnerText);
                                }

                                field = null;
                                dValue = null;

                                field = report.ParameterFields.Find("prmLocationUDC", null);
                                dValue = new ParameterDiscreteValue();

                                if (!sbLocation.Equals(string.Empty))
                                {
                                    dValue.Value = sbLocation.ToString();
                                }
                                else
                                {
                                    dValue.Value = string.Empty;
                                }

                                if (field == null)
                                {
                                    continue;
                                }

                                if (field.CurrentValues.Count > 0)
                                {
                                    field.CurrentValues.Clear();
                                    field.CurrentValues.Add(dValue);
                                }
                                else
                                {
                                    field.CurrentValues.Add(dValue);
                                }

                                continue;
                            // Same accumulation as LocationUDC, kept in its own builder and
                            // written to prmCustomerUDC.
                            case "CustomerUDC":
                                if (sbCustomerUDC.ToString().Equals(string.Empty))
                                {
                                    sbCustomerUDC.Append(node.SelectSingleNode("UDCVal").InnerText);
                                }
                                else
                                {
                                    sbCustomerUDC.Append(blank);
                                    sbCustomerUDC.Append(orOperator);
                                    sbCustomerUDC.Append(blank);
                                    sbCustomerUDC.Append(node.SelectSingleNode("UDCVal").InnerText);
                                }

                                field = null;
                                dValue = null;

                                field = report.ParameterFields.Find("prmCustomerUDC", null);
                                dValue = new ParameterDiscreteValue();

                                if (!sbCustomerUDC.Equals(string.Empty))
                                {
                                    dValue.Value = sbCustomerUDC.ToString();
                                }
                                else
                                {
                                    dValue.Value = string.Empty;
                                }

                                if (field == null)
                                {
                                    continue;
                                }

                                if (field.CurrentValues.Count > 0)
                                {
                                    field.CurrentValues.Clear();
                                    field.CurrentValues.Add(dValue);
                                }
                                else
                                {
                                    field.CurrentValues.Add(dValue);
                                }

                                continue;
                            // Revenue classes accumulate like utility statuses, but values are
                            // joined with orOperator followed by a single blank.
                            case "tblRevenueClass":
                                if (sbRevenueClass.ToString().Equals(string.Empty))
                                {
                                    sbRevenueClass.Append(node.SelectSingleNode(revenueClass).InnerText);
                                }
                                else
                                {
                                    sbRevenueClass.Append(orOperator);
                                    sbRevenueClass.Append(blank);
                                    sbRevenueClass.Append(node.SelectSingleNode(revenueClass).InnerText);
                                }

                                field = null;
                                dValue = null;

                                field = report.ParameterFields.Find("prmFilterRevenueClass", null);
                                dValue = new ParameterDiscreteValue();

                                if (!sbRevenueClass.Equals(string.Empty))
                                {
                                    dValue.Value = sbRevenueClass.ToString();
                                }
                                else
                                {
                                    dValue.Value = string.Empty;
                                }

                                if (field == null)
                                {
                                    continue;
                                }

                                if (field.CurrentValues.Count > 0)
                                {
                                    field.CurrentValues.Clear();
                                    field.CurrentValues.Add(dValue);
                                }
                                else
                                {
                                    field.CurrentValues.Add(dValue);
                                }

                                continue;
                            // One element fills two parameters: AccountNo goes into
                            // prmLimitCustomer and LocationNo into prmLimitLocation, each as an
                            // added value, with an empty string for a missing child. The second
                            // lookup runs even when the first parameter is absent.
                            case "CustLoc":
                                field = null;
                                dValue = null;

                                field = report.ParameterFields.Find("prmLimitCustomer", null);
                                dValue = new ParameterDiscreteValue();
                                if (field != null)
                                {
                                    if (node.SelectSingleNode(accountNo) != null)
                                    {
                                        dValue.Value = node.SelectSingleNode(accountNo).InnerText;
                                    }
                                    else
                                    {
                                        dValue.Value = string.Empty;
                                    }

                                    field.CurrentValues.Add(dValue);
                                }

                                field = null;
                                dValue = null;

                                field = report.ParameterFields.Find("prmLimitLocation", null);
                                dValue = new ParameterDiscreteValue();

                                if (field == null)
                                {
                                    continue;
                                }

                                if (node.SelectSingleNode(locationNo) != null)
                                {
                                    dValue.Value = node.SelectSingleNode(locationNo).InnerText;
                                }
                                else
                                {
                                    dValue.Value = string.Empty;
                                }

                                field.CurrentValues.Add(dValue);
                                continue;
                            // Routes, and cycles below, are joined with equalOperator and a blank,
                            // and the parameter is replaced with the whole text on each element.
                            case "tblRoute":
                                if (sbRoute.ToString().Equals(string.Empty))
                                {
                                    sbRoute.Append(node.SelectSingleNode(route).InnerText);
                                }
                                else
                                {
                                    sbRoute.Append(equalOperator);
                                    sbRoute.Append(blank);
                                    sbRoute.Append(node.SelectSingleNode(route).InnerText);
                                }

                                field = null;
                                dValue = null;

                                field = report.ParameterFields.Find("prmLimitRoute", null);
                                dValue = new ParameterDiscreteValue();

                                if (!sbRoute.Equals(string.Empty))
                                {
                                    dValue.Value = sbRoute.ToString();
                                }
                                else
                                {
                                    dValue.Value = string.Empty;
                                }

                                if (field == null)
                                {
                                    continue;
                                }

                                if (field.CurrentValues.Count > 0)
                                {
                                    field.CurrentValues.Clear();
                                    field.CurrentValues.Add(dValue);
                                }
                                else
                                {
                                    field.CurrentValues.Add(dValue);
                                }

                                continue;
                            case "tblCycle":
                                if (sbCycle.ToString().Equals(string.Empty))
                                {
                                    sbCycle.Append(node.SelectSingleNode(cycle).InnerText);
                                }
                                else
                                {
                                    sbCycle.Append(equalOperator);
                                    sbCycle.Append(blank);
                                    sbCycle.Append(node.SelectSingleNode(cycle).InnerText);
                                }

                                field = null;
                                dValue = null;

                                field = report.ParameterFields.Find("prmLimitCycle", null);
                                dValue = new ParameterDiscreteValue();

                                if (!sbCycle.Equals(string.Empty))
                                {
                                    dValue.Value = sbCycle.ToString();
                                }
                                else
                                {
                                    dValue.Value = string.Empty;
                                }

                                if (field == null)
                                {
                                    continue;
                                }

                                if (field.CurrentValues.Count > 0)
                                {
                                    field.CurrentValues.Clear();
                                    field.CurrentValues.Add(dValue);
                                }
                                else
                                {
                                    field.CurrentValues.Add(dValue);
                                }

                                continue;
                            // Only elements with a PropertyName child add to the community list,
                            // but every tblLocation element applies the current list to
                            // prmLimitCommunity again.
                            case "tblLocation":
                                if (node.SelectSingleNode(property) != null)
                                {
                                    if (sbProperty.ToString().Equals(string.Empty))
                                    {
                                        sbProperty.Append(node.SelectSingleNode(property).InnerText);
                                    }
                                    else
                                    {
                                        sbProperty.Append(equalOperator);
                                        sbProperty.Append(blank);
                                        sbProperty.Append(node.SelectSingleNode(property).InnerText);
                                    }
                                }

                                field = null;
                                dValue = null;

                                field = report.ParameterFields.Find("prmLimitCommunity", null);
                                dValue = new ParameterDiscreteValue();

                                if (!sbProperty.Equals(string.Empty))
                                {
                                    dValue.Value = sbProperty.ToString();
                                }
                                else
                                {
                                    dValue.Value = string.Empty;
                                }

                                if (field == null)
                                {
                                    continue;
                                }

                                if (field.CurrentValues.Count > 0)
                                {
                                    field.CurrentValues.Clear();
                                    field.CurrentValues.Add(dValue);
                                }
                                else
                                {
                                    field.CurrentValues.Add(dValue);
                                }

                                continue;
                            // The AccountNo text, or an empty string when it is absent, is added
                            // to prmLimitBillGroup; both branches below add a value.
                            case "tblCustomer":
                                field = null;
                                dValue = null;
                                field = report.ParameterFields.Find("prmLimitBillGroup", null);
                                dValue = new ParameterDiscreteValue();

                                if (node.SelectSingleNode(accountNo) != null)
                                {
                                    dValue.Value = node.SelectSingleNode(accountNo).InnerText;
                                }
                                else
                                {
                                    dValue.Value = string.Empty;
                                }

                                if (field == null)
                                {
                                    continue;
                                }

                                if (dValue.Value.ToString() != string.Empty)
                                {
                                    field.CurrentValues.Add(dValue);
                                }
                                else
                                {
                                    dValue.Value = string.Empty;
                                    field.CurrentValues.Add(dValue);
                                }

                                continue;
                            // The UtilityStatus text is used only when the element also has an
                            // AccountNo child; otherwise the value is empty. If AccountNo is
                            // present and UtilityStatus is missing, this throws.
                            case "UtilityStatusWaiting":
                                field = null;
                                dValue = null;

                                field = report.ParameterFields.Find("prmUtilityStatusWaiting", null);
                                dValue = new ParameterDiscreteValue();

                                if (node.SelectSingleNode(accountNo) != null)
                                {
                                    dValue.Value = node.SelectSingleNode("UtilityStatus").InnerText;
                                }
                                else
                                {
                                    dValue.Value = string.Empty;
                                }

                                if (field == null)
                                {
                                    continue;
                                }

                                if (dValue.Value.ToString() != string.Empty)
                                {
                                    field.CurrentValues.Add(dValue);
                                }
                                else
                                {
                                    dValue.Value = string.Empty;
                                    field.CurrentValues.Add(dValue);
                                }

                                continue;
                        }
                    }
                }

                // Company name and report view are set after the XML loop, replacing any earlier
                // value. ReportView.NA gives an empty string.
                field = report.ParameterFields.Find("prmCompanyName", null);

                if (field != null)
                {
                    field.CurrentValues.Clear();
                    dValue = new ParameterDiscreteValue();
                    dValue.Value = companyName;
                    field.CurrentValues.Add(dValue);
                }

                field = report.ParameterFields.Find("prmReportView", null);

                if (field != null)
                {
                    field.CurrentValues.Clear();
                    dValue = new ParameterDiscreteValue();
                    // The view's own name (its [EnumMember]), not one of the second names that share its value;
                    // a value with no name gives its own text (its number).
                    dValue.Value = reportView != ReportView.NA
                            ? typeof(ReportView).GetFields().FirstOrDefault(f => f.IsDefined(typeof(System.Runtime.Serialization.EnumMemberAttribute), false) && reportView.Equals(f.GetValue(null)))?.Name ?? reportView.ToString()
                            : string.Empty;
                    field.CurrentValues.Add(dValue);
                }

                // Generic pass. An element with children matches a parameter when both names agree
                // from the fourth character on, so element tblZone matches parameter prmZone, and
                // the value is read from the element's child named Zone. Every parameter name, and
                // every such element name met while scanning, must have at least three characters
                // or Substring throws. Most names handled by the switch differ after three
                // characters (tblCycle versus prmLimitCycle), so those parameters are not touched
                // here.
                foreach (ParameterField value in report.ParameterFields)
                {
                    // The enumerator is created again for each parameter because the one above has
                    // already run to its end.
                    ienum = docNode.GetEnumerator();
                    // currentValue carries the text built for this parameter across all matching
                    // elements, so several elements merge into one value.
                    string currentValue = string.Empty;

                    while (ienum.MoveNext())
                    {
                        node = (XmlNode)ienum.Current;
                        if (node.HasChildNodes)
                        {
                            if (node.Name.Substring(3).Equals(value.Name.Substring(3)))
                            {
                                field = null;
                                field = report.ParameterFields.Find(value.Name, null);

                                // A parameter that already has a value has its values replaced by
                                // the joined text; a value set by the switch above is replaced by
                                // the first element's own text. For example, two elements with
                                // texts 5 and 7 for a string parameter with no value give 5 after
                                // the first, through the branch below, and "5 OR 7" after the
                                // second. Only the first text's lookup is guarded, so a later
                                // element without the child throws.
                                if (value.CurrentValues.Count > 0 && field != null)
                                {
                                    dValue = new ParameterDiscreteValue();
                                    if (currentValue != string.Empty)
                                    {
                                        currentValue = currentValue + blank + orOperator + blank + node.SelectSingleNode(node.Name.Substring(3)).InnerText;
                                    }
                                    else
                                    {
                                        try
                                        {
                                            currentValue = node.SelectSingleNode(node.Name.Substring(3)).InnerText;
                                        }
                                        catch
                                        {
                                            currentValue = string.Empty;
                                        }
                                    }

                                    dValue.Value = currentValue;
                                    field.CurrentValues.Clear();
                                    field.CurrentValues.Add(dValue);
                                    dValue = null;
                                }
                                else if (value.ParameterValueType != ParameterValueKind.DateTimeParameter)
                                {
                                    dValue = null;
                                    dValue = new ParameterDiscreteValue();
                                    try
                                    {
                                        dValue.Value = node.SelectSingleNode(node.Name.Substring(3)).InnerText;
                                    }
                                    catch
                                    {
                                        dValue.Value = string.Empty;
                                    }

                                    currentValue = dValue.Value.ToString();
                                    value.CurrentValues.Add(dValue);
                                }
                                else
                                {
                                    // DateTimeParameter values are parsed with DateTime.Parse
                                    // under the current culture; unparsable text or a missing
                                    // child throws and ends the method.
                                    dValue = null;
                                    dValue = new ParameterDiscreteValue();
                                    dValue.Value = DateTime.Parse(node.SelectSingleNode(node.Name.Substring(3)).InnerText);
                                    currentValue = dValue.Value.ToString();
                                    value.CurrentValues.Add(dValue);
                                }
                            }
                        }
                    }

                    // Fallback for parameters that still have no value. String-like parameters get
                    // their first default value, or an empty string when none is defined. Date and
                    // DateTime parameters of the main report get the fixed DateTime built below.
                    // Boolean parameters, and any whose name starts with "Pm" (case-sensitive, so
                    // "prm" names are not affected), stay empty.
                    if (value.CurrentValues.Count == 0)
                    {
                        if ((value.ParameterValueType != ParameterValueKind.DateTimeParameter
                            && value.ParameterValueType != ParameterValueKind.DateParameter
                            && value.ParameterValueType != ParameterValueKind.BooleanParameter) &&
                            !value.Name.Substring(0, 2).Equals("Pm"))
                        {
                            dValue = null;
                            if (value.DefaultValues.Count == 0)
                            {
                                dValue = new ParameterDiscreteValue();
                                dValue.Value = string.Empty;
                                value.CurrentValues.Add(dValue);
                            }
                            else
                            {
                                dValue = new ParameterDiscreteValue();
                                // Only the first default is used, and it must be a discrete value
                                // for the cast to succeed.
                                dValue.Value = ((ParameterDiscreteValue)value.DefaultValues[0]).Value;
                                value.CurrentValues.Add(dValue);
                            }
                        }
                        else if (value.ParameterValueType == ParameterValueKind.DateTimeParameter
                            || value.ParameterValueType == ParameterValueKind.DateParameter)
                        {
                            if (!value.Name.Substring(0, 2).Equals("Pm")
                                && !report.IsSubreport
                                && report.ParameterFields.Find(value.Name, string.Empty) != null)
                            {
                                dValue = null;
                                dValue = new ParameterDiscreteValue();

                                dValue.Value = new DateTime(1900, 1, 1);
                                value.CurrentValues.Add(dValue);
                            }
                        }
                    }
                }
            }
            finally
            {
                // Only clears local references; exceptions from the try still reach the caller.
                field = null;
                dValue = null;
                doc = null;
                node = null;
            }
        }

        /// <summary>
        /// True when at least one source holds data: a DataSet counts if any of its tables has a
        /// row, and any other source counts if it yields at least one item. An empty sequence gives
        /// false. A source that is neither a DataSet nor an IEnumerable makes Cast throw
        /// ArgumentNullException.
        /// </summary>
        public static bool AnyDataExists(this IEnumerable<ReportDataSource> dataSources)
        {
            return dataSources.Any(p => (p.DataSource is DataSet) ?
                (p.DataSource as DataSet).Tables.Cast<DataTable>().Any(x => x.Rows.Cast<DataRow>().Any()) :
                (p.DataSource as IEnumerable).Cast<object>().Any());
        }

        /// <summary>
        /// Reads the three columns with direct casts, so each must exist and hold a non-null value
        /// of exactly int, string and bool; DBNull or another type throws InvalidCastException.
        /// Only ReportTypeID is filled on the ReportType.
        /// </summary>
        public static ReportList ConvertToReportListModel(DataRow row)
        {
            Models.Reports.ReportType reportType = new Models.Reports.ReportType();
            reportType.ReportTypeID = (int)row["ReportTypeID"];

            ReportList reportList = new ReportList
            {
                ReportFileName = (string)row["ReportFileName"],
                IsSystem = (bool)row["IsSystem"],
                ReportType = reportType
            };

            return reportList;
        }

        /// <summary>
        /// Writes the downloaded bytes into ReportDirectory, overwriting any file of the same name.
        /// The read-only flag is cleared first, since WriteAllBytes cannot overwrite a read-only
        /// file. Existence is checked before writing because the write itself creates the file.
        /// Only a newly created file gets the ACL from SharedUtilities, and an existing file keeps
        /// its ACL.
        /// </summary>
        public static void SaveReportToLocalMachine(string reportFilename, byte[] reportFile)
        {
            // Plain concatenation relies on the trailing backslash in ReportDirectory.
            string workspacePath = ReportDirectory + reportFilename;

            MakeFileNormalIfReadOnly(workspacePath);

            bool fileExisted = File.Exists(workspacePath);
            File.WriteAllBytes(workspacePath, reportFile);

            // If this is a new file, then set the ACL to allow Everyone full access.
            if (!fileExisted)
            {
                SharedUtilities.SetWorldFullFileAccessControl(workspacePath);
            }
        }

        /// <summary>
        /// Fills every parameter that still has no current value, taking the value from
        /// reportParameters when a key matches the parameter name, and otherwise the first default
        /// value or an empty string. Parameters that already have values are never changed, so
        /// calling this after SetReportParameters keeps the XML values.
        /// </summary>
        public static void SetParameterDefaults(ReportDocument objDoc, Dictionary<string, string> reportParameters = null)
        {
            var dValue = new ParameterDiscreteValue();

            foreach (ParameterField value in objDoc.ParameterFields)
            {
                string val = null;

                if (value.CurrentValues.Count == 0)
                {
                    // With a null dictionary or a missing key, val is null and the default rules
                    // apply.
                    reportParameters?.TryGetValue(value.Name, out val);

                    // Same fallback rules as the end of SetReportParameters, except that a value
                    // from reportParameters wins over the default.
                    if (value.ParameterValueType != ParameterValueKind.DateTimeParameter
                        && value.ParameterValueType != ParameterValueKind.DateParameter
                        && value.ParameterValueType != ParameterValueKind.BooleanParameter
                        && !value.Name.Substring(0, 2).Equals("Pm"))
                    {
                        dValue = null;
                        if (value.DefaultValues.Count == 0)
                        {
                            dValue = new ParameterDiscreteValue();
                            dValue.Value = val ?? string.Empty;
                            value.CurrentValues.Add(dValue);
                        }
                        else
                        {
                            dValue = new ParameterDiscreteValue();
                            // val ?? falls back only on null, so an empty string from the
                            // dictionary is used instead of a defined default.
                            dValue.Value = val ?? ((ParameterDiscreteValue)value.DefaultValues[0]).Value;
                            value.CurrentValues.Add(dValue);
                        }
                    }
                    else if ((value.ParameterValueType == ParameterValueKind.DateTimeParameter
                              || value.ParameterValueType == ParameterValueKind.DateParameter)
                             && !value.Name.Substring(0, 2).Equals("Pm"))
                    {
                        // Unlike SetReportParameters, this branch also skips Pm names, and a
                        // string supplied for the parameter can replace this fixed DateTime.
                        DateTime defaultDate = new DateTime(1900, 1, 1);

                        if (!string.IsNullOrEmpty(val))
                        {
                            // If the text does not parse, TryParse sets defaultDate to
                            // DateTime.MinValue instead of keeping the fixed date, and that is the
                            // value applied.
                            DateTime.TryParse(val, out defaultDate);
                        }

                        // Date values are applied only in a main report; a subreport's date
                        // parameter stays without a value.
                        if (!objDoc.IsSubreport && objDoc.ParameterFields.Find(value.Name, string.Empty) != null)
                        {
                            dValue = null;
                            dValue = new ParameterDiscreteValue();

                            dValue.Value = defaultDate;
                            value.CurrentValues.Add(dValue);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Checks the inputs, then picks the writer by format: CSV and XML are written from the
        /// DataSet, and every other format from the Crystal document. Both checks throw
        /// ArgumentException with a localized message before any file is touched; a DataSet counts
        /// as empty when none of its tables has a row.
        /// </summary>
        public static void ExportToDisk(
            this ReportDocument reportDocument,
            DataSet reportData,
            string fileName,
            ExportFormatType exportFormat)
        {
            if (reportData == null || !reportData.ContainsData())
            {
                throw new ArgumentException(Globalization.GetMessage("MSG_NO_RESULTS"), nameof(reportData));
            }

            if (string.IsNullOrWhiteSpace(fileName))
            {
                throw new ArgumentException(Globalization.GetMessage(ClientExceptionName.MSG_NO_FILE_EXPORT_PATH), nameof(fileName));
            }

            // the report document will export a CSV, but it is missing the column
            // headers and the row data is quoted, which is not what legacy used
            // to do. so until this is addressed, we implement the CSV exporter
            switch (exportFormat)
            {
                case ExportFormatType.CharacterSeparatedValues:
                    WriteCSV(reportData, fileName);
                    break;
                // WriteSchema stores the DataSet schema inline with the data, covering all its
                // tables.
                case ExportFormatType.Xml:
                    // cannot export as xml from CrystalReportViewer class
                    reportData.WriteXml(fileName, XmlWriteMode.WriteSchema);
                    break;
                default:
                    // This resolves to ReportDocument's own ExportToDisk(ExportFormatType, string)
                    // instance method, which C# prefers over this extension method, so it does not
                    // recurse.
                    reportDocument.ExportToDisk(exportFormat, fileName);
                    break;
            }
        }

        /// <summary>
        /// Writes the first table as CSV: a header of column names, then one line per row. Fields
        /// are never quoted; instead every run of line breaks and commas inside a value is deleted,
        /// so "Smith, John\r\nJr" becomes "Smith JohnJr". Column names go out unchanged, and null
        /// and DBNull values become empty text.
        /// </summary>
        public static void WriteCSV(this DataSet reportDataSet, string fileName)
        {
            // Checked before the StreamWriter is opened, because opening it creates or truncates
            // the file.
            bool fileExisted = File.Exists(fileName);

            try
            {
                // always write out the first data table only
                using (var writer = new StreamWriter(fileName))
                {
                    // The + makes a run such as ",\r\n," a single match, removed in one
                    // replacement.
                    const string replacementPattern = @"(\r\n?|\n|,)+";

                    // A DataSet with no tables throws here after the file has been created, and
                    // the catch below removes that file.
                    var dt = reportDataSet.Tables[0];

                    writer.WriteLine(string.Join(",", dt.Columns.Cast<DataColumn>().Select(column => column.ColumnName)));

                    foreach (DataRow row in dt.Rows)
                    {
                        // Values use ToString under the current culture, so numbers and dates
                        // follow its formats.
                        writer.WriteLine(string.Join(",", row.ItemArray.Select(field =>
                            Regex.Replace(field?.ToString() ?? string.Empty, replacementPattern, string.Empty))));
                    }
                }
            }
            catch
            {
                // Only a file this call created is deleted; a file that existed before stays,
                // already truncated or partly written. A failed delete is published and does not
                // hide the original exception, which throw rethrows with its stack.
                if (!fileExisted && File.Exists(fileName))
                {
                    try { File.Delete(fileName); } catch (Exception ex) { Publisher.Publish(ex); }
                }

                throw;
            }
        }

        /// <summary>
        /// Null-safe: a null DataSet gives false, and so does one whose tables have no rows.
        /// </summary>
        private static bool ContainsData(this DataSet data)
        {
            return data?.Tables?.Cast<DataTable>()
                       ?.SelectMany(dt => dt?.Rows?.Cast<DataRow>())
                       ?.Any(row => row != null) ?? false;
        }
    }
}
