/*
 * Flags where Objects (1) and Arrays (2) make All (3), while Auto (4) is a separate bit outside
 * All.
 */
using System;

namespace Newtonsoft.Json
{
    [Flags]
    public enum TypeNameHandling
    {
        None = 0,
        Objects = 1,
        Arrays = 2,
        All = Objects | Arrays,
        Auto = 4
    }
}
