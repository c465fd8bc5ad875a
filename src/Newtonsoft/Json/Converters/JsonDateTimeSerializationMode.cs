/*
 * Time-kind modes for date values: Local, Utc, Unspecified or RoundtripKind, valued 0 to 3.
 */
namespace Newtonsoft.Json.Converters
{
    public enum JsonDateTimeSerializationMode
    {
        Local,
        Utc,
        Unspecified,
        RoundtripKind,
    }
}
