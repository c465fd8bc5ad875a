/*
 * Handler signature taking a sender and AddingNewEventArgs when items are added.
 */
using Newtonsoft.Json.Linq;

namespace Newtonsoft.Json.ObservableSupport
{
    public delegate void AddingNewEventHandler(object sender, AddingNewEventArgs e);
}
