// Stand-in for Microsoft.Office.Interop.Excel (the Excel primary interop assembly): the application,
// workbooks, sheets, ranges and enumerations that the add-in modules call. No Excel runs here: cells are
// kept in memory, a workbook is read from CSV text or an Excel XML workbook and saved to CSV text (first sheet), and
// formulas are kept as text.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace Microsoft.Office.Interop.Excel
{
	public enum XlHAlign { xlHAlignCenter = -4108, xlHAlignLeft = -4131, xlHAlignRight = -4152, xlHAlignGeneral = 1 }
	public enum XlLineStyle { xlContinuous = 1, xlLineStyleNone = -4142 }
	public enum XlBorderWeight { xlHairline = 1, xlThin = 2, xlMedium = -4138, xlThick = 4 }
	public enum XlColorIndex { xlColorIndexAutomatic = -4105, xlColorIndexNone = -4142 }
	public enum XlBordersIndex { xlEdgeLeft = 7, xlEdgeTop = 8, xlEdgeBottom = 9, xlEdgeRight = 10 }
	public enum XlSaveAsAccessMode { xlNoChange = 1, xlShared = 2, xlExclusive = 3 }
	public enum XlReferenceStyle { xlA1 = 1, xlR1C1 = -4150 }

	public class Application
	{
		public Application() { Workbooks = new Workbooks(); }
		public Workbooks Workbooks { get; private set; }
		public void Quit() { Workbooks.Clear(); }
	}

	public class Workbooks : IEnumerable
	{
		private readonly List<Workbook> _Items = new List<Workbook>();
		public int Count { get { return _Items.Count; } }

		public Workbook Add(object Template = null)
		{
			var book = new Workbook(this, null);
			book.Worksheets.Add();
			_Items.Add(book);
			return book;
		}

		/// <summary>Opens a workbook saved as CSV text (its rows fill the first sheet) or as an Excel XML workbook (its named sheets).</summary>
		public Workbook Open(string Filename)
		{
			var book = new Workbook(this, Filename);
			if (File.ReadAllText(Filename).TrimStart().StartsWith("<"))
			{
				XmlWorkbook.Read(Filename, book.Worksheets);
				_Items.Add(book);
				return book;
			}
			var sheet = book.Worksheets.Add();
			var row = 1;
			foreach (var line in File.ReadAllLines(Filename))
			{
				var values = Csv.Split(line);
				for (var col = 1; col <= values.Count; col++)
					sheet.SetValue(row, col, Csv.ToCellValue(values[col - 1]));
				row++;
			}
			_Items.Add(book);
			return book;
		}

		internal void Remove(Workbook book) { _Items.Remove(book); }
		internal void Clear() { _Items.Clear(); }
		public IEnumerator GetEnumerator() { return _Items.GetEnumerator(); }
	}

	public interface _Workbook
	{
		void Close(object SaveChanges = null, object Filename = null, object RouteWorkbook = null);
	}

	public class Workbook : _Workbook
	{
		private readonly Workbooks _Owner;
		private string _FullName;

		internal Workbook(Workbooks owner, string fullName)
		{
			_Owner = owner;
			_FullName = fullName;
			Worksheets = new Sheets();
		}

		public Sheets Worksheets { get; private set; }
		public Sheets Sheets { get { return Worksheets; } }
		public string FullName { get { return _FullName; } }

		public void Save()
		{
			if (!string.IsNullOrEmpty(_FullName)) Csv.Write(_FullName, Worksheets.First);
		}

		public void SaveAs(object Filename, object FileFormat = null, object Password = null, object WriteResPassword = null,
			object ReadOnlyRecommended = null, object CreateBackup = null, XlSaveAsAccessMode AccessMode = XlSaveAsAccessMode.xlNoChange,
			object ConflictResolution = null, object AddToMru = null, object TextCodepage = null, object TextVisualLayout = null, object Local = null)
		{
			_FullName = Convert.ToString(Filename);
			Save();
		}

		public void Close(object SaveChanges = null, object Filename = null, object RouteWorkbook = null)
		{
			if (SaveChanges is bool && (bool)SaveChanges)
			{
				if (Filename is string) _FullName = (string)Filename;
				Save();
			}
			_Owner.Remove(this);
		}
	}

	public class Sheets : IEnumerable
	{
		private readonly List<Worksheet> _Items = new List<Worksheet>();
		public int Count { get { return _Items.Count; } }
		internal Worksheet First { get { return _Items.FirstOrDefault(); } }

		public Worksheet Add(object Before = null, object After = null, object Count = null, object Type = null)
		{
			var sheet = new Worksheet("Sheet" + (_Items.Count + 1));
			_Items.Insert(0, sheet);
			return sheet;
		}

		/// <summary>A sheet by its 1-based index or by its name.</summary>
		public Worksheet this[object Index]
		{
			get
			{
				if (Index is string) return _Items.First(s => string.Equals(s.Name, (string)Index, StringComparison.OrdinalIgnoreCase));
				return _Items[Convert.ToInt32(Index) - 1];
			}
		}

		public IEnumerator GetEnumerator() { return _Items.GetEnumerator(); }
	}

	public class Worksheet
	{
		internal const int MaxRows = 1048576;
		internal const int MaxColumns = 16384;
		private readonly Dictionary<long, Cell> _Cells = new Dictionary<long, Cell>();

		internal Worksheet(string name) { Name = name; }

		public string Name { get; set; }
		public void Activate() { }

		/// <summary>All cells of the sheet; index it with [row, column] for one cell.</summary>
		public Range Cells { get { return new Range(this, 1, 1, MaxRows, MaxColumns); } }

		/// <summary>Index it with [firstCell, lastCell] for the block between two cells.</summary>
		public Range Range { get { return Cells; } }

		public Range Rows { get { return new Range(this, 1, 1, MaxRows, MaxColumns, true); } }

		/// <summary>The block from A1 to the last row and column that hold a value.</summary>
		public Range UsedRange
		{
			get
			{
				var used = _Cells.Where(c => c.Value.Value != null).Select(c => c.Key).ToList();
				if (used.Count == 0) return new Range(this, 1, 1, 1, 1);
				return new Range(this, 1, 1, used.Max(k => (int)(k / MaxColumns)) + 1, used.Max(k => (int)(k % MaxColumns)) + 1);
			}
		}

		internal Cell GetCell(int row, int column)
		{
			Cell cell;
			var key = (long)(row - 1) * MaxColumns + (column - 1);
			if (!_Cells.TryGetValue(key, out cell)) _Cells[key] = cell = new Cell();
			return cell;
		}

		internal object GetValue(int row, int column)
		{
			Cell cell;
			return _Cells.TryGetValue((long)(row - 1) * MaxColumns + (column - 1), out cell) ? cell.Value : null;
		}

		internal void SetValue(int row, int column, object value) { GetCell(row, column).Value = value; }
	}

	internal class Cell
	{
		public object Value;
		public object NumberFormat;
	}

	public class Font
	{
		public object Bold { get; set; }
	}

	public class Border
	{
		public object LineStyle { get; set; }
		public object Weight { get; set; }
	}

	public class Borders
	{
		private readonly Dictionary<XlBordersIndex, Border> _Items = new Dictionary<XlBordersIndex, Border>();

		public Border this[XlBordersIndex Index]
		{
			get
			{
				Border border;
				if (!_Items.TryGetValue(Index, out border)) _Items[Index] = border = new Border();
				return border;
			}
		}
	}

	public class Range : IEnumerable
	{
		private readonly Worksheet _Sheet;
		private readonly int _Row, _Column, _LastRow, _LastColumn;
		private readonly bool _CountsRows;

		internal Range(Worksheet sheet, int row, int column, int lastRow, int lastColumn, bool countsRows = false)
		{
			_Sheet = sheet;
			_Row = Math.Min(row, lastRow);
			_LastRow = Math.Max(row, lastRow);
			_Column = Math.Min(column, lastColumn);
			_LastColumn = Math.Max(column, lastColumn);
			_CountsRows = countsRows;
			Font = new Font();
			Borders = new Borders();
		}

		public int Row { get { return _Row; } }
		public int Column { get { return _Column; } }
		public int Count { get { return _CountsRows ? _LastRow - _Row + 1 : (_LastRow - _Row + 1) * (_LastColumn - _Column + 1); } }
		public Font Font { get; private set; }
		public Borders Borders { get; private set; }
		public object HorizontalAlignment { get; set; }
		public object ColumnWidth { get; set; }
		public bool MergeCells { get; private set; }

		/// <summary>
		/// [row, column] gives the cell at that position, counted from this range's first cell; [cell1, cell2]
		/// with two ranges gives the block between them. Setting it sets that cell's value.
		/// </summary>
		public dynamic this[object RowIndex, object ColumnIndex]
		{
			get
			{
				var first = RowIndex as Range;
				var last = ColumnIndex as Range;
				if (first != null && last != null)
					return new Range(_Sheet, first._Row, first._Column, last._LastRow, last._LastColumn);
				var row = _Row + Convert.ToInt32(RowIndex) - 1;
				var column = _Column + Convert.ToInt32(ColumnIndex) - 1;
				return new Range(_Sheet, row, column, row, column);
			}
			set
			{
				Range cell = this[RowIndex, ColumnIndex];
				var source = value as Range;
				cell.Value = source != null ? source.Value : (object)value;
			}
		}

		/// <summary>
		/// A single cell's value, or a 1-based [row, column] array of the range's values; a date cell gives its
		/// DateTime. Setting it fills every cell of the range.
		/// </summary>
		public object Value
		{
			get { return GetValues(v => v); }
			set { foreach (var cell in CellPositions()) _Sheet.SetValue(cell.Key, cell.Value, value); }
		}

		/// <summary>As Value, but a date cell gives its serial number (a double), as Excel's Value2 does.</summary>
		public object Value2
		{
			get { return GetValues(v => v is DateTime ? (object)((DateTime)v).ToOADate() : v); }
			set { Value = value; }
		}

		private object GetValues(Func<object, object> convert)
		{
			if (_Row == _LastRow && _Column == _LastColumn) return convert(_Sheet.GetValue(_Row, _Column));
			var values = (object[,])Array.CreateInstance(typeof(object), new[] { _LastRow - _Row + 1, _LastColumn - _Column + 1 }, new[] { 1, 1 });
			foreach (var cell in CellPositions())
				values[cell.Key - _Row + 1, cell.Value - _Column + 1] = convert(_Sheet.GetValue(cell.Key, cell.Value));
			return values;
		}

		public object NumberFormat
		{
			get { return _Sheet.GetCell(_Row, _Column).NumberFormat; }
			set
			{
				// A whole column is formatted as one entry instead of a million cells.
				if (_LastRow - _Row >= Worksheet.MaxRows - 1) { _Sheet.GetCell(_Row, _Column).NumberFormat = value; return; }
				foreach (var cell in CellPositions()) _Sheet.GetCell(cell.Key, cell.Value).NumberFormat = value;
			}
		}

		public object Merge(object Across = null)
		{
			MergeCells = true;
			return null;
		}

		public object BorderAround2(object LineStyle = null, XlBorderWeight Weight = XlBorderWeight.xlThin, XlColorIndex ColorIndex = XlColorIndex.xlColorIndexAutomatic, object Color = null, object ThemeColor = null)
		{
			foreach (var index in new[] { XlBordersIndex.xlEdgeLeft, XlBordersIndex.xlEdgeTop, XlBordersIndex.xlEdgeBottom, XlBordersIndex.xlEdgeRight })
			{
				Borders[index].LineStyle = LineStyle;
				Borders[index].Weight = Weight;
			}
			return null;
		}

		/// <summary>The A1 address of the range, absolute ($E$24) unless RowAbsolute/ColumnAbsolute are false.</summary>
		public string get_Address(object RowAbsolute = null, object ColumnAbsolute = null, XlReferenceStyle ReferenceStyle = XlReferenceStyle.xlA1, object External = null, object RelativeTo = null)
		{
			var rowAbs = !(RowAbsolute is bool) || (bool)RowAbsolute;
			var colAbs = !(ColumnAbsolute is bool) || (bool)ColumnAbsolute;
			Func<int, int, string> address = (r, c) => (colAbs ? "$" : "") + ColumnName(c) + (rowAbs ? "$" : "") + r;
			var text = address(_Row, _Column);
			if (_LastRow != _Row || _LastColumn != _Column) text += ":" + address(_LastRow, _LastColumn);
			return text;
		}

		public IEnumerator GetEnumerator()
		{
			foreach (var cell in CellPositions()) yield return new Range(_Sheet, cell.Key, cell.Value, cell.Key, cell.Value);
		}

		private IEnumerable<KeyValuePair<int, int>> CellPositions()
		{
			for (var r = _Row; r <= _LastRow; r++)
				for (var c = _Column; c <= _LastColumn; c++)
					yield return new KeyValuePair<int, int>(r, c);
		}

		internal static string ColumnName(int column)
		{
			var name = string.Empty;
			for (; column > 0; column = (column - 1) / 26) name = (char)('A' + (column - 1) % 26) + name;
			return name;
		}
	}

	/// <summary>Reads an Excel XML workbook (SpreadsheetML): each Worksheet with its name, its rows and cells at their ss:Index.</summary>
	internal static class XmlWorkbook
	{
		private static readonly XNamespace Ss = "urn:schemas-microsoft-com:office:spreadsheet";

		public static void Read(string path, Sheets sheets)
		{
			foreach (var element in XDocument.Load(path).Descendants(Ss + "Worksheet").Reverse())
			{
				var sheet = sheets.Add();
				sheet.Name = (string)element.Attribute(Ss + "Name");
				var row = 0;
				foreach (var rowElement in element.Descendants(Ss + "Row"))
				{
					row = (int?)rowElement.Attribute(Ss + "Index") ?? row + 1;
					var column = 0;
					foreach (var cell in rowElement.Elements(Ss + "Cell"))
					{
						column = (int?)cell.Attribute(Ss + "Index") ?? column + 1;
						var data = cell.Element(Ss + "Data");
						var type = data == null ? null : (string)data.Attribute(Ss + "Type");
						if (data != null) sheet.SetValue(row, column, type == "Number" || type == "DateTime" ? Csv.ToCellValue(data.Value) : data.Value);
					}
				}
			}
		}
	}

	internal static class Csv
	{
		public static List<string> Split(string line)
		{
			var values = new List<string>();
			var current = new StringBuilder();
			var quoted = false;
			for (var i = 0; i < line.Length; i++)
			{
				var ch = line[i];
				if (quoted)
				{
					if (ch == '"' && i + 1 < line.Length && line[i + 1] == '"') { current.Append('"'); i++; }
					else if (ch == '"') quoted = false;
					else current.Append(ch);
				}
				else if (ch == '"') quoted = true;
				else if (ch == ',') { values.Add(current.ToString()); current.Clear(); }
				else current.Append(ch);
			}
			values.Add(current.ToString());
			return values;
		}

		/// <summary>
		/// Like Excel opening a CSV: blank is no value, a number becomes a double, a date (in the machine's date
		/// format) a date cell, the rest stays text.
		/// </summary>
		public static object ToCellValue(string text)
		{
			if (string.IsNullOrEmpty(text)) return null;
			double number;
			if (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number)) return number;
			DateTime date;
			if (DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out date)) return date;
			return text;
		}

		public static void Write(string path, Worksheet sheet)
		{
			var lines = new List<string>();
			if (sheet != null)
			{
				var values = sheet.UsedRange.Value as object[,];
				if (values == null) values = new object[,] { { sheet.UsedRange.Value } };
				for (var r = values.GetLowerBound(0); r <= values.GetUpperBound(0); r++)
				{
					var cells = new List<string>();
					for (var c = values.GetLowerBound(1); c <= values.GetUpperBound(1); c++)
					{
						var text = Convert.ToString(values[r, c], CultureInfo.InvariantCulture);
						cells.Add(text.IndexOfAny(new[] { ',', '"', '\n' }) >= 0 ? "\"" + text.Replace("\"", "\"\"") + "\"" : text);
					}
					lines.Add(string.Join(",", cells));
				}
			}
			File.WriteAllLines(path, lines);
		}
	}
}
