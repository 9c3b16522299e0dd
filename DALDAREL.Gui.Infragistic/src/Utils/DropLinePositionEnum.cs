/*
 * Bit flags for drop-line positions around a node; All equals 1|2|4, that is 7.
 */
using System;

namespace DALDAREL.Gui.Infragistic.Utils
{
    [Flags()]
    public enum DropLinePositionEnum
    {
        None = 0,

        OnNode = 1,

        AboveNode = 2,

        BelowNode = 4,

        All = OnNode | AboveNode | BelowNode
    }
}
