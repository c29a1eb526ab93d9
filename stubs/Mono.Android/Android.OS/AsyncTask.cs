// Stand-in for the Android platform (Mono.Android): android.os.AsyncTask; the work runs on a pool
// thread, the steps before, between and after on the UI thread.
using System.Threading;

namespace Android.OS
{
    public abstract partial class AsyncTask<TParams, TProgress, TResult> : Java.Lang.Object
    {
        protected virtual void OnPreExecute() { }
        protected abstract TResult RunInBackground(params TParams[] @params);
        protected virtual void OnProgressUpdate(params TProgress[] values) { }
        protected virtual void OnPostExecute(TResult result) { }

        protected void PublishProgress(params TProgress[] values) { MainThread.Post(() => OnProgressUpdate(values)); }

        public AsyncTask<TParams, TProgress, TResult> Execute(params TParams[] @params)
        {
            OnPreExecute();
            ThreadPool.QueueUserWorkItem(s =>
            {
                var result = RunInBackground(@params);
                MainThread.Post(() => OnPostExecute(result));
            });
            return this;
        }
    }
}
