// Stand-in for Microsoft.Office.Interop.Word (the Word primary interop assembly): the application, its
// documents, fields and mail merge as the report form and the template reader call them. No Word runs
// here: a document holds its template's text, its fields are the { MERGEFIELD name } codes in that text,
// and a merge writes nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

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
		public Application() { Documents = new Documents(); Selection = new Selection(); }
		public bool Visible { get; set; }
		public Documents Documents { get; private set; }
		public Selection Selection { get; private set; }
		public void Quit(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument) { Documents.Clear(); }
	}

	public class Documents
	{
		private readonly List<_Document> _Items = new List<_Document>();
		public int Count { get { return _Items.Count; } }

		/// <summary>A new document from the template (its text read as it is, where the file is there).</summary>
		public _Document Add(ref object Template, ref object NewTemplate, ref object DocumentType, ref object Visible)
		{
			var path = Template as string;
			var doc = new Document(this, path != null && File.Exists(path) ? File.ReadAllText(path) : string.Empty);
			_Items.Add(doc);
			return doc;
		}

		internal void Remove(_Document doc) { _Items.Remove(doc); }
		internal void Clear() { _Items.Clear(); }
	}

	public interface _Document
	{
		bool Saved { get; set; }
		MailMerge MailMerge { get; }
		Fields Fields { get; }
		void Select();
		void Close(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument);
	}

	public class Document : _Document
	{
		private readonly Documents _Owner;

		internal Document(Documents owner, string text)
		{
			_Owner = owner;
			Fields = new Fields(text);
			MailMerge = new MailMerge(Fields);
		}

		public bool Saved { get; set; }
		public MailMerge MailMerge { get; private set; }
		public Fields Fields { get; private set; }
		public void Select() { }
		public void Close(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument) { _Owner.Remove(this); }
	}

	public class Selection
	{
		public void TypeText(string Text) { }
	}

	public class Range
	{
		public Range(string text) { Text = text; }
		public string Text { get; set; }
	}

	public class Field
	{
		public Field(string code) { Code = new Range(code); }
		public Range Code { get; private set; }
		public void Select() { }
	}

	public class Fields : IEnumerable
	{
		private static readonly Regex MergeField = new Regex(@"\{(\s*MERGEFIELD[^}]*)\}");
		private readonly List<Field> _Items = new List<Field>();

		internal Fields(string text)
		{
			foreach (Match m in MergeField.Matches(text ?? string.Empty))
				_Items.Add(new Field(" " + m.Groups[1].Value.Trim() + " "));
		}

		public int Count { get { return _Items.Count; } }
		public IEnumerator GetEnumerator() { return _Items.GetEnumerator(); }
	}

	public class MailMerge
	{
		internal MailMerge(Fields fields) { Fields = fields; }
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
