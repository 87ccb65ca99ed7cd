/*
 * XAML markup extension that lists every value of an enum or nullable enum as EnumerationMember
 * items with display text and a sort order. Setting the type validates it and looks up the
 * resource manager of the enum's assembly. ProvideValue builds one member per value:
 * GetDescription resolves text from the Description attribute key through that manager, then the
 * shared resource holder, then the member name, and GetSortOrder reads DisplayAttribute.Order.
 * Missing attributes and lookup failures are published and replaced by defaults instead of thrown.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Resources;
using System.Windows.Markup;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;

namespace NORDABEX.UMS.Client.Presentation.Converters
{
  public class EnumerationMarkupExtension : MarkupExtension
  {
    #region Fields

    private Type _enumType;
    private ResourceManager _enumAssemblyResourceManager;
    /// <summary>
    /// When false, descriptions are plain member names and no attribute or resource lookup happens.
    /// </summary>
    private bool _doGetResourceFromDescription = true;

    #endregion

    #region Ctors

    /// <summary>
    /// Rejects null here; the EnumType setter then rejects non-enum types.
    /// </summary>
    public EnumerationMarkupExtension(Type enumType)
    {
      EnumType = enumType ?? throw new ArgumentNullException(nameof(enumType));
    }

    /// <summary>
    /// With only a type argument, C# overload resolution picks the one-parameter constructor, so
    /// this overload is used only when the flag is passed explicitly.
    /// </summary>
    public EnumerationMarkupExtension(Type enumType, bool doGetResourceFromDescription = true) : this(enumType)
    {
      _doGetResourceFromDescription = doGetResourceFromDescription;
    }

    #endregion

    #region Properties

    public Type EnumType
    {
      get { return this._enumType; }
      private set
      {
        if (this._enumType == value) 
          return;
        // Nullable enums are unwrapped for the check, but the original type is stored, so every
        // later use unwraps it again.
        var type = Nullable.GetUnderlyingType(value) ?? value;
        if (!type.IsEnum)
          throw new ArgumentException("Type must be an Enum.");
        this._enumType = value;
        // Runs after the field is assigned because it reads EnumType.
        this.TrySetEnumAssemblyResourceManager();
      }
    }

    #endregion

    #region Publics

    /// <inheritdoc />
    public override object ProvideValue(IServiceProvider serviceProvider)
    {
      object result = null;
      try
      {
        // ToArray computes descriptions and orders here, inside the try. The returned OrderBy is
        // lazy and stable, so equal orders, including the default 0, keep the order Enum.GetValues
        // returns, which is by underlying value.
        result = Enum.GetValues(Nullable.GetUnderlyingType(EnumType) ?? EnumType).Cast<object>().Select(enumValue => new EnumerationMember
                                                                             {
                                                                                Value = enumValue,
                                                                                Description = GetDescription(enumValue),
                                                                                Order = GetSortOrder(enumValue)
                                                                             })
                    .ToArray()
                    .OrderBy(e => e.Order);
      }
      catch (Exception e)
      {
        // On failure the error is published and null is returned as the value.
        Publisher.Publish(e);
      }

      return result;
    }

    #endregion

    #region Privates

    /// <summary>
    /// Resolves display text for one value. It returns the member name when resource lookup is off
    /// or the Description attribute is missing, and an empty string on unexpected failure.
    /// </summary>
    private string GetDescription(object enumValue)
    {
      if (enumValue == null)
        throw new ArgumentNullException(nameof(enumValue));
      try
      {
        if (!this._doGetResourceFromDescription) return enumValue.ToString();

        // Values come boxed from Enum.GetValues, so the cast to Enum succeeds.
        var descriptionAttribute = GetEnumDescriptionAttribute(enumValue as Enum);
        if (descriptionAttribute == null)
        {
          Publisher.Publish(new Exception("No description attribute for enumValue resource string; using value instead."));
          return enumValue.ToString();
        }

        try
        {
          // The lookup order is assembly resources, then ResourceHolder, then the member name; for
          // example, a Description of "Color_Red" is used as a resource key, not shown directly.
          if (this._enumAssemblyResourceManager != null)
            return this._enumAssemblyResourceManager.GetString(descriptionAttribute.Description) ?? ResourceHolder.GetString(descriptionAttribute.Description) ?? enumValue.ToString();
        }
        catch (Exception ex)
        {
          Publisher.Publish(ex);
        }

        // Reached when the assembly manager is null or its lookup threw, for example when that
        // assembly has no matching resources.
        return ResourceHolder.GetString(descriptionAttribute.Description) ?? enumValue.ToString();
      }
      catch (Exception ex)
      {
        Publisher.Publish(ex);
        return string.Empty;
      }
    }

    /// <summary>
    /// Reads DisplayAttribute.Order from the member's field; for example, Order = 2 gives 2. A
    /// missing attribute gives 0, and so does a DisplayAttribute without Order, whose getter throws
    /// into the catch.
    /// </summary>
    private int GetSortOrder(object enumValue)
    {
      if (enumValue == null)
        throw new ArgumentNullException(nameof(enumValue));
      try
      {
        // Looks the field up by name, since ToString on a defined value from GetValues gives the
        // member name.
        var displayAttribute = (Nullable.GetUnderlyingType(EnumType) ?? EnumType).GetField(enumValue.ToString())
                                       .GetCustomAttributes(typeof(DisplayAttribute), false)
                                       .FirstOrDefault() as DisplayAttribute;
        if (displayAttribute == null)
        {
          Publisher.Publish(new Exception("No display attribute for enumValue sort order; using zero instead."));
          return 0;
        }

        return displayAttribute.Order;
      }
      catch (Exception ex)
      {
        Publisher.Publish(ex);
        return 0;
      }
    }

    /// <summary>
    /// Returns the first Description attribute on the member's field, or null when there is none.
    /// </summary>
    private DescriptionAttribute GetEnumDescriptionAttribute(Enum enumValue)
    {
      if (enumValue == null)
        throw new ArgumentException(nameof(enumValue));

      return enumValue.GetType().GetField(enumValue.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), false)?.FirstOrDefault()
                        as DescriptionAttribute ?? null;
    }

    /// <summary>
    /// Expects a resources class named after the assembly plus ".Properties.Resources". If that
    /// type is absent, GetType returns null, the ResourceManager constructor throws, the error is
    /// published and the field stays null.
    /// </summary>
    private void TrySetEnumAssemblyResourceManager()
    {
      try
      {
        var enumType = Nullable.GetUnderlyingType(EnumType) ?? EnumType;
        this._enumAssemblyResourceManager = new ResourceManager(enumType.Assembly.GetType(enumType.Assembly.GetName().Name + @".Properties.Resources"));
      }
      catch (Exception ex)
      {
        Publisher.Publish(ex);
      }
    }

    #endregion

    #region Classes

    /// <summary>
    /// One list entry: Value is the boxed enum value, Description its display text, Order its sort
    /// key.
    /// </summary>
    public class EnumerationMember
    {
      public string Description { get; set; }
      public object Value { get; set; }
      public int Order { get; set; }
    }

    #endregion
  }
}
