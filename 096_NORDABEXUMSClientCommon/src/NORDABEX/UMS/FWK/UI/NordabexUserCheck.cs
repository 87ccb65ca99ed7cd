/*
 * Implements a WinForms credential check that confirms a user holds at least a required
 * AccessPermission for one UMSActivity, then records the grant in a short-lived static cache.
 * GetAccess is the entry point: it returns at once if the cache still covers the request, and
 * otherwise hosts the control in a modal form. Pressing OK runs Save, which checks the user by
 * stored password, by Active Directory password, or by a smart-card certificate, then checks
 * account status and permission. Save raises RequestContinue on every exit so the hosting form
 * closes. GetAccess then reads the cache again, so a successful Save is what makes it return true.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.DirectoryServices.AccountManagement;
using System.Drawing;
using System.Linq;
using System.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Settings.Controllers;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.Button;
using NORDABEX.UMS.SDK.Common.ActiveDirectory;
using NORDABEX.UMS.Shared.Models;
using NLog;

namespace NORDABEX.UMS.FWK.UI
{
    public class NordabexUserCheck : NordabexUserControl
    {
        /// <summary>
        /// How long a cached grant stays usable: ten seconds (hours, minutes, seconds). A grant
        /// written at time T is honoured through T+10s.
        /// </summary>
        private static TimeSpan _PermissionValidTime = new TimeSpan(0, 0, 10);
        /// <summary>
        /// Shared by every instance and keyed only by activity, so one successful check also covers
        /// later requests for that activity at the same or a lower permission, until the entry
        /// expires.
        /// </summary>
        private static  Dictionary<UMSActivity, PermissionAndExpiration> _PermissionCache = new Dictionary<UMSActivity, PermissionAndExpiration>();

        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();
        private AccessPermission _PermissionRequired;
        private UMSActivity _ActivityDesired;
        public bool isActiveDirectory;
        public bool isPIV;

        private IContainer components;
        private NordabexLblStrTxtGrp ltgUserID;
        private NordabexLblStrTxtGrp ltgPassword;
        private NordabexOKCancelBtnGrp ocgOKCancel;

        /// <summary>
        /// Grants only when an entry exists for the activity, the current time is not past its
        /// expiration (the boundary instant still counts), and the stored permission is at least
        /// the requested level. Example: an entry holding a higher level satisfies a request for a
        /// lower one; an entry holding a lower level does not.
        /// </summary>
        public static bool HasValidatedRecently(UMSActivity activity, AccessPermission permissionLevel)
        {
            bool returnVal = false;

            if (_PermissionCache.ContainsKey(activity))
            {

                PermissionAndExpiration pae = _PermissionCache[activity];
                if (DateTime.Now <= pae.Expiration)
                    if (pae.Permission >= permissionLevel)
                    {
                        returnVal = true;
                    }
            }
            return returnVal;
        }


        #region Event Declarations

        /// <summary>
        /// Raised by Save (from its finally block) and by Cancel; GetAccess subscribes and copies
        /// the carried DialogResult onto the hosting form before closing it.
        /// </summary>
        public event EventHandler<NordabexUserCheckRequestContinueEventArgs> RequestContinue;

        #endregion
        #region Properties

        /// <summary>
        /// Set only by Save and by the error handlers in TextBox_Validating; the constructor starts
        /// it as false.
        /// </summary>
        public bool UserValid { get; set; }

        /// <summary>
        /// Read by TextBoxes_TextChanged to decide whether OK may be enabled.
        /// </summary>
        public int UserIDLength
        {
            get { return ltgUserID.TextBoxText.Length; }
        }

        public int PasswordLength
        {
            get { return ltgPassword.TextBoxText.Length; }
        }

        public NordabexButtonBase OKButton
        {
            get { return ocgOKCancel.NordabexOKBtn; }
        }

        public NordabexButtonBase CancelButton
        {
            get { return ocgOKCancel.NordabexCancelBtn; }
        }

        #endregion

        #region Form and db Operations

        /// <summary>
        /// In Active Directory mode the user ID is prefilled from AccessManager.UserID, the
        /// password box is disabled and OK is enabled straight away. The ID box stays editable
        /// unless PIV authentication is configured. Outside that mode the flags stay false and the
        /// form behaves as a plain ID and password prompt.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            isActiveDirectory = AccessManager.IsActiveDirectory;

            if (isActiveDirectory)
            {
                isPIV = ClientSettingsManager.Instance.UsePIVAuthentication;

                ltgUserID.TextBoxText = AccessManager.UserID;
                ltgUserID.Enabled = !isPIV;
                ltgPassword.Enabled = !isActiveDirectory;
                ocgOKCancel.OKBtnEnabled = isActiveDirectory;
            }
        }


        #endregion

        #region Constructors
        /// <summary>
        /// InitializeComponent must run first because the handlers below are attached to controls
        /// it creates. Only the user ID box gets the validating handler; the password box feeds
        /// only the OK-enable check.
        /// </summary>
        public NordabexUserCheck(AccessPermission permissionRequired, UMSActivity activityDesired)
        {
            InitializeComponent();

            this.UserValid = false;

            ltgUserID.TextBoxTextChanged += TextBoxes_TextChanged;
            ltgPassword.TextBoxTextChanged += TextBoxes_TextChanged;
            ltgUserID.TextBoxValidating += TextBox_Validating;

            this._PermissionRequired = permissionRequired;
            this._ActivityDesired = activityDesired;
        }
        #endregion

        #region Control Events
        /// <summary>
        /// OK is enabled only when both boxes contain text. Example: ID "abc" with an empty
        /// password gives lengths 3 and 0, so OK stays disabled.
        /// </summary>
        private void TextBoxes_TextChanged()
        {
            ocgOKCancel.OKBtnEnabled = (UserIDLength > 0 && PasswordLength > 0);
        }

        /// <summary>
        /// parentForm is looked up before Save runs, and in PIV mode the form is then closed and
        /// disposed here as well. Outside PIV mode closing is left to whatever handles
        /// RequestContinue.
        /// </summary>
        private void ocgOKCancel_OKClicked()
        {
            if (isPIV)
            {
                Form parentForm = this.FindForm();
                Save();
                NotifyStateChange();
                parentForm.Close();
                parentForm.Dispose();
                return;
            }

            Save();
            NotifyStateChange();
        }

        private void ocgOKCancel_CancelClicked()
        {
            Cancel();
        }
        #endregion

        #region Business Logic
        /// <summary>
        /// Looks the user up first, then picks one of three checks. A non-empty stored password is
        /// checked against the server. An empty one leads to the certificate flow when PIV is on,
        /// and otherwise to an Active Directory password check. Every successful path then runs the
        /// shared status and permission switch. Any failure shows a message and returns. Exceptions
        /// are shown rather than rethrown. The finally block always raises RequestContinue with OK
        /// when UserValid is true and Cancel otherwise.
        /// </summary>
        protected void Save()
        {
            try
            {
                // In PIV mode the typed ID is ignored and the signed-in AccessManager.UserID is
                // used for the first lookup.
                User user = RemoteObjects.Invoke((IAdministration r) => r.FetchUserInfoByUserID(isPIV? AccessManager.UserID : ltgUserID.TextBoxText));

                if (user == null)
                {
                    //User not found
                    MessageBox.Show(this.ParentForm,
                        Globalization.GetMessage(ClientExceptionName.USER_VALIDATION_FAILED),
                        this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    this.UserValid = false;
                    return;
                }

                if (!user.IsEmptyPassword)
                {
                    string pwd = ltgPassword.TextBoxText;
                    // A negative result from ValidateUser rejects the user; zero or a positive
                    // value lets the flow continue to the status check.
                    int retVal = RemoteObjects.Invoke((IAdministration r) => r.ValidateUser(ltgUserID.TextBoxText, pwd));

                    if (retVal <= -1)
                    {
                        MessageBox.Show(this,
                            Globalization.GetMessage(ClientExceptionName.USER_VALIDATION_FAILED),
                            this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        this.UserValid = false;
                        return;
                    }
                }
                else if (isPIV)
                {
                    // veriy user using cert
                    _logger.Debug("PIV card security enabled from Client Configuration.");

                    bool isPIVValidated = false;
                    // The collection holds at most the one certificate the user picked (single
                    // selection), and only after its private key has signed successfully.
                    // Otherwise it is empty.
                    X509Certificate2Collection validatedCertificates = ValidateCertificatesFromSmartCardReader();
                    if (validatedCertificates.Count > 0)
                    {
                        _logger.Debug("Certificates was selected and supposedly authorized");

                        string emailAddress = GetEmailAddressFromCertificate(validatedCertificates[0]);
                        _logger.Debug("Email on cert:" + emailAddress);

                        if (!string.IsNullOrEmpty(emailAddress))
                        {
                            _logger.Debug("Email address from cert found, begin comparison.");

                            // The certificate address is tried first in its altered form from
                            // Append87 and only then as written. Whichever account is found
                            // replaces the user fetched by ID for the status and permission
                            // checks.
                            string emailAddress87 = Append87(emailAddress);
                            User user87 = RemoteObjects.Invoke((IAdministration r) => r.FetchUserInfoByUserID(emailAddress87));
                            if (user87 == null)
                            {
                                // try email address as the last resort.
                                User userNo87 = RemoteObjects.Invoke((IAdministration r) => r.FetchUserInfoByUserID(emailAddress));
                                if (userNo87 == null)
                                {
                                    MessageBox.Show(this.ParentForm,
                                        Globalization.GetMessage(ClientExceptionName.PIV_USER_VALIDATION_FAILED),
                                        this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    // These PIV early returns leave UserValid at its current
                                    // value; the finally block still raises RequestContinue from
                                    // it.
                                    return;
                                }
                                user = userNo87;
                            }
                            else
                            {
                                user = user87;
                            }                           
                        }
                        else
                        {
                            MessageBox.Show(this.ParentForm,
                                Globalization.GetMessage(ClientExceptionName.PIV_EMAIL_ADDRESS_ERROR),
                                this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }

                        // after all authentication
                        isPIVValidated = true;
                    }
                    else
                    {
                        _logger.Debug("No valid certificates found in smart card reader.");
                        // certificate not found
                        isPIVValidated = false;
                        MessageBox.Show(this.ParentForm,
                                      Globalization.GetMessage(ClientExceptionName.PIV_CERTIFICATE_AVAILABLE),
                                      this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    // Every path above that reaches this point has set isPIVValidated to true,
                    // because each failure returns first.
                    if (isPIVValidated)
                    {
                        _logger.Debug("Authentication was successful through PIV track.");
                    }
                    else
                    {
                        _logger.Debug("Authentication failed through PIV track.");
                        MessageBox.Show(this.ParentForm,
                                      Globalization.GetMessage(ClientExceptionName.PIV_USER_AUTHORIZATION_FAILED),
                                      this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        this.UserValid = false;
                        return;
                    }
                }
                else
                {
                    // Used when the stored password is empty and PIV is off: the typed password is
                    // checked against Active Directory for the account named by user.UserID,
                    // matched as a SAM account name.
                    if (
                        !ActiveDirectoryUtils.IsValidPassword(IdentityType.SamAccountName, user.UserID,
                            ltgPassword.TextBoxText))
                    {
                        MessageBox.Show(this,
                            Globalization.GetMessage(ClientExceptionName.USER_VALIDATION_FAILED),
                            this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        this.UserValid = false;
                        return;
                    }

                    string userPrincipalName = string.Empty;

                    userPrincipalName = ActiveDirectoryUtils.RetrieveUserPrincipalName();

                    // If the stored user ID differs from the principal name that
                    // ActiveDirectoryUtils reports, the account is looked up again by that
                    // principal name. Status and permission are then checked against that account.
                    if (user.UserID != userPrincipalName)
                    {
                        user = RemoteObjects.Invoke((IAdministration r) => r.FetchUserInfoByUserID(userPrincipalName));

                        if (user == null)
                        {
                            _logger.Debug("We failed to find a user that matched the email associated with the Windows login used.");
                            MessageBox.Show(this.ParentForm,
                                Globalization.GetMessage(ClientExceptionName.USER_VALIDATION_FAILED),
                                this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            this.UserValid = false;
                            return;
                        }
                    }
                }

                // VerifyUserStatus decides the outcome. Each status other than AccessGranted shows
                // its own message and fails. AccessGranted still has to pass the permission
                // comparison. An unknown value throws, and the general catch below turns that into
                // a message.
                LoginResultType userVerified = AccessManager.CreateLoginHelper().VerifyUserStatus(user);
                switch (userVerified)
                {
                    case LoginResultType.UserIsNotValid:
                        MessageBox.Show(this.ParentForm,
                            Globalization.GetMessage(ClientExceptionName.USER_VALIDATION_FAILED),
                            this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        this.UserValid = false;
                        return;

                    case LoginResultType.UserIsInactive:
                        // The inactive message is formatted with the typed user ID, and focus
                        // returns to the ID box so it can be corrected.
                        string message = Globalization.GetMessage(ClientExceptionName.USER_INACTIVE.ToString());
                        message = CustomMessage.Get(message, ltgUserID.TextBoxText);
                        MessageBox.Show(this.ParentForm, message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        ltgUserID.Focus();
                        this.UserValid = false;
                        return;

                    case LoginResultType.UserIsLocked:
                        MessageBox.Show(this.ParentForm,
                            Globalization.GetMessage(ClientExceptionName.USER_LOCKED),
                            this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        this.UserValid = false;
                        return;
                    case LoginResultType.UserIsFailed:
                        MessageBox.Show(this.ParentForm,
                            Globalization.GetMessage(ClientExceptionName.USER_UNAUTHORIZED),
                            this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        this.UserValid = false;
                        return;
                    case LoginResultType.AccessGranted:
                        // The permission is looked up for the numeric user key of the account
                        // chosen above, not for the typed text, so with PIV or a principal-name
                        // lookup it can belong to a different account than the one entered.
                        AccessPermission permission = AccessManager.GetPermission(_ActivityDesired, user.UserIDNo);
                        if (permission < _PermissionRequired)
                        {
                            MessageBox.Show(this.ParentForm,
                                Globalization.GetMessage(ClientExceptionName.AUTHORIZATION_INSUFF_PRIVILEGES),
                                this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            this.UserValid = false;
                            return;
                        }
                        else
                        {
                            // The cache is written before UserValid is set. GetAccess decides its
                            // return value from this cache entry, not from UserValid.
                            UpdatePermissionCache(permission);
                            this.UserValid = true;
                            return;
                        }
                    default:
                        throw new NotSupportedException(userVerified.ToString());
                }
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this.ParentForm, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK,
                    MessageBoxIcon.Error);

                this.UserValid = false;
                return;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this.ParentForm, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                this.UserValid = false;
                return;
            }
            finally
            {
                // Runs after every return and after the catch blocks, so the host always receives
                // exactly one RequestContinue per Save.
                OnRequestContinue(this.UserValid ? DialogResult.OK : DialogResult.Cancel);
            }
        }

        /// <summary>
        /// Scans the current user's personal certificate store and keeps certificates that carry
        /// the required enhanced key usage and pass the date and chain checks. It lets the user
        /// pick one, then signs a fixed message with its private key. Any exception in that
        /// sequence, including a failed signature, clears the result, so callers get either one
        /// usable certificate or none.
        /// </summary>
        private static X509Certificate2Collection ValidateCertificatesFromSmartCardReader()
        {
            var validatedCertificates = new X509Certificate2Collection();
            var chosenCertificates = new X509Certificate2Collection();
            var store = new X509Store(StoreName.My, StoreLocation.CurrentUser);

            try
            {
                store.Open(OpenFlags.ReadOnly);
                var certs = store.Certificates.GetEnumerator();
                while (certs.MoveNext())
                {
                    var certificate = certs.Current;
                    // A certificate that throws during inspection is logged and skipped, so one
                    // unreadable entry does not stop the scan.
                    try
                    {
                        _logger.Debug("Looping over certs..Cert Subject:" + certificate.Subject);
                        //check if cert is client log on smart card certificate.
                        if (!IsSmartCardLogonCertificate(certificate))
                        {
                            continue;
                        }

                        // check if cert is valid or not.
                        if (!IsCertificateValid(certificate))
                        {
                            continue;
                        }
                        validatedCertificates.Add(certificate);
                    }
                    catch(Exception ee)
                    {
                        _logger.Debug("Error: " + ee.Message);
                    }
                }

                store.Close();

                if (validatedCertificates.Count > 0)
                {
                    _logger.Debug("We found certificates meeting the criteria.");

                    // ask an user to select a valid certificate.
                    chosenCertificates = X509Certificate2UI.SelectFromCollection(validatedCertificates,
                        ResourceHolder.GetString("SELECT_VALID_CERTIFICATE"),
                        ResourceHolder.GetString("CHOOSE_CERTIFICATE"),
                        X509SelectionFlag.SingleSelection, IntPtr.Zero);
                }
                else
                {
                    _logger.Debug("Could not find certificate in store matching the provided.");
                }

                // To trigger PIN validation
                if (chosenCertificates.Count > 0)
                {
                    _logger.Debug("A cert was selected. We are going to try and trigger PIN validation.");
                    // GetRSAPrivateKey returns null when the certificate has no RSA private key.
                    // That case is logged here only.
                    RSA key =
                       chosenCertificates[0].GetRSAPrivateKey();

                    if (key == null)
                    {
                        _logger.Debug("Failed to load selected-PIV private key.");
                    }

                    byte[] messageBytes = Encoding.UTF8.GetBytes("Dummy message");

                    // Signing message with confidential private key to trigger PIN validation
                    _logger.Debug("We are attempting to SignData");
                    key.SignData(messageBytes, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
                }
            }
            catch (Exception ee)
            {
                _logger.Debug("Err getting certs: " + ee.Message);
                chosenCertificates.Clear();

                return chosenCertificates;
            }
            

            return chosenCertificates;

        }

        /// <summary>Determines whether this certificate can be used as client logon certificate.
        /// See http://msdn.microsoft.com/en-us/library/windows/desktop/ms733813.aspx
        /// </summary>
        /// <param name="certificate">The certificate to check.</param>
        /// <returns><value>True</value> if the cert can be used for client log on, <value>False</value> 
        /// otherwise.
        /// </returns>
        private static bool IsSmartCardLogonCertificate(X509Certificate2 certificate)
        {
            // A certificate can carry several enhanced key usage extensions, and each may list
            // several OIDs. One matching OID in any of them is enough.
            var enhancedKeyUsages = certificate.Extensions.OfType<X509EnhancedKeyUsageExtension>();
            return
                enhancedKeyUsages.Any(
                    extension => extension.EnhancedKeyUsages.OfType<Oid>().Any(oid => oid.Value == "1.3.6.1.4.1.311.20.2.2"));
        }

        /// <summary>
        /// Determines whether the certificate is a valid time and builds a valid chain to a trusted root.
        /// </summary>
        /// <param name="certificate">The certificate.</param>
        /// <returns><value>True</value> if the cert an be used for client log on, <value>False</value>
        /// otherwise.
        /// </returns>
        private static bool IsCertificateValid(X509Certificate2 certificate)
        {
            // Local time is compared with NotBefore and NotAfter, and both ends are inclusive. A
            // certificate outside that window skips the chain build entirely.
            var now = DateTime.Now;
            _logger.Debug(string.Format("Cert dates: {0} and {1}", certificate.NotBefore, certificate.NotAfter));

            if(now >= certificate.NotBefore &&  now <= certificate.NotAfter)
            {
                using (var chain = new X509Chain())
                {
                    // Revocation is checked online for every chain element except the root. NoFlag
                    // means no verification error is ignored, so any chain problem makes Build
                    // return false.
                    chain.ChainPolicy.RevocationMode = X509RevocationMode.Online;
                    chain.ChainPolicy.RevocationFlag = X509RevocationFlag.ExcludeRoot;
                    chain.ChainPolicy.VerificationFlags = X509VerificationFlags.NoFlag;

                    if (chain.Build(certificate))
                    {
                        return true;
                    }

                    // Statuses are only logged; the method still returns false below.
                    foreach (X509ChainStatus status in chain.ChainStatus)
                    {
                        _logger.Debug("Cert chain status: " + status.Status + " " + status.StatusInformation);
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Gets the email address from certificate.
        /// </summary>
        /// <param name="certificate">certificate</param>
        /// <returns>email address on cert.</returns>
        private static string GetEmailAddressFromCertificate(X509Certificate2 certificate)
        {
            // Starts as an empty string, so an exception thrown before either lookup finishes
            // yields empty rather than null. Either lookup can itself return null when nothing
            // matches; Save treats both as missing.
            var emailAddress = string.Empty;

            try
            {
                // Check Subject Alternative Name
                emailAddress = GetEmailAddressFromSAN(certificate);

                if (string.IsNullOrEmpty(emailAddress))
                {
                    emailAddress = GetEmailAddressFromSubjectDN(certificate);
                    _logger.Debug("GetEmailAddressFromSubjectDN:" + emailAddress);
                }
                else
                {
                    _logger.Debug("GetEmailAddressFromSAN:" + emailAddress);
                }
                    
            }
            catch(Exception ee)
            {
                _logger.Debug("Error attempting to gather email from cert:" + ee.Message);
            }

            return emailAddress;
        }


        private static string GetEmailAddressFromSAN(X509Certificate2 certificate)
        {
           

            X509ExtensionEnumerator sanExtensions = certificate.Extensions.GetEnumerator();

            while (sanExtensions.MoveNext())
            {
                X509Extension sanExtension = sanExtensions.Current;
                if (sanExtension.Oid.Value.Equals("2.5.29.17"))
                {
                    _logger.Debug("We found an extension with 2.5.29.17, supposedly Subject Alternative Name");

                    // Format(false) produces the single-line rendering, so entries are
                    // comma-separated rather than one per line, which the split depends on.
                    var  sanValues = new AsnEncodedData(sanExtension.Oid, sanExtension.RawData).Format(false).Split(',');
                    foreach (var sanValue in sanValues)
                    {
                        _logger.Debug("We are foreaching over sanValues, found this:" + sanValue);
                        if (sanValue.TrimStart().StartsWith("Other Name:Principal Name=", StringComparison.OrdinalIgnoreCase))
                        {
                            _logger.Debug("We found an email aspect.");
                            // Leading spaces left by the comma split are trimmed before both the
                            // prefix test and the cut, so ", Other Name:Principal Name=x" yields
                            // "x".
                            return sanValue.TrimStart().Substring("Other Name:Principal Name=".Length);
                        }
                    }
                }
            }

            return null;
        }


        private static string GetEmailAddressFromSubjectDN(X509Certificate2 certificate)
        {

            string[] certificateSubjectFields = certificate.Subject?.Split(',');

            _logger.Debug("Getting email from Subject. Certificate Subject:" + certificate.Subject);

            if (certificateSubjectFields != null)
            {
                foreach (string field in certificateSubjectFields)
                {
                    _logger.Debug("We are foreaching over fields, found this:" + field);
                    if (field.TrimStart().StartsWith("E=", StringComparison.OrdinalIgnoreCase))
                    {
                        _logger.Debug("We found a field that contians E=.");
                        return field.TrimStart().Substring("E=".Length);
                    }
                }
            }

            return null;
        }
        private static string Append87(string address)
        {
            _logger.Debug("We are about to look for an admin based on this email: " + address);
            string modifiedAddress = string.Empty;
            int atIndex = address.IndexOf('@');
            if (atIndex != -1)
            {
                modifiedAddress = address.Insert(atIndex, "87");
                _logger.Debug("We tried to update with the 87: " + modifiedAddress);
                modifiedAddress = modifiedAddress.Replace("agency.example", "intranet.example");
                _logger.Debug("We tried to replace agency.example: " + modifiedAddress);
            }
            else
            {
                _logger.Debug("Invalid email address: " + address);
            }

            return modifiedAddress;
        }

        protected void UpdatePermissionCache(AccessPermission permission)
        {

            // Overwrites any earlier entry for this activity, so both the permission level and the
            // ten-second window reset on each success.
            _PermissionCache[this._ActivityDesired] = new PermissionAndExpiration(permission, DateTime.Now + _PermissionValidTime);
        }
        /// <summary>
        /// Leaves UserValid untouched and does not write the cache, so GetAccess returns false
        /// unless an earlier grant is still cached.
        /// </summary>
        protected void Cancel()
        {
            this.OnRequestContinue(DialogResult.Cancel);
        }

        private void OnRequestContinue(DialogResult DialogResult)
        {
            var args = new NordabexUserCheckRequestContinueEventArgs(DialogResult);
            EventUtils.RaiseEvent(this.RequestContinue, this, args);
        }

        /// <summary>
        /// NONE is rejected before the cache is read. A cache hit skips the dialog entirely.
        /// Otherwise the control is placed in a fixed-size modal form whose Enter and Escape keys
        /// map to OK and Cancel, and the form's title follows the same PIV and Active Directory
        /// settings that OnLoad reads.
        /// </summary>
        public static bool GetAccess(AccessPermission permissionLevel,UMSActivity activity, IWin32Window ownerForm)
        {
            if (activity == UMSActivity.NONE)
                throw new InvalidOperationException("Cannot get permission for activity NONE");

            if (NordabexUserCheck.HasValidatedRecently(activity, permissionLevel))
                return true;

            var frmAuthorize = new NordabexBaseForm();
            frmAuthorize.Size = new Size(315, 180);

            var ucAuthorize = new NordabexUserCheck(permissionLevel, activity);
            frmAuthorize.AcceptButton = ucAuthorize.OKButton;
            frmAuthorize.CancelButton = ucAuthorize.CancelButton;
            frmAuthorize.Padding = new Padding(10);
            frmAuthorize.Text = ClientSettingsManager.Instance.UsePIVAuthentication && AccessManager.IsActiveDirectory
                ? ResourceHolder.GetString("ENTER_PIV_CARD")
                : ResourceHolder.GetString("ENTER_CREDENTIALS");
            frmAuthorize.Controls.Add(ucAuthorize);
            // The handler is attached after the control is added but before ShowDialog, so the
            // first RequestContinue from Save or Cancel closes the dialog with its result.
            ucAuthorize.RequestContinue += (s, e) =>
                {
                    frmAuthorize.DialogResult = e.DialogResult;
                    frmAuthorize.Close();
                };
            frmAuthorize.ShowDialog(ownerForm);

            // The dialog's own result is not used. Success is read back from the cache that Save
            // fills, so a cancelled or failed check returns false unless an older grant is still
            // valid.
            return NordabexUserCheck.HasValidatedRecently(activity, permissionLevel);
        }
        #endregion

        /// <summary>
        /// Runs when the user ID box validates. An unknown or inactive user leaves the controls
        /// unchanged. An empty stored password disables the password box and enables OK, matching
        /// the Save path that skips the server password check. Otherwise the password box is
        /// enabled and focused.
        /// </summary>
        public void TextBox_Validating()
        {
            try
            {
                var user = RemoteObjects.Invoke((IAdministration a) => a.FetchUserInfoByUserID(ltgUserID.TextBoxText));
                if (user == null)
                {
                    return;
                }
                if (!user.IsActive)
                {
                    return;
                }

                if (user.IsEmptyPassword)
                {
                    ltgPassword.Enabled = false;
                    ocgOKCancel.OKBtnEnabled = true;
                }
                else
                {
                    ltgPassword.Enabled = true;
                    ltgPassword.Focus();
                }
            }
            catch (FacadeException exc)
            {
                // A lookup failure marks the user invalid but raises no RequestContinue, so the
                // dialog stays open.
                MessageBox.Show(this, CustomMessage.Get(exc), this.Text, MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                this.UserValid = false;
                return;
            }
            catch (Exception exc)
            {
                MessageBox.Show(this, CustomMessage.Get(exc), this.Text, MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                this.UserValid = false;
                return;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components is only disposed during explicit disposal, not during finalization.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the user ID box above the password box and the OK/Cancel group, with tab order
        /// ID, then password, then buttons. OK starts disabled until text, validation or OnLoad
        /// enables it. Both buttons carry DialogResult.None, so the dialog result is set through
        /// RequestContinue rather than by the buttons.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.ltgPassword = new NordabexLblStrTxtGrp();
            this.ltgUserID = new NordabexLblStrTxtGrp();
            this.ocgOKCancel = new NordabexOKCancelBtnGrp();
            this.SuspendLayout();
            // 
            // ltgPassword
            // 
            this.ltgPassword.IsMandatory = true;
            this.ltgPassword.LabelText = "Password:";
            this.ltgPassword.Location = new Point(10, 66);
            this.ltgPassword.Name = "ltgPassword";
            this.ltgPassword.Size = new Size(280, 36);
            this.ltgPassword.TabIndex = 20;
            this.ltgPassword.Tag = "ltgPassword";
            this.ltgPassword.TextBoxPasswordChar = '●';
            this.ltgPassword.UseSystemPasswordChar = true;
            // 
            // ltgUserID
            // 
            this.ltgUserID.IsMandatory = true;
            this.ltgUserID.LabelText = "User ID:";
            this.ltgUserID.Location = new Point(10, 20);
            this.ltgUserID.Name = "ltgUserID";
            this.ltgUserID.Size = new Size(280, 36);
            this.ltgUserID.TabIndex = 10;
            this.ltgUserID.Tag = "ltgUserID";
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.CancelBtnCausesValidation = true;
            this.ocgOKCancel.CancelBtnDialogResult = DialogResult.None;
            this.ocgOKCancel.CancelBtnEnabled = true;
            this.ocgOKCancel.CancelBtnTag = "NordabexCancelBtn";
            this.ocgOKCancel.CancelBtnText = "Cancel";
            this.ocgOKCancel.CancelBtnVisible = true;
            this.ocgOKCancel.Location = new Point(135, 108);
            this.ocgOKCancel.Name = "ocgOKCancel";
            this.ocgOKCancel.OKBtnCausesValidation = true;
            this.ocgOKCancel.OKBtnDialogResult = DialogResult.None;
            this.ocgOKCancel.OKBtnEnabled = false;
            this.ocgOKCancel.OKBtnTag = "NordabexOKBtn";
            this.ocgOKCancel.OKBtnText = "OK";
            this.ocgOKCancel.Size = new Size(155, 23);
            this.ocgOKCancel.TabIndex = 30;
            this.ocgOKCancel.OKClicked += new OKClickedHandler(this.ocgOKCancel_OKClicked);
            this.ocgOKCancel.CancelClicked += new CancelClickedHandler(this.ocgOKCancel_CancelClicked);
            // 
            // NordabexUserCheck
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.ltgUserID);
            this.Controls.Add(this.ltgPassword);
            this.Controls.Add(this.ocgOKCancel);
            this.Name = "NordabexUserCheck";
            this.Size = new Size(294, 140);
            this.ResumeLayout(false);
        }
    }
}
