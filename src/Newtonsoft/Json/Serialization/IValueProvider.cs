/*
 * Writes and reads a member's value on a target object passed to each call.
 */
using Newtonsoft.Json.Utilities;

namespace Newtonsoft.Json.Serialization
{
    public interface IValueProvider
    {
        void SetValue(object target, object value);

        object GetValue(object target);
    }
}
