using System;
using System.Threading;

namespace GEOTrackingModule
{
    /// <summary>
    /// Subclasses supply SingleWorkLoop; the worker runs it repeatedly until EndThread is called. A
    /// return of true picks pi4SleepByActivity as the pause, false picks pi4Sleep.
    /// </summary>
    public abstract class CGeoTrackingBackgroundThread
    {
        private bool m_bThreadRunning;

        private Thread m_WorkerThread;
        private ManualResetEvent m_EndThreadEvent;
        private ManualResetEvent m_ThreadEnded;

        public int pi4Sleep { get; set; }
        public int pi4SleepByActivity { get; set; }
        public Action IconConnected { get; set; }
        public Action IconImporting { get; set; }
        public Action IconError { get; set; }
        public Action IconTransmitting { get; set; }

        public int m_piGeoAccuracy { get; set; }
        public int m_piGeoType { get; set; }


        public CGeoTrackingBackgroundThread()
        {
            m_bThreadRunning = false;
            m_EndThreadEvent = new ManualResetEvent(false);
        }

        public void StartThread()
        {
            // A second StartThread while the worker runs does nothing.
            if (!m_bThreadRunning)
            {
                // empty trash
                m_EndThreadEvent.Reset();
                // background thread
                m_WorkerThread = new Thread(BackgroundWorker);
                m_WorkerThread.Start();
                m_bThreadRunning = true;
            }
        }

        public void EndThread()
        {
            if (m_bThreadRunning)
            {
                // Created before the end event is set, because the worker signals this event as
                // soon as it sees the end request.
                m_ThreadEnded = new ManualResetEvent(false);
                m_EndThreadEvent.Set();
                // Blocks the caller until the current SingleWorkLoop finishes and the worker
                // exits.
                m_ThreadEnded.WaitOne();
                m_ThreadEnded = null;
                m_bThreadRunning = false;
            }
        }

        /// <summary>
        /// Working part
        /// </summary>
        protected void BackgroundWorker()
        {
            // Is ending necessary?
            while (!m_EndThreadEvent.WaitOne(0))
            {
                // send data
                bool bResult = SingleWorkLoop();

                // sleep to save CPU
                int iSleep = bResult ? pi4SleepByActivity : pi4Sleep;
                // Do not check too often
                if (iSleep < 1000) 
                    iSleep = 1000;
                // Waiting on the end event instead of sleeping lets EndThread cut the pause short.
                // Example: pi4Sleep 200 becomes a 1000 ms wait.
                m_EndThreadEvent.WaitOne((int)iSleep, false);

            } // while SingleWorkLoop)
            // i am ending
            m_ThreadEnded.Set();
        }

        protected abstract bool SingleWorkLoop();

        public bool pbRunning
        {
            get
            {
                return m_bThreadRunning;
            }
        }
    }
}
