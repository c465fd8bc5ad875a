/*
 * Flags where Objects (1) and Arrays (2) combine into All (3), and None is 0.
 */
using System;

namespace Newtonsoft.Json
{
    [Flags]
    public enum PreserveReferencesHandling
    {
        None = 0,
        Objects = 1,
        Arrays = 2,
        All = Objects | Arrays,
    }
}
