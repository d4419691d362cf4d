using System;
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Drawing2D;
using System.ComponentModel;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// Defines the basic properties that all gauges must expose. 
	/// </summary>
	public interface IGaugeComponent
	{
        /// <summary>
        /// Call this method to invalidate the collection after making a change to it or an object within it.
        /// </summary>
        void Invalidate( );

        /// <summary>
        /// Returns the parent <see cref="ISite"/>, if any.
        /// </summary>
        ISite Site { get; }

        /// <summary>
		/// Returns the bounds for the component.
		/// </summary>
		Rectangle Bounds { get; }

		/// <summary>
		/// Returns information about the version of the extended UI object.
		/// </summary>
		string Version { get; }

		/// <summary>
		/// Gets the smoothing mode for rendering the component.
		/// </summary>
        SmoothingMode SmoothingMode { get; }

        /// <summary>
        /// Gets the options for rendering text in the component.
        /// </summary>
        TextRenderingHint TextRenderingHint { get; }

        /// <summary>
        /// Gets the collection of effects applied to the component.
        /// </summary>
        GaugeEffectCollection Effects { get; }

        /// <summary>
        /// Gets the collection of parent <see cref="Gauge"/> objects within this control.
        /// </summary>
        GaugeCollection Gauges { get; }

        /// <summary>
        /// Gets the collection of parent <see cref="SimpleLabel"/> objects within this control.
        /// </summary>
        GaugeAnnotationCollection Annotations { get; }

        /// <summary>
        /// Raises the RenderLabel event.
        /// </summary>
        /// <param name="e">A <see cref="RenderLabelEventArgs"/> object that contains the event data.</param>
        void OnRenderLabel(RenderLabelEventArgs e);

        /// <summary>
		/// Gets a value indicating whether the component is running in design mode.
		/// </summary>
		bool DesignMode { get; }

        /// <summary>
		/// Raises the MarkerValueChanged event.
		/// </summary>
		/// <param name="e">A <see cref="MarkerEventArgs"/> object that contains the event data.</param>
		void OnMarkerValueChanged(MarkerEventArgs e);
	}
}
