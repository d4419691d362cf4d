using System;
using System.Diagnostics;
using System.Threading;

namespace Infragistics.Portable.Components
{
	/// <summary>
	/// Runs a transition: from Start, a timer moves the progress from 0 to 1 over the interval,
	/// through the easing function, and hands each value to the callback. A tick's progress waits
	/// as pending until it is handed over, so Flush can deliver it at once.
	/// </summary>
	public class DoubleAnimator
	{
		private const int TickMilliseconds = 16;

		private readonly Action<double> _progressChanged;
		private readonly object _lock = new object();
		private readonly Stopwatch _stopwatch = new Stopwatch();
		private Timer _timer;
		private double _pendingProgress;
		private bool _hasPendingProgress;

		public DoubleAnimator(Action<double> progressChanged)
		{
			_progressChanged = progressChanged;
		}

		/// <summary>
		/// The duration of a transition.
		/// </summary>
		public int IntervalMilliseconds { get; set; }

		/// <summary>
		/// Maps the linear progress to the progress handed out; null for linear.
		/// </summary>
		public Func<double, double> EasingFunction { get; set; }

		public bool IsRunning
		{
			get { return _timer != null; }
		}

		/// <summary>
		/// Whether a tick's progress has not been handed over yet.
		/// </summary>
		public bool NeedsFlush
		{
			get
			{
				lock (_lock)
					return _hasPendingProgress;
			}
		}

		public void Start()
		{
			this.Stop();
			_stopwatch.Restart();
			_timer = new Timer(this.OnTick, null, TickMilliseconds, TickMilliseconds);
		}

		public void Stop()
		{
			Timer timer = _timer;
			_timer = null;
			if (timer != null)
				timer.Dispose();

			_stopwatch.Stop();
			lock (_lock)
				_hasPendingProgress = false;
		}

		/// <summary>
		/// Hands the pending progress over now.
		/// </summary>
		public void Flush()
		{
			double progress;
			lock (_lock)
			{
				if (_hasPendingProgress == false)
					return;

				progress = _pendingProgress;
				_hasPendingProgress = false;
			}

			_progressChanged(progress);
		}

		private void OnTick(object state)
		{
			double linear = this.IntervalMilliseconds > 0
				? Math.Min(1.0, _stopwatch.ElapsedMilliseconds / (double)this.IntervalMilliseconds)
				: 1.0;

			// the end is handed over as exactly 1, whatever the easing function gives there
			double progress = linear >= 1.0 || this.EasingFunction == null ? linear : this.EasingFunction(linear);

			lock (_lock)
			{
				_pendingProgress = progress;
				_hasPendingProgress = true;
			}

			this.Flush();
		}
	}
}
