using System.Threading;

namespace ThreadInterface
{
    /// <summary>
    /// A long-running worker of the app. The forms list them (PIForm.AllApplicationWorkerThreads)
    /// so that PIActivity can restart the ones that stopped and the app can end them all.
    /// </summary>
    public interface IWorkerThread
    {
        void StartThread();

        void ResumeThread();

        bool isRunning();

        string threadName();

        Thread thread();
    }
}
