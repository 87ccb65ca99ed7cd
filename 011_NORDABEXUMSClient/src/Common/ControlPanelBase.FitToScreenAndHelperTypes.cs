/*
 * Supports the control panel form. FitToScreen re-sizes the form while drawing and layout are
 * suspended. It recomputes the font and minimum size, then picks one of three target sizes, then
 * updates the size-change buttons and re-centres the form before resuming. The helper types are a
 * menu item tied to a location template, an event-args holder, and a menu item whose caption
 * follows an account's numbers. AccountToolStripButton subscribes to the PropertyChanged events of
 * the customer and the location. It updates its caption from them until it is disposed, and
 * disposal removes both subscriptions.
 */
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using System;
using static NORDABEX.UMS.Client.Common.NORDABEXInit;
using NORDABEX.UMS.SDK.Common.Utils;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models.Search;
using NORDABEX.UMS.Shared.Models.Search.CustomerLocation;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Interfaces;
using System.Linq;
using System.ServiceModel;
using NORDABEX.UMS.Client.Common.Utils.ControlPanel;
using NORDABEX.UMS.Client.Settings;
using NORDABEX.UMS.FWK.UI.Panel;
using NORDABEX.UMS.FWK.UI.ToolStrip;
using NORDABEX.UMS.Client.Utils;

namespace NORDABEX.UMS.Client.Common
{
    /// <summary>
    /// Forms change depending on the site requirements
    /// </summary>
    public partial class ControlPanelBase : NordabexBaseEditForm, ITransferSearch, ICustomerSearch, ISearch
    {

        #region Private Classes

        /// <summary>
        /// Menu item that carries a LocationTemplate and shows its Description as its caption; the
        /// template is fixed once constructed and exposed read-only.
        /// </summary>
        [DebuggerNonUserCode()]
        private class LocationTemplateToolStripMenuItem : NordabexToolStripMenuItem
        {
            private LocationTemplate _Template;
            public LocationTemplate Template { get { return _Template; } }

            public LocationTemplateToolStripMenuItem(LocationTemplate template)
            {
                // A null template is rejected before any state is set, so Template is never null
                // on a constructed item.
                if (template == null)
                {
                    throw new ArgumentException("template");
                }
                _Template = template;
                Text = template.Description;
            }
        }

        #endregion //Private Classes

        #region Events

        /// <summary>
        /// Occurs when the AccountNo is changed.
        /// </summary>
        public delegate void AccountOrLocationNumberChangedHandler(object sender, AccountOrLocationNumberChangedEventArgs e);

        #endregion

        #region Methods

        /// <summary>
        /// Fits the to screen.
        /// </summary>
        /// <param name="fitToScreen">if set to <c>true</c> [fit to screen].</param>
        private void FitToScreen(bool fitToScreen)
        {
            // Captured before SetFontAndMinWindowSize runs, so the comparison below can tell
            // whether ACPSize changed to a smaller value during that call.
            ACPSize previousSize = this.ACPSize;

            // The panel is read into a local and null-checked, so a form without a main panel
            // still resizes, just without suspended drawing.
            var mainPanel = _mainPanel;
            if (mainPanel != null)
            {
                mainPanel.SuspendDrawing();
            }

            this.SuspendLayout();

            this.SetFontAndMinWindowSize();

            if (fitToScreen)
            {
                // Fit-to-screen takes the manager's maximized size, whatever the current size is.
                this.Size = ACPSizeManager.MaximizedWindowSize;
            }
            else if (previousSize > this.ACPSize)
            {
                // When the ACP size has dropped, the window snaps to the new minimum rather than
                // keeping a size chosen for the larger setting.
                this.Size = this.MinimumSize;
            }
            else
            {
                // Otherwise the current size is kept but grown to at least the minimum on each
                // axis; for example, 800x500 with a minimum of 900x450 becomes 900x500.
                this.Size = new Size(Math.Max(this.Size.Width, this.MinimumSize.Width), Math.Max(this.Size.Height, this.MinimumSize.Height));
            }

            // Runs after the size is final, so the enabled state of the buttons and the centring
            // both use the new size.
            this.SetSizeChangeButtonsEnabled();
            this.CenterForm();

            // Layout resumes before drawing, so the panel repaints once with the settled layout.
            this.ResumeLayout();

            var panelToResume = _mainPanel;
            if (panelToResume != null)
            {
                panelToResume.ResumeDrawing();
            }
        }

        #endregion //Methods
    }

    /// <summary>
    /// Holds the kind of change and the changed value of an account or location number.
    /// </summary>
    public class AccountOrLocationNumberChangedEventArgs
    {
        /// <summary>
        /// Both values are set only by the constructor and are read-only afterwards; ChangeInfo is
        /// untyped and may be null.
        /// </summary>
        private ChangeType enmChangeType;
        private object objValue;

        public AccountOrLocationNumberChangedEventArgs(ChangeType type, object changeInfo)
        {
            objValue = changeInfo;
            enmChangeType = type;
        }

        public ChangeType Type
        {
            get { return enmChangeType; }
        }

        public object ChangeInfo
        {
            get { return objValue; }
        }
    }

    /// <summary>
    /// Menu item that shows the account and location numbers of an account.
    /// </summary>
    internal class AccountToolStripButton : ToolStripMenuItem
    {
        /// <summary>
        /// The view model stays referenced by this item, and its Customer and Location must be
        /// non-null because handlers are attached to them in the constructor.
        /// </summary>
        private readonly AccountViewModel _Account;
        public AccountViewModel Account { get { return _Account; } }

        public AccountToolStripButton(AccountViewModel account)
        {
            if (account == null)
            {
                throw new ArgumentNullException("account");
            }
            _Account = account;
            // The view model's events keep a reference to this item, which is why Dispose detaches
            // both handlers.
            _Account.Customer.PropertyChanged += Customer_PropertyChanged;
            _Account.Location.PropertyChanged += Location_PropertyChanged;
            SetText();
        }

        /// <summary>
        /// The caption joins the numbers only when both are present; for example, "1001" and "7"
        /// give "1001 - 7", a location number alone gives "7", and neither gives an empty caption.
        /// </summary>
        private void SetText()
        {
            string text = string.Empty;
            if (!string.IsNullOrEmpty(Account.AccountNo))
            {
                text += Account.AccountNo;
                if (!string.IsNullOrEmpty(Account.LocationNo))
                {
                    text += " - ";
                }
            }
            if (!string.IsNullOrEmpty(Account.LocationNo))
            {
                text += Account.LocationNo;
            }
            Text = text;
            ToolTipText = text;
        }

        /// <summary>
        /// Only an AccountNo change on the customer refreshes the caption; other property
        /// notifications are ignored.
        /// </summary>
        private void Customer_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "AccountNo")
            {
                SetText();
            }
        }

        /// <summary>
        /// Only a LocationNo change on the location refreshes the caption.
        /// </summary>
        private void Location_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "LocationNo")
            {
                SetText();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Detaching here lets the item be collected even while the view model lives on.
                _Account.Customer.PropertyChanged -= Customer_PropertyChanged;
                _Account.Location.PropertyChanged -= Location_PropertyChanged;
            }
            base.Dispose(disposing);
        }
    }
}
