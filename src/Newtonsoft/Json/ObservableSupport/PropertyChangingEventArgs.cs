/*
 * Handler signature for PropertyChanging, taking a sender and the change arguments.
 */
namespace Newtonsoft.Json.ObservableSupport
{
    public delegate void PropertyChangingEventHandler(object sender, PropertyChangingEventArgs e);
}
