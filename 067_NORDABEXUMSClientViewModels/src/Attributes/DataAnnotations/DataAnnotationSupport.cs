using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.FWK.UI;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Linq;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;

namespace NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations
{
	#region DataAnnotationSupport class

	[Serializable()]
	/// <summary>This class provides methods to find data binding errors according to System.NET's DataAnnotations interfaces
	/// Implements IDataErrorInfo
	/// Methods:
	/// - Error        : error information of the entire object
	/// Properties:
	/// - [PropName]   : error information of a property
	///</summary>
	public class DataAnnotationSupport : IDataErrorInfo
	{
		#region Constants

		/// <summary>
		/// Required for the DataAnnotationSupport to find field substitutions in exception text </summary>
		private const string ReplacementTextRegex = @"{.+?}";

		#endregion

		#region Fields

		private readonly object Instance;

		#endregion

		#region Properties

		/// <summary>Toggle validation on/off</summary>
		public bool IsEnabled { get; set; }

		#endregion

		#region Events

		public event PropertyErrorEventHandler PropertyError;

		#endregion

		#region constructor

		public DataAnnotationSupport(object Instance)
		{
			if (Instance == null) throw new ArgumentNullException("Instance");
			this.Instance = Instance;
			this.IsEnabled = true;
		}

		#endregion

		#region interface IDataErrorInfo

		/// <example>this['user.username']</example>
		/// <value>error info</value>
		public string Error
		{
			get { return this[string.Empty]; }
		}

		/// <summary>
		/// Begins the process of validation for a given property. All properties that have attributes which inherit from 
		/// the <see cref="ValidationAttribute"/> class are queried and validation is performed.
		/// <para>
		/// Validation occurs by comparing the property's value to the various ValidationAttributes using the .IsValid method on each
		/// attribute.
		/// </para>
		/// <para>
		/// If a property has a <see cref="IInstanceValidationAttribute"/> (or a derived attribute), the call for validation is provided the value of the
		/// property and a reference to the instance of the object. If the property does NOT have this special annotation then only the value of the property
		/// is passed to the validation call.
		/// </para>
		/// </summary>
		/// <param name="PropertyName">The name of the property that requires validation. If the property doesn't exist, no exceptions are thrown. If null or an empty string is passed
		/// all properties are processed rather than an arbitrary single property.</param>
		/// <example>this['user.username']</example>
		public string this[string PropertyName]
		{
			get
			{
				// When disabled every query reports no error, so bound controls show nothing and
				// Error returns an empty string.
				if (!this.IsEnabled) return string.Empty;

				StringBuilder strError = new StringBuilder();

				// Find all properties of interest, inspect all attributes on each of those properties for all attributes that derive from the 
				// ValidationAttribute class
				IEnumerable<KeyValuePair<PropertyInfo, Attribute[]>> coll = from prop in Instance.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
																			where (string.IsNullOrEmpty(PropertyName)
																			 || PropertyName == prop.Name) &&
																			Attribute.IsDefined(prop, typeof(ValidationAttribute))
																			select new { prop, Attrs = Attribute.GetCustomAttributes(prop, typeof(ValidationAttribute)) } into item
																			select new KeyValuePair<PropertyInfo, Attribute[]>(item.prop, item.Attrs);


				foreach (var item in coll)
				{
					try
					{
						// The value is read once per property and shared by all of its attributes.
						object val = item.Key.GetValue(Instance, null);
						foreach (ValidationAttribute attr in item.Value)
						{
							// Raised before each attribute is checked; a handler that sets Cancel
							// skips only that attribute on that property.
							if (this.OnPropertyError(item.Key.Name, attr))
							{
								bool isValid;
								// Instance-aware attributes receive the whole object so a rule can
								// compare one property against another.
								if (attr is IInstanceValidationAttribute)    // Check if this attribute is an IInstanceValidationAttribute; if so then pass the instance of the class being validated rather than the value of this property.
																			 // this is what allows property-to-property comparisons in the validation.
								{
									isValid = ((IInstanceValidationAttribute)attr).IsValid(Instance, val);
								}
								else
								{
									isValid = attr.IsValid(val);               // If the attribute doesn't NEED the instance of the class then just call the validator normally.
								}

								if (!isValid)
								{
									if (attr is INordabexAnnotationAttribute)
									{
										INordabexAnnotationAttribute exAttribute = (INordabexAnnotationAttribute)attr;
										// The message text comes from the resource table keyed by
										// the attribute's exception name, so it follows the
										// client's language rather than ErrorMessage.
										string message = ResourceHolder.GetMessage(exAttribute.ClientExceptionName);

										// Check to see if any replacement values are in the replacement text.  If so look at the 
										// instance to get the values for substitution.
										string[] substitutedReplacementText = SetReplacementTextInstanceValues(Instance, exAttribute.ReplacementText);

										// Use the substitution replacement if available to replace numbered tokens in the string.
										// This uses the optional params that were set on the exception name assignment (not linked to the instance being affected 
										// here)
										string printableMessage = message.UMSFormat(substitutedReplacementText);
										// Each failure goes on its own line, so a property with
										// two failing attributes yields two lines.
										strError.AppendInNewLine(printableMessage);
									}
									else
									{
										strError.AppendInNewLine(attr.ErrorMessage);
									}
								}
							}
						}

					}
					catch
					{
					}
				}
				return strError.ToString();
			}
		}

		/// <summary>
		/// Replaces each {Name} token with the named property's current value. For example, with an
		/// EndDate of 5 March, "before {EndDate}" becomes "before " plus that date's default string
		/// form.
		/// </summary>
		private string[] SetReplacementTextInstanceValues(object instance, string[] replacementText)
		{
			// Null or empty input is returned as is, so callers receive the same array and no copy
			// is made.
			if (replacementText == null || replacementText.Length == 0 || instance == null) return replacementText;

			Type InstanceType = instance.GetType();
			List<string> repTextSubbed = new List<string>();

			// The lazy pattern stops at the first closing brace, so "{A} to {B}" holds two tokens
			// rather than one spanning both.
			Regex rgx = new Regex(ReplacementTextRegex, RegexOptions.IgnoreCase);

			foreach (string s in replacementText)
			{
				repTextSubbed.Add(rgx.Replace(s, delegate (Match m)
				{
					string property = m.Value.Replace("{", String.Empty).Replace("}", String.Empty).Trim();

					PropertyInfo prop = InstanceType.GetProperty(property, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static);

					// An unknown name leaves the token untouched, braces included, so the message
					// may still show "{Name}".
					if (prop == null) return m.Value;

					// Convert.ToString turns a null property value into an empty string, so the
					// token disappears from the message.
					return Convert.ToString(prop.GetValue(instance, null));
				}));
			}

			return repTextSubbed.ToArray();
		}

		/// <summary>
		/// Returns true when validation should go ahead, false when a handler cancelled it.
		/// </summary>
		private bool OnPropertyError(string PropertyName, ValidationAttribute Attr)
		{
			PropertyErrorEventArgs e = new PropertyErrorEventArgs(PropertyName, Attr);
			PropertyErrorEventHandler eh = this.PropertyError;
			if (eh != null) eh(this, e);
			return !e.Cancel;
		}

		#endregion

	}

	#endregion

	#region PropertyErrorEventHandler delegate

	public delegate void PropertyErrorEventHandler(object sender, PropertyErrorEventArgs e);

	#endregion

	#region PropertyErrorEventArgs class

	/// <summary>
	/// Subscribers set Cancel to skip one attribute on one property during validation.
	/// </summary>
	public class PropertyErrorEventArgs : System.ComponentModel.CancelEventArgs
	{
		public readonly string PropertyName;
		public readonly ValidationAttribute Attr;

		public PropertyErrorEventArgs(string PropertyName, ValidationAttribute Attr)
		{
			this.PropertyName = PropertyName;
			this.Attr = Attr;
		}
	}

	#endregion
}
