/*
 * Runs one batch of work per start rather than a loop: StartThread puts BackgroundWorker on a new
 * thread and records that thread in Application.allThreads, and BackgroundWorker calls the
 * subclass's SingleWorkLoop once, then again for as long as pbFetchAgain is set. When the batch is
 * done, the worker clears the running flag itself, sets the end event and wakes any EndThread call
 * waiting on m_ThreadEnded. StartThread is ignored while a batch is still running.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Fennenix.Mobil.BaseLib;
using GUILayer;
using ThreadInterface;

namespace DalsaTor
{
    /// <summary>
    /// Abstrakte Basisklasse für eine CBackgroundWorkerThread
    /// </summary>
    public abstract class CBackgroundPushOrderWorkerThread
    {

        private bool m_bThreadRunning = false;
        private Thread m_WorkerThread = null;
        private EventWaitHandle m_EndThreadEvent = null;
        private EventWaitHandle m_ThreadEnded = null;
        public int pi4Sleep { get; set; }
        public string psManuellSearch { get; set; }
        public Action<bool> InfoUpdateAction { get; set; }
        public List<String> importResult { get; set; }
        public bool pbFetchAgain { get; set; }

        public int pi4SleepByActivity { get; set; }


        public CBackgroundPushOrderWorkerThread()
        {
            m_bThreadRunning = false;
            pi4Sleep = 1000;
            pi4SleepByActivity = 1000;
            m_EndThreadEvent = new ManualResetEvent(false);
        }

        public void StartThread()
        {
            if (m_bThreadRunning == false)
            {
                m_EndThreadEvent.Reset();
                m_WorkerThread = new Thread(BackgroundWorker);
                // A new entry is added on every start; nothing in this class removes earlier ones.
                Application.allThreads.Add(m_WorkerThread);
                m_WorkerThread.Start();
                m_bThreadRunning = true;
            }
        }

        public void EndThread()
        {
            if (m_bThreadRunning == true)
            {
                m_ThreadEnded = new ManualResetEvent(false);
                // Cleared before signalling, so pbRunning already reads false while EndThread is
                // still waiting for the worker.
                m_bThreadRunning = false;
                m_EndThreadEvent.Set();
                m_ThreadEnded.WaitOne();
                m_ThreadEnded = null;
            }
        }

        /// <summary>
        /// Die Hintergrndarbeit wird hier geleistet. Der Aufrufer muß die Funktion überschreiben und
        /// an die Spezielle Anwendung anpassen. 
        /// </summary>
        protected void BackgroundWorker()
        {
            bool result = false;
            result = SingleWorkLoop();
            // A push that came during the pass asks for one more pass, of the driver's orders.
            while (pbFetchAgain)
            {
                // Cleared before the pass so that a push arriving during this pass sets it again
                // and triggers yet another pass.
                pbFetchAgain = false;
                // The repeat passes run with no manual search term, unlike the first pass, which
                // runs with whatever the caller set.
                psManuellSearch = null;
                result = SingleWorkLoop();
            }
            
            // Either outcome of the work passes leads to the same end-of-run steps below.
            if (result == false)
            {
                result = true;
            }
            else
            {
                result = true;
            }

            if (result == true)
            {
                m_bThreadRunning = false;
                m_EndThreadEvent.Set();
                // Read into a local once because EndThread sets the field to null after its wait
                // returns; this avoids checking one value and then calling Set on another.
                EventWaitHandle threadEnded = m_ThreadEnded;
                if (threadEnded != null)
                    threadEnded.Set();
            }

        }

        public bool pbRunning
        {
            get { return m_bThreadRunning; }
        }

        abstract protected bool SingleWorkLoop();
    }
}
