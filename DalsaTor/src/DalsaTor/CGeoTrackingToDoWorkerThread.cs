/*
 * Polls a derived class's SingleWorkLoop on a thread named "CGeoTrackingToDoWorkerThread". The
 * pause between passes is at least 15000 ms, and EndThread can interrupt it. Besides adding the
 * thread to Application.allThreads, StartThread puts this instance into
 * Application.allWorkerThreads. Any earlier entry reporting the same thread name is removed first,
 * so that list holds at most one such worker. The IWorkerThread members forward to the public
 * methods, letting code that holds only the interface list query, start or resume the worker.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using ThreadInterface;

namespace DalsaTor
{
    public abstract class CGeoTrackingToDoWorkerThread : IWorkerThread
    {
        #region member vars

        private bool m_bThreadRunning;
        private Thread m_WorkerThread;
        private ManualResetEvent m_EndThreadEvent;
        private ManualResetEvent m_ThreadEnded;

        #endregion member vars

        #region constructor

        public CGeoTrackingToDoWorkerThread()
        {
            m_bThreadRunning = false;
            // Both intervals are below the 15000 ms floor in BackgroundWorker, so with these
            // defaults every pause lasts 15000 ms.
            pi4Sleep = 10000;
            pi4SleepByActivity = 10000;
            m_EndThreadEvent = new ManualResetEvent(false);
        }

        #endregion constructor

        /// <summary>
        /// override this method in derived class
        /// </summary>
        /// <returns></returns>
        protected abstract bool SingleWorkLoop();
        public int pi4Sleep { get; set; }
        public int pi4SleepByActivity { get; set; }
        public void StartThread()
        {
            if (!m_bThreadRunning)
            {
                m_EndThreadEvent.Reset();
                m_WorkerThread = new Thread(new ThreadStart(BackgroundWorker));
                m_WorkerThread.Name = "CGeoTrackingToDoWorkerThread";
                Application.allThreads.Add(m_WorkerThread);

                // Looks up the registered entry by thread name, which can be an earlier instance
                // of this class, and replaces it with this one.
                IWorkerThread p4DelWorker = Application.allWorkerThreads.Where(w => w.threadName() == "CGeoTrackingToDoWorkerThread").FirstOrDefault();
                if (p4DelWorker != null)
                    Application.allWorkerThreads.Remove(p4DelWorker);
                Application.allWorkerThreads.Add(this);

                m_WorkerThread.Start();
                m_bThreadRunning = true;
            }
        }


        /// <summary>
        /// Like StartThread, but it does not add a new entry to Application.allThreads; it only
        /// re-registers this instance in Application.allWorkerThreads and starts a new thread.
        /// </summary>
        public void ResumeThread()
        {
            if (!m_bThreadRunning)
            {
                EndThread();
                m_EndThreadEvent.Reset();
                m_WorkerThread = new Thread(new ThreadStart(BackgroundWorker));
                m_WorkerThread.Name = "CGeoTrackingToDoWorkerThread";                

                IWorkerThread p4DelWorker = Application.allWorkerThreads.Where(w => w.threadName() == "CGeoTrackingToDoWorkerThread").FirstOrDefault();
                if (p4DelWorker != null)
                    Application.allWorkerThreads.Remove(p4DelWorker);

                Application.allWorkerThreads.Add(this);

                m_WorkerThread.Start();
                m_bThreadRunning = true;
            }
        }

        /// <summary>
        /// The running flag is cleared only after the worker has confirmed it left its loop, so
        /// isRunning stays true while the shutdown is in progress.
        /// </summary>
        public void EndThread()
        {
            if (m_bThreadRunning)
            {
                m_ThreadEnded = new ManualResetEvent(false);
                m_EndThreadEvent.Set();
                m_ThreadEnded.WaitOne();
                m_ThreadEnded = null;
                m_bThreadRunning = false;
            }
        }

        /// <summary>
        /// The pause is pi4SleepByActivity after a pass that returned true and pi4Sleep otherwise.
        /// It waits on the end event so EndThread ends it early.
        /// </summary>
        protected void BackgroundWorker()
        {
            while (!m_EndThreadEvent.WaitOne(0))
            {
                int pi4SleepValue = SingleWorkLoop() ? pi4SleepByActivity : pi4Sleep;
                // Example: pi4SleepByActivity of 5000 becomes 15000; a value of 20000 is kept.
                if (pi4SleepValue < 15000)
                    pi4SleepValue = 15000;
                m_EndThreadEvent.WaitOne(pi4SleepValue);
            }
            m_ThreadEnded.Set();
        }

        public bool isRunning()
        {
            return m_bThreadRunning;
        }

        public bool pbRunning { get { return m_bThreadRunning; } }

        /// <summary>
        /// Explicit interface implementation that forwards to the public StartThread, so callers
        /// using the interface get the same registration steps.
        /// </summary>
        void IWorkerThread.StartThread()
        {
            StartThread();
        }

        bool IWorkerThread.isRunning()
        {
            return m_bThreadRunning;
        }


        /// <summary>
        /// Reads the name from the current Thread object, which StartThread or ResumeThread
        /// creates; the lookup in Application.allWorkerThreads compares against this value.
        /// </summary>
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
            ResumeThread();
        }
    }
}
