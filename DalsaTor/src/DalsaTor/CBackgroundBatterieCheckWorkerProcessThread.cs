/*
 * Base class for a restartable worker thread that calls SingleWorkLoop repeatedly. Between passes
 * it waits on an end event, so EndThread can stop it at once instead of after the full sleep.
 * EndThread then blocks until the worker signals that it has left its loop.
 */
using System.Collections.Generic;
using System.Threading;

namespace DalsaTor
{
    public abstract class CBackgroundBatterieCheckWorkerProcessThread
    {
        private bool m_bThreadRunning;
        private Thread m_WorkerThread;
        private ManualResetEvent m_EndThreadEvent;
        private ManualResetEvent m_ThreadEnded;
        public int pi4Sleep { get; set; }
        public List<string> importResult { get; set; }
        public int pi4SleepByActivity { get; set; }

        public CBackgroundBatterieCheckWorkerProcessThread()
        {
            m_bThreadRunning = false;
            pi4Sleep = 180000;
            pi4SleepByActivity = 180000;
            m_EndThreadEvent = new ManualResetEvent(false);
        }

        public void StartThread()
        {
            if (!m_bThreadRunning)
            {
                // Reset so a thread started again after EndThread does not exit immediately.
                m_EndThreadEvent.Reset();
                m_WorkerThread = new Thread(BackgroundWorker);
                Application.allThreads.Add(m_WorkerThread);
                m_WorkerThread.Start();
                m_bThreadRunning = true;
            }
        }

        public void EndThread()
        {
            if (m_bThreadRunning)
            {
                // Created before the end event is set, so the worker has a non-null handle to
                // signal when it exits.
                m_ThreadEnded = new ManualResetEvent(false);
                m_bThreadRunning = false;
                m_EndThreadEvent.Set();
                m_ThreadEnded.WaitOne();
                m_ThreadEnded = null;
            }
        }

        protected abstract bool SingleWorkLoop();

        protected void BackgroundWorker()
        {
            while (!m_EndThreadEvent.WaitOne(0))
            {
                // A true result selects pi4SleepByActivity. Either value below 180000 ms is raised
                // to it, so a pi4Sleep of 60000 still waits three minutes.
                int iSleepTime = SingleWorkLoop() ? pi4SleepByActivity : pi4Sleep;
                if (iSleepTime < 180000) iSleepTime = 180000;
                // Returns early when EndThread sets the event.
                m_EndThreadEvent.WaitOne(iSleepTime);
            }
            m_ThreadEnded.Set();
        }

        public bool pbRunning
        {
            get
            {
                return m_bThreadRunning;
            }
        }
    }
}
