/*
 * Parameterless delegate whose return value is typed only as object, so callers must cast it.
 */
namespace Newtonsoft.Json.Utilities
{
    public delegate object ObjectFactory();
}
