/*
 * Holds a program path and an argument string, with no validation.
 */
namespace NORDABEX.UMS.Shared.Models.FileTransfers
{
    public class ExecuteProgramConfig
    {
        public string ProgramPath { get; set; }
        public string Arguments { get; set; }
    }
}
