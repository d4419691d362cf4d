/*
 * Public numeric property ids that start at one, so zero matches no member.
 */
namespace Infragistics.Win.Ink
{
    public enum PropertyIds
    {
        Appearance = 1,
        /// <summary>
        /// Later members count up by one, so ShowInkButton is 15; inserting a member shifts every
        /// value after it.
        /// </summary>
        Appearances,
        InputMode,
        InputModeSelectable,
        ShowGesturePanel,
        GesturePanelAppearance,

        InkAreaAppearance,
        TextAreaAppearance,
        TextRecognitionDelay,

        PenThickness,
        PenPressureIgnored,

        MaskCharacterAppearance,
        ActiveMaskCharacterAppearance,
        InvalidMaskCharacterAppearance,

        ShowInkButton,
    }
}
