using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Server.ExternalInterfaces.AMS;
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;

namespace NORDABEX.UMS.SDK.Server.ExternalInterfaces
{
    /// <summary>
    /// This class is an external interface preprocessing service that pre-processes external interface data by executing a '*.exe' file.
    /// </summary>
    public class ExecutablePreprocessor : IPreprocessor
    {
        /// <summary>
        /// Preprocesses the specified external interface data.
        /// </summary>
        /// <param name="Input">The external interface data to preprocess.</param>
        /// <returns>The result of the pre-processing.</returns>
        public string Preprocess(string Input)
        {
            // With no arguments this overload always reaches the empty-Arguments check and throws
            // ArgumentException.
            return Preprocess(Input, this.GetActiveCompany(), string.Empty);
        }

        private string GetActiveCompany()
        {
            // Company "0" is used when there is no current session.
            var activeCompanyID = "0";
            var sessionContext = SessionContext.CurrentContext;
            if (sessionContext != null) activeCompanyID = sessionContext.CompanyID.ToString(CultureInfo.InvariantCulture);
            return activeCompanyID;
        }

        /// <summary>
        /// Preprocesses the specified external interface data.
        /// </summary>
        /// <param name="Input">The external interface data to preprocess.</param>
        /// <param name="ActiveCompany">The external interface active company.</param>
        /// <returns>The result of the pre-processing.</returns>
        public string Preprocess(string Input, string ActiveCompany)
        {
            return Preprocess(Input, ActiveCompany, string.Empty);
        }

        /// <summary>
        /// Preprocesses the specified external interface data.
        /// </summary>
        /// <param name="Input">The external interface data to preprocess.</param>
        /// <param name="ActiveCompany">The external interface active company.</param>
        /// <param name="Arguments">The external interface preprocessing argument(s).</param>
        /// <returns>The result of the pre-processing.</returns>
        public string Preprocess(string Input, string ActiveCompany, string Arguments)
        {
            // Arguments has the form "exePath,argTemplate"; only the first comma splits, and text
            // after a second comma is dropped. Example: "C:\\pp.exe,{CompanyID} {DataFile}" with
            // company 5 runs pp.exe with arguments 5 "C:\\...\\tmpX.tmp".
            if (string.IsNullOrEmpty(Arguments) || Arguments.Trim().Length == 0) throw new ArgumentException("Arguments must contain a value.");

            var args = Arguments.Split(new Char[] { ',' });
            var exeFilePath = args[0];
            var exeFileArgs = string.Empty;
            if (args.Length > 1) exeFileArgs = args[1];

            if (!File.Exists(exeFilePath))
            {
                var message = string.Format("The executable file {0} was not found on the server.", exeFilePath);
                throw new System.IO.FileNotFoundException(message);
            }

            //create external interface data file
            var extDataFilePath = Path.GetTempFileName();
            //write data to file
            using (var dataFileWriter = new StreamWriter(extDataFilePath, false, Encoding.Default))
            {
                dataFileWriter.Write(Input);
            }
            //populate arguments 
            if (!string.IsNullOrEmpty(exeFileArgs))
            {
                if (exeFileArgs.Contains("{CompanyID}")) exeFileArgs = exeFileArgs.Replace("{CompanyID}", ActiveCompany);
                // The data file path is quoted so paths with spaces stay one argument.
                if (exeFileArgs.Contains("{DataFile}")) exeFileArgs = exeFileArgs.Replace("{DataFile}", string.Format("\"{0}\"", extDataFilePath));
            }

            //start EI core process
            var info = new ProcessStartInfo(exeFilePath, exeFileArgs);
            info.CreateNoWindow = true;
            var p = System.Diagnostics.Process.Start(info);
            // Blocks with no timeout until the program exits; its exit code is not checked.
            p.WaitForExit();

            var output = string.Empty;
            //read output from file
            using (var dataFileReader = new StreamReader(extDataFilePath, Encoding.Default))
            {
                // The output is whatever the file holds after the program ends, so an untouched
                // file returns the original input.
                output = dataFileReader.ReadToEnd();
            }
            //delete temporary EI data file
            File.Delete(extDataFilePath);

            return output;
        }
    }
}
