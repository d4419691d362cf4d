using System;

namespace Infragistics.Win
{
	/// <summary>
	/// Tells the controls when the animation of animated images resumes, so they repaint the
	/// images' current frames.
	/// </summary>
	public static class AnimatedImageManager
	{
		/// <summary>Raised when image animation resumes.</summary>
		public static event EventHandler AnimationResumed;

		/// <summary>Resumes image animation and tells the controls.</summary>
		public static void ResumeAnimation()
		{
			EventHandler handler = AnimationResumed;
			if ( null != handler )
				handler( null, EventArgs.Empty );
		}
	}
}
