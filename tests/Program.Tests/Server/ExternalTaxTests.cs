/*
 * Calls AssociateExternalTaxableTransaction with an active provider and checks what reaches the
 * store: the persist routine's name, the mode, company, transaction and user parameters, and a
 * commit. It also checks that an inactive or null provider leaves the store untouched, and that a
 * failing routine is rolled back and its exception rethrown unchanged. RecordingStore implements
 * IDataStore by remembering the last command and its parameters and by tracking the transaction
 * flags.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using NORDABEX.UMS.FCL.DAL;
using NORDABEX.UMS.SDK.Server.ExternalInterfaces.Taxes;
using NORDABEX.UMS.Shared.Models.Companies;
using Xunit;

namespace Program.Tests.Server
{
    /// <summary>
    /// The tax manager marks a transaction for the external tax provider through the data access
    /// layer's command path that takes the caller's store (an in-memory store here, no database).
    /// </summary>
    public class ExternalTaxTests
    {
        private class RecordingStore : IDataStore
        {
            public Exception Failure;
            /// <summary>
            /// Begin sets this flag and both Commit and Rollback clear it, so false after a call
            /// means no transaction was left open.
            /// </summary>
            public bool IsTransactionOpen { get; private set; }
            public bool Committed, RolledBack;
            public string CommandText;
            public IDbDataParameter[] Parameters;

            public void BeginTransaction() => IsTransactionOpen = true;
            public void CommitTransaction() { Committed = true; IsTransactionOpen = false; }
            public void RollBackTransaction() { RolledBack = true; IsTransactionOpen = false; }

            public int ExecuteNonQuery(string commandText, params IDbDataParameter[] commandParameters)
            {
                CommandText = commandText;
                Parameters = commandParameters;
                if (Failure != null)
                    throw Failure;
                commandParameters.First(p => p.ParameterName == "@o_ReturnCode").Value = 0;
                return 1;
            }
        }

        /// <summary>
        /// Only IsActive and ProviderName are set; this one instance is shared by both tests.
        /// </summary>
        private static readonly ExternalTaxProvider Active = new ExternalTaxProvider { IsActive = true, ProviderName = "Test" };

        [Fact]
        public void ATransactionIsMarkedPostableInTheStoresOwnTransaction()
        {
            var store = new RecordingStore();

            ExternalTaxServiceManager.Instance.AssociateExternalTaxableTransaction(Active, 3, 77L, 12, store);

            Assert.Equal("[dbo].[cusip_ExternalTaxableTransaction_Persist]", store.CommandText);
            var values = store.Parameters.ToDictionary(p => p.ParameterName, p => p.Value);
            Assert.Equal((int)ExternalTaxableTransactionMode.Postable, values["@i_Mode"]);
            // The values are compared as boxed objects, so the type must match as well: the
            // company must be an int and the transaction ID a long (77L), not an int holding 77.
            Assert.Equal(3, values["@i_CompanyID"]);
            Assert.Equal(77L, values["@i_TranMasterID"]);
            Assert.Equal(12, values["@i_UserAltered"]);
            Assert.True(store.Committed);

            // One store serves both the inactive and the null provider, so a single null
            // CommandText shows that neither call ran a command.
            var untouched = new RecordingStore();
            ExternalTaxServiceManager.Instance.AssociateExternalTaxableTransaction(new ExternalTaxProvider { IsActive = false }, 3, 77L, 12, untouched);
            ExternalTaxServiceManager.Instance.AssociateExternalTaxableTransaction((ExternalTaxProvider)null, 3, 77L, 12, untouched);
            Assert.Null(untouched.CommandText);
            Assert.False(untouched.IsTransactionOpen);
        }

        [Fact]
        public void AFailingRoutineRollsBackTheTransactionTheManagerOpened()
        {
            var store = new RecordingStore { Failure = new InvalidOperationException("deadlock") };

            // Assert.Throws matches the exact type, so the store's exception must come out of the
            // manager unwrapped, with its message kept.
            var ex = Assert.Throws<InvalidOperationException>(() =>
                ExternalTaxServiceManager.Instance.AssociateExternalTaxableTransaction(Active, 3, 77L, 12, store));

            Assert.Equal("deadlock", ex.Message);
            // The manager opened the transaction itself, so it is the one that rolls it back; no
            // commit happens after the failure.
            Assert.True(store.RolledBack);
            Assert.False(store.Committed);
        }
    }
}
