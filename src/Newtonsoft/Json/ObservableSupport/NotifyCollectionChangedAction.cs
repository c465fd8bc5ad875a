namespace Newtonsoft.Json.ObservableSupport
{
    /// <summary>
    /// Kind of change reported through CollectionChanged; Add is 0. Reset means the change can't be
    /// described item by item, so listeners must reread the whole collection.
    /// </summary>
    public enum NotifyCollectionChangedAction
    {
        /// <summary>
        ///     Occurs when an tems is added to a collection.
        /// </summary>
        Add,
        /// <summary>
        ///     Occurs when an tems is removed from a collection.
        /// </summary>
        Remove,
        /// <summary>
        ///     Occurs when an tems in the collection replaced a new uninit.
        /// </summary>
        Replace,
        /// <summary>
        ///     Occurs when an tems moved in a collection the same index value.
        /// </summary>
        Move,
        /// <summary>
        ///     Cannot track the collection change event and as a result can not track all the changes in the collection. 
        /// </summary>
        Reset
    }
}
