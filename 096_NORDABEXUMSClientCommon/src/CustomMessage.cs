using System;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.ExceptionManager;
using static NORDABEX.UMS.Client.Utils.Enumerations;


namespace NORDABEX.UMS.Client.Common
{
    /// <summary>
    /// Static front for CustomMessageUtils; every overload passes its arguments straight through.
    /// </summary>
    public static class CustomMessage
    {
        /// <summary>
        /// This function get user friendly message from DB.
        /// </summary>
        /// <param name="ex">Exception</param>
        /// <param name="errTyp">ErrorType</param>
        /// <returns>Returns String.</returns>
        public static String Get(Exception ex, ErrorType errTyp)
        {
            return CustomMessageUtils.Get(ex, errTyp);
        }

        /// <summary>
        /// This function get user friendly message from DB.
        /// </summary>
        /// <param name="ex">Exception</param>
        /// <returns>Returns String.</returns>
        public static String Get(Exception ex)
        {
            return CustomMessageUtils.Get(ex);
        }

        /// <summary>
        /// This function return our system default messages.
        /// </summary>
        /// <param name="errTyp">error type which is client error or server error.</param>
        /// <returns>Custom error.</returns>
        public static String Get(ErrorType errTyp)
        {
            return CustomMessageUtils.Get(errTyp);
        }

        /// <summary>
        /// This function gets the message from db.
        /// </summary>
        /// <param name="message">Message Code</param>
        /// <param name="replaceParams">Replacing Parametres.</param>
        /// <returns>Custom message.</returns>
        public static String Get(String message, params String[] replaceParams)
        {
            return CustomMessageUtils.Get(message, replaceParams);
        }

        /// <summary>
        /// This function gets the message from db.
        /// </summary>
        /// <param name="fex">FacadeException</param>
        /// <param name="inErrorProvider">Custom Controls</param>
        /// <param name="inForm">Forms</param>
        public static String Get(FacadeException fex, ErrorProvider inErrorProvider, Form inForm)
        {
            return CustomMessageUtils.Get(fex, inErrorProvider, inForm);
        }
    }
}
