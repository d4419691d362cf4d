using System;

namespace Infragistics.Win.Misc
{
	/// <summary>How a desktop alert window appears or goes.</summary>
	public enum AnimationStyle
	{
		/// <summary>Resolved to <see cref="Fade"/>.</summary>
		Default,
		/// <summary>At once.</summary>
		None,
		/// <summary>By fading in or out.</summary>
		Fade,
		/// <summary>By scrolling into or out of view.</summary>
		Scroll,
		/// <summary>By fading and scrolling.</summary>
		FadeAndScroll
	}

	/// <summary>The animation a desktop alert window is going through.</summary>
	public enum AnimationSequence
	{
		/// <summary>None.</summary>
		None,
		/// <summary>Shown at once.</summary>
		ImmediateShow,
		/// <summary>Shown frame by frame.</summary>
		GradualShow,
		/// <summary>Closed frame by frame.</summary>
		GradualClose,
		/// <summary>Closed at once.</summary>
		ImmediateClose
	}

	/// <summary>The direction a scrolling desktop alert window moves in.</summary>
	public enum AnimationScrollDirection
	{
		/// <summary>Resolved to <see cref="AutoSelect"/>.</summary>
		Default,
		/// <summary>Chosen from where the window is on the screen.</summary>
		AutoSelect,
		/// <summary>Downwards.</summary>
		TopToBottom,
		/// <summary>Upwards.</summary>
		BottomToTop,
		/// <summary>To the right.</summary>
		LeftToRight,
		/// <summary>To the left.</summary>
		RightToLeft,
		/// <summary>Down and to the right.</summary>
		TopLeftToBottomRight,
		/// <summary>Down and to the left.</summary>
		TopRightToBottomLeft,
		/// <summary>Up and to the right.</summary>
		BottomLeftToTopRight,
		/// <summary>Up and to the left.</summary>
		BottomRightToTopLeft
	}

	/// <summary>How fast a desktop alert window animates.</summary>
	public enum AnimationSpeed
	{
		/// <summary>Resolved to <see cref="Medium"/>.</summary>
		Default,
		/// <summary>50 frames.</summary>
		Slow,
		/// <summary>25 frames.</summary>
		Medium,
		/// <summary>12 frames.</summary>
		Fast
	}

	/// <summary>Where on the screen a desktop alert window shows.</summary>
	public enum ScreenPosition
	{
		/// <summary>At the location given.</summary>
		Manual,
		/// <summary>The working area's top left corner.</summary>
		TopLeft,
		/// <summary>The working area's top right corner.</summary>
		TopRight,
		/// <summary>The working area's bottom left corner.</summary>
		BottomLeft,
		/// <summary>The working area's bottom right corner.</summary>
		BottomRight
	}

	/// <summary>Why a desktop alert window closed.</summary>
	public enum DesktopAlertCloseReason
	{
		/// <summary>Its auto-close delay passed.</summary>
		AutoCloseTimerElapsed,
		/// <summary>Its close button was clicked.</summary>
		CloseButtonClicked,
		/// <summary>The program closed it.</summary>
		ClosedInCode
	}
}
