// Stand-in for the Coded UI Test host's input types (Microsoft.VisualStudio.TestTools.UITest.Input),
// not served on NuGet. Only what part 057 uses.
using System;

namespace Microsoft.VisualStudio.TestTools.UITest.Input
{
    [Flags]
    public enum ModifierKeys
    {
        None = 0,
        Alt = 1,
        Control = 2,
        Shift = 4,
        Windows = 8,
    }
}
