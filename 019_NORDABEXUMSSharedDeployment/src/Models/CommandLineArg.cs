namespace NORDABEX.UMS.Shared.Deployment.Models
{
    /// <summary>
    /// Wraps a processed command line argument into a Key and Value, where <c>Key == arg.Substring(0, 4)</c> and <c>Value == arg.Substring(4)</c>.
    /// </summary>
    public class CommandLineArg
    {
        #region Properties

        /// <summary>
        /// Key of a key/value argument pair. For example, <c>/sp:</c> is the key in the argument <c>/sp:C:\Program Files\UMS</c>.
        /// </summary>
        public string Key { get; set; }

        /// <summary>
        /// Value of a key/value argument pair for example, <c>C:\Program Files\UMS</c> is the value of argument <c>/sp:C:\Program Files\UMS</c>.
        /// </summary>
        public string Value { get; set; }

        #endregion
    }
}
