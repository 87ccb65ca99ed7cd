/*
 * Builds a validation print job as one string and hands it to Printer.SendStringToPrinter for the
 * printer named by PrinterName. The constructor turns fixed integer sequences into character
 * strings once, giving a header that goes before the text and a footer that goes after it.
 * PrintValidation reads the input line by line, trims trailing spaces, cuts any line longer than
 * the maximum length into fixed-size chunks, and puts the same padding before every output line.
 * PrinterName is passed unchanged to the send call, so it should be set before printing.
 */
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Interfaces;
using NLog;
using System.IO;
using System.Text;

namespace NORDABEX.UMS.Client.ValPrinterProvider
{
    public class Epson_TM_U675 : IValidationPrinter
    {
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();

        private string _printerName;

        private int[] _initialize = new int[] { 0x1B, 0x63, 0x30, 0x04 };
        private int[] _slip = new int[] { 0x1B, 0x63, 0x31, 0x04 };
        private int[] _station = new int[] { 0x1B, 0x63, 0x33, 0x10 };
        private int[] _inSlipMode = new int[] { 0x1B, 0x63, 0x34, 0x20 };
        private int[] _ejectCheck = new int[] { 0x1B, 0x40 };
        private int[] _setCharacterFont = new int[] { 0x1B, 0x21, 0x01 };
        private int[] _leftAlign = new int[] { 0x1B, 0x61, 0x1E };
        private int[] _centerAlign = new int[] { 0x1B, 0x61, 0x01 };
        private int[] _rightAlign = new int[] { 0x1B, 0x61, 0x02 };
        private int[] _feed = new int[] { 0x1B, 0x64, 0x00 };
        /// <summary>
        /// Serves as both the fit test and the chunk size: a 40-character line is kept whole, while
        /// a 95-character line becomes chunks of 40, 40 and 15.
        /// </summary>
        private int _maxLineLength = 40;

        private const string padding = "                    ";

        /// <summary>
        /// Filled once in the constructor and only read afterwards, so every job from this instance
        /// shares the same header and footer.
        /// </summary>
        StringBuilder header;
        StringBuilder footer;

        public Epson_TM_U675()
        {
            header = new StringBuilder();
            footer = new StringBuilder();
            header.Append(ConvertIntegralToASCII(_initialize));
            header.Append(ConvertIntegralToASCII(_slip));
            header.Append(ConvertIntegralToASCII(_station));
            header.Append(ConvertIntegralToASCII(_inSlipMode));
            header.Append(ConvertIntegralToASCII(_leftAlign));
            header.Append(ConvertIntegralToASCII(_setCharacterFont));
            footer.Append(ConvertIntegralToASCII(_ejectCheck));
        }

        /// <summary>
        /// Casts each integer to one char and concatenates them, so the result has exactly as many
        /// characters as the array has values.
        /// </summary>
        private string ConvertIntegralToASCII(int[] convertString)
        {
            string converted = string.Empty;
            foreach (int value in convertString)
            {
                converted += (char)value;
            }
            return converted;
        }
        string IValidationPrinter.PrinterName
        {
            get { return _printerName; }
            set { _printerName = value; }
        }

        bool IValidationPrinter.PrintValidation(string strData)
        {
            logger.Debug("start IValidationPrinter.PrintValidation");
            string lineData;
            StringBuilder fullString = new StringBuilder();
            fullString.Append(header.ToString());
            // Null, empty or whitespace-only input sends nothing and returns false, and the header
            // already appended is discarded.
            if (strData != null && strData.Trim().Length > 0)
            {
                logger.Debug("starting string assembly");
                using (StringReader s = new StringReader(strData))
                {
                    while ((lineData = s.ReadLine()) != null)
                    {
                        // Trimming before the length test keeps trailing spaces from forcing a
                        // split: 38 characters plus 5 trailing spaces is 43, but it fits once
                        // trimmed.
                        lineData = lineData.TrimEnd(' ');
                        if (lineData.Length <= _maxLineLength)
                        {
                            fullString.AppendLine(padding + lineData);
                        }
                        else
                        {
                            using (StringReader stringReader = new StringReader(lineData))
                            {
                                while (stringReader.Peek() != -1)
                                {
                                    char[] buffer = new char[_maxLineLength];
                                    // The last chunk of a line can be shorter than the buffer, so
                                    // only charsRead characters are turned into the string.
                                    int charsRead = stringReader.Read(buffer, 0, _maxLineLength);

                                    string textSplitAtMaxLength = new string(buffer, 0, charsRead);
                                    string splitString = null;
                                    splitString = padding + textSplitAtMaxLength;
                                    fullString.AppendLine(splitString);
                                }
                            }
                        }
                    }
                }
                fullString.Append(footer.ToString());
                logger.Debug("built string: " + fullString.ToString());
                logger.Debug("calling Printer.SendStringToPrinter with PrinterName " + _printerName);
                // The send result is returned as is, so false here means the send failed, not that
                // the input was empty.
                bool sendResult = Printer.SendStringToPrinter(_printerName, fullString.ToString(), "EPSON", "RAW");
                logger.Debug($"IValidationPrinter.PrintValidation returning {sendResult}");
                return sendResult;
            }
            else
            {
                logger.Debug("skipped string assembly an returning false");
                logger.Debug("strData was: " + strData);
                return false;
            }
        }
    }
}
