using Nordabex.Ums.Security.Cryptography;
using NORDABEX.UMS.Client.Common.ViewModels.Common;
using NORDABEX.UMS.Client.Common.Windows.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using System.Windows;
using System.Windows.Forms;
using SM = NORDABEX.UMS.Client.Utils;

namespace NORDABEX.UMS.Client.Common.Utils
{
    public static class CommonUtils
    {
        private static int _MachineID;

        public static int MachineID => _MachineID;

        #region Methods

        /// <summary>
        /// Two nested remote calls. The inner one reads the PrinterMachine setting for this
        /// client's machine name, defaulting to an empty string, and the outer one maps that value
        /// to a machine ID.
        /// </summary>
        public static void RefreshMachineID() => _MachineID =
                RemoteObjects.Invoke((ISetting r) => r.FetchMachineID(RemoteObjects.Invoke((IAdministration rr) => rr.ReadSetting(SM.Enumerations.UMSSettings.PrinterMachine.ToString(), UMSClientSettings.GetClientMachineName(), string.Empty))));

        /// <summary>
        /// Displays a prompt window and returns the value set by the user.
        /// </summary>
        /// <param name="OwnerForm">The form that will own the prompt window.</param>
        /// <param name="Label">The text to be displayed next to the where the user will input their value.</param>
        /// <param name="Title">The text to be displayed and the title bar of the prompt window.</param>
        /// <param name="InitialValue">The value that the prompt window should be intialized with.</param>
        /// <param name="IsValueRequired">Whether or not the user is required to select an option in the prompt window.</param>
        /// <param name="MaxLength">The maximum number of characters allowed for the value.</param>
        /// <param name="Result">The value in the prompt window when the user clicks Okay. This will be null if the window is cancelled.</param>
        /// <returns>True when the user clicks Okay and false when the user clicks Cancel (or closes the window).</returns>
        public static bool ShowPromptWindow(IWin32Window OwnerForm, string Label, string Title, string InitialValue, bool IsValueRequired, int MaxLength, out string Result) => ShowPromptWindowCore(OwnerForm, Label, Title, InitialValue, IsValueRequired, MaxLength, out Result);
        
        public static bool ShowPromptWindow(INordabexWindow OwnerWindow, string Label, string Title, string InitialValue, bool IsValueRequired, int MaxLength, out string Result) => ShowPromptWindowCore(OwnerWindow, Label, Title, InitialValue, IsValueRequired, MaxLength, out Result);

        /// <summary>
        /// Owner may be a WinForms IWin32Window or an INordabexWindow. Any other type, or null,
        /// leaves the prompt unowned. Result is null whenever the dialog is not accepted.
        /// </summary>
        private static bool ShowPromptWindowCore(object Owner, string Label, string Title, string InitialValue, bool IsValueRequired, int MaxLength, out string Result)
        {
            using (PromptViewModel viewModel = new PromptViewModel())
            {
                viewModel.Label = Label;
                viewModel.Title = Title;
                viewModel.Value = InitialValue;
                viewModel.IsValueRequired = IsValueRequired;
                viewModel.MaxLength = MaxLength;

                using (PromptWindow window = new PromptWindow())
                {
                    if (Owner != null)
                    {
                        // IWin32Window is tested first, so an owner that implements both
                        // interfaces is attached as a WinForms owner form.
                        IWin32Window ownerForm = Owner as IWin32Window;
                        if (ownerForm != null) window.OwnerForm = ownerForm;
                        else
                        {
                            INordabexWindow ownerWindow = Owner as INordabexWindow;
                            // The owner is only attached when the INordabexWindow is also a WPF
                            // Window. Otherwise the prompt opens with no owner.
                            if (ownerWindow != null) window.Owner = ownerWindow as Window;
                        }
                    }
                    window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                    window.ViewModel = viewModel;

                    // ShowDialog returns a nullable bool, so only an explicit true counts as Okay.
                    // Closing the window counts as Cancel.
                    if (window.ShowDialog() == true)
                    {
                        Result = viewModel.Value;
                        return true;
                    }
                }
            }

            Result = null;
            return false;
        }

        /// <summary>
        /// Blocks until the export window closes. The view model holds both the WPF window and the
        /// WinForms owner, so it can parent its own child dialogs.
        /// </summary>
        public static void Export(IWin32Window ownerForm, UMS.Shared.Models.ExportContext exportContext, string filterXML, System.Collections.Generic.Dictionary<string, object> extraParameters)
        {
            using (NORDABEX.UMS.Client.Common.Windows.Common.ChooseExportConfigAndPathWindow exportWindow = new Windows.Common.ChooseExportConfigAndPathWindow(ownerForm))
            using (NORDABEX.UMS.Client.Common.ViewModels.Common.ExportViewModel exportViewModel = new NORDABEX.UMS.Client.Common.ViewModels.Common.ExportViewModel(exportContext, filterXML, extraParameters))
            {
                exportViewModel.OwnerWindow = exportWindow;
                exportViewModel.OwnerForm = ownerForm;
                exportWindow.DataContext = exportViewModel;
                exportWindow.ShowDialog();
            }
        }

        /// <summary>
        /// Returns null when the dialog is cancelled or closed. The password is Triple DES
        /// encrypted before it leaves this method, and only the username is kept in plain text.
        /// </summary>
        public static NORDABEX.UMS.Shared.Models.Credentials GetCredentials(System.Windows.Forms.IWin32Window owner)
        {
            TripleDesCryptography cryptography = new TripleDesCryptography();
            NORDABEX.UMS.Shared.Models.Credentials credentials = null;

            UsernamePasswordWindow window = new UsernamePasswordWindow();
            window.OwnerForm = owner;
            // GetValueOrDefault treats a null dialog result as cancel.
            if (window.ShowDialog().GetValueOrDefault())
            {
                credentials = new NORDABEX.UMS.Shared.Models.Credentials();
                credentials.Username = window.UsernameTextBox.Text;
                credentials.EncryptedPassword = cryptography.Encrypt(window.PasswordBox.Password);
            }

            return credentials;
        }

        #endregion Methods
    }
}
