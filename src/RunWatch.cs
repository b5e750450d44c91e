/*
 * Wraps a Stopwatch so callers can start, stop and reset one timer and read the elapsed time
 * either as split day, hour, minute and second parts or as a fractional total in a single unit.
 */
using System.Diagnostics;

namespace CutControl
{
    class RunWatch
    {
        private Stopwatch _runWatch;
        public RunWatch()
        {
            _runWatch = new Stopwatch();
            // A new Stopwatch is already stopped at zero, so this Reset leaves its state
            // unchanged.
            _runWatch.Reset();
        }

        public void Start()
        {
            _runWatch.Start();
        }

        public void Stop()
        {
            _runWatch.Stop();
        }

        public void Reset()
        {
            _runWatch.Reset();
        }

        /// <summary>
        /// Seconds stays the total whole seconds, while Mins and Hours wrap. For 90,061,000 ms:
        /// Seconds = 90061, Mins = 1501 % 60 = 1, Hours = 25 % 24 = 1, Days = 1.
        /// </summary>
        public void ElapsedTime(ref long Days, ref long Hours, ref long Mins, ref long Seconds)
        {
            Seconds = _runWatch.ElapsedMilliseconds / 1000;
            Mins = (Seconds / 60) % 60;
            Hours = (Seconds / 60 / 60) % 24;
            Days = (Seconds / 60 / 60 / 24);
        }

        /// <summary>
        /// 返回毫秒
        /// </summary>
        public long ElapsedMilliseconds
        {
            get { return _runWatch.ElapsedMilliseconds; }
        }

        /// <summary>
        /// 返回秒（double）
        /// </summary>
        public double ElapsedSeconds
        {
            // Dividing the long by a float literal computes in single precision before widening to
            // double, so large counts lose digits; 1500 ms gives 1.5.
            get { return _runWatch.ElapsedMilliseconds / 1000f; }
        }

        /// <summary>
        /// 返回分钟（double）
        /// </summary>
        public double ElapsedMins
        {
            get { return _runWatch.ElapsedMilliseconds / 1000f / 60f; }
        }

        /// <summary>
        /// 返回小时（double）
        /// </summary>
        public double ElapsedHours
        {
            get { return _runWatch.ElapsedMilliseconds / 1000f / 60f / 60f; }
        }

        /// <summary>
        ///  返回天（double）
        /// </summary>
        public double ElapsedDays
        {
            get { return _runWatch.ElapsedMilliseconds / 1000f / 60f / 60f / 24f; }
        }
    }
}
