/*
 * Keeps three static registries keyed by call ID: the call's details, the account tied to the
 * call, and the incoming-call wizard controller. Each registry has its own lock object, so work on
 * one does not block the others. AddCallDetails keeps the first details stored for an ID, while
 * SetCallAccount and SetIncomingCallController overwrite. RemoveCallDetails clears an ID from all
 * three registries, taking each lock in turn rather than all at once, so another thread can see a
 * call that is only partly removed. Every getter returns null for an unknown ID.
 */
using System;
using System.Collections.Generic;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.VOIP;

namespace NORDABEX.UMS.Client.VOIPModule.Controllers
{
    internal static class CallDetailsHelper
    {
        /// <summary>
        /// Call details by call ID; read and written only while holding CallDetailsLock.
        /// </summary>
        private static readonly Dictionary<int, CallDetails> CallDetailsDictionary;
        private static readonly object CallDetailsLock;

        /// <summary>
        /// Wizard controller by call ID; guarded by IncomingCallControllerLock.
        /// </summary>
        private static readonly Dictionary<int, IncomingCallWizardController> IncomingCallControllerDictionary;
        private static readonly object IncomingCallControllerLock;

        /// <summary>
        /// Account by call ID; guarded by CallAccountsLock.
        /// </summary>
        private static readonly Dictionary<int, Account> CallAccountDictionary;
        private static readonly object CallAccountsLock;
        static CallDetailsHelper()
        {
            CallDetailsLock = new object();
            IncomingCallControllerLock = new object();
            CallAccountsLock = new object();

            CallDetailsDictionary = new Dictionary<int, CallDetails>();
            CallAccountDictionary = new Dictionary<int, Account>();
            IncomingCallControllerDictionary = new Dictionary<int, IncomingCallWizardController>();
        }

        public static void AddCallDetails(CallDetails callDetails)
        {
            if (callDetails == null) throw new ArgumentNullException("callDetails");

            lock (CallDetailsLock)
            {
                // A second add for the same call ID is ignored silently, so the first CallDetails
                // object stays registered until RemoveCallDetails drops it.
                if (CallDetailsDictionary.ContainsKey(callDetails.CallID)) return;
                CallDetailsDictionary.Add(callDetails.CallID, callDetails);
            }
        }

        public static CallDetails GetCallDetails(int callID)
        {
            CallDetails callDetails;

            var found = false;

            lock (CallDetailsLock)
            {
                found = CallDetailsDictionary.TryGetValue(callID, out callDetails);
            }

            return found ? callDetails : null;
        }

        /// <summary>
        /// Removing an ID that is missing from any registry is a no-op for that registry. The three
        /// locks are taken one after another, never nested, so this method cannot deadlock against
        /// the single-lock methods.
        /// </summary>
        public static void RemoveCallDetails(int callID)
        {
            lock (CallDetailsLock)
            {
                CallDetailsDictionary.Remove(callID);
            }

            lock (CallAccountsLock)
            {
                CallAccountDictionary.Remove(callID);
            }

            lock (IncomingCallControllerLock)
            {
                IncomingCallControllerDictionary.Remove(callID);
            }
        }


        public static Account GetCallAccount(int callID)
        {
            Account account;

            lock (CallAccountsLock)
            {
                if (!CallAccountDictionary.TryGetValue(callID, out account)) account = null;
            }

            return account;
        }

        public static bool HasCallAccount(int callID)
        {
            lock (CallAccountsLock)
            {
                return CallAccountDictionary.ContainsKey(callID);
            }
        }

        public static void SetCallAccount(int callID, Account account)
        {
            if (account == null) throw new ArgumentNullException("account");

            lock (CallAccountsLock)
            {
                // Replaces the account for a call that already has one, so callers may reassign it
                // repeatedly.
                if (CallAccountDictionary.ContainsKey(callID)) CallAccountDictionary[callID] = account;
                else CallAccountDictionary.Add(callID, account);
            }
        }

        public static IncomingCallWizardController GetIncomingCallController(int callID)
        {
            IncomingCallWizardController controller;

            lock (IncomingCallControllerLock)
            {
                if (!IncomingCallControllerDictionary.TryGetValue(callID, out controller)) controller = null;
            }

            return controller;
        }

        public static void SetIncomingCallController(int callID, IncomingCallWizardController controller)
        {
            if (controller == null) throw new ArgumentNullException("controller");

            lock (IncomingCallControllerLock)
            {
                // Overwrites any controller already registered for the call ID.
                if (IncomingCallControllerDictionary.ContainsKey(callID)) IncomingCallControllerDictionary[callID] = controller;
                else IncomingCallControllerDictionary.Add(callID, controller);
            }
        }
    }
}
