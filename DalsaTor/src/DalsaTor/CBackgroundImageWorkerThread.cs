/*
 * Runs a repeating background job on its own thread: StartThread or ResumeThread starts a thread
 * on BackgroundWorker, which calls the subclass's SingleWorkLoop, pauses, and repeats until
 * EndThread signals the end event. Before starting, the instance removes any entry named
 * CBackgroundImageWorkerThread from Application.allWorkerThreads and adds itself, so a restarted
 * worker takes the old entry's place instead of adding a second. The end event also serves as the
 * pause timer, which lets EndThread wake the loop early. EndThread then blocks on a second handle
 * that the loop sets as its very last step.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Fennenix.Mobil.BaseLib;
using GUILayer;
using ThreadInterface;

namespace DalsaTor
{
    /// <summary>
    /// Abstrakte Basisklasse für eine CBackgroundWorkerThread
    /// </summary>
    public abstract class CBackgroundImageWorkerThread : ThreadInterface.IWorkerThread
    {

        /// <summary>
        /// Set only after the new thread has started and cleared only after the loop has confirmed
        /// its exit; it keeps both a second start and a second stop from doing anything.
        /// </summary>
        private bool m_bThreadRunning = false;
        private Thread m_WorkerThread = null;
        /// <summary>
        /// Manual-reset, so once set it stays set and every later check in the loop sees it; each
        /// start resets it before the new thread runs.
        /// </summary>
        private EventWaitHandle m_EndThreadEvent = null;
        /// <summary>
        /// Exists only while an EndThread call is waiting: created there just before the signal,
        /// set by the loop on exit, then cleared again.
        /// </summary>
        private EventWaitHandle m_ThreadEnded = null;
        public int pi4Sleep { get; set; }

        public int pi4SleepByActivity { get; set; } 


        public CBackgroundImageWorkerThread()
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
                m_WorkerThread.Name = "CBackgroundImageWorkerThread";
                // Matches by thread name, so an earlier instance of this class, or any worker that
                // reports the same name, is dropped before this one is added.
                IWorkerThread oExistingIWorker =Application.allWorkerThreads.Where(w => w.threadName() == "CBackgroundImageWorkerThread").FirstOrDefault();

                if(oExistingIWorker!=null)
                {
                    Application.allWorkerThreads.Remove(oExistingIWorker);
                }
                Application.allWorkerThreads.Add(this);
                m_WorkerThread.Start();
                m_bThreadRunning = true;
            }
        }
        public void ResumeThread()
        {
            if (m_bThreadRunning == false)
            {
                EndThread();
                m_EndThreadEvent.Reset();
                m_WorkerThread = new Thread(BackgroundWorker);
                m_WorkerThread.Name = "CBackgroundImageWorkerThread";
                IWorkerThread oExistingIWorker = Application.allWorkerThreads.Where(w => w.threadName() == "CBackgroundImageWorkerThread").FirstOrDefault();

                if (oExistingIWorker != null)
                {
                    Application.allWorkerThreads.Remove(oExistingIWorker);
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
                // Must be created before the end event is set, because the loop calls Set on it
                // right after leaving the while; if it were created afterwards the worker could
                // find null.
                m_ThreadEnded = new ManualResetEvent(false);
                m_EndThreadEvent.Set();
                m_ThreadEnded.WaitOne();
                m_ThreadEnded = null;
                m_bThreadRunning = false;
            }
        }

        /// <summary>
        /// Die Hintergrndarbeit wird hier geleistet. Der Aufrufer muß die Funktion überschreiben und
        /// an die Spezielle Anwendung anpassen. 
        /// </summary>
        protected void BackgroundWorker()
        {   
            while (m_EndThreadEvent.WaitOne(0) == false)
            {
                // Example: with the default pi4Sleep of 1000, sleepTime becomes 15000, so passes
                // are always at least 15 seconds apart whatever the properties hold.
                int sleepTime = this.SingleWorkLoop() ? pi4SleepByActivity : pi4Sleep;
                if (sleepTime < 15000)
                    sleepTime = 15000;
                // Waiting on the end event rather than sleeping lets EndThread cut the pause short
                // instead of waiting out up to the full interval.
                m_EndThreadEvent.WaitOne(sleepTime);
            }
            m_ThreadEnded.Set();

        }

        public bool pbRunning
        {
            get { return m_bThreadRunning; }
        }
        abstract protected bool SingleWorkLoop();

        void IWorkerThread.StartThread()
        {
            StartThread();
        }

        bool IWorkerThread.isRunning()
        {
            return m_bThreadRunning;
        }

        /// <summary>
        /// Reads the current Thread object, so StartThread or ResumeThread has to have run before
        /// this is called.
        /// </summary>
        public string threadName()
        {
            return (m_WorkerThread.Name);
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
