/*
 * Enumerates relay security operations and security error codes. SecurityOperation has no explicit
 * numbers, so its members count up from None = 0 in declaration order, and inserting one renumbers
 * every later member.
 */
using System;

namespace NORDABEX.UMS.SDK.Common.ExternalInterfaces.Relay
{
    [Serializable]
    public enum SecurityOperation
    {
        None,
        TestConnection,
        CreateCompanyCredentials,
        RemoveCompanyCredentials,
        UpdateCompanyCredentials,
        CreateClientCredentials,
        RemoveClientCredentials,
        UpdateClientCredentials,
        ListClientCredentials
    }

    [Serializable]
    public enum SecurityErrorCode
    {
        None = 0,
        General = 1,
        NoRelayCredentials = 2,
        UserNameEmpty = 3,
        PasswordEmpty = 4,
        EmailAddressEmpty = 5,
        InvalidEmailAddressFormat = 6,
        CredentialsActive = 7,
        CredentialsInactive = 8,
        CredentialsPermanent = 9,
        CredentialsNotExist = 10,
        InvalidUserPass = 11,
        UserNameInUse = 12,
        PasswordFaultType_Empty = 13,
        PasswordFaultType_TooShort = 14,
        PasswordFaultType_TooLong = 15,
        // The entries above under the names their callers use.
        InvalidPassword = InvalidUserPass,
        /// <summary>
        /// InvalidPassword and AccountDoesNotExist share the values 11 and 10, so Enum.ToString may
        /// give either name for those numbers.
        /// </summary>
        AccountDoesNotExist = CredentialsNotExist
    }
}
