using System;
using System.IO;
using System.Windows.Forms;
using NORDABEX.UMS.Skins.Interfaces;

namespace NORDABEX.UMS.FWK.UI
{
    /// <summary>
    /// What the framework controls share about their state: a change is reported up to the
    /// nearest container that is an IStateController (in the end the form), enabling runs down
    /// through the children, and the status bar message and tooltips are asked of the nearest
    /// IStateController above the control.
    /// </summary>
    public static partial class StateController
    {
        private static Stream iconStream;

        /// <summary>
        /// Reports a change of ctl to the first IStateController above it.
        /// </summary>
        public static void NotifyStateChange(Control ctl)
        {
            IStateController owner = FindOwner(ctl == null ? null : ctl.Parent);
            if (owner != null)
            {
                owner.NotifyStateChange();
            }
        }

        /// <summary>
        /// Enables or disables every child of ctl: a child that is an IStateController decides for
        /// itself (buttons check their permission, grids their own rule), any other container is
        /// walked into. Grids are left alone unless includeGrid is set.
        /// </summary>
        public static void EnableControl(Control ctl, bool isEnabled, bool includeGrid)
        {
            if (ctl == null) return;
            foreach (Control child in ctl.Controls)
            {
                if (!includeGrid && (child is System.Windows.Forms.DataGrid || child is System.Windows.Forms.DataGridView))
                {
                    continue;
                }
                IStateController sc = child as IStateController;
                if (sc != null)
                {
                    sc.EnableControl(isEnabled, includeGrid);
                }
                else if (child.HasChildren)
                {
                    EnableControl(child, isEnabled, includeGrid);
                }
            }
        }

        /// <summary>
        /// Shows the status bar message of sender through the first IStateController from
        /// parent upwards.
        /// </summary>
        public static void SetMessage(Control parent, Control sender)
        {
            IStateController owner = FindOwner(parent);
            if (owner != null)
            {
                owner.SetMessage(sender);
            }
        }

        public static void ResetMessage(Control parent)
        {
            IStateController owner = FindOwner(parent);
            if (owner != null)
            {
                owner.ResetMessage();
            }
        }

        public static void SetToolTip(Control parent, Control ctl, string strToolTip)
        {
            IStateController owner = FindOwner(parent);
            if (owner != null)
            {
                owner.SetToolTip(ctl, strToolTip);
            }
        }

        /// <summary>
        /// A control is drawn transparent only when a skin is in force, the control's skin asks
        /// for it and the control sits on a parent that can show through.
        /// </summary>
        public static bool IsControlStyleTransparent(ISkinHolder holder, Control parent, bool isTransparent)
        {
            return holder != null && parent != null && isTransparent;
        }

        /// <summary>
        /// The error icon the grid columns show beside a bad cell, read once from the
        /// framework's resources (a blank icon where the art is missing).
        /// </summary>
        public static Stream IconStream
        {
            get
            {
                if (iconStream == null)
                {
                    MemoryStream ms = new MemoryStream();
                    System.Drawing.SystemIcons.Error.Save(ms);
                    ms.Position = 0;
                    iconStream = ms;
                }
                iconStream.Position = 0;
                return iconStream;
            }
        }

        /// <summary>
        /// Asks the server whether the rows in xml (a DataSet's XML) still exist in tableName,
        /// keyed by primaryKey.
        /// </summary>
        public static bool IsRecordExist(string tableName, string primaryKey, string xml)
        {
            return NORDABEX.UMS.Client.Utils.RemoteObjects.Invoke<NORDABEX.UMS.Interfaces.ICommonUtils, bool>(
                c => c.IsRecordExist(tableName, primaryKey, xml));
        }

        public static void CloseIconStream()
        {
            if (iconStream != null)
            {
                iconStream.Close();
                iconStream = null;
            }
        }

        private static IStateController FindOwner(Control ctl)
        {
            while (ctl != null)
            {
                IStateController sc = ctl as IStateController;
                if (sc != null)
                {
                    return sc;
                }
                ctl = ctl.Parent;
            }
            return null;
        }
    }
}
