/*
 * Handles property changes and the arrange and render cycle for a radial gauge. OnPropertyChanged
 * forwards brush changes to the View. It rebuilds the RadialGaugeScaler when the range, angles or
 * scale settings change, and for changes that affect layout it sets IsDirty and calls
 * View.ScheduleArrange. ArrangeGauge then rotates three frame objects (PreviousFrame,
 * CurrentFrame, NextFrame), fills NextFrame through the Prepare methods, and either renders it
 * directly or starts the Animator; each later TransitionProgress change renders an interpolated
 * frame until progress reaches 1. _highlightNeedleState carries the show and hide transitions of
 * the highlight needle across these calls, and RenderNeedle stores the polygons that the
 * NeedleContainsPoint hit tests read.
 */
using Infragistics.Portable;

using System;



using System.Collections.Generic;
using System.Collections.Specialized;




















using Infragistics.Portable.Graphics;
using Infragistics.Portable.Graphics.Media;
using Infragistics.Portable.Graphics.Shapes;
using Infragistics.Portable.Components;



using Infragistics.Portable.Components.UI;
using Infragistics.Portable.Components.UI.Events;
using Infragistics.Portable.Runtime;
using Brush = Infragistics.Portable.Graphics.Media.Brush;
using Path = Infragistics.Portable.Graphics.Shapes.Path;
using Point = Infragistics.Portable.Point;
using Size = Infragistics.Portable.Size;
using Rect = Infragistics.Portable.Rect;
using Infragistics.Controls.Gauges;
using System.ComponentModel;

namespace Infragistics.Controls.Gauges
{
	internal partial class XamRadialGauge
		: Control
		, IWidgetInternalObject
	{

		#region Methods

		/// <summary>
		/// Runs two switches in a row, so one name can match in both: for example NeedleBrush is
		/// forwarded to the View in the first switch and also marks the gauge dirty in the second.
		/// The first switch covers brush forwarding, range brush collections and pixel scaling; the
		/// second covers layout, scale, animation and range subscriptions.
		/// </summary>
		void OnPropertyChanged(string propertyName, object oldValue, object newValue)
		{
			switch (propertyName)
			{
				case NeedleBrushPropertyName:
				case NeedleOutlinePropertyName:
				case SubtitleBrushPropertyName:
				case NeedlePivotBrushPropertyName:
				case NeedlePivotOutlinePropertyName:
				case BackingBrushPropertyName:
				case BackingOutlinePropertyName:
				case MinorTickBrushPropertyName:
				case ScaleBrushPropertyName:
				case TitleBrushPropertyName:
				case TickBrushPropertyName:
					View.OnBrushChanged(propertyName, oldValue, newValue);
					break;
				case RangeBrushesPropertyName:
					View.OnRangeBrushesChanged((Infragistics.BrushCollection)oldValue, (Infragistics.BrushCollection)newValue);
					break;
				case RangeOutlinesPropertyName:
					View.OnRangeOutlinesChanged((Infragistics.BrushCollection)oldValue, (Infragistics.BrushCollection)newValue);
					break;
				case PixelScalingRatioPropertyName:
					// A clamp result of NaN falls back to a ratio of 1; otherwise the clamped
					// value becomes ActualPixelScalingRatio, and the ActualPixelScalingRatio case
					// below passes that change on to the View.
					if (Double.IsNaN(DeviceUtils.ClampPixelScalingRatio(this.PixelScalingRatio)))
						this.ActualPixelScalingRatio = 1;
					else
						this.ActualPixelScalingRatio = DeviceUtils.ClampPixelScalingRatio(this.PixelScalingRatio);
					break;
				case ActualPixelScalingRatioPropertyName:
					this.View.PixelScalingRatioChanged();
					break;
			}

			switch (propertyName)
			{
				// A format and its specifiers share one case, and the formatter is rebuilt from
				// both, so a change to either keeps them paired. Specifiers on their own do
				// nothing while the format is null, because the formatter is then cleared.
				case LabelFormatPropertyName:
				case LabelFormatSpecifiersPropertyName:
					if (this.LabelFormat != null)
					{
						this.BindingFormatter = new BindingFormatter();
						this.BindingFormatter.FormatString = this.LabelFormat;
						this.BindingFormatter.FormatSpecifiers = this.LabelFormatSpecifiers;
					}
					else
					{
						this.BindingFormatter = null;
					}

					this.IsDirty = true;
					this.View.ScheduleArrange();

					break;
				case SubtitleFormatPropertyName:
				case SubtitleFormatSpecifiersPropertyName:
					if (this.SubtitleFormat != null)
					{
						this.SubtitleFormatter = new BindingFormatter();
						this.SubtitleFormatter.FormatString = this.SubtitleFormat;
						this.SubtitleFormatter.FormatSpecifiers = this.SubtitleFormatSpecifiers;
					}
					else
					{
						this.SubtitleFormatter = null;
					}

					this.IsDirty = true;
					this.View.ScheduleArrange();

					break;
				case TitleFormatPropertyName:
				case TitleFormatSpecifiersPropertyName:
					if (this.TitleFormat != null)
					{
						this.TitleFormatter = new BindingFormatter();
						this.TitleFormatter.FormatString = this.TitleFormat;
						this.TitleFormatter.FormatSpecifiers = this.TitleFormatSpecifiers;
					}
					else
					{
						this.TitleFormatter = null;
					}

					this.IsDirty = true;
					this.View.ScheduleArrange();

					break;
				case HighlightLabelFormatPropertyName:
				case HighlightLabelFormatSpecifiersPropertyName:
					if (this.HighlightLabelFormat != null)
					{
						this.HighlightLabelFormatter = new BindingFormatter();
						this.HighlightLabelFormatter.FormatString = this.HighlightLabelFormat;
						this.HighlightLabelFormatter.FormatSpecifiers = this.HighlightLabelFormatSpecifiers;
					}
					else
					{
						this.HighlightLabelFormatter = null;
					}

					this.IsDirty = true;
					this.View.ScheduleArrange();

					break;

				// Changes to the text style need only a new layout pass; no formatter or scaler is
				// rebuilt.
				case SubtitleTextStylePropertyName:

					this.IsDirty = true;
					this.View.ScheduleArrange();

					break;
				case TitleTextStylePropertyName:

					this.IsDirty = true;
					this.View.ScheduleArrange();

					break;
				case HighlightLabelTextStylePropertyName:

					this.IsDirty = true;
					this.View.ScheduleArrange();

					break;

				case ValuePropertyName:

					// The cast to double assumes the boxed old and new values are doubles. The
					// event is raised before the redraw is scheduled.
					if (this.ValueChanged != null)
					{
						ValueChanged(this, new DoubleValueChangedEventArgs((double)oldValue, (double)newValue));
					}

					this.IsDirty = true;
					this.View.ScheduleArrange();

					break;
				case HighlightValuePropertyName:
					if (this.HighlightValueChanged != null)
					{
						HighlightValueChanged(this, new DoubleValueChangedEventArgs((double)oldValue, (double)newValue));
					}

					// Compares whether the highlight value was drawn as a needle before and after
					// the mode is recomputed. A change from false to true sets Animating, which
					// ArrangeGauge turns into StartingAnimation; a change from true to false sets
					// Hiding. If nothing changes, the state is left alone.
					bool previousValid = this.ActualHighlightValueDisplayMode == HighlightedValueDisplayMode.Needle;
					this.UpdateActualHighlightValueDisplayMode();
					bool currentValid = this.ActualHighlightValueDisplayMode == HighlightedValueDisplayMode.Needle;

					this.IsDirty = true;

					if (previousValid == false && currentValid == true)
					{
						_highlightNeedleState = HighlightState.Animating;
					}
					else if (previousValid == true && currentValid == false)
					{
						_highlightNeedleState = HighlightState.Hiding;
					}

					this.View.ScheduleArrange();

					break;

				case HighlightValueDisplayModePropertyName:
					// Uses the same before-and-after check as HighlightValue, because changing the
					// display mode can show or hide the highlight needle with no change to the
					// value.
					bool previousValid2 = this.ActualHighlightValueDisplayMode == HighlightedValueDisplayMode.Needle;
					this.UpdateActualHighlightValueDisplayMode();
					bool currentValid2 = this.ActualHighlightValueDisplayMode == HighlightedValueDisplayMode.Needle;

					this.IsDirty = true;

					if (previousValid2 == false && currentValid2 == true)
					{
						_highlightNeedleState = HighlightState.Animating;
					}
					else if (previousValid2 == true && currentValid2 == false)
					{
						_highlightNeedleState = HighlightState.Hiding;
					}

					this.View.ScheduleArrange();

					break;

				case HighlightValueOpacityPropertyName:

					// Only recomputes the actual opacity; the ActualHighlightValueOpacity case
					// below marks the gauge dirty.
					this.UpdateActualHighlightValueOpacity();

					break;
				case ActualHighlightValueOpacityPropertyName:

					this.IsDirty = true;
					this.View.ScheduleArrange();

					break;

				case BackingOutlinePropertyName:
				case BackingBrushPropertyName:
				case BackingShapePropertyName:
				case BackingStrokeThicknessPropertyName:
				case BackingInnerExtentPropertyName:
				case BackingOuterExtentPropertyName:
				case BackingOversweepPropertyName:
				case BackingCornerRadiusPropertyName:
					this.IsDirty = true;
					this.View.ScheduleArrange();

					break;
				case ScaleOversweepPropertyName:
				case ScaleSweepDirectionPropertyName:
				case ScaleOversweepShapePropertyName:
				case ScaleStartAnglePropertyName:
				case ScaleEndAnglePropertyName:
					// The scaler is built from the range, the start and end angles and the sweep
					// direction, so it must be rebuilt whenever any of these change, or values
					// would be mapped to stale angles.
					this.Scaler = new RadialGaugeScaler(this.ActualMinimumValue, this.ActualMaximumValue, this.ScaleStartAngle, this.ScaleEndAngle, this.ScaleSweepDirection);
					this.IsDirty = true;
					this.View.ScheduleArrange();

					break;

				case MinimumValuePropertyName:
				case MaximumValuePropertyName:
					// Non-finite bounds are replaced and then put in order, so the scaler always
					// gets min <= max. Example: Minimum 100 and Maximum 10 give ActualMinimumValue
					// 10 and ActualMaximumValue 100. Minimum NaN with Maximum 50 gives 0 and 50.
					// An infinite Maximum falls back to MaximumValueDefaultValue.
					double newMin = this.MinimumValue;
					double newMax = this.MaximumValue;
					if (double.IsInfinity(newMin) || double.IsNaN(newMin))
						newMin = 0;
					if (double.IsInfinity(newMax) || double.IsNaN(newMax))
						newMax = this.MaximumValueDefaultValue;
					this.ActualMinimumValue = Math.Min(newMin, newMax);
					this.ActualMaximumValue = Math.Max(newMin, newMax);
					this.Scaler = new RadialGaugeScaler(this.ActualMinimumValue, this.ActualMaximumValue, this.ScaleStartAngle, this.ScaleEndAngle, this.ScaleSweepDirection);
					this.IsDirty = true;
					this.View.ScheduleArrange();

					break;

				case LabelExtentPropertyName:
				case ScaleEndExtentPropertyName:
				case MinorTickCountPropertyName:
				case MinorTickBrushPropertyName:
				case MinorTickStrokeThicknessPropertyName:
				case MinorTickStartExtentPropertyName:
				case DuplicateLabelOmissionStrategyPropertyName:
				case MinorTickEndExtentPropertyName:
				case ScaleStartExtentPropertyName:
				case RadiusMultiplierPropertyName:
				case TickStrokeThicknessPropertyName:
				case TickStartExtentPropertyName:
				case TickEndExtentPropertyName:
				case LabelIntervalPropertyName:
				case IntervalPropertyName:
				case TickBrushPropertyName:
				case ScaleBrushPropertyName:
				case CenterXPropertyName:
				case CenterYPropertyName:
					// Rebuilds the scaler from the current actual range, angles and sweep
					// direction, then schedules a full layout for these tick, label, extent and
					// center settings.
					this.Scaler = new RadialGaugeScaler(ActualMinimumValue, ActualMaximumValue, ScaleStartAngle, ScaleEndAngle, ScaleSweepDirection);
					this.IsDirty = true;
					this.View.ScheduleArrange();

					break;

				case TitleExtentPropertyName:
				case NeedleBrushPropertyName:
				case NeedleShapePropertyName:
				case SubtitleDisplaysValuePropertyName:
				case OpticalScalingEnabledPropertyName:
				case NeedleStrokeThicknessPropertyName:
				case NeedlePivotWidthRatioPropertyName:
				case SubtitleExtentPropertyName:
				case NeedlePointFeatureExtentPropertyName:
				case HighlightLabelExtentPropertyName:
				case NeedleStartExtentPropertyName:
				case TitleSnapsToNeedlePivotPropertyName:
				case NeedleBaseFeatureExtentPropertyName:
				case HighlightLabelDisplaysValuePropertyName:
				case NeedleBaseFeatureWidthRatioPropertyName:
				case TitleDisplaysValuePropertyName:
				case OpticalScalingSizePropertyName:
				case NeedlePivotOutlinePropertyName:
				case NeedleStartWidthRatioPropertyName:
				case NeedlePivotBrushPropertyName:
				case NeedlePivotShapePropertyName:
				case HighlightLabelAnglePropertyName:
				case HighlightLabelBrushPropertyName:
				case NeedleEndWidthRatioPropertyName:
				case NeedleEndExtentPropertyName:
				case SubtitleAnglePropertyName:
				case SubtitleBrushPropertyName:
				case NeedleOutlinePropertyName:
				case TitleAnglePropertyName:
				case TitleBrushPropertyName:
				case SubtitleSnapsToNeedlePivotPropertyName:
				case NeedlePivotStrokeThicknessPropertyName:
				case NeedlePivotInnerWidthRatioPropertyName:
				case HighlightLabelSnapsToNeedlePivotPropertyName:
				case NeedlePointFeatureWidthRatioPropertyName:
					// Needle, pivot, title, subtitle and highlight label settings only need the
					// frames prepared again; the scaler is kept.
					this.IsDirty = true;
					this.View.ScheduleArrange();

					break;

				case TransitionDurationPropertyName:

					// TransitionDuration also feeds ShouldAnimate, so a value of 0 makes the next
					// dirty arrange render NextFrame with no animation.
					this.Animator.IntervalMilliseconds = this.TransitionDuration;
					this.View.ScheduleArrange();

					break;
				case TransitionEasingFunctionPropertyName:

					this.Animator.EasingFunction = this.TransitionEasingFunction;

					break;
				case TransitionProgressPropertyName:

					// Progress of 1 or more ends the transition. After the swap below,
					// PreviousFrame holds the finished state and becomes the starting point of the
					// next transition.
					if (this.TransitionProgress >= 1)
					{
						this.Animator.Stop();

						// NextFrame is current. PreviousFrame is no longer needed, so recycle it.
						var temp = this.NextFrame;
						this.NextFrame = this.PreviousFrame;
						this.PreviousFrame = temp;

						// The Prepare calls refill the recycled NextFrame from the current
						// properties before it is rendered, so the settled picture matches any
						// changes made during the animation.
						PrepareBacking();
						PrepareNeedle();
						PrepareScale();

						RenderBacking(this.NextFrame);
						RenderNeedle(this.NextFrame, this.NextFrame.HighlightNeedleFrame, true);
						RenderNeedle(this.NextFrame, this.NextFrame.NeedleFrame, false);
						RenderScale(this.NextFrame);

						// A finished hide animation removes the highlight needle, and a finished
						// show animation marks it Animated; other states pass through unchanged.
						if (_highlightNeedleState == HighlightState.HidingAnimating)
						{
							this.HideHighlightNeedle();
						}
						else if (_highlightNeedleState == HighlightState.StartingAnimation)
						{
							_highlightNeedleState = HighlightState.Animated;
						}

						this.View.ArrangeComplete();
					}
					else
					{
						// Between the ends of the transition, CurrentFrame is a blend of the two
						// frames; at progress 0.25 it sits a quarter of the way from PreviousFrame
						// to NextFrame.
						this.CurrentFrame.Interpolate(this.TransitionProgress, this.PreviousFrame, this.NextFrame);

						RenderBacking(this.CurrentFrame);
						RenderNeedle(this.CurrentFrame, this.CurrentFrame.HighlightNeedleFrame, true);
						RenderNeedle(this.CurrentFrame, this.CurrentFrame.NeedleFrame, false);
						RenderScale(this.CurrentFrame);

						this.View.ArrangeComplete();
					}

					break;

				case RangesPropertyName:
					var oldCollection = (RadialGaugeRangeCollection)oldValue;
					var newCollection = (RadialGaugeRangeCollection)newValue;

					// Handlers move from the old collection and its items to the new ones. Without
					// the unsubscribe, ranges that were replaced would still mark this gauge
					// dirty.
					if (oldCollection != null)
					{
						oldCollection.CollectionChanged -= Ranges_CollectionChanged;
						foreach (XamRadialGaugeRange oldRange in oldCollection)
						{
							oldRange.PropertyChanged -= Range_PropertyChanged;
						}
					}
					if (newCollection != null)
					{
						newCollection.CollectionChanged += Ranges_CollectionChanged;
						foreach (XamRadialGaugeRange newRange in newCollection)
						{
							newRange.PropertyChanged += Range_PropertyChanged;
						}
					}

					this.IsDirty = true;
					this.View.ScheduleArrange();
					break;
				case RangeBrushesPropertyName:
				case RangeOutlinesPropertyName:
					this.IsDirty = true;
					this.View.ScheduleArrange();

					break;

				case FontBrushPropertyName:
				case FontPropertyName:
					// Font changes also make the View update its style before the arrange is
					// scheduled.
					this.IsDirty = true;
					this.View.UpdateStyle();
					this.View.ScheduleArrange();
					break;

				default:
					break;
			}
		}

		[JAVASuppressWidgetMember]
		[SwiftSuppressWidgetMember]
		[KotlinSuppressWidgetMember]
		[XamSuppressWidgetMember]
		[UwpSuppressWidgetMember]
		public void StyleUpdated()
		{
			// Passes the notice on to the View; this method does not mark the gauge dirty.
			this.View.StyleUpdated();
		}

		/// <summary>
		/// Keeps the per-range subscriptions in step with the collection: removed items are
		/// unsubscribed and added items subscribed. Null OldItems or NewItems are skipped, as with
		/// a Reset notification, and then any change triggers a new layout.
		/// </summary>
		[Weak]
		void Ranges_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			if (e.OldItems != null)
			{
				foreach (XamRadialGaugeRange oldRange in e.OldItems)
				{
					oldRange.PropertyChanged -= Range_PropertyChanged;
				}
			}

			if (e.NewItems != null)
			{
				foreach (XamRadialGaugeRange newRange in e.NewItems)
				{
					newRange.PropertyChanged += Range_PropertyChanged;
				}
			}

			this.IsDirty = true;
			this.View.ScheduleArrange();
		}

		/// <summary>
		/// Any property change on any subscribed range, whatever its name, marks the gauge dirty
		/// and schedules an arrange.
		/// </summary>
		[Weak]
		void Range_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			this.IsDirty = true;
			this.View.ScheduleArrange();
		}

		#endregion // Methods

		#region Region: Viewport

		protected internal Rect Viewport
		{
			get
			{
				return this._viewport;
			}
			// OnViewportChanged runs only when the rectangle really changes, so a layout pass that
			// assigns the same viewport again does not schedule another arrange.
			set
			{
				Rect oldViewport = this._viewport;
				this._viewport =  value;

				if (!oldViewport.Equals(this._viewport))
				{
					this.OnViewportChanged(oldViewport, this._viewport);
				}
			}
		}

		void OnViewportChanged(Rect oldViewport, Rect newViewport)
		{
			this.IsDirty = true;
			this.View.ScheduleArrange();
		}

		#endregion // Region: Viewport

		/// <summary>
		/// Arranging needs a finite range, a Value that is not NaN, a non-empty viewport and a
		/// ready View. If any check fails, ArrangeGauge returns early, leaves IsDirty set and skips
		/// ArrangeComplete.
		/// </summary>
		protected virtual bool IsValid()
		{
			return !double.IsNaN(this.ActualMinimumValue) &&
				!double.IsNaN(this.ActualMaximumValue) &&
				!double.IsNaN(this.Value) &&
				!this.Viewport.IsEmpty &&
				this.View.Ready();
		}

		internal void ArrangeGauge()
		{
			if (this.IsValid() == false)
				return;

			// Here we set up for the gauge to transition from one
			// state to the other. This consists of choosing which of our
			// state fields is previous. These fields are mutually exclusive
			// and must be valid instances that have all set up to be read from
			// where necessary.
			//
			// The IsDirty field, together with Animation already started, are the factors
			// controling this state transition logic. When if is dirty, we swap states
			// again, and then the gauge is rendered with animation, otherwise
			// a state transition animation is still rendered if it has not
			// yet finished.
			if (IsDirty)
			{
				// When the gauge is dirty mid-animation, the partly interpolated CurrentFrame
				// becomes the new PreviousFrame, so the new transition starts from what is on
				// screen rather than jumping; the old PreviousFrame is reused as the scratch
				// CurrentFrame.
				if (Animating)
				{
					if (this.Animator.NeedsFlush)
					{
						this.Animator.Flush();
					}

					var oldCurrentFrame = this.PreviousFrame;
					this.PreviousFrame = this.CurrentFrame;
					this.CurrentFrame = oldCurrentFrame;
				}
				else
				{
					// When the gauge is idle, the last settled NextFrame becomes PreviousFrame,
					// and the old PreviousFrame is recycled as the NextFrame that the Prepare
					// calls below will overwrite.
					var oldCurrentFrame = this.PreviousFrame;
					this.PreviousFrame = this.NextFrame;
					this.NextFrame = oldCurrentFrame;
				}
			}
			else if (Animating)
			{
				// For the animating case we need to update the affected values
				// of the next state, so that the render of that state is already good.
				this.CurrentFrame.Interpolate(this.TransitionProgress, this.PreviousFrame, this.NextFrame);

				RenderBacking(this.CurrentFrame);
				RenderNeedle(this.CurrentFrame, this.CurrentFrame.HighlightNeedleFrame, true);
				RenderNeedle(this.CurrentFrame, this.CurrentFrame.NeedleFrame, false);
				RenderScale(this.CurrentFrame);
			}

			if (IsDirty)
			{
				// When the highlight needle is being shown, its starting frame in PreviousFrame is
				// placed at the main Value, so it appears to grow out of the main needle toward
				// HighlightValue.
				if (_highlightNeedleState == HighlightState.Animating)
				{
					_highlightNeedleState = HighlightState.StartingAnimation;

					// We are going to animate the showing of the needle, so calculate the 
					// "from" value.
					double safeValue = SanitizeScaleSettingToDefault(this.Value, 0.0);
					PrepareNeedleFrame(safeValue, this.PreviousFrame.HighlightNeedleFrame, false);
				}
				else if (_highlightNeedleState == HighlightState.Hiding)
				{
					// When the highlight needle is being hidden with a duration, its target in
					// NextFrame is set to the main Value, so it slides back onto the main needle
					// and is hidden once progress reaches 1. With no duration, it is hidden at
					// once.
					if (this.TransitionDuration > 0)
					{
						_highlightNeedleState = HighlightState.HidingAnimating;

						double safeValue = SanitizeScaleSettingToDefault(this.Value, 0.0);
						PrepareNeedleFrame(safeValue, this.NextFrame.HighlightNeedleFrame, false);
					}
					else
					{
						HideHighlightNeedle();
					}
				}

				// PrepareNeedle skips the highlight needle in the HidingAnimating state, so the
				// hiding target set just above is not overwritten here.
				PrepareNeedle();
				PrepareScale();
				PrepareBacking();
			}
			if (IsDirty && this.ShouldAnimate)
			{
				// StartAnimation resets progress to 0, so the first interpolated render shows the
				// PreviousFrame state; later frames arrive through the TransitionProgress case.
				StartAnimation();
				this.CurrentFrame.Interpolate(this.TransitionProgress, this.PreviousFrame, this.NextFrame);

				RenderBacking(CurrentFrame);
				RenderNeedle(this.CurrentFrame, this.CurrentFrame.HighlightNeedleFrame, true);
				RenderNeedle(this.CurrentFrame, this.CurrentFrame.NeedleFrame, false);
				RenderScale(CurrentFrame);
			}
			else if (IsDirty)
			{
				// With no animation, the prepared NextFrame is drawn straight away as the final
				// state.
				RenderBacking(NextFrame);
				RenderNeedle(this.NextFrame, this.NextFrame.HighlightNeedleFrame, true);
				RenderNeedle(this.NextFrame, this.NextFrame.NeedleFrame, false);
				RenderScale(NextFrame);
			}
			// Reached on both dirty and animating-only passes; clearing IsDirty here stops the
			// next arrange from swapping frames again unless a property changes.
			this.IsDirty = false;
			this.View.ArrangeComplete();
		}

		private void StartAnimation()
		{
			// Writes the backing field instead of the TransitionProgress property, so the reset
			// does not go through the property's setter. Calling Stop before Start restarts the
			// Animator from the beginning even if it is still running.
			_transitionProgress = 0;
			this.Animator.Stop();
			this.Animator.Start();
		}

		private bool ShouldAnimate
		{
			get
			{
				return this.TransitionDuration > 0;
			}
		}

		void RenderBacking(RadialGaugeFrame frame)
		{
			var viewport = this.Viewport;
			Path backingPath = this.View.GetBackingPath();
			BackingFrame state = frame.BackingFrame;
			// The radius is half the shorter side of the viewport, scaled; for example, a 400x300
			// viewport with a multiplier of 0.9 gives min(200, 150) * 0.9 = 135.
			double radius = Math.Min(viewport.Width / 2, viewport.Height / 2) * frame.RadiusMultiplier;
			Point gaugeCenter = GetGaugeCenter();
			double centerX = gaugeCenter.X;
			double centerY = gaugeCenter.Y;

			PathGeometry pathGeometry = state.GetPathGeometry(radius, centerX, centerY);
			backingPath.Data = pathGeometry;
			backingPath.Fill = state.Brush;
			backingPath.Stroke = state.Outline;
			backingPath.StrokeThickness = state.StrokeThickness;
		}

		[TSSuppressWidgetMember]
		[DartSuppressWidgetMember]
		public bool NeedleContainsPoint([TreatAsPX] Point point)
		{
			return NeedleContainsPointHelper(point, false, false);
		}

		[TSClientName("needleContainsPoint")]
		public bool NeedleContainsPoint([TreatAsPX] Point point, bool isFinger)
		{
			return NeedleContainsPointHelper(point, isFinger, false);
		}

		[TSSuppressWidgetMember]
		[DartSuppressWidgetMember]
		public bool HighlightNeedleContainsPoint([TreatAsPX] Point point)
		{
			return NeedleContainsPointHelper(point, false, true);
		}

		[TSClientName("highlightNeedleContainsPoint")]
		public bool HighlightNeedleContainsPoint([TreatAsPX] Point point, bool isFinger)
		{
			return NeedleContainsPointHelper(point, isFinger, true);
		}

		/// <summary>
		/// Selects the polygon pair for the main or highlight needle. Before the first render the
		/// lists are null, so the hit test returns false; isFinger picks the touch polygon.
		/// </summary>
		bool NeedleContainsPointHelper(Point point, bool isFinger, bool isHighlight)
		{
			List<Point> points;
			List<Point> touchPoints;
			if (isHighlight)
			{
				points = _highlightNeedleBoundingPoints;
				touchPoints = _highlightNeedleTouchBoundingPoints;
			}
			else
			{
				points = _needleBoundingPoints;
				touchPoints = _needleTouchBoundingPoints;
			}

			if (points == null)
			{
				return false;
			}

			if (!isFinger)
			{
				return PolygonUtil.PolygonContainsPoint(points, point);
			}
			else
			{
				return PolygonUtil.PolygonContainsPoint(touchPoints, point);
			}
		}

		/// <summary>
		/// Rebuilds the needle path, the pivot underlay and overlay, and the hit-test polygons from
		/// one needle frame. The highlight needle is skipped in the NotAvailable state, and its
		/// previous polygons are then kept.
		/// </summary>
		void RenderNeedle(RadialGaugeFrame frame, RadialGaugeNeedleFrame needleFrame, bool isHighlightNeedle)
		{
			if (isHighlightNeedle)
			{

				if (_highlightNeedleState == HighlightState.NotAvailable)
				{
					return;
				}
				// Fresh lists are made on each render, so the hit-test polygons always describe
				// the needle as last drawn, including interpolated animation frames.
				_highlightNeedleBoundingPoints = new List<Point>();
				_highlightNeedleTouchBoundingPoints = new List<Point>();
			}
			else
			{
				_needleBoundingPoints = new List<Point>();
				_needleTouchBoundingPoints = new List<Point>();
			}

			List<Point> boundingPoints = isHighlightNeedle ? _highlightNeedleBoundingPoints : _needleBoundingPoints;
			List<Point> needleTouchBoundingPoints = isHighlightNeedle ? _highlightNeedleTouchBoundingPoints : _needleTouchBoundingPoints;
			var viewport = this.Viewport;
			var state = needleFrame;
			double angle = state.NeedleAngle;
			Brush needleBrush = state.NeedleBrush;
			Brush needleOutline = state.NeedleOutline;
			double needleStrokeThickness = state.NeedleStrokeThickness;
			Brush capBrush = state.CapBrush;
			Brush capOutline = state.CapOutline;
			double capStrokeThickness = state.CapStrokeThickness;
			Path needlePath = isHighlightNeedle ?
				this.View.GetHighlightNeedlePath() :
				this.View.GetNeedlePath();
			Path underlayPath = this.View.GetUnderlayPath();
			Path overlayPath = this.View.GetOverlayPath();
			double radius = Math.Min(viewport.Width / 2, viewport.Height / 2) * frame.RadiusMultiplier;

			Point gaugeCenter = GetGaugeCenter();
			double centerX = gaugeCenter.X;
			double centerY = gaugeCenter.Y;

			PathGeometry pathGeometry = state.GetPathGeometry(radius, centerX, centerY);

			// The geometry is built unrotated and then turned about the gauge center by a
			// transform that needs degrees; an angle of π/2 radians becomes 90 degrees.
			double angleInDegrees = angle * 180 / Math.PI;
			needlePath.Data = pathGeometry;
			var rotation = new TransformGroup();
			rotation.Children.Add(new RotateTransform()
			{
				CenterX = centerX,
				CenterY = centerY,
				Angle = angleInDegrees
			});

			needlePath.RenderTransform = rotation;

			needlePath.Fill = needleBrush;
			needlePath.Stroke = needleOutline;
			needlePath.StrokeThickness = needleStrokeThickness;

			underlayPath.Data = state.GetUnderlayPathGeometry(radius, centerX, centerY);
			overlayPath.Data = state.GetOverlayPathGeometry(radius, centerX, centerY);

			underlayPath.Fill = capBrush;
			underlayPath.Stroke = capOutline;
			underlayPath.StrokeThickness = capStrokeThickness;

			overlayPath.Fill = capBrush;
			overlayPath.Stroke = capOutline;
			overlayPath.StrokeThickness = capStrokeThickness;

			// The hit polygon is the needle's rectangle, from its start extent to its end extent
			// and half the needle width to each side, rotated by hand with x' = x·cos − y·sin + cx
			// and y' = y·cos + x·sin + cy. Example: angle 0, radius 100, extents −0.1 and 0.8,
			// width 0.1 give the corners (−10,5), (80,5), (80,−5) and (−10,−5) shifted by the
			// center.
			double cos = Math.Cos(angle);
			double sin = Math.Sin(angle);

			double needleWidth = state.NeedleWidth / 2d;

			var fixedNeedleStart = new Point(state.NeedleStartExtent * radius, needleWidth * radius);
			var fixedNeedleEnd = new Point(state.NeedleEndExtent * radius, needleWidth * radius);
			var fixedNeedleEndBack = new Point(state.NeedleEndExtent * radius, -needleWidth * radius);
			var fixedNeedleStartBack = new Point(state.NeedleStartExtent * radius, -needleWidth * radius);

			fixedNeedleStart = new Point(fixedNeedleStart.X * cos - fixedNeedleStart.Y * sin + centerX, fixedNeedleStart.Y * cos + fixedNeedleStart.X * sin + centerY);
			fixedNeedleEnd = new Point(fixedNeedleEnd.X * cos - fixedNeedleEnd.Y * sin + centerX, fixedNeedleEnd.Y * cos + fixedNeedleEnd.X * sin + centerY);
			fixedNeedleEndBack = new Point(fixedNeedleEndBack.X * cos - fixedNeedleEndBack.Y * sin + centerX, fixedNeedleEndBack.Y * cos + fixedNeedleEndBack.X * sin + centerY);
			fixedNeedleStartBack = new Point(fixedNeedleStartBack.X * cos - fixedNeedleStartBack.Y * sin + centerX, fixedNeedleStartBack.Y * cos + fixedNeedleStartBack.X * sin + centerY);

			boundingPoints.Add(fixedNeedleStart);
			boundingPoints.Add(fixedNeedleEnd);
			boundingPoints.Add(fixedNeedleEndBack);
			boundingPoints.Add(fixedNeedleStartBack);

			// The touch polygon is built from the same rectangle, scaled by the radius at this
			// step instead of inside each point, so finger and pointer hit tests cover the same
			// area.
			needleWidth = state.NeedleWidth / 2d * radius;

			fixedNeedleStart = new Point(state.NeedleStartExtent * radius, needleWidth);
			fixedNeedleEnd = new Point(state.NeedleEndExtent * radius, needleWidth);
			fixedNeedleEndBack = new Point(state.NeedleEndExtent * radius, -needleWidth);
			fixedNeedleStartBack = new Point(state.NeedleStartExtent * radius, -needleWidth);

			fixedNeedleStart = new Point(fixedNeedleStart.X * cos - fixedNeedleStart.Y * sin + centerX, fixedNeedleStart.Y * cos + fixedNeedleStart.X * sin + centerY);
			fixedNeedleEnd = new Point(fixedNeedleEnd.X * cos - fixedNeedleEnd.Y * sin + centerX, fixedNeedleEnd.Y * cos + fixedNeedleEnd.X * sin + centerY);
			fixedNeedleEndBack = new Point(fixedNeedleEndBack.X * cos - fixedNeedleEndBack.Y * sin + centerX, fixedNeedleEndBack.Y * cos + fixedNeedleEndBack.X * sin + centerY);
			fixedNeedleStartBack = new Point(fixedNeedleStartBack.X * cos - fixedNeedleStartBack.Y * sin + centerX, fixedNeedleStartBack.Y * cos + fixedNeedleStartBack.X * sin + centerY);

			needleTouchBoundingPoints.Add(fixedNeedleStart);
			needleTouchBoundingPoints.Add(fixedNeedleEnd);
			needleTouchBoundingPoints.Add(fixedNeedleEndBack);
			needleTouchBoundingPoints.Add(fixedNeedleStartBack);
		}

		Point GetGaugeCenter()
		{
			Rect viewport = this.Viewport;

			// Get the ratio value or default to halfway, if it is NaN.
			double ratioX = double.IsNaN(this.CenterX) ? .5 : this.CenterX;
			double ratioY = double.IsNaN(this.CenterY) ? .5 : this.CenterY;

			// CenterX and CenterY are fractions of the viewport; for example, Left 10, Width 200
			// and CenterX 0.25 give x = 10 + 0.25 * 200 = 60.
			double centerX = viewport.Left + ratioX * viewport.Width;
			double centerY = viewport.Top + ratioY * viewport.Height;

			return new Point(centerX, centerY);
		}

		double SanitizeNeedleSetting(double value)
		{
			// Turns an infinite value into NaN and lets NaN and finite values through unchanged;
			// it is applied to HighlightValue before that needle frame is prepared.
			if (Double.IsInfinity(value))
				return Double.NaN;
			return value;
		}

		/// <summary>
		/// Fills NextFrame's needle frames for the next render. The main needle uses Value with a
		/// default of 0. The highlight needle is prepared only outside the NotAvailable and
		/// HidingAnimating states, which keeps the hiding target set by ArrangeGauge.
		/// </summary>
		void PrepareNeedle()
		{
			var nextFrame = this.NextFrame;
			nextFrame.RadiusMultiplier = this.RadiusMultiplier;

			var viewport = this.Viewport;

			var prepareHighlightNeedle = false;

			if (_highlightNeedleState != HighlightState.NotAvailable &&
				_highlightNeedleState != HighlightState.HidingAnimating)
			{
				prepareHighlightNeedle = true;
			}

			double tempVal = SanitizeScaleSettingToDefault(Value, 0.0);
			PrepareNeedleFrame(tempVal, nextFrame.NeedleFrame, prepareHighlightNeedle);

			if (prepareHighlightNeedle)
			{
				double tempHighVal = SanitizeNeedleSetting(this.HighlightValue);
				PrepareNeedleFrame(tempHighVal, nextFrame.HighlightNeedleFrame, false);
			}
		}
	}
}
