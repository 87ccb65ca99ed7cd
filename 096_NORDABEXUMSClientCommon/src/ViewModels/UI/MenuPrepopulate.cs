/*
 * Carries six related collections in one object: resource types, all menu entries, menu types,
 * users and roles, plus an array of layouts. Every property has a private setter, so the values
 * are fixed once the constructor has run.
 */
using NORDABEX.UMS.Shared.Models.Admin;
using NORDABEX.UMS.Shared.Models.UI;
using System;
using System.Collections.Generic;

namespace NORDABEX.UMS.Client.Common.ViewModels.UI
{
    class MenuPrepopulate
    {
        public IEnumerable<Type> ResourceTypes { get; private set; }
        public IEnumerable<MenuItemEntry> AllMenuEntries { get; private set; }
        public IEnumerable<MenuType> AllMenuTypes { get; private set; }
        public IEnumerable<Shared.Models.User> AllUsers { get; private set; }
        public IEnumerable<Role> AllRoles { get; private set; }
        /// <summary>
        /// The constructor stores each reference as passed, without null checks or copying, so
        /// later changes made to a caller's collection are seen through these properties.
        /// </summary>
        public UIEntryLayout[] CloneLayout { get; private set; }

        public MenuPrepopulate(IEnumerable<Type> resourceTypes, IEnumerable<MenuItemEntry> allMenuEntries, IEnumerable<MenuType> allMenuTypes, IEnumerable<Shared.Models.User> allUsers, IEnumerable<Role> allRoles, UIEntryLayout[] cloneLayout)
        {
            ResourceTypes = resourceTypes;
            AllMenuEntries = allMenuEntries;
            AllMenuTypes = allMenuTypes;
            AllUsers = allUsers;
            AllRoles = allRoles;
            CloneLayout = cloneLayout;
        }
    }
}
