using System;
using System.Collections.Generic;
using System.Drawing;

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

		private static readonly Dictionary<Image, List<UIElement>> animatedElements = new Dictionary<Image, List<UIElement>>();

		/// <summary>
		/// Animates an animated image drawn by the element: moves the image to its current frame
		/// and repaints the element whenever the next frame is due. Images with one frame are left alone.
		/// </summary>
		public static void AnimateImage( Image image, UIElement element )
		{
			if ( null == image || null == element || !ImageAnimator.CanAnimate( image ) )
				return;

			lock ( animatedElements )
			{
				List<UIElement> elements;
				if ( !animatedElements.TryGetValue( image, out elements ) )
				{
					elements = new List<UIElement>();
					animatedElements[image] = elements;
					ImageAnimator.Animate( image, new EventHandler( OnFrameChanged ) );
				}

				if ( !elements.Contains( element ) )
					elements.Add( element );
			}

			ImageAnimator.UpdateFrames( image );
		}

		private static void OnFrameChanged( object sender, EventArgs e )
		{
			Image image = sender as Image;
			List<UIElement> toInvalidate = new List<UIElement>();

			lock ( animatedElements )
			{
				List<UIElement> elements;
				if ( null == image || !animatedElements.TryGetValue( image, out elements ) )
					return;

				// Elements that were disposed or left their control no longer draw the image.
				elements.RemoveAll( delegate( UIElement element ) { return element.Disposed || null == element.Control; } );
				if ( 0 == elements.Count )
				{
					animatedElements.Remove( image );
					ImageAnimator.StopAnimate( image, new EventHandler( OnFrameChanged ) );
					return;
				}

				toInvalidate.AddRange( elements );
			}

			// The animator raises frame changes on its own thread: repaint on the control's thread.
			foreach ( UIElement element in toInvalidate )
			{
				System.Windows.Forms.Control control = element.Control;
				if ( null == control || control.IsDisposed || !control.IsHandleCreated )
					continue;

				if ( control.InvokeRequired )
					control.BeginInvoke( new System.Windows.Forms.MethodInvoker( element.Invalidate ) );
				else
					element.Invalidate();
			}
		}
	}
}
