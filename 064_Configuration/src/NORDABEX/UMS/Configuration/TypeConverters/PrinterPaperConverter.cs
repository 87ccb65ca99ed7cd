using System;
using System.ComponentModel;
using System.Collections;
using System.Drawing.Printing;
using System.Globalization;
namespace NORDABEX.UMS.Configuration.TypeConverters
{
	/// <summary>
	/// Summary description for PrinterPaperConverter.
	/// </summary>
	public class PrinterPaperConverter : TypeConverter
	{
		private ArrayList arlPaperSource;
		/// <summary>
		/// Constructor
		/// </summary>
		public PrinterPaperConverter()
		{
			// The same list is reused by every GetStandardValues call and cleared at the start of
			// each one.
			arlPaperSource = new ArrayList();
		}
		/// <summary>
		/// Determines if this converter can convert an object in the given source type
		/// </summary>
		public override bool CanConvertFrom(ITypeDescriptorContext context,Type sourceType)
		{
			// Strings are refused here, so the grid cannot take typed text for this property and
			// offers only the picked values.
			if (sourceType == typeof(string))
				return false;
			else
				return base.CanConvertFrom (context, sourceType);
		}
		/// <summary>
		/// Returns whether this converter supports a standard set of values that can be picked from a list.
		/// </summary>
		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			return true;
		}
		/// <summary>
		/// Gets a collection of standard values for the data type this validator is designed for.
		/// </summary>
		public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			string					strPrinterName		= string.Empty;
			arlPaperSource.Clear();
			if (strPrinterName == null || strPrinterName.Trim().Length == 0)
				return new StandardValuesCollection(arlPaperSource);
			PrinterSettings			printerSettings			= new PrinterSettings();
			printerSettings.PrinterName						= strPrinterName;
			if (!printerSettings.IsValid)					// If the printer doesn't exist then return a empty value.
				return new StandardValuesCollection(arlPaperSource);
			else
				arlPaperSource.Add(string.Empty);
			PrinterSettings.PaperSourceCollection paperSources = printerSettings.PaperSources;
			IEnumerator SourceEnum = paperSources.GetEnumerator();
			PaperSource	source = null;
			while (SourceEnum.MoveNext())
			{
				source										= (PaperSource)(SourceEnum.Current);
				if (source.Kind != PaperSourceKind.Custom)
					arlPaperSource.Add(source.SourceName);
			}
			return new StandardValuesCollection(arlPaperSource);
		}
		/// <summary>
		/// Gets a collection of standard values for the data type this validator is designed for.
		/// </summary>
		public StandardValuesCollection GetStandardValues(string strPrinter)
		{
			// A null, empty or whitespace-only printer name gives an empty list without querying
			// the printer system.
			arlPaperSource.Clear();
			if (strPrinter == null || strPrinter.Trim().Length == 0)
				return new StandardValuesCollection(arlPaperSource);	
			PrinterSettings			printerSettings			= new PrinterSettings();
			printerSettings.PrinterName						= strPrinter;
			// An unknown printer name also gives an empty list, with no blank entry.
			if (!printerSettings.IsValid)					// If the printer doesn't exist then return a empty value.
				return new StandardValuesCollection(arlPaperSource);
			else
				arlPaperSource.Add(string.Empty);
			PrinterSettings.PaperSourceCollection paperSources = printerSettings.PaperSources;
			IEnumerator SourceEnum = paperSources.GetEnumerator();
			PaperSource	source = null;
			while (SourceEnum.MoveNext())
			{
				source										= (PaperSource)(SourceEnum.Current);
				// Custom sources are left out. For example, trays "Tray 1", a custom source and
				// "Manual" give {"", "Tray 1", "Manual"}.
				if (source.Kind != PaperSourceKind.Custom)
					arlPaperSource.Add(source.SourceName);
			}
			return new StandardValuesCollection(arlPaperSource);
		}
		/// <summary>
		/// Converts the value to the output specified
		/// </summary>
		public override object ConvertFrom(ITypeDescriptorContext context,CultureInfo culture,object value)
		{
			// A string value passes through unchanged, with no check against the tray list.
			if (value is string)
				return value.ToString();
			else
				return base.ConvertFrom (context, culture, value);
		}
	}
}
