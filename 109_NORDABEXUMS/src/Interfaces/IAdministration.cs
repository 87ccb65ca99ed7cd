using System;
using System.IO;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using NORDABEX.Shared.WcfExtensions.ExceptionHandling.WcfExtensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Admin;
using NORDABEX.UMS.Shared.Models.Admin.Security;
using NORDABEX.UMS.Shared.Models.Common;
using NORDABEX.UMS.Shared.Models.Common.Database;
using NORDABEX.UMS.Shared.Models.ExternalInterfaces.BillExport;
using NORDABEX.UMS.Shared.Models.Payments.RelayServer;
using NORDABEX.UMS.Shared.Models.UI;
using NORDABEX.UMS.SoftwareUpdate.Shared.Models;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using NORDABEX.UMS.Shared.Pagination;

namespace NORDABEX.UMS.Interfaces {
    #region Service Contract
    /// <summary>
    /// Every operation below is exposed under this contract namespace. Renaming the namespace
    /// changes the wire contract, so clients built against the old one stop matching until they are
    /// regenerated. The ServiceKnownType below is needed because some operations take or return a
    /// plain object, and WCF can only serialize a runtime type it has been told about. Any new
    /// configuration type passed through those object slots needs its own ServiceKnownType entry
    /// here.
    /// </summary>
    [ServiceContract(Namespace = "NORDABEX.UMS.Interfaces")]
    [ExceptionMarshallingBehavior]
    [WcfServicePath("administration")]
    [ServiceKnownType(typeof(NORDABEX.UMS.Shared.Models.Billing.ExternalBillExport.OSG.OSGThirdPartyPrintConfig))]
    public interface IAdministration {
        /// <summary>
        /// Returns the log as one raw string. ReadLogFile below returns the same kind of content
        /// wrapped in a LogFile model. Both go through WCF message size limits, so a large log can
        /// fail to transfer unless the binding quotas allow it.
        /// </summary>
        [OperationContract()]
        string ReadLogFileString();

        /// <summary>
        /// Callers can check LogExists first so that a missing log is handled before this read is
        /// attempted.
        /// </summary>
        [OperationContract()]
        LogFile ReadLogFile();

        /// <summary>
        /// Answers only whether the log is present. It is paired with ReadLogFile, and the
        /// service-log operations below follow the same pair.
        /// </summary>
        [OperationContract()]
        bool LogExists();

        /// <summary>
        /// Reads the service log, which is separate from the log behind ReadLogFile. Check
        /// ServiceLogExists before reading it.
        /// </summary>
        [OperationContract()]
        LogFile ReadServiceLogFile();

        /// <summary>
        /// Companion check for ReadServiceLogFile.
        /// </summary>
        [OperationContract()]
        bool ServiceLogExists();

        /// <summary>
        /// Returns companies without logo data. Use ListAllCompaniesWithLogos only when logos are
        /// needed, because that variant makes the WCF message larger.
        /// </summary>
        [OperationContract()]
        ModelCollection<Company> ListAllCompanies();

        /// <summary>
        /// Carries logo content for every company, so the response grows with the number of
        /// companies and can reach the binding's maximum message size.
        /// </summary>
        [OperationContract()]
        ModelCollection<Company> ListAllCompaniesWithLogos();

        /// <summary>
        /// The previous file name is passed separately because the document object already holds
        /// the new name, and the service needs both to find and rename the stored file.
        /// </summary>
        [OperationContract()]
        void RenameSetupDocument(int companyId, string strPreviousFileName, SetupDocument oDocument);

        /// <summary>
        /// The document bytes travel separately from the SetupDocument metadata. A large document
        /// counts against the WCF message size quota.
        /// </summary>
        [OperationContract()]
        void EditSetupDocument(int companyId, byte[] abDocumentContents, SetupDocument oDocument);

        /// <summary>
        /// Setup documents are scoped by both company and menu item, so the same menu item can have
        /// a different document set for each company.
        /// </summary>
        [OperationContract()]
        ModelCollection<SetupDocument> ListSetupDocuments(int companyId, int intMenuItemID);

        /// <summary>
        /// Takes the whole document object plus the company id, matching how documents are keyed
        /// per company in ListSetupDocuments.
        /// </summary>
        [OperationContract()]
        void DestroySetupDocument(int companyId, SetupDocument oDocument);

        /// <summary>
        /// Returns an untyped object array. Callers depend on the order and type of its elements,
        /// so that shape must stay in step between service and client. Each element type must also
        /// be serializable by WCF.
        /// </summary>
        [OperationContract()]
        object[] FetchDocument(long lngDocumentID, int companyId);

        /// <summary>
        /// Returns the persisted note, so a caller saving a new note should take its identity from
        /// the returned object.
        /// </summary>
        [OperationContract()]
        SetupNote PersistSetupNote(SetupNote oNote);

        /// <summary>
        /// Setup notes are removed by id alone, with no company argument, unlike setup documents.
        /// </summary>
        [OperationContract()]
        void DestroySetupNote(int intSetupNoteID);

        /// <summary>
        /// Despite the singular name, this returns a collection, so a menu item can have several
        /// notes or none.
        /// </summary>
        [OperationContract()]
        ModelCollection<SetupNote> FetchSetupNote(int intMenuItemID);

        /// <summary>
        /// Lists the menu groups visible to one user, identified by the numeric user id rather than
        /// the login string.
        /// </summary>
        [OperationContract()]
        ModelCollection<MenuGroup> ListMenuGroupsByUser(int intUserIDNo);

        /// <summary>
        /// Returns the customised layout entries for a group. MenuGroupStandardRead returns the
        /// standard layout, and the two can differ.
        /// </summary>
        [OperationContract()]
        ModelCollection<UIEntryLayout> MenuGroupRead(
            int intMenuGroupID
            );

        /// <summary>
        /// Standard layout for the group, as opposed to the layout returned by MenuGroupRead.
        /// </summary>
        [OperationContract()]
        ModelCollection<UIEntryLayout> MenuGroupStandardRead(int MenuGroupID);

        /// <summary>
        /// Lookup list of menu types used when building layouts.
        /// </summary>
        [OperationContract()]
        ModelCollection<MenuType> ListMenuTypes();

        /// <summary>
        /// Saves a whole layout collection for one group in a single call. The acting user id is
        /// passed explicitly because the contract has no other way to identify who made the change.
        /// </summary>
        [OperationContract()]
        void MenuLayoutPersist(
            ModelCollection<UIEntryLayout> oLayout,
            int intMenuGroupID,
            int intUserAlteredID
            );

        /// <summary>
        /// Returns the group id as an int, so a caller creating a new group takes the assigned id
        /// from this return value.
        /// </summary>
        [OperationContract()]
        int MenuGroupPersist(
            int intMenuGroupID,
            string strName,
            string strDescription,
            int intUserAltered
            );

        /// <summary>
        /// Takes an array, so several roles are linked to one group per call. The array can be
        /// empty.
        /// </summary>
        [OperationContract()]
        void AssociateRole(int intMenuGroupID, int[] intRoleID);

        /// <summary>
        /// Each association has its own id, and RemoveRoleAssociation expects that id, not the role
        /// id.
        /// </summary>
        [OperationContract()]
        ModelCollection<MenuGroupRoleAssociation> ReadRoleAssociation(int intMenuGroupID);

        /// <summary>
        /// Bulk counterpart of AssociateRole for users.
        /// </summary>
        [OperationContract()]
        void AssociateUser(int intMenuGroupID, int[] intUserIDNo);

        /// <summary>
        /// Returns association records whose ids feed RemoveUserAssociation.
        /// </summary>
        [OperationContract()]
        ModelCollection<MenuGroupUserAssociation> ReadUserAssociation(int intMenuGroupID);

        /// <summary>
        /// Expects association ids from ReadUserAssociation, not user ids.
        /// </summary>
        [OperationContract()]
        void RemoveUserAssociation(int[] intMenuGroupUserID);

        /// <summary>
        /// Expects association ids from ReadRoleAssociation, not role ids.
        /// </summary>
        [OperationContract()]
        void RemoveRoleAssociation(int[] intMenuGroupRoleID);

        /// <summary>
        /// Lists every menu group, with no filtering by user.
        /// </summary>
        [OperationContract()]
        ModelCollection<MenuGroup> ListAllMenuGroups();

        /// <summary>
        /// Removes a group by id. How its role and user associations are handled is up to the
        /// service.
        /// </summary>
        [OperationContract()]
        void MenuGroupDestroy(int intMenuGroupID);

        /// <summary>
        /// Lists every menu item entry; the menu item ids used by setup notes and documents come
        /// from these entries.
        /// </summary>
        [OperationContract()]
        ModelCollection<MenuItemEntry> ListMenuItems();

        /// <summary>
        /// Returns the role id, so a caller creating a new role takes the assigned id from here.
        /// </summary>
        [OperationContract()]
        int PersistRole(Role roleData);

        /// <summary>
        /// Takes the full Role rather than an id.
        /// </summary>
        [OperationContract()]
        void DeleteRole(Role roleData);

        /// <summary>
        /// Saves a collection of security rows in one call.
        /// </summary>
        [OperationContract()]
        void PersistRoleSecurity(ModelCollection<RoleSecurity> oRoleSecurity);

        /// <summary>
        /// Lists all roles, with no filtering by user.
        /// </summary>
        [OperationContract()]
        ModelCollection<Role> ListRoles();

        /// <summary>
        /// Filters roles to those held by one numeric user id.
        /// </summary>
        [OperationContract()]
        ModelCollection<Role> ListRolesByUserIDNo(int intUserIDNo);

        /// <summary>
        /// Parameter casing differs from the rest of the contract, but the name is part of the
        /// message shape, so renaming it would break existing clients.
        /// </summary>
        [OperationContract()]
        ModelCollection<User> ListCompanyAssignedUsers(int CompanyID);

        /// <summary>
        /// Same as ListCompanyAssignedUsers, but scoped to a property.
        /// </summary>
        [OperationContract()]
        ModelCollection<User> ListPropertyAssignedUsers(int PropertyID);

        /// <summary>
        /// Returns the security rows for one role, in the same form PersistRoleSecurity accepts.
        /// </summary>
        [OperationContract()]
        ModelCollection<RoleSecurity> ReadRoleSecurity(int intRoleID);

        /// <summary>
        /// Membership changes are sent as one collection, together with the acting user id.
        /// </summary>
        [OperationContract()]
        void RoleMembersUpdate(
            ModelCollection<UserRole> oUserRoles,
            int intUserAltered
            );

        /// <summary>
        /// Members of a role limited to one company. ListRoleMembersByCommunityID below limits them
        /// to a community instead.
        /// </summary>
        [OperationContract()]
        ModelCollection<UserRole> ListRoleMembersByCompanyID(
            int roleID,
            int companyID
            );

        /// <summary>
        /// Community-scoped counterpart of ListRoleMembersByCompanyID.
        /// </summary>
        [OperationContract()]
        ModelCollection<UserRole> ListRoleMembersByCommunityID(
            int roleID,
            int communityID);

        // E51361
        [OperationContract()]
        ApplicationSetupPrepopulate ApplicationSetupPrepopulate();

        /// <summary>
        /// Lookup list of user types; the userTypeID values used by GetAdditionalInfo match these.
        /// </summary>
        [OperationContract()]
        ModelCollection<UserType> ListUserTypes();

        /// <summary>
        /// The following method logs the process delinquency log for the process action executed .
        /// </summary>
        [OperationContract()]
        void LogProcessDelinquency(int UserIDNO, LogAction LogActionID,
            string MachineName
            , string limitParameters);

        /// <summary>
        /// Returns the Process Bill Run Log ID
        /// </summary>
        /// <param name="userIdNo"></param>
        /// <param name="logAction"></param>
        /// <param name="machineName"></param>
        /// <param name="limitParameters"></param>
        /// <param name="companyId"></param>
        /// <returns></returns>
        [OperationContract]
        long LogProcessBill(int userIdNo, LogAction logAction, string machineName, string limitParameters, int companyId);

        /// <summary>
        /// The following method logs the customer view log for the Customer Profile action executed.
        /// </summary>
        [OperationContract()]
        void LogCustomerView(int UserIDNO, LogAction LogActionID, int CustomerID,
            string MachineName);

        /// <summary>
		/// The following method logs the user log info for given UserId and Action Id.
		/// </summary>
        [OperationContract]
        void LogUserAction(int UserIDNO, LogAction LogActionID);

        /// <summary>
		/// The following method logs the user log info for given UserId,Action Id and Machine Name.
		/// </summary>
        [OperationContract]
        void LogUserActionByMachine(int UserIDNO, LogAction LogActionID, string MachineName);

        /// <summary>
        /// Lookup list matching the LogAction values used by the Log operations above.
        /// </summary>
        [OperationContract]
        ModelCollection<LogActionType> ListLogActionTypes();

        /// <summary>
        /// All report filters travel in one parameters object, so new filters can be added to that
        /// model without changing this operation's signature.
        /// </summary>
        [OperationContract]
        ModelCollection<UserLogReportEntry> GetUserLogReportEntries(UserLogReportParameters Parameters);

        /// <summary>
        /// Reads one role by id, the same id that PersistRole returns.
        /// </summary>
        [OperationContract]
        Role ReadRole(
            int intRoleID
            );

        /// <summary>
        /// The following method persist User
        /// </summary>
        /// <param name="oUser"></param>
        /// <returns></returns>
        [OperationContract()]
        int PersistUser(
            User oUser
            );

        /// <summary>
        /// Takes the whole User rather than an id.
        /// </summary>
        [OperationContract]
        void DeleteUser(User oUser
            );

        /// <summary>
        /// Returns an untyped DataTable. Callers read columns by name, so renaming a column on the
        /// service side breaks them without any compile error.
        /// </summary>
        [OperationContract()]
        DataTable ListUsers(int userIdNo);

        /// <summary>
        /// Typed list of every user, unlike ListUsers, which returns a DataTable for one user id.
        /// </summary>
        [OperationContract()]
        ModelCollection<User> ListAllUsers();

        /// <summary>
        /// Also a DataTable, so the same column-name coupling as ListUsers applies.
        /// </summary>
        [OperationContract()]
        DataTable FetchUser(int userIdNo);

        /// <summary>
        /// Looks the user up by numeric id; FetchUserInfoByUserID below looks them up by login
        /// string.
        /// </summary>
        [OperationContract()]
        User FetchUserInfo(int UserIDNo);

        /// <summary>
        /// Takes the login string rather than the numeric id.
        /// </summary>
        [OperationContract()]
        User FetchUserInfoByUserID(string userId);

        /// <summary>
        /// The rowversion must be the value last read for this user; it is sent with the change so
        /// the service can detect the record being modified in the meantime.
        /// </summary>
        [OperationContract()]
        void ChangePassword(
            int userIdNo,
            string oldPassword,
            string newPassword,
            byte[] rowversion
            );

        /// <summary>
        /// Returns an int instead of a bool, so the result carries more than pass or fail. Callers
        /// must interpret the value rather than treat any non-zero result as success.
        /// </summary>
        [OperationContract()]
        int ValidateUser(
            string userId,
            string password
            );

        /// <summary>
        /// Takes a user principal name and has no password, so this validation relies on Active
        /// Directory rather than stored credentials.
        /// </summary>
        [OperationContract()]
        int ValidateActiveDirectoryUser(
            string UserPrincipalName
            );

        /* E02278-1 */
        [OperationContract()]
        PrePopulateEditRole PrePopulateEditRole();

        /// <summary>
        /// Bundles the lookup data needed by the security reports into one call.
        /// </summary>
        [OperationContract()]
        PrePopulateSecurityReports PrePopulateSecurityReports();

        /// <summary>
        /// Returns a DataSet whose tables are identified by index or name, so the order and names
        /// of those tables are part of the contract.
        /// </summary>
        [OperationContract()]
        DataSet SearchPrePopulate();

        /// <summary>
        /// The search criteria arrive as an XML string, so the service has to parse it and
        /// malformed XML fails on the service side.
        /// </summary>
        [OperationContract()]
        DataTable FetchSearchResult(string xmlString);

        /// <summary>
        /// Returns the session id for the given user.
        /// </summary>
        [OperationContract()]
        int GetSessionID(int userIDNo);

        /// <summary>
        /// Returns a DataTable; columns are read by name.
        /// </summary>
        [OperationContract()]
        DataTable GetReportDtlsForDownLoad();

        /// <summary>
        /// Typed list; GetReportList below fetches a single entry by id.
        /// </summary>
        [OperationContract()]
        ModelCollection<ReportList> ListCustomReports();

        /// <summary>
        /// Fetches one report entry by id.
        /// </summary>
        [OperationContract]
        ReportList GetReportList(int reportListId);

        /// <summary>
        /// The current write time is passed in addition to the file name.
        /// </summary>
        [OperationContract()]
        byte[] DownloadCustomReport(
            string strFileName,
            DateTime dtmCurrentWriteTime
            );

        /// <summary>
        /// Variant of DownloadCustomReport that takes no timestamp.
        /// </summary>
        [OperationContract()]
        byte[] DownloadCustomReport2(string strFileName);

        /// <summary>
        /// Downloads several reports in one call. Because the results come back in one message, the
        /// combined size is limited by the binding quota.
        /// </summary>
        [OperationContract()]
        ModelCollection<CustomReportData> DownloadCustomReports(ModelCollection<CustomReportData> customReportData);

        /// <summary>
        /// determines the file exists in the server for the specified report name and report view
        /// </summary>
        /// <param name="reportName"></param>
        /// <param name="reportView"></param>
        /// <returns></returns>
        [OperationContract()]
        CustomReportExistence FileExistsinServer(
            string reportName,
            int reportView
            );

        /// <summary>
        /// Returns the payment gateway lookup data as a DataSet, so table names and order matter to
        /// callers.
        /// </summary>
        [OperationContract()]
        DataSet PaymentGatewayConfigPrePopulate();

        /// <summary>
        /// Returns the default date as a DataTable, so callers read the value by column name.
        /// </summary>
        [OperationContract()]
        DataTable GetDefaultDate();

        /// <summary>
        /// Needs both customer and location ids.
        /// </summary>
        [OperationContract()]
        DataTable GetUnpostedFinalBillDate(int CustomerID, int LocationID);

        // E01194-1 start
        [OperationContract()]
        DataTable GetAdditionalInfo(int userID, int userTypeID, int companyID);

        /// <summary>
        /// Bool companion to GetAdditionalInfo with the same three keys; callers can check this
        /// first and skip fetching the table when it returns false.
        /// </summary>
        [OperationContract()]
        bool HasAdditionalInfo(int userID, int userTypeID, int companyID);
        // E01194-1 end

        [OperationContract()]
        DataTable ListCommunities(int userID);

        /// <summary>
        /// Typed list of every community, unlike ListCommunities, which returns a DataTable for one
        /// user.
        /// </summary>
        [OperationContract()]
        ModelCollection<Property> ListAllCommunities();

        /// <summary>
        /// Rights depend on both the user and the company.
        /// </summary>
        [OperationContract()]
        DataTable FetchAccessRights(int userIDNo, int companyID);

        // E51386
		#region ChangePassword
        [OperationContract]
        int DaysSincePwdChange(int userIDNo);

        /// <summary>
        /// The bool comes first, then the user id; CheckMustChangePassword reads the flag back.
        /// </summary>
        [OperationContract]
        void ToggleMustChangePassword(bool mustChange, int userIDNo);

        /// <summary>
        /// Reads the flag set by ToggleMustChangePassword.
        /// </summary>
        [OperationContract]
        bool CheckMustChangePassword(int userIDNo);

        /// <summary>
        /// Takes the numeric user id. ToggleUserIsActiveByUserId below takes the login and also
        /// returns a bool.
        /// </summary>
        [OperationContract]
        void ToggleUserIsActive(bool isActive, int userIDNo);

        /// <summary>
        /// The bool result reports the outcome, so callers should check it.
        /// </summary>
        [OperationContract]
        bool ToggleUserIsActiveByUserId(bool isActive, string userId);

        /// <summary>
        /// passwordCount sets how many past passwords the new one is compared against.
        /// </summary>
        [OperationContract]
        bool PasswordRepeatCheck(int userIDNo, string password, int passwordCount);

		#endregion // ChangePassword

        // E51386 End

        [OperationContract]
        DataTable ListCompanies(int userIDNo);

        /// <summary>
        /// Typed counterpart of ListCompanies for the same user id.
        /// </summary>
        [OperationContract]
        ModelCollection<Company> ListCompaniesInfo(int userIDNo);

        /// <summary>
        /// Quick check of whether the user has any companies, without fetching the list.
        /// </summary>
        [OperationContract]
        bool HasCompanies(int UserIDNo);

        /// <summary>
        /// Takes no user, so it checks whether any user exists at all.
        /// </summary>
        [OperationContract]
        bool IsUserExists();

        //NORDABEX.UMS.Shared.Admin.EmailSettings   E25730 Starts
        /// <summary>
        /// Returns mailsettings collection
        /// </summary>
        /// <returns>Mailsettings Object collection</returns>
        [OperationContract]
        ModelCollection<MailSettings> ListMailSettings();

        /// <summary>
        /// Returns an active mail setting
        /// </summary>
        [OperationContract]
        MailSettings GetActiveMailSettings();

        /// <summary>
        /// Returns mailsettings object based on key
        /// </summary>
        /// <param name="MailSettingID"></param>
        /// <returns></returns>
        [OperationContract]
        MailSettings GetMailSettings(int MailSettingID);

        /// <summary>
		/// Persists a mail settings object
		/// </summary>
		/// <param name="MailSettings"></param>
        [OperationContract]
        MailSettings PersistMailSettings(MailSettings MailSettings);

        /// <summary>
        /// Deletes a mail settings object
        /// </summary>
        /// <param name="MailSettings"></param>
        [OperationContract]
        void DeleteMailSettings(MailSettings MailSettings);

        /// <summary>
        /// Sends a test email
        /// </summary>
        /// <param name="MailSettings"></param>
        /// <param name="DestinationEmail"></param>
        [OperationContract]
        void SendTestEmail(MailSettings MailSettings, string DestinationEmail);

        //NORDABEX.UMS.Shared.Admin.EmailSettings E25730 Ends

        // EC0003274_R4.11_ChargeBack Gateway Configuration Begin
        /// <summary>
        /// Reads the setting values for the specified setting name, user name and machine name.
        /// </summary>
        /// <returns>The string that contains the specified setting value</returns>
        [OperationContract]
        string ReadSetting(
            string strSettingName,
            string strMachineName,
            string strUserName);

        /// <summary>
		/// Creates or updates a setting record.
		/// </summary>
		/// <returns>True is the new record is created else false</returns>
    	[OperationContract]
        bool CreateUpdateSetting(
            string strSettingName,
            string strSettingValue,
            string strMachineName,
            string strUserName
            );
        // EC0003274_R4.11_ChargeBack Gateway Configuration End

        // r4p11_pg_p1-end

        // EC0003274_R4.11_ChargeBack Payment Gateway Configuration Begin
        /// <summary>
        /// Retrieves the gateway vendors info
        /// </summary>
        /// <returns>The collection of GatewayVendor objects</returns>
        [OperationContract]
        ModelCollection<GatewayVendor> ListGatewayVendors();

        /// <summary>
        /// Retrieves the payment gateway types
        /// </summary>
        /// <returns>The collection of payment gateway types</returns>
        [OperationContract]
        ModelCollection<PaymentGatewayType> ListPaymentGatewayTypes();

        /// <summary>
        /// Retrieves the list of all gateways
        /// </summary>
        /// <returns>The object collection of all gateways</returns>
        [OperationContract]
        ModelCollection<Gateway> ListAllPaymentGateways();

        /// <summary>
        /// Retrieves the list of all gateways with specified gateway type
        /// </summary>
        /// <param name="GatewayType">GatewayType to be used while fetching gateways</param>
        /// <returns>The object collection of gateways</returns>
        [OperationContract]
        ModelCollection<Gateway> ListPaymentGateways(GatewayType GatewayType);

        /// <summary>
        /// Retrieves the gateway info based on input gateway
        /// </summary>
        /// <param name="GatewayID">GatewayID to be used while fetching payment gateway</param>
        /// <returns>Gateway object</returns>
        [OperationContract]
        Gateway FetchPaymentGateway(int GatewayID);

        /// <summary>
        /// Persists payment gateway info
        /// </summary>
        /// <param name="Gateway">Gateway object</param>
        /// <returns>Persisted payment gateway</returns>
        [OperationContract]
        Gateway PersistPaymentGateway(Gateway Gateway);

        /// <summary>
        /// Persists payment gateway info and Cross Company associations info
        /// </summary>
        /// <param name="Gateway">Gateway object</param>
        /// <returns>Persisted payment gateway</returns>
        [OperationContract(Name = "PersistPaymentGatewayAndCompanyAssocs")]
        Gateway PersistPaymentGateway(Gateway Gateway, Company[] companyAssociations);


        /// <summary>
        /// Deletes gateway info based on input gateway
        /// </summary>
        /// <param name="Gateway">Gateway object</param>
        [OperationContract]
        void DeletePaymentGateway(Gateway Gateway);

        /// <summary>
        /// Retrieves the gateway info based on input company
        /// </summary>
        /// <param name="CompanyID">Company's unique identifier</param>
        /// <returns>The object collection of Gateways</returns>
        [OperationContract]
        ModelCollection<Gateway> ListCompanyGateways(int CompanyID);

        //  <summary>
        //  Retrieves the gateway info based on input property
        //  </summary>
        //  <param name="PropertyID">Property's unique identifier</param>
        //  <returns>The object collection of Gateways</returns>
        [OperationContract]
        ModelCollection<Gateway> ListPropertyGateways(int PropertyID);

        /// <summary>
        /// Retrieves the payment gateway associations info for the input gateway
        /// </summary>
        /// <param name="GatewayID">GatewayID to be used while fetching payment gateway association</param>
        /// <returns>The collection of PaymentGatewayAssociation objects</returns>
        [OperationContract]
        ModelCollection<GatewayAssociation> ListPaymentGatewayAssociations(int GatewayID);

        /// <summary>
        /// Fetches the location payment gateway info
        /// </summary>
        /// <param name="LocationID">Location's unique identifier</param>
        /// <param name="GatewayType">Gateway Type unique identifier</param>
        /// <returns>Gateway object</returns>
        [OperationContract]
        Gateway FetchLocationGatewayAssociation(int LocationID, GatewayType GatewayType);

        /// <summary>
        /// Fetches the customer payment gateway info
        /// </summary>
        /// <param name="CustomerID">Customer's unique identifier</param>
        /// <param name="GatewayType">Gateway Type unique identifier</param>
        /// <returns>Gateway object</returns>
        [OperationContract]
        Gateway FetchCustomerGatewayAssociation(int CustomerID, GatewayType GatewayType);
        // EC0003274_R4.11_ChargeBack Payment Gateway Configuration End

        // r4p11_pg_p2_start

        /// <summary>
        /// Retrieves the relay server for the input id
        /// </summary>
        /// <param name="RelayServerID">Relay server unique identifier</param>
        /// <returns>RelayServer object</returns>
        [OperationContract]
        RelayServer FetchRelayServer(int RelayServerID);

        /// <summary>
        /// Retrieves the list of all relay servers
        /// </summary>
        /// <returns>The collection of RelayServer objects</returns>
        [OperationContract]
        ModelCollection<RelayServer> ListRelayServers();

        /// <summary>
        /// Persists the specified relay server
        /// </summary>
        /// <param name="RelayServer">RelayServer object</param>
        /// <returns>RelayServer object after persisting</returns>
        [OperationContract]
        RelayServer PersistRelayServer(RelayServer RelayServer);

        /// <summary>
        /// Deletes the specified relay server
        /// </summary>
        /// <param name="RelayServer">RelayServer object</param>
        [OperationContract]
        void DeleteRelayServer(RelayServer RelayServer);

        /// <summary>
        /// Retrieves the relay company login credentials for the input id
        /// </summary>
        /// <param name="RelayCompanyCredentialsID">Relay company credentials unique identifier</param>
        /// <returns>RelayCompanyCredentials object</returns>
        [OperationContract]
        RelayCompanyCredentials FetchRelayCompanyCredentials(int RelayCompanyCredentialsID);

        /// <summary>
        /// Retrieves the object collection of relay company credentials for the input relay server
        /// </summary>
        /// <param name="RelayServer">Relay server for which relay company credentials are to be fetched</param>
        /// <returns>Collection of relay company credentials</returns>
        [OperationContract]
        ModelCollection<RelayCompanyCredentials> ListRelayCompanyCredentials(RelayServer RelayServer);

        /// <summary>
        /// Retrieves the list of all relay company logins
        /// </summary>
        /// <returns>Collection of relay company credentials</returns>
        [OperationContract]
        ModelCollection<RelayCompanyCredentials> ListAllRelayCompanyCredentials();

        /// <summary>
        /// Persists the specified relay company credentials
        /// </summary>
        /// <param name="RelayCompanyCredentials">RelayCompanyCredentials object</param>
        /// <returns>RelayCompanyCredentials object after persisting</returns>
        [OperationContract]
        RelayCompanyCredentials PersistRelayCompanyCredentials(RelayCompanyCredentials RelayCompanyCredentials);

        /// <summary>
        /// Deletes the specified relay company credentials
        /// </summary>
        /// <param name="RelayCompanyCredentials">RelayCompanyCredentials object</param>
        [OperationContract]
        void DeleteRelayCompanyCredentials(RelayCompanyCredentials RelayCompanyCredentials);

        /// <summary>
        /// Retrieves the relay client credentials info for the input id
        /// </summary>
        /// <param name="RelayClientCredentialsID">Relay client credentials unique identifier</param>
        /// <returns>RelayClientCredentials object</returns>
        [OperationContract]
        RelayClientCredentials FetchRelayClientCredentials(int RelayClientCredentialsID);

        /// <summary>
        /// Retrieves the object collection of relay client credentials for the input relay company credentials
        /// </summary>
        /// <param name="RelayCompanyCredentials">Relay company credentials for which relay client credentials are to be fetched</param>
        /// <returns>Collection of relay client credentials</returns>
        [OperationContract]
        ModelCollection<RelayClientCredentials> ListRelayClientCredentials(RelayCompanyCredentials RelayCompanyCredentials);

        /// <summary>
        /// Retrieves the list of all relay client logins
        /// </summary>
        /// <returns>Collection of relay client credentials</returns>
        [OperationContract]
        ModelCollection<RelayClientCredentials> ListAllRelayClientCredentials();

        /// <summary>
        /// Persists the specified relay client credentials
        /// </summary>
        /// <param name="RelayClientCredentials">RelayClientCredentials object</param>
        /// <returns>RelayClientCredentials object after persisting</returns>
        [OperationContract]
        RelayClientCredentials PersistRelayClientCredentials(RelayClientCredentials RelayClientCredentials);

        /// <summary>
        /// Persists the specified relay client credentials and Cross Company associations
        /// </summary>
        /// <param name="RelayClientCredentials">RelayClientCredentials object</param>
        /// <returns>RelayClientCredentials object after persisting</returns>
        [OperationContract(Name = "PersistRelayClientCredentialsAndCompanyAssociations")]
        RelayClientCredentials PersistRelayClientCredentials(RelayClientCredentials RelayClientCredentials, ModelCollection<Company> companyAssociations);


        /// <summary>
        /// Deletes the specified relay client credentials
        /// </summary>
        /// <param name="RelayClientCredentials">RelayClientCredentials object</param>
        [OperationContract]
        void DeleteRelayClientCredentials(RelayClientCredentials RelayClientCredentials);

        /// <summary>
        /// Retrieves the relay client associations for the input company
        /// </summary>
        /// <param name="CompanyID">Company's unique identifier</param>
        /// <returns>The object collection of relay client credentials</returns>
        [OperationContract]
        ModelCollection<RelayClientCredentials> ListCompanyRelayClientCredentials(int CompanyID);

        //  <summary>
        //  Retrieves the relay client associations for the input property
        //  </summary>
        //  <param name="PropertyID">Property's unique identifier</param>
        //  <returns>The object collection of relay client credentials</returns>
        [OperationContract]
        ModelCollection<RelayClientCredentials> ListPropertyRelayClientCredentials(int PropertyID);

        /// <summary>
        /// Fetches the location relay client credentials info
        /// </summary>
        /// <param name="LocationID">Location's unique identifier</param>
        /// <returns>RelayClientCredentials object</returns>
        [OperationContract]
        RelayClientCredentials FetchLocationRelayClientCredentialsAssociation(int LocationID);

        /// <summary>
        /// Fetches the customer relay client credentials info
        /// </summary>
        /// <param name="CustomerID">Customer's unique identifier</param>
        /// <returns>RelayClientCredentials object</returns>
        [OperationContract]
        RelayClientCredentials FetchCustomerRelayClientCredentialsAssociation(int CustomerID);

        // r4p11_pg_p2_end

        // r4p11_cfa_p1_start

        /// <summary>
        /// Retrieves the object collection of custom field tables
        /// </summary>
        /// <returns>Collection of custom field tables</returns>
        [OperationContract]
        ModelCollection<CustomFieldTable> ListCustomFieldTables();

        /// <summary>
        /// Retrieves the object collection of custom field values for a given custom field
        /// </summary>
        /// <param name="CustomFieldDetails">Custom field</param>
        /// <returns>Collection of custom field values</returns>
        [OperationContract]
        ModelCollection<CustomFieldValue> ListCustomFieldValues(CustomFieldDetails CustomFieldDetails);

        // r4p11_cfa_p1_end

        /// <summary>
        /// Retrieves the object collection of endorsement types
        /// </summary>
        /// <returns>Collection of endorsement types</returns>
        [OperationContract]
        ModelCollection<EndorsementType> ListEndorsementTypes();

        /// <summary>
        /// Persists the specified EndorsementDefinition
        /// </summary>
        /// <param name="EndorsementDefinition">EndorsementDefinition object</param>
        /// <returns>The persisted EndorsementDefinition object</returns>
        [OperationContract]
        EndorsementDefinition PersistEndorsementDefinition(EndorsementDefinition EndorsementDefinition);

        /// <summary>
        /// Retrieves the list of all endorsement definitions for the input endorsement type
        /// </summary>
        /// <param name="EndtTypeID">endorsement type for which endorsement defintions are to be fetched</param>
        /// <returns>List of endorsement definitions for the input endorsement type</returns>
        [OperationContract]
        ModelCollection<EndorsementDefinition> ListEndorsementDefinitions(EndtTypeID EndtTypeID);

        /// <summary>
        /// Retrieves endorsement definition for the input ID
        /// </summary>
        /// <param name="EndorsementDefinitionID">Unique identifier for the endorsement definition</param>
        /// <returns>the EndorsementDefinition object</returns>
        [OperationContract]
        EndorsementDefinition FetchEndorsementDefinition(int EndorsementDefinitionID);
        /// <summary>
        /// Retrieves the list of all endorsement definitions
        /// </summary>
        /// <returns>List of all endorsement defintions</returns>
        [OperationContract]
        ModelCollection<EndorsementDefinition> ListAllEndorsementDefinitions();

        /// <summary>
        /// Deletes the specifide endorsement definition from persistence
        /// </summary>
        /// <param name="EndorsementDefinition">endorsement definition object that has to be deleted</param>
        [OperationContract]
        void DeleteEndorsementDefinition(EndorsementDefinition EndorsementDefinition);

        /// <summary>
        /// Retrieves the list of all endorsement tags for a specified endorsement type
        /// </summary>
        /// <returns>List of all endorsement tags</returns>
        [OperationContract]
        ModelCollection<EndorsementTag> ListAllEndorsementTags(int endtType);

        /// <summary>
        /// Persists the specified CompanyEndorsement
        /// </summary>
        /// <param name="CompanyEndorsement">CompanyEndorsement object</param>
        /// <returns>The persisted CompanyEndorsement object</returns>
        [OperationContract]
        CompanyEndorsement PersistCompanyEndorsement(CompanyEndorsement CompanyEndorsement);

        /// <summary>
        /// Retrieves the Company endorsement for the input company ID and endorsement type
        /// </summary>
        /// <param name="companyID">Unique identifier for the Company</param>
        /// <param name="endtType">unique identifier for endorsement type</param>
        /// <returns>Company endorsement object</returns>
        [OperationContract]
        CompanyEndorsement GetCompanyEndorsement(int companyID, int endtType);

        /// <summary>
        /// Persists the specified CommunityEndorsement
        /// </summary>
        /// <param name="CommunityEndorsement">CommunityEndorsement object</param>
        /// <returns>The persisted CommunityEndorsement object</returns>
        [OperationContract]
        CommunityEndorsement PersistCommunityEndorsement(CommunityEndorsement CommunityEndorsement);

        /// <summary>
        /// Retrieves the community endorsement for the input community ID and endorsement type
        /// </summary>
        /// <param name="communityID">Unique identifier for the Community</param>
        /// <param name="endtType">unique identifier for endorsement type</param>
        /// <returns>Community endorsement object</returns>
        [OperationContract]
        CommunityEndorsement GetCommunityEndorsement(int communityID, int endtType);

        // UMC-04500
        /// <summary>
        /// Get unposted transactions made on a date to allow
        /// shutoffs to be recorded on specific date
        /// </summary>
        /// <returns>Missing Payments data set with unposted payment info</returns>
        [OperationContract]
        DataTable GetUnpostedShutoffTransactions(long PayMasterID);

        /// <summary>
        /// Delete unposted transactions
        /// </summary>
        /// <param name="PayMasterID"></param>
        [OperationContract]
        void DeleteUnpostedShutoffTransactions(long PayMasterID);

        // UMC-04492
        /// <summary>
        /// Fetches Multiple Account, Single payment association.
        /// With minor change in the stored procedure which trims the customer name of first and last spaces
        /// </summary>
        /// <param name="PayMethodDetailID"></param>
        /// <returns></returns>
        [OperationContract]
        ModelCollection<AccountPayment> FetchMultipleAccountsOnePaymentInfo(long PayMethodDetailID);
        // UMC-04492

        // UMC-04477 - As of now this feature support Only Account,Location,Community CustomField type
        [OperationContract(Name = "ListCustomerFieldLinks2")]
        ModelCollection<CustomFieldLink> ListCustomFieldLinks(long? entityID, CustomFieldTableType tableType,int? inventoryItemTypeID = null);

        /// <summary>
        /// Retrieves the object collection of custom field links for inventory tabel (Meter/ Cubicle)
        /// </summary>
        /// <param name="entityID"></param>
        /// <param name="tableType"></param>
        /// <param name="inventoryItemTypeID"></param>
        /// <returns></returns>
        [OperationContract]
        ModelCollection<CustomFieldLink> ListCustomFieldLinksForInventoryItemType(long? entityID, CustomFieldTableType tableType, int inventoryItemTypeID);

        /// <summary>
        /// Returns the saved link rather than void, so callers should use the returned instance,
        /// which may carry values set while saving. The userAltered value is passed separately from
        /// the link, so the link itself does not need to carry who made the change.
        /// </summary>
        [OperationContract]
        CustomFieldLink SaveCustomFieldLink(CustomFieldLink customFieldLink, int userAltered);

        /// <summary>
        /// Fetched Prepopulate data required for Custom Field Details Maintenance form
        /// </summary>
        /// <returns>multiple data structure that is required to prepopulate the form with UoM/CustomListID etc</returns>
        [OperationContract]
        CustomFieldDetailsPreRequisiteWrapper PrePopulateCustomFieldDetails();

        /// <summary>
        /// The acting user is passed as a full User object here, unlike most operations, which take
        /// a numeric id.
        /// </summary>
        [OperationContract]
        CustomFieldTable PersistCustomFieldTableFields(CustomFieldTable customFieldTable, User user);

        /// <summary>
        /// Only active users are returned, unlike ListAllUsers.
        /// </summary>
        [OperationContract]
        // Only Active User
        ModelCollection<User> ListActiveUmsUsers();

        /// <summary>
        /// Returns the user id, like PersistUser, but the password travels with the user model.
        /// </summary>
        [OperationContract]
        int PersistUserWithPassword(UserPassword user);

        /// <summary>
        /// Changes the password through the UserPassword model. Unlike ChangePassword, no old
        /// password or rowversion is sent.
        /// </summary>
        [OperationContract]
        void ChangeUserPassword(UserPassword user);

        /// <summary>
        /// Gets Ums Database Configuraiton
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        ModelCollection<DatabaseInfo> GetDatabaseInfo();

        /// <summary>
        /// Gets a collection of process bill history
        /// </summary>
        [OperationContract]
        ModelCollection<ProcessBillLog> ListProcessBillLogs(int companyId);

        // Security Enhancement
        [OperationContract]
        ModelCollection<NORDABEXConstantEntry> ListSecurityUserMemberTypes();

        // Software Update
        [OperationContract]
        SoftwareUpdateConfiguration GetSoftwareUpdateConfigurationOrDefault(int? id = null);

        /// <summary>
        /// Gets the <see cref="SoftwareUpdateHistory"/>.
        /// </summary>
        /// <param name="softwareUpdateOperation"></param>
        /// <param name="topN"></param>
        /// <returns></returns>
        [OperationContract]
        PagedResult<SoftwareUpdateHistory> GetSoftwareUpdateHistory(SoftwareUpdateOperation? softwareUpdateOperation, int topN = 0, PaginationFilter paginationFilter = null);

        /// <summary>
        /// Retrieves last <see cref="SoftwareUpdateOperation.CheckForUpdates"/> paginated from the database if it exists.
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        SoftwareUpdateHistory GetLastSoftwareUpdateCheck();

        /// <summary>
        /// Saves the specified software configuration with <see cref="ServiceContractRehydrationConstants.HubIdentity"/>.
        /// </summary>
        /// <param name="softwareUpdateConfiguration"></param>
        /// <returns></returns>
        [OperationContract]
        int SaveSoftwareUpdateConfiguration(SoftwareUpdateConfiguration softwareUpdateConfiguration);
        
        /// <summary>
        /// Saves the <see cref="ServiceContractRehydrationConstants.HubIdentity"/>.
        /// </summary>
        /// <param name="softwareUpdateConfiguration"></param>
        /// <returns></returns>
        [OperationContract]
        int SaveSoftwareUpdateConfigurationHubIdentity(SoftwareUpdateConfiguration softwareUpdateConfiguration);

        /// <summary>
        /// Creates a <see cref="SoftwareUpdateHistory"/> that represents a <see cref="SoftwareUpdateOperation"/> that occoured.
        /// </summary>
        /// <param name="softwareUpdateOperation"></param>
        /// <param name="userIdNo"></param>
        [OperationContract]
        void CreateSoftwareUpdateHistory(SoftwareUpdateOperation softwareUpdateOperation, int userIdNo);

        /// <summary>
        /// Clears the specified software configuraiton.
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        void DeleteSoftwareUpdateConfiguration(int userIdNo);

        /// <summary>
        /// Returns an int from creating a schedule. DeleteServerAutoUpdateTask takes the whole
        /// SoftwareUpdateSchedule plus the acting user rather than an id. The isCleanup default of
        /// false only applies to callers who compile directly against this interface, because WCF
        /// does not carry C# default parameter values into generated proxies.
        /// </summary>
        [OperationContract]
        int CreateServerAutoUpdateTask(SoftwareUpdateSchedule softwareUpdateSchedule);

        /// <summary>
        /// Returns bool instead of throwing, so callers must check the result to know whether the
        /// task was deleted. As with the other optional parameters in this contract, a proxy
        /// generated from metadata will require isCleanup to be passed explicitly.
        /// </summary>
        [OperationContract]
        bool DeleteServerAutoUpdateTask(int userIdNo, SoftwareUpdateSchedule softwareUpdateSchedule, bool isCleanup = false);

        /// <summary>
        /// includeDeleted defaults to false, so by default schedules marked as deleted are filtered
        /// out. Pass true to see the full set.
        /// </summary>
        [OperationContract]
        ModelCollection<SoftwareUpdateSchedule> GetServerAutoUpdateSchedules(int id, bool includeDeleted = false);

        [OperationContract]
        SoftwareUpdateSchedule GetServerAutoUpdateSchedule(int id);

        /// <summary>
        /// This overload looks schedules up by an explicit server name. The variant below uses the
        /// name of the server hosting the service instead, so the two can return different sets
        /// when a client calls a service running on another machine.
        /// </summary>
        [OperationContract]
        ModelCollection<SoftwareUpdateSchedule> GetServerAutoUpdateSchedulesByServerName(string serverName, bool includeDeleted = false);

        /// <summary>
        /// Resolves the server name on the service side, the same name that GetThisServerName
        /// returns, not the name of the calling machine.
        /// </summary>
        [OperationContract]
        ModelCollection<SoftwareUpdateSchedule> GetServerAutoUpdateSchedulesForThisServerName(bool includeDeleted = false);

        /// <summary>
        /// Reports the name of the machine hosting the service, not the machine of the client.
        /// Compare schedule server names against this value.
        /// </summary>
        [OperationContract]
        string GetThisServerName();

        /// <summary>
        /// Lists database recovery levels as model objects, so the set of values comes from the
        /// service at run time rather than being fixed in this contract.
        /// </summary>
        [OperationContract]
        ModelCollection<DatabaseRecoveryLevel> GetDatabaseRecoveryLevels();

        /// <summary>
        /// Gets whether or not a Software Update Scheduled task actually can get the last connection profile in case one isn't present
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        bool SoftwareUpdateScheduleCanGetLastConnectionProfile();

        /// <summary>
        /// Determines if an external bill export can be run.
        /// Returns false in cases where the configuration is incomplete.
        /// </summary>
        /// <param name="externalBillExportType"></param>
        /// <returns></returns>
        [OperationContract]
        bool CanDoExternalBillExport(ExternalBillExportType externalBillExportType);

        /// <summary>
        /// Gets a specific type of external bill export configuration.
        /// Returns null if none exists.
        /// </summary>
        /// <param name="externalBillExportType"></param>
        /// <returns></returns>
        [OperationContract]
        object GetExternalBillExportConfiguration(ExternalBillExportType externalBillExportType);

        /// <summary>
        /// Saves a specific type of external bill export configuration
        /// </summary>
        /// <param name="configuration"></param>
        /// <param name="userAlteredId"></param>
        [OperationContract]
        void SaveExternalBillExportConfiguration(
            ExternalBillExportType externalBillExportType,
            object configuration,
            int userAlteredId
            );

        /// <summary>
        /// Gets the stale directories that the software update download directory contains.
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        IEnumerable<DirectoryInfo> GetSoftwareUpdatesStaleDirectories();

        /// <summary>
        /// Gets whether or not the stale directories exist in the download directory.
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        bool HasSoftwareUpdatesStaleDirectories();

        /// <summary>
        /// Gets the database configuration for UMS AppSession with the option to strip its credentials.
        /// </summary>
        /// <param name="stripCredentials">Form input</param>
        /// <returns></returns>
        [OperationContract]
        DatabaseConfiguration GetUmsDatabaseConfiguration(bool? stripCredentials = true);

        /// <summary>
        /// Gets the database configuration used for automatic updates.
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        NORDABEX.UMS.Shared.Models.Common.Database.DatabaseConfiguration GetDatabaseAutoUpdateConfiguration();

        /// <summary>
        /// Tests the specified login and password.
        /// <para><see cref="DatabaseLoginAccess.CanLogin"/>: Whether or not the login successfully connected to the sqlserver.</para>
        /// <para><see cref="DatabaseLoginAccess.HasAdministratorAccess"/>: Whether or not the sqlserver returned sufficient security on the login requested.</para>
        /// </summary>
        /// <param name="testUserId"></param>
        /// <param name="testPassword"></param>
        /// <returns></returns>
        [OperationContract]
        DatabaseLoginAccess TestDatabaseAutoUpdateLogin(
            string testUserId, 
            byte[] testPassword
            );

        /// <summary>
        /// Saves the arguments as <see cref="NORDABEX.UMS.Shared.Models.Common.DatabaseItem"/> with the CurrentProfile.
        /// </summary>
        /// <param name="login"></param>
        /// <param name="password"></param>
        /// <param name="userIdNo"></param>
        [OperationContract]
        bool SaveDatabaseAutoUpdateLogin(
            string login, 
            byte[] password,
            int userIdNo
            );

        /// <summary>
        /// Intended to be consumed by SA + Encryption so that crypt method can be un-obtuse in an SA8 Database
        /// </summary>
        /// <param name="encryptedLcpVal"></param>
        /// <param name="userIdNo"></param>
        /// <param name="iKnowWhatImDoing"></param>
        [OperationContract]
        bool SaveEncryptedDatabaseAutoUpdateLogin(
            string encryptedLcpVal,
            int userIdNo,
            bool iKnowWhatImDoing = false
            );
    }
    #endregion
}
