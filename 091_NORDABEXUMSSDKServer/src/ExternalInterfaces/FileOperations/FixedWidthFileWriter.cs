using System.Data;
using System.Text;


namespace NORDABEX.UMS.SDK.Server.ExternalInterfaces.FileOperations
{
	/// <summary>
	/// Lays each row out as one line, placing each field at its one-based StartPosition and padding
	/// the line to the section length.
	/// </summary>
	public class FixedWidthFileWriter : IFileFormatWriter
	{
		#region	Field

		private IFileWriter processor;

		#endregion

		#region	Constructor

		public FixedWidthFileWriter()
		{
		}

		public FixedWidthFileWriter(IFileWriter processor)
		{
			this.processor = processor;
		}

		#endregion

		#region	IFileFormatWriter Implementation

		public void Write(DataTable dtbRecords)
		{
			StringBuilder builder;

			foreach (DataRow row in dtbRecords.Rows)
			{
				// Build one line of data
				builder = new StringBuilder();
				bool overlaps = false;

				// Process all the fields for current row
				foreach (IField fld in processor.Application.Section.Fields)
				{
					// MappingName must name a column of the table, otherwise the row indexer
					// throws.
					fld.Value = row[fld.MappingName];

					//	Check if the row is not prematurely extended
					//	beyond the start position of the fields
					if (builder.Length >= fld.StartPosition)
					{
						processor.ErrorRecords.ImportRow(row);
						overlaps = true;
						break;
					}

					//	Make sure the position is right
					if (builder.Length < fld.StartPosition - 1)
						builder.Append(string.Empty.PadLeft(fld.StartPosition - 1 - builder.Length));

					builder.Append(fld.Value);
				}

				//	A rejected row is not written, but it is still counted, since FileText
				//	is held back until every row is processed
				if (overlaps)
				{
					processor.Increment();
					continue;
				}

				//	Add padding to the end of the row if neccessary
				if (builder.Length < processor.Application.Section.Length)
				{
					builder.Append(string.Empty.PadLeft(processor.Application.Section.Length - builder.Length));
				}

				//	Write out the line, adding a line break at the end
				if (processor.ProcessedRecords < processor.TotalRecords - 1 || processor.Application.AlwaysUseCarriageReturn)
					processor.WriteLine(builder);
				else
					processor.Write(builder);

				//	Increment the Processed Records
				processor.Increment();
			}
		}

		public IFileProcessor FileProcessor
		{
			get { return processor; }
			// A processor that is not an IFileWriter becomes null here.
			set { processor = value as IFileWriter; }
		}

		#endregion
	}
}
