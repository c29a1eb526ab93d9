using System;
using System.IO;
using System.Text;
using GUILayer;

namespace DalsaTor
{
    /// <summary>
    /// Upload worker for the extra log, the worker threads log that PIDevice writes
    /// (PIDevice.LogFileName); it is sent like the app log of LogfileWorkerProcess, and a
    /// successful send returns true, which ends the base thread.
    /// </summary>
    public class ExtraLogWorkerProcess : CBackgroundLogFileWorkerThread
    {
        public ExtraLogWorkerProcess()
            : base()
        {
            pi4Sleep = 600000;
            pi4SleepByActivity = 600000;
        }

        protected override bool SingleWorkLoop()
        {
            try
            {
                string sLog = File.ReadAllText(PIDevice.LogFileName);
                // An empty log is not sent and counts as failure, so the thread retries later.
                return !string.IsNullOrEmpty(sLog) && PIDevice.SendLogFileToMTC(Encoding.ASCII.GetBytes(sLog));
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
