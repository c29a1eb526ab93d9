using System.Collections.Generic;
using System.Linq;
using System.Threading;

using System.Linq.Expressions;
using Fennenix.Mobil.BaseLib;
using DatabaseLib;

namespace DalsaTor
{
    /// <summary>
    /// Base for a worker that calls SingleWorkLoop on one dedicated thread until EndThread is
    /// called.
    /// </summary>
    public abstract class CBackgroundForcePickupMessWorkerProcessThread
    {
        protected abstract bool SingleWorkLoop();

        /// <summary>
        /// Sleeping time of the main loop
        /// </summary>
        public int pi4Sleep { get; set; }
        public List<string> importResult{ get; set;}

        /// <summary>
        /// Sleeping time of the main loop, called due to an activity
        /// </summary>
        public int pi4SleepByActivity { get; set; }

        /// <summary>
        /// Impositing the ManualResetEvent used to stop the worker thread
        /// </summary>
        public CBackgroundForcePickupMessWorkerProcessThread()
        {
            m_bThreadRunning = false;
            pi4Sleep = 1 * 10000;
            pi4SleepByActivity = 1 * 10000;

            // End job event
            m_EndThreadEvent = new ManualResetEvent(false);
        }

        /// <summary>
        /// Calling it while running does nothing. The thread is registered in
        /// Application.allThreads before it starts.
        /// </summary>
        public void StartThread()
        {
            if (!m_bThreadRunning)
            {
                m_EndThreadEvent.Reset();
                m_WorkerThread = new Thread(new ThreadStart(this.BackgroundWorker));
                Application.allThreads.Add(m_WorkerThread);
                m_WorkerThread.Start();
                m_bThreadRunning = true;
            }
        }

        public void ResuleThread()
        {
            if (m_bThreadRunning)
            {
                // Thread.Suspend and Resume work only on a thread that has been started; both
                // calls are skipped before StartThread or after EndThread.
                m_WorkerThread.Resume();
            }
        }

        public void PauseThread()
        {
            if (m_bThreadRunning)
            {
                m_WorkerThread.Suspend();
            }
        }

        public void EndThread()
        {
            if (m_bThreadRunning)
            {
                // The ended event is created before the end signal is set, because
                // BackgroundWorker sets it on exit. EndThread blocks the caller until the current
                // SingleWorkLoop and the wait after it finish.
                m_ThreadEnded = new ManualResetEvent(false);
                m_bThreadRunning = false;
                if ((m_WorkerThread.ThreadState & (ThreadState.Suspended | ThreadState.SuspendRequested)) != 0)
                {
                    m_WorkerThread.Resume();
                }
                m_EndThreadEvent.Set();
                m_ThreadEnded.WaitOne();
                m_ThreadEnded = null;
            }
        }

        protected void BackgroundWorker()
        {
            // Idle until told to end
            while (!m_EndThreadEvent.WaitOne(0))
            {
                // Initially, SingleWorkLoop will always be called
                var delay = SingleWorkLoop() ? pi4SleepByActivity : pi4Sleep;

                // Any delay under 10000 ms is raised to 10000 ms, so the worker waits at least 10
                // seconds between loops.
                if (delay < 1 * 10000) delay = 1 * 10000;

                // Waiting on the end event instead of sleeping lets EndThread wake the worker at
                // once.
                m_EndThreadEvent.WaitOne(delay);
            }

            m_ThreadEnded.Set();
        }

        /// <summary>
        /// ThreadIsRunning flag, denoting whether the thread is initiated from its owner, but not canceled yet
        /// </summary>
        public bool pbRunning
        {
            get
            {
                return m_bThreadRunning;
            }
        }

        private bool m_bThreadRunning = false;

        private Thread m_WorkerThread;

        private ManualResetEvent m_EndThreadEvent;
        private ManualResetEvent m_ThreadEnded;
    }
}
