/*
 * JSON output layout, either None (0) or Indented (1).
 */
namespace Newtonsoft.Json
{
    public enum Formatting
    {
        None,
        Indented,
    }
}
