/*
 * Repeats a subclass's SingleWorkLoop on a dedicated background thread, pausing pi4Sleep
 * milliseconds between runs, until the step returns true or EndThread stops it. StartThread and
 * ResumeThread each create a new Thread, register this object in Application.allWorkerThreads in
 * place of any worker with the same thread name, and start it. EndThread and BackgroundWorker
 * share two events: EndThread sets m_EndThreadEvent, then blocks on m_ThreadEnded until the loop
 * signals that it has exited.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using ThreadInterface;
using Fennenix.Mobil.BaseLib;

namespace DalsaTor
{
    public abstract class CBackgroundLogFileWorkerThread : IWorkerThread
    {
        private bool m_bThreadRunning = false;
        private Thread m_WorkerThread;
        /// <summary>
        /// Manual-reset stop signal: once set it stays set until a start resets it, and
        /// BackgroundWorker also waits on it as an interruptible pause.
        /// </summary>
        private ManualResetEvent m_EndThreadEvent;
        /// <summary>
        /// Created fresh by each EndThread call and set by the worker when its loop ends; null
        /// whenever no EndThread call is waiting.
        /// </summary>
        private ManualResetEvent m_ThreadEnded;
        public int pi4Sleep { get; set; }
        public List<string> importResult { get; set; }
        public int pi4SleepByActivity { get; set; }

        /// <summary>
        /// Returns true when the work is done, which ends the loop and clears the running flag;
        /// false means wait pi4Sleep and call again.
        /// </summary>
        protected abstract bool SingleWorkLoop();

        /// <summary>
        /// Constructor
        /// </summary>
        public CBackgroundLogFileWorkerThread()
            : base()
        {
            m_bThreadRunning = false;
            pi4Sleep = 600000; // 10 min
            pi4SleepByActivity = 600000; // 10 min
            m_EndThreadEvent = new ManualResetEvent(false);
        }


        /// <summary>
        /// Startet den Hintergrundthread
        /// </summary>
        public void StartThread()
        {
            if (m_bThreadRunning == false)
            {
                // A previous EndThread leaves the event set; without this reset the new worker
                // would see it at once and exit before doing any work.
                m_EndThreadEvent.Reset();
                m_WorkerThread = new Thread(BackgroundWorker);
                m_WorkerThread.Name = "CBackgroundLogFileWorkerThread";
                Application.allThreads.Add(m_WorkerThread);
                // Name matching keeps one registered worker per name, so a restarted worker
                // replaces its earlier entry instead of being listed twice.
                IWorkerThread otherWorker = Application.allWorkerThreads.Where(w => w.threadName() == "CBackgroundLogFileWorkerThread").FirstOrDefault();
                if (otherWorker != null)
                    Application.allWorkerThreads.Remove(otherWorker);
                Application.allWorkerThreads.Add(this);
                m_WorkerThread.Start();
                m_bThreadRunning = true;
            }
        }

        /// <summary>
        /// Resumes the background thread
        /// </summary>
        public void ResumeThread()
        {
            if (m_bThreadRunning == false)
            {
                EndThread();
                m_EndThreadEvent.Reset();
                m_WorkerThread = new Thread(BackgroundWorker);
                m_WorkerThread.Name = "CBackgroundLogFileWorkerThread";
                IWorkerThread otherWorker = Application.allWorkerThreads.Where(w => w.threadName() == "CBackgroundLogFileWorkerThread").FirstOrDefault();
                if (otherWorker != null)
                    Application.allWorkerThreads.Remove(otherWorker);
                Application.allWorkerThreads.Add(this);
                m_WorkerThread.Start();
                m_bThreadRunning = true;
            }
        }

        /// <summary>
        /// Beendet den Hintergrundthread
        /// </summary>
        public void EndThread()
        {
            if (m_bThreadRunning == true)
            {
                m_ThreadEnded = new ManualResetEvent(false);
                m_bThreadRunning = false;
                m_EndThreadEvent.Set();
                // Blocks until the worker exits; the pause is cut short by the event, but a
                // SingleWorkLoop call already running is waited out.
                m_ThreadEnded.WaitOne();
                m_ThreadEnded = null;
            }
        }

        /// <summary>
        /// Hintergrundfunktion
        /// </summary>
        protected void BackgroundWorker()
        {
            while (m_EndThreadEvent.WaitOne(0) == false)
            {
                if (SingleWorkLoop())
                {
                    // Clearing the flag here lets a later StartThread create a new thread after
                    // the work finished on its own.
                    m_bThreadRunning = false;
                    break;
                }
                m_EndThreadEvent.WaitOne(pi4Sleep);
            }
            // Null when the loop ended because SingleWorkLoop returned true rather than through
            // EndThread.
            if (m_ThreadEnded != null)
                m_ThreadEnded.Set();
        }
        /// <summary>
        /// is the thread active ?
        /// </summary>
        /// <returns></returns>
        public bool isRunning()
        { return m_bThreadRunning; }

        public bool pbRunning
        {
            get { return m_bThreadRunning; }
        }
        #region IWorkerThread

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
            ResumeThread();
        }

        #endregion
    }
}
