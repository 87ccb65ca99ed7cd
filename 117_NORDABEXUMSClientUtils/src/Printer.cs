/*
 * Sends raw data straight to a Windows print spooler queue through winspool P/Invoke calls.
 * SendStringToPrinter copies the string into unmanaged ANSI memory, hands it to SendBytesToPrinter
 * and frees the memory on every path. SendBytesToPrinter opens the printer, starts a document and
 * a page and writes the bytes. It then ends the page, ends the document and closes the printer,
 * calling each closing step only when its opening step succeeded. Win32 error codes from any
 * failing step go to the debug log, and the result reflects only whether WritePrinter succeeded.
 */
using System;
using System.Runtime.InteropServices;
using NORDABEX.UMS.ExceptionManager;

namespace NORDABEX.UMS.Client.Utils
{
    public class Printer
    {
        // Structure and API declarions:
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public class DOCINFOA
        {
            /// <summary>
            /// The sequential ANSI layout matches the Win32 DOC_INFO_1 structure passed at level 1
            /// to StartDocPrinter, so field order and types must stay as they are; each string is
            /// marshaled as a pointer to a null-terminated ANSI string.
            /// </summary>
            [MarshalAs(UnmanagedType.LPStr)]
            public string pDocName;
            [MarshalAs(UnmanagedType.LPStr)]
            public string pOutputFile;
            [MarshalAs(UnmanagedType.LPStr)]
            public string pDataType;
        }

        #region Printer Dll Imports

        #region OpenPrinter(A)
        /// <summary>
        /// The ANSI entry points are bound by exact name; SetLastError lets
        /// Marshal.GetLastWin32Error read the failure code after a false return.
        /// </summary>
        [DllImport("winspool.Drv", EntryPoint = "OpenPrinterA", SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        public static extern bool OpenPrinter([MarshalAs(UnmanagedType.LPStr)] string szPrinter, out IntPtr hPrinter, Int64 pd); 

        #endregion  OpenPrinter(A)

        #region ClosePrinter

        [DllImport("winspool.Drv", EntryPoint = "ClosePrinter", SetLastError = true, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        public static extern bool ClosePrinter(IntPtr hPrinter); 

        #endregion  ClosePrinter

        #region StartDocPrinter(A)

        /// <summary>
        /// Level 1 tells the spooler that di has the DOC_INFO_1 layout; the class instance is
        /// marshaled as a pointer to that structure.
        /// </summary>
        [DllImport("winspool.Drv", EntryPoint = "StartDocPrinterA", SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        public static extern bool StartDocPrinter(IntPtr hPrinter, Int32 level, [In, MarshalAs(UnmanagedType.LPStruct)] DOCINFOA di); 
        #endregion  StartDocPrinter(A)

        #region EndDocPrinter
        [DllImport("winspool.Drv", EntryPoint = "EndDocPrinter", SetLastError = true, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        public static extern bool EndDocPrinter(IntPtr hPrinter); 
        #endregion  EndDocPrinter

        #region StartPagePrinter
        [DllImport("winspool.Drv", EntryPoint = "StartPagePrinter", SetLastError = true, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        public static extern bool StartPagePrinter(IntPtr hPrinter); 
        #endregion  StartPagePrinter

        #region EndPagePrinter
        [DllImport("winspool.Drv", EntryPoint = "EndPagePrinter", SetLastError = true, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        public static extern bool EndPagePrinter(IntPtr hPrinter);
        #endregion  EndPagePrinter

        #region WritePrinter
        /// <summary>
        /// pBytes must point to dwCount bytes of unmanaged memory; dwWritten receives how many
        /// bytes the spooler accepted.
        /// </summary>
        [DllImport("winspool.Drv", EntryPoint = "WritePrinter", SetLastError = true, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        public static extern bool WritePrinter(IntPtr hPrinter, IntPtr pBytes, Int32 dwCount, out Int32 dwWritten); 
        #endregion  WritePrinter
        #endregion

        /// <summary>
        /// No instances: all members are static.
        /// </summary>
        private Printer()
        {
        }

        // SendBytesToPrinter()
        // When the function is given a printer name and an unmanaged array
        // of bytes, the function sends those bytes to the print queue.
        // Returns true on success, false on failure.        

        #region SendBytesToPrinter
        public static bool SendBytesToPrinter(string szPrinterName, IntPtr pBytes, Int32 dwCount, string szDocumentName, string szDataType)
        {
            Publisher.Debug("start SendBytesToPrinter");

            // Error codes are kept in locals only for logging; they never affect the return value.
            Int32 dwError = 0;
            Int32 dwWritten = 0;
            Int32 hrLastError = 0;
            IntPtr hPrinter = new IntPtr(0);
            // pOutputFile is left unset; only the document name and data type are supplied.
            DOCINFOA di = new DOCINFOA();
            bool bSuccess = false;


            // Set up the DOCINFO structure.
            di.pDocName = szDocumentName;

            // This contains the Document Type.
            // RAW is the main text/unicode, the next is XPS_PASS which is for XPS and PDF files generated from Reporting Services
            di.pDataType = szDataType;

            // Open the printer.
            Publisher.Debug("attempting OpenPrinter");
            // Each opening call that succeeds is paired with its closing call further down, and a
            // closing call is skipped when its opening call failed, so the printer handle is
            // closed only when it was opened.
            if (OpenPrinter(szPrinterName, out hPrinter, 0))
            {
                // Start a document.
                Publisher.Debug("attempting StartDocPrinter");
                if (StartDocPrinter(hPrinter, 1, di))
                {
                    // Start a page.

                    Publisher.Debug("attempting StartPagePrinter");
                    if (StartPagePrinter(hPrinter))
                    {
                        // Write your bytes.
                        Publisher.Debug("attempting WritePrinter");
                        // bSuccess is assigned only here, so any failure before WritePrinter makes
                        // the method return false.
                        bSuccess = WritePrinter(hPrinter, pBytes, dwCount, out dwWritten);

                        if (!bSuccess)
                        {
                            // The last error is read right after the failing call, before the next
                            // P/Invoke can overwrite it.
                            dwError = Marshal.GetLastWin32Error();
                            hrLastError = Marshal.GetHRForLastWin32Error();

                            Publisher.Debug($"unsuccessful WritePrinter: {dwError} | {hrLastError}");
                        }

                        Publisher.Debug($"WritePrinter result:{bSuccess}");

                        Publisher.Debug("attempting EndPagePrinter");
                        // EndPagePrinter runs even when the write failed, so the page is closed
                        // before the document ends.
                        if (!EndPagePrinter(hPrinter))
                        {
                            dwError = Marshal.GetLastWin32Error();
                            hrLastError = Marshal.GetHRForLastWin32Error();

                            Publisher.Debug($"unsuccessful EndPagePrinter: we don't handle this, but here's some error codes: {dwError} | {hrLastError}");
                        }
                    }
                    else
                    {
                        dwError = Marshal.GetLastWin32Error();
                        hrLastError = Marshal.GetHRForLastWin32Error();

                        Publisher.Debug($"unsuccessful StartPagePrinter: we don't handle this, but here's some error codes: {dwError} | {hrLastError}");
                    }

                    // End the document.
                    Publisher.Debug("attempting EndDocPrinter");
                    // EndDocPrinter is attempted whether or not the page started, since the
                    // document itself was started.
                    if (!EndDocPrinter(hPrinter))
                    {
                        dwError = Marshal.GetLastWin32Error();
                        hrLastError = Marshal.GetHRForLastWin32Error();

                        Publisher.Debug($"unsuccessful EndDocPrinter: we don't handle this, but here's some error codes: {dwError} | {hrLastError}");
                    }
                }
                else
                {
                    dwError = Marshal.GetLastWin32Error();
                    hrLastError = Marshal.GetHRForLastWin32Error();

                    Publisher.Debug($"unsuccessful StartDocPrinter: we don't handle this, but here's some error codes: {dwError} | {hrLastError}");
                }

                Publisher.Debug("attempting ClosePrinter");
                // A close failure is logged only and does not change the result.
                if (!ClosePrinter(hPrinter))
                {
                    dwError = Marshal.GetLastWin32Error();
                    hrLastError = Marshal.GetHRForLastWin32Error();

                    Publisher.Debug($"unsuccessful ClosePrinter: we don't handle this, but here's some error codes: {dwError} | {hrLastError}");
                }
            }
            else
            {
                dwError = Marshal.GetLastWin32Error();
                hrLastError = Marshal.GetHRForLastWin32Error();

                Publisher.Debug($"unsuccessful OpenPrinter: we don't handle this, but here's some error codes: {dwError} | {hrLastError}");
            }

            Publisher.Debug($"SendBytesToPrinter returning {bSuccess}");
            // True only when WritePrinter reported success; failures in EndPagePrinter,
            // EndDocPrinter or ClosePrinter are not reflected.
            return bSuccess;
        }
        #endregion

        #region SendStringToPrinter
        // SendStringToPrinter()
        // When the function is given a string and a printer name,
        // the function will send a wide char string to the print queue.
        // Returns true on success, false on failure.

        public static bool SendStringToPrinter(string szPrinterName, string szString, string szDocumentName, string szDataType)
        {
            Publisher.Debug("start SendStringToPrinter");

            IntPtr pBytes = System.IntPtr.Zero;
            // dwCount is the string's character length and is passed as the byte count; the null
            // terminator added by the ANSI conversion is not sent.
            Int32 dwCount = szString.Length;

            Publisher.Debug($"string length:{dwCount}");

            try
            {
                // Assume that the printer is expecting ANSI text, and then convert
                // the string to ANSI text.
                pBytes = Marshal.StringToCoTaskMemAnsi(szString);

                // Send the converted ANSI string to the printer.
                Publisher.Debug("calling SendBytesToPrinter");
                // A false result returns at once; the finally block still frees the buffer.
                if (!SendBytesToPrinter(szPrinterName, pBytes, dwCount, szDocumentName, szDataType))
                {
                    Publisher.Debug("SendBytesToPrinter returned false");
                    return false;
                }
            }
            catch (Exception ex)
            {
                Publisher.Debug("SendBytesToPrinter exception: we don't handle this");
                Publisher.Publish(ex);

                // The exception is published and then rethrown unchanged, so callers see the
                // original exception and stack trace.
                throw;
            }
            finally
            {
                // Zero means no buffer was allocated, e.g. because the conversion threw, so there
                // is nothing to free.
                if (pBytes != System.IntPtr.Zero)
                    Marshal.FreeCoTaskMem(pBytes);
            }

            Publisher.Debug("SendStringToPrinter returning true");
            // Reached only when the bytes were sent to the spooler without error.
            return true;
        }
        #endregion
    }
}
