/*
 * Whether null values are included (0) or ignored (1) when serializing.
 */
namespace Newtonsoft.Json
{
    public enum NullValueHandling
    {
        Include,
        Ignore,
    }
}
