/*
 * Admin page handlers that convert text with TripleDesCryptography and stage a value for a push
 * command. Input is acted on only when it starts with the SECRET prefix, which is stripped before
 * use. Otherwise, or on any exception, the output shows the NOVALUE text. Whenever an output box
 * shows a real value, a one-shot 15-second timer is started that resets the box to NOVALUE. That
 * reset goes through ThreadingHelper.SyncInvoke because System.Timers.Timer raises Elapsed off the
 * UI thread.
 */
using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.Client.Settings;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.SoftwareUpdate.Shared;
using NORDABEX.UMS.Shared.Settings;
using System;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using Nordabex.Ums.Security.Cryptography;
using System.Security.Principal;
using NordabexUserControl = NORDABEX.UMS.Client.Presentation.NordabexUserControl;

namespace NORDABEX.UMS.Client.Views.Admin.SoftwareUpdate.Pages
{
    public partial class AdvancedSettings : NordabexUserControl
    {
        /// <summary>
        /// Prefix required on every input; only the text after it is converted or pushed.
        /// </summary>
        const string SECRET = "CUSIKEY";
        /// <summary>
        /// Shown when there is no result; the TextChanged handlers compare against it so that
        /// clearing a box does not start another timer.
        /// </summary>
        const string NOVALUE = "No value";

        public AdvancedSettings()
        {
            InitializeComponent();
        }

        private void LcpConvertIn_LostFocus(object sender, RoutedEventArgs e)
        {
            string result = NOVALUE;
            try
            {
                var txt = LcpConvertIn.Text;
                if (!string.IsNullOrEmpty(txt) && txt.StartsWith(SECRET))
                {
                    // The cryptography instance is disposed right after encrypting, and the result
                    // is Base64 text.
                    using (var tdc = new TripleDesCryptography())
                    {
                        result = tdc.EncryptToBase64String(txt.Remove(0, SECRET.Length));
                    }
                }
            }
            catch { }
            LcpConvertOut.Text = result;
        }

        private void LcpDeconvertIn_LostFocus(object sender, RoutedEventArgs e)
        {
            string result = NOVALUE;
            try
            {
                var txt = LcpDeconvertIn.Text;
                if (!string.IsNullOrEmpty(txt) && txt.StartsWith(SECRET))
                {
                    // Expects Base64 after the prefix; malformed input makes FromBase64String
                    // throw, leaving NOVALUE displayed.
                    result = TripleDesCryptography.Decipher(Convert.FromBase64String(txt.Remove(0, SECRET.Length)));
                }
            }
            catch { }
            LcpDeconvertOut.Text = result;
        }

        private void LcpConvertOut_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (LcpConvertOut.Text != NOVALUE)
            {
                // Each non-placeholder change starts its own timer, so several edits within 15
                // seconds each schedule a reset, and the earliest one clears the box.
                var timer = new Timer(15000);
                timer.Elapsed += LcpConvertOutTimer_Elapsed;
                timer.AutoReset = false;
                timer.Start();
            }
        }

        private void LcpConvertOutTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            ThreadingHelper.SyncInvoke<string>(() => LcpConvertOut.Text = NOVALUE);
        }

        private void LcpDeconvertOut_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (LcpDeconvertOut.Text != NOVALUE)
            {
                var timer = new Timer(15000);
                timer.Elapsed += LcpDeconvertOutTimer_Elapsed;
                timer.AutoReset = false;
                timer.Start();
            }
        }

        private void LcpDeconvertOutTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            ThreadingHelper.SyncInvoke<string>(() => LcpDeconvertOut.Text = NOVALUE);
        }

        private void LcpPushVal_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                // The push button is enabled only while the text carries the prefix.
                if (!LcpPushVal.Text.StartsWith(SECRET))
                {
                    LcpPushButton.IsEnabled = false;
                }
                else
                {
                    LcpPushButton.IsEnabled = true;
                }
            }
            catch { }
        }

        private void LcpPushVal_LostFocus(object sender, RoutedEventArgs e)
        {
            try
            {
                if (LcpPushVal.Text.StartsWith(SECRET))
                {
                    // The command receives a two-element array, true followed by the text without
                    // the prefix; it is refreshed only on focus loss, so it holds the last value
                    // entered before leaving the box.
                    var params1 = new object[] { true, LcpPushVal.Text.Remove(0, SECRET.Length) };
                    LcpPushButton.CommandParameter = params1;
                }
            }
            catch { }
        }
    }
}
