/*
 * Resolves a localized label for a model property when XAML is loaded. It reads the
 * ResourceIdentifierAttribute on the named property of ModelType and looks up that identifier
 * through ResourceHolder. ModelType and PropertyName must both be set, either through the
 * two-argument constructor or as properties, before ProvideValue runs.
 */
using System;
using System.Linq;
using System.Windows.Markup;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Models.Common;

namespace NORDABEX.UMS.Client.Presentation.Converters
{
    /// <summary>
    ///     Property Resource Converter
    /// </summary>
    public class PropertyBoundResourceLabel : MarkupExtension
    {
        private Type _modelType;
        private string _propertyName;

        /// <summary>
        /// The parameterless form lets XAML set ModelType and PropertyName as named properties.
        /// </summary>
        public PropertyBoundResourceLabel()
        {
        }

        /// <summary>
        /// The positional form lets XAML pass the type and the property name as extension
        /// arguments.
        /// </summary>
        public PropertyBoundResourceLabel(Type modelType, string propertyName)
        {
            ModelType = modelType;
            PropertyName = propertyName;
        }

        /// <summary>
        ///     ModelType
        /// </summary>
        public Type ModelType { get => _modelType; set => _modelType = value; }

        /// <summary>
        ///     PropertyName
        /// </summary>
        public string PropertyName { get => _propertyName; set => _propertyName = value; }

        /// <summary>
        ///     ProvideValue
        /// </summary>
        /// <param name="serviceProvider">serviceProvider</param>
        /// <returns>object</returns>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            try
            {
                // Reflection finds only a public property with that exact name; if there is none,
                // attributes is null and the label is null.
                var property = _modelType.GetProperty(_propertyName);
                var attributes = property?.GetCustomAttributes(true);

                if (attributes == null || !attributes.Any()) return null;


                var resourceIdentifierattributes = attributes.OfType<ResourceIdentifierAttribute>();

                // A property that has attributes, but no ResourceIdentifierAttribute among them,
                // also gives null.
                if (resourceIdentifierattributes == null || !resourceIdentifierattributes.Any()) return null;

                var attribute = resourceIdentifierattributes.First();

                if (attribute == null) return _propertyName;

                var name = attribute.ResourceIdentifier;

                // An attribute with an empty identifier falls back to the raw property name.
                if (string.IsNullOrEmpty(name)) return _propertyName;

                // The identifier is tried as a string resource first and then as a message.
                var message = ResourceHolder.GetString(name);
                if(string.IsNullOrEmpty(message))
                    message = ResourceHolder.GetMessage(name);
                return message;
            }
            catch
            {
                // Any exception, for example from a null ModelType or an ambiguous property name,
                // results in null.
                return null;
            }
        }
    }
}
