/*
 * An encoding mode choice plus a flags set of encodings, in which FiText is Text | Fi, that is 1 |
 * 4 = 5.
 */
using System;

namespace Sysalin.WCFX.Channels
{
    public enum SmartMessageEncodingMode
    {
        Pessimistic,
        Adaptive
    }

    /// <summary>
    /// Custom is Int32.MaxValue, so every flag bit is set and a flag test reports it as containing
    /// both Text and Fi.
    /// </summary>
    [Flags]
    public enum SmartMessageEncodingSet
    {
        Text = 1,
        Fi = 4,
        FastInfoset = Fi,
        FiText = Text | Fi,
        Custom = Int32.MaxValue,
    }
}
