/*
 * Defines a flags enum of connection priorities in which each member is a single distinct bit.
 */
using System;

namespace EVNENIX.AppCode
{
    /// <summary>
    /// No member equals zero, so a default value matches no named priority.
    /// </summary>
    [Flags]
    public enum ConnectionPriority
    {
        IdleBackground = 0x80,
        LowPriorityBackground = 8,
        HighPriorityBackground = 0x200,
        UserBackground = 0x2000,
        UserIdle = 0x800,
        UserInteractive = 0x8000,
        ExternalInteractive = 0x20,
        Voice = 0x20000
    }
}
