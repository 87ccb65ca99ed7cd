using System;
using NORDABEX.UMS.Shared.Models.UI;

namespace NORDABEX.UMS.Client.Common.Commands
{
    /// <summary>
    /// Represents an attribute to define what kind of command an item in a unity component.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true, Inherited = true)]
    public class MenuItemEntryTypeAttribute : Attribute
    {
        /// <summary>
        /// Gets the type of command for this item.
        /// </summary>
        public MenuItemEntryType MenuItemEntryType { get; private set; }

        /// <summary>
        /// Constructor
        /// </summary>
        public MenuItemEntryTypeAttribute(MenuItemEntryType menuItemEntryType)
        {
            // With AllowMultiple true, a property can be tagged more than once, but
            // CommandManagerBase reads only one attribute per property.
            MenuItemEntryType = menuItemEntryType;
        }
    }
}
