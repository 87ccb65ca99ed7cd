/*
 * Holds CompanyStatementServiceConfigViewModel items in a deep observable collection and can be
 * built either from existing view models or straight from the shared model objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NORDABEX.UMS.Client.ViewModels.Collections;

namespace NORDABEX.UMS.Client.ViewModels.ConfigureStatements
{
    /// <summary>
    /// Provides a strongly typed deep observable collection of CompanyStatementServiceConfigViewModel instances.
    /// </summary>
    [Serializable()]
    public class CompanyStatementServiceConfigViewModelCollection : DeepObservableCollection<CompanyStatementServiceConfigViewModel>
    {
        public CompanyStatementServiceConfigViewModelCollection( IEnumerable<CompanyStatementServiceConfigViewModel> list ) : base( list ) { }
        /// <summary>
        /// Wraps each model in a new view model and hands the sequence to the other constructor; a
        /// null list throws from Select.
        /// </summary>
        public CompanyStatementServiceConfigViewModelCollection( IEnumerable<NORDABEX.UMS.Shared.Models.ConfigureStatements.CompanyStatementServiceConfig> list )
            : this( list.Select( p=> new CompanyStatementServiceConfigViewModel( p ) ) ) { }
    }
}
