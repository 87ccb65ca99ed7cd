using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;

namespace NORDABEX.UMS.Client.ViewModels.Collections
{
    /// <summary>
    /// A collection class that its enumerator and bindings notifies when its items have been changed and when a property ot an item has changed as well.
    /// </summary>
    /// <typeparam name="T">The type of the items of the collection.</typeparam>
    public class DeepObservableCollection<T> : SyncObservableCollection<T> where T : INotifyPropertyChanged
    {

        //create the hash for deep nested elements.
        Dictionary<Object, Boolean> itemsValidCache = new Dictionary<Object, Boolean>();

        /// <summary>
        /// Event that fires when an item or collection is changed within the inner workings of the collection.
        /// </summary>
        public event ItemChangedEventHandler ItemChanged;

        /// <summary>
        /// Event that fires when the collection or an item within it changes.
        /// </summary>
        public event CollectionOrItemChangedEventHandler CollectionOrItemChanged;

        /// <summary>
        /// Event that fires when the validity of the collection changes.
        /// </summary>
        public event ValidityChangedEventHandler ValidityChanged;


        /// <summary>
        /// Initializes a new instance of the <see cref="DeepObservableCollection{T}"/> class;
        /// </summary>
        public DeepObservableCollection() : base() {
            // Items passed to the parameterless constructor do not exist, so only later additions
            // need subscribing via this handler.
            CollectionChanged += this.DeepObservableCollection_CollectionChanged;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DeepObservableCollection{T}"/> class that contains the elements copied from the IEnumerable collection.
        /// </summary>
        /// <param name="collection">The initial elements of the collection.</param>
        public DeepObservableCollection(IEnumerable<T> collection) : base(collection) {
            // Items copied in by the base constructor raise no Add notifications, so they must be
            // subscribed here before the handler is attached.
            Subscribe(Items);

            CollectionChanged += this.DeepObservableCollection_CollectionChanged;
        }

        /// <summary>
        /// Detaches the items before the collection is cleared, as the Reset notification carries no old items.
        /// </summary>
        protected override void ClearItems() {
            Unsubscribe(Items);
            base.ClearItems();
        }

        #region Event Handlers
        //We need to subscribe to these in order to update the count property on the paginggrid.
        /// <summary>
        /// Performs withough dispatcher invokings or begin invokings beause this method is raised by the collection that owns it. If changes are made to the collection live subscribed events should fire and return the updated value.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DeepObservableCollection_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e) {
            //Force any new items that have been added that dont have a subscription yet.
            switch (e.Action) {
                // Move is not handled because moved items stay in the collection and keep their
                // subscription.
                case NotifyCollectionChangedAction.Add:
                    //Conduct Parsing over the array of items to properly attach event handlers to the new items.
                    Subscribe(e.NewItems);
                    break;
                // Removed items are detached so they stop raising item events and are not kept
                // alive by this collection's handler.
                case NotifyCollectionChangedAction.Remove:
                    Unsubscribe(e.OldItems);
                    break;
                // For Reset the OldItems list is normally null, so only NewItems, if any, get
                // subscribed; Unsubscribe tolerates null.
                case NotifyCollectionChangedAction.Replace:
                case NotifyCollectionChangedAction.Reset:
                    Unsubscribe(e.OldItems);
                    Subscribe(e.NewItems);
                    break;
            }

            // This runs for every action, including Move, after subscriptions are brought up to
            // date.
            PublishCollectionOrItemChangedEvent(new CollectionOrItemChangedEventArgs(e));
        }

        /// <summary>
        /// Whenever an item property is updated, the event is caught here. Once the items are updated the event is captured and they is published to the calling viewmodel.
        /// </summary>
        /// <param name="sender">The item that was changed.</param>
        /// <param name="e">The value of the item that was changed.</param>
        private void Item_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e) {
            // Changes made while an item is updating are suppressed, so bulk loads do not flood
            // listeners with item, collection and validity events.
            if(!(sender as ViewModelBase).IsUpdating) {
                this.PublishItemChangedEvent(sender as ViewModelBase, e);
                // The item is wrapped as a one-element NewItems list with the ItemChanged action,
                // so collection listeners can treat item edits like collection edits.
                this.PublishCollectionOrItemChangedEvent(new CollectionOrItemChangedEventArgs(DeepObservableCollectionAction.ItemChanged, sender as ViewModelBase));
                this.PublishValidityChangedIfNecessary(sender, e);
            }
        }
        #endregion
        #region Subscription Methods
        /// <summary>
        /// Scans a collection for all changes to updated properties.
        /// </summary>
        /// <param name="collection">The collection to scan.</param>
        private void Subscribe(IEnumerable collection) {
            // NotifyCollectionChangedEventArgs leaves NewItems or OldItems null for some actions,
            // so null is skipped rather than enumerated.
            if (collection != null) {
                foreach (T item in collection) {
                    Subscribe(item);
                }
            }
        }

        /// <summary>
        /// Stops scanning a collection for changes to updated properties.
        /// </summary>
        /// <param name="collection">The collection to stop scanning.</param>
        private void Unsubscribe(IEnumerable collection) {
            if (collection != null) {
                foreach (T item in collection) {
                    Unsubscribe(item);
                }
            }
        }

        /// <summary>
        /// Adds an item containing a property that will publish a change alert upon recompiling the collection during a binding event.
        /// </summary>
        /// <param name="item">The item containing a property that has changed.</param>
        private void Subscribe(T item) {
            // Only ViewModelBase items are watched; other INotifyPropertyChanged items stay in the
            // collection but raise no item events, because the handler casts the sender to
            // ViewModelBase.
            if (item is ViewModelBase) {
                (item as ViewModelBase).PropertyChanged += Item_PropertyChanged;
            }
        }

        /// <summary>
        /// Removing a handler that was never attached does nothing, so this is harmless for items
        /// that were never subscribed.
        /// </summary>
        private void Unsubscribe(T item) {
            if (item is ViewModelBase) {
                (item as ViewModelBase).PropertyChanged -= Item_PropertyChanged;
            }
        }
        #endregion

        #region Publish Methods
        /// <summary>
        /// Publishes the event for when the collection changed.
        /// </summary>
        /// <param name="Args">Any arguments to publish with the event.</param>
        private void PublishCollectionOrItemChangedEvent( CollectionOrItemChangedEventArgs Args) {
            // The delegate is copied to a local so a listener unsubscribing between the check and
            // the call cannot cause a null invocation.
            CollectionOrItemChangedEventHandler handler = this.CollectionOrItemChanged;
            if (handler != null) {
                handler(this, Args);
            }
        }

        /// <summary>
        /// Publishes the event for if an item contained within the collection has changed.
        /// </summary>
        /// <param name="ChangedItem">The item that was changed with the state of the item at the time of the event</param>
        /// <param name="PropertyChangedEventArgs">Any arguments to publish with the event.</param>
        private void PublishItemChangedEvent(ViewModelBase ChangedItem, PropertyChangedEventArgs PropertyChangedEventArgs) {
            ItemChangedEventHandler handler = ItemChanged;
            if (handler != null) {
                CollectionItemChangedEventArgs args = new CollectionItemChangedEventArgs(ChangedItem, PropertyChangedEventArgs.PropertyName);
                handler(this, args);
            }
        }

        /// <summary>
        /// Publishes the event for when an item's validiy has changed within the collection.
        /// </summary>
        /// <param name="changedItem">The item that was changed with the state of the item at the time of the event</param>
        /// <param name="propertyChangedEventArgs">Any arguments to publish with the event.</param>
        private void PublishValidityChangedEvent(ViewModelBase changedItem, PropertyChangedEventArgs propertyChangedEventArgs) {
            ValidityChangedEventHandler handler = ValidityChanged;
            if (handler != null) {
                CollectionItemChangedEventArgs args = new CollectionItemChangedEventArgs(changedItem, propertyChangedEventArgs.PropertyName);
                handler(this, args);
            }
        }

        /// <summary>
        /// Publishes the event for if an item contained within the collection's validity has changed but only if the validity differs from the cached result.
        /// </summary>
        /// <param name="sender">The item that was changed with the state of the item at the time of the event</param>
        /// <param name="e">Any arguments to publish with the event.</param>
        private void PublishValidityChangedIfNecessary(object sender, PropertyChangedEventArgs e) {
            // Only "IsValid" notifications are considered; other properties never raise
            // ValidityChanged.
            if(e.PropertyName == "IsValid") {
                // The cache is keyed by the item instance, so the first IsValid notice from an
                // item always publishes and later ones publish only when the value flips. Example:
                // cached true, new false publishes; cached false, new false does not.
                if(itemsValidCache.ContainsKey(sender)) {
                    if(itemsValidCache[sender] != (sender as ViewModelBase).IsValid) {
                        PublishValidityChangedEvent(sender as ViewModelBase, e);
                    }
                    // The cache is updated even when nothing was published so the next comparison
                    // uses the latest value.
                    itemsValidCache[sender] = (sender as ViewModelBase).IsValid;
                } else {
                    PublishValidityChangedEvent(sender as ViewModelBase, e);
                    // Entries are never removed from the cache, so removed items keep their last
                    // validity and a re-added item is compared against it.
                    itemsValidCache.Add(sender, (sender as ViewModelBase).IsValid);
                }
            }
        }
        #endregion
    }

    /// <summary>
    /// The class containing item and that items property that was changed.
    /// </summary>
    public class CollectionItemChangedEventArgs : EventArgs
    {
        /// <summary>
        /// The item that changed.
        /// </summary>
        public ViewModelBase ChangedItem;
        /// <summary>
        /// The name of the property within the item that was changed.
        /// </summary>
        public string ChangedPropertyName;


        /// <summary>
        /// Initializes a new instance of the <see cref="CollectionItemChangedEventArgs"/> class.
        /// </summary>
        /// <param name="ChangedItem">The item that changed.</param>
        /// <param name="ChangedPropertyName">The name of the property within the item that was changed.</param>
        public CollectionItemChangedEventArgs(ViewModelBase ChangedItem, string ChangedPropertyName) {
            this.ChangedItem = ChangedItem;
            this.ChangedPropertyName = ChangedPropertyName;
        }
    }

    /// <summary>
    /// The class containing the result and the action taken if the result that was changed was the collection itself or an item within it.
    /// </summary>
    public class CollectionOrItemChangedEventArgs : EventArgs
    {

        /// <summary>
        /// Items that were newly added or that were replacements for old items that exsisted before.
        /// </summary>
        public IList NewItems;

        /// <summary>
        /// Items that were replaced or otherwise removed from the collection and do not exsist in it anymore.
        /// </summary>
        public IList OldItems;

        /// <summary>
        /// Describes what action was undertaken within the collection.
        /// </summary>
        public DeepObservableCollectionAction Action;

        /// <summary>
        /// Initializes a new instance of the <see cref="CollectionOrItemChangedEventArgs"/> class.
        /// </summary>
        /// <param name="e">What occurred within the collection.</param>
        public CollectionOrItemChangedEventArgs(NotifyCollectionChangedEventArgs e) {
            // These lists come straight from the collection event and may be null depending on the
            // action.
            NewItems = e.NewItems;
            OldItems = e.OldItems;

            // Any other action leaves Action at its default enum value.
            switch(e.Action) {
                case NotifyCollectionChangedAction.Add:
                    Action = DeepObservableCollectionAction.ItemAdded;
                    break;
                case NotifyCollectionChangedAction.Move:
                    Action = DeepObservableCollectionAction.ItemMoved;
                    break;
                case NotifyCollectionChangedAction.Remove:
                    Action = DeepObservableCollectionAction.ItemRemoved;
                    break;
                case NotifyCollectionChangedAction.Replace:
                    Action = DeepObservableCollectionAction.ItemReplaced;
                    break;
                case NotifyCollectionChangedAction.Reset:
                    Action = DeepObservableCollectionAction.CollectionReset;
                    break;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CollectionOrItemChangedEventArgs"/> class.
        /// </summary>
        /// <param name="Action">What occurred within the item(changed or added)</param>
        /// <param name="Item">The item thas was added or changed.</param>
        public CollectionOrItemChangedEventArgs(DeepObservableCollectionAction Action, ViewModelBase Item) {
            // OldItems stays null for item-level events, so listeners must check it before use.
            NewItems = new List<object>();
            OldItems = null;
            this.Action = Action;
            NewItems.Add(Item);
        }
    }

}
