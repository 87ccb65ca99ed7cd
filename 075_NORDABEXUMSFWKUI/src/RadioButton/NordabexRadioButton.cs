/*
 * Provides a radio button that follows the application skin and reports check changes the user
 * makes to the shared state logic. At run time the constructor applies SkinEngine.CurrentSkin and
 * subscribes to SkinChanged, and Dispose unsubscribes; in the designer neither happens, so the
 * control keeps default colors. A check change made while the control has focus goes to
 * StateController and then SetupClass, unless ViewEnabled is set. Enter is turned into Tab
 * navigation.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using NORDABEX.UMS.Skins.Interfaces;
using NORDABEX.UMS.Skins;
using NORDABEX.UMS.FWK.UI;

namespace NORDABEX.UMS.FWK.UI.RadioButton
{
	public class NordabexRadioButton : System.Windows.Forms.RadioButton, IStateController, IResourceLabel, ISkinnable
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;

	    private NORDABEX.UMS.Skins.Interfaces.IRadioButtonSkin skin;
        private bool blnViewEnabled = false;

        private bool blnIsLabelFromResource = false;
		
        /// <summary>
        /// Chains to the parameterless constructor and does not add itself to the container.
        /// </summary>
        public NordabexRadioButton(System.ComponentModel.IContainer container)
            : this()
		{
		}

        public NordabexRadioButton()
        {
			//
			// This call is required by the Windows.Forms Designer.
			//
			InitializeComponent();
			//No Skinning In Development	
			if (LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Runtime)
			{
				// Design-time instances neither take a skin nor subscribe to the static
				// SkinChanged event.
				SetSkin(SkinEngine.CurrentSkin);
				// The event belongs to the SkinEngine type, so the handler keeps this control
				// reachable until Dispose removes it.
				SkinEngine.SkinChanged += new SkinChangedEventHandler(SkinEngine_SkinChanged);
				this.AutoSize = true;
			}

            // Set after the runtime branch, so both designer and runtime instances start with
            // IsLabelFromResource true, matching its DefaultValue.
            blnIsLabelFromResource = true;
        }

        #region Code from UMS NordabexControl for handling read-only behavior

        #region StateController.EnableState

        public void NotifyStateChange()
        {
            StateController.NotifyStateChange(this);
        }


        public void EnableControl(bool isEnabled)
        {
            this.EnableControl(isEnabled, true);
        }

        /// <summary>
        /// includeGrid is ignored; only Enabled changes, whereas the tab control routes the same
        /// call through StateController.EnableControl.
        /// </summary>
        public void EnableControl(bool isEnabled, bool includeGrid)
        {
            this.Enabled = isEnabled;
        }

       
        /// <summary>
        /// This member and the next two have empty bodies, so calls through the interface change
        /// nothing on this control.
        /// </summary>
        public void SetMessage(System.Windows.Forms.Control sender)
        {
        }

        public void ResetMessage()
        {
        }

        public void SetToolTip(System.Windows.Forms.Control ctl, string strToolTip)
        {
        }
        #endregion

        #region IResourceLabel Memebers

        [DefaultValue(true)]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public virtual bool IsLabelFromResource
        {
            get { return blnIsLabelFromResource; }
            set { blnIsLabelFromResource = value; }
        }

        #endregion

        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }


                // A new delegate built from the same method and target detaches the one added in
                // the constructor; for a designer instance nothing was added and the removal does
                // nothing.
                SkinEngine.SkinChanged -= new SkinChangedEventHandler(SkinEngine_SkinChanged);
            }

            base.Dispose(disposing);
		}
		#region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.FlatStyle = System.Windows.Forms.FlatStyle.Standard;

            this.CheckedChanged += new System.EventHandler(NordabexRadioButton_CheckedChanged);    

        }


        #endregion

        /// <summary>
        /// Prevent shortcutting from enter key navigation
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="keyData"></param>
        /// <returns></returns>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            //prevent shortcutting from enter key navigation
            if (keyData == Keys.Enter)
            {
                // Enter is rewritten to Tab and handed to ProcessDialogKey, so it moves focus to
                // the next control instead of going through the base command handling.
                keyData = Keys.Tab;
                return this.ProcessDialogKey(keyData);

            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Flat out KILLS state logic for the checkbox.
        /// Useful for when you'ld like to view it, but don't want it disabled
        /// </summary>
        public bool ViewEnabled
        {
            // When true, the CheckedChanged handler returns before any state notification.
            get { return blnViewEnabled; }
            set { blnViewEnabled = value; }
        }

        #region code from cusicontrol

        private void NordabexRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // Only changes made while the control has focus are reported; setting Checked from
            // code on an unfocused button sends nothing.
            if (this.Focused)
            {
                // Any exception from the notification calls is caught and dropped; the check
                // change itself stays.
                try
                {
                    if (blnViewEnabled)
                        return;

                    NotifyStateChange();

                    // Runs after NotifyStateChange; sender is this control, because the handler is
                    // wired to its own CheckedChanged.
                    SetupClass.FormControlsStateChange(sender, e, this);

                }
                catch
                {
                    //for initializing checkbox programatically throws errors
                }
            }
        }

        #endregion

        #region Skinning

        public void SetSkin(ISkinHolder holder)
        {
            if (holder == null)
            {
                skin = null;
            }
            else
            {
                // Uses the skin registered for the base RadioButton type; a missing skin, or one
                // not implementing IRadioButtonSkin, becomes null and the control falls back to
                // default colors.
                skin = holder.GetSkin(typeof(System.Windows.Forms.RadioButton))
                    as NORDABEX.UMS.Skins.Interfaces.IRadioButtonSkin;
            }

            ApplySkin();
        }

        public void ApplySkin()
        {
            // With no skin, both colors reset to their ambient values; with a skin, only BackColor
            // is taken and ForeColor keeps its current value.
            if (skin == null)
            {
                this.SuspendLayout();
                this.ResetBackColor();
                this.ResetForeColor();
                this.ResumeLayout(false);
            }

            if (skin != null)
            {
                this.SuspendLayout();
                this.BackColor = skin.BackColor;
                this.ResumeLayout(false);
            }
        }

        private void SkinEngine_SkinChanged(object sender, SkinChangedEventArgs e)
        {
            // Calls SetSkin with the new holder, so a null holder clears the skin.
            SetSkin(e.SkinHolder);
        }
        #endregion
    }
}
