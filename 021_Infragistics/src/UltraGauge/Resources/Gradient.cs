namespace Infragistics.UltraGauge.Resources
{
    /// <summary>
	/// Defines the gradients that can be applied using the <see cref="GradientStyle"/> settings.
	/// </summary>
	public enum Gradient
	{
        /// <summary>
        /// The gradient is applied in a top down direction. 
        /// </summary>
        Vertical = 0,

        /// <summary>
        /// The gradient is applied in a left to right direction. 
        /// </summary>
        Horizontal = 1, 

        /// <summary>
        /// The gradient is applied diagonally, down to the right. 
        /// </summary>
        BackwardDiagonal = 2,

        /// <summary>
        /// The gradient is applied diagonally, down to the left. 
        /// </summary>
        ForwardDiagonal = 3,

        /// <summary>
        /// The gradient starts on the left side and is colored towards the middle, then down the right. 
        /// </summary>
        HorizontalBump = 4,

        /// <summary>
        /// The gradient starts at the top of the region, is colored downward to the center, then continues down to the bottom. 
        /// </summary>
        VerticalBump = 5,

        /// <summary>
        /// The gradient is painted circularly over the element. 
        /// </summary>
        Circular = 6,

        /// <summary>
        /// The gradient is painted rectangularly over the element.
        /// </summary>
        Rectangular = 7,

        /// <summary>
        /// The gradient is painted elliptically over the element. 
        /// </summary>
        Elliptical = 8,

	}
}
