using Newtonsoft.Json.Utilities;
using System;

#if !NET20 || UNITY3D || UNITY_5 || UNITY_5_3_OR_NEWER
using System.Collections.Concurrent;
#endif

namespace Newtonsoft.Json.Serialization
{
    public interface IContractResolver
    {
        JsonContract ResolveContract(Type type);
    }
}
