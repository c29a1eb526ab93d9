using Android.Locations;
using System;
using System.Threading;

namespace GEOTrackingModule
{
    /// <summary>
    /// Same loop as CGeoTrackingBackgroundThread, but the pause is at least 15000 ms. It derives
    /// from Java.Lang.Object so it can be handed to Android APIs.
    /// </summary>
    public abstract class CGeoTrackingStatusBackgroundThread : Java.Lang.Object
    {
        private bool m_bThreadRunning;

        private Thread m_WorkerThread;
        private ManualResetEvent m_EndThreadEvent;
        private ManualResetEvent m_ThreadEnded;

        public int pi4Sleep { get; set; }
        public int pi4SleepByActivity { get; set; }
        public Action<string, LocationManager> pAction { get; set; }
        public string pCurrentProvider { get; set; }
        public LocationManager pLocManager { get; set; }

        public CGeoTrackingStatusBackgroundThread()
        {
            m_bThreadRunning = false;
            // These defaults are below the 15000 ms minimum, so the effective pause is 15 s.
            pi4Sleep = 1000;
            pi4SleepByActivity = 1000;
            m_EndThreadEvent = new ManualResetEvent(false);
        }

        public void StartThread()
        {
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
                // Must exist before the end event is set, since the worker signals it when it
                // leaves the loop.
                m_ThreadEnded = new ManualResetEvent(false);
                m_EndThreadEvent.Set();
                // Waits until the running SingleWorkLoop completes and the worker exits.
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
                if (iSleep < 15000) 
                    iSleep = 15000;
                // Waiting on the end event lets EndThread interrupt the pause. Example: pi4Sleep
                // 10000 becomes a 15000 ms wait.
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
