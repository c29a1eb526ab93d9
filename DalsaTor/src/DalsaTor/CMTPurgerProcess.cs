/*
 * Runs a repeating background job on its own named thread and registers it in the application's
 * worker lists, while subclasses supply the job through SingleWorkLoop. StartThread or
 * ResumeThread create a thread that runs BackgroundWorker: each round calls SingleWorkLoop and
 * then waits on the end event for at least 180 seconds. EndThread sets that event and blocks until
 * the worker signals a second event as it leaves. PositionItemValues is a separate serializable
 * holder for a reference, count, guid and type string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Android.App;
using BaseLib;
using ZXing.Mobile;
using ZXing.QrCode;
using System.Xml.Linq;
using ThreadInterface;
using Fennenix.Mobil.BaseLib;


namespace DalsaTor
{
    public abstract class CMobileTrackPurgerWorkerProcessThread : IWorkerThread
    {
        private bool m_bThreadRunning;
        private Thread m_WorkerThread;

        /// <summary>
        /// Set by EndThread to stop the loop. Being a ManualResetEvent it stays set until the next
        /// start resets it, so it also cuts short the wait between rounds.
        /// </summary>
        private ManualResetEvent m_EndThreadEvent;
        /// <summary>
        /// Created fresh in each EndThread call before the end event is set, so the worker finds it
        /// non-null when it leaves the loop.
        /// </summary>
        private ManualResetEvent m_ThreadEnded;

        public int pi4Sleep { get; set; }
        public List<string> importResult { get; set; }
        public int pi4SleepByActivity { get; set; }

        public CMobileTrackPurgerWorkerProcessThread()
        {
            m_bThreadRunning = false;

            // Both intervals are in milliseconds; 180000 is also the floor BackgroundWorker
            // enforces.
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
                m_WorkerThread.Name = "CMobileTrackPurgerWorkerProcessThread";
                //Threads der Applikation gleich eintragen
                IWorkerThread old = Application.allWorkerThreads.Where(w => w.threadName() == "CMobileTrackPurgerWorkerProcessThread").FirstOrDefault();
                if (old != null)
                {
                    Application.allWorkerThreads.Remove(old);
                }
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
                m_WorkerThread.Name = "CMobileTrackPurgerWorkerProcessThread";
                //Threads der Applikation gleich eintragen
                IWorkerThread old = Application.allWorkerThreads.Where(w => w.threadName() == "CMobileTrackPurgerWorkerProcessThread").FirstOrDefault();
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
                // The wait object and flag are set before the end event because the worker may
                // exit and call Set on m_ThreadEnded as soon as the event fires; WaitOne then
                // blocks the caller until the current round ends.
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
                // Example: a pi4Sleep of 60000 is raised to 180000, so rounds are at least three
                // minutes apart unless EndThread interrupts the wait.
                if (sleep < 180000) { sleep = 180000; }
                m_EndThreadEvent.WaitOne(sleep);
            }

            m_ThreadEnded.Set();
        }
        /// <summary>
        /// A true result selects pi4SleepByActivity over pi4Sleep for the following wait.
        /// </summary>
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

    [Serializable]
    public class PositionItemValues
    {
        public string pTyp { get; set; }
        public string pReference { get; set; }
        public int pAnzahl { get; set; }
        public string pGuid { get; set; }

        /// <summary>
        /// typ is "-1" when the caller gives none.
        /// </summary>
        public PositionItemValues(string Reference, int Anzahl, string guid, string typ = "-1")
        {
            pGuid = guid;
            pReference = Reference;
            pAnzahl = Anzahl;
            pTyp = typ;
        }
    }
}
