/*
 * Flags where Ignore (1) and Populate (2) combine into IgnoreAndPopulate (3), and Include (0) sets
 * neither.
 */
using System;

namespace Newtonsoft.Json
{
    [Flags]
    public enum DefaultValueHandling
    {
        Include = 0,
        Ignore = 1,
        Populate = 2,
        IgnoreAndPopulate = Ignore | Populate
    }
}
