/*
 * Writes the rows of a DataTable as delimited lines through an IFileWriter, using the
 * application's root section to decide which column goes into which slot. It builds a format
 * template once, with one placeholder per section slot. Each row's mapped values are then placed
 * into the template by field position, and the writer is told which lines end with a line break.
 */
using System;
using System.Data;
using System.Text;

namespace NORDABEX.UMS.SDK.Server.ExternalInterfaces.FileOperations
{
    public class DelimitedFileWriter:IFileFormatWriter
    
    {
        private IFileWriter processor;
        
        public DelimitedFileWriter()
        { 
        }

        public DelimitedFileWriter(IFileWriter processor)
        {
            this.processor = processor;    
        }

        public void Write(DataTable dtbRecords)
        {
            string[] items = new string[processor.Application.Section.Length];

            for (int i = 0; i < items.Length; i++)
            {
                // Builds placeholders such as {0}, {1} and {2}; with a Length of 3 and delimiter
                // ',' the joined template is "{0},{1},{2}".
                items[i] = string.Format("{0}{1}{2}", '{', i , '}');
            }

            string strLine = string.Join(processor.Application.Delimiter.ToString(), items);
            StringBuilder lineBuilder;

            foreach (DataRow row in dtbRecords.Rows)
            {
                lineBuilder = new StringBuilder();
                // A fresh array for each row keeps the previous row's values out. A slot with no
                // mapped column stays null, and String.Format writes it as empty text.
                items = new string[items.Length];

                foreach (IField field in processor.Application.Section.Fields)
                {
                    if (dtbRecords.Columns.Contains(field.MappingName))
                    {
                        field.Value = row[field.MappingName];
                        if (field.DataType == FieldDataType.String && field.QuoteString)
                            items[field.StartPosition] = QuoteString(field.Value.ToString());
                        else
                            items[field.StartPosition] = field.Value.ToString();
                    }
                }

                lineBuilder.AppendFormat(strLine, items);

                // Every line but the last gets a line break unless AlwaysUseCarriageReturn is set.
                // With TotalRecords 3 and ProcessedRecords 2, the test 2 < 2 fails, so Write is
                // used with no break.
                if (processor.ProcessedRecords < processor.TotalRecords - 1 || processor.Application.AlwaysUseCarriageReturn)
                    processor.WriteLine(lineBuilder);
                else
                    processor.Write(lineBuilder);

                processor.Increment();
            }
        }

        public IFileProcessor FileProcessor
        {
            get { return processor; }
            set { processor = value as IFileWriter; }
        }

        /// <summary>
        /// Doubles any embedded quotes and wraps the text in quotes, so ab"c becomes "ab""c".
        /// </summary>
        private string QuoteString(string p)
        {
            p = p.Replace("\"","\"\"");
            return string.Format("\"{0}\"", p);
        }
    }
}
