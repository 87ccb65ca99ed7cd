using System;
using System.Collections.Generic;
using System.Linq;
using NORDABEX.UMS.Shared.Deployment.Models;

namespace NORDABEX.UMS.Shared.Deployment
{
    public static class AutoUpdaterUtilities
    {
        #region Properties

        /// <summary>
        /// Matches the four-character UPA_ prefixes in SharedCommonConstants, such as "/sp:".
        /// </summary>
        private const int defaultArgKeyLength = 4;

        #endregion

        #region Functions

        /// <summary>
        /// Parses passed argments using default key length.
        /// </summary>
        /// <param name="argument">Full arguement to be parsed into key/value components.</param>
        /// <returns><see cref="CommandLineArg"/> with parsed Key and Value.</returns>
        public static CommandLineArg ParseCommandLineArgument(string argument)
        {
            return (ParseCommandLineArgument(argument, defaultArgKeyLength));
        }

        /// <summary>
        /// Parses passed argments.
        /// </summary>
        /// <param name="argument">Full arguement to be parsed into key/value components.</param>
        /// <param name="argKeyLength">Number of (first) characters of full argument to devote to Key descriptor, the remainder are set in Value.</param>
        /// <returns><see cref="CommandLineArg"/> with parsed Key and Value.</returns>
        public static CommandLineArg ParseCommandLineArgument(string argument, int argKeyLength=defaultArgKeyLength)
        {
            // Rejects null before the length check, which would otherwise throw
            // NullReferenceException.
            if(argument == null)
            {
                throw new ArgumentNullException(nameof(argument), "Argument cannot be null");
            }

            // The argument must be longer than the key, so a bare key such as "/sp:" with no value
            // is rejected. With the default length, "/sp:C:\UMS" gives Key "/sp:" and Value
            // "C:\UMS".
            if(argument.Length <= argKeyLength)
            {
                throw new ArgumentException("Argument format error", nameof(argument));
            }

            // After the length guard both conditions are always true, so Key and Value are never
            // null here.
            return
                new CommandLineArg
                {
                    Key = (argument.Length > argKeyLength) ? argument.Substring(0, argKeyLength) : null,
                    Value = (argument.Length > argKeyLength) ? argument.Substring(argKeyLength) : null,
                };
        }

        /// <summary>
        /// Utility method to set properties on instantiated objects based on type and key argument match.
        /// </summary>
        /// <param name="argument"><see cref="CommandLineArg"/> object containing settable key/value cached from command line arguments.</param>
        /// <param name="map_AvailableArgsToSetters">Argument key/property setter map containing <see cref="Action{string}"/> setter and propery set value <see cref="string"/> as value for a matching argument key.</param>
        public static void SetPropertyFromCommandLineArgument(CommandLineArg argument, Dictionary<string, Action<string>> map_AvailableArgsToSetters)
        {
           //since we are using first-four character keys in commandline arguments, we cannot use key types/references directly; so rely on case-insensitive matching
           var arg = map_AvailableArgsToSetters.FirstOrDefault(a => string.Equals(a.Key, argument.Key, StringComparison.OrdinalIgnoreCase));

            // FirstOrDefault on a dictionary returns a default pair with a null Key when nothing
            // matches, so a null Key means the argument is not in the map and is ignored.
            if(!string.IsNullOrEmpty(arg.Key))
            {
                // A null argument.Value throws NullReferenceException here. Surrounding whitespace
                // is removed before the value reaches the setter.
                var trimmedValue = argument.Value.Trim();
                // A value that is empty or only whitespace is treated as missing and stops
                // processing with an exception.
                if (string.IsNullOrEmpty(trimmedValue))
                {
                    throw new ArgumentNullException(trimmedValue, "Argument value cannot be empty");
                }

                //call matching map entry's struct-specific setter to set this value on struct
                arg.Value?.Invoke(trimmedValue);
            }
        }
        #endregion
    }
}
