namespace Infragistics.Win
{
    /// <summary>
    /// Specifies how MS themes will be supported.
    /// </summary>
    internal enum MsTheme
    {
        /// <summary>
        /// Values follow declaration order, so NoTheme is zero and the default.
        /// </summary>
        NoTheme,
        Aero,
        LunaBlue,
        LunaGreen,
        LunaSilver,
        Royale,
        Zune,
        NonMicrosoftTheme,
        VisualStyleRenderer
    }
}
