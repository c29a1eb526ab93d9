/*
 * Drives a subclass work step, SingleWorkLoop, on a dedicated background thread that repeats until
 * EndThread sets the stop event. The step's result never ends the loop; it only chooses how long
 * to pause before the next run. Each start registers this object in Application.allWorkerThreads
 * under its thread name, replacing an older entry. EndThread blocks on m_ThreadEnded until the
 * loop signals it.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using DatabaseLib;
using ThreadInterface;
using Fennenix.Mobil.BaseLib;


namespace DalsaTor
{
    public abstract class CDeleteTOrderWorkerProcessThread : IWorkerThread
    {
        private bool m_bThreadRunning = false;
        private Thread m_WorkerThread;
        private ManualResetEvent m_EndThreadEvent;
        private ManualResetEvent m_ThreadEnded;
        public int pi4Sleep { get; set; }
        public List<string> importResult { get; set; }
        public int pi4SleepByActivity { get; set; }

        /// <summary>
        /// True selects pi4SleepByActivity as the next pause, false selects pi4Sleep.
        /// </summary>
        protected abstract bool SingleWorkLoop();

        /// <summary>
        /// Constructor
        /// </summary>
        public CDeleteTOrderWorkerProcessThread()
                        : base()
        {
            pi4Sleep = 180000; // 3 min
            pi4SleepByActivity = 180000; // 3 min
            m_EndThreadEvent = new ManualResetEvent(false);
        }


        /// <summary>
        /// Startet den Hintergrundthread
        /// </summary>
        public void StartThread()
        {
            if (m_bThreadRunning == false)
            {
                // Clears a stop signal left by an earlier EndThread so the new loop does not exit
                // immediately.
                m_EndThreadEvent.Reset();
                m_WorkerThread = new Thread(BackgroundWorker);
                m_WorkerThread.Name = "CDeleteTOrderWorkerProcessThread";
                IWorkerThread otherWorker = Application.allWorkerThreads.Where(w => w.threadName() == "CDeleteTOrderWorkerProcessThread").FirstOrDefault();
                if(otherWorker != null)
                    Application.allWorkerThreads.Remove(otherWorker);
                Application.allWorkerThreads.Add(this);
                // Only StartThread adds the thread to Application.allThreads; ResumeThread
                // registers just the worker.
                Application.allThreads.Add(m_WorkerThread);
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
                m_WorkerThread.Name = "CDeleteTOrderWorkerProcessThread";
                IWorkerThread otherWorker = Application.allWorkerThreads.Where(w => w.threadName() == "CDeleteTOrderWorkerProcessThread").FirstOrDefault();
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
                // Created before the stop event is set, since the worker calls Set on it right
                // after leaving its loop.
                m_ThreadEnded = new ManualResetEvent(false);
                m_bThreadRunning = false;
                m_EndThreadEvent.Set();
                // Waits until the worker has left its loop, including any SingleWorkLoop call
                // still in progress.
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
                // With the defaults both choices are 180000 ms; with pi4Sleep set to 60000, a
                // false result gives 60000, which the check below raises to 180000.
                int timeInMilliseconds = (SingleWorkLoop()) ? pi4SleepByActivity : pi4Sleep;

                if (timeInMilliseconds < 180000) //mindestens 3min
                    timeInMilliseconds = 180000;

                // Pauses on the stop event so EndThread can wake the loop early instead of waiting
                // out the full pause.
                m_EndThreadEvent.WaitOne(timeInMilliseconds);

            }
            // The loop only ends when the stop event is set, and in this class only EndThread sets
            // it, after creating m_ThreadEnded.
            m_ThreadEnded.Set();
        }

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
