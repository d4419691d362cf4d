using Infragistics.Portable.Graphics.Media;
using Infragistics.Portable.Graphics.Shapes;

namespace Infragistics.Controls.Gauges
{
	/// <summary>
	/// The view of a radial gauge: the shapes it draws, which the gauge fills on each arrange.
	/// An arrange asked for while one is running is run again once it is done.
	/// </summary>
	internal class XamRadialGaugeView
	{
		private readonly XamRadialGauge _model;
		private readonly Path _backingPath = new Path();
		private readonly Path _scalePath = new Path();
		private readonly Path _needlePath = new Path();
		private readonly Path _highlightNeedlePath = new Path();
		private readonly Path _underlayPath = new Path();
		private readonly Path _overlayPath = new Path();
		private bool _isArranging;
		private bool _isArrangePending;

		public XamRadialGaugeView(XamRadialGauge model)
		{
			_model = model;
		}

		public Path GetBackingPath() { return _backingPath; }

		public Path GetScalePath() { return _scalePath; }

		public Path GetNeedlePath() { return _needlePath; }

		public Path GetHighlightNeedlePath() { return _highlightNeedlePath; }

		public Path GetUnderlayPath() { return _underlayPath; }

		public Path GetOverlayPath() { return _overlayPath; }

		/// <summary>
		/// Whether the view can be drawn into.
		/// </summary>
		public bool Ready()
		{
			return true;
		}

		public void ScheduleArrange()
		{
			if (_isArranging)
			{
				_isArrangePending = true;
				return;
			}

			_isArranging = true;
			try
			{
				do
				{
					_isArrangePending = false;
					_model.ArrangeGauge();
				}
				while (_isArrangePending);
			}
			finally
			{
				_isArranging = false;
			}
		}

		public void ArrangeComplete()
		{
			_isArrangePending = false;
		}

		/// <summary>
		/// Puts a changed brush on its shape at once; the next arrange sets it again from the
		/// frame.
		/// </summary>
		public void OnBrushChanged(string propertyName, object oldValue, object newValue)
		{
			Brush brush = newValue as Brush;
			switch (propertyName)
			{
				case XamRadialGauge.NeedleBrushPropertyName:
					_needlePath.Fill = brush;
					break;
				case XamRadialGauge.NeedleOutlinePropertyName:
					_needlePath.Stroke = brush;
					break;
				case XamRadialGauge.NeedlePivotBrushPropertyName:
					_underlayPath.Fill = brush;
					_overlayPath.Fill = brush;
					break;
				case XamRadialGauge.NeedlePivotOutlinePropertyName:
					_underlayPath.Stroke = brush;
					_overlayPath.Stroke = brush;
					break;
				case XamRadialGauge.BackingBrushPropertyName:
					_backingPath.Fill = brush;
					break;
				case XamRadialGauge.BackingOutlinePropertyName:
					_backingPath.Stroke = brush;
					break;
				case XamRadialGauge.ScaleBrushPropertyName:
					_scalePath.Fill = brush;
					break;
			}
		}

		public void OnRangeBrushesChanged(BrushCollection oldValue, BrushCollection newValue)
		{
			this.ScheduleArrange();
		}

		public void OnRangeOutlinesChanged(BrushCollection oldValue, BrushCollection newValue)
		{
			this.ScheduleArrange();
		}

		public void PixelScalingRatioChanged()
		{
			this.ScheduleArrange();
		}

		public void UpdateStyle()
		{
			this.ScheduleArrange();
		}

		public void StyleUpdated()
		{
			this.ScheduleArrange();
		}

		/// <summary>
		/// Removes the highlight needle from the drawing.
		/// </summary>
		public void HideHighlightNeedle()
		{
			_highlightNeedlePath.Data = null;
			_highlightNeedlePath.RenderTransform = null;
		}
	}
}
