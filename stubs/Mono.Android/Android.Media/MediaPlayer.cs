// Stand-in for the Android platform (Mono.Android): android.media.MediaPlayer. Playing is recorded
// for the launcher (nothing is heard); a started sound ends at once, on the UI thread, and tells
// the completion listener and the Completion event.
using System;
using Android.Content;
using Android.OS;
using Android.Runtime;

namespace Android.Media
{
    public partial class MediaPlayer : Java.Lang.Object
    {
        string m_source;
        bool m_prepared;
        IOnCompletionListener m_completionListener;

        public event EventHandler Completion;

        public static MediaPlayer Create(Context context, int resid)
        {
            var player = new MediaPlayer();
            player.m_source = "android.resource://" + context.PackageName + "/" + context.Resources.GetResourceEntryName(resid);
            player.m_prepared = true;
            return player;
        }

        public bool IsPlaying { get; private set; }

        public void SetDataSource(Context context, Android.Net.Uri uri) { m_source = uri.ToString(); m_prepared = false; }
        public void SetAudioStreamType(Stream streamtype) { }
        public void SetVolume(float leftVolume, float rightVolume) { }
        public void SetOnCompletionListener(IOnCompletionListener listener) { m_completionListener = listener; }

        /// <summary>A file source must exist.</summary>
        public void Prepare()
        {
            if (m_source == null) throw new Java.Lang.IllegalStateException();
            var uri = new System.Uri(m_source);
            if (uri.IsFile && !System.IO.File.Exists(uri.LocalPath)) throw new Java.IO.IOException("Prepare failed.: status=0x1");
            m_prepared = true;
        }

        public void Start()
        {
            if (!m_prepared) throw new Java.Lang.IllegalStateException();
            IsPlaying = true;
            DeviceFeeds.Record("sound", m_source);
            MainThread.Post(Completed);
        }

        void Completed()
        {
            if (!IsPlaying) return;
            IsPlaying = false;
            if (m_completionListener != null) m_completionListener.OnCompletion(this);
            var h = Completion;
            if (h != null) h(this, EventArgs.Empty);
        }

        public void Pause() { IsPlaying = false; }
        public void Stop() { IsPlaying = false; m_prepared = false; }
        public void Release() { IsPlaying = false; m_prepared = false; m_source = null; }

        public partial interface IOnCompletionListener : IJavaObject { void OnCompletion(MediaPlayer mp); }
    }
}
