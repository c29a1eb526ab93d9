// Stand-in for the Android platform (Mono.Android): android.speech.tts.TextToSpeech; what is
// spoken is recorded for the launcher.
using System.Collections.Generic;
using Android.Content;

namespace Android.Speech.Tts
{
    public enum OperationResult { Success = 0, Error = -1 }
    public enum QueueMode { Flush = 0 }
    public enum LanguageAvailableResult { Available = 0, CountryAvailable = 1, CountryVarAvailable = 2 }

    public partial class TextToSpeech : Java.Lang.Object
    {
        public const int Success = 0;
        public const int Error = -1;
        IOnUtteranceCompletedListener m_utteranceListener;

        /// <summary>The engine starts and reports to the listener on the UI thread.</summary>
        public TextToSpeech(Context context, IOnInitListener listener)
        {
            Android.OS.MainThread.Post(() => listener.OnInit(OperationResult.Success));
        }

        public string DefaultEngine { get { return "com.svox.pico"; } }
        public LanguageAvailableResult IsLanguageAvailable(Java.Util.Locale loc) { return LanguageAvailableResult.Available; }
        public LanguageAvailableResult SetLanguage(Java.Util.Locale loc) { return LanguageAvailableResult.Available; }
        public int SetOnUtteranceCompletedListener(IOnUtteranceCompletedListener listener) { m_utteranceListener = listener; return Success; }

        public OperationResult Speak(string text, QueueMode queueMode, IDictionary<string, string> @params)
        {
            Android.Runtime.DeviceFeeds.Record("speech", text);
            Done(@params);
            return OperationResult.Success;
        }

        /// <summary>Records the text and writes the file as a WAV file without samples.</summary>
        public OperationResult SynthesizeToFile(string text, IDictionary<string, string> @params, string filename)
        {
            Android.Runtime.DeviceFeeds.Record("speech", text);
            using (var w = new System.IO.BinaryWriter(System.IO.File.Create(filename)))
            {
                w.Write(System.Text.Encoding.ASCII.GetBytes("RIFF")); w.Write(36); w.Write(System.Text.Encoding.ASCII.GetBytes("WAVEfmt "));
                w.Write(16); w.Write((short)1); w.Write((short)1); w.Write(16000); w.Write(32000); w.Write((short)2); w.Write((short)16);
                w.Write(System.Text.Encoding.ASCII.GetBytes("data")); w.Write(0);
            }
            Done(@params);
            return OperationResult.Success;
        }

        void Done(IDictionary<string, string> @params)
        {
            string id;
            if (m_utteranceListener != null && @params != null && @params.TryGetValue(Engine.KeyParamUtteranceId, out id))
                Android.OS.MainThread.Post(() => m_utteranceListener.OnUtteranceCompleted(id));
        }

        public partial class Engine : Java.Lang.Object
        {
            public const string KeyParamUtteranceId = "utteranceId";
        }

        public partial interface IOnInitListener : Android.Runtime.IJavaObject { void OnInit(OperationResult status); }
        public partial interface IOnUtteranceCompletedListener : Android.Runtime.IJavaObject { void OnUtteranceCompleted(string utteranceId); }
    }
}
