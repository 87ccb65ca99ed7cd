/*
 * Event payload naming which settings store was reloaded, fixed at construction by its private
 * setter.
 */
using System;

namespace NORDABEX.UMS.Shared.Settings
{
    public class SettingsTypeEventArgs : EventArgs
    {
        #region Constructor

        public SettingsTypeEventArgs(SettingsType SettingsType)
        {
            this.SettingsType = SettingsType;
        }

        #endregion

        public SettingsType SettingsType { get; private set; }
    }
}
