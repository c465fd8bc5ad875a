/*
 * OptOut (0) or OptIn (1) choice of which members are serialized.
 */
namespace Newtonsoft.Json
{
    public enum MemberSerialization
    {
        OptOut,
        OptIn,
    }
}
