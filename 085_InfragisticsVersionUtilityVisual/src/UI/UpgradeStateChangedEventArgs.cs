using System;

namespace Infragistics.VersionUtility.VisualStudio.UI
{
    /// <summary>
    /// Carries the state left and the state entered by <see cref="UpgradeHelper.UpdateStateChanged"/>.
    /// </summary>
    public class UpgradeStateChangedEventArgs : EventArgs
    {
        public UpgradeStateChangedEventArgs(UpgradeState oldState, UpgradeState newState)
        {
            this.OldState = oldState;
            this.NewState = newState;
        }

        public UpgradeState OldState { get; private set; }

        public UpgradeState NewState { get; private set; }
    }
}
