/*
 * Runs a derived class's SingleWorkLoop on a thread registered in Application.allThreads. The
 * passes repeat with no pause until one returns true; the worker then clears the running flag and
 * exits. Once the work has finished, pbRunning turns false again and StartThread can start a new
 * thread.
 */
using System;
using System.Threading;
using System.Collections.Generic;
using Fennenix.Mobil.BaseLib;

namespace DalsaTor
{
    public abstract class CBackgroundPushMasterDataWorkerThread
    {

        private bool m_bThreadRunning;
        private Thread m_WorkerThread;
        private ManualResetEvent m_EndThreadEvent;
        private ManualResetEvent m_ThreadEnded;

        protected abstract bool SingleWorkLoop();
        public int pi4Sleep { get; set; }
        public List<String> importResult { get; set; }
        public int pi4SleepByActivity { get; set; }

        public CBackgroundPushMasterDataWorkerThread()
        {
            m_bThreadRunning = false;
            pi4Sleep = 1000;
            pi4SleepByActivity = 1000;
            m_EndThreadEvent = new ManualResetEvent(false);
        }

        public void StartThread()
        {
            // Only one worker per instance: a call made while the previous thread still reports
            // running is ignored.
            if (!m_bThreadRunning)
            {
                m_EndThreadEvent.Reset();
                m_WorkerThread = new Thread(new ThreadStart(BackgroundWorker));
                Application.allThreads.Add(m_WorkerThread);
                m_WorkerThread.Start();
                m_bThreadRunning = true;
            }
        }

        public void EndThread()
        {
            if (m_bThreadRunning)
            {
                m_ThreadEnded = new ManualResetEvent(false);
                m_bThreadRunning = false;
                m_EndThreadEvent.Set();
                m_ThreadEnded.WaitOne();
                m_ThreadEnded = null;
            }
        }

        protected void BackgroundWorker()
        {
            while (true)
            {
                if (SingleWorkLoop())
                {
                    // One pass: the thread ends itself (EndThread from here would wait for itself).
                    m_bThreadRunning = false;
                    return;
                }
            }
        }
        /// <summary>
        /// Callers can poll this to learn that the single successful pass has finished.
        /// </summary>
        public bool pbRunning { get { return m_bThreadRunning; } }
    }
}
