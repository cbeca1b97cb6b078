/*
 * Adapts a System.Timers.Timer to a minute-based interface and re-raises its ticks as a plain
 * Elapsed event. The timer repeats by default, so after Start the event fires on thread pool
 * threads every interval until Stop.
 */
using System;
using System.Timers;

namespace CytaNor.AccountsBridge.WinService
{
    public interface ITimerWrapper
    {
        event EventHandler Elapsed;
        int IntervalMinutes { get; }
        double IntervalMilliseconds { get; }
        bool Enabled { get; }
        void Start(int intervalMinutes);
        void Stop();
    }

    public class TimerWrapper : ITimerWrapper
    {
        private const int MillisecondsPerMinute = 60 * 1000;
        private readonly Timer _timer;

        public TimerWrapper()
        {
            _timer = new Timer();
            _timer.Elapsed += OnTimerElapsed;
        }

        private void OnTimerElapsed(object sender, ElapsedEventArgs e)
        {
            Elapsed?.Invoke(this, EventArgs.Empty);
        }

        public event EventHandler Elapsed;

        /// <summary>
        /// The cast truncates toward zero, so an interval of 90,000 ms reports 1 minute.
        /// </summary>
        public int IntervalMinutes => (int)(_timer.Interval / MillisecondsPerMinute);
        public double IntervalMilliseconds => _timer.Interval;
        public bool Enabled => _timer.Enabled;

        public void Start(int intervalMinutes)
        {
            _timer.Stop();
            // For example, 20 minutes gives 1,200,000 ms; a zero or negative value makes the
            // Interval setter throw, and the multiplication overflows int for very large minute
            // counts.
            _timer.Interval = intervalMinutes * MillisecondsPerMinute;
            _timer.Start();
        }

        public void Stop()
        {
            _timer.Stop();
        }
    }
}
