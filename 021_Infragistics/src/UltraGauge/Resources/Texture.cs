namespace Infragistics.UltraGauge.Resources
{
    /// <summary>
    /// Defines textures that are available for use.
    /// </summary>
    public enum Texture
    {
        /// <summary>
        /// The arrow texture.
        /// </summary>
        Arrow = 0,

        /// <summary>
        /// The bars texture.
        /// </summary>
        Bars = 1,

        /// <summary>
        /// The blocks texture.
        /// </summary>
        Blocks = 2,

        /// <summary>
        /// The boxes texture.
        /// </summary>
        Boxes = 3,

        /// <summary>
        /// The button texture.
        /// </summary>
        Button = 4,

        /// <summary>
        /// The canvas texture.
        /// </summary>
        Canvas = 5,

        /// <summary>
        /// The carpet texture.
        /// </summary>
        Carpet = 6,

        /// <summary>
        /// The circle texture.
        /// </summary>
        Circle = 7,

        /// <summary>
        /// The cloud texture.
        /// </summary>
        Cloud = 8,

        /// <summary>
        /// The crackle texture.
        /// </summary>
        Crackle = 9,

        /// <summary>
        /// The crown jewels texture.
        /// </summary>
        CrownJewels = 10,

        /// <summary>
        /// The dark grain texture.
        /// </summary>
        DarkGrain = 11,

        /// <summary>
        /// The diamonds texture.
        /// </summary>
        Diamonds = 12,

        /// <summary>
        /// The eye texture.
        /// </summary>
        Eye = 13,

        /// <summary>
        /// The fabric a texture.
        /// </summary>
        FabricA = 14,

        /// <summary>
        /// The fabric b texture.
        /// </summary>
        FabricB = 15,

        /// <summary>
        /// The grain a texture.
        /// </summary>
        GrainA = 16,

        /// <summary>
        /// The grain b texture.
        /// </summary>
        GrainB = 17,

        /// <summary>
        /// The grain c texture.
        /// </summary>
        GrainC = 18,

        /// <summary>
        /// The grate texture.
        /// </summary>
        Grate = 19,

        /// <summary>
        /// The horizontal texture.
        /// </summary>
        Horizontal = 20,

        /// <summary>
        /// The light grain texture.
        /// </summary>
        LightGrain = 21,

        /// <summary>
        /// The metal curtains texture.
        /// </summary>
        MetalCurtains = 22,

        /// <summary>
        /// The molten rock texture.
        /// </summary>
        MoltenRock = 23,

        /// <summary>
        /// The needles texture.
        /// </summary>
        Needles = 24,

        /// <summary>
        /// The nubs texture.
        /// </summary>
        Nubs = 25,

        /// <summary>
        /// The paper towel texture.
        /// </summary>
        PaperTowel = 26,

        /// <summary>
        /// The rings texture.
        /// </summary>
        Rings = 27,

        /// <summary>
        /// The speckle texture.
        /// </summary>
        Speckle = 28,

        /// <summary>
        /// The staples texture.
        /// </summary>
        Staples = 29,

        /// <summary>
        /// The TV static texture.
        /// </summary>
        TVStatic = 30,

        /// <summary>
        /// The tree roots texture.
        /// </summary>
        TreeRoots = 31,

        /// <summary>
        /// The twirl a texture.
        /// </summary>
        TwirlA = 32,

        /// <summary>
        /// The twirl b texture.
        /// </summary>
        TwirlB = 33,

        /// <summary>
        /// The vague texture.
        /// </summary>
        Vague = 34,

        /// <summary>
        /// The vertical texture.
        /// </summary>
        Vertical = 35,

        /// <summary>
        /// The weave texture.
        /// </summary>
        Weave = 36,

        /// <summary>
        /// The wood texture.
        /// </summary>
        Wood = 37,
    }
}
