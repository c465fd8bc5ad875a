/*
 * Error, Ignore or Serialize: what happens when a reference loop is met.
 */
namespace Newtonsoft.Json
{
    public enum ReferenceLoopHandling
    {
        Error,
        Ignore,
        Serialize,
    }
}
