/*
 * Preprocess takes the data text, a company ID and a configuration made of a program path, a comma
 * and an argument template. It fills {CompanyID} and {DataFile} into the template, runs the
 * program and returns the data file's text once the program has changed it. The first test uses a
 * small shell script that appends to that file; the second checks how a blank configuration or a
 * missing program is refused.
 */
using System;
using System.Diagnostics;
using System.IO;
using NORDABEX.UMS.SDK.Server.ExternalInterfaces;
using Xunit;

namespace Program.Tests.Server
{
    public class ExecutablePreprocessorTests
    {
        [Fact]
        public void ProgramRewritesTheDataFileAndItsTextComesBack()
        {
            // The folder name is unique for each run, and the folder and script are removed in the
            // finally block even if the assertion fails.
            string dir = Path.Combine(Path.GetTempPath(), "ums-preprocessor-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string program = Path.Combine(dir, "stamp.sh");
            try
            {
                // The program receives the company and the data file, and writes to the file.
                File.WriteAllText(program, "#!/bin/sh\nprintf ' for company %s' \"$1\" >> \"$2\"\n");
                // The script is made executable and the wait lets chmod finish before Preprocess
                // runs it.
                Process.Start("chmod", "+x \"" + program + "\"").WaitForExit();

                // Traced: {CompanyID} becomes "5" and {DataFile} becomes a file holding "meter
                // 42"; the script appends " for company 5", so the text read back is "meter 42 for
                // company 5".
                string output = new ExecutablePreprocessor().Preprocess("meter 42", "5", program + ",{CompanyID} {DataFile}");

                Assert.Equal("meter 42 for company 5", output);
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void MissingProgramOrArgumentsAreRefused()
        {
            var preprocessor = new ExecutablePreprocessor();

            // A configuration of only whitespace names no program, which gives ArgumentException;
            // a path that does not exist gives FileNotFoundException.
            Assert.Throws<ArgumentException>(() => preprocessor.Preprocess("data", "5", " "));
            Assert.Throws<FileNotFoundException>(() => preprocessor.Preprocess("data", "5", "/no/such/program,{DataFile}"));
        }
    }
}
