/*
 * A periodic timer that raises tick from a dedicated background thread at highest priority. The
 * thread busy-waits on the Windows performance counter. The constructor reads the counter
 * frequency, and Interval uses it to convert milliseconds to counter ticks. Start launches one
 * thread, and Stop only clears the running flag that the thread's loop checks.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace CutControl
{
    public class MyTimer
    {
        [DllImport("Kernel32.dll")]
        private static extern bool QueryPerformanceCounter(out long lpPerformanceCount);

        [DllImport("Kernel32.dll")]
        private static extern bool QueryPerformanceFrequency(out long lpFrequency);

        private long clockFrequency;	// 时钟频率，即每秒钟多少个时钟
        private Thread thread;
        private object threadLock = new object();
        private int intervalMs;		// 触发周期，以ms为单位
        private long intevalTicks;		// 触发周期，以时钟个数表示
        private bool running = false;
        private long nextTriggerTime;	// 下次触发时间，以时钟为单位

        // 构造方法
        public MyTimer()
        {
            // If the query fails, clockFrequency stays 0 and every Interval converts to 0 counts.
            if (!QueryPerformanceFrequency(out clockFrequency))
            {
            }
        }

        // 触发周期属性
        public int Interval
        {
            get
            {
                return intervalMs;
            }
            set
            {
                intervalMs = value;
                // For example, 10 ms at 10,000,000 counts per second gives 100,000 counts.
                intevalTicks = (long)(value * clockFrequency / 1000.0);
            }
        }

        // 线程函数
        private void ThreadProc()
        {
            long curTime;
            GetTick(out curTime);
            nextTriggerTime = curTime + intevalTicks;
            while (running)
            {
                // 注意，线程会一直霸占cpu时间，原来的timer控件实际上是发送系统消息来触发定时，而线程却拿到cpu执行权一直不停地执行。
                while (curTime < nextTriggerTime)
                {
                    GetTick(out curTime);
                }
                // After Stop followed by a quick Start, the old thread sees a newer thread stored
                // here and exits without firing.
                if (Thread.CurrentThread != this.thread)
                    break;
                // The next deadline counts from when the wait ended and is set before tick runs.
                // The handler's run time therefore falls inside the period, and any overshoot of
                // the wait pushes later deadlines back.
                nextTriggerTime = curTime + intevalTicks;
                // 触发事件
                if (tick != null)
                {
                    tick();
                }
            }
        }

        // 取得当前时间（以时钟为单位）
        public bool GetTick(out long currentTickCount)
        {
            // ThreadProc ignores this result.
            if (!QueryPerformanceCounter(out currentTickCount))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 启动定时器
        /// </summary>
        public void Start()
        {
            // A second Start while running does nothing.
            if (running)
                return;
            running = true;
            try
            {
                // 创建时间采集线程
                this.thread = new Thread(new ThreadStart(this.ThreadProc));
                this.thread.Name = "HighAccuracyTimer";
                this.thread.Priority = ThreadPriority.Highest;
                this.thread.IsBackground = true;
                this.thread.Start();
            }
            catch (Exception ex)
            {
                // If thread creation fails, running stays true, so later Start calls return at
                // once until Stop is called.
                MessageBox.Show(ex.Message);
                return;
            }
        }

        /// <summary>
        /// 停止定时器
        /// </summary>
        public void Stop()
        {
            // The thread notices the cleared flag only after its current wait, so one more tick
            // can fire after Stop.
            running = false;
        }

        /// <summary>
        /// Handlers run on the timer thread, not the UI thread.
        /// </summary>
        public event ManualTimerEventHandler tick;			// 定时器
        protected void OnTick()
        {
            if (tick != null)
            {
                tick();
            }
        }

        // 析构函数
        ~MyTimer()
        {
            running = false;
        }
    }
}
