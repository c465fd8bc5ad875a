using System.Reflection.Emit;

#if !NET20 && !UNITY_ANDROID && !UNITY_IOS && NET_4_0 && !UNITY_WEBGL && !NETFX_CORE && !PORTABLE40
using System.Linq.Expressions;
#endif

namespace Newtonsoft.Json.Utilities
{
    internal delegate TResult MethodCall<T, TResult>(T target, params object[] args);
}
