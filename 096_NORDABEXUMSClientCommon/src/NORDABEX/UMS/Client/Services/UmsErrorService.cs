using System;
using System.Windows.Forms;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.Client.Common;
using static NORDABEX.UMS.Client.Utils.Enumerations;

namespace NORDABEX.UMS.Client.Services
{
    /// <summary>
    /// Represents a service for creating end-user information from UMS exceptions.
    /// </summary>
    /// <remarks>
    /// This class cannot be inherited.
    /// </remarks>
    public sealed class UmsErrorService : IUmsErrorService
    {
        #region Fields

        /// <summary>
        /// A weak reference lets the service outlive the form without keeping it from being
        /// collected.
        /// </summary>
        private WeakReference _weak;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes an instance of the <see cref="UmsErrorService"/> class.
        /// </summary>
        /// <param name="form">
        /// (Optional) A top-level form that will be capable to display error indication on it
        /// (i.e. a <see cref="NordabexBaseListForm{TModel}"/> edit form). Use <c>null</c> if you want to
        /// create end-user information without displaying it to the user.
        /// </param>
        public UmsErrorService(Form form = null)
        {
            _weak = new WeakReference(form);
        }

        #endregion

        #region Methods

        #region IUmsErrorService Members

        /// <summary>
        /// Creates end-user information message from a UMS error.
        /// </summary>
        /// <param name="fex">
        /// Thrown UMS exception.
        /// </param>
        /// <returns>
        /// End-user information message.
        /// </returns>
        public string GetErrorMessage(FacadeException fex)
        {
            // Only this overload passes a form and an error provider, so UMS errors can also be
            // marked on an edit form; either may be null.
            return CustomMessage.Get(fex, Provider, Form);
        }

        /// <summary>
        /// Creates end-user information message for any kind of error.
        /// </summary>
        /// <param name="ex">
        /// Thrown exception.
        /// </param>
        /// <returns>
        /// End-user information message.
        /// </returns>
        public string GetErrorMessage(Exception ex)
        {
            return CustomMessage.Get(ex);
        }

        /// <summary>
        /// Creates end-user information message for an error of specified type.
        /// </summary>
        /// <param name="ex">
        /// Thrown exception.
        /// </param>
        /// <param name="errorType">
        /// Type of thrown error.
        /// </param>
        /// <returns>
        /// End-user information message.
        /// </returns>
        public string GetErrorMessage(Exception ex, ErrorType errorType)
        {
            return CustomMessage.Get(ex, errorType);
        }

        /// <summary>
        /// Creates end-user information message for an error of specified type.
        /// </summary>
        /// <param name="errorType">
        /// Type of thrown error.
        /// </param>
        /// <returns>
        /// End-user information message.
        /// </returns>
        public string GetErrorMessage(ErrorType errorType)
        {
            return CustomMessage.Get(errorType);
        }

        /// <summary>
        /// Creates end-user information message of specified error message containing formatting brackets.
        /// </summary>
        /// <param name="message">
        /// Raw error message to format.
        /// </param>
        /// <param name="replaceParams">
        /// An array of parameters to place in the message.
        /// </param>
        /// <returns>
        /// End-user information message.
        /// </returns>
        public string GetErrorMessage(string message, string[] replaceParams)
        {
            return CustomMessage.Get(message, replaceParams);
        }

        #endregion

        #region Helpers

        private NordabexBaseForm Form
        {
            get
            {
                // IsAlive is checked before Target, so a collected form gives null rather than an
                // exception.
                if (_weak.IsAlive && _weak.Target is NordabexBaseForm)
                {
                    return _weak.Target as NordabexBaseForm;
                }
                else
                    return null;
            }
        }

        /// <summary>
        /// Non-null only when the form is an edit form and still alive; any other form yields no
        /// error provider.
        /// </summary>
        private ErrorProvider Provider
        {
            get
            {
                if (_weak.IsAlive && _weak.Target is NordabexBaseEditForm)
                {
                    return ((NordabexBaseEditForm)_weak.Target).eprValidate;
                }
                else
                    return null;
            }
        }

        #endregion

        #endregion
    }
}
