/*
 * Exposes a CollectionChanged event for collections that report their changes.
 */
namespace Newtonsoft.Json.ObservableSupport
{
    public interface INotifyCollectionChanged
    {
        event NotifyCollectionChangedEventHandler CollectionChanged;
    }
}
