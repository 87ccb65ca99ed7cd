/*
 * Holds the choice made for one clause: which column it compares, with which operator, and the
 * list of items that column can be compared against. Setting ComparisonColumn picks that list from
 * the nested Lists cache and raises a change notice for Items. Lists loads all four lists once per
 * process, through remote calls, the first time any of its fields is read, so every
 * ClauseViewModel draws on the same loaded data.
 */
using NORDABEX.UMS.Client.Common.Utils;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.Common.ViewModels.Accounting
{
    public class ClauseViewModel : ViewModelBase
    {
        #region fields...

        private ComparisonColumn _ComparisonColumn;
        private EqualityOperator _EqualityOperator;

        private ItemList _Items;
        #endregion

        #region properties ...

        public ComparisonColumn ComparisonColumn
        {
            get { return _ComparisonColumn; }
            set
            {
                _ComparisonColumn = value;

                // Pay methods and core pay methods go through SortedClone, while services and
                // transaction types go through Clone. Any other column leaves Items holding
                // whatever list it had before, and the Items notice below is still raised.
                switch (_ComparisonColumn)
                {
                    case ComparisonColumn.PayMethod:
                        _Items = Lists.PayMethods.SortedClone();
                        break;

                    case ComparisonColumn.CorePayMethod:
                        _Items = Lists.CorePayMethods.SortedClone();
                        break;

                    case ComparisonColumn.Service:
                        _Items = Lists.Services.Clone();
                        break;

                    case ComparisonColumn.TransactionType:
                        _Items = Lists.TransactionTypes.Clone();
                        break;

                    default:
                        break;
                }

                OnPropertyChanged(() => Items);
            }
        }

        public EqualityOperator EqualityOperator
        {
            get { return _EqualityOperator; }
            // No change notice is raised here, unlike ComparisonColumn.
            set { _EqualityOperator = value; }
        }

        public ItemList Items { get { return _Items; } }

        #endregion

        #region constructors ...

        public ClauseViewModel() { }

        #endregion

        #region Lists static class ...

        /// <summary>
        /// The static constructor runs on first access to any field. If one of its remote calls
        /// throws, every later access to Lists throws TypeInitializationException for the rest of
        /// the process.
        /// </summary>
        private static class Lists
        {
            public static ItemList CorePayMethods;

            public static ItemList PayMethods;

            public static ItemList Services;

            public static ItemList TransactionTypes;

            #region constructors ...

            static Lists()
            {
                GetPayMethodsAndCorePayMethods();
                GetServices();
                GetTransactionTypes();
            }

            #endregion

            #region methods ...

            private static void GetPayMethodsAndCorePayMethods()
            {
                CorePayMethods = new ItemList();
                PayMethods = new ItemList();

                foreach (var PaymentMethod in RemoteObjects.Invoke<ICommonUtils, ModelCollection<PaymentMethod>>(r => r.GetPayMethods()))
                {
                    var ItemViewModel = new ItemViewModel(PaymentMethod.PayMethodID, PaymentMethod.PayMethod);
                    PayMethods.Add(ItemViewModel);

                    // A pay method counts as core when its own ID equals its CorePayMethod value
                    // cast to int. It is added to CorePayMethods as a new ItemViewModel with the
                    // same ID and value, not as the instance already placed in PayMethods.
                    if (PaymentMethod.PayMethodID == (int)PaymentMethod.CorePayMethod)
                        CorePayMethods.Add(new ItemViewModel(ItemViewModel.ID, ItemViewModel.Value));
                }
            }

            private static void GetServices()
            {
                Services = new ItemList();

                var ServiceData = RemoteObjects.Invoke<IReport, System.Data.DataSet>(r => r.MissingServiceListPrePopulate(AccessManager.CompanyID));
                // Only the second table of the returned DataSet is read. Each ServiceID is unboxed
                // straight to int, so the column must hold int values or the cast throws.
                foreach (System.Data.DataRow Row in ServiceData.Tables[1].Rows)
                    ClauseViewModel.Lists.Services.Add(new ItemViewModel((int)Row["ServiceID"], Row["Service"].ToString()));
            }

            private static void GetTransactionTypes()
            {
                TransactionTypes = new ItemList();

                foreach (var TransType in RemoteObjects.Invoke<ICodeLibrary, ModelCollection<TranType>>(r => r.GetTranTypes()))
                    TransactionTypes.Add(new ItemViewModel(TransType.TranTypeID, TransType.TranTypeDescription));
            }

            #endregion
        }
        #endregion
    }
}
