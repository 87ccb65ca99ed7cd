/*
 * Validates a property by handing the check to an ICustomInstanceValidator that the owning object
 * exposes through another property, named in the constructor. IsValid(instance, value) finds that
 * property's getter by reflection once and caches the MethodInfo on the attribute. On each call it
 * binds a fresh delegate to the instance passed in and invokes it to get the validator. A null
 * validator counts as valid. A failing validator may supply its own error name and replacement
 * text, and these then replace the attribute's stored values for later reads of
 * ClientExceptionName and ReplacementText.
 */
#region Using Directives

using System;
using System.ComponentModel.DataAnnotations;
using System.Reflection;

using NORDABEX.UMS.Client.ViewModels.Interfaces;
using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;

#endregion

namespace NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations
{
    /// <summary>
    /// The attribute targets properties and may be applied several times to one property, each copy
    /// naming its own validator property.
    /// </summary>
    [AttributeUsage(validOn: AttributeTargets.Property, AllowMultiple = true, Inherited = true)]
    public class NordabexCustomInstanceValidatorAttribute
        : ValidationAttribute, INordabexAnnotationAttribute, IInstanceValidationAttribute
    {
        #region Constructors
        /// <summary>
        /// Serialises the one-time getter lookup and the delegate binding inside IsValid, so
        /// concurrent calls on the same attribute object do not race to fill GetValidatorAccessor.
        /// </summary>
        private readonly object GetValidatorDelegateLock = new object();

        /// <summary>
        /// Uses InvalidValue as the default error name and an empty replacement array, so
        /// ReplacementText is not null unless a failing validator later supplies null.
        /// </summary>
        public NordabexCustomInstanceValidatorAttribute(string ValidatorPropertyName)
        {
            _ValidatorPropertyName = ValidatorPropertyName;
            _ClientExceptionName = ClientExceptionName.InvalidValue;
            _ReplacementText = new string[0];
        }

        /// <summary>
        /// ReplacementText is an empty array when the call gives no strings after
        /// ClientExceptionName.
        /// </summary>
        public NordabexCustomInstanceValidatorAttribute(
            string ValidatorPropertyName,
            ClientExceptionName ClientExceptionName, params string[] ReplacementText)
        {
            _ValidatorPropertyName = ValidatorPropertyName;
            _ClientExceptionName = ClientExceptionName;
            _ReplacementText = ReplacementText;
        }

        #endregion

        #region Properties

        public string ValidatorPropertyName
        {
            get { return _ValidatorPropertyName; }
        }
        public ClientExceptionName ClientExceptionName
        {
            get { return _ClientExceptionName; }
        }
        public string[] ReplacementText
        {
            get { return _ReplacementText; }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// instance owns both the validated property and the validator property; value is the
        /// validated property's value and is passed unchanged to the validator.
        /// </summary>
        public bool IsValid(object instance, object value)
        {
            if (instance == null)
            {
                throw new ArgumentNullException(paramName: "instance");
            }


            // Do we need to get and cache the property getter?
            dlgGetValidator GetValidator;
            // The accessor is taken from the type of the first instance seen; later calls reuse it
            // without looking at their own instance's type again.
            lock (GetValidatorDelegateLock)
            {
                // The getter method is cached on the attribute, and a delegate is bound to the
                // instance passed in on every call.
                if (GetValidatorAccessor == null)
                {
                    // Get the property who is providing the instance validator
                    PropertyInfo Property = instance.GetType().GetProperty(
                          name: ValidatorPropertyName
                        , bindingAttr: BindingFlags.Instance
                                  | BindingFlags.Static
                                  | BindingFlags.Public
                                  | BindingFlags.NonPublic);
                    if (Property == null)
                    {
                        throw new InvalidOperationException(
                            message: "Cannot find property " + ValidatorPropertyName);
                    }
                    if (!Property.CanRead)
                    {
                        throw new InvalidOperationException(
                            message: "Cannot read property " + ValidatorPropertyName);
                    }

                    // Get the property getter accessor
                    MethodInfo GetAccessor = Property.GetGetMethod(
                        nonPublic: false);    // looking only for public ones
                    // When no public getter exists, the non-public one is taken, so a private or
                    // protected validator property also works.
                    if (GetAccessor == null)
                    {
                        GetAccessor = Property.GetGetMethod(
                            nonPublic: true); // otherwise any will do
                    }
                    if (GetAccessor == null)
                    {
                        throw new InvalidOperationException(
                            message: "Cannot get property get method for " + ValidatorPropertyName);
                    }

                    GetValidatorAccessor = GetAccessor;
                }

                // Binding the getter to instance as its first argument yields a parameterless
                // delegate that reads the validator from that object.
                GetValidator = (dlgGetValidator)Delegate.CreateDelegate(
                    type: typeof(dlgGetValidator),
                    firstArgument: instance,
                    method: GetValidatorAccessor);
            }


            // Let's check instance validation
            ICustomInstanceValidator Validator = GetValidator();

            // No validator means always valid
            if (Validator == null)
            {
                return true;
            }

            // IsValid?
            if (Validator.IsValid(instance, value) == true)
            {
                return true; // Yes!
            }

            // Not valid so consult the validator for an error message
            ClientExceptionName ClientExceptionName1 = ClientExceptionName.EMPTY_STRING;
            string[] ReplacementText1 = null;
            // The validator fills both locals and returns true only when it wants its own message;
            // when it returns false, the existing error name and text are kept.
            if (Validator.UpdateErrorMessage(ref ClientExceptionName1, ref ReplacementText1) == true)
            {
                // These assignments overwrite the attribute's fields, so the new message stays on
                // this attribute after the call returns.
                _ClientExceptionName = ClientExceptionName1;
                _ReplacementText = ReplacementText1;
            }

            return false; // no!
        }

        #endregion

        #region Fields

        /// <summary>
        /// Name of the property on the validated object that returns the ICustomInstanceValidator.
        /// </summary>
        private readonly string _ValidatorPropertyName;
        private dlgGetValidator GetValidatorDelegate;
        /// <summary>
        /// Getter found on the first IsValid call; null until then.
        /// </summary>
        private MethodInfo GetValidatorAccessor;
        private ClientExceptionName _ClientExceptionName;
        private string[] _ReplacementText;

        #endregion

        #region Delegate declares

        /// <summary>
        /// Shape of the bound getter: it takes no arguments and returns the validator.
        /// </summary>
        private delegate ICustomInstanceValidator dlgGetValidator();

        #endregion
    }
}
