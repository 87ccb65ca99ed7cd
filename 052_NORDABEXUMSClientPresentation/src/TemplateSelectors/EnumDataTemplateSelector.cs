/*
 * Chooses a WPF DataTemplate from the current value of an enum property on the bound item.
 * SelectTemplate uses reflection to read the property named by EnumMemberPath and turns its value
 * into the enum member name. It then picks a link from SelectorLinks whose EnumValue equals that
 * name. Items that are null, lack a readable public instance property of that name, or match no
 * link fall back to the base selector.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;

namespace NORDABEX.UMS.Client.Presentation.TemplateSelectors
{
    public class EnumDataTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// Created once in the constructor and never replaced, so entries are only ever added to or
        /// removed from this one collection.
        /// </summary>
        private readonly EnumDataTemplateSelectorLinkCollection _SelectorLinks;

        /// <summary>
        /// Content visibility makes designers serialize the links inside the collection rather than
        /// the getter-only property itself.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public EnumDataTemplateSelectorLinkCollection SelectorLinks
        {
            get { return _SelectorLinks; }
        }

        /// <summary>
        /// Name of a public instance property on the item; GetProperty throws ArgumentNullException
        /// when this is left null and the item is not null.
        /// </summary>
        public string EnumMemberPath { get; set; }

        public EnumDataTemplateSelector()
            : base()
        {
            _SelectorLinks = new EnumDataTemplateSelectorLinkCollection();
        }

        public override DataTemplate SelectTemplate(Object item, DependencyObject container)
        {
            if (item == null)
                return base.SelectTemplate(item, container);
            PropertyInfo member = item.
                GetType().GetProperty(EnumMemberPath, BindingFlags.Instance | BindingFlags.Public);
            if (member == null || !member.CanRead)
            {
                return base.SelectTemplate(item, container);
            }
            // only allow enums
            if (!member.PropertyType.IsEnum)
            {
                // Unlike a missing or unreadable property, a property whose type is not an enum
                // throws instead of falling back to the base selector.
                throw new InvalidOperationException(
                    string.Format("Type '{0}' is not an enum type.", member.PropertyType.Name));
            }
            // find the value of the enum
            var EnumValue = member.GetValue(item, null);
            // get the name of the value
            var ValueName = Enum.GetName(member.PropertyType, EnumValue);
            // look for a match
            var SelectedTemplate = SelectorLinks
                .Where(o => o.EnumValue == ValueName)
                .FirstOrDefault();
            // Matching uses case-sensitive string equality and the first link wins: with links
            // "Draft" and "draft", a value named Draft selects only the first. A value with no
            // named member (such as a combined flags value) gives a null name, which matches only
            // a link whose EnumValue is null.
            if (SelectedTemplate == null)
            {
                return base.SelectTemplate(item, container);
            }
            // return the selected template
            return SelectedTemplate.DataTemplate;
        }
    }

    /// <summary>
    /// Pairs an enum member name with the template SelectTemplate returns for it.
    /// </summary>
    public class EnumDataTemplateSelectorLink
    {
        public String EnumValue { get; set; }

        public DataTemplate DataTemplate { get; set; }
    }

    public class EnumDataTemplateSelectorLinkCollection : 
        System.Collections.ObjectModel.ObservableCollection<EnumDataTemplateSelectorLink>
    {
        public EnumDataTemplateSelectorLinkCollection()
            : base() { }

        public EnumDataTemplateSelectorLinkCollection(
            System.Collections.Generic.IList<EnumDataTemplateSelectorLink> Items) 
            : base(Items) { }
    }
}
