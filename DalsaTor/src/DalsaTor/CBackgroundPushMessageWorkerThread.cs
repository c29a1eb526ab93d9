using System.Collections.Generic;
using System.Threading;

namespace DalsaTor
{
    public abstract class CBackgroundPushMessageWorkerThread
    {
        bool m_bThreadRunning;
        Thread m_WorkerThread;
        ManualResetEvent m_EndThreadEvent;
        ManualResetEvent m_ThreadEnded;

        public int pi4Sleep { get; set; }
        public List<string> importResult { get; set; }
        public int pi4SleepByActivity { get; set; }

        public CBackgroundPushMessageWorkerThread()
        {
            m_bThreadRunning = false;
            pi4Sleep = 1000;
            pi4SleepByActivity = 1000;
            m_EndThreadEvent = new ManualResetEvent(false);
        }
        /// <summary>
        /// Start of the background worker
        /// 
        /// This function will start the Background task 
        /// Start() not necessary to check for end of the task, this is processed automatically
        /// </summary>
        public void StartThread()
        {
            // Guards against a second worker thread while one is flagged as running.
            if (!m_bThreadRunning)
            {
                m_EndThreadEvent.Reset();
                m_WorkerThread = new Thread(BackgroundWorker);

                // Thread registrieren
                Application.allThreads.Add(m_WorkerThread);

                m_WorkerThread.Start();
                m_bThreadRunning = true;
            }
        }

        /// <summary>
        /// End of the background worker.
        /// 
        /// End() not necessary, this is processed automatically
        /// </summary>
        public void EndThread()
        {
            if (m_bThreadRunning)
            {
                // The event is created before the end signal is set, so the worker has something
                // to release.
                m_ThreadEnded = new ManualResetEvent(false);
                m_bThreadRunning = false;
                m_EndThreadEvent.Set();
                // Blocks the caller until the worker thread has exited, whichever way it ends.
                m_WorkerThread.Join();
                m_ThreadEnded = null;
            }

        }
        protected abstract bool SingleWorkLoop();
        
        
        /// <summary>
        /// Main body of the thread
        /// 
        /// This Method is started as while(true) To exit the Thread, the task must
        /// release the ManualResetEvent(m_ThreadEnded)
        /// </summary>
        protected void BackgroundWorker()
        {
            while (true)
            {

                if (SingleWorkLoop())
                {
                    // Wenn SingleWorkLoop true zurück gibt, dann beende das Thread (z.B. es gab Daten zu importieren)
                    // da ein neuer Importvorgang gestartet werden muss, sobald neue Daten vorhanden sind
                    m_bThreadRunning = false;
                    return;
                }

                // A zero timeout only polls the end signal, so it does not delay the next loop.
                if (m_EndThreadEvent.WaitOne(0))
                {
                    m_ThreadEnded.Set();
                    return;
                }
            }
        }

        /// <summary>
        /// Flat, if the Thread is running 
        /// </summary>
        public bool pbRunning
        {
            get { return m_bThreadRunning; }
        }
    }
}
