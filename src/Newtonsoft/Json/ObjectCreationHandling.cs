/*
 * Auto, Reuse or Replace handling of existing objects when deserializing.
 */
namespace Newtonsoft.Json
{
    public enum ObjectCreationHandling
    {
        Auto,
        Reuse,
        Replace,
    }
}
