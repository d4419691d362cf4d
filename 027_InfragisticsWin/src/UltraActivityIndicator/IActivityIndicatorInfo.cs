namespace Infragistics.Win.UltraActivityIndicator
{
	/// <summary>
	/// What the <see cref="ActivityIndicatorManager"/> needs of a registered indicator to drive
	/// its animation from the shared timer.
	/// </summary>
	public interface IActivityIndicatorInfo
	{
		/// <summary>True while the indicator should animate.</summary>
		bool EnabledResolved { get; }

		/// <summary>The time between two animation frames, in milliseconds.</summary>
		int AnimationSpeedResolved { get; }

		/// <summary>Moves the animation on by one frame.</summary>
		void Animate();
	}
}
