/*
 * Whether unmatched JSON members are ignored (0) or raise an error (1).
 */
namespace Newtonsoft.Json
{
    public enum MissingMemberHandling
    {
        Ignore,
        Error,
    }
}
