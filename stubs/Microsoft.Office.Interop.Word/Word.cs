// Stand-in for Microsoft.Office.Interop.Word (the Word primary interop assembly): the application, its
// documents, fields and mail merge as the report form and the template reader call them. No Word is installed
// here, so creating the application fails as the interop does on a machine without Word (class not registered),
// and the callers report that error; the other types only carry the members the callers name.
using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Word
{
	public enum WdOpenFormat { wdOpenFormatAuto = 0, wdOpenFormatDocument = 1, wdOpenFormatTemplate = 2, wdOpenFormatText = 4 }
	public enum WdMailMergeDestination { wdSendToNewDocument = 0, wdSendToPrinter = 1, wdSendToEmail = 2, wdSendToFax = 3 }

	public interface _Application
	{
		void Quit(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument);
	}

	public class Application : _Application
	{
		/// <summary>REGDB_E_CLASSNOTREG: the COM class of Word is not registered.</summary>
		private const int ClassNotRegistered = unchecked((int)0x80040154);

		public Application()
		{
			throw new COMException("Microsoft Word is not available on this machine.", ClassNotRegistered);
		}

		public bool Visible { get; set; }
		public Documents Documents { get; private set; }
		public Selection Selection { get; private set; }
		public void Quit(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument) { }
	}

	public class Documents
	{
		public _Document Add(ref object Template, ref object NewTemplate, ref object DocumentType, ref object Visible) { return null; }
	}

	public interface _Document
	{
		bool Saved { get; set; }
		MailMerge MailMerge { get; }
		Fields Fields { get; }
		void Select();
		void Close(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument);
	}

	public class Selection
	{
		public void TypeText(string Text) { }
	}

	public class Range
	{
		public string Text { get; set; }
	}

	public class Field
	{
		public Range Code { get; private set; }
		public void Select() { }
	}

	public class Fields : IEnumerable
	{
		public IEnumerator GetEnumerator() { return new Field[0].GetEnumerator(); }
	}

	public class MailMerge
	{
		public Fields Fields { get; private set; }
		public WdMailMergeDestination Destination { get; set; }

		public void OpenDataSource(string Name, ref object Format, ref object ConfirmConversions, ref object ReadOnly,
			ref object LinkToSource, ref object AddToRecentFiles, ref object PasswordDocument, ref object PasswordTemplate,
			ref object Revert, ref object WritePasswordDocument, ref object WritePasswordTemplate, ref object Connection,
			ref object SQLStatement, ref object SQLStatement1, ref object OpenExclusive, ref object SubType)
		{
		}

		public void Execute(ref object Pause) { }
	}
}
