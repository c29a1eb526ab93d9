/*
 * Provides the base for a periodic register check on a dedicated thread, and subclasses implement
 * each round in SingleWorkLoop. A start creates a thread named "CRegisterCheckerProcessThread",
 * puts this object into Application.allWorkerThreads in place of any earlier entry with that name,
 * and runs BackgroundWorker. EndThread and the worker coordinate through two ManualResetEvents:
 * one asks the loop to stop, the other reports that it has stopped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Android.App;
using ThreadInterface;
using Fennenix.Mobil.BaseLib;

namespace DalsaTor
{
    public abstract class CRegisterCheckerProcessThread : IWorkerThread
    {
        private bool m_bThreadRunning;
        private Thread m_WorkerThread;
        /// <summary>
        /// Stays set after EndThread until the next start calls Reset, so a fresh thread does not
        /// exit at once.
        /// </summary>
        private ManualResetEvent m_EndThreadEvent;
        /// <summary>
        /// Only exists while EndThread is waiting; the worker sets it as its last action.
        /// </summary>
        private ManualResetEvent m_ThreadEnded;

        public int pi4Sleep { get; set; }
        public List<string> importResult { get; set; }
        public int pi4SleepByActivity { get; set; }

        public CRegisterCheckerProcessThread()
        {
            m_bThreadRunning = false;

            pi4Sleep = 180000;  //180 Sekunden
            pi4SleepByActivity = 180000;

            m_EndThreadEvent = new ManualResetEvent(false);
        }

        public void StartThread()
        {
            if (m_bThreadRunning == false)
            {
                m_EndThreadEvent.Reset();
                m_WorkerThread = new Thread(BackgroundWorker);
                m_WorkerThread.Name = "CRegisterCheckerProcessThread";
                //Threads der Applikation gleich eintragen
                IWorkerThread old = Application.allWorkerThreads.Where(w => w.threadName() == "CRegisterCheckerProcessThread").FirstOrDefault();
                if (old != null)
                {
                    Application.allWorkerThreads.Remove(old);
                }
                // The IWorkerThread lookup above calls threadName() on each registered worker,
                // which reads the thread name set just before.
                Application.allWorkerThreads.Add(this);
                Application.allThreads.Add(m_WorkerThread);
                m_WorkerThread.Start();
                m_bThreadRunning = true;
            }
        }

        public void ResumeThread()
        {
            if (m_bThreadRunning == false)
            {
                //zuerst das alte Ende signalisieren
                this.EndThread();

                m_EndThreadEvent.Reset();
                m_WorkerThread = new Thread(BackgroundWorker);
                m_WorkerThread.Name = "CRegisterCheckerProcessThread";
                //Threads der Applikation gleich eintragen
                IWorkerThread old = Application.allWorkerThreads.Where(w => w.threadName() == "CRegisterCheckerProcessThread").FirstOrDefault();
                if (old != null)
                {
                    Application.allWorkerThreads.Remove(old);
                }
                Application.allWorkerThreads.Add(this);
                m_WorkerThread.Start();
                m_bThreadRunning = true;
            }
        }

        public void EndThread()
        {
            if (m_bThreadRunning == true)
            {
                // Ordering: the flag and wait object must exist before Set, since the worker may
                // finish immediately after the event fires.
                m_ThreadEnded = new ManualResetEvent(false);
                m_bThreadRunning = false;
                m_EndThreadEvent.Set();
                m_ThreadEnded.WaitOne();
                m_ThreadEnded = null;
            }
        }

        protected void BackgroundWorker()
        {
            //Arbeitsschleife
            while (m_EndThreadEvent.WaitOne(0) == false)
            {
                //erst eine Worklooprunde
                int sleep = SingleWorkLoop() ? pi4SleepByActivity : pi4Sleep;
                // Intervals under 180000 ms are raised to 180000, whichever of the two was chosen.
                if (sleep < 180000) { sleep = 180000; }
                // Returns early when EndThread sets the event, so stopping need not wait out the
                // full interval.
                m_EndThreadEvent.WaitOne(sleep);
            }

            m_ThreadEnded.Set();
        }
        protected abstract bool SingleWorkLoop();


        public bool pbRunning
        {
            get { return m_bThreadRunning; }
        }

        #region "IWorkerThread Methods"
        void IWorkerThread.StartThread()
        {
            this.StartThread();
        }

        Boolean IWorkerThread.isRunning()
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
