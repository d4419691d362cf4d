using System;

namespace Infragistics.Win.CodedUITest.UIA.v18_2
{
    /// <summary>
    /// The add-in's own names for the test tool's action filter categories; flags, so a filter can
    /// ask for several phases at once.
    /// </summary>
    [Flags]
    internal enum ActionFilterPhase
    {
        None = 0,
        PostCritical = 0x1,
        PreGeneral = 0x2,
        PostGeneral = 0x4,
        PreSimpleToCompoundActionConversion = 0x8,
        PostSimpleToCompoundActionConversion = 0x10,
        PreRedundantActionDeletion = 0x20,
        PostRedundantActionDeletion = 0x40,
    }
}
