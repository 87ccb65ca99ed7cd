/*
 * Builds a lookup from menu entry type to command by reflecting over the derived class's public
 * instance properties marked with MenuItemEntryTypeAttribute, and asks those commands to
 * re-evaluate when access, company or licensing state changes. The lookup is filled lazily on the
 * first read of Commands, which FindCommand and the refresh helper both go through. Static events
 * from AccessManager, CompanyOptions and LicensingManager are routed through private handlers to
 * virtual hooks, and each default hook makes every delegate command in the lookup raise
 * CanExecuteChanged so bound menu items refresh their enabled state.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Input;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.SDK.Common;
using NORDABEX.UMS.Shared.Models.UI;

namespace NORDABEX.UMS.Client.Common.Commands
{
    public abstract class CommandManagerBase : IUmsCommandManager
    {
        /// <summary>
        /// Filled once by the Commands getter, and also used as the lock object for that fill.
        /// </summary>
        private readonly Dictionary<MenuItemEntryType, ICommand> CommandCache;

        public virtual IDictionary<MenuItemEntryType, ICommand> Commands
        {
            get
            {
                // Double-checked loading: the unlocked check avoids taking the lock once loaded,
                // and the second check inside the lock stops a thread that was waiting from
                // scanning again.
                if (IsLoaded) return this.CommandCache;
                lock (CommandCache)
                {
                    if (IsLoaded) return this.CommandCache;
                    try
                    {
                        // The current property values are what get cached, so a derived class must
                        // have its command properties assigned before Commands is first read, or
                        // the null check below throws.
                        foreach (var att in this.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(o => Attribute.IsDefined(o, typeof(MenuItemEntryTypeAttribute))).Select(o => new { Attribute = Attribute.GetCustomAttribute(o, typeof(MenuItemEntryTypeAttribute)) as MenuItemEntryTypeAttribute, Property = o }))
                        {
                            // Two properties declaring the same entry type throw instead of one
                            // silently replacing the other.
                            if (CommandCache.ContainsKey(att.Attribute.MenuItemEntryType))
                                throw new InvalidOperationException(string.Format("Command '{0}' has already been defined.", att.Attribute.MenuItemEntryType.ToString()));
                            
                            ICommand command = att.Property.GetValue(this, null) as ICommand;
                            if (command == null)
                                throw new InvalidOperationException(string.Format("Property '{0}' is not defined or does not implement ICommand.", att.Attribute.MenuItemEntryType.ToString()));

                            CommandCache.Add(att.Attribute.MenuItemEntryType, command);
                        }
                        return this.CommandCache;
                    }
                    finally
                    {
                        // The flag is set even when an exception escapes the loop, so the scan is
                        // not repeated and later reads return whatever was added before the throw.
                        IsLoaded = true;
                    }
                }
            }
        }

        private bool IsLoaded = false;


        protected CommandManagerBase()
        {
            CommandCache = new Dictionary<MenuItemEntryType, ICommand>();
            
            AccessManager.IsCompanySelectedChanged += AccessManager_IsCompanySelectedChanged;
            AccessManager.PermissionsChanged += AccessManager_PermissionsChanged;
            AccessManager.CommandCompatabilityChanged += AccessManager_CommandCompatabilityChanged;
            CompanyOptions.Instance.Refreshed += CompanyOptions_Refreshed;
            LicensingManager.Instance.RefreshedLicenses += LicensingManager_RefreshedLicenses;
        }


        private void AccessManager_IsCompanySelectedChanged(object sender, EventArgs e)
        {
            OnIsCompanySelectedChanged();
        }

        private void AccessManager_PermissionsChanged(object sender, ChangingEventArgs<DataTable> e)
        {
            OnPermissionsChanged(e);
        }

        private void AccessManager_CommandCompatabilityChanged(object sender, EventArgs e)
        {
            OnCommandCompatabilityChanged();
        }

        private void CompanyOptions_Refreshed(object sender, EventArgs e)
        {
            OnCompanyRefresh();
        }

        private void LicensingManager_RefreshedLicenses(object sender, EventArgs e)
        {
            OnLicensesRefreshed();
        }


        public virtual void Initialize()
        {
        }

        /// <summary>
        /// Returns null for an entry type with no command; the first call triggers the lazy fill.
        /// </summary>
        public ICommand FindCommand(MenuItemEntryType menuItemEntryType)
        {
            ICommand command;
            if (this.Commands.TryGetValue(menuItemEntryType, out command))
                return command;

            return null;
        }        

        protected virtual void OnPermissionsChanged(ChangingEventArgs<DataTable> e)
        {
            // No refresh when the previous permission table is null, so only a change from an
            // existing table notifies commands.
            if (e.OldValue == null)
                return;

            RaiseDelegateCommandsCanExecuteChanged();
        }

        protected virtual void OnCommandCompatabilityChanged()
        {
            RaiseDelegateCommandsCanExecuteChanged();
        }

        protected virtual void OnLicensesRefreshed()
        {
            RaiseDelegateCommandsCanExecuteChanged();
        }

        protected virtual void OnIsCompanySelectedChanged()
        {
            RaiseDelegateCommandsCanExecuteChanged();
        }

        protected virtual void OnCompanyRefresh()
        {
            RaiseDelegateCommandsCanExecuteChanged();
        }

        protected void RaiseDelegateCommandsCanExecuteChanged()
        {
            // Commands not implementing IDelegateCommand are skipped; reading Commands here can
            // itself trigger the lazy fill.
            foreach (var command in this.Commands.Values.Where(o => o is IDelegateCommand).Select(o => o as IDelegateCommand))
            {
                command.RaiseCanExecuteChanged();
            }
        }
    }
}
