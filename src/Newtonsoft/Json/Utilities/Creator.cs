using Newtonsoft.Json.Linq;

#if !NET20 && !UNITY_ANDROID && !UNITY_IOS && NET_4_0 && !UNITY_WEBGL && !NETFX_CORE && !PORTABLE40
using System.Linq.Expressions;
#endif

namespace Newtonsoft.Json.Utilities
{
    internal delegate T Creator<T>();
}
