/*
 * Runs a derived class's SingleWorkLoop repeatedly on a dedicated background thread until asked to
 * stop, pausing between passes. StartThread and ResumeThread build a new thread and register this
 * instance in Application.allWorkerThreads under its thread name, replacing any earlier entry with
 * that name. EndThread stops the loop through two ManualResetEvents: one signals the worker to
 * leave the loop, the other tells the caller the worker has finished. m_bThreadRunning keeps these
 * calls from starting a second thread or stopping one that is not running.
 */
using System.Threading;
using System.Linq;
using ThreadInterface;

namespace DalsaTor
{
    public abstract class CBackgroundMessageWorkerThread : IWorkerThread
    {
        private bool m_bThreadRunning;
        private Thread m_WorkerThread;
        private ManualResetEvent m_EndThreadEvent;
        private ManualResetEvent m_ThreadEnded;

        public int pi4Sleep { get; set; }
        public int pi4SleepByActivity { get; set; }

        public CBackgroundMessageWorkerThread()
        {
            m_bThreadRunning = false;
            pi4Sleep = 1000; //ms
            pi4SleepByActivity = 1000;
            m_EndThreadEvent = new ManualResetEvent(false);
        }

        public void StartThread()
        {
            if (!m_bThreadRunning)
            {
                m_EndThreadEvent.Reset();
                m_WorkerThread = new Thread(BackgroundWorker);
                m_WorkerThread.Name = "CBackgroundMessageWorkerThread";
                Application.allThreads.Add(m_WorkerThread);

                // Removes at most one earlier worker with the same name, so the list holds this
                // instance instead of a stale one.
                var oldThread = Application.allWorkerThreads.Where(w => w.threadName() == "CBackgroundMessageWorkerThread").FirstOrDefault();
                if(oldThread!=null)
                    Application.allWorkerThreads.Remove(oldThread);
                Application.allWorkerThreads.Add(this);

                m_WorkerThread.Start();
                m_bThreadRunning = true;
            }
        }

        public void ResumeThread()
        {
            if (!m_bThreadRunning)
            {
                // Only ResumeThread's thread is left out of Application.allThreads; StartThread
                // adds its thread there.
                EndThread();

                m_EndThreadEvent.Reset();
                m_WorkerThread = new Thread(BackgroundWorker);
                m_WorkerThread.Name = "CBackgroundMessageWorkerThread";

                var oldThread = Application.allWorkerThreads.Where(w => w.threadName() == "CBackgroundMessageWorkerThread").FirstOrDefault();
                if (oldThread != null)
                    Application.allWorkerThreads.Remove(oldThread);
                Application.allWorkerThreads.Add(this);

                m_WorkerThread.Start();
                m_bThreadRunning = true;
            }
        }

        public void EndThread()
        {
            if (m_bThreadRunning)
            {
                // The completion event must exist before the end event is set, because the worker
                // sets it as soon as it leaves the loop.
                m_ThreadEnded = new ManualResetEvent(false);
                m_EndThreadEvent.Set();
                m_ThreadEnded.WaitOne();
                m_ThreadEnded = null;

                m_bThreadRunning = false;
            }
        }

        protected void BackgroundWorker()
        {
            // WaitOne(0) checks the stop signal without blocking.
            while (!m_EndThreadEvent.WaitOne(0))
            {
                var success = this.SingleWorkLoop();
                int sleepTime = success ? pi4SleepByActivity : pi4Sleep;
                // Any pause below 15000 ms is raised to 15000, so both 1000 ms defaults give a
                // 15-second pause.
                if (sleepTime < 15000)
                    sleepTime = 15000;
                // Waiting on the end event lets EndThread cut the pause short.
                m_EndThreadEvent.WaitOne(sleepTime);
            }
            m_ThreadEnded.Set();
        }

        protected abstract bool SingleWorkLoop();

        public bool pbRunning { get { return m_bThreadRunning; } }

        void IWorkerThread.StartThread()
        {
            StartThread();
        }

        bool IWorkerThread.isRunning()
        {
            return m_bThreadRunning;
        }

        public string threadName()
        {
            return m_WorkerThread.Name;
        }

        public Thread thread()
        {
            return m_WorkerThread;
        }

        void IWorkerThread.ResumeThread()
        {
            this.ResumeThread();
        }
    }
}
