/*
 * Bit flags for a command's state, combinable, where None means no flag is set.
 */
using System;

namespace VelviNex.Common.UI.Enums
{
    [Flags]
    public enum CommandFlag
    {
        None = 0,
        Disabled = 1 << 0,
        Unvisible = 1 << 1,
        Down = 1 << 2,
        Up = 1 << 3,
    }
}
